using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using EtiVo.Service.Api;

namespace EtiVo.Web
{
	/// <summary>
	/// Display a list of Notifications.
	/// </summary>
	public class NotificationList : SessionUserBase
	{
		protected System.Web.UI.WebControls.Repeater notificationRepeater;

		private void Page_Load(object sender, System.EventArgs e)
		{
			using (EtiVoServer server = CreateEtiVoServer())
			{
				// The cast assumes GetNotificationList returns a NotificationListResult; any other
				// result type throws InvalidCastException here.
				NotificationListResult list = (NotificationListResult) server.GetNotificationList();
				notificationRepeater.DataSource = list.List;
				notificationRepeater.DataBind();
			}
		}

		/// <summary>
		/// The id is URL-encoded so characters like &amp; or = stay inside one query value, e.g.
		/// "a&amp;b" becomes "a%26b".
		/// </summary>
		public string GetEditLink(object dataItem)
		{
			NotificationItem item = (NotificationItem) dataItem;
			return string.Format(CultureInfo.InvariantCulture,"EditNotification.aspx?{0}={1}",QueryStrings.NotificationId,HttpUtility.UrlEncode(item.Id));
		}
		
        /// <summary>
        /// Uses the same nid key as the edit link.
        /// </summary>
        public string GetDeleteLink(object dataItem)
        {
            NotificationItem item = (NotificationItem) dataItem;
            return string.Format(CultureInfo.InvariantCulture,"RemoveNotification.aspx?{0}={1}",QueryStrings.NotificationId,HttpUtility.UrlEncode(item.Id));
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
