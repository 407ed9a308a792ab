/*
 * Runs the web site as a child process for each test fixture and gives the tests a small HTTP
 * client for it. A Site writes its data to a temp file, picks a loopback port, starts run.sh with
 * PORT and ETIVO_DATA, and polls until the site answers. Dispose stops the process and deletes the
 * file. Test parallelization is off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EtiVo.Web.Tests
{
	/// <summary>The site started through run.sh on a free port, with a data file of its own.</summary>
	public sealed class Site : IDisposable
	{
		/// <summary>
		/// Found by walking up from the test binaries' folder to the first folder that holds
		/// run.sh.
		/// </summary>
		public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
		public static readonly string SampleData = File.ReadAllText(Path.Combine(Root, "stubs/EtiVo.Service.Api/EtiVoData.xml"));

		public readonly string DataFile = Path.GetTempFileName();
		readonly Process process;
		readonly string baseUrl;
		/// <summary>
		/// Redirects and cookies are off, so tests see the raw 3xx responses and pass cookies
		/// themselves.
		/// </summary>
		readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });

		public Site() : this(SampleData)
		{
		}

		public Site(string data)
		{
			File.WriteAllText(DataFile, data);
			int port = FreePort();
			baseUrl = "http://127.0.0.1:" + port + "/";
			ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(Root, "run.sh")) { UseShellExecute = false };
			start.EnvironmentVariables["PORT"] = port.ToString();
			start.EnvironmentVariables["ETIVO_DATA"] = DataFile;
			process = Process.Start(start);
			// Polls every 500 ms; a BadGateway answer or a failed connection means the site is not
			// up yet. From try 120 on, about a minute, a failed connection is no longer caught and
			// a BadGateway answer fails the assert.
			for (int i = 0; ; i++)
			{
				try
				{
					if (client.GetAsync(baseUrl + "Web.config").Result.StatusCode != HttpStatusCode.BadGateway)
						return;
				}
				catch (AggregateException) when (i < 120)
				{
				}
				Assert.True(i < 120, "the site did not start");
				Thread.Sleep(500);
			}
		}

		static string FindRoot(string dir)
		{
			while (!File.Exists(Path.Combine(dir, "run.sh")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		static int FreePort()
		{
			while (true)
			{
				// Port 0 lets the system pick a port. The pick is kept only if port + 1 can also
				// be bound; otherwise the loop tries again. a is stopped in every case, so the
				// returned port is free again.
				TcpListener a = new TcpListener(IPAddress.Loopback, 0);
				a.Start();
				int port = ((IPEndPoint)a.LocalEndpoint).Port;
				TcpListener b = new TcpListener(IPAddress.Loopback, port + 1);
				try
				{
					b.Start();
					b.Stop();
					return port;
				}
				catch (SocketException)
				{
				}
				finally
				{
					a.Stop();
				}
			}
		}

		public string Url(string path)
		{
			return baseUrl + path;
		}

		/// <summary>Sends one request; form fields make it a POST, a cookie goes along as given.</summary>
		public HttpResponseMessage Send(string path, IDictionary<string, string> form = null, string cookie = null)
		{
			HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, baseUrl + path);
			if (form != null)
				request.Content = new FormUrlEncodedContent(form);
			if (cookie != null)
				request.Headers.Add("Cookie", cookie);
			return Send(request);
		}

		public HttpResponseMessage Send(HttpRequestMessage request)
		{
			return client.SendAsync(request).Result;
		}

		/// <summary>The page's text after following its redirects; fails on an error status.</summary>
		public string Get(string path, IDictionary<string, string> form = null, string cookie = null)
		{
			HttpResponseMessage response = Send(path, form, cookie);
			// Follows at most five redirects, each as a GET with the same cookie; a response still
			// in the 3xx range after that fails the success check.
			for (int i = 0; (int)response.StatusCode / 100 == 3 && i < 5; i++)
				response = Send(Location(response), null, cookie);
			string body = response.Content.ReadAsStringAsync().Result;
			Assert.True(response.IsSuccessStatusCode, path + ": " + response.StatusCode + "\n" + body);
			return body;
		}

		/// <summary>Where a redirect points, relative to the site.</summary>
		public string Location(HttpResponseMessage response)
		{
			Assert.True((int)response.StatusCode / 100 == 3, "no redirect: " + response.StatusCode);
			string location = response.Headers.Location.ToString();
			// An absolute Location on this site loses its base URL and a rooted path loses its
			// leading slash, so both give a path like EtiVoStatus.aspx that Send accepts.
			return location.StartsWith(baseUrl) ? location.Substring(baseUrl.Length) : location.TrimStart('/');
		}

		/// <summary>The hidden fields of an ASP.NET form, for a postback.</summary>
		public static Dictionary<string, string> HiddenFields(string page)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			// The pattern needs the attributes in the order type, name, id, value; values are
			// HTML-decoded, and a repeated name keeps its last value.
			foreach (Match m in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			return fields;
		}

		public void Dispose()
		{
			// TERM goes to the process started for run.sh, which then gets up to 20 seconds to
			// exit before the data file is deleted.
			Process.Start("kill", "-TERM " + process.Id).WaitForExit();
			process.WaitForExit(20000);
			File.Delete(DataFile);
		}
	}

	/// <summary>One site on the sample data, shared by the tests that leave it as they found it.</summary>
	public class SampleSite : IDisposable
	{
		public readonly Site Site = new Site(Site.SampleData.Replace("<ServerVersion>2.1.3.0<", "<ServerVersion>9.8.7.6<").Replace("Progress=\"0%\">",
			"Progress=\"0%\"><Show><ShowName>Failed-2</ShowName><Title>Nova</Title><ItemStatus>Failed</ItemStatus>"
			+ "<ExtraInfo>The recording was cut short because the disk filled up at 80%.</ExtraInfo></Show>"));

		public void Dispose()
		{
			Site.Dispose();
		}
	}

	/// <summary>
	/// Tests marked [Collection("sample")] share one SampleSite, which is started once and disposed
	/// after the last of them.
	/// </summary>
	[CollectionDefinition("sample")]
	public class SampleCollection : ICollectionFixture<SampleSite>
	{
	}
}
