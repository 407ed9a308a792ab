/*
 * Lists the user's AutoTiVo entries and lets the two AutoTiVo switches be changed by a form post.
 * Page_Load first applies any posted switch values through the server. It then reads the settings
 * back so the selects show the stored state. Last, it builds one table row per entry, with move,
 * edit and delete links and text cells for the filter fields. The connection comes from the
 * inherited CreateEtiVoServer, and the using block disposes it when Page_Load ends.
 */
namespace EtiVo.Web{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Globalization;
	using Eti = EtiVo.Service.Api;
	using Err = EtiVo.Lib.EtiVoError;
	using EtiVo.Web.Controls;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	/// <summary>
	/// Summary description for AutoTiVoList.
	/// </summary>
	public class AutoTiVoList : SessionUserBase
	{
		protected System.Web.UI.HtmlControls.HtmlSelect AutoTiVo;
		protected System.Web.UI.HtmlControls.HtmlSelect queueall;
		protected System.Web.UI.HtmlControls.HtmlGenericControl noEntriesDiv;
		protected System.Web.UI.HtmlControls.HtmlTable autoTiVoListTable;
		

		/// <summary>
		/// Adds a cell with the given text to the end of the row and returns it, so callers can put
		/// controls into it.
		/// </summary>
		private HtmlTableCell AddCellText(HtmlTableRow row, string text)
		{
			HtmlTableCell cell = new HtmlTableCell();
			cell.InnerText = text;
			row.Cells.Add(cell);
			return cell;
		}
		/// <summary>
		/// Turns a date range into display text: "N/A" with no range, "Until &lt;end&gt;" with no
		/// start, "From &lt;start&gt;" with no end, and "&lt;start&gt; - &lt;end&gt;" otherwise.
		/// Dates use the current culture's short format.
		/// </summary>
		private string StringRange(Eti.DateRange range)
		{
			string val;
			if (!range.HasRange)
			{
				val = "N/A";
			}
			else
			{
				if (!range.HasStart)
				{
					val = string.Format("Until {0}", range.End.ToShortDateString());
				}
				else if (!range.HasEnd)
				{
					val = string.Format("From {0}", range.Start.ToShortDateString());
				}
				else
				{
					val = string.Format("{0} - {1}", range.Start.ToShortDateString(), range.End.ToShortDateString());
				}
			}
			return val;
		}
		/// <summary>
		/// Puts a linked image into the cell; each call appends, so several actions can share one
		/// cell.
		/// </summary>
		private void AddActionImage(string link, string imageName, string tooltip, HtmlTableCell cell)
		{
			HtmlAnchor anchor = new HtmlAnchor();
			anchor.HRef = link;
			cell.Controls.Add(anchor);
			HtmlImage image = new HtmlImage();
			image.Src = imageName;
			anchor.Controls.Add(image);
			anchor.Title = tooltip;
		}
		private void AddEditLink(Eti.AutoTiVoEntry item, HtmlTableCell cell)
		{
			string linkString = string.Format(
				CultureInfo.InvariantCulture,
				"EditAutoTiVo.aspx?{0}={1}", QueryStrings.Id, HttpUtility.UrlEncode(item.Id));
			AddActionImage(linkString, "images/Edit.GIF", "Edit the AutoTiVo entry", cell);
		}
		private void AddDeleteLink(Eti.AutoTiVoEntry item, HtmlTableCell cell)
		{
			string linkString = string.Format(
				CultureInfo.InvariantCulture,
				"RemoveAutoTiVo.aspx?{0}={1}", QueryStrings.Id, HttpUtility.UrlEncode(item.Id));
			AddActionImage(linkString, "images/Delete.gif", "Delete the AutoTiVo entry", cell);
		}
		private void AddUpArrow(Eti.AutoTiVoEntry item, HtmlTableCell cell)
		{
			// The target position is the entry's own Index minus one, not its place in the loop;
			// for Index 3 the link carries MoveTo=2, and AddDownArrow would give 4. The invariant
			// culture keeps the number in plain digits.
			string linkString = string.Format(
				CultureInfo.InvariantCulture,
				"MoveAutoTiVo.aspx?{0}={1}&{2}={3}", QueryStrings.Id, HttpUtility.UrlEncode(item.Id), QueryStrings.MoveTo, item.Index - 1);
			AddActionImage(linkString, "images/up_arrow.png", "Move the entry up", cell);
		}
		private void AddDownArrow(Eti.AutoTiVoEntry item, HtmlTableCell cell)
		{
			string linkString = string.Format(
				CultureInfo.InvariantCulture,
				"MoveAutoTiVo.aspx?{0}={1}&{2}={3}", QueryStrings.Id, HttpUtility.UrlEncode(item.Id), QueryStrings.MoveTo, item.Index + 1);
			AddActionImage(linkString, "images/down_arrow.png", "Move the entry down.", cell);
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			using (Eti.EtiVoServer server = CreateEtiVoServer())
			{
				string queueallString = Request.Form[QueryStrings.QueueAllByDefault];
				string autoTiVoString = Request.Form[QueryStrings.AutoTivo];
				// A field counts as true only when it equals true.ToString(), "True", which
				// matches the bool.ToString() values written into the selects below; an absent
				// field stays null rather than becoming false.
				Object queueAll = queueallString == null ? null : (Object)(queueallString == true.ToString());
				Object autoTiVoOn = autoTiVoString == null ? null : (Object)(autoTiVoString == true.ToString());
				// The server is written only when at least one field was posted, so a plain GET
				// changes nothing.
				if (queueAll != null || autoTiVoOn != null)
				{
					server.SetAutoTiVoInfo(autoTiVoOn, queueAll);
				}
				Eti.AutoTiVoInfoResult autoTiVoInfo = (Eti.AutoTiVoInfoResult)server.GetAutoTiVoInfo();
				AutoTiVo.Value = autoTiVoInfo.AutoTiVoOn.ToString();
				queueall.Value = autoTiVoInfo.QueueByDefault.ToString();
				Eti.AutoTiVoListResult list = (Eti.AutoTiVoListResult)server.GetAutoTiVoEntryCollection();
				// With no entries the table is hidden and noEntriesDiv stays visible; otherwise it
				// is the reverse.
				if (list.List.Count == 0)
				{
					autoTiVoListTable.Visible = false;
				}
				else
				{
					int index = 0;
					foreach (Eti.AutoTiVoEntry item in list.List)
					{
						HtmlTableRow row = new HtmlTableRow();
						HtmlTableCell linksCell = AddCellText(row, " ");
						// Arrows skip the ends of the list: with three entries the first gets only
						// a down arrow, the middle one both, and the last only an up arrow; a
						// single entry gets neither.
						if (index > 0)
						{
							AddUpArrow(item, linksCell);
						}
						if (index < list.List.Count - 1)
						{
							AddDownArrow(item, linksCell);
						}
						AddEditLink(item, linksCell);
						AddDeleteLink(item, linksCell);
						AddCellText(row, item.ShowFilter.Title);
						AddCellText(row, item.ShowFilter.Episode);
						AddCellText(row, item.ShowFilter.Channel);
						AddCellText(row, item.Active.ToString());
						AddCellText(row, StringRange(item.ShowFilter.AirRange));
						AddCellText(row, StringRange(item.ShowFilter.CompleteRange));
						autoTiVoListTable.Rows.Add(row);
						index++;
					}
					noEntriesDiv.Visible = false;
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
