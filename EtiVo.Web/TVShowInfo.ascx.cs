namespace EtiVo.Web
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Web.UI.HtmlControls;
	using EtiVo.Service.Api;

	/// <summary>
	/// A table of TV titles, most episodes first, one row per title.
	/// </summary>
	public class TVShowInfo : System.Web.UI.UserControl
	{
		protected HtmlTable TVShowsTable;

		protected ArrayList m_list;

		protected int m_showCount=0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The table doesn't fill if the list wasn't assigned.
			if (m_list == null)
				return;

			// Group up all the episodes by title.
			Hashtable groups = new Hashtable();

			foreach (ShowQueueItem item in m_list)
			{
				if (item.ShowType == EtiVo.Lib.ShowType.Episode)
				{
					Group group = (Group) groups[item.Title];
					if (group == null)
					{
						group = new Group();
						group.Name = item.Title;
						groups.Add(group.Name,group);
					}
					group.List.Add(item);
				}
			}

			ArrayList sortedList = new ArrayList(groups.Values);
			sortedList.Sort(new GroupPopularityComparer());

			foreach(Group group in sortedList)
			{
				HtmlTableRow trow = new HtmlTableRow();
				this.TVShowsTable.Rows.Add(trow);

				HtmlTableCell tcell = new HtmlTableCell();
				tcell.Attributes["class"] = "CatalogTableTd";
				trow.Cells.Add(tcell);

				// Several episodes route to the by-title listing, a single one to its show.
				HtmlAnchor titleAnchor = new HtmlAnchor();
				if (group.List.Count > 1)
					titleAnchor.HRef = Utils.GetLinkToShowsByTitle(group.Name);
				else
					titleAnchor.HRef = Utils.GetLinkToShow(((ShowQueueItem) group.List[0]).ShowName);
				titleAnchor.InnerText = group.Name;
				tcell.Controls.Add(titleAnchor);

				tcell = new HtmlTableCell();
				tcell.Attributes["class"] = "CatalogTableTd";
				tcell.InnerText = group.List.Count.ToString(CultureInfo.CurrentCulture);
				trow.Cells.Add(tcell);

				m_showCount += 1;
			}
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
		/// The number of titles shown; 0 until Load runs.
		/// </summary>
		public int ShowCount
		{
			get
			{
				return m_showCount;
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
