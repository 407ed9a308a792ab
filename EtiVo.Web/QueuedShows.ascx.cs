/*
 * Renders a table of queued shows from a list that the host assigns through List. On Load the
 * control hides itself when the list is empty. Otherwise FillTable adds one row per item: an
 * action cell with priority and abort icons, the title with episode or air date, the status, extra
 * info, start time, last status change, and a progress cell. The public link and visibility
 * helpers return strings for use in markup or by FillTable.
 */
namespace EtiVo.Web
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// Show a table of the shows in the queue.
	/// </summary>
	public class QueuedShows : System.Web.UI.UserControl
	{

		private ArrayList m_list;

		protected System.Web.UI.HtmlControls.HtmlTable QueuedTable;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // List must be assigned before Load runs; an empty list hides the whole control so
            // that no empty table is rendered.
            if (this.m_list.Count == 0)
            {
                this.Visible = false;
                return;
            }
			
			FillTable(this.QueuedTable);
		}

		private void FillTable(HtmlTable html)
		{
            HtmlTableRow row;
            HtmlTableCell cell;
            HtmlAnchor anchor;
            HtmlImage image;

			string title;
			string episode;

			bool priorityAvailable;

			foreach (ShowQueueItem item in List)
			{
				row = new HtmlTableRow();

				// the boost cell

                cell = new HtmlTableCell();
                cell.Attributes["class"] = "ShowTableTd";

				priorityAvailable = false;

				// Only queued or encoding items get the priority arrow, and GetPriorityLink turns
				// the show name into a URL-encoded PriorityRequest link.
				if (item.ItemStatus == ShowQueueItem.Status.QUEUED || item.ItemStatus == ShowQueueItem.Status.ENCODING)
				{
					anchor = new HtmlAnchor();
                    image = new HtmlImage();
                    image.Src = "images/UpArrow.GIF";
                    anchor.HRef = GetPriorityLink(item);
					anchor.Title = "Bump up the priority of this show.";
                    anchor.Controls.Add(image);
                    cell.Controls.Add(anchor);
					priorityAvailable = true;
				}

				if (item.Abortable)
				{
					anchor = new HtmlAnchor();
					image = new HtmlImage();
					image.Src = "images/Abort.png";
					anchor.HRef = Utils.GetAbortLink(item.ShowName);
					anchor.Title = "Abort this show and remove from the queue.";
					anchor.Controls.Add(image);
					cell.Controls.Add(anchor);
					priorityAvailable = true;
				}
				
				// When neither icon was added, the cell gets a non-breaking space so that it is
				// not left empty.
				if (!priorityAvailable)
					cell.InnerHtml = "&nbsp;";

				row.Cells.Add(cell);
				
				// the title 
				
				title = item.Title;

				// An item with no episode falls back to its air date. For example, "Show" with
				// episode "Pilot" displays "Show (Pilot)", while without an episode it displays
				// "Show" followed by the short date in the server's culture.
				episode = item.Episode;
				// if no episode info, use airdate.
				if (Utils.IsNullOrEmpty(episode))
				{
					DateTime airDate = item.AirDate;
					episode = airDate.ToShortDateString();
				}

                title = string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0} ({1})", title, episode);

				AddTextualCell(row,title);

				// state and result

				AddTextualCell(row,item.ItemStatus.ToString());
				AddTextualCell(row, Utils.SpaceForBadString(item.ExtraInfo));
				AddTextualCell(row, item.StartDate);
				AddTextualCell(row, item.LastStatusChange);

                cell = new HtmlTableCell();
                cell.Attributes["class"] = "ShowTableTd";

				// Only values from 0 to 100 inclusive draw a bar; a value such as -1 or 150 shows
				// "N/A" instead.
				if (item.PercentComplete >= 0 && item.PercentComplete <= 100)
				{
                    cell.InnerHtml = "&nbsp;";
					AddPercentBarControl(cell,item);
				}
				else
					cell.InnerText = "N/A";

				row.Cells.Add(cell);

				html.Rows.Add(row);
			}
		}

		/// <summary>
		/// Builds layered divs inside the cell. A full-width, absolutely positioned container holds
		/// an inner div as wide as the percentage, and a separate text div at z-index 2 places the
		/// number, such as "45%", above the bar at z-index 1. The text div's tooltip carries the
		/// estimated time.
		/// </summary>
		public void AddPercentBarControl(HtmlContainerControl ctrl, ShowQueueItem item)        
		{            
			HtmlGenericControl div = new HtmlGenericControl("DIV");                                 div.Style["Height"] = "100%";            
			div.Style["z-index"] = "1";            
			div.Style["Width"] = "100%";            
			div.Style["Position"] = "Absolute";            
			ctrl.Controls.Add(div);            
			HtmlGenericControl innerDiv = new HtmlGenericControl("DIV");            
			innerDiv.Attributes["Height"] = "100%";            
			innerDiv.Style["Width"] = item.PercentComplete.ToString(System.Globalization.CultureInfo.CurrentCulture) + "%";            
			innerDiv.Attributes["Class"] = "percentBarVisible";            
			div.Controls.Add(innerDiv);            
			HtmlGenericControl theText = new HtmlGenericControl("DIV");            
			theText.Style["Height"] = "100%";            
			theText.Style["z-index"] = "2";            
			theText.Style["Position"] = "Absolute";            
			theText.InnerText = item.PercentComplete.ToString(System.Globalization.CultureInfo.CurrentCulture) + "%";            
			theText.Attributes["Title"] = "Estimated time left: " + item.EstimatedTime;            
			ctrl.Controls.Add(theText);        
		} 

        private void AddTextualCell(HtmlTableRow row, string text)
        {
            HtmlTableCell cell = new HtmlTableCell();
            cell.Attributes["class"] = "ShowTableTd";
			// A single space marks an empty value and becomes &nbsp; so the cell keeps its shape;
			// other text is HTML-encoded by InnerText.
			if (text != " ")
				cell.InnerText = text;
			else
				cell.InnerHtml = "&nbsp;"; 

            row.Cells.Add(cell);
        }

		public string GetPriorityLink(object itemObj)
		{
			// The "as" cast turns any input that is not a ShowQueueItem into null, so the link
			// falls back to "#" instead of throwing.
			ShowQueueItem item = itemObj as ShowQueueItem;
			// produce safe link. bad (for real) item will produce bad link.
			if (item == null)
				return "#";

			return string.Format(System.Globalization.CultureInfo.InvariantCulture,"PriorityRequest.aspx?{0}={1}",QueryStrings.ShowName,HttpUtility.UrlEncode(item.ShowName));
		}

		/// <summary>
		/// Only the "pri" operation can be visible, and only for queued or encoding items; any
		/// other operation yields "visibility:hidden", and a null or non-ShowQueueItem input
		/// returns a visible style.
		/// </summary>
		public string GetVisibility(object itemObj, string operation)
		{
			ShowQueueItem item = itemObj as ShowQueueItem;
			// produce safe link (in this case, if the item is null, continue showing.)
			if (item == null)
				return "visiblity:visible";

			bool visible = false;
			if (operation == "pri")
			{
				if (item.ItemStatus == ShowQueueItem.Status.QUEUED || item.ItemStatus == ShowQueueItem.Status.ENCODING)
					visible = true;
			}

			if (visible)
				return "visibility:visible";
			else
				return "visibility:hidden";
		}

		/// <summary>
		/// A null value yields an empty string; otherwise the value must be a string, and it is
		/// returned prefixed with the estimated-time label.
		/// </summary>
		public string GetEstimated(object o)
		{
			if (o == null)
				return string.Empty;
			
            string estimated = (string) o;
			return "Estimated time left:" + estimated;
		}

		/// <summary>
		/// Initialize HtmlTable, links, and formatting from the Control's ShowList List Property.
		/// </summary>
		public ArrayList List
		{
			get
			{
				return m_list;
			}
			set
			{
				m_list = value;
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
			this.Init += new System.EventHandler(this.QueuedShows_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void QueuedShows_Init(object sender, System.EventArgs e)
		{
		}
	}
}
