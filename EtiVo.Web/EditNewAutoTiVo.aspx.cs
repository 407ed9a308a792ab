/*
 * Handles the AutoTiVo form's submission, which arrives as query-string values. Page_Load reads
 * the filter fields and rejects the submission if every filter field is empty or a date does not
 * parse. Otherwise it creates an entry when no id was given, writes every field to it by name and
 * redirects to the AutoTiVo list. On error it redirects back to EditAutoTiVo.aspx with the
 * original id and the message.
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
	/// Summary description for EditNewAutoTiVo.
	/// </summary>
	public class EditNewAutoTiVo : SessionUserBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string title = string.Empty;
			string episode = string.Empty;
			string channel = string.Empty;
			string airdate = string.Empty;
			string airdateend = string.Empty;
			string completedate = string.Empty;
			string completedateend = string.Empty;
			string source = string.Empty;
			bool include = true;

			string id = Request.QueryString[QueryStrings.Id];
			string wmeFile = Request.QueryString[QueryStrings.WmeFile];

			Utils.ReadFilter(Request.QueryString,ref title,ref episode,ref channel,ref airdate,ref airdateend,ref completedate,ref completedateend,ref source,ref include);

			string active = Request.QueryString[QueryStrings.Active];

			// Uses the id from the request, so a rejected new entry returns to the form as a new
			// entry.
			string redirectQueryString = string.Format(System.Globalization.CultureInfo.InvariantCulture,"EditAutoTiVo.aspx?{0}={1}",QueryStrings.Id,System.Web.HttpUtility.UrlEncode(Request.QueryString[QueryStrings.Id]));

			string errorMessage = null;
			if(Utils.IsNullOrEmpty(title) && Utils.IsNullOrEmpty(episode) && Utils.IsNullOrEmpty(channel) && Utils.IsNullOrEmpty(airdate) && Utils.IsNullOrEmpty(airdateend) && Utils.IsNullOrEmpty(completedate) && Utils.IsNullOrEmpty(completedateend) && Utils.IsNullOrEmpty(source))
			{
				errorMessage = "Atleast one of Show Name, Episode, Channel, Source Name, Air Date or Complete Date needs to contain data.";
			}

			// The short-circuit stops at the first date that fails to parse, so only that date's
			// message is kept. A date message replaces the all-empty message, and empty dates
			// pass.
			if(!this.DateInvalid(airdate,ref errorMessage,"Air date - start") && !this.DateInvalid(airdateend,ref errorMessage,"Air date - end") && !this.DateInvalid(completedate,ref errorMessage,"Complete date - start"))
			{
				this.DateInvalid(completedateend,ref errorMessage,"Complete date - end");
			}

			if(errorMessage == null)
			{
				// Redirect with true ends the response by throwing ThreadAbortException, which is
				// why disposal sits in finally.
				EtiVoServer api = this.CreateEtiVoServer();
				try
				{
					// An empty id means a new entry: the server creates one, and its id is used
					// for every set call that follows.
					if(id == null ||  id == string.Empty)
					{
						AutoTiVoEntryCreatedResult result = (AutoTiVoEntryCreatedResult)api.CreateAutoTiVoEntry();
						id = result.Id;
					}
			
					api.SetAutoTiVoEntry(id,"TITLE",title);
					api.SetAutoTiVoEntry(id,"EPISODENAME",episode);
					api.SetAutoTiVoEntry(id,"CHANNEL",channel);
					api.SetAutoTiVoEntry(id,"SOURCENAME",source);

					api.SetAutoTiVoEntry(id,"AIRSTART",airdate);
					api.SetAutoTiVoEntry(id,"AIREND",airdateend);
					api.SetAutoTiVoEntry(id,"COMPLETESTART",completedate);
					api.SetAutoTiVoEntry(id,"COMPLETEEND",completedateend);
					
					api.SetAutoTiVoEntry(id,"ACTIVE",active.ToString());

					api.SetAutoTiVoEntry(id,"WMEFILE",wmeFile);

					api.SetAutoTiVoEntry(id,"SOURCENAME",source);
					
					api.SetAutoTiVoEntry(id,"INCLUDE",include.ToString());

					Response.Redirect("AutoTiVoList.aspx",true);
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

		/// <summary>
		/// Returns true and writes a message naming the field only when a non-empty value fails
		/// invariant-culture parsing. Null or empty counts as valid, and the message is left
		/// untouched unless the date is rejected.
		/// </summary>
		private bool DateInvalid(string date,ref string message,string name)
		{
			if(date == null || date.Length == 0)
			{
				return false;
			}

			try
			{
				System.DateTime.Parse(date,System.Globalization.CultureInfo.InvariantCulture);
			}
			catch 
			{
				message = string.Format("The value entered in '{0}' was not recognized. Please make sure you enter the date in the form of dd/mm/yyyy.",name);
				return true;
			}

			return false;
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
