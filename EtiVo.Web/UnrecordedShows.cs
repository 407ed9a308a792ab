namespace EtiVo.Web
{
	using System;
	using EtiVo.Service.Api;

	/// <summary>
	/// Lists the shows on the video sources that are not in the queue, each with a record link.
	/// </summary>
	public class UnrecordedShows : SessionUserBase
	{
		protected NotInQueueShows notInQueueShows;

		private void Page_Load(object sender, System.EventArgs e)
		{
			using (EtiVoServer server = CreateEtiVoServer())
			{
				QueueListResult qr = (QueueListResult) server.GetNotQueuedList();
				notInQueueShows.BindList(qr.List);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
