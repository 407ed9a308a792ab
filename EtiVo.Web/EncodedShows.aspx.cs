using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for EncodedShows.
    /// </summary>
    public class EncodedShows : SessionUserBase
    {
        protected System.Web.UI.WebControls.Repeater showRepeater;

        /// <summary>
        /// Lists finished shows, keeping only those that carry extended info. The sort field comes
        /// from the query string and may be null.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
	        string sortField = Request.QueryString[QueryStrings.Sort];
	        ReadyShows finishedShows = (ReadyShows)FindControl("readyShows");

	        using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
	        {
		        // Get Ready Shows from server
		        EtiVo.Service.Api.QueueListResult finished = (EtiVo.Service.Api.QueueListResult)server.GetFinishedList();
		        // Passes the sort field through as given; a missing query value reaches the
		        // control as null.
		        finishedShows.OrderByField = sortField;

		        ArrayList finishedList = new ArrayList();
		        foreach (EtiVo.Service.Api.ShowQueueItem item in finished.List)
		        {
                    // Items without extended info are dropped, so the control may get an empty
                    // list even when the server reports finished shows.
                    if (item.HasExtendedInfo)
				        finishedList.Add(item);
		        }

		        finishedShows.List = finishedList;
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
