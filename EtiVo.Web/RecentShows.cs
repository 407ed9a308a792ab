namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Summary description for RecentShows.
	/// </summary>
	public class RecentShows : BaseForm
	{
		protected EtiVo.Web.Controls.EtiVoPanel panel;
		protected EtiVo.Web.Controls.ShowListControl recentShowList;
		protected EtiVo.Web.Controls.MainMenuControl mainMenu;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Asks for the 40 most recently finished completed shows, starting from index 0. This
			// page only hands the parameters to the list control.
			EtiVo.Service.Api.QueryShowsParams qs = new EtiVo.Service.Api.QueryShowsParams();
			qs.FromIndex = 0;
			qs.Count = 40;
			qs.SortBy = "FINISHDATE";
			qs.ShowType = EtiVo.Lib.ShowType.Completed;
			recentShowList.QueryShowsParams = qs;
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
