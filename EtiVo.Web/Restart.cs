namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// Summary description for Restart.
	/// </summary>
	public class Restart : SessionUserBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
			{
				server.Restart();
			}
			// Waits 5 seconds before the first probe. It then retries about once a second until 20
			// seconds have passed.
			System.Threading.Thread.Sleep(5000);

			// try to create another interface until it succeeds
			DateTime starttime = DateTime.Now;
			TimeSpan timeout = TimeSpan.FromSeconds(20);
			while (DateTime.Now - starttime < timeout)
			{
				try
				{
					using (EtiVo.Service.Api.EtiVoServer server = Utils.CreateEtiVoServer())
					{
						// Response.Redirect ends the request with a ThreadAbortException, so the
						// break is never reached.
						Response.Redirect("EtiVoStatus.aspx");
						break;
					}
				}
				catch (System.Threading.ThreadAbortException)
				{
					// Rethrown so that the redirect is not mistaken for a failed connection and
					// retried.
					throw;
				}
				catch
				{
					System.Threading.Thread.Sleep(1000);
				}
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
