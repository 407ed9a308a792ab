/*
 * Queues the show named in the record query string with the EtiVo server and shows on the page
 * whether that worked. Page_Load does this work when the page loads. GetReturnPage works on its
 * own to pick the page to go back to, allowing only local URLs.
 */
namespace EtiVo.Web
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// Summary description for RecordRequest.
	/// </summary>
	public class RecordRequest : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl recordingNote;
		protected System.Web.UI.HtmlControls.HtmlGenericControl recordedStatus;
		protected System.Web.UI.HtmlControls.HtmlGenericControl recordedShow;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Without a record value the page returns here, so no server call is made.
			string recordShow = Request.QueryString[QueryStrings.Record];
			if (recordShow == null)
			{
				return;
			}

			// create service interface proxy
			using (EtiVo.Service.Api.EtiVoServer server = CreateEtiVoServer())
			{
				EtiVo.Service.Api.QueueListResult qr = 
					(EtiVo.Service.Api.QueueListResult) server.GetNotQueuedList();
				if (recordShow != null)
				{
					foreach (EtiVo.Service.Api.ShowQueueItem item in qr.List)
					{
						if (item.ShowName == recordShow)
						{
							break;
						}
					}
					// Only result number 101 counts as success; any other number shows Failed.
					CodeResult enqueueResult = (CodeResult) server.Enqueue(recordShow);
					if (enqueueResult.ResultNumber == 101)
					{
						recordedStatus.InnerText = "Success!";
					}
					else
					{
						recordedStatus.InnerText = "Failed";
					}
					recordedShow.InnerText = recordShow;

					// show status
					qr = (EtiVo.Service.Api.QueueListResult) server.GetNotQueuedList();
					recordingNote.Visible = true;
				}
				else
				{
					recordingNote.Visible = false;
				}
			}
		}

		/// <summary>
		/// Falls back to UnrecordedShows.aspx when the return page is missing or fails IsLocalUrl.
		/// </summary>
		public string GetReturnPage()
		{
			string ret = Request.QueryString[QueryStrings.ReturnPage];
			if (IsLocalUrl(ret))
			{
				return ret;
			}
			return "UnrecordedShows.aspx";
		}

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
