using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Globalization;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for FailedShows.
    /// </summary>
    public class FailedShows : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Repeater showRepeater;
	
	    private void Page_Load(object sender, EventArgs e)
	    {
	    }

        /// <summary>
        /// An empty list hides the whole control instead of binding, and callers read Visible
        /// afterwards.
        /// </summary>
        public void BindList(ArrayList list)
        {
            Repeater repeater = (Repeater) FindControl("showRepeater");
            if (list.Count != 0)
            {
                repeater.DataSource = list;
                repeater.DataBind();
            }
            else
                this.Visible = false;
        }

        public string GetAddLink(object showName)
        {
            string show = "#";
            // Any value that isn't a string (a database null, for example) gives "#", which
            // UrlEncode turns into "%23".
            if (showName.GetType() == typeof(string))
            {
                show = (string)showName;
            }

            string address = "RecordRequest.aspx";

            // The return page is always EtiVoStatus.aspx, whichever page rendered this control.
            string strRecordRequest = string.Format(CultureInfo.InvariantCulture, "{0}?{1}={2}&{3}={4}", address, QueryStrings.Record, HttpUtility.UrlEncode(show), QueryStrings.ReturnPage, "EtiVoStatus.aspx");
            return strRecordRequest;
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
