/*
 * Exercises the AutoTiVo rule and notification pages on sites of their own, because the tests add,
 * edit, move and remove entries. Each form is sent as a GET query to its save page. That page
 * redirects to the list when the entry is stored, or back to the edit page with a message when it
 * is refused. Entry ids are read from the list page's edit links, so a test can check that an edit
 * keeps the id and that a removal drops it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;

namespace EtiVo.Web.Tests
{
	/// <summary>
	/// All tests of this class share one site, so each test finds its rules by its own title
	/// instead of counting rows.
	/// </summary>
	public class AutoTiVoTests : IClassFixture<OwnSite>
	{
		readonly Site site;

		public AutoTiVoTests(OwnSite own)
		{
			site = own.Site;
		}

		/// <summary>Submits the edit form; returns where the site sends the user.</summary>
		string Save(string title, string airStart = "", string airEnd = "", string id = "", string active = "True")
		{
			// Channel, source and encoding setting are fixed, so a rule saved here reads back as
			// ABC, Living Room and Portable (300 kbps); an empty id adds a new rule.
			return site.Location(site.Send("EditNewAutoTiVo.aspx?filterTitle=" + WebUtility.UrlEncode(title) + "&filterEpisode=&filterChannel=ABC&sourceName=Living+Room"
				+ "&filterAirStart=" + airStart + "&filterAirEnd=" + airEnd + "&filterCompStart=&filterCompEnd=&filterInclude=False&active=" + active
				+ "&wmefile=Portable+(300+kbps)&id=" + id));
		}

		List<string> Ids(string title)
		{
			// The id is taken from an edit link, and the title cell must follow on the same line;
			// title goes into the pattern as it is.
			return CatalogTests.All(site.Get("AutoTiVoList.aspx"), "EditAutoTiVo.aspx\\?id=(\\w+)\"[^\\n]*<td>" + title + "</td>");
		}

		[Fact]
		public void ListSavesAutoTivoAndQueueAllSettings()
		{
			string page = site.Get("AutoTiVoList.aspx", new Dictionary<string, string> { { "AutoTivo", "False" }, { "queueall", "True" } });
			Assert.Contains("<option selected=\"selected\" value=\"False\">Off</option>", page);
			Assert.Contains("<option selected=\"selected\" value=\"True\">Yes</option>", page);
			// The status page now offers to turn AutoTivo on, so the setting posted to the list
			// page took effect.
			Assert.Contains("Turn AutoTivo on", site.Get("EtiVoStatus.aspx"));
			Assert.Contains("href=\"EditAutoTiVo.aspx\"", page);
		}

		[Fact]
		public void AddThenEditShowsStoredValuesAndKeepsTheId()
		{
			Assert.Contains("New AutoTiVo entry", site.Get("EditAutoTiVo.aspx"));
			Assert.Equal("AutoTiVoList.aspx", Save("Added", "01/05/2026", "", "", "False"));
			string id = Ids("Added").Single();
			// 0? accepts the date with or without leading zeros.
			Assert.Matches("<td>Added</td><td></td><td>ABC</td><td>False</td><td>From 0?1/0?5/2026</td><td>N/A</td>", site.Get("AutoTiVoList.aspx"));

			string page = site.Get("EditAutoTiVo.aspx?id=" + id);
			Assert.Contains("name=\"filterTitle\" id=\"filterTitle\" type=\"text\" value=\"Added\"", page);
			Assert.Contains("name=\"filterAirStart\" id=\"filterAirStart\" type=\"text\" value=\"01/05/2026\"", page);
			Assert.Contains("<option selected=\"selected\" value=\"Living Room\">", page);
			Assert.Contains("<option selected=\"selected\" value=\"Portable (300 kbps)\">", page);
			Assert.Contains("<option selected=\"selected\" value=\"False\">Exclude</option>", page);
			Assert.Contains("<option selected=\"selected\" value=\"False\">No</option>", page);
			Assert.Contains("name=\"id\" id=\"id\" type=\"hidden\" value=\"" + id + "\"", page);

			// Saving with the found id changes that rule in place: the same id now carries the new
			// title and no Added row is left.
			Assert.Equal("AutoTiVoList.aspx", Save("Edited", "", "02/01/2026", id));
			Assert.Equal(new[] { id }, Ids("Edited"));
			Assert.Empty(Ids("Added"));
		}

		[Fact]
		public void ArrowsMoveRulesAndRemoveDeletesOne()
		{
			Save("First");
			Save("Second");
			string page = site.Get("AutoTiVoList.aspx");
			// (?s) lets .*? span line breaks, so each match is one whole table row; the first row
			// must have no up arrow and the last no down arrow.
			List<string> rows = CatalogTests.All(page, "(?s)(<tr><td>.*?</tr>)");
			Assert.DoesNotContain("up_arrow", rows.First());
			Assert.DoesNotContain("down_arrow", rows.Last());
			string first = Ids("First").Single(), second = Ids("Second").Single();
			string move = CatalogTests.All(page, "href=\"(MoveAutoTiVo.aspx\\?id=" + first + "&amp;MoveTo=\\d+)\"").Single();
			// The move link is HTML-encoded in the page, so &amp; is decoded before sending;
			// afterwards Second is listed above First.
			Assert.Equal("AutoTiVoList.aspx", site.Location(site.Send(WebUtility.HtmlDecode(move))));
			page = site.Get("AutoTiVoList.aspx");
			Assert.True(page.IndexOf("<td>Second</td>") < page.IndexOf("<td>First</td>"));

			Assert.Equal("AutoTiVoList.aspx", site.Location(site.Send("RemoveAutoTiVo.aspx?id=" + second)));
			Assert.Empty(Ids("Second"));
			Assert.Single(Ids("First"));
		}

		[Fact]
		public void EmptyRulesAndBadDatesAreRefusedWithTheirMessage()
		{
			string back = site.Location(site.Send("EditNewAutoTiVo.aspx?filterTitle=&filterEpisode=&filterChannel=&sourceName=&filterAirStart=&filterAirEnd="
				+ "&filterCompStart=&filterCompEnd=&filterInclude=True&active=True&wmefile=&id="));
			// With every filter empty, the save redirects back to the edit page with an empty id
			// and the message in its query.
			Assert.StartsWith("EditAutoTiVo.aspx?id=&msg=", back);
			string page = site.Get(back);
			Assert.Contains("Atleast one of Show Name, Episode, Channel, Source Name, Air Date or Complete Date needs to contain data.", page);
			Assert.Contains("New AutoTiVo entry", page);

			// 13/45/2026 is not a date, so Get follows the refusal redirect to the page with the
			// end date's message, and no Dated rule is stored.
			Assert.Contains("The value entered in &#39;Air date - end&#39; was not recognized.", site.Get(Save("Dated", "01/05/2026", "13/45/2026")));
			Assert.Empty(Ids("Dated"));
		}

		[Fact]
		public void UnknownRuleHidesTheEntrySection()
		{
			string page = site.Get("EditAutoTiVo.aspx?id=nothing");
			Assert.Contains("Could not find AutoTiVo entry", page);
			Assert.DoesNotContain("entrySection", page);
		}
	}

	public class NotificationTests : IClassFixture<OwnSite>
	{
		readonly Site site;

		public NotificationTests(OwnSite own)
		{
			site = own.Site;
		}

		string Save(string show, string email, string nid = "", string option = "Both")
		{
			return site.Location(site.Send("EditNewNotification.aspx?showName=" + show + "&episode=&channel=&email=" + email
				+ "&active=True&notificationOptions=" + option + "&nid=" + nid));
		}

		[Fact]
		public void AddEditAndRemoveANotification()
		{
			Assert.Equal("NotificationList.aspx", Save("Lost", "me@example.com"));
			string page = site.Get("NotificationList.aspx");
			// Each cell is on its own line and empty episode and channel show as &nbsp, so the
			// expected text has to match exactly.
			Assert.Contains("<td class=\"ShowTableTd\">Lost</td>\n<td class=\"ShowTableTd\">&nbsp</td>\n<td class=\"ShowTableTd\">&nbsp</td>\n<td class=\"ShowTableTd\">me@example.com</td>\n<td class=\"ShowTableTd\">True</td>\n<td class=\"ShowTableTd\">Both</td>", page);
			string nid = CatalogTests.All(page, "EditNotification.aspx\\?nid=(\\w+)").Single();
			Assert.Contains("href=\"RemoveNotification.aspx?nid=" + nid + "\"", page);

			string form = site.Get("EditNotification.aspx?nid=" + nid);
			Assert.Contains("name=\"showName\" id=\"showName\" type=\"text\" value=\"Lost\"", form);
			Assert.Contains("<option selected=\"selected\" value=\"Both\">", form);
			Assert.Equal("NotificationList.aspx", Save("Nova", "you@example.com", nid, "EncodingFailed"));
			page = site.Get("NotificationList.aspx");
			Assert.Contains(">you@example.com</td>", page);
			Assert.Contains(">EncodingFailed</td>", page);
			// The edit kept the nid: the list still has exactly one edit link, and it carries the
			// same nid.
			Assert.Equal(nid, CatalogTests.All(page, "EditNotification.aspx\\?nid=(\\w+)").Single());

			Assert.Equal("NotificationList.aspx", site.Location(site.Send("RemoveNotification.aspx?nid=" + nid)));
			Assert.DoesNotContain("EditNotification.aspx?nid=", site.Get("NotificationList.aspx"));
		}

		[Fact]
		public void NotificationsWithoutEmailOrShowAreRefused()
		{
			// Save returns the refusal redirect and Get follows it to the message; neither refused
			// entry ends up in the list.
			Assert.Contains("The email field cannot be empty.", site.Get(Save("Lost", "")));
			string page = site.Get(Save("", "me@example.com"));
			Assert.Contains("Atleast one of Show Name, Episode or Channel needs to contain data.", page);
			Assert.Contains("New Notification", page);
			Assert.DoesNotContain("EditNotification.aspx?nid=", site.Get("NotificationList.aspx"));
		}

		[Fact]
		public void UnknownNotificationIsNotFound()
		{
			string page = site.Get("EditNotification.aspx?nid=nothing");
			Assert.Contains("Could not find notification", page);
			Assert.DoesNotContain("entrySection", page);
		}
	}
}
