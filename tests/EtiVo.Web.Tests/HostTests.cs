/*
 * Checks, on the shared sample site, the versions shown on the settings page, the counters and
 * storage the SOAP status service reports, and that the not-ready page sends a ready server on to
 * the status page.
 */
using Xunit;

namespace EtiVo.Web.Tests
{
	[Collection("sample")]
	public class HostTests
	{
		readonly Site site;

		public HostTests(SampleSite sample)
		{
			site = sample.Site;
		}

		[Fact]
		public void VersionsShowsSiteAndServerVersion()
		{
			string page = site.Get("Settings.aspx");
			Assert.Contains("<span id=\"etivoServerVersion\">9.8.7.6</span>", page);
			Assert.Contains("<span id=\"etivoWebVersion\">1.0.0.0</span>", page);
		}

		[Fact]
		public void StatusWebServiceAnswersTheServerStatus()
		{
			string answer = ServiceTests.GetStatus(site).Content.ReadAsStringAsync().Result;
			Assert.Contains("<FailedEncodings>2</FailedEncodings>", answer);
			Assert.Contains("<LocationInfo><Free>53687091200</Free><LocationDir>/srv/etivo/videos</LocationDir></LocationInfo>", answer);
			Assert.Contains("<ServerVersion>9.8.7.6</ServerVersion><SuccessfulEncodings>8</SuccessfulEncodings>", answer);
		}

		[Fact]
		public void NotReadyPageSendsAReadyServerOnToStatus()
		{
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("EtiVoNotReady.aspx")));
		}
	}
}
