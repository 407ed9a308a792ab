/*
 * Renders the finished shows of the title named in the query string: the title becomes the
 * heading, the server is asked for that title's finished shows by FINISHDATE, not ascending, and a
 * ReadyShows control fills the page's table from them in the requested sort.
 */
namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// Lists the finished shows of one title.
	/// </summary>
	public class ShowListByTitle : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl titleHeading;
		protected System.Web.UI.HtmlControls.HtmlTable showsTable;
		private void Page_Load(object sender, System.EventArgs e)
		{
			string title = Request.QueryString[QueryStrings.Title];
			string sort = Request.QueryString[QueryStrings.Sort];
			titleHeading.InnerText = title;

			// create service interface proxy
			using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
			{
				EtiVo.Service.Api.QueueListResult qr =
					(EtiVo.Service.Api.QueueListResult) server.QueryFinishedList(
					title, 
					null, 
					EtiVoServer.InvalidQueryNumber, // no state specified
					"FINISHDATE", 
					false, EtiVoServer.InvalidQueryNumber, EtiVoServer.InvalidQueryNumber);

				ReadyShows readyShows = new ReadyShows();
				// Every row shares the title that the heading already shows, so the title column
				// is left out.
				readyShows.ShowTitle = false;
				readyShows.AllowSorting = true;
				// Sort links are built from this target, so they come back to this page with the
				// same title; UrlEncode keeps a title with spaces or '&' as one query value.
				readyShows.Attributes["TargetPage"] = "ShowListByTitle.aspx?" + QueryStrings.Title + "=" + HttpUtility.UrlEncode(title);
				readyShows.OrderByField = sort;
				readyShows.List = qr.List;
				readyShows.FillTable(showsTable);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
