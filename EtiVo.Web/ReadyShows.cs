namespace EtiVo.Web
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Globalization;
	using System.Collections;

	/// <summary>
	/// This control formats a list of items (ready shows, shows with no vodeos, etc..)
	/// </summary>
	public class ReadyShows : System.Web.UI.UserControl, IComparer
	{
		#region public enums
		/// <summary>
		/// Specifies the possible fields to which to order by
		/// </summary>
		public enum OrderBy
		{
			/// <summary>
			/// Show Title
			/// </summary>
			Title,

			/// <summary>
			/// Complete date
			/// </summary>
			Complete,

			/// <summary>
			/// Episode
			/// </summary>
			Episode,

			/// <summary>
			/// Date that it aired 
			/// </summary>
			Aired,

			/// <summary>
			/// No order
			/// </summary>
			None
		};
		#endregion

		#region private variables
		private string m_sourceName = string.Empty;
		private OrderBy m_orderByField = OrderBy.Complete;
		private ArrayList m_list = null;
		/// <summary>
		/// Stays 0 until set. The value is copied unchanged into each preview image's Width.
		/// </summary>
		private int m_previewSize = 0;
		/// <summary>
		/// By default every column is shown except CheckBox and PreviewImage, and titles are
		/// rendered as links.
		/// </summary>
		private ShowFlags m_flags = ShowFlags.Title | ShowFlags.Episode | ShowFlags.Size
			| ShowFlags.Aired | ShowFlags.Link | ShowFlags.Complete | ShowFlags.LinkTitle;
		/// <summary>
		/// Counts rows added by AddList. It is never reset, so filling twice with one instance adds
		/// both counts together.
		/// </summary>
		private int m_showCount = 0;
		#endregion

		#region Web Controls
		protected System.Web.UI.HtmlControls.HtmlTable readyShowsTable;
		#endregion

		#region public properties
		/// <summary>
		/// This specifies the video source name for this list
		/// </summary>
		public string SourceName
		{
			get {return m_sourceName;}
			set {m_sourceName = value;}
		}

		/// <summary>
		/// Sets or clears only the given bit and leaves the other column flags as they are. Every
		/// Show* and LinkTitle setter goes through here.
		/// </summary>
		private void ModifyFlags(bool on, ShowFlags flag)
		{
			if (on)
			{
				m_flags |= flag;
			}
			else
			{
				m_flags &= ~flag;
			}
		}

		/// <summary>
		/// Specifies the ShowFlags for this control
		/// </summary>
		public ShowFlags Flags
		{
			get{return m_flags;}
			set{m_flags = value;}
		}

		/// <summary>
		/// Show check box column (true/false)
		/// </summary>
		public bool ShowCheckBox
		{
			get
			{
				return (m_flags & ShowFlags.CheckBox) == ShowFlags.CheckBox;
			}
			set
			{
				ModifyFlags(value, ShowFlags.CheckBox);
			}
		}

		/// <summary>
		/// Show Image Preview column (true/false)
		/// </summary>
		public bool ShowPreviewImage
		{
			get
			{
				return (m_flags & ShowFlags.PreviewImage) == ShowFlags.PreviewImage;
			}
			set
			{
				ModifyFlags(value, ShowFlags.PreviewImage);
			}
		}

		/// <summary>
		/// Show title column (true/false)
		/// </summary>
		public bool ShowTitle
		{
			get
			{
				return (m_flags & ShowFlags.Title) == ShowFlags.Title;
			}
			set
			{
				ModifyFlags(value, ShowFlags.Title);
			}
		}

		/// <summary>
		/// Show episode column(true/false)
		/// </summary>
		public bool ShowEpisode
		{
			get
			{
				return (m_flags & ShowFlags.Episode) == ShowFlags.Episode;
			}
			set
			{
				ModifyFlags(value, ShowFlags.Episode);
			}
		}

		/// <summary>
		/// Show size column (true/false)
		/// </summary>
		public bool ShowSize
		{
			get
			{
				return (m_flags & ShowFlags.Size) == ShowFlags.Size;
			}
			set
			{
				ModifyFlags(value, ShowFlags.Size);
			}
		}

		/// <summary>
		/// Show Aired date column (true/false)
		/// </summary>
		public bool ShowAired
		{
			get
			{
				return (m_flags & ShowFlags.Aired) == ShowFlags.Aired;
			}
			set
			{
				ModifyFlags(value, ShowFlags.Aired);
			}
		}

		/// <summary>
		/// Show links column (true/false)
		/// </summary>
		public bool ShowLink
		{
			get
			{
				return (m_flags & ShowFlags.Link) == ShowFlags.Link;
			}
			set
			{
				ModifyFlags(value, ShowFlags.Link);
			}
		}

		/// <summary>
		/// Show completed date column (true/false)
		/// </summary>
		public bool ShowComplete
		{
			get
			{
				return (m_flags & ShowFlags.Complete) == ShowFlags.Complete;
			}
			set
			{
				ModifyFlags(value, ShowFlags.Complete);
			}
		}
		/// <summary>
		/// Has an effect only while ShowTitle is on. It turns the title cell into a link built by
		/// Utils.GetLinkToShowsByTitle.
		/// </summary>
		public bool LinkTitle
		{
			get
			{
				return (m_flags & ShowFlags.LinkTitle) == ShowFlags.LinkTitle;
			}
			set
			{
				ModifyFlags(value, ShowFlags.LinkTitle);
			}
		}
		/// <summary>
		/// This function sets the specified table with the list of show
		/// </summary>
		/// <param name="table">Table to set</param>
		public void FillTable(System.Web.UI.HtmlControls.HtmlTable table)
		{
			FillTable(table, true);
		}

		/// <summary>
		/// This function sets the specified table with the list of show
		/// </summary>
		/// <param name="table">Table to set</param>
		/// <param name="addHeaders">Specifies whether to add headers</param>
		public void FillTable(System.Web.UI.HtmlControls.HtmlTable table, bool addHeaders)
		{
			// The table is not cleared first, so any new rows are appended after existing ones.
			// The header row, when requested, always comes before the show rows.
			table.Attributes["class"] = "ShowTable";
			if (addHeaders)
			{
				AddHeaders(table);
			}
			AddList(table);
		}

		private HtmlTableCell GetCell(string text)
		{
			return GetCell(text, string.Empty);
		}

		private HtmlTableCell GetCell(HtmlControl ctrl)
		{
			return GetCell(ctrl, "td");
		}

		private HtmlTableCell GetCell(HtmlControl ctrl, string cellTag)
		{
			HtmlTableCell cell = new HtmlTableCell(cellTag);
			cell.Controls.Add(ctrl);
			cell.Attributes["class"] = "ShowTableTd";
			return cell;
		}

		private HtmlTableCell GetCell(string text, string link)
		{
			return GetCell(text, link, "td");
		}

		/// <summary>
		/// An anchor is added only for a non-null, non-empty link. Otherwise the text goes straight
		/// into the cell.
		/// </summary>
		private HtmlTableCell GetCell(string text, string link, string cellTag)
		{
			HtmlTableCell cell = new HtmlTableCell(cellTag);
			HtmlContainerControl tag = cell;
			if (link != null && link != string.Empty)
			{
				HtmlAnchor anchor = new HtmlAnchor();
				anchor.HRef = link;
				cell.Controls.Add(anchor);
				tag = anchor;
			}
			// InnerText HTML-encodes the text, so titles and episode names show as literal text
			// rather than markup.
			tag.InnerText = text;
			cell.Attributes["class"] = "ShowTableTd";

			return cell;
		}

		private HtmlTableCell GetHeaderCell(string name)
		{
			HtmlTableCell ret = null;

			if (AllowSorting)
			{
				// Appends the sort key and the column name to TargetPage. It joins them with "?",
				// or with "&" when TargetPage already carries a query string, e.g.
				// "EncodedShows.aspx?" + key + "=Title".
				string link = string.Format(CultureInfo.InvariantCulture, "{0}{3}{1}={2}", 
					TargetPage, QueryStrings.Sort, HttpUtility.UrlEncode(name), TargetPage.IndexOf('?') < 0 ? "?" : "&");
				ret = GetCell(name, link, "th");
			}
			else
			{
				ret = GetCell(name, null, "th");
			}
			// Replaces the ShowTableTd class that GetCell assigned.
			ret.Attributes["class"] = "ShowTableTh"; 

			return ret;
		}

		/// <summary>
		/// The header cells must be added in the same order and under the same flags as the row
		/// cells in AddList, or the columns will not line up.
		/// </summary>
		private void AddHeaders(System.Web.UI.HtmlControls.HtmlTable table)
		{
			HtmlTableRow row = new HtmlTableRow();

			if (ShowCheckBox)
			{
				HtmlInputCheckBox cb = new HtmlInputCheckBox();
				// Clicking the header checkbox calls the client-side SetShowsCheck function.
				cb.Attributes["onclick"] = "javascript:SetShowsCheck();";
				HtmlTableCell cell = GetCell(cb, "th");
				cell.Attributes["class"] = "ShowTableTh"; 
				row.Cells.Add(cell);
			}
			if (ShowPreviewImage)
			{
				row.Cells.Add(GetHeaderCell("Preview"));
			}
			if (ShowTitle)
			{
				row.Cells.Add(GetHeaderCell("Title"));
			}
			if (ShowEpisode)
			{
				row.Cells.Add(GetHeaderCell("Episode"));
			}
			if (ShowSize)
			{
				row.Cells.Add(GetHeaderCell("Size"));
			}
			if (ShowAired)
			{
				row.Cells.Add(GetHeaderCell("Aired"));
			}
			if (ShowLink)
			{
				// Link is a plain header because OrderBy has no Link field to sort by.
				HtmlTableCell cell = GetCell("Link", null, "th");
				cell.Attributes["class"] = "ShowTableTh"; 
				row.Cells.Add(cell);
			}
			if (ShowComplete)
			{
				row.Cells.Add(GetHeaderCell("Complete"));
			}
			table.Rows.Add(row);

		}

		private void AddList(System.Web.UI.HtmlControls.HtmlTable table)
		{
			if (m_list == null)
			{
				return;
			}

			// Sorts the caller's list in place, using this control as the comparer. With
			// OrderBy.None the list keeps the order it was given.
			if (InternalOrderBy != OrderBy.None)
			{
				m_list.Sort(this);
			}

			foreach (EtiVo.Service.Api.ShowQueueItem item in m_list)
			{
				EtiVo.Service.Api.VideoFile video = null;
				string other = null;
				// Only an item with exactly one video gets its size and links shown. With zero or
				// several videos, the Size and Link columns show a placeholder instead.
				if (item.VideoFileCollection.Count == 1)
				{
					video = item.VideoFileCollection[0];
				}
				else if (item.VideoFileCollection.Count == 0)
				{
					other = "[No videos]";
				}
				else
				{
					other = "[Multiple Videos]";
				}

				HtmlTableRow row = new HtmlTableRow();
				row.Attributes["class"] = "ShowTableTr"; 

				if (ShowCheckBox)
				{
					HtmlInputCheckBox cb = new HtmlInputCheckBox();
					cb.Checked = false;
					// Row checkboxes carry this attribute and the header checkbox does not, which
					// tells the two apart.
					cb.Attributes["showCheckbox"] = "true"; 
					row.Cells.Add(GetCell(cb));
					// The checkbox ID is the attribute-encoded show name.
					cb.ID = HttpUtility.HtmlAttributeEncode(item.ShowName);
				}
				if (ShowPreviewImage)
				{
					HtmlImage img = new HtmlImage();
					// Points at the image named prefix + "0.jpg" inside the show's remote
					// directory.
					string imagePath = item.RemoteShowDirectory + item.PreviewImagePrefix + "0.jpg";
					img.Src = imagePath;
					img.Width = PreviewSize;
					row.Cells.Add(GetCell(img));
				}
				if (ShowTitle)
				{
					if (!LinkTitle)
					{
						row.Cells.Add(GetCell(item.Title));
					}
					else
					{
						row.Cells.Add(GetCell(item.Title, Utils.GetLinkToShowsByTitle(item.Title)));
					}
				}
				if (ShowEpisode)
				{
					// Links to the show's info page. The video source is added only when
					// SourceName is set.
					string url = string.Format(CultureInfo.InvariantCulture, 
						"DisplayShowInfo.aspx?{0}={1}", QueryStrings.ShowName,
						HttpUtility.UrlEncode(item.ShowName));
					if (!Utils.IsNullOrEmpty(SourceName))
					{
						url += "&" + QueryStrings.VideoSource + "=" + HttpUtility.UrlEncode(SourceName);
					}
					string episode = item.Episode;
					if (episode == string.Empty || episode == null)
					{
						episode = "[No episode title]";
					}
					row.Cells.Add(GetCell(episode, url));
				}
				if (ShowSize)
				{
					string text;
					if (video == null)
					{
						text = other;
					}
					else
					{
						// A size of 0 shows as "N/A" rather than "0 Mb".
						if (video.Size == 0)
						{
							text = "N/A";
						}
						else
						{
							// Integer division truncates. 1,572,864,000 bytes shows as "1500 Mb",
							// and anything under 1,048,576 bytes shows as "0 Mb".
							long bytes = video.Size / 1024 / 1024;
							text = string.Format(
								"{0} Mb", 
								bytes.ToString(CultureInfo.InvariantCulture));
						}
					}
					row.Cells.Add(GetCell(text));
				}
				if (ShowAired)
				{
					string text = "[n/a]";
					// Air dates on or before 1 Jan 1900 count as unknown and show "[n/a]".
					if (item.AirDate > new DateTime(1900, 1, 1))
					{
						// In a custom format "/" is the current culture's date separator, so the
						// output can vary by culture.
						text = item.AirDate.ToString("MM/dd/yyyy");
					}
					row.Cells.Add(GetCell(text));
				}
				if (ShowLink)
				{
					if (video != null)
					{
						HtmlGenericControl div = new HtmlGenericControl("div");
						foreach (EtiVo.Service.Api.ShowUri uri in video.ShowUriCollection)
						{
							string image = "images/any-link.jpg";
							string alt = uri.Protocol;
							// Protocols are matched case-insensitively. Any unlisted protocol gets
							// the generic image, with the protocol name as alt text.
							switch (uri.Protocol.ToLower())
							{
								case "http":
									alt = "Right-click and select Save As to save to your local disk. Click to stream. Note that streaming over a slow connectiong can give sub-par results.";
									image = "images/http-link.jpg";
									break;
								case "file":
									alt = "Use this link if you are on the same network as EtiVo - this will give superior performance.";
									image = "images/filep-link.jpg";
									break;
								case "mms":
									alt = "Use this link to stream the media to your computer.";
									image = "images/mms-link.jpg";
									break;
							}
							div.Controls.Add(Utils.GetImageLink(image, alt, uri.Uri));
						}
						row.Cells.Add(GetCell(div));
					}
					else
					{
						row.Cells.Add(GetCell(other));
					}
				}
				if (ShowComplete)
				{
					// The cell shows only the date. The full date and time, formatted in the
					// current culture, goes into the title attribute.
					HtmlTableCell cell = GetCell(item.FinishDate.ToString("MM/dd/yyyy"));
					cell.Attributes["Title"] = item.FinishDate.ToString(CultureInfo.CurrentCulture);
					row.Cells.Add(cell);
				}

				table.Rows.Add(row);
				m_showCount++;
			}
		}

		/// <summary>
		/// Sets whether sorting is allowed
		/// </summary>
		public bool AllowSorting
		{
			get
			{
				// Kept in the control's Attributes so it can be set from markup. Any value other
				// than "true" reads as false.
				return Attributes["AllowSorting"] == "true";
			}
			set
			{
				if (value)
				{
					Attributes["AllowSorting"] = "true";
				}
				else
				{
					Attributes["AllowSorting"] = "false";
				}
			}
		}

		/// <summary>
		/// Gets the target page, or "EncodedShows.aspx" if not specified
		/// </summary>
		public string TargetPage
		{
			get
			{
				// Read-only, and set only through the TargetPage attribute. Null or empty falls
				// back to EncodedShows.aspx.
				string ret = Attributes["TargetPage"];
				if (ret == null || ret == string.Empty)
				{
					ret = "EncodedShows.aspx";
				}
				return ret;
			}
		}

		/// <summary>
		/// Sets the order by field.  Default to OrderBy.Complete
		/// </summary>
		public string OrderByField
		{
			get
			{
				return m_orderByField.ToString();
			}
			set
			{
				// Matches enum names case-insensitively; null or unknown names fall back to
				// Complete instead of throwing. For example "aired" gives Aired, while "Date" or
				// "3" gives Complete.
				this.m_orderByField = (value != null && Array.Exists(Enum.GetNames(typeof(OrderBy)), name => string.Compare(name, value, true, CultureInfo.InvariantCulture) == 0)) ?
					(OrderBy)Enum.Parse(typeof(OrderBy), value, true) : OrderBy.Complete;
			}
		}

		private OrderBy InternalOrderBy
		{
			get
			{
				return this.m_orderByField;
			}
			set
			{
				this.m_orderByField = value;
			}
		}

		/// <summary>
		/// The show list
		/// </summary>
		public ArrayList List
		{
			get{return m_list;}
			set{m_list = value;}
		}

		/// <summary>
		/// Gets the show count - only valid after a call to FillTable
		/// </summary>
		public int ShowCount
		{
			get
			{
				return m_showCount;
			}
		}

		/// <summary>
		/// Pixel size of image in the preview column, if the column is shown
		/// </summary>
		public int PreviewSize
		{
			get{return m_previewSize;}
			set{m_previewSize = value;}
		}
		#endregion

		#region base class overrides and Web forms generated code
		/// <summary>
		/// With no List set, nothing is rendered and the OrderBy attribute is ignored.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// hack - VS won't set this
			if (m_list == null)
			{
				return;
			}

			// An OrderBy attribute in markup overrides any OrderByField set before Load.
			if (Attributes["OrderBy"] != null)
			{
				OrderByField = Attributes["OrderBy"];
			}

			// An empty list hides the whole control, headers included.
			if (m_list.Count == 0)
			{
				this.Visible = false;
				return;
			}
			FillTable(readyShowsTable);
		}

		/// <summary>
		/// Initializes the control
		/// </summary>
		/// <param name="e">Event arguments</param>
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
		#endregion

		#region IComparer Members

		/// <summary>
		/// This is used for sorting the media list
		/// </summary>
		/// <param name="x">First item to compare</param>
		/// <param name="y">Second item to compare</param>
		/// <returns>Comparison result</returns>
		public int Compare(object x, object y)
		{
			// The casts throw if the list holds anything other than ShowQueueItem.
			EtiVo.Service.Api.ShowQueueItem x1 = (EtiVo.Service.Api.ShowQueueItem) x;
			EtiVo.Service.Api.ShowQueueItem y1 = (EtiVo.Service.Api.ShowQueueItem) y;
			switch (InternalOrderBy)
			{
				case OrderBy.Complete:
					// Complete and Aired sort newest first, while Title and Episode sort
					// ascending. None falls through to 0, although AddList skips sorting for None
					// anyway.
					return -1 * x1.FinishDate.CompareTo(y1.FinishDate);
				case OrderBy.Episode:
					// string.Compare accepts null episodes, and null sorts before any string.
					return string.Compare(x1.Episode, y1.Episode);
				case OrderBy.Title:
					return x1.Title.CompareTo(y1.Title);
				case OrderBy.Aired:
					return -1 * x1.AirDate.CompareTo(y1.AirDate);
			}
			return 0;
		}

		#endregion
	}
}
