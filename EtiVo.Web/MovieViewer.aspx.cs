using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EtiVo.Service.Api;

namespace EtiVo.Web
{
	/// <summary>
	/// Summary description for MovieViewer.
	/// </summary>
	public class MovieViewer : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Encoded because the query value is written into the page's markup.
		/// </summary>
		public string MovieUrl
		{
			get
			{
				string url = Request.QueryString[QueryStrings.Url];
				return HttpUtility.HtmlEncode(url);
			}
		}

	}
}
