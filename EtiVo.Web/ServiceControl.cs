namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;
	using System.Globalization;

	/// <summary>
	///		Summary description for ServiceControl.
	/// </summary>
	public class ServiceControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlAnchor operationLink;
		protected System.Web.UI.HtmlControls.HtmlGenericControl status;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// controls
			ServiceStatus stat = EtiVoServer.ServiceStatus;
			status.InnerText = stat.ToString();
			string operation;
			if (stat == ServiceStatus.Stopped)
			{
				operation = QueryStrings.StartService;
				operationLink.InnerText = "Start the service.";
			}
			else
			{
				operation = QueryStrings.StopService;
				operationLink.InnerText = "Stop the service.";
			}
			// The ReturnPage attribute is URL-encoded here. ServiceOperation checks it with
			// IsLocalUrl before redirecting.
			string opurl = string.Format(
				CultureInfo.InvariantCulture,
				"ServiceOperation.aspx?{0}={1}&{2}={3}",
				QueryStrings.Operation, operation,
				QueryStrings.ReturnPage, HttpUtility.UrlEncode(Attributes["ReturnPage"]));
			operationLink.HRef = opurl;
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
