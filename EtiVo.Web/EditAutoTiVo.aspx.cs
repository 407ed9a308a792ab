/*
 * Shows the edit form for one AutoTiVo entry, or a blank form for a new one when no id is given.
 * Page_Load shows any message passed in the query string and fills the WME file and source selects
 * from the server. It then finds the entry with the matching id and copies its filter, dates,
 * active flag, WME file and include flag into the inputs. The hidden id field carries the id back
 * with the form, and an unknown id hides the entry section and says so.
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
	/// Summary description for EditAutoTiVo.
	/// </summary>
	public class EditAutoTiVo : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl announcement;
		protected System.Web.UI.HtmlControls.HtmlGenericControl message;
		protected System.Web.UI.HtmlControls.HtmlInputText filterTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText filterEpisode;
		protected System.Web.UI.HtmlControls.HtmlInputText filterChannel;
		protected System.Web.UI.HtmlControls.HtmlSelect active;
		protected System.Web.UI.HtmlControls.HtmlInputText filterAirStart;
		protected System.Web.UI.HtmlControls.HtmlInputText filterAirEnd;
		protected System.Web.UI.HtmlControls.HtmlInputText filterCompStart;
		protected System.Web.UI.HtmlControls.HtmlInputText filterCompEnd;
		protected System.Web.UI.HtmlControls.HtmlInputHidden id;
		protected System.Web.UI.HtmlControls.HtmlSelect wmefile;
		protected System.Web.UI.HtmlControls.HtmlSelect sourceName;
		protected System.Web.UI.HtmlControls.HtmlSelect filterInclude;
		protected System.Web.UI.HtmlControls.HtmlTable entrySection;

		
		/// <summary>
		/// Writes the range's start and end dates as month/day/year text into the two inputs. A
		/// range without a start or an end leaves that input's value as it was.
		/// </summary>
		private void DateRangeToFields(EtiVo.Service.Api.DateRange range, System.Web.UI.HtmlControls.HtmlInputText start, System.Web.UI.HtmlControls.HtmlInputText end)
		{
			if(range.HasStart)
			{
				start.Value = range.Start.Date.ToString("MM/dd/yyyy");
			}
			if(range.HasEnd)
			{
				end.Value = (range.End.Date.ToString("MM/dd/yyyy"));
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			string idValue = Request.QueryString[QueryStrings.Id];
			string messageValue = Request.QueryString[QueryStrings.Message];

			// The message comes from the redirect that EditNewAutoTiVo makes back here after a
			// rejected save; the panel is hidden when the query has none.
			this.message.Visible = messageValue != null;
			this.message.InnerText = messageValue;
			
			using(EtiVoServer api = CreateEtiVoServer())
			{
				// The selects are filled first, so their options exist before the entry's saved
				// values are assigned below.
				Utils.FillSelectWithWmeFiles(api,this.wmefile,true);
				Utils.FillSelectWithSources(api,this.sourceName,true);
				
				if(!Utils.IsNullOrEmpty(idValue))
				{
					this.id.Value = idValue;
			
					AutoTiVoListResult resultList = (AutoTiVoListResult)api.GetAutoTiVoEntryCollection();

					AutoTiVoEntry entry = null;
					// A linear search by exact id over the full list; the first match wins.
					foreach(AutoTiVoEntry autoEntry in resultList.List)
					{
						if(autoEntry.Id == idValue)
						{
							entry = autoEntry;
							break;
						}
					}
					
					if(entry != null)
					{
						filterTitle.Value = entry.ShowFilter.Title;
						filterEpisode.Value = entry.ShowFilter.Episode;
						filterChannel.Value = entry.ShowFilter.Channel;
						this.DateRangeToFields(entry.ShowFilter.AirRange,this.filterAirStart,this.filterAirEnd);
						this.DateRangeToFields(entry.ShowFilter.CompleteRange,this.filterCompStart,this.filterCompEnd);
						active.Value = entry.Active.ToString();
						wmefile.Value = entry.WmeFileToUse;
						sourceName.Value = entry.ShowFilter.SourceName;
						filterInclude.Value = entry.ShowFilter.FilterIn.ToString();
					}
					else
					{
						this.entrySection.Visible = false;
						this.announcement.InnerText = "Could not find AutoTiVo entry";
					}
				}
				else
				{
					this.announcement.InnerText = "New AutoTiVo entry";
				}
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
