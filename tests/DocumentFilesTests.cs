/*
 * Exercises opening documents from disk and over HTTP, the recent-file and recent-URL lists, and
 * the unsaved-changes prompts. Each test starts a fresh main window and stops it in finally, and
 * most also work in a temporary directory that is deleted afterwards. The round-trip test builds
 * one document of every kind, inserts every node kind and gives every writable grid row a value
 * through the helpers at the bottom. It then saves, reopens, and compares a text dump of every
 * node's grid before and after. The tree, grid and file-dialog helpers and the per-kind tables
 * come from DocumentTests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// Open, Open URL, the recent file lists and closing with unsaved changes.
	/// </summary>
	public class DocumentFilesTests
	{
		[Fact]
		public void OpenPicksTheEditorByRootElementAndReadsBackEveryValueSaved()
		{
			string dir = DocumentTests.TempDir();
			fMain main = App.Start();
			try
			{
				// With the validator prompt and date stamping off, saving raises no extra dialog
				// and changes no value that the before and after comparison reads.
				fMain.settings.AutoShowValidator = false;
				fMain.settings.DynamicDates = false;
				for (int i = 0; i < DocumentTests.Kinds.Length; i++)
				{
					App.Click(main, "mnuFileNew" + DocumentTests.Kinds[i]);
					Form f = main.ActiveMdiChild;
					AddEveryNodeKind(main, f);
					List<string> before = new List<string>();
					// Each node is selected first so that the grid shows its properties. Once a
					// title is typed, no placeholder beginning with [U, such as [Untitled Feed],
					// may remain.
					foreach (TreeNode n in Nodes(DocumentTests.Tree(f).Nodes))
					{
						DocumentTests.Tree(f).SelectedNode = n;
						FillEveryProperty(DocumentTests.Root(DocumentTests.Grid(f)), dir);
						Assert.DoesNotContain("[U", n.Text);
					}
					Assert.True(DocumentTests.Dirty(f));
					// before is taken after all the edits and before the save, so the comparison
					// covers exactly what Save As writes.
					before = Values(f);
					string file = Path.Combine(dir, "doc" + DocumentTests.Extensions[i]);
					App.Answering(() => App.Click(main, "mnuFileSaveAs"), DocumentTests.FileDialog(file));

					// buttonItem2 opens the file just saved. A new editor of the same type must
					// come back rather than the window that is still open.
					App.Answering(() => App.Click(main, "buttonItem2"), DocumentTests.FileDialog(file));
					Form g = main.ActiveMdiChild;
					Assert.NotSame(f, g);
					Assert.IsType(DocumentTests.Editors[i], g);
					Assert.Equal(before, Values(g));
				}
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void AtomTextKeepsItsAmpersandsAndAccentsThroughOpenAndSave()
		{
			string dir = DocumentTests.TempDir();
			fMain main = App.Start();
			try
			{
				string file = Path.Combine(dir, "in.atom");
				// The input holds an ampersand written as an entity and non-ASCII letters. The
				// test checks the decoded values in the tree and the model, and the re-escaped
				// text after saving.
				File.WriteAllText(file, "<feed version='0.3' xmlns='http://purl.org/atom/ns#'><title>Café Ünï</title><id>tag:a&amp;b</id>"
					+ "<author><name>Tom &amp; Jerry</name></author><entry><title>Crème</title><id>urn:1</id></entry></feed>");
				main.Open(file);
				fAtom atom = (fAtom)main.ActiveMdiChild;
				Assert.Equal("Café Ünï", atom.tvDirectory.Nodes[0].Text);
				Assert.Equal("Crème", atom.tvDirectory.Nodes[0].Nodes[0].Text);
				Assert.Equal("tag:a&b", ((AtomFeed)atom.tvDirectory.Nodes[0].Tag).id);

				string saved = Path.Combine(dir, "out.atom");
				Assert.True(atom.Save(saved));
				string xml = File.ReadAllText(saved);
				Assert.Contains("<title>Café Ünï</title>", xml);
				Assert.Contains("<title>Crème</title>", xml);
				Assert.Contains("<id>tag:a&amp;b</id>", xml);
				Assert.Contains("<name>Tom &amp; Jerry</name>", xml);
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void OpenOfAFileThatIsNoFeedTellsWhyAndOpensNothing()
		{
			string dir = DocumentTests.TempDir();
			fMain main = App.Start();
			try
			{
				// The three inputs are text that is not XML, an rss root with nothing inside, and
				// an opml root holding only an empty body. Each raises one dialog, answered OK.
				string[] files = { "plain text", "<rss version='2.0'/>", "<opml><body/></opml>" };
				List<string> seen = new List<string>();
				for (int i = 0; i < files.Length; i++)
				{
					string file = Path.Combine(dir, "bad" + i + ".xml");
					File.WriteAllText(file, files[i]);
					seen.AddRange(App.Answering(() => main.Open(file), "OK"));
				}
				// Each bad input gets its own message, and none opens a window or adds an entry to
				// the recent lists.
				Assert.StartsWith("Invalid Format\nThe file's format was not understood.", seen[0]);
				Assert.StartsWith("Opening Failed", seen[1]);
				Assert.StartsWith("Invalid Format\nThe file indicated it was OPML but was not valid.", seen[2]);
				Assert.Empty(main.MdiChildren);
				Assert.Empty(fMain.settings.RecentFeeds);
				Assert.Empty(fMain.settings.RecentDirectories);
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void OpenURLOpensAFeedServedOverHttpAndRemembersTheAddress()
		{
			// Port 0 lets the system pick a free loopback port. The listener is stopped at once so
			// that HttpListener can take the same port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/feed.rss";
			free.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add(url.Substring(0, url.LastIndexOf('/') + 1));
			server.Start();
			// Every request, whatever its path, gets the same small RSS 2 document. The loop ends
			// when server.Close in finally makes GetContext throw, and the empty catch absorbs
			// that exception.
			Thread serving = new Thread(delegate()
			{
				byte[] feed = System.Text.Encoding.UTF8.GetBytes("<rss version='2.0'><channel><title>Served</title><item><title>One</title></item></channel></rss>");
				try
				{
					while (true)
					{
						HttpListenerContext request = server.GetContext();
						request.Response.OutputStream.Write(feed, 0, feed.Length);
						request.Response.Close();
					}
				}
				catch (Exception)
				{
				}
			});
			// A background thread does not keep the test process alive if the loop never ends.
			serving.IsBackground = true;
			serving.Start();
			fMain main = App.Start();
			try
			{
				// Seeding one earlier address lets the test check that the dialog shows past URLs
				// and that the new URL goes to the front.
				fMain.settings.OpenURLMRI.Add("http://127.0.0.1:9/earlier.rss");
				List<string> seen = App.Answering(() => App.Click(main, "cmdOpenURL"), (Action<Form>)(d =>
				{
					((fOpenURL)d).cmbURL.Text = url;
					App.FindButton(d, "Open").PerformClick();
				}));
				Assert.Contains("http://127.0.0.1:9/earlier.rss", seen[0]);
				fRSS2 rss = Assert.IsType<fRSS2>(main.ActiveMdiChild);
				// The window title is the kind's prefix followed by the URL it was loaded from.
				Assert.Equal("RSS 2: " + url, rss.Text);
				Assert.Equal("Served", rss.tvDirectory.Nodes[0].Text);
				Assert.Equal("One", rss.tvDirectory.Nodes[0].Nodes[0].Text);
				Assert.Equal(new object[] { url, "http://127.0.0.1:9/earlier.rss" }, fMain.settings.OpenURLMRI.ToArray());
			}
			finally
			{
				App.Stop();
				server.Close();
			}
		}

		[Fact]
		public void RecentListsPutTheLatestFirstHoldTenAndReopenAfterARestart()
		{
			string dir = DocumentTests.TempDir();
			fMain main = App.Start();
			try
			{
				fMain.settings.AutoShowValidator = false;
				// There is one file per kind, in Kinds order: 0 solution, 1 Atom, 2 RSS 1, 3 RSS
				// 2, 4 OPML.
				string[] files = new string[DocumentTests.Kinds.Length];
				for (int i = 0; i < files.Length; i++)
				{
					App.Click(main, "mnuFileNew" + DocumentTests.Kinds[i]);
					files[i] = Path.Combine(dir, "doc" + DocumentTests.Extensions[i]);
					App.Answering(() => App.Click(main, "mnuFileSaveAs"), DocumentTests.FileDialog(files[i]));
				}
				// Feed files go to RecentFeeds latest first (RSS 2, RSS 1, Atom), the OPML file to
				// RecentDirectories, and the solution to RecentSolutions.
				Assert.Equal(new object[] { files[3], files[2], files[1] }, fMain.settings.RecentFeeds.ToArray());
				Assert.Equal(new object[] { files[4] }, fMain.settings.RecentDirectories.ToArray());
				Assert.Equal(new object[] { files[0] }, fMain.settings.RecentSolutions.ToArray());
				// Worked trace: the twelve adds leave gone11 down to gone2 as the ten kept
				// entries. Opening files[1] then puts it first and drops gone2, so files[2] is
				// already gone.
				for (int i = 0; i < 12; i++)
				{
					main.AddRecentFeed(Path.Combine(dir, "gone" + i + ".rss"));
				}
				main.Open(files[1]);
				Assert.Equal(10, fMain.settings.RecentFeeds.Count);
				Assert.Equal(files[1], fMain.settings.RecentFeeds[0]);
				Assert.DoesNotContain(files[2], fMain.settings.RecentFeeds.ToArray());

				App.Stop();
				// After the restart, the menus are filled from the saved settings. Activating the
				// first item of each list reopens files[1], files[4] and files[0], in that order.
				main = App.Start(true);
				foreach (string list in new string[] { "mnuFileRecentFeeds", "mnuFileRecentDirectories", "mnuFileRecentSolutions" })
				{
					IList items = App.Field<TD.SandBar.MenuButtonItem>(main, list).MenuItems;
					App.Raise(items[0], "Activate", EventArgs.Empty);
				}
				Assert.Equal(new string[] { files[1], files[4], files[0] }, Array.ConvertAll(main.MdiChildren, DocumentTests.FileName));
				// The recent feeds menu shows all ten entries that survived the restart.
				Assert.Equal(10, App.Field<TD.SandBar.MenuButtonItem>(main, "mnuFileRecentFeeds").MenuItems.Count);
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ClosingAChangedDocumentAsksAndYesSavesThatDocumentEvenWhenAnotherIsActive()
		{
			string dir = DocumentTests.TempDir();
			fMain main = App.Start();
			try
			{
				fMain.settings.AutoShowValidator = false;
				string rssFile = Path.Combine(dir, "a.rss");
				string opmlFile = Path.Combine(dir, "b.opml");
				App.Click(main, "mnuFileNewRSS2");
				Form rss = main.ActiveMdiChild;
				App.Answering(() => App.Click(main, "mnuFileSaveAs"), DocumentTests.FileDialog(rssFile));
				App.Click(main, "mnuFileNewOPML");
				Form opml = main.ActiveMdiChild;
				App.Answering(() => App.Click(main, "mnuFileSaveAs"), DocumentTests.FileDialog(opmlFile));
				// The OPML file gets an unwanted title and the RSS file a wanted one. The OPML
				// window ends up active, so the later Yes must save the RSS document itself rather
				// than the active window.
				DocumentTests.Type(DocumentTests.Item(DocumentTests.Grid(opml), "Title"), "Unwanted");
				rss.Activate();
				DocumentTests.Type(DocumentTests.Item(DocumentTests.Grid(rss), "Title"), "Wanted");
				opml.Activate();

				// Close All: Cancel keeps the feed open, No closes the directory unsaved.
				List<string> seen = App.Answering(() => App.Click(main, "mnuFileCloseAll"), "Cancel", "No");
				// The RSS 2 prompt comes first and Cancel keeps its window open. No then closes
				// the OPML window without writing its edit to disk.
				Assert.Equal(2, seen.Count);
				Assert.StartsWith("Save Changes?\nYou've changed RSS 2: a.rss since", seen[0]);
				Assert.Equal(new Form[] { rss }, main.MdiChildren);
				Assert.DoesNotContain("Unwanted", File.ReadAllText(opmlFile));

				// Exit with another document active: Yes saves the feed itself.
				main.Open(opmlFile);
				App.Answering(() => App.Click(main, "mnuFileExit"), "Yes");
				Assert.True(main.IsDisposed);
				Assert.Contains("<title>Wanted</title>", File.ReadAllText(rssFile));
				Assert.DoesNotContain("Wanted", File.ReadAllText(opmlFile));
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		/// <summary>
		/// Clicks the Insert commands that give a new document one node of each kind for the round
		/// trip. Some clicks place children under the node made just before, as with a solution's
		/// entry inside the new channel.
		/// </summary>
		static void AddEveryNodeKind(fMain main, Form f)
		{
			string[] clicks;
			if (f is fSolution)
				clicks = new string[] { "mnuInsertNewChannel", "mnuInsertNewEntry" };
			else if (f is fAtom)
				clicks = new string[] { "mnuInsertNewContributor", "mnuInsertNewLink", "mnuInsertNewEntry", "mnuInsertNewContent", "mnuInsertNewContributor", "mnuInsertNewLink" };
			else if (f is fRSS2)
				clicks = new string[] { "mnuInsertNewCategory", "mnuInsertNewEntry", "mnuInsertNewCategory", "mnuInsertNewEnclosure" };
			else
				clicks = new string[] { "mnuInsertNewEntry", "mnuInsertNewEntry" };
			foreach (string click in clicks)
			{
				// Each click is answered OK, so a message box raised by an insert does not stall
				// the test.
				App.Answering(() => App.Click(main, click), "OK");
			}
		}

		/// <summary>Types a value of its kind into every row of the grid.</summary>
		static void FillEveryProperty(GridItem parent, string dir)
		{
			// The walk is depth-first: sub-rows are visited before their parent row is considered
			// for a value.
			foreach (GridItem item in parent.GridItems)
			{
				FillEveryProperty(item, dir);
				if (item.GridItemType != GridItemType.Property || item.PropertyDescriptor.IsReadOnly)
				{
					continue;
				}
				Type type = item.PropertyDescriptor.PropertyType;
				// Expandable rows are only walked into, so their sub-rows get the values. The one
				// exception is a content construct, which also gets a text value typed into its
				// own row.
				if (item.Expandable && type != typeof(AtomContentConstruct))
				{
					continue;
				}
				// The default value is the label with a v- prefix, for example v-Title.
				string value = "v-" + item.Label;
				ICollection accepted = (ICollection)item.GetType().GetProperty("AcceptedValues").GetValue(item, null);
				// Drop-down strings take the third listed value, so such lists need at least three
				// entries. Booleans are flipped so the saved value differs from the one shown.
				if (type == typeof(string) && accepted != null)
					value = (string)new ArrayList(accepted)[2];
				else if (type == typeof(bool))
					value = ((bool)item.Value) ? "False" : "True";
				else if (type == typeof(int))
					value = "7";
				else if (type == typeof(DateTime))
					value = new DateTime(2004, 3, 5, 14, 30, 15).ToString();
				else if (item.Label == "OutputPath")
					value = dir;
				DocumentTests.Type(item, value);
			}
		}

		/// <summary>Every node's path and every row of its grid, as text.</summary>
		static List<string> Values(Form f)
		{
			List<string> values = new List<string>();
			foreach (TreeNode n in Nodes(DocumentTests.Tree(f).Nodes))
			{
				DocumentTests.Tree(f).SelectedNode = n;
				// Selecting each node first makes the grid show that node's rows before they are
				// read.
				AddValues(DocumentTests.Root(DocumentTests.Grid(f)), n.FullPath + ": ", values);
			}
			return values;
		}

		static void AddValues(GridItem parent, string path, List<string> values)
		{
			foreach (GridItem item in parent.GridItems)
			{
				if (item.GridItemType == GridItemType.Property)
				{
					// Each line has the form node path: label = shown text. Rows under a property
					// carry that property's label as a prefix, for example "Feed: Tagline.Mode =
					// Base 64"; category rows add nothing to the path.
					values.Add(path + item.Label + " = " + item.GetType().GetProperty("ValueText").GetValue(item, null));
				}
				AddValues(item, path + (item.GridItemType == GridItemType.Property ? item.Label + "." : ""), values);
			}
		}

		/// <summary>
		/// Pre-order walk of the whole tree, parents before children, so two editors with the same
		/// tree yield their values in the same order.
		/// </summary>
		static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode child in Nodes(n.Nodes))
				{
					yield return child;
				}
			}
		}
	}
}
