/*
 * Tests the status, find and record pages. StatusTests read the shared sample site and change
 * nothing. QueueTests change the queue, so they run on a site of their own. OwnSite is the fixture
 * for such classes and gives each class a fresh site on the unchanged sample data. Queue cuts the
 * status page before the ready-shows section, so its checks see only the queue.
 */
using System.Collections.Generic;
using Xunit;

namespace EtiVo.Web.Tests
{
	/// <summary>A site of a test class's own, on the sample data, for tests that change it.</summary>
	public class OwnSite : System.IDisposable
	{
		/// <summary>
		/// Started when the fixture is created and stopped in Dispose after the class's last test.
		/// </summary>
		public readonly Site Site = new Site();

		public void Dispose()
		{
			Site.Dispose();
		}
	}

	[Collection("sample")]
	public class StatusTests
	{
		readonly Site site;

		public StatusTests(SampleSite sample)
		{
			site = sample.Site;
		}

		[Fact]
		public void StatusShowsAutoTivoQueueReadyFailedAndCounters()
		{
			// refreshrate=5000 adds a reload script with that delay; the last assert shows that no
			// script is written without the parameter.
			string page = site.Get("EtiVoStatus.aspx?refreshrate=5000");
			Assert.Contains("AutoTivo is currently running", page);
			Assert.Contains("<a id=\"autoTivoLink\" href=\"EtiVoStatus.aspx?AutoTivo=false\">Turn AutoTivo off</a>", page);
			Assert.Contains(">Heroes (Genesis)</td>", page);
			Assert.Contains("<form method=\"post\" action=\"ShowOperation.aspx\">", page);
			Assert.Contains("<input name=\"Lost-2026-10-01-2100\" id=\"Lost-2026-10-01-2100\" type=\"checkbox\" showCheckbox=\"true\" />", page);
			Assert.Contains("name=\"deleteShowsPerm\"", page);
			Assert.Contains("href=\"RecordRequest.aspx?record=Jeopardy-2026-11-28-1930&amp;returnpage=EtiVoStatus.aspx\"", page);
			Assert.Contains("href=\"ShowOperation.aspx?ban=&amp;deleteShowsSpec=&amp;Jeopardy-2026-11-28-1930=true\"", page);
			Assert.Contains("<td id=\"successfulCell\">8</td>", page);
			Assert.Contains("<td id=\"failedCell\">2</td>", page);
			Assert.Contains("<td id=\"totalShowsEncodedOnEtiVo\">8</td>", page);
			// 50gb is the Free value of 53687091200 bytes divided by 1024³ (1073741824).
			Assert.Contains("<div>/srv/etivo/videos - 50gb free</div>", page);
			Assert.Contains("New version of EtiVo (2.2.0.0) is available!", page);
			Assert.Contains("location.reload(); }, 5000);", page);
			Assert.DoesNotContain("location.reload()", site.Get("EtiVoStatus.aspx"));
		}

		[Fact]
		public void QueueRowsLinkPriorityAndAbortAndShowPercentOnlyInRange()
		{
			string page = site.Get("EtiVoStatus.aspx");
			Assert.Contains("href=\"PriorityRequest.aspx?ShowName=Heroes-2026-11-30-2100\"", page);
			Assert.Contains("href=\"PriorityRequest.aspx?ShowName=24-2026-11-29-2100\"", page);
			// Only Heroes gets an abort link; the other queued show, 24, has none.
			Assert.Contains("href=\"ShowOperation.aspx?abort=&amp;Heroes-2026-11-30-2100=true\"", page);
			Assert.DoesNotContain("abort=&amp;24-", page);
			Assert.Matches("Heroes \\(Genesis\\).*\\s*.*>N/A</td>", page);
			// One queued row shows N/A for its progress, while another draws a bar div whose width
			// is its percent, here 42%.
			Assert.Contains("<DIV Height=\"100%\" style=\"Width:42%;\" Class=\"percentBarVisible\"></DIV>", page);
		}

		[Fact]
		public void FailedErrorsAreShortenedToOneLineOfFiftyCharacters()
		{
			string page = site.Get("EtiVoStatus.aspx");
			// Errors are shortened and ... is added: the Failed-2 text added by SampleSite keeps
			// exactly its first 50 characters, ending in "fille".
			Assert.Contains(">The encoder stopped....</td>", page);
			Assert.Contains(">The recording was cut short because the disk fille...</td>", page);
			Assert.Contains(">[No episode title]</td>", page);
		}

		[Fact]
		public void UnavailableSourceIsMarked()
		{
			string page = site.Get("FindShowsToEncode.aspx");
			Assert.Contains("<td class=\"ShowTableTd\" style=\"color:crimson;\">Unavailable</td>", page);
			Assert.Contains("<td class=\"ShowTableTd\" style=\"font-weight:bold;color:chartreuse;\">Ready</td>", page);
		}

		[Fact]
		public void RecordRequestFailsForAnUnknownShowAndReturnsOnlyToLocalPages()
		{
			// A non-local returnpage is ignored and the Back link falls back to
			// UnrecordedShows.aspx; a local one is kept.
			string page = site.Get("RecordRequest.aspx?record=nothing&returnpage=http://example.com/");
			Assert.Contains("<span id=\"recordedStatus\">Failed</span>", page);
			Assert.Contains("<a href=\"UnrecordedShows.aspx\">Back</a>", page);
			Assert.Contains("<a href=\"EtiVoStatus.aspx\">Back</a>", site.Get("RecordRequest.aspx?record=nothing&returnpage=EtiVoStatus.aspx"));
		}
	}

	public class QueueTests : IClassFixture<OwnSite>
	{
		readonly Site site;

		public QueueTests(OwnSite own)
		{
			site = own.Site;
		}

		string Queue()
		{
			string page = site.Get("EtiVoStatus.aspx");
			// Everything before the ready-shows section is the queue; if the marker is missing,
			// IndexOf gives -1 and Substring throws.
			return page.Substring(0, page.IndexOf("readyShowsDiv"));
		}

		[Fact]
		public void AutoTivoLinkTurnsItOffAndOn()
		{
			Assert.Contains("Turn AutoTivo on", site.Get("EtiVoStatus.aspx?AutoTivo=false"));
			Assert.Contains("Turn AutoTivo off", site.Get("EtiVoStatus.aspx?AutoTivo=true"));
		}

		[Fact]
		public void PriorityMovesAShowToTheFrontOfTheQueue()
		{
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("PriorityRequest.aspx?ShowName=24-2026-11-29-2100")));
			// Element [0] is the first queue cell that holds a title with its episode in
			// parentheses, so 24 now leads the queue.
			Assert.Equal("24 (Day 6: 6:00 a.m.)", CatalogTests.All(Queue(), "<td class=\"ShowTableTd\">([^<]*\\([^<]*\\))</td>")[0]);
		}

		[Fact]
		public void AbortPutsTheShowBackOnItsSource()
		{
			// The empty abort key picks the operation, and each show=true pair names a show it
			// acts on.
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("ShowOperation.aspx?abort=&Heroes-2026-11-30-2100=true")));
			Assert.DoesNotContain("Heroes", Queue());
			Assert.Contains("Heroes-2026-11-30-2100", site.Get("FindShowsToEncode.aspx?VideoSource=Living+Room"));
		}

		[Fact]
		public void EachDeleteMethodRemovesTheShowAndOnlyReencodeGivesItBack()
		{
			// Three ways to delete: a posted deleteShows, a GET with ban and deleteShowsSpec, and
			// deleteShowsPerm. Only the show removed with deleteShows comes back on the unrecorded
			// list.
			site.Get("ShowOperation.aspx", new Dictionary<string, string> { { "Nova-2026-11-10-2000", "on" }, { "deleteShows", "x" } });
			site.Get("ShowOperation.aspx?ban=&deleteShowsSpec=&Jeopardy-2026-11-28-1930=true");
			site.Get("ShowOperation.aspx?deleteShowsPerm=&Alien-2026-11-25-2200=true");
			string status = site.Get("EtiVoStatus.aspx");
			Assert.DoesNotContain("Nova-2026", status);
			Assert.DoesNotContain("Jeopardy-2026", status);
			Assert.DoesNotContain("Alien-2026", status);
			string sources = site.Get("UnrecordedShows.aspx");
			Assert.Contains("record=Nova-2026-11-10-2000", sources);
			Assert.DoesNotContain("Jeopardy", sources);
			Assert.DoesNotContain("Alien", sources);
		}

		[Fact]
		public void FindAndEncodeQueuesCheckedShowsWithTheirSetting()
		{
			string page = site.Get("FindShowsToEncode.aspx?VideoSource=Living+Room&search=office");
			Assert.Contains("name=\"readyShows$The Office-2026-12-03-2100\"", page);
			Assert.DoesNotContain("Planet Earth-2026", page);
			Assert.Contains("<option value=\"Portable (300 kbps)\">", page);
			Assert.Contains("href=\"EtiVoOperations.aspx?resetautotivo=true\"", page);
			// The field name carries the readyShows$ prefix of the page's checkbox; wmeFile and
			// VideoSourceAlt pick the setting and the source.
			site.Get("ShowOperation.aspx", new Dictionary<string, string> {
				{ "readyShows$The Office-2026-12-03-2100", "on" }, { "wmeFile", "Portable (300 kbps)" }, { "VideoSourceAlt", "Living Room" }, { "encodeShows", "Encode" } });
			Assert.Contains("The Office (Diversity Day)</td><td class=\"ShowTableTd\">QUEUED</td><td class=\"ShowTableTd\">Portable (300 kbps)</td>", Queue());
			Assert.DoesNotContain("The Office-2026", site.Get("FindShowsToEncode.aspx"));
		}

		[Fact]
		public void RefetchReadsNewShowsOfTheDataFile()
		{
			// Adds a show to the data file under the running site; it does not appear until
			// resetautotivo asks for a refetch.
			System.IO.File.WriteAllText(site.DataFile, System.IO.File.ReadAllText(site.DataFile).Replace("<VideoSource Name=\"Bedroom\" Type=\"TiVo Series 1\" SourceStatus=\"Unavailable\" Progress=\"0%\">",
				"<VideoSource Name=\"Bedroom\" Type=\"TiVo Series 1\" SourceStatus=\"Unavailable\" Progress=\"0%\"><Show><ShowName>Frasier-1</ShowName><Title>Frasier</Title><ItemStatus>NotQueued</ItemStatus></Show>"));
			Assert.DoesNotContain("Frasier-1", site.Get("FindShowsToEncode.aspx?VideoSource=Bedroom"));
			Assert.Contains("EtiVo will refetch the list of available shows.", site.Get("EtiVoOperations.aspx?resetautotivo=true"));
			Assert.Contains("Frasier-1", site.Get("FindShowsToEncode.aspx?VideoSource=Bedroom"));
		}

		[Fact]
		public void RecordByNameQueuesAShowOfTheUnrecordedList()
		{
			// Recording by name moves the show from the unrecorded list into the queue.
			Assert.Contains("href=\"RecordRequest.aspx?record=Seinfeld-2026-12-01-1900\"", site.Get("UnrecordedShows.aspx"));
			Assert.Contains("<span id=\"recordedStatus\">Success!</span>", site.Get("RecordRequest.aspx?record=Seinfeld-2026-12-01-1900"));
			Assert.Contains("Seinfeld (The Contest)", Queue());
			Assert.DoesNotContain("Seinfeld", site.Get("UnrecordedShows.aspx"));
		}
	}
}
