/*
 * Builds the catalog page from one server connection: a capped list of recently finished shows,
 * the full finished list handed to the TV and movie summaries, and an alphabetical, letter-grouped
 * index of titles linking to per-title show lists. Page settings decide which sections get data.
 * The PreRender handler runs after Load and hides each section whose control ended up with no
 * shows. Both handlers look up the section controls by ID, so those IDs must match the markup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for EtiVoCatalog.
    /// </summary>
    public class EtiVoCatalog : SessionUserBase
    {
        #region HTML objects
        /// <summary>
        /// Wrapper elements that PreRender hides when their section has nothing to show; titleList
        /// receives the generated index.
        /// </summary>
        protected HtmlGenericControl recentShowsDiv;
        protected HtmlGenericControl tvShowsDiv;
        protected HtmlGenericControl moviesDiv;
        protected HtmlGenericControl titleList;
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
	        ReadyShows recentShows = (ReadyShows)FindControl("recentShows");
	        TVShowInfo tvInfo = (TVShowInfo)FindControl("tvShowInfo");
	        MoviesInfo moviesInfo = (MoviesInfo)FindControl("moviesInfo");

	        using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
	        {
		        // Bind Recently Completed Shows

                if (GetSetting(Constants.DisplayRecentlyEncoded, bool.TrueString) == bool.TrueString)
                {
                    // The setting is a string; if it doesn't parse as an integer the limit stays
                    // at 10, e.g. "abc" gives 10 and "25" gives 25.
                    string recentShowLimit = GetSetting(Constants.RecentShowCount, "10");
                    int count = 10;
                    try
                    {
                        count = int.Parse(recentShowLimit);
                    }
                    catch
                    {
                    }
                    // The parsed count goes in as the final argument, limiting how many finished
                    // shows this section receives.
                    EtiVo.Service.Api.QueueListResult recentList = (EtiVo.Service.Api.QueueListResult)server.QueryFinishedList(null, null, EtiVo.Service.Api.EtiVoServer.InvalidQueryNumber, "FINISHDATE", false, 0, count);
                    recentShows.List = recentList.List;
                }
                // Applied whether or not the recent section was filled.
                recentShows.OrderByField = ReadyShows.OrderBy.None.ToString();

		        // Bind TiVoShows/Movies/Other
                EtiVo.Service.Api.QueueListResult list = (EtiVo.Service.Api.QueueListResult) server.QueryFinishedList(null, null, EtiVo.Service.Api.EtiVoServer.InvalidQueryNumber, "FINISHDATE", false, EtiVo.Service.Api.EtiVoServer.InvalidQueryNumber, EtiVo.Service.Api.EtiVoServer.InvalidQueryNumber);

                // One unlimited query feeds both the TV and movie sections; each setting only
                // decides whether its control receives the list.
                if (GetSetting(Constants.DisplayPopularTVShows, bool.TrueString) == bool.TrueString)
		            tvInfo.List = list.List;

                if (GetSetting(Constants.DisplayMovies, bool.TrueString) == bool.TrueString)
		            moviesInfo.List = list.List;

		        // Bind TiVo Titles

                EtiVo.Service.Api.TitleListResult titles = (EtiVo.Service.Api.TitleListResult)server.GetTitles();
		        // Keys are normalized by Utils.KeyFromTitle and compared with the invariant
		        // culture; two titles with the same key collapse into one entry, and the later one
		        // wins.
		        SortedList sortedTitles = new SortedList(StringComparer.InvariantCulture);

		        foreach (EtiVo.Service.Api.TitleItem item in titles.List)
		        {
                    sortedTitles[Utils.KeyFromTitle(item.Title)] = item.Title;
                }

		        HtmlGenericControl header;
		        HtmlGenericControl container;
		        HtmlAnchor link;
		        char last = ' ';
		        // Emits a letter header whenever the key's first character changes, e.g. keys
		        // "Alias", "Angel", "Bones" give header A, two links, header B, one link.
		        foreach (string key in sortedTitles.Keys)
		        {
			        if (key[0] != last)
			        {
				        last = key[0];
			            header = new HtmlGenericControl("div");
			            header.InnerText = last.ToString();
			            titleList.Controls.Add(header);
		            }
		            container = new HtmlGenericControl("div");
		            container.Attributes["class"] = "TitleListItem";
		            titleList.Controls.Add(container);
		            link = new HtmlAnchor();
		            container.Controls.Add(link);
		            // The link is built from the raw title, while the visible text is the
		            // normalized key.
		            link.HRef = Utils.GetLinkToShowsByTitle((string)sortedTitles[key]);
		            link.InnerText = key;
		        }
	        }
        }

        /// <summary>
        /// Holds a named list; its hash code comes only from Name.
        /// </summary>
        private class Group
        {
       public Group()
       {
	       List = new ArrayList();
	       Name = String.Empty;
	       }
	       
	   public ArrayList List;
	   public string Name;
	   public override string ToString()
	   {
		   return Name;
	   }
	   public override int GetHashCode()
	   {
		   return Name.GetHashCode();
	   }
        }

        /// <summary>
        /// Moves a leading "The " (in any case) to the end, e.g. "The Wire" becomes "Wire (The)";
        /// other titles are returned unchanged.
        /// </summary>
        private static string KeyFromTitle(string st)
        {
	        if (st.ToUpper().StartsWith("THE "))
	        {
	            string endPiece = " (The)";
	            st = st.Substring(4) + endPiece;
            }
	        return st;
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
	        this.PreRender += new EventHandler(EtiVoCatalog_PreRender);
        }
        #endregion

        /// <summary>
        /// Runs after Page_Load, so ShowCount reflects the lists bound there.
        /// </summary>
        private void EtiVoCatalog_PreRender(object sender, EventArgs e)
        {
	        ReadyShows recentShows = (ReadyShows)FindControl("recentShows");
	        TVShowInfo tvInfo = (TVShowInfo)FindControl("tvShowInfo");
	        MoviesInfo moviesInfo = (MoviesInfo)FindControl("moviesInfo");

	        if (tvInfo.ShowCount == 0)
		        tvShowsDiv.Visible = false;
	        if (moviesInfo.ShowCount == 0)
		        moviesDiv.Visible = false;
	        if (recentShows.ShowCount == 0)
		        recentShowsDiv.Visible = false;
        }
    }
}
