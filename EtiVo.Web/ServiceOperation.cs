namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// Summary description for ServiceOperation.
	/// </summary>
	public class ServiceOperation : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string returnpage = Request.QueryString[QueryStrings.ReturnPage];
			string op = Request.QueryString[QueryStrings.Operation];
			// A missing or unknown operation does nothing and falls through to the redirect.
			try
			{
				if (op == QueryStrings.StartService)
				{
					EtiVoServer.StartService();
				}
				else if (op == QueryStrings.StopService)
				{
					EtiVoServer.StopService();
				}
			}
			catch (EtiVoServer.ServerException ex)
			{
				// On failure, the exception text is written and the page stops without
				// redirecting.
				Response.Write("Failed to start/stop service<br>.\n");
				Response.Write(ex.ToString());
				return;
			}
			// The return page falls back to EtiVoStatus.aspx unless it is a local URL.
			if (!IsLocalUrl(returnpage))
			{
				returnpage = "EtiVoStatus.aspx";
			}
			Response.Redirect(returnpage, true);

		}

		/// <summary>
		/// Applies the same rules as RecordRequest.IsLocalUrl. Keep the two in step.
		/// </summary>
		private static bool IsLocalUrl(string url)
		{
			if (url == null || url.Length == 0 || url.IndexOf('\\') >= 0
				|| url.StartsWith("//"))
			{
				return false;
			}
			foreach (char c in url)
			{
				if (char.IsControl(c) || char.IsWhiteSpace(c))
				{
					return false;
				}
			}
			int colon = url.IndexOf(':');
			int delim = url.IndexOfAny(new char[] {'/', '?', '#'});
			return colon < 0 || (delim >= 0 && delim < colon);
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
