/*
 * Saves a notification from query-string values, then redirects to the notification list. When
 * validation fails it redirects back to EditNotification.aspx with the id and an error message
 * instead. A missing id makes the server create a notification first, and each field is then
 * written by name.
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
	/// Summary description for EditNewNotification.
	/// </summary>
	public class EditNewNotification : SessionUserBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string id = Request.QueryString[QueryStrings.NotificationId];
			string title = Request.QueryString[QueryStrings.ShowName];
			string episode = Request.QueryString[QueryStrings.Episode];
			string notificationOptions = Request.QueryString[QueryStrings.NotificationOptions];
			string active = Request.QueryString[QueryStrings.Active];
			string email = Request.QueryString[QueryStrings.Email];
			string channel = Request.QueryString[QueryStrings.Channel];

			// Uses the original id, so a rejected new notification returns to a blank form.
			string redirectQueryString = string.Format(System.Globalization.CultureInfo.InvariantCulture,"EditNotification.aspx?{0}={1}",QueryStrings.NotificationId,System.Web.HttpUtility.UrlEncode(Request.QueryString[QueryStrings.NotificationId]));

			// At least one of title, episode and channel must be non-empty, and email must be
			// non-empty. When both rules fail, the email message, set later, is the one shown.
			string errorMessage = null;
			if(title == null || title == string.Empty)
			{
				if(episode == null || episode == string.Empty)
				{
					if(channel == null || channel == string.Empty)
					{
						errorMessage = "Atleast one of Show Name, Episode or Channel needs to contain data.";
					}
				}
			}
			if(email == null || email == string.Empty)
			{
				errorMessage = "The email field cannot be empty.";
			}

			if(errorMessage == null)
			{
				// Disposal is in finally because Redirect with true ends the response by throwing
				// ThreadAbortException.
				EtiVoServer api = this.CreateEtiVoServer();
				try
				{
					if(id == null ||  id == string.Empty)
					{
						NotificationCodeResult result = (NotificationCodeResult)api.CreateNotification();
						id = result.Id;
					}
			
					api.SetNotificationValue(id,"TITLE",title);
					api.SetNotificationValue(id,"EPISODENAME",episode);
					api.SetNotificationValue(id,"CHANNEL",channel);
					api.SetNotificationValue(id,"Email",email);
					api.SetNotificationValue(id,"Active",active.ToString());
					// Options are written only when supplied, so a blank field does not overwrite
					// the stored options here.
					if(notificationOptions != null && notificationOptions != string.Empty)
					{
						api.SetNotificationValue(id,"OPTIONS",notificationOptions);
					}

					Response.Redirect("NotificationList.aspx",true);
				}
				finally
				{
					if(api != null)
					{
						api.Dispose();
					}
				}
			}
			else if(errorMessage != null)
			{
				string newUrl = string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0}&{1}={2}",redirectQueryString,QueryStrings.Message,System.Web.HttpUtility.UrlEncode(errorMessage));
				Response.Redirect(newUrl,true);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}

}
