using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for FindShows.
    /// </summary>
    public class FindShows : SessionUserBase
    {
        #region HTML objects
        protected System.Web.UI.HtmlControls.HtmlInputText search;
        protected System.Web.UI.WebControls.Repeater showRepeater;
        #endregion

	    private void Page_Load(object sender, System.EventArgs e)
	    {
		    string sort = Request.QueryString[QueryStrings.Sort];
		    string searchString = Request.QueryString[QueryStrings.Search];
            ReadyShows readyShows = (ReadyShows)FindControl("readyShows");

            // Echoes the query back into the box; null when no search was given.
            search.Value = searchString;

            ArrayList list = new ArrayList();
            // Sorting is off, yet OrderByField is still passed through below.
            readyShows.AllowSorting = false;

            // The server is queried only for a non-empty search; otherwise an empty list is bound
            // and no connection is made.
            if (!Utils.IsNullOrEmpty(searchString))
            {
		        using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
		        {
			        EtiVo.Service.Api.QueueListResult readyListResult = (EtiVo.Service.Api.QueueListResult)server.SearchReadyShows(searchString);
			        list = readyListResult.List;
    		    }
            }
            readyShows.OrderByField = sort;
		    readyShows.List = list;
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
