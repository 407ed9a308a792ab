using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
    /// <summary>
    /// Summary description for EtiVoNotReady.
    /// </summary>
    public class EtiVoNotReady : SessionUserBase
    {
	    #region HTML objects
	    protected System.Web.UI.HtmlControls.HtmlTableCell percentCompleteCell;
	    protected System.Web.UI.HtmlControls.HtmlTableRow initializationErrorRow;
	    protected System.Web.UI.HtmlControls.HtmlTableCell initializationErrorCell;
        #endregion

	    private void Page_Load(object sender, System.EventArgs e)
	    {
            // Set first; this page reports the not-ready state, so it opts out of the ready check.
            SkipReadyCheck = true;
		    // Get EtiVo availability
		    using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
		    {
                EtiVo.Service.Api.StatusResult status = (EtiVo.Service.Api.StatusResult) server.GetStatus();

	            // Response.Redirect(string) ends the response, so nothing below runs once the
	            // server is ready.
	            if (status.IsReady)
			        Response.Redirect("EtiVoStatus.aspx");

                string initTime;
                // InitComplete is a fraction from 0 to 1; 0.456 shows as "45%" because the cast
                // truncates. Any value outside that range shows "N/A".
                if (status.InitComplete >= 0.0 && status.InitComplete <= 1.0)
                    initTime = ((int)(status.InitComplete*100)).ToString() + "%";
                else
                    initTime = "N/A";

	            percentCompleteCell.InnerText = initTime;
                // Only an exact empty string hides the error row; any other text is shown as plain
                // text.
                if (status.InitFailReason == String.Empty)
				    initializationErrorRow.Visible = false;
                else
                    initializationErrorCell.InnerText = status.InitFailReason;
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
