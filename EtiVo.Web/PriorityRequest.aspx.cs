namespace EtiVo.Web
{
	using System;
	using System.Web.UI;

	/// <summary>
	/// Boost priority of a show to the top floor, then route to the status page.
	/// </summary>
	public class PriorityRequest : SessionUserBase
	{
		/// <summary>
		/// Without ShowName nothing is boosted and no redirect happens, so the page renders itself.
		/// The redirect's thread abort still disposes the server through the using block.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string showName = Request.QueryString[QueryStrings.ShowName];
			if (showName != null)
			{
				using (Service.Api.EtiVoServer server = CreateEtiVoServer())
				{
					server.BoostPriority(showName);
					Response.Redirect("EtiVoStatus.aspx");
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
