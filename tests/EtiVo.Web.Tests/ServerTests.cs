/*
 * Tests the service controls and the SOAP status service on a site of its own, and the not-ready
 * state on sites built from changed sample data. GetStatus posts a hand-built SOAP envelope for
 * the GetStatus operation, and HostTests reuses it. Each test that stops the service starts it
 * again before it ends, so later tests in the class find it running.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EtiVo.Web.Tests
{
	public class ServiceTests : IClassFixture<OwnSite>
	{
		readonly Site site;

		public ServiceTests(OwnSite own)
		{
			site = own.Site;
		}

		internal static HttpResponseMessage GetStatus(Site site)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, site.Url("Services/StatusWS.asmx"));
			request.Headers.Add("SOAPAction", "\"http://status.example/etivo/web/status/GetStatus\"");
			request.Content = new StringContent("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
				+ "<soap:Body><GetStatus xmlns=\"http://status.example/etivo/web/status\"/></soap:Body></soap:Envelope>", Encoding.UTF8, "text/xml");
			return site.Send(request);
		}

		[Fact]
		public void StoppedServiceSendsPagesToServiceDownWhereItCanBeStarted()
		{
			Assert.Equal("ServiceDown.aspx", site.Location(site.Send("ServiceOperation.aspx?operation=StopService&returnpage=ServiceDown.aspx")));
			Assert.Equal("ServiceDown.aspx", site.Location(site.Send("EtiVoStatus.aspx")));
			// While the service is stopped, the status service answers with a SOAP fault whose
			// code is ServiceDown instead of the status.
			Assert.Contains("faultcode xmlns:q0=\"urn:etivo:errors\">q0:ServiceDown</faultcode>", GetStatus(site).Content.ReadAsStringAsync().Result);
			string page = site.Get("ServiceDown.aspx");
			Assert.Contains("<span id=\"serviceControl_status\">Stopped</span>", page);
			string start = Regex.Match(page, "href=\"(ServiceOperation.aspx\\?operation=StartService&amp;returnpage=EtiVoStatus.aspx)\"").Groups[1].Value;
			// The start link is HTML-encoded in the page, so &amp; is turned back into & before
			// the request.
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send(start.Replace("&amp;", "&"))));
			Assert.Contains("AutoTivo is currently running", site.Get("EtiVoStatus.aspx"));
			// Starting a service that is already running shows the failure message.
			Assert.Contains("Failed to start/stop service", site.Get("ServiceOperation.aspx?operation=StartService"));
		}

		[Fact]
		public void NonLocalReturnPagesFallBackToTheStatusPage()
		{
			// Absolute URLs, protocol-relative //host and backslash (%5C%5C) forms are not
			// followed; a plain local page such as Settings.aspx is.
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("ServiceOperation.aspx?operation=StopService&returnpage=http://example.com/")));
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("ServiceOperation.aspx?operation=StartService&returnpage=//example.com/")));
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("ServiceOperation.aspx?operation=StopService&returnpage=%5C%5Cexample.com")));
			Assert.Equal("Settings.aspx", site.Location(site.Send("ServiceOperation.aspx?operation=StartService&returnpage=Settings.aspx")));
		}

		[Fact]
		public void RestartStartsTheUpTimeAgain()
		{
			site.Get("EtiVoStatus.aspx");
			Stopwatch watch = Stopwatch.StartNew();
			System.Threading.Thread.Sleep(3000);
			Assert.Equal("EtiVoStatus.aspx", site.Location(site.Send("Restart.aspx")));
			Match upTime = Regex.Match(site.Get("EtiVoStatus.aspx"), "<td id=\"upTimeCell\">0 days, 00:00:(\\d\\d)</td>");
			Assert.True(upTime.Success);
			// The uptime is read as seconds within its first minute and must lie between 5 and the
			// elapsed time less 2, so an uptime still counting from before the three-second sleep
			// would be too large.
			Assert.InRange(int.Parse(upTime.Groups[1].Value), 5, watch.Elapsed.TotalSeconds - 2);

			// A service that is down for a moment after the restart is waited for.
			site.Send("ServiceOperation.aspx");
			// Restart runs on another task. Two seconds in, the service is stopped for about five
			// seconds, and the restart request must still end in a redirect to the status page.
			System.Threading.Tasks.Task<HttpResponseMessage> restart = System.Threading.Tasks.Task.Run(() => site.Send("Restart.aspx"));
			System.Threading.Thread.Sleep(2000);
			site.Send("ServiceOperation.aspx?operation=StopService");
			System.Threading.Thread.Sleep(5000);
			site.Send("ServiceOperation.aspx?operation=StartService");
			Assert.Equal("EtiVoStatus.aspx", site.Location(restart.Result));
		}
	}

	public class NotReadyTests
	{
		static Site NotReady(string percent, string reason)
		{
			// Each Replace needs the exact element text of the sample data. InitComplete takes the
			// given fraction and InitFailReason the given text.
			return new Site(Site.SampleData.Replace("<IsReady>true<", "<IsReady>false<").Replace("<InitComplete>1<", "<InitComplete>" + percent + "<")
				.Replace("<InitFailReason></InitFailReason>", "<InitFailReason>" + reason + "</InitFailReason>"));
		}

		[Fact]
		public void PagesSendTheUserToNotReadyWithPercentAndReason()
		{
			using (Site site = NotReady("0.42", "The TiVo box did not answer."))
			{
				Assert.Equal("EtiVoNotReady.aspx", site.Location(site.Send("EtiVoStatus.aspx")));
				Assert.Equal("EtiVoNotReady.aspx", site.Location(site.Send("Catalog.aspx")));
				string page = site.Get("EtiVoNotReady.aspx");
				// InitComplete is a fraction: 0.42 is shown as 42%.
				Assert.Contains("<td id=\"percentCompleteCell\">42%</td>", page);
				Assert.Contains("<td id=\"initializationErrorCell\">The TiVo box did not answer.</td>", page);
			}
		}

		[Fact]
		public void PercentOutOfRangeShowsNotAvailableAndNoReasonHidesItsRow()
		{
			using (Site site = NotReady("1.5", ""))
			{
				string page = site.Get("EtiVoNotReady.aspx");
				// 1.5 lies outside 0 to 1 and shows N/A; an empty reason leaves the error row out.
				Assert.Contains("<td id=\"percentCompleteCell\">N/A</td>", page);
				Assert.DoesNotContain("initializationErrorRow", page);
			}
		}
	}
}
