/*
 * Lists shows on a chosen video source that aren't queued yet, optionally filtered by a search
 * string, with checkboxes for selection and a table of all video sources to switch between. The
 * video source and refresh rate travel in the query string. Refresh links rebuild the address with
 * the current source and a rate in milliseconds, which is parsed back into RefreshRate for the
 * markup. One server connection serves the show list, the source table and the encoder profile
 * select, and a finally block disposes it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for FindShowsToEncode.
    /// </summary>
    public class FindShowsToEncode : SessionUserBase
    {
        #region HTML objects
        protected System.Web.UI.HtmlControls.HtmlInputText search;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divNoShows;
        protected System.Web.UI.HtmlControls.HtmlTable videoSourcesTable;
        protected System.Web.UI.HtmlControls.HtmlInputHidden VideoSource;
        protected System.Web.UI.HtmlControls.HtmlInputHidden VideoSourceAlt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl searchVideoSource;
        protected System.Web.UI.HtmlControls.HtmlSelect wmeFile;
        protected System.Web.UI.HtmlControls.HtmlAnchor refreshNever;
        protected System.Web.UI.HtmlControls.HtmlAnchor refresh1;
        protected System.Web.UI.HtmlControls.HtmlAnchor refresh5;
        protected System.Web.UI.HtmlControls.HtmlAnchor refresh30;
        protected System.Web.UI.HtmlControls.HtmlAnchor refresh60;
        protected System.Web.UI.HtmlControls.HtmlAnchor refresh300;
        protected ReadyShows readyShows;
        #endregion
        #region local members
        /// <summary>
        /// Refresh interval from the query string, in the milliseconds GetRefreshLink sends; stays
        /// -1 when missing or not an integer.
        /// </summary>
        protected int m_refresh = -1;
        #endregion

        /// <summary>
        /// Highlights cells in the chosen source's row; other cells are returned unchanged.
        /// </summary>
        private HtmlTableCell ModifyCell(HtmlTableCell cell, bool chosen)
        {
            if (chosen)
            {
                cell.Style["font-weight"] = "bold";
                cell.Style["color"] = "chartreuse";
            }
            return cell;
        }

        /// <summary>
        /// Builds a link back to this page that keeps the video source and, for positive seconds,
        /// adds a rate in milliseconds, e.g. source "Den" and 5 seconds give
        /// "FindShowsToEncode.aspx?&lt;source key&gt;=Den&amp;&lt;rate key&gt;=5000&amp;". Zero
        /// adds no rate, so the page falls back to -1. The search string isn't carried over.
        /// </summary>
        private string GetRefreshLink(int seconds)
        {
            string videoSource = Request.QueryString[QueryStrings.VideoSource];
            string destination = "FindShowsToEncode.aspx?";
            if (!Utils.IsNullOrEmpty(videoSource))
                destination += QueryStrings.VideoSource + "=" + HttpUtility.UrlEncode(videoSource) + "&";
            if (seconds > 0)
                destination += QueryStrings.RefreshRate + "=" + HttpUtility.UrlEncode((seconds*1000).ToString()) + "&";
            return destination;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            string searchString = Request.QueryString[QueryStrings.Search];
            string refreshString = Request.QueryString[QueryStrings.RefreshRate];
            try
            {
                // A null or malformed value makes int.Parse throw; the exception is caught, so
                // m_refresh keeps -1.
                m_refresh = int.Parse(refreshString);
            }
            catch
            {
            }

            if (searchString != null)
                search.Value = searchString;

            string videoSource = Request.QueryString[QueryStrings.VideoSource];

            // Both hidden fields receive the same source.
            if (!Utils.IsNullOrEmpty(videoSource))
                VideoSourceAlt.Value = VideoSource.Value = videoSource;

            refreshNever.HRef = GetRefreshLink(0);
            refresh1.HRef = GetRefreshLink(1);
            refresh5.HRef = GetRefreshLink(5);
            refresh30.HRef = GetRefreshLink(30);
            refresh60.HRef = GetRefreshLink(60);
            refresh300.HRef = GetRefreshLink(300);

            // Not in a using block; the finally below disposes it.
            EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer();
            try
            {
                // Queried with the source as given, possibly null, before the loop below picks a
                // default.
                EtiVo.Service.Api.QueueListResult notqueued = (EtiVo.Service.Api.QueueListResult) server.GetNotQueuedList(videoSource, searchString);

                EtiVo.Service.Api.VideoSourceListResult sources = (EtiVo.Service.Api.VideoSourceListResult) server.GetVideoSourceList();

                foreach (EtiVo.Service.Api.VideoSourceItem item in sources.List)
                {
                    // With no source requested, the first listed source becomes the chosen one and
                    // is used for the rest of the page.
                    if (videoSource == null)
                        videoSource = item.Name;
                    // The match ignores case, so "den" selects "Den".
                    bool chosen = string.Compare(videoSource, item.Name, true) == 0;
                    HtmlTableRow row = new HtmlTableRow();
                    videoSourcesTable.Rows.Add(row);
                    // Clicking a source name reloads the page for that source, dropping the search
                    // and refresh settings.
                    string link = string.Format("FindShowsToEncode.aspx?{0}={1}", QueryStrings.VideoSource, HttpUtility.UrlEncode(item.Name));
                    row.Cells.Add(ModifyCell(Utils.GetCell(item.Name, link), chosen));
                    row.Cells.Add(ModifyCell(Utils.GetCell(item.Type), chosen));
                    HtmlTableCell cell = (ModifyCell(Utils.GetCell(item.SourceStatus.ToString()), chosen));
                    // The status colour overrides ModifyCell's: crimson for Initializing,
                    // Unavailable or Undefined, chartreuse otherwise.
                    if ((item.SourceStatus == EtiVo.Lib.SourceStatus.Initializing) ||
                        (item.SourceStatus == EtiVo.Lib.SourceStatus.Unavailable) ||
                        (item.SourceStatus == EtiVo.Lib.SourceStatus.Undefined))
                        cell.Style["color"] = "crimson";
                    else
                        cell.Style["color"] = "chartreuse";

                    row.Cells.Add(cell);
                    row.Cells.Add(ModifyCell(Utils.GetCell(item.Progress), chosen));
                }

                // Columns shown for each not-queued show, with a checkbox for selection.
                readyShows.Flags = ShowFlags.CheckBox | ShowFlags.Title | ShowFlags.Episode | ShowFlags.Aired | ShowFlags.Complete;
                readyShows.SourceName = videoSource;
                readyShows.List = notqueued.List;
                // Exactly one of the list and the "no shows" message stays visible.
                if (readyShows.List.Count > 0)
                    divNoShows.Visible = false;
                else
                    readyShows.Visible = false;
                this.searchVideoSource.InnerText = videoSource;

                // Fills the wmeFile select from the server.
                Utils.FillSelectWithWmeFiles(server, wmeFile, false);
            }
            finally
            {
                // Runs even if any call above throws.
                if (server != null)
                    server.Dispose();
            }
        }

        /// <summary>
        /// Read by the markup; -1 means no valid refresh rate was given.
        /// </summary>
        public int RefreshRate
        {
            get
            {
                return m_refresh;
            }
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
