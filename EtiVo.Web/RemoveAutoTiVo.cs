namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// Summary description for RemoveAutoTiVo.
	/// </summary>
	public class RemoveAutoTiVo : SessionUserBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without an id nothing is deleted, but the redirect back to the list still happens.
			string id = Request.QueryString[QueryStrings.Id];
			if (id != null)
			{
				using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
				{
					server.DeleteAutoTiVoEntry(id);
				}
			}
			// The server proxy is disposed before redirecting.
			Response.Redirect(
				"AutoTiVoList.aspx");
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
