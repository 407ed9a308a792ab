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
	}
}
