namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;
	using System.Globalization;

	/// <summary>
	/// Summary description for ShowListByRecent.
	/// </summary>
	public class ShowListByRecent : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlTable showsTable;
		private void Page_Load(object sender, System.EventArgs e)
		{
		
			// number of recent shows to list
			string targetShowCount = Request.QueryString[QueryStrings.RecentCount];
			// Defaults to 20. "All" means no limit, and a non-numeric value falls back to 20.
			int count = 20;
			if (targetShowCount != string.Empty && targetShowCount != null)
			{
				if (targetShowCount == "All")
				{
					count = -1;
				}
				else if (!int.TryParse(targetShowCount, NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
				{
					// A failed TryParse leaves count at 0, which is why it is reset here.
					count = 20;
				}
			}

			// create service interface proxy
			using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
			{
				int from = EtiVoServer.InvalidQueryNumber;
				int countResult = EtiVoServer.InvalidQueryNumber;
				// For "All", 0 or a negative count, both from and count stay InvalidQueryNumber,
				// so the query is sent with no range. For example "0" lists every show.
				if (count > 0)
				{
					from = 0;
					countResult = count;
				}
				EtiVo.Service.Api.QueueListResult qr =
					(EtiVo.Service.Api.QueueListResult) server.QueryFinishedList(
					null, 
					null, 
					EtiVoServer.InvalidQueryNumber, // no state specified
					"FINISHDATE", 
					false, from, countResult);

				ReadyShows readyShows = new ReadyShows();
				readyShows.ShowTitle = true;
				readyShows.List = qr.List;
				// None skips re-sorting, so the finish-date order from the query is kept.
				readyShows.OrderByField = ReadyShows.OrderBy.None.ToString();
				readyShows.ShowCheckBox = true;
				readyShows.FillTable(showsTable);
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
