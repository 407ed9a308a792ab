namespace EtiVo.Web
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;
	using EtiVo.Lib;

	/// <summary>
	/// A table of movies, grouped by title.
	/// </summary>
	public class MoviesInfo : System.Web.UI.UserControl
	{

		protected HtmlTable MoviesTable;

		protected ArrayList m_list;

		protected int m_showCount=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The table doesn't fill if the list wasn't assigned.
			if (m_list == null)
				return;

			// Group up all the movies by name.
			Hashtable groups = new Hashtable();

			foreach (ShowQueueItem item in m_list)
			{
				// Only MOVIE items are grouped; other show types get no cell and are not counted.
				if (item.ShowType == EtiVo.Lib.ShowType.MOVIE)
				{
					Group group = null;
					// Grouping uses the exact title with the Hashtable's case-sensitive string
					// keys, so titles that differ only in case form separate groups.
					if (groups.ContainsKey(item.Title))
						group = (Group) groups[item.Title];
					else
					{
						group = new Group();
						group.Name = item.Title;
						groups.Add(group.Name,group);
					}
					group.List.Add(item);
				}
			}
			
			// Hashtable order is undefined, hence the explicit sort by name.
			ArrayList sortedList = new ArrayList(groups.Values);
			// Sort the Groups by the Name Property
			sortedList.Sort(new GroupNameComparer());
			
			// numeric variable to control when a row is completed.
			int row=0;
			// Integer division sets each cell's width: 100 / 3 = 33, so cells are "33%" wide.
			int maxCols = 3;
			
			HtmlTableRow trow = null;
			HtmlTableCell tcell;
			
			// Calculate the width of the individual table cells.
			string cellWidth = (100/maxCols).ToString(System.Globalization.CultureInfo.CurrentCulture) + "%";
			
			// For each group,
			foreach(Group group in sortedList)
			{
				// If there is no reel, or we are at the end of a reel, create one.
				if (trow == null)
				{
					trow = new HtmlTableRow();
					this.MoviesTable.Rows.Add(trow);
				}
				
				// (always) Create a new table cell for this show.
				tcell = new HtmlTableCell();
				
				// Formatting and attach cell to the current reel.
				tcell.Attributes["class"] = "CatalogTableTd";
				tcell.VAlign = "top";
				tcell.Width = cellWidth;
				trow.Cells.Add (tcell);
				
				// Get details of the first item that exists with the show title.
				ShowQueueItem info = (ShowQueueItem) group.List[0];
				
				// Add the show title/link to the table.
				HtmlGenericControl title = new HtmlGenericControl("div");
				title.Attributes["class"] = "CatalogShowTitle";
				// A title shared by several items links to the by-title listing; a single item
				// links to its show by ShowName, not by title.
				HtmlAnchor titleAnchor = new HtmlAnchor();

				// If there is more than one show with programs with this title, route to the Grouping page.
				if (group.List.Count > 1)
					titleAnchor.HRef = Utils.GetLinkToShowsByTitle(group.Name);
				else
					// Otherwise route to the single show.
					titleAnchor.HRef = Utils.GetLinkToShow(info.ShowName);

				title.Controls.Add(titleAnchor);
				tcell.Controls.Add(title);

				titleAnchor.InnerText = group.Name;
				
				// The group's cell shows only its first item's description.
				HtmlGenericControl description = new HtmlGenericControl("div");
				description.InnerText = info.Description;
				tcell.Controls.Add(description);

				// increment the row # modulo the max # of shows.
				row += 1;
				// After three cells the row is closed, so seven groups give rows of 3, 3 and 1.
				if (row == maxCols)
				{
					row = 0;
					trow = null;
				}
				// increment the total shows processed.
				m_showCount += 1;
			}

			// if something is left, add it.
			{
				// If there are extra cells left in the row, fill them with EMPTY ones.
				if (trow != null)
				{
					// Pads the last row: with one cell used, two empty cells follow. A full last
					// row leaves trow null and adds nothing.
					for(int i = row; i < maxCols ; i++)
					{
						HtmlTableCell emptyCell = new HtmlTableCell();
						emptyCell.Attributes["class"] = "CatalogTableTd";
						emptyCell.Controls.Add(new HtmlGenericControl("DIV"));
						emptyCell.InnerHtml = "&nbsp";
						trow.Cells.Add(emptyCell);
					}

				}
			}
		}

		private HtmlTableCell CreateReelCell()
		{
			HtmlTableCell reelCell = new HtmlTableCell();
			reelCell.Attributes["class"] = "reelCell";
			return reelCell;
		}

		/// <summary>
		/// The List of ShowQueueItem objects that represent this Shows List.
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

		/// <summary>
		/// The number of shows this object has read from the list.
		/// </summary>
		public int ShowCount
		{
			// This counts groups placed in cells, not items, and stays 0 until Load runs.
			get
			{
				return m_showCount;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
