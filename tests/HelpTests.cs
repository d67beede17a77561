/*
 * Exercises the Help menu without a real browser or network. The constructor points $BROWSER at a
 * shell script that appends each address it is given to a record file, and Opened waits for that
 * file and returns its text. Web links, the About box links and Open Web Site in an OPML document
 * are checked against that record. The help items are run with and without the shipped .chm, and
 * the update check and the start-up reminder run against a local HttpListener that serves or
 * withholds updateinfo.xml.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// The Help menu: web links through the desktop's browser, the help file, the update check.
	/// </summary>
	public class HelpTests : IDisposable
	{
		const string Chm = "Syndication Studio 2004.chm";
		/// <summary>
		/// Dir and Record are shared by every test in this class; Record is deleted before each
		/// recorded action.
		/// </summary>
		static readonly string Dir = Path.Combine(Path.GetTempPath(), "HelpTests");
		static readonly string Record = Path.Combine(Dir, "opened.txt");

		public HelpTests()
		{
			Directory.CreateDirectory(Dir);
			// Under Mono, fMain.LaunchURL hands an address to xdg-open, which hands it to $BROWSER.
			string browser = Path.Combine(Dir, "browser");
			// The script appends its first argument and a newline, so a trailing newline shows
			// that a write has finished.
			File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> '" + Record + "'\n");
			// Waiting for chmod makes the script executable before any test can launch it.
			Process.Start("chmod", "+x '" + browser + "'").WaitForExit();
			// Set on this process so that processes the app starts inherit it.
			Environment.SetEnvironmentVariable("BROWSER", browser);
		}

		public void Dispose()
		{
			App.Stop();
		}

		/// <summary>Runs act and returns the address the browser was handed.</summary>
		static string Opened(Action act)
		{
			// Deleting first keeps an address from an earlier action from satisfying the wait.
			File.Delete(Record);
			act();
			// Launching is asynchronous, so this polls every 50 ms for up to 200 tries, about ten
			// seconds, until the record exists and ends in a newline; if nothing arrives the
			// method returns null.
			for (int i = 0; i < 200 && !(File.Exists(Record) && File.ReadAllText(Record).EndsWith("\n")); i++)
			{
				Thread.Sleep(50);
			}
			// Trim drops the trailing newline; if an action launched two addresses, both lines
			// come back together and no single address matches.
			return File.Exists(Record) ? File.ReadAllText(Record).Trim() : null;
		}

		[Fact]
		public void WebLinksOpenTheirAddressesInTheBrowserAndPhoneShowsTheNumber()
		{
			fMain main = App.Start();
			string site = "http://www.larkspur.example";
			string forum = site + "/support/forum/forum_topics.asp?FID=";
			// Pairs of menu item name and expected address; the loop below steps through them two
			// at a time.
			string[] links = {
				"mnuHelpOntheWebGaltaLor", site, "mnuHelpOntheWebGaltaLorHomepage", site,
				"mnuHelpOntheWebGaltaLorNews", site + "/news", "mnuHelpOntheWebGaltaLorProducts", site + "/products",
				"mnuHelpOntheWebGaltaLorStore", site + "/store", "mnuHelpOntheWebGaltaLorSupport", site + "/support",
				"mnuHelpOntheWebGaltaLorDownloads", site + "/downloads",
				"mnuHelpOntheWebResourcesAtomEnabled", "http://www.atomenabled.org",
				"mnuHelpOntheWebResourcesFeedValidator", "http://www.feedvalidator.org",
				"mnuHelpOntheWebResourcesLockergnome", "http://rss.lockergnome.com",
				"mnuHelpOntheWebFormatSpecsRSS1", "http://web.resource.org/rss/1.0/spec",
				"mnuHelpOntheWebFormatSpecsRSS2", "http://blogs.law.harvard.edu/tech/rss",
				"mnuHelpOntheWebFormatSpecsAtom", "http://www.atomspec.example/drafts/atom-format-02.html",
				"mnuHelpOntheWebFormatSpecsOPML", "http://opml.scripting.com/spec",
				"mnuHelpTechSupport", site + "/support", "mnuHelpTechSupportHomepage", site + "/support",
				"mnuHelpTechSupportForaGeneral", forum + "2", "mnuHelpTechSupportForaUsability", forum + "3",
				"mnuHelpTechSupportForaFeatureRequests", forum + "6", "mnuHelpTechSupportForaSpecifications", forum + "4",
				"mnuHelpTechSupportForaErrorsandBugs", forum + "5", "mnuHelpTechSupportEmail", "mailto:support@larkspur.example" };
			for (int i = 0; i < links.Length; i += 2)
			{
				// The delegate captures i, but it runs synchronously inside Opened, so it reads
				// the current pair.
				Assert.Equal(links[i + 1], Opened(delegate { App.Click(main, links[i]); }));
			}

			List<string> about = new List<string>();
			App.Answering(delegate { App.Click(main, "mnuHelpAbout"); }, (Action<Form>)delegate(Form f)
			{
				foreach (string link in new string[] { "llblRSS1", "llblRSS2", "llblAtom", "llblOPML" })
				{
					LinkLabel label = App.Field<LinkLabel>(f, link);
					// OnLinkClicked is protected, so reflection raises the click for the first
					// link of each label as a user's click would.
					MethodInfo click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
					about.Add(Opened(delegate { click.Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) }); }));
				}
				about.Add(Opened(delegate { App.FindButton(f, "Technical Support").PerformClick(); }));
				f.Close();
			});
			Assert.Equal(new string[] { "http://web.resource.org/rss/1.0/spec", "http://blogs.law.harvard.edu/tech/rss",
				"http://www.atom-spec.example/drafts/atom-format-02.html", "http://opml.scripting.com/spec",
				"http://www.galtalor.com/support" }, about);

			// Open Web Site hands on http(s) addresses only.
			string opml = Path.Combine(Dir, "links.opml");
			// The first outline points at a file: address and the second at an https one.
			File.WriteAllText(opml, "<opml version='1.0'><head><title>Links</title></head><body>"
				+ "<outline text='Local' htmlUrl='file:///etc/hostname'/><outline text='Site' htmlUrl='https://site.example/home'/></body></opml>");
			main.Open(opml);
			fOPML doc = (fOPML)main.ActiveMdiChild;
			// Both clicks run inside one Opened call; only the https address may reach the
			// browser, or the record would hold two lines.
			Assert.Equal("https://site.example/home", Opened(delegate
			{
				doc.tvDirectory.SelectedNode = doc.tvDirectory.Nodes[0].Nodes[0];
				App.Click(main, "cmOPMLOpenHTML");
				doc.tvDirectory.SelectedNode = doc.tvDirectory.Nodes[0].Nodes[1];
				App.Click(main, "cmOPMLOpenHTML");
			}));

			List<string> seen = App.Answering(delegate { App.Click(main, "mnuHelpTechSupportPhone"); }, "OK");
			Assert.Contains("+1 (555) 010-0199", seen[0]);
		}

		[Fact]
		public void HelpItemsFindTheShippedHelpFileWithEveryTopicAndSayWhenItIsMissing()
		{
			App.Ship(Chm);
			string path = Path.Combine(App.ExeDir, Chm);
			// The .chm lists its files by name; each topic the code asks for must be there.
			string names = Encoding.UTF8.GetString(File.ReadAllBytes(path));
			foreach (string topic in new string[] { "Use Document Editors", @"Use Syndication Studio Tools\Use Specification Validator",
				@"Use Syndication Studio Tools\Use Solution Publisher", @"Use Syndication Studio Tools\Use FTP Publisher", "Use the Markup Editor" })
			{
				// Topics are written with backslashes as the code asks for them, and stored with
				// forward slashes after a leading slash, e.g. "/Use Syndication Studio Tools/Use
				// FTP Publisher.htm".
				Assert.Contains("/" + topic.Replace('\\', '/') + ".htm", names);
			}
			Assert.Contains("/Syndication Studio 2004.hhc", names);
			Assert.Contains("/Syndication Studio 2004.hhk", names);

			fMain main = App.Start();
			fMarkupEditorForm editor = new fMarkupEditorForm();
			// Seven clicks in all, four on the main window and three on the markup editor, one for
			// each "OK" answer offered below.
			Action help = delegate
			{
				foreach (string item in new string[] { "mnuHelpContents", "mnuHelpIndex", "mnuHelpSearch", "mnuHelpDynamicHelp" })
				{
					App.Click(main, item);
				}
				foreach (string item in new string[] { "mnuHelpContextHelp", "mnuHelpContents", "mnuHelpSearch" })
				{
					App.Click(editor, item);
				}
			};
			string[] ok = { "OK", "OK", "OK", "OK", "OK", "OK", "OK" };
			// With the help file in place, no message appears.
			Assert.Empty(App.Answering(help, ok));

			File.Delete(path);
			List<string> seen = App.Answering(help, ok);
			// Once the file is gone, each of the seven clicks must report it.
			Assert.Equal(7, seen.Count);
			Assert.All(seen, s => Assert.Contains("The help file could not be found.", s));
			editor.Dispose();
		}

		/// <summary>An HTTP server on 127.0.0.1 serving updateinfo.xml, or nothing (404).</summary>
		sealed class Server : IDisposable
		{
			HttpListener listener = new HttpListener();
			public string Base;
			/// <summary>
			/// Body is read on every request, so a test may set it after Base is known; while it is
			/// null every request gets 404.
			/// </summary>
			public string Body;

			public Server(string updateinfo)
			{
				Body = updateinfo;
				// Port 0 lets the system pick a free port; the probe is stopped at once so
				// HttpListener can take that port.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Base = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop();
				listener.Prefixes.Add(Base);
				listener.Start();
				// A background thread does not keep the test process alive; when Dispose closes
				// the listener, GetContext throws and the empty catch ends the loop.
				new Thread(delegate()
				{
					try
					{
						while (true)
						{
							HttpListenerContext c = listener.GetContext();
							// Only the exact path /updateinfo.xml with a non-null Body gets 200.
							bool found = Body != null && c.Request.Url.AbsolutePath == "/updateinfo.xml";
							byte[] body = Encoding.UTF8.GetBytes(found ? Body : "not found");
							c.Response.StatusCode = found ? 200 : 404;
							c.Response.OutputStream.Write(body, 0, body.Length);
							c.Response.Close();
						}
					}
					catch (Exception)
					{
					}
				}) { IsBackground = true }.Start();
			}

			public void Dispose()
			{
				listener.Close();
			}
		}

		/// <summary>Writes the updateinfo.xml beside the exe, with the given downloadBase.</summary>
		static void Local(string downloadBase)
		{
			// The file written holds only a downloadBase attribute and replaces any updateinfo.xml
			// beside the exe.
			File.WriteAllText(Path.Combine(App.ExeDir, "updateinfo.xml"), "<UpdateInfo downloadBase='" + downloadBase + "'/>");
		}

		/// <summary>Checks for updates and returns the status and the details the window showed.</summary>
		static string[] Check(fMain main)
		{
			Form update = null;
			App.Answering(delegate { App.Click(main, "mnuHelpCheckforUpdates"); }, (Action<Form>)delegate(Form f)
			{
				// DoEvents lets the window's pending messages run before it is captured and
				// closed.
				Application.DoEvents();
				update = f;
				App.FindButton(f, "Close").PerformClick();
			});
			return new string[] { App.Field<Label>(update, "lblStatus").Text, App.Field<TextBox>(update, "txtDetails").Text };
		}

		[Fact]
		public void CheckForUpdatesListsTheNewerVersionsPublishedAtTheDownloadBase()
		{
			// {0} becomes server.Base, so downloads resolve against the local server; the history
			// has version 99.1 and an older 0.9, and only the newer one may be listed.
			string published = "<UpdateInfo applicationName='Syndication Studio' applicationVersion='99.1' downloadBase='{0}files/'><versionHistory>"
				+ "<historyItem title='Syndication Studio 99' version='99.1' releaseDate='2030-01-02T00:00:00'><changes><change>Faster publishing</change></changes>"
				+ "<downloadFiles><downloadFile fileName='ss99.exe' description='Setup' fileSize='1234'/></downloadFiles></historyItem>"
				+ "<historyItem title='Syndication Studio 0.9' version='0.9' releaseDate='2003-01-02T00:00:00'><changes><change>Old change</change></changes></historyItem>"
				+ "</versionHistory></UpdateInfo>";
			// The server starts without a body so its port is known before the published text is
			// built from it.
			using (Server server = new Server(null))
			{
				server.Body = string.Format(published, server.Base);
				// The shipped updateinfo.xml names this version; here it points at the local server.
				App.Ship("updateinfo.xml");
				UpdateInfo local = UpdateInfo.Load();
				Assert.Equal("Syndication Studio", local.ApplicationName);
				// The shipped file names the running assembly's version to three parts, e.g.
				// "1.2.3".
				Assert.Equal(typeof(fMain).Assembly.GetName().Version.ToString(3), local.ApplicationVersion);
				Assert.StartsWith("http", local.DownloadBase);
				local.DownloadBase = server.Base;
				local.Save();

				fMain main = App.Start();
				// Set 40 days back so the later assertion proves the check stamped a new time.
				fMain.settings.LastUpdateCheck = DateTime.Now.AddDays(-40);
				string[] shown = Check(main);
				Assert.StartsWith("Version 99.1 of Syndication Studio is available", shown[0]);
				Assert.Contains("Syndication Studio 99 (version 99.1", shown[1]);
				Assert.Contains("- Faster publishing", shown[1]);
				// Trace: server.Base + "files/" from downloadBase, then the file name ss99.exe,
				// with its description and size.
				Assert.Contains("Download: " + server.Base + "files/ss99.exe (Setup, 1234 bytes)", shown[1]);
				Assert.DoesNotContain("Old change", shown[1]);
				Assert.True(fMain.settings.LastUpdateCheck > DateTime.Now.AddMinutes(-1));
			}
		}

		[Fact]
		public void CheckForUpdatesSaysPlainlyWhenNothingIsNewerOrNothingIsPublished()
		{
			fMain main = App.Start();
			// The published version 0.0.1 is not newer, so the status reports the latest version.
			using (Server server = new Server("<UpdateInfo applicationVersion='0.0.1'/>"))
			{
				Local(server.Base);
				Assert.StartsWith("You have the latest version of Syndication Studio", Check(main)[0]);
			}
			// With no body the server answers 404, and the message names the full address it
			// tried.
			using (Server server = new Server(null))
			{
				Local(server.Base);
				Assert.StartsWith("Syndication Studio could not read the update information at " + server.Base + "updateinfo.xml", Check(main)[0]);
			}
			// With a blank downloadBase the status reports the address itself as unreadable,
			// rather than a failed request.
			Local("");
			Assert.StartsWith("The update address could not be read from updateinfo.xml", Check(main)[0]);
		}

		[Fact]
		public void ReminderAtStartChecksAfter30DaysAndThenWaitsAnother30()
		{
			using (Server server = new Server(null))
			{
				Local(server.Base);
				App.Start();
				// Stopping saves the setting, so the next start reads a check 31 days old.
				fMain.settings.LastUpdateCheck = DateTime.Now.AddDays(-31);
				App.Stop();
				// "Yes" accepts the reminder and "Close" closes the update window; the reminder's
				// text is seen first, then the Check for Updates window.
				List<string> seen = App.Answering(delegate { App.Start(true); }, "Yes", "Close");
				Assert.Contains("We haven't checked for updates to Syndication Studio in the last 30 days.", seen[0]);
				Assert.StartsWith("Check for Updates", seen[1]);
				Assert.True(fMain.settings.LastUpdateCheck > DateTime.Now.AddMinutes(-1));
				App.Stop();
				// The check has just stamped LastUpdateCheck, so this start shows no reminder and
				// the "No" answer is never used.
				Assert.Empty(App.Answering(delegate { App.Start(true); }, "No"));
			}
		}
	}
}
