/*
 * Catalog page that sets up its recent TV, recent movie and popular title lists. The show lists
 * get query parameters only. The popular titles are fetched here from a server opened with fixed
 * arguments, which bypasses the inherited ready check and redirects. That server is disposed once
 * the lists are set up.
 */
namespace EtiVo.Web{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI;
	using Err=EtiVo.Lib.EtiVoError;
	using Eti = EtiVo.Service.Api;
	using EtiVo.Lib;
	using EtiVo.Web.Controls;
	/// <summary>
	/// Summary description for Catalog.
	/// </summary>
	public class Catalog : BaseForm
	{
		protected EtiVo.Web.Controls.ShowListControl recentTvShowList;
		protected EtiVo.Web.Controls.EtiVoPanel upperLeftPanel;
		protected EtiVo.Web.Controls.EtiVoPanel EtiVoPanel2;
		protected EtiVo.Web.Controls.TitleListControl popularTitleList;
		protected EtiVo.Web.Controls.EtiVoPanel EtiVoPanel3;
		protected EtiVo.Web.Controls.EtiVoPanel lowerRightPanel;
		protected EtiVo.Web.Controls.MainMenuControl mainMenu;
		protected System.Web.UI.WebControls.LinkButton moreRecentTVLink;
		protected EtiVo.Web.Controls.PNGImage moreRecentTVImage;
		protected System.Web.UI.WebControls.LinkButton Linkbutton1;
		protected EtiVo.Web.Controls.PNGImage Pngimage1;
		protected EtiVo.Web.Controls.ShowListControl recentMovieList;
		protected EtiVo.Web.Controls.EtiVoPanel EtiVoPanel1;
		#region Data Reading
		void Page_Load(object sender, EventArgs e)
		{
			// Info already has the skin here because BaseForm.OnLoad loads it before raising Load.
			moreRecentTVImage.ImageUrl = Info.GetImageById("Catalog.More");
			using (Eti.EtiVoServer server = EtiVo.Service.Api.EtiVoServer.CreateEtiVoServer
				("localhost", 6969, 20000, string.Empty))
			{
				// Twenty TV shows from index 0, sorted by FINISHDATE; the movie list below uses
				// the same sort with a count of 10.
				Eti.QueryShowsParams popularTVParams = new Eti.QueryShowsParams();
				popularTVParams.FromIndex = 0;
				popularTVParams.Count = 20;
				popularTVParams.SortBy = "FINISHDATE";
				popularTVParams.ShowType = ShowType.Tv;
				this.recentTvShowList.QueryShowsParams = popularTVParams;

				Eti.QueryShowsParams movieParams = new Eti.QueryShowsParams();
				movieParams.FromIndex = 0;
				movieParams.Count = 10;
				movieParams.SortBy = "FINISHDATE";
				movieParams.ShowType = ShowType.Movie;
				this.recentMovieList.QueryShowsParams = movieParams;

				// TV titles sorted by COUNT with Ascending false, so the largest counts come
				// first.
				Eti.GetTitlesParams titlesParams = new Eti.GetTitlesParams();
				titlesParams.SortBy("COUNT");
				titlesParams.FilterShowType(ShowType.Tv);
				titlesParams.Ascending = false;
				Eti.TitleListResult titlesResult = (Eti.TitleListResult)server.GetTitles(titlesParams);
				this.popularTitleList.TitleListResult = titlesResult;

			}
		}
		#endregion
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
			
			this.moreRecentTVLink.Click += new System.EventHandler(this.moreRecentTVLink_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void moreRecentTVLink_Click(object sender, System.EventArgs e)
		{
			
		}
	}
}
