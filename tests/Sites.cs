/*
 * Starts each demo site as its own mono WebHost process on the port in its address, then polls
 * until every site answers before any test runs. The tests fetch pages over HTTP, check content
 * types, and read the returned PDFs with pdftotext and pdfinfo through Samples.Run. The hosts are
 * killed when the fixture is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>
/// Starts both sites as the README does, each in its folder on a loopback port, for all the site tests.
/// </summary>
public class SiteHosts : IDisposable
{
	public static readonly Dictionary<string, string> Address = new Dictionary<string, string>
	{
		{ "001_AsposePdfFoDemos", "http://127.0.0.1:18081/" },
		{ "002_AsposePdfFoDemosVisualBasic", "http://127.0.0.1:18082/" },
	};
	private List<Process> hosts = new List<Process>();

	public SiteHosts()
	{
		foreach (KeyValuePair<string, string> site in Address)
		{
			// The port comes from the site's address, so 18081 for the first site.
			ProcessStartInfo start = new ProcessStartInfo("mono", "bin/WebHost.exe --port " + new Uri(site.Value).Port);
			start.UseShellExecute = false;
			start.WorkingDirectory = Path.Combine(Samples.Root, site.Key, "src");
			// This lets Mono resolve paths regardless of letter case and backslashes.
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			hosts.Add(Process.Start(start));
		}
		// Each site is polled once a second; when i reaches 60 the filter turns false, the
		// WebException escapes, and the fixture fails after about a minute.
		foreach (string address in Address.Values)
			for (int i = 0; ; i++)
				try
				{
					new WebClient().DownloadString(address + "HelloWorld.aspx");
					break;
				}
				catch (WebException) when (i < 60)
				{
					Thread.Sleep(1000);
				}
	}

	public void Dispose()
	{
		foreach (Process host in hosts)
			host.Kill();
	}
}

/// <summary>
/// xUnit builds SiteHosts once for the whole class, so every test talks to the same running hosts.
/// </summary>
public class Sites : IClassFixture<SiteHosts>
{
	/// <summary>
	/// The PDF is written to a fresh temporary folder because the external tools need a file path.
	/// </summary>
	private static string SavePdf(byte[] pdf)
	{
		string file = Path.Combine(Samples.Temp(), "out.pdf");
		File.WriteAllBytes(file, pdf);
		return file;
	}

	[Theory]
	[InlineData("001_AsposePdfFoDemos")]
	[InlineData("002_AsposePdfFoDemosVisualBasic")]
	public void FoViewReturnsTheSourceAsXml(string site)
	{
		WebClient client = new WebClient();
		string text = client.DownloadString(SiteHosts.Address[site] + "HelloWorld.aspx?action=fo_view");
		// The header must equal "text/xml" exactly, so any charset suffix would fail the test.
		Assert.Equal("text/xml", client.ResponseHeaders["Content-Type"]);
		Assert.Equal(File.ReadAllText(Path.Combine(Samples.Root, "samples", "HelloWorld.fo")), text);
	}

	[Theory]
	[InlineData("001_AsposePdfFoDemos")]
	[InlineData("002_AsposePdfFoDemosVisualBasic")]
	public void NormalConvertReturnsThePdf(string site)
	{
		WebClient client = new WebClient();
		byte[] pdf = client.DownloadData(SiteHosts.Address[site] + "HelloWorld.aspx?action=normal_convert");
		Assert.Equal("application/pdf", client.ResponseHeaders["Content-Type"]);
		Assert.Equal("Hello World!", Samples.Run("pdftotext", SavePdf(pdf) + " -").Trim());
	}

	[Theory]
	[InlineData("001_AsposePdfFoDemos")]
	[InlineData("002_AsposePdfFoDemosVisualBasic")]
	public void AdvConvertPutsTheTypedFieldsInThePdf(string site)
	{
		WebClient client = new WebClient();
		string page = client.DownloadString(SiteHosts.Address[site] + "HelloWorld.aspx");
		NameValueCollection form = new NameValueCollection();
		// This collects the page's hidden inputs, such as view state, so the post is taken as a
		// postback; it only matches attributes in the order type, name, id, value.
		foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
			form[hidden.Groups[1].Value] = hidden.Groups[2].Value;
		// __EVENTTARGET names the control that raised the postback.
		form["__EVENTTARGET"] = "AdvConvert";
		// Each entry holds the form field, the pdfinfo label and the typed value; the set includes
		// non-ASCII text and an empty subject.
		string[][] fields = { new[] { "title", "Title", "Grüße" }, new[] { "author", "Author", "An Author" }, new[] { "subject", "Subject", "" },
			new[] { "keywords", "Keywords", "one, two" }, new[] { "creator", "Creator", "A Creator" }, new[] { "producer", "Producer", "A Producer" } };
		foreach (string[] field in fields)
			form[field[0]] = field[2];
		byte[] pdf = client.UploadValues(SiteHosts.Address[site] + "HelloWorld.aspx", form);
		Assert.Equal("application/pdf", client.ResponseHeaders["Content-Type"]);
		string info = Samples.Run("pdfinfo", SavePdf(pdf));
		// With (?m), ^ and $ bound each line. The escaped value must fill the rest of the line, so
		// an empty subject matches only trailing spaces.
		foreach (string[] field in fields)
			Assert.Matches("(?m)^" + field[1] + ": *" + Regex.Escape(field[2]) + "$", info);
	}

	[Fact]
	public void DefaultPageLeadsToHelloWorld()
	{
		string page = new WebClient().DownloadString(SiteHosts.Address["002_AsposePdfFoDemosVisualBasic"] + "Default.aspx");
		Assert.Contains("href=\"HelloWorld.aspx\"", page);
	}
}
