namespace EtiVo.Web
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using EtiVo.Service.Api;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Globalization;

	/// <summary>
	/// Lists finished items that carry extended info, grouped by the key Utils.KeyFromTitle gives
	/// each title, with a row of letter links above the groups.
	/// </summary>
	public class GroupedReadyShows : SessionUserBase
	{
		protected HtmlGenericControl anchors;
		protected HtmlGenericControl shows;

		private void Page_Load(object sender, EventArgs e)
		{
			string sort = Request.QueryString[QueryStrings.Sort];

			using (EtiVoServer server = CreateEtiVoServer())
			{
				QueueListResult list = (QueueListResult)server.GetFinishedList();

				// Pick out items that have extended info (they are movies or specials)
				ArrayList movieList = new ArrayList();
				foreach (ShowQueueItem item in list.List)
					if (item.HasExtendedInfo)
						movieList.Add(item);

				// SortedList keeps the groups in key order, so groups sharing a first character
				// follow one another and the pass below can start a letter link whenever that
				// character changes.
				SortedList sortedList = new SortedList();

				// For each show in the list, populate the sortedList with Groups (that have one show in the List)
				// For multiple shows of the same name, populate that particular group with an extra show.
				foreach(ShowQueueItem item in movieList)
				{
					Group group = null;
					if (sortedList.Contains(Utils.KeyFromTitle(item.Title)))
						group = (Group) sortedList[Utils.KeyFromTitle(item.Title)];
					else
					{
						group = new Group();
						sortedList[Utils.KeyFromTitle(item.Title)] = group;
					}
					group.List.Add(item);
				}

				// For each group,
				// For each group that has not yet handled, assign an anchor tag from the alphabetized pool.
				// Create a display for the group.
				char currChar = (char) 0;
				foreach(DictionaryEntry entry in sortedList)
				{
					// The key must be non-empty; an empty key makes this indexer throw.
					char ch = (entry.Key.ToString())[0];
					if (ch != currChar)
					{
						currChar = ch;
						((Group)entry.Value).Anchor = true;

						HtmlAnchor anchor = new HtmlAnchor();
						anchor.InnerText = currChar.ToString().ToUpper();
						// This href must match the anchor Name made in the next loop; both
						// upper-case the same first character, e.g. "#Anchor_M" and "Anchor_M".
						anchor.HRef = "#" + "Anchor_" + currChar.ToString().ToUpper();
						
						HtmlGenericControl spacer = new HtmlGenericControl("span");
						spacer.InnerHtml = "&nbsp;";

						anchors.Controls.Add(anchor);
						anchors.Controls.Add(spacer);
					}
				}
				// Fill out the group display with the group contents and Anchor Tag (if there is one).
				foreach(DictionaryEntry entry in sortedList)
				{
					Group group = (Group) entry.Value;
					if (group.Anchor)
					{
						HtmlAnchor anchor = new HtmlAnchor();
						anchor.Name = "Anchor_" + entry.Key.ToString()[0].ToString().ToUpper();
						shows.Controls.Add(anchor);
					}


					
					HtmlGenericControl showtitle = new HtmlGenericControl("H3");
					showtitle.InnerText = string.Format(System.Globalization.CultureInfo.InvariantCulture,"{0} ({1})",entry.Key.ToString(),group.List.Count);					
					shows.Controls.Add(showtitle);

					HtmlTable html = new HtmlTable();
					// Each group gets its own table with sorting links off; the page's sort value
					// still orders the rows inside each group.
					ReadyShows readyShows = new ReadyShows();
					readyShows.Attributes["AllowSorting"] = "false";
					readyShows.Attributes["TargetPage"] = "GroupedReadyShows.aspx";
					readyShows.OrderByField = sort;
					readyShows.List = group.List;
					readyShows.ShowTitle = false;
					readyShows.FillTable(html);
					
					shows.Controls.Add(html);
				}
			}
		}

		private class Group
		{
			public ArrayList List;
			public bool Anchor = false;

			public Group()
			{
				List = new ArrayList();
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
