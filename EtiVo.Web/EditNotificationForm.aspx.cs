/*
 * Fills the notification edit form. With an id in the query string it loads all notifications from
 * the server, picks the one with that id and copies its show name, episode, channel, active flag,
 * option and email into the inputs, keeping the id in a hidden field. Without an id it just labels
 * the form as new. Any message in the query string, such as a validation error from
 * EditNewNotification, is shown above the form.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using EtiVo.Service.Api;
namespace EtiVo.Web
{
	/// <summary>
	/// Summary description for EditNotificationForm.
	/// </summary>
	public class EditNotificationForm : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlInputText showName;
		protected System.Web.UI.HtmlControls.HtmlInputText episode;
		protected System.Web.UI.HtmlControls.HtmlInputText channel;
		protected System.Web.UI.HtmlControls.HtmlSelect active;
		protected System.Web.UI.HtmlControls.HtmlSelect notificationOptions;
		protected System.Web.UI.HtmlControls.HtmlInputText email;
		protected System.Web.UI.HtmlControls.HtmlInputHidden nid;
		protected System.Web.UI.HtmlControls.HtmlGenericControl announcement;
		protected System.Web.UI.HtmlControls.HtmlGenericControl message;
		protected System.Web.UI.HtmlControls.HtmlTable entrySection;
		private void Page_Load(object sender, System.EventArgs e)
		{
			string idValue = Request.QueryString[QueryStrings.NotificationId];
			string messageValue = Request.QueryString[QueryStrings.Message];

			// The message panel appears only when the query string carries a message.
			this.message.Visible = messageValue != null;
			this.message.InnerText = messageValue;
			
			if(!Utils.IsNullOrEmpty(idValue))
			{
				this.nid.Value = idValue;
			
				// The server is contacted only when an id is given; a new notification needs no
				// stored data.
				using(EtiVoServer api = CreateEtiVoServer())
				{
					NotificationListResult resultList = (NotificationListResult)api.GetNotificationList();

					NotificationItem notification = null;
					foreach(NotificationItem item in resultList.List)
					{
						if(item.Id == idValue)
						{
							notification = item;
							break;
						}
					}
					
					// An id with no matching notification hides the inputs rather than showing an
					// empty form.
					if(notification != null)
					{
						showName.Value = notification.ShowName;
						episode.Value = notification.Episode;
						channel.Value = notification.Channel;
						active.Value = notification.Active.ToString();
						notificationOptions.Value = notification.NotificationOption.ToString();
						email.Value = notification.Email;
					}
					else
					{
						this.entrySection.Visible = false;
						this.announcement.InnerText = "Could not find notification";
					}
				}
			}
			else
			{
				this.announcement.InnerText = "New Notification";
			}
		}

		protected override void OnInit(EventArgs e)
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
			this.ID = "editNotificationForm";
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}

}
