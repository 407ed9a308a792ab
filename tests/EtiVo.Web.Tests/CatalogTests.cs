/*
 * Checks the catalog, listing, search and detail pages end to end. Each test asks a Site for a
 * page, sometimes with a form, a cookie or altered sample data, and then matches the returned HTML
 * by substring or regular expression. All pulls the first capture group of every match. Episodes
 * and Titles use it to read the link text of show-detail and by-title links in page order, so the
 * sequences they assert also check ordering. The expected names, counts and orders come from the
 * sample data that the shared SampleSite is built on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace EtiVo.Web.Tests
{
	/// <summary>
	/// Tests in one xUnit collection don't run in parallel with each other, so these tests share
	/// the sample site one at a time.
	/// </summary>
	[Collection("sample")]
	public class CatalogTests
	{
		readonly Site site;

		public CatalogTests(SampleSite sample)
		{
			site = sample.Site;
		}

		/// <summary>The first group of each match, in page order.</summary>
		internal static List<string> All(string page, string pattern)
		{
			// Only group 1 is read; a pattern with no capture group yields empty strings, which is
			// why a caller that only counts matches wraps its whole pattern in parentheses.
			return Regex.Matches(page, pattern).Cast<Match>().Select(m => m.Groups[1].Value).ToList();
		}

		static List<string> Episodes(string page)
		{
			return All(page, "DisplayShowInfo.aspx\\?ShowName=[^\"]*\">([^<]*)<");
		}

		[Fact]
		public void CatalogShowsRecentTvMoviesAndTitleIndex()
		{
			string page = site.Get("EtiVoCatalog.aspx");
			// Take(4) checks only the start of the page, because later links to DisplayShowInfo,
			// such as Nova's title link, match the same pattern.
			Assert.Equal(new[] { "[No episode title]", "[No episode title]", "Origins", "Walkabout" }, Episodes(page).Take(4));
			// Lost has three episodes, so its title links to the by-title list; Nova has one, so
			// its title links straight to that show.
			Assert.Contains("<a href=\"ShowListByTitle.aspx?Title=Lost\">Lost</a></td><td class=\"CatalogTableTd\">3</td>", page);
			Assert.Contains("<a href=\"DisplayShowInfo.aspx?ShowName=Nova-2026-11-10-2000\">Nova</a></td><td class=\"CatalogTableTd\">1</td>", page);
			Assert.Contains("<div class=\"CatalogShowTitle\"><a href=\"DisplayShowInfo.aspx?ShowName=Casablanca-2026-11-20-2000\">Casablanca</a></div>", page);
			// The link keeps the full title, encoded with '+', while the text shows the article
			// moved to the end.
			Assert.Contains("<a href=\"ShowListByTitle.aspx?Title=The+Simpsons\">Simpsons (The)</a>", page);
		}

		[Fact]
		public void TitleIndexKeepsTitlesThatDifferOnlyInCase()
		{
			// Splices an extra finished episode titled NOVA into the sample XML after the
			// VideoSource tag with Progress="0%", and builds a separate site from that data.
			using (Site own = new Site(Site.SampleData.Replace("Progress=\"0%\">", "Progress=\"0%\"><Show><ShowName>NOVA-1</ShowName><Title>NOVA</Title>"
				+ "<ShowType>Episode</ShowType><FinishDate>2026-11-12T01:00:00</FinishDate><ItemStatus>Complete</ItemStatus></Show>")))
			{
				string page = own.Get("EtiVoCatalog.aspx");
				Assert.Contains("<a href=\"ShowListByTitle.aspx?Title=Nova\">Nova</a>", page);
				// Nova and NOVA each keep their own link, so titles that differ only in case are
				// not merged.
				Assert.Contains("<a href=\"ShowListByTitle.aspx?Title=NOVA\">NOVA</a>", page);
			}
		}

		[Fact]
		public void PersonalizeStoresCookieThatHidesSectionsAndLimitsRecentCount()
		{
			// The post starts from the page's hidden fields, so that the page treats it as a
			// postback.
			Dictionary<string, string> form = Site.HiddenFields(site.Get("PersonalizationControl.aspx"));
			form["showRecentlyEncoded"] = "True";
			form["countRecentShows"] = "2";
			form["showPopularTV"] = "False";
			form["showMovies"] = "True";
			form["showListPreviewImages"] = "Small";
			form["submit"] = "Save";
			// Keeps only the name=value part before the first ';' of the EtiVoSettings header, so
			// that it can be sent back as a request cookie.
			string cookie = site.Send("PersonalizationControl.aspx", form).Headers.GetValues("Set-Cookie").Single(c => c.StartsWith("EtiVoSettings=")).Split(';')[0];
			Assert.Equal("EtiVoSettings=lpi=Small&DispRecent=True&DispTV=False&DispMovies=True&RecentShowCount=2", cookie);

			string page = site.Get("EtiVoCatalog.aspx", cookie: cookie);
			Assert.DoesNotContain("tvShowsDiv", page);
			Assert.Contains("moviesDiv", page);
			// The parentheses give All a group to read; two rows match because RecentShowCount is
			// 2.
			Assert.Equal(2, All(page, "(<tr class=\"ShowTableTr\">)").Count);
			Assert.Contains("<option selected=\"selected\" value=\"Small\">", site.Get("PersonalizationControl.aspx", cookie: cookie));
		}

		[Fact]
		public void SkinnedCatalogPagesTheTvListWithNextAndPrev()
		{
			string first = site.Get("Catalog.aspx");
			Assert.Contains("<Link href=\"EtiVo.css\" type=\"text/css\" rel=\"stylesheet\"/>", first);
			Assert.Contains("src=\"images/skin/Panel.TopLeft.png\"", first);
			Assert.Contains(">Casablanca</span>", first);
			Assert.Matches(">Lost</span></td><td [^>]*><span [^>]*>3</span>", first);
			string episode = "title=\"([^\"]*)\" class=\"EtiVoShowTableDetailEpisode ";
			Assert.Equal(new[] { "Origins", "Walkabout", "Tabula Rasa", "Pilot" }, All(first, episode));
			Assert.Contains("class=\"EtiVoTitleTableHeaderTitle EtiVoTitleTableHeader EtiVoTableHeader\"", first);
			Assert.Contains("<a id=\"NextButton\" onclick=\"__doPostBack(&#39;recentTvShowList&#39;,&#39;NextPage&#39;);return false;\"", first);

			Dictionary<string, string> form = Site.HiddenFields(first);
			// Fakes a click on the Next link by posting the target and argument that its
			// __doPostBack call would send.
			form["__EVENTTARGET"] = "recentTvShowList";
			form["__EVENTARGUMENT"] = "NextPage";
			string second = site.Get("Catalog.aspx", form);
			// The second page starts where the first one ended.
			Assert.Equal(new[] { "Treehouse of Horror" }, All(second, episode));

			form = Site.HiddenFields(second);
			form["__EVENTTARGET"] = "recentTvShowList";
			form["__EVENTARGUMENT"] = "PrevPage";
			Assert.Equal("Origins", All(site.Get("Catalog.aspx", form), episode).First());
		}

		[Fact]
		public void RecentShowsSkinnedPageListsFinishedShows()
		{
			string page = site.Get("RecentShows.aspx");
			Assert.Contains("<img ID Class=\"EtiVoMainMenuLogo\" Alt=\"\" src=\"images/skin/Logo.png\">", page);
			Assert.Contains("Survivors of a plane crash on a mysterious island.", page);
		}

		[Fact]
		public void EncodedShowsSortsEachColumn()
		{
			Assert.Contains("<a href=\"EncodedShows.aspx?sort=Aired\">Aired</a>", site.Get("EncodedShows.aspx"));
			Assert.Equal(new[] { "Casablanca", "Alien", "Nova" }, Titles(site.Get("EncodedShows.aspx")).Take(3));
			// With no sort given, the order is the same as sort=Complete.
			Assert.Equal(new[] { "Casablanca", "Alien", "Nova" }, Titles(site.Get("EncodedShows.aspx?sort=Complete")).Take(3));
			Assert.Equal(new[] { "Alien", "Casablanca", "Nova" }, Titles(site.Get("EncodedShows.aspx?sort=Aired")).Take(3));
			// A title repeats once for each of its finished episodes, so Lost appears three times.
			Assert.Equal(new[] { "Alien", "Casablanca", "Lost", "Lost", "Lost", "Nova", "The Simpsons", "The Simpsons" }, Titles(site.Get("EncodedShows.aspx?sort=Title")));
			Assert.Equal(new[] { "Origins", "Pilot", "Tabula Rasa", "Treehouse of Horror", "Walkabout" },
				Episodes(site.Get("EncodedShows.aspx?sort=Episode")).Where(e => e != "[No episode title]"));
		}

		static List<string> Titles(string page)
		{
			return All(page, "ShowListByTitle.aspx\\?Title=[^\"]*\">([^<]*)<");
		}

		[Fact]
		public void GroupedShowsKeyTheArticleAndLinkEachLetter()
		{
			string page = site.Get("GroupedReadyShows.aspx");
			// The Simpsons is filed under S because the article is moved to the end of the title.
			Assert.Equal(new[] { "A", "C", "L", "N", "S" }, All(page, "<a href=\"#Anchor_(.)\">"));
			Assert.Equal(new[] { "A", "C", "L", "N", "S" }, All(page, "<a name=\"Anchor_(.)\"></a>"));
			Assert.Contains("<H3>Simpsons (The) (2)</H3>", page);
			Assert.Contains("<H3>Lost (3)</H3>", page);
		}

		[Fact]
		public void RecentShowsTakeACountOrAll()
		{
			Assert.Equal(new[] { "[No episode title]", "[No episode title]" }, Episodes(site.Get("ShowListByRecent.aspx?recentCount=2")));
			// "All" lifts the cap and returns all eight finished shows.
			Assert.Equal(8, Episodes(site.Get("ShowListByRecent.aspx?recentCount=All")).Count);
		}

		[Fact]
		public void ShowsOfATitleSortBackToTheSameTitle()
		{
			string page = site.Get("ShowListByTitle.aspx?Title=Lost");
			Assert.Contains("<h1 id=\"titleHeading\">Lost</h1>", page);
			Assert.Equal(new[] { "Walkabout", "Tabula Rasa", "Pilot" }, Episodes(page));
			// The sort link keeps Title=Lost, because ShowListByTitle builds its links from a
			// target that carries the title.
			Assert.Contains("<a href=\"ShowListByTitle.aspx?Title=Lost&amp;sort=Episode\">Episode</a>", page);
			// ShowListByTitle turns the title column off, so the Title header has no sort link.
			Assert.DoesNotContain(">Title</a>", page);
			Assert.Equal(new[] { "Pilot", "Tabula Rasa", "Walkabout" }, Episodes(site.Get("ShowListByTitle.aspx?Title=Lost&sort=Episode")));
		}

		[Fact]
		public void ShowDetailsOfAFinishedShowAndItsViewer()
		{
			string page = site.Get("DisplayShowInfo.aspx?ShowName=Lost-2026-10-01-2100");
			Assert.Contains("<td id=\"episodeCell\">Pilot</td>", page);
			Assert.Contains(">Matthew Fox</a>", page);
			Assert.Contains("<a href=\"file:///srv/etivo/videos/Lost/pilot.wmv\"", page);
			// ShowOperation reads the key that carries "true" as the show's name, and the presence
			// of deleteShowsPerm as a permanent delete.
			Assert.Contains("ShowOperation.aspx?deleteShowsPerm=&amp;Lost-2026-10-01-2100=true", page);
			Assert.Contains("src=\"/Movies/Lost/pilot3.jpg\"", page);
			Assert.Contains("href=\"MovieViewer.aspx?url=mms%3a%2f%2flocalhost%2fLost%2fpilot.wmv\"", page);
			Assert.DoesNotContain("noVideosMessage", page);
			Assert.Contains("<video src=\"mms://localhost/Lost/pilot.wmv\"", site.Get("MovieViewer.aspx?url=mms%3a%2f%2flocalhost%2fLost%2fpilot.wmv"));
		}

		[Fact]
		public void ShowDetailsOfAShowOnASourceOffersToEncodeIt()
		{
			string page = site.Get("DisplayShowInfo.aspx?ShowName=Planet+Earth-2026-12-05-2000&VideoSource=Living+Room");
			Assert.Contains("<td id=\"episodeCell\">Mountains</td>", page);
			// Only the show's key carries "true", so ShowOperation skips encodeShows and
			// VideoSource when it looks for show names.
			Assert.Contains("href=\"ShowOperation.aspx?encodeShows=&amp;Planet+Earth-2026-12-05-2000=true&amp;VideoSource=Living+Room\"", page);
			Assert.DoesNotContain("recordedShowInfo", page);
		}

		[Fact]
		public void UnknownShowSendsTheUserToTheCatalog()
		{
			// Location reads where the redirect points.
			Assert.Equal("EtiVoCatalog.aspx", site.Location(site.Send("DisplayShowInfo.aspx?ShowName=nothing")));
		}

		[Fact]
		public void SearchFindsTitleEpisodeOrDescription()
		{
			string page = site.Get("FindShows.aspx?search=ISLAND");
			Assert.Contains("value=\"ISLAND\"", page);
			// The match ignores case: ISLAND finds Pilot through its description, and the search
			// box echoes the text as it was typed.
			Assert.Equal(new[] { "Pilot" }, Episodes(page));
			Assert.Equal(new[] { "Treehouse of Horror" }, Episodes(site.Get("FindShows.aspx?search=treehouse")));
		}
	}
}
