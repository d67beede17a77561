/*
 * Runs the publishing tools end to end against a local FTP server, started as a pyftpdlib process
 * by the tests that need one, with a unique temporary work folder removed in Dispose. OpenSolution
 * and OpenFeed write a document into that folder and start the application on it. Dialogs are
 * driven through App.Answering, and Safely wraps answers so that a failed check cancels its dialog
 * and is rethrown from Dispose. Checks read the generated files, the files the server stored and
 * the server's command log. GridRow plays the property grid, so the folder pickers can be run by
 * property name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// The Solution Publisher, the FTP Publisher and its Retrieve, and the folder pickers, against
	/// a pyftpdlib server started on 127.0.0.1 for each test.
	/// </summary>
	public class PublishingTests : IDisposable
	{
		/// <summary>
		/// Created only by tests that use FTP; Dispose shuts it down if it is set.
		/// </summary>
		FtpServer server;
		/// <summary>
		/// A unique folder per test instance, so no test reads another's output.
		/// </summary>
		string work = Path.Combine(Path.GetTempPath(), "PublishingTests-" + Guid.NewGuid().ToString("N"));

		public PublishingTests()
		{
			Directory.CreateDirectory(work);
		}

		public void Dispose()
		{
			// The application stops first, then the server, then the folder is deleted. A failure
			// caught by Safely is rethrown last, so the cleanup still runs.
			App.Stop();
			if (server != null)
			{
				server.Dispose();
			}
			Directory.Delete(work, true);
			if (failed != null)
			{
				throw failed;
			}
		}

		/// <summary>
		/// Writes a solution with two channels (three entries, and none) and opens it.
		/// </summary>
		fMain OpenSolution(string options)
		{
			string file = Path.Combine(work, "news.sss");
			// The solution caps entries at 2, so World's three entries publish as two, and it
			// gives empty content for Sport Desk, which has no entries. options is inserted before
			// the channels.
			File.WriteAllText(file, "<solution><title>Daily News</title><baseurl>http://example.com/feeds/</baseurl>"
				+ "<name>Ann</name><email>ann@example.com</email><generateatom/><generaterss1/><generaterss2/><generateopml/>"
				+ "<outputpath>" + work + "</outputpath><entrylimit>2</entrylimit><emptycontent>Nothing yet</emptycontent>" + options
				+ "<channel><title>World</title><link>http://example.com/world</link><description>W</description><guid>urn:w</guid>"
				+ Entry("One") + Entry("Two") + Entry("Three") + "</channel>"
				+ "<channel><title>Sport Desk</title><link>http://example.com/sport</link><description>S</description><guid>urn:s</guid><emptycontentguid>urn:empty</emptycontentguid></channel>"
				+ "</solution>");
			return App.Start(false, file);
		}

		static string Entry(string title)
		{
			// Each entry gets its own guid and a fixed date.
			return "<entry><title>" + title + "</title><content>Text " + title + "</content><guid>urn:" + title
				+ "</guid><date>2024-05-01T10:00:00Z</date></entry>";
		}

		/// <summary>
		/// Counts matching elements anywhere in the document; loading it also proves the file
		/// parses as XML.
		/// </summary>
		static int Count(string file, string element)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc.GetElementsByTagName(element).Count;
		}

		[Fact]
		public void SolutionPublisherWritesEachFormatAndTheDirectoryAndUploadsThem()
		{
			server = new FtpServer();
			Directory.CreateDirectory(Path.Combine(server.Root, "feeds"));
			fMain main = OpenSolution("<publishviaftp/><ftpserver>127.0.0.1</ftpserver><ftpport>" + server.Port
				+ "</ftpport><ftpusername>user</ftpusername><ftppassword>pass</ftppassword><ftppath>/feeds/</ftppath>");

			Assert.True(main.mnuToolsSolutionPublisher.Enabled);
			// The "Publish" answer presses the publisher's button, and the first dialog seen is
			// the publisher itself.
			List<string> seen = App.Answering(delegate { App.Click(main, "mnuToolsSolutionPublisher"); }, "Publish");

			Assert.StartsWith("Solution Publisher", seen[0]);
			Assert.Equal("\"Daily News\" was successfully published!", main.lblStatus.Text);
			// The entry limit of 2 trims World's three entries in every format.
			Assert.Equal(2, Count(Path.Combine(work, "world.atom"), "entry"));
			Assert.Equal(2, Count(Path.Combine(work, "world.rdf"), "item"));
			Assert.Equal(2, Count(Path.Combine(work, "world.rss"), "item"));
			// Sport Desk has no entries, so its RSS carries the empty content text.
			Assert.Contains("Nothing yet", File.ReadAllText(Path.Combine(work, "sportdesk.rss")));
			// One directory covers all formats. Its URLs join the base URL with a file name made
			// from the lowercased title without spaces, so "Sport Desk" becomes sportdesk.atom.
			string opml = File.ReadAllText(Path.Combine(work, "dailynews.opml"));
			Assert.Contains("xmlUrl=\"http://example.com/feeds/sportdesk.atom\"", opml);
			Assert.Contains("xmlUrl=\"http://example.com/feeds/world.rdf\"", opml);
			foreach (string name in new string[] { "world.atom", "world.rdf", "world.rss", "sportdesk.atom", "sportdesk.rdf", "sportdesk.rss", "dailynews.opml" })
			{
				// The default transfer type is ASCII, in which the server stores its own line ends.
				Assert.Equal(File.ReadAllText(Path.Combine(work, name)).Replace("\r\n", "\n"), File.ReadAllText(Path.Combine(server.Root, "feeds", name)));
			}
		}

		[Fact]
		public void FailedUploadIsReportedAndNotCalledASuccess()
		{
			server = new FtpServer();
			// The wrong password makes the upload fail.
			fMain main = OpenSolution("<separateopmlformats/><publishviaftp/><ftpserver>127.0.0.1</ftpserver><ftpport>" + server.Port
				+ "</ftpport><ftpusername>user</ftpusername><ftppassword>wrong</ftppassword>");
			// Set beforehand so the test can show that the failure leaves the status untouched.
			main.lblStatus.Text = "Ready";

			// The Solution root's context menu.
			List<string> seen = App.Answering(delegate { App.Click(main, "cmSolutionPublishSolution"); }, "Publish", "OK", "OK");

			// seen[1] is the upload error and seen[2] the summary, each closed by one of the "OK"
			// answers.
			Assert.StartsWith("FTP Transfer Error\nUpload of file ", seen[1]);
			Assert.StartsWith("Publishing Error\nThe Solution Publisher failed to publish \"Daily News\"", seen[2]);
			Assert.Equal("Ready", main.lblStatus.Text);
			// Nothing was stored at the server root.
			Assert.Equal(new string[0], Directory.GetFiles(server.Root));
			// With SeparateOPMLFormats, one directory per format, each linking only its format.
			Assert.Contains("sportdesk.atom", File.ReadAllText(Path.Combine(work, "dailynews-atom.opml")));
			Assert.DoesNotContain("sportdesk.rss", File.ReadAllText(Path.Combine(work, "dailynews-atom.opml")));
			Assert.Contains("world.rdf", File.ReadAllText(Path.Combine(work, "dailynews-rdf.opml")));
			Assert.Contains("world.rss", File.ReadAllText(Path.Combine(work, "dailynews-rss.opml")));
			// No combined directory is written when formats are separate.
			Assert.False(File.Exists(Path.Combine(work, "dailynews.opml")));
		}

		[Fact]
		public void SolutionWithoutBaseURLOrTitleStillWritesItsDirectory()
		{
			// With the base URL and title cleared, the directory lists bare file names and is
			// written as ".opml", because the empty title gives an empty name.
			fMain main = OpenSolution("");
			Solution solution = (Solution)((fSolution)main.ActiveMdiChild).tvDirectory.Nodes[0].Tag;
			solution.baseurl = null;
			solution.title = null;

			// Both are only warnings, so Publish stays open to the user.
			App.Answering(delegate { App.Click(main, "mnuToolsSolutionPublisher"); }, "Publish");

			Assert.Equal("\"Daily News\" was successfully published!", main.lblStatus.Text);
			string opml = File.ReadAllText(Path.Combine(work, ".opml"));
			Assert.Contains("xmlUrl=\"world.atom\"", opml);
			Assert.Contains("xmlUrl=\"sportdesk.rss\"", opml);
		}

		[Fact]
		public void ErrorsDisablePublishAndSelectingARowHighlightsItsNode()
		{
			fMain main = OpenSolution("");
			fSolution solution = (fSolution)main.ActiveMdiChild;
			((Solution)solution.tvDirectory.Nodes[0].Tag).outputpath = null;
			bool publishEnabled = true;
			string first = null;
			System.Drawing.Color highlight = System.Drawing.Color.Empty;

			// The Tools toolbar's button; the rows are checked, then the dialog is cancelled.
			App.Answering(delegate { App.Click(main, "cmdToolsSolutionPublisher"); }, Safely(delegate(Form f)
			{
				ListView rows = App.Field<ListView>(f, "lvErrors");
				publishEnabled = App.FindButton(f, "Publish").Enabled;
				first = rows.Items[0].Text + "|" + rows.Items[0].ForeColor.Name;
				// Focusing and selecting the second row highlights its tree node in yellow while
				// the dialog is open; the highlight is gone after the dialog closes.
				rows.Focus();
				rows.Items[1].Focused = true;
				rows.Items[1].Selected = true;
				highlight = solution.tvDirectory.Nodes[0].Nodes[1].BackColor;
				App.FindButton(f, "Cancel").PerformClick();
			}));

			// With no output path, the first error row names that setting in red, and Publish
			// stays disabled.
			Assert.False(publishEnabled);
			Assert.Equal("Your Solution does not have an OutputPath setting.|Red", first);
			Assert.Equal(System.Drawing.Color.Yellow, highlight);
			Assert.NotEqual(System.Drawing.Color.Yellow, solution.tvDirectory.Nodes[0].Nodes[1].BackColor);
			// Cancelling publishes nothing.
			Assert.False(File.Exists(Path.Combine(work, "world.rss")));
		}

		/// <summary>
		/// Holds the first failure from any Safely answer; later ones are dropped, so the original
		/// cause is reported.
		/// </summary>
		Exception failed;

		/// <summary>
		/// An answer that always ends its dialog (even one left disabled), so a failing check
		/// cannot leave the test waiting on it; the failure is thrown again by Dispose.
		/// </summary>
		Action<Form> Safely(Action<Form> answer)
		{
			return delegate(Form f)
			{
				try
				{
					answer(f);
					// An answer that returns with its dialog still showing and no result set would
					// leave the caller waiting, so it is turned into a failure.
					if (f.Visible && f.DialogResult == DialogResult.None)
					{
						throw new InvalidOperationException("The dialog \"" + f.Text + "\" was left open.");
					}
				}
				catch (Exception ex)
				{
					failed = failed ?? ex;
					// Setting DialogResult on a modal form closes it, which ends the wait even
					// when its buttons are disabled.
					f.DialogResult = DialogResult.Cancel;
				}
			};
		}

		/// <summary>
		/// Writes an RSS 2 document with two items and opens it.
		/// </summary>
		fMain OpenFeed()
		{
			string file = Path.Combine(work, "tech.rss");
			// A single RSS 2 channel with two items, A and B.
			File.WriteAllText(file, "<rss version=\"2.0\"><channel><title>Tech</title><link>http://example.com/</link><description>Tech news</description>"
				+ Item("A") + Item("B") + "</channel></rss>");
			return App.Start(false, file);
		}

		static string Item(string title)
		{
			return "<item><title>" + title + "</title><link>http://example.com/" + title + "</link><description>About " + title
				+ "</description><guid>http://example.com/" + title + "</guid><pubDate>Wed, 01 May 2024 10:00:00 GMT</pubDate></item>";
		}

		/// <summary>
		/// Points at the local server with the test account and uploads into /pub as tech.rss.
		/// </summary>
		static FTPConfiguration Configuration(string title, int port)
		{
			FTPConfiguration config = new FTPConfiguration();
			config.Title = title;
			config.Server = "127.0.0.1";
			config.Port = port;
			config.Username = "user";
			config.Password = "pass";
			config.Path = "/pub";
			config.FileName = "tech.rss";
			return config;
		}

		static void ClickLink(Form f, string name)
		{
			LinkLabel link = App.Field<LinkLabel>(f, name);
			// Raises the label's click handler with its first link, as a click would.
			App.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
		}

		[Fact]
		public void FtpPublisherKeepsConfigurationsAndUploadsTheDocument()
		{
			server = new FtpServer();
			Directory.CreateDirectory(Path.Combine(server.Root, "pub"));
			fMain main = OpenFeed();
			string proposed = null;
			bool shown = false;
			int left = 0;

			// Adding proposes the open document's file name and shows the new configuration in the
			// grid.
			List<string> seen = App.Answering(delegate { App.Click(main, "cmdFTPPublisher"); }, Safely(delegate(Form f)
			{
				TreeView configs = App.Field<TreeView>(f, "tvConfigs");
				ClickLink(f, "llblAdd");
				FTPConfiguration config = (FTPConfiguration)configs.SelectedNode.Tag;
				proposed = config.FileName;
				shown = App.Field<PropertyGrid>(f, "pgConfig").SelectedObject == config;
				FTPConfiguration filled = Configuration("Work", server.Port);
				filled.EntryLimit = 1;
				// Replacing the node's Tag swaps in a configuration for the local server with an
				// entry limit of 1.
				configs.SelectedNode.Tag = filled;
				// A second configuration is added and then removed. Removing asks for
				// confirmation, answered "Yes", which leaves one node.
				ClickLink(f, "llblAdd");
				ClickLink(f, "llblRemove");
				left = configs.Nodes.Count;
				configs.SelectedNode = configs.Nodes[0];
				// Publishing uploads the open feed, trimmed to one item by the entry limit.
				App.FindButton(f, "Publish").PerformClick();
				App.FindButton(f, "Close").PerformClick();
			}), "Yes");

			Assert.Equal("tech.rss", proposed);
			Assert.True(shown);
			Assert.Equal(1, left);
			Assert.StartsWith("Remove FTP Configuration?", seen[1]);
			Assert.Equal(1, Count(Path.Combine(server.Root, "pub", "tech.rss"), "item"));
			// The upload leaves no copy in the transfers folder beside the executable.
			Assert.False(File.Exists(Path.Combine(App.ExeDir, "transfers", "tech.rss")));
			// After the stop, the kept configuration is found in settings.xml.
			App.Stop();
			Assert.Contains("<title>Work</title>", File.ReadAllText(Path.Combine(App.ExeDir, "settings.xml")));
		}

		[Fact]
		public void RetrieveOpensTheServerCopyAndPublishingItSendsTheEditBack()
		{
			server = new FtpServer();
			Directory.CreateDirectory(Path.Combine(server.Root, "pub"));
			// The server copy has a different title, Remote, and a single item.
			File.WriteAllText(Path.Combine(server.Root, "pub", "tech.rss"), "<rss version=\"2.0\"><channel><title>Remote</title><link>http://example.com/</link>"
				+ "<description>Tech news</description>" + Item("A") + "</channel></rss>");
			fMain main = App.Start();
			// An untitled configuration listed first must not be taken for the one the copy came from.
			fMain.settings.FTPConfigurations.Add(new FTPConfiguration());
			fMain.settings.FTPConfigurations.Add(Configuration("Work", server.Port));

			App.Answering(delegate { App.Click(main, "mnuToolsFTPPublisher"); }, Safely(delegate(Form f)
			{
				// Selects the second node, the Work configuration, past the untitled one.
				App.Field<TreeView>(f, "tvConfigs").SelectedNode = App.Field<TreeView>(f, "tvConfigs").Nodes[1];
				App.FindButton(f, "Retrieve").PerformClick();
			}));

			fRSS2 feed = (fRSS2)main.ActiveMdiChild;
			// The copy is opened from the receives folder under a name made from the file name and
			// the configuration's title.
			Assert.Equal(App.ExeDir + "\\receives\\tech.rss from Work", feed.FileName);
			RSS2Channel channel = (RSS2Channel)feed.tvDirectory.Nodes[0].Tag;
			Assert.Equal("Remote", channel.title);
			channel.title = "Edited";
			// Marks the edit unsaved, so that publishing has something to send back.
			feed.Dirty = true;

			// The configuration it came from is selected again. A failed upload keeps the edit
			// unsaved; after a good one the dialog closes.
			bool dirtyAfterFailure = false;
			List<string> seen = App.Answering(delegate { App.Click(main, "mnuToolsFTPPublisher"); }, Safely(delegate(Form f)
			{
				FTPConfiguration work = (FTPConfiguration)App.Field<TreeView>(f, "tvConfigs").SelectedNode.Tag;
				// The wrong password makes the first Publish fail with a transfer error, answered
				// by "OK".
				work.Password = "wrong";
				App.FindButton(f, "Publish").PerformClick();
				dirtyAfterFailure = feed.Dirty;
				work.Password = "pass";
				// The second Publish succeeds and clears Dirty. Because the dialog then closes, no
				// Close press follows.
				App.FindButton(f, "Publish").PerformClick();
			}), "OK");

			Assert.StartsWith("FTP Transfer Error", seen[1]);
			Assert.True(dirtyAfterFailure);
			Assert.Contains("<title>Edited</title>", File.ReadAllText(Path.Combine(server.Root, "pub", "tech.rss")));
			Assert.False(feed.Dirty);
		}

		[Fact]
		public void GlobalFtpOptionsReachUploadsAndRetrieves()
		{
			server = new FtpServer();
			Directory.CreateDirectory(Path.Combine(server.Root, "pub"));
			fMain main = OpenFeed();
			// Global options: active mode, binary type and 512-byte blocks, all expected on the
			// wire and on the FTP component.
			fMain.settings.FTPConfigurations.Add(Configuration("Work", server.Port));
			fMain.settings.FtpTransferType = FTPTransferType.Active;
			fMain.settings.FtpFileType = FTPFileType.Binary;
			fMain.settings.FtpBlockSize = 512;
			int blockSize = 0;

			App.Answering(delegate { App.Click(main, "mnuToolsFTPPublisher"); }, Safely(delegate(Form f)
			{
				App.Field<TreeView>(f, "tvConfigs").SelectedNode = App.Field<TreeView>(f, "tvConfigs").Nodes[0];
				App.FindButton(f, "Publish").PerformClick();
				App.FindButton(f, "Retrieve").PerformClick();
				// Reads the block size from the dialog's FTP component after both transfers.
				blockSize = App.Field<Dart.PowerTCP.Ftp.Ftp>(f, "ftp").BlockSize;
			}));

			// Binary keeps the document's own line ends; active mode opens data connections by PORT.
			Assert.Contains("\r\n", File.ReadAllText(Path.Combine(server.Root, "pub", "tech.rss")));
			// The binary retrieve brings back exactly the bytes the server holds.
			Assert.Equal(File.ReadAllBytes(Path.Combine(server.Root, "pub", "tech.rss")), File.ReadAllBytes(App.ExeDir + "/receives/tech.rss from Work"));
			string log = server.Log.ToString();
			Assert.Contains("<- PORT ", log);
			Assert.DoesNotContain("<- PASV", log);
			Assert.Contains("<- TYPE I", log);
			Assert.DoesNotContain("<- TYPE A", log);
			Assert.Equal(512, blockSize);

			// A server that accepts the connection but never answers fails after the set timeout.
			fMain.settings.FtpTimeout = 1000;
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			((FTPConfiguration)fMain.settings.FTPConfigurations[0]).Port = ((IPEndPoint)silent.LocalEndpoint).Port;
			// The open document is closed before the timed attempts.
			main.ActiveMdiChild.Close();
			Stopwatch watch = Stopwatch.StartNew();
			// The two "OK" answers close the upload error and the retrieve error in turn.
			List<string> seen = App.Answering(delegate { App.Click(main, "mnuToolsFTPPublisher"); }, Safely(delegate(Form f)
			{
				App.Field<TreeView>(f, "tvConfigs").SelectedNode = App.Field<TreeView>(f, "tvConfigs").Nodes[0];
				App.FindButton(f, "Publish").PerformClick();
				App.FindButton(f, "Retrieve").PerformClick();
				App.FindButton(f, "Close").PerformClick();
			}), "OK", "OK");
			silent.Stop();

			Assert.StartsWith("FTP Transfer Error", seen[1]);
			Assert.StartsWith("Transfer Error", seen[2]);
			// With a 1000 ms timeout, both failures together must finish within 10 seconds.
			Assert.True(watch.ElapsedMilliseconds < 10000);
		}

		/// <summary>
		/// What the property grid gives an editor: the object edited and the service that shows
		/// its dialog.
		/// </summary>
		class GridRow : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
		{
			object instance;

			public GridRow(object instance)
			{
				this.instance = instance;
			}

			public object Instance { get { return instance; } }
			public IContainer Container { get { return null; } }
			/// <summary>
			/// Returns null, so an editor reading this context gets the object but not the
			/// property.
			/// </summary>
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			public object GetService(Type type) { return type == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { }
			public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }

			/// <summary>
			/// Runs the editor of the named property, as its "..." does, and stores what it returns.
			/// </summary>
			public void Edit(string property)
			{
				// Looks up the property by name on the instance's own descriptors; the editor then
				// runs with this object as both context and service provider.
				PropertyDescriptor descriptor = TypeDescriptor.GetProperties(instance)[property];
				UITypeEditor editor = (UITypeEditor)descriptor.GetEditor(typeof(UITypeEditor));
				Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(this));
				descriptor.SetValue(instance, editor.EditValue(this, this, descriptor.GetValue(instance)));
			}
		}

		[Fact]
		public void FtpFolderPickerShowsTheRemoteTreeAndReturnsTheChosenFolder()
		{
			server = new FtpServer();
			Directory.CreateDirectory(Path.Combine(server.Root, "web", "news", "old"));
			Directory.CreateDirectory(Path.Combine(server.Root, "web", "blog"));
			Directory.CreateDirectory(Path.Combine(server.Root, "logs"));
			fMain main = OpenSolution("<publishviaftp/><ftpserver>127.0.0.1</ftpserver><ftpport>" + server.Port
				+ "</ftpport><ftpusername>user</ftpusername><ftppassword>pass</ftppassword>");
			Solution solution = (Solution)((fSolution)main.ActiveMdiChild).tvDirectory.Nodes[0].Tag;
			string tree = null;

			// The editor's static target is already the opened solution before the picker runs.
			Assert.Same(solution, FTPPathEditor.target);
			App.Answering(delegate { new GridRow(solution).Edit("FTPPath"); }, Safely(delegate(Form f)
			{
				TreeView dirs = App.Field<TreeView>(f, "tvDirs");
				// Nodes[0] is the server root, captioned with the host; the test takes web as the
				// root's second child and news as web's second child.
				TreeNode web = dirs.Nodes[0].Nodes[1];
				web.Expand();
				dirs.SelectedNode = web.Nodes[1];
				tree = dirs.Nodes[0].Text + ":" + Names(dirs.Nodes[0].Nodes) + "/web:" + Names(web.Nodes) + "/news:" + Names(web.Nodes[1].Nodes);
				App.FindButton(f, "OK").PerformClick();
			}));

			// OK returns the chosen folder's path from the server root.
			Assert.Equal("127.0.0.1:logs,web/web:blog,news/news:old", tree);
			Assert.Equal("/web/news", solution.FTPPath);
		}

		[Fact]
		public void FtpFolderPickerGivesPathsFromTheFolderTheServerStartsIn()
		{
			// Logins start in /web, whose subfolders are created under the server folder.
			server = new FtpServer("/web");
			Directory.CreateDirectory(Path.Combine(server.Root, "web", "news", "old"));
			Directory.CreateDirectory(Path.Combine(server.Root, "web", "blog"));
			fMain main = OpenSolution("<publishviaftp/><ftpserver>127.0.0.1</ftpserver><ftpport>" + server.Port
				+ "</ftpport><ftpusername>user</ftpusername><ftppassword>pass</ftppassword><ftppath>/web/news</ftppath>");
			Solution solution = (Solution)((fSolution)main.ActiveMdiChild).tvDirectory.Nodes[0].Tag;
			string tree = null;

			// The root stands for the starting folder; the stored folder is selected and OK keeps it.
			App.Answering(delegate { new GridRow(solution).Edit("FTPPath"); }, Safely(delegate(Form f)
			{
				TreeView dirs = App.Field<TreeView>(f, "tvDirs");
				tree = Names(dirs.Nodes[0].Nodes) + ":" + dirs.SelectedNode.Text;
				App.FindButton(f, "OK").PerformClick();
			}));
			Assert.Equal("blog,news:news", tree);
			Assert.Equal("/web/news", solution.FTPPath);

			// A stored folder outside the starting one opens at the root, which gives that folder.
			solution.FTPPath = "/pub";
			App.Answering(delegate { new GridRow(solution).Edit("FTPPath"); }, Safely(delegate(Form f)
			{
				TreeView dirs = App.Field<TreeView>(f, "tvDirs");
				tree = dirs.SelectedNode.Text;
				// Selecting a child and then the root makes OK return the starting folder with a
				// trailing slash, "/web/".
				dirs.SelectedNode = dirs.Nodes[0].Nodes[1];
				dirs.SelectedNode = dirs.Nodes[0];
				App.FindButton(f, "OK").PerformClick();
			}));
			Assert.Equal("127.0.0.1", tree);
			Assert.Equal("/web/", solution.FTPPath);
		}

		static string Names(TreeNodeCollection nodes)
		{
			List<string> names = new List<string>();
			foreach (TreeNode node in nodes)
			{
				names.Add(node.Text);
			}
			// Sorting makes the result independent of the order in which the server lists folders.
			names.Sort();
			return string.Join(",", names.ToArray());
		}

		[Fact]
		public void FtpFolderPickerReportsAServerThatDoesNotAnswer()
		{
			// Takes a free port and closes it again, so nothing listens there and the connection
			// is refused.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			FTPConfiguration config = Configuration("Work", ((IPEndPoint)closed.LocalEndpoint).Port);
			closed.Stop();
			fMain main = App.Start();
			fMain.settings.FTPConfigurations.Add(config);
			bool fits = false;

			// The configuration's Path row, in the FTP Publisher.
			List<string> seen = App.Answering(delegate { App.Click(main, "mnuToolsFTPPublisher"); }, Safely(delegate(Form f)
			{
				App.Field<TreeView>(f, "tvConfigs").SelectedNode = App.Field<TreeView>(f, "tvConfigs").Nodes[0];
				// The grid's inner view (where a row's "..." is drawn) fits inside the grid.
				Control view = App.Field<PropertyGrid>(f, "pgConfig").Controls[0].Controls[0];
				fits = view.Right <= view.Parent.Width;
				// The picker runs while the publisher is open, and its connection error is the
				// second dialog seen.
				new GridRow(App.Field<PropertyGrid>(f, "pgConfig").SelectedObject).Edit("Path");
				App.FindButton(f, "Close").PerformClick();
			}), "OK");

			// The message is compared exactly, and the path stays at /pub.
			Assert.Equal("FTP Error\nThe connection to the FTP server failed.\r\n\r\nPlease ensure your Server, Username, Password and Port properties contain valid information.", seen[1]);
			Assert.True(fits);
			Assert.Equal("/pub", config.Path);
		}

		[Fact]
		public void LocalFolderPickerReturnsTheChosenFolder()
		{
			fMain main = OpenSolution("");
			Solution solution = (Solution)((fSolution)main.ActiveMdiChild).tvDirectory.Nodes[0].Tag;
			// The folder that the picker's Personal node stands for, expected as the new output
			// path.
			string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			App.Answering(delegate { new GridRow(solution).Edit("OutputPath"); }, Safely(delegate(Form f)
			{
				// The framework's folder tree: Desktop, My Computer, Personal (the home folder).
				TreeView tree = Find<TreeView>(f);
				TreeNode computer = Child(tree.Nodes[0], "My Computer");
				computer.Expand();
				tree.SelectedNode = Child(computer, "Personal");
				App.FindButton(f, "OK").PerformClick();
			}));

			Assert.Equal(home, solution.OutputPath);
		}

		/// <summary>
		/// Returns null when no child has that text.
		/// </summary>
		static TreeNode Child(TreeNode parent, string text)
		{
			foreach (TreeNode node in parent.Nodes)
			{
				if (node.Text == text)
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Depth-first search: each child is tested before its own descendants, and the first match
		/// in control order wins; returns null if there is none.
		/// </summary>
		static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c as T ?? Find<T>(c);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// A pyftpdlib server on 127.0.0.1, a free port and a temp folder, user "user", password
		/// "pass", with write access; its log is kept. Given a login folder, sessions start there
		/// instead of at the root, and nothing is logged.
		/// </summary>
		class FtpServer : IDisposable
		{
			/// <summary>
			/// Unique per server, so each test's uploads land in their own folder.
			/// </summary>
			public string Root = Path.Combine(Path.GetTempPath(), "PublishingTests-ftp-" + Guid.NewGuid().ToString("N"));
			public int Port;
			public System.Text.StringBuilder Log = new System.Text.StringBuilder();
			Process process;

			public FtpServer() : this(null)
			{
			}

			public FtpServer(string login)
			{
				Directory.CreateDirectory(Root);
				// Binding to port 0 makes the system pick a free port, which is released for the
				// server to take.
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				// Without a login folder, the pyftpdlib command line serves Root for user and pass
				// with write access, and -D turns on debug logging to stderr. With one, an inline
				// script sets up the same user and moves each session's working folder there on
				// login; port, root and folder are passed as arguments.
				ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", login == null ? "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -d " + Root + " -u user -P pass -w -D"
					: "-c \"import sys;from pyftpdlib import authorizers,handlers,servers;a=authorizers.DummyAuthorizer();a.add_user('user','pass',sys.argv[2],perm='elradfmwMT');"
					+ "h=type('H',(handlers.FTPHandler,),{'authorizer':a,'on_login':lambda s,u:setattr(s.fs,'cwd',sys.argv[3])});"
					+ "servers.FTPServer(('127.0.0.1',int(sys.argv[1])),h).serve_forever()\" " + Port + " " + Root + " " + login);
				info.UseShellExecute = false;
				// stderr is read asynchronously into Log under a lock, because the handler runs on
				// another thread.
				info.RedirectStandardError = true;
				process = Process.Start(info);
				process.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (Log) Log.AppendLine(e.Data); };
				process.BeginErrorReadLine();
				// Polls the port every 100 ms until a connection succeeds. After 100 retries,
				// about 10 seconds, the last SocketException is rethrown.
				for (int i = 0; ; i++)
				{
					try
					{
						using (TcpClient c = new TcpClient("127.0.0.1", Port))
						{
							return;
						}
					}
					catch (SocketException)
					{
						if (i == 100)
						{
							throw;
						}
						Thread.Sleep(100);
					}
				}
			}

			public void Dispose()
			{
				// Waits for the killed process to exit before the folder is deleted.
				process.Kill();
				process.WaitForExit();
				Directory.Delete(Root, true);
			}
		}
	}
}
