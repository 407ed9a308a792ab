/*
 * Static helpers for the web pages. They build relative page URLs with URL-encoded query values,
 * and turn raw data-bound values into display or HTML-encoded text. They also fill select lists
 * from a server's encoder setting and video source lists, and assemble table cells that all carry
 * the ShowTableTd class. Server objects come from CreateEtiVoServer, which reads the Config
 * settings, and callers pass them into the list fillers.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EtiVo.Service.Api;

namespace EtiVo.Web
{
	/// <summary>
	/// Each member is a separate bit, so values can be combined with | and tested with &amp;.
	/// </summary>
	[Flags]
	public enum ShowFlags
	{
		CheckBox = 0x01,
		PreviewImage = 0x02,
		Title = 0x04,
		Episode = 0x08,
		Size = 0x010,
		Aired = 0x020,
		Link = 0x040,
		Complete = 0x080,
		LinkTitle = 0x100
	}

	public class Utils
	{
		/// <summary>
		/// The private constructor stops instances being created, because every member is static.
		/// </summary>
		private Utils()
		{
		}

		static public string GetAbortLink(string show)
		{
			// The Abort key gets an empty value, and the encoded show name is itself the query
			// key, with the value "true".
			return string.Format(CultureInfo.InvariantCulture, "ShowOperation.aspx?{0}=&{1}=true", QueryStrings.Abort, HttpUtility.UrlEncode(show));
		}

		static public string GetLinkToShow(string show)
		{
			return string.Format(CultureInfo.InvariantCulture, "DisplayShowInfo.aspx?{0}={1}", QueryStrings.ShowName, HttpUtility.UrlEncode(show));
		}

		static public string GetLinkToShowsByTitle(string title)
		{
			return string.Format(CultureInfo.InvariantCulture, "ShowListByTitle.aspx?{0}={1}", QueryStrings.Title, HttpUtility.UrlEncode(title));
		}

		static public Regex LocalPathRegex
		{
			get
			{
				// A new Regex is built on every read. It matches any one of the characters ?,
				// backslash, /, * or double quote.
				return new Regex(@"[?\\/\*""]");
			}
		}

		static public string GetPercentString(object n)
		{
			// Only a boxed int of -1 maps to "N/A". Other types, including a long -1, fall
			// through, so 42 gives "42%".
			if (n.GetType() == typeof(int) && (int)n == -1)
			{
				return "N/A";
			}
			return n.ToString() + "%";
		}

		static public string GetEpisodeName(object ep)
		{
			// The value is cast to string, so data-bound fields must hold strings or null.
			if (ep == null || (string)ep == String.Empty)
			{
				return "[No episode title]";
			}
			return (string)ep;
			
		}
		static public string QuotedAttribute(object objName)
		{
			if (objName != null)
			{
				string name = objName.ToString();
				// The value is HTML-encoded before quoting, so embedded quotes cannot end the
				// attribute early.
				return "\"" + HttpUtility.HtmlEncode(name) + "\"";
			}
			return "\"\"";
		}

		static public string ValidTd(object value)
		{
			if (value == null || value.ToString() == string.Empty)
			{
				// This value goes straight into markup and is not encoded. Non-empty values are
				// encoded.
				return "&nbsp";
			}
			else
			{
				return HttpUtility.HtmlEncode(value.ToString());
			}
		}

		// To fix an IE5.5 bug.  IE5.5 does not draw borders of cells that have no content.  
		// Evidently, a bad string counts as no content.
		static public string SpaceForBadString(string value)
		{
			if (value == null || value.ToString() == string.Empty)
			{
				return " ";
			}
			else
			{
				return value;
			}
		}

		static public EtiVo.Service.Api.EtiVoServer CreateEtiVoServer()
		{
			return EtiVoServer.CreateEtiVoServer(Config.EtiVoServer, Config.EtiVoServerPort, Config.EtiVoServerTimeout, Config.Password);
		}

		static public string KeyFromTitle(string st)
		{
			if (st.ToUpper().StartsWith("THE "))
			{
				// Moves a leading article to the end for sorting, so "The Office" becomes "Office
				// (The)". The match ignores case, but the rest of the title keeps its original
				// case.
				st = st.Substring(4) + " (The)";
			}
			return st;
		}

		static public void ReadFilter(NameValueCollection coll, ref string title, ref string episode, ref string channel, 
			ref string airStart, ref string airEnd, ref string completeStart, ref string completeEnd, 
			ref string sourceName, ref bool include)
		{
			// Any key missing from the collection gives null for its field.
			title = coll[QueryStrings.FilterTitle];
			episode = coll[QueryStrings.FilterEpisode];
			channel = coll[QueryStrings.FilterChannel];
			airStart = coll[QueryStrings.FilterAirDateStart];
			airEnd = coll[QueryStrings.FilterAirDateEnd];
			completeStart = coll[QueryStrings.FilterCompleteDateStart];
			completeEnd = coll[QueryStrings.FilterCompleteDateEnd];
			string inc = coll[QueryStrings.FilterInclude];
			// The comparison with Boolean.TrueString ("True") is case-sensitive, so "true" or "1"
			// leave include false.
			include = (inc == Boolean.TrueString);
			sourceName = coll[QueryStrings.FilterSourceName];
		}

		static public void FillSelectWithWmeFiles(EtiVoServer server, HtmlSelect select, bool useDefault)
		{
			EncoderSettingListResult list = (EncoderSettingListResult)server.GetEncoderSettingList();
			if (useDefault)
			{
				// The default entry has an empty value, so a submitted form can tell that no
				// setting was chosen.
				select.Items.Add (new ListItem("(default)", ""));
			}
			// Items are appended after any already in the select, which is not cleared first.
			foreach(EncoderSettingItem x in list.List)
			{
				select.Items.Add (new ListItem(x.Name, x.Name));
			}
			select.SelectedIndex = 0;
		}

		static public void FillSelectWithSources(EtiVoServer server, HtmlSelect select, bool useAll)
		{
			VideoSourceListResult  list = (VideoSourceListResult )server.GetVideoSourceList();
			if (useAll)
			{
				select.Items.Add (new ListItem("(all sources)", ""));
			}
			foreach(VideoSourceItem x in list.List)
			{
				select.Items.Add (new ListItem(x.Name, x.Name));
			}
			select.SelectedIndex = 0;
		}

		static public bool IsNullOrEmpty (string st)
		{
			return (st == null || st.Length == 0);
		}

		static public HtmlContainerControl GetImageLink (string imageName, string description, string link)
		{
			if (link != null && link != string.Empty)
			{
				HtmlAnchor anchor = new HtmlAnchor();
				anchor.HRef = link;
				anchor.Title = description;
				HtmlImage img = new HtmlImage();
				img.Src = imageName;
				
				anchor.Controls.Add(img);
				return anchor;
			}
			else
			{
				// Without a link, the result is an empty span, so callers always get a container
				// to add.
				return new HtmlGenericControl("Span");
			}

		}

        static internal HtmlTableCell GetCell(string text)
        {
            // An empty link makes the three-argument overload skip the anchor, giving a plain text
            // cell.
            return GetCell(text, string.Empty);
        }

        static internal HtmlTableCell GetCell(HtmlControl ctrl)
        {
            return GetCell(ctrl, "td");
        }

        static internal HtmlTableCell GetCell(HtmlControl ctrl, string cellTag)
        {
            HtmlTableCell cell = new HtmlTableCell(cellTag);

            cell.Controls.Add(ctrl);

            cell.Attributes["class"] = "ShowTableTd";

            return cell;

        }
        static internal HtmlTableCell GetCell (string text, string link)
		{
            return GetCell(text, link, "td");
		}

        static internal HtmlTableCell GetCell(string text, string link, string cellTag)
        {
            HtmlTableCell cell = new HtmlTableCell(cellTag);

            HtmlContainerControl ctrl = cell;

            if (link != null && link != string.Empty)
            {
                HtmlAnchor a;
                
                a = new HtmlAnchor();
                a.HRef = link;
                cell.Controls.Add(a);
                // The text is then written into the anchor instead of the cell. InnerText
                // HTML-encodes it.
                ctrl = a;

            }

            ctrl.InnerText = text;

            cell.Attributes["class"] = "ShowTableTd";

            return cell;

        }

		static public string ShortenError (string msg)
		{
			bool shortened = false;
			// Keeps only the first line, then caps it at 50 characters. The ellipsis is added once
			// if either step cut anything, so "Timeout\nat ..." becomes "Timeout...".
			int i = msg.IndexOf("\n");
			
			if (i > -1)
			{
				msg = msg.Substring(0, i);
				shortened = true;
			}

			if (msg.Length > 50)
			{
				msg = msg.Substring(0, 50);
				shortened = true;
			}

			if (shortened)
			{
				msg += "...";
			}

			return msg;
		}

		static public string GetBanShowLink (string showName)
		{
			// As with the abort link, Ban and DeleteShowsSpec get empty values and the encoded
			// show name becomes a key set to "true".
			return string.Format(CultureInfo.InvariantCulture,
				"ShowOperation.aspx?{0}=&{1}=&{2}=true", 
				QueryStrings.Ban, QueryStrings.DeleteShowsSpec, HttpUtility.UrlEncode(showName));
		}
	}
}
