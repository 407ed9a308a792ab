/*
 * Renders the main status dashboard from one server connection. It first applies any AutoTiVo
 * on/off request from the query string, then reads the AutoTiVo state, the queue, the completed
 * list and overall server status, and fills the page controls. Completed shows are split into
 * ready and failed lists. Ready ones with extended info go into a table built by a fresh
 * ReadyShows instance, and failed ones go into the FailedShows control. The refresh rate from the
 * query string is normalized and exposed through RefreshRate for the markup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for EtiVoStatus.
    /// </summary>
    public class EtiVoStatus : SessionUserBase
    {
        #region HTML objects
        /// <summary>
        /// Page elements filled or hidden in Page_Load; the table cells take formatted counters,
        /// and the version row appears only when a newer version is reported.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlAnchor autoTivoLink1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl queuedHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl readyHeader;
        protected System.Web.UI.HtmlControls.HtmlGenericControl failedHeader;
        protected System.Web.UI.HtmlControls.HtmlTableCell successfulCell;
        protected System.Web.UI.HtmlControls.HtmlTableCell failedCell;
        protected System.Web.UI.HtmlControls.HtmlTableCell totalFetchedCell;
        protected System.Web.UI.HtmlControls.HtmlTableCell upTimeCell;
        protected System.Web.UI.WebControls.Label autoTivoStatus;
        protected System.Web.UI.HtmlControls.HtmlAnchor autoTivoLink; 
        protected System.Web.UI.HtmlControls.HtmlTableCell totalShowsEncodedOnEtiVo;
        protected System.Web.UI.HtmlControls.HtmlTableCell newVersionStatus;
        protected System.Web.UI.HtmlControls.HtmlTableRow newVersionRow;
        protected System.Web.UI.HtmlControls.HtmlGenericControl readyShowsDiv;
        protected System.Web.UI.HtmlControls.HtmlTable readyShowsTable;
        protected ButtonOperations buttonOperations;
        protected System.Web.UI.HtmlControls.HtmlTableCell freeSpaceInfo;
        #endregion

        /// <summary>
        /// Refresh rate as an invariant-culture integer string; "-1" when absent or unparseable.
        /// </summary>
        protected string m_refreshRate;
	
	    private void Page_Load(object sender, System.EventArgs e)
	    {
		    // Get shows from the server

		    QueuedShows queuedShows = (QueuedShows)FindControl("queuedShows");
            // Created directly rather than found on the page, so it produces rows only through
            // FillTable below.
            ReadyShows readyShows = new ReadyShows();
		    FailedShows failedShows = (FailedShows)FindControl("failedShows");
		    using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
		    {
			    // Turn AutoTivo off/on if requested
                string autoTivoSet = Request.QueryString[QueryStrings.AutoTivo];
                string refreshString = Request.QueryString[QueryStrings.RefreshRate];
                this.m_refreshRate = "-1";
                if (refreshString != null)
                {
                    try
                    {
                        // Round-trips through int so only a valid integer reaches the page, e.g.
                        // "05000" becomes "5000", while "fast" leaves "-1".
                        this.m_refreshRate = int.Parse(refreshString, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                }
                
                // Applied before GetAutoTivo, so the status and link below reflect the change just
                // made; any value other than AutoTivoOn turns it off.
                if (autoTivoSet != null)
				    server.SetAutoTivo(autoTivoSet == QueryStrings.AutoTivoOn);

			    // Get Auto Tivo Info
			    EtiVo.Service.Api.AutoTivoResult autoTivoResult = (EtiVo.Service.Api.AutoTivoResult) server.GetAutoTivo();
				
			    // Set Static AutoTivo UI info
			    string statusMessage;
			    string linkAddress;
			    string linkText;
			    // The link always offers the opposite of the current state and points back to this
			    // page with the toggle parameter.
			    if (autoTivoResult.On)
			    {
				    statusMessage = "AutoTivo is currently running - shows will be encoded automatically.";
				    linkAddress = string.Format(CultureInfo.InvariantCulture, "EtiVoStatus.aspx?{0}={1}", QueryStrings.AutoTivo, QueryStrings.AutoTivoOff);
				    linkText = "Turn AutoTivo off";
			    }
			    else
			    {
				    statusMessage = "AutoTivo is currently disabled.";
				    linkAddress = string.Format(CultureInfo.InvariantCulture, "EtiVoStatus.aspx?{0}={1}", QueryStrings.AutoTivo, QueryStrings.AutoTivoOn);
				    linkText = "Turn AutoTivo on";
			    }

                autoTivoLink.InnerText = linkText;
                autoTivoLink.HRef = linkAddress;
			    autoTivoStatus.Text = statusMessage;

			    // Bind Queued Shows
			    EtiVo.Service.Api.QueueListResult queueResult = (EtiVo.Service.Api.QueueListResult)server.GetQueueList();
			    queuedShows.List = queueResult.List;

			    // Get Completed Shows List
			    EtiVo.Service.Api.QueueListResult completedResult = (EtiVo.Service.Api.QueueListResult)server.GetCompletedList();

			    ArrayList readyList = new ArrayList();
			    ArrayList failedList = new ArrayList();

			    // Split completed shows into ready and failed
			    foreach (EtiVo.Service.Api.ShowQueueItem item in completedResult.List)
			    {
				    // Every status other than Complete counts as failed.
				    if (item.ItemStatus == EtiVo.Service.Api.ShowQueueItem.Status.Complete)
					    readyList.Add(item);
				    else
					    failedList.Add(item);
			    }

			    // Get all completed shows with Extended Data
			    ArrayList displayedReadyList = new ArrayList();
			    // Of the ready shows, only those with extended info are displayed.
			    foreach (EtiVo.Service.Api.ShowQueueItem item in readyList)
			    {
				    if (item.HasExtendedInfo)
					    displayedReadyList.Add(item);
			    }

			    readyShows.ShowCheckBox = true;
			    readyShows.List = displayedReadyList;
			    // ShowCheckBox and List are set first, then readyShowsTable receives the rows.
			    readyShows.FillTable(readyShowsTable);
                // BindList hides the control when the list is empty, and failedHeader depends on
                // that below.
                failedShows.BindList(failedList);

			    // *** Set up rest of page based on the low-level data received
			    // Show appropriate header depending on whether there were any shows available
			    queuedHeader.Visible = queueResult.List.Count > 0;
			    // Based on all ready shows, including those without extended info that aren't
			    // displayed.
			    readyShowsDiv.Visible = readyList.Count > 0;
			    // Mirrors the visibility that BindList set.
			    failedHeader.Visible = failedShows.Visible;

			    // Get Status
			    EtiVo.Service.Api.StatusResult statusResult = (EtiVo.Service.Api.StatusResult) server.GetStatus();

			    // -- Set UpTime
			    upTimeCell.InnerText = string.Format(CultureInfo.InvariantCulture, "{0} days, {1:00}:{2:00}:{3:00}", statusResult.UpTime.Days, statusResult.UpTime.Hours, statusResult.UpTime.Minutes, statusResult.UpTime.Seconds);

			    // -- Set Successful Encodings
			    successfulCell.InnerText = statusResult.SuccessfulEncodings.ToString(CultureInfo.CurrentCulture);

			    // -- Set Failed Encodings
			    failedCell.InnerText = statusResult.FailedEncodings.ToString(CultureInfo.CurrentCulture);


			    // -- Set Total Data Fetched 
			    totalFetchedCell.InnerHtml = statusResult.TotalFetchedData.ToString(CultureInfo.CurrentCulture);
			
			    // Counters use the current culture, while the uptime above uses the invariant
			    // culture as days plus zero-padded hh:mm:ss, e.g. "1 days, 02:03:04".
			    totalShowsEncodedOnEtiVo.InnerHtml = statusResult.TotalEncodedShows.ToString(CultureInfo.CurrentCulture);


			    // Add Free Space Info
			    foreach (EtiVo.Service.Api.LocationInfo info in statusResult.LocationList)
			    {
				    // Integer division truncates, e.g. 5,500,000,000 free bytes shows as "5gb
				    // free".
				    long bytesPerGigabyte = 1073741824;
				    HtmlGenericControl div = new HtmlGenericControl("div");
				    div.InnerText = string.Format("{0} - {1}gb free", info.LocationDir, info.Free / bytesPerGigabyte);
				    freeSpaceInfo.Controls.Add(div);
			    }

			    // -- Set Is New Version Data
			    if (!statusResult.HasNewVersion)
				    newVersionRow.Visible = false;
			    else
			    {
                    // A null or empty HTML snippet means the plain fields are used: version text
                    // and description inserted as markup, plus an added "click here" link.
                    if (Utils.IsNullOrEmpty(statusResult.NewVersionHtml))
				    {
					    // Old style of web page, basically static HTML
					    // -- Set Has New Version
					    // -- New Version Link
					    // -- New Version
					    newVersionStatus.InnerHtml = "<Strong>New version of EtiVo (" + statusResult.NewVersion + ") is available!</strong><br>" + statusResult.NewVersionDescription + "<br>";
					    HtmlAnchor link = new HtmlAnchor();
					    link.HRef = statusResult.NewVersionLink;
					    link.InnerText = "For more information, click here.";
					    newVersionStatus.Controls.Add(link);
				    }
				    else
				    {
                        // Newer style, uses a snippet of HTML
					    LiteralControl newVersionSnippet = new LiteralControl(statusResult.NewVersionHtml);
					    // The snippet is added as literal markup, without encoding.
					    newVersionStatus.Controls.Add(newVersionSnippet);
				    }
			    }
		    }
        }
        /// <summary>
        /// Read by the markup; "-1" until Page_Load parses a value.
        /// </summary>
        public string RefreshRate
        {
            get
            {
                return this.m_refreshRate;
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
