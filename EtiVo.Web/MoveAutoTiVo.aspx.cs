using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
	/// <summary>
	/// Move an AutoTiVo entry, then return to the AutoTiVo list.
	/// </summary>
	public class MoveAutoTiVo : SessionUserBase
	{
		/// <summary>
		/// Without an id nothing is changed, yet the redirect still happens. MoveTo is passed on as
		/// read and is null when absent.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string id = Request.QueryString[QueryStrings.Id];
			string moveTo = Request.QueryString[QueryStrings.MoveTo];
			if (id != null)
			{
				using (Service.Api.EtiVoServer server = CreateEtiVoServer())
				{
					server.SetAutoTiVoEntry(id, "MOVETO", moveTo);
				}
			}
			// Redirect ends the response by aborting the thread, so the return below is not
			// reached.
			Response.Redirect("AutoTiVoList.aspx");
			return;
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
	}
}
