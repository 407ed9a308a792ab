/*
 * Handles operation requests sent either in the query string or as a posted form, currently only
 * the AutoTiVo timer reset, then shows a result message and a link back to the referring page.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for EtiVoOperations.
    /// </summary>
    public class EtiVoOperations : SessionUserBase
    {
        #region HTML objects
        protected System.Web.UI.HtmlControls.HtmlGenericControl resultsDiv;
        protected System.Web.UI.HtmlControls.HtmlAnchor backLink;
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            System.Collections.Specialized.NameValueCollection qs;
            // The query string wins whenever it has any entry; the form is read only when the
            // query string is empty.
            if (Request.QueryString.Count > 0)
                qs = Request.QueryString;
            else 
                qs = Request.Form;

            string message = "";

            // The key only has to be present; its value is ignored.
            bool resetAutoTiVo = qs.Get(QueryStrings.ResetAutoTiVo) != null;
            if (resetAutoTiVo)
            {
                using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
                {
                    server.ResetAutoTiVoTimer();
                    message = "Next time you will try to refresh one of the Manual Encoding forms, EtiVo will refetch the list of available shows.";

                }
            }

            // Without a referrer, the back link keeps the address from the markup.
            if (Request.UrlReferrer != null)
                backLink.HRef = Request.UrlReferrer.ToString();

            // The message stays empty when no operation was requested.
            this.resultsDiv.InnerText = message;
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
