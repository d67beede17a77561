/*
 * Tests that drive the main window the way a user would: menus, toolbar buttons, context menus,
 * keystrokes and simulated drag events. The feed documents come from XML written to temp files,
 * and each test checks the resulting tree nodes, their Tag objects and each document's Dirty flag.
 * Every test runs inside With, or in the last test a matching start and stop, so the application
 * is started fresh and stopped even after a failed assertion. Open loads a document through
 * fMain.Open, and Select makes a document active with a node focused in its tree, because the edit
 * commands act on the active document's focused control. The static fMain.clipnode carries the cut
 * or copied node between commands and documents, and some tests set it directly to stage pastes
 * that should be refused. App.Answering collects the text of the message boxes shown while it runs
 * and answers them with the given button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// Cut, copy, paste and delete of tree nodes through fMain.clipnode, drag and drop between
	/// the trees, and the OPML tree's own context menu items.
	/// </summary>
	public class ClipboardTests
	{
		/// <summary>
		/// An RSS 1.0 feed with one channel and one item whose description holds escaped HTML, plus
		/// Dublin Core date, creator and subject; the translation test checks that these fields
		/// reach RSS 2. It is internal so other test classes can reuse it.
		/// </summary>
		internal const string Rss1 = "<rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#' xmlns='http://purl.org/rss/1.0/' xmlns:dc='http://purl.org/dc/elements/1.1/'>"
			+ "<channel rdf:about='http://one.example/'><title>One</title><link>http://one.example/</link><description>first</description></channel>"
			+ "<item rdf:about='http://one.example/a'><title>Apple</title><link>http://one.example/a</link><description>A &lt;b&gt;body&lt;/b&gt;</description>"
			+ "<dc:date>2004-03-05T14:30:15Z</dc:date><dc:creator>Ann</dc:creator><dc:subject>fruit</dc:subject></item></rdf:RDF>";
		/// <summary>
		/// An RSS 2 feed with two items. Beta has a pubDate, guid, category and enclosure, so it
		/// gets two child nodes. Gamma has none, so pasted parts land in it at known indexes.
		/// </summary>
		internal const string Rss2 = "<rss version='2.0'><channel><title>Two</title><link>http://two.example/</link><description>second</description>"
			+ "<item><title>Beta</title><link>http://two.example/b</link><description>B body</description>"
			+ "<pubDate>Sat, 07 Sep 2002 09:00:00 GMT</pubDate><guid>urn:b</guid><category>news</category>"
			+ "<enclosure url='http://two.example/b.mp3' length='10' type='audio/mpeg'/></item>"
			+ "<item><title>Gamma</title><link>http://two.example/g</link><description>G body</description></item></channel></rss>";
		/// <summary>
		/// An Atom 0.3 feed with one entry, Delta, which has three child nodes in the tree; the
		/// part-copy loop and the count checks rely on that number.
		/// </summary>
		internal const string Atom = "<feed version='0.3' xmlns='http://purl.org/atom/ns#'><title>Three</title><link rel='alternate' type='text/html' href='http://three.example/'/>"
			+ "<modified>2004-01-01T00:00:00Z</modified>"
			+ "<entry><title>Delta</title><link rel='alternate' type='text/html' href='http://three.example/d'/><id>urn:d</id>"
			+ "<modified>2004-02-02T10:00:00Z</modified><issued>2004-02-02T10:00:00Z</issued><author><name>Dan</name></author>"
			+ "<contributor><name>Cy</name></contributor><link rel='related' type='text/html' href='http://three.example/r' title='Rel'/>"
			+ "<content type='text/html' mode='escaped'>D &lt;i&gt;body&lt;/i&gt;</content></entry></feed>";
		/// <summary>
		/// An OPML folder holding Zed, Beta and Alpha in reverse alphabetical order. Only Zed has
		/// an xmlUrl, filled in from {0} by string.Format, and only Alpha has an htmlUrl. Tests
		/// that never open the feed pass "x".
		/// </summary>
		const string Opml = "<opml version='1.0'><head><title>Dir</title></head><body><outline text='Folder'>"
			+ "<outline text='Zed' type='rss' version='RSS2' xmlUrl='{0}'/><outline text='Beta'/><outline text='Alpha' htmlUrl='http://html.example/alpha'/>"
			+ "</outline></body></opml>";

		internal static string Temp(string name, string text)
		{
			// The fixed prefix keeps these files apart from others in the temp directory. Reusing
			// a name such as "two.xml" overwrites the file, so every test starts from the
			// constant's text.
			string path = Path.Combine(Path.GetTempPath(), "ClipboardTests-" + name);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>Runs act on a freshly started main window and closes everything after.</summary>
		internal static void With(Action<fMain> act)
		{
			App.Start();
			try
			{
				// Reads the window that App.Start has just set up.
				act(fMain.wnd);
			}
			finally
			{
				// In finally, so the windows are closed even when an assertion throws, and the
				// next test starts clean.
				App.Stop();
			}
		}

		/// <summary>Opens a document through the main window, as File > Open does.</summary>
		internal static T Open<T>(fMain main, string name, string xml) where T : Form
		{
			main.Open(Temp(name, xml));
			// Pumps messages so the new MDI child is active before it is read. The cast throws if
			// the file opened as another kind of form.
			Application.DoEvents();
			return (T)main.ActiveMdiChild;
		}

		/// <summary>Makes doc the active document with its tree focused on node.</summary>
		static void Select(Form doc, TreeNode node)
		{
			doc.Activate();
			// Setting the tree as the active control matters: commands given outside a tree are
			// sent to the focused control as keystrokes instead.
			doc.ActiveControl = node.TreeView;
			node.TreeView.SelectedNode = node;
			Application.DoEvents();
		}

		/// <summary>
		/// Drags node over target (a node, or empty space when null) as WinForms raises it:
		/// DragEnter and DragOver, then DragDrop if DragOver allowed an effect and drop is set.
		/// </summary>
		static DragDropEffects Drag(TreeView tree, TreeNode node, TreeNode target, bool ctrl, bool drop = true)
		{
			// Aims 4 pixels inside the target node's top-left corner. With a null target it aims
			// near the bottom-left of the client area, below the nodes.
			Point p = target == null ? new Point(4, tree.ClientSize.Height - 4) : new Point(target.Bounds.X + 4, target.Bounds.Y + 4);
			p = tree.PointToScreen(p);
			// The key state uses WinForms' flags: 1 is the left mouse button and 8 the Ctrl key,
			// so 9 means a left-button drag with Ctrl held. Move and Copy are both allowed, and
			// the effect starts as None.
			DragEventArgs e = new DragEventArgs(new DataObject(node), ctrl ? 9 : 1, p.X, p.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None);
			App.Call(tree, "OnDragEnter", e);
			// The same event args object goes to every handler, so the effect DragOver sets
			// decides whether the drop runs.
			App.Call(tree, "OnDragOver", e);
			// When drop is false, a test can check a refusal without running a drop.
			if (e.Effect != DragDropEffects.None && drop)
			{
				App.Call(tree, "OnDragDrop", e);
			}
			return e.Effect;
		}

		internal static string Text(AtomContentConstruct c)
		{
			// Decodes the content bytes as ASCII, so any non-ASCII byte would come back as '?'.
			return Encoding.ASCII.GetString(c.content);
		}

		[Fact]
		public void CutAndPasteMoveAnEntryAndMarkTheDocumentChanged()
		{
			With(delegate(fMain main)
			{
				fRSS2 doc = Open<fRSS2>(main, "cut.xml", Rss2);
				TreeNode channel = doc.tvDirectory.Nodes[0];
				TreeNode gamma = channel.Nodes[1];
				Select(doc, gamma);
				App.Click(main, "mnuEditCut");
				// A cut keeps the very node on the clipboard and takes it out of the tree, leaving
				// Beta alone.
				Assert.Same(gamma, fMain.clipnode);
				Assert.Equal(1, channel.Nodes.Count);
				Assert.True(doc.Dirty);

				// Cleared so the later check shows that pasting, not the cut, sets Dirty.
				doc.Dirty = false;
				Select(doc, channel);
				App.Click(main, "cmdPaste");
				// Pasting twice, once from the toolbar and once from the menu, with the channel
				// selected adds two copies after Beta, and the last one becomes selected.
				App.Click(main, "mnuEditPaste");
				Assert.Equal(new string[] { "Beta", "Gamma", "Gamma" }, new string[] { channel.Nodes[0].Text, channel.Nodes[1].Text, channel.Nodes[2].Text });
				Assert.Same(channel.Nodes[2], doc.tvDirectory.SelectedNode);
				// Even the first paste of a cut node builds a new Tag instead of reinserting the
				// original.
				Assert.NotSame(gamma.Tag, channel.Nodes[1].Tag);
				Assert.NotSame(channel.Nodes[1].Tag, channel.Nodes[2].Tag);
				Assert.Equal("http://two.example/g", ((RSS2Item)channel.Nodes[2].Tag).link);
				Assert.True(doc.Dirty);
			});
		}

		[Fact]
		public void ItemsPastedIntoAnotherFeedKindAreTranslated()
		{
			With(delegate(fMain main)
			{
				fRSS1 one = Open<fRSS1>(main, "one.rdf", Rss1);
				fRSS2 two = Open<fRSS2>(main, "two.xml", Rss2);
				fAtom three = Open<fAtom>(main, "three.xml", Atom);

				// RSS 1 into RSS 2, through the trees' context menus (RSS 1 shares the OPML one).
				Select(one, one.tvDirectory.Nodes[0].Nodes[0]);
				App.Click(main, "cmOPMLCopy");
				Select(two, two.tvDirectory.Nodes[0]);
				App.Click(main, "cmRSS2Paste");
				TreeNode pasted = two.tvDirectory.SelectedNode;
				RSS2Item item = (RSS2Item)pasted.Tag;
				Assert.Equal("Apple", item.title);
				Assert.Equal("http://one.example/a", item.link);
				Assert.Equal("A <b>body</b>", item.description);
				// Both dates are parsed to DateTime, because RSS 2 keeps RFC 822 text while RSS 1
				// kept W3C text.
				Assert.Equal(SpecW3CDateTime.GetDateTime("2004-03-05T14:30:15Z"), SpecRFC822.GetDateTime(item.pubDate));
				// With no guid in the source, the pasted item takes the link as its guid.
				Assert.Equal("http://one.example/a", item.guid);
				// The dc:subject becomes a category child node.
				Assert.Equal("fruit", ((RSS2Category)pasted.Nodes[0].Tag).name);

				// RSS 2 into Atom, with Ctrl+C and Ctrl+V in the trees.
				Select(two, two.tvDirectory.Nodes[0].Nodes[0]);
				DocumentTests.Key(two.tvDirectory, Keys.Control | Keys.C);
				Select(three, three.tvDirectory.Nodes[0]);
				DocumentTests.Key(three.tvDirectory, Keys.Control | Keys.V);
				pasted = three.tvDirectory.SelectedNode;
				AtomEntry entry = (AtomEntry)pasted.Tag;
				Assert.Equal("Beta", Text(entry.title));
				Assert.Equal("http://two.example/b", entry.link);
				Assert.Equal("urn:b", entry.id);
				// The Atom issued date comes from the RSS 2 pubDate.
				Assert.Equal(SpecRFC822.GetDateTime("Sat, 07 Sep 2002 09:00:00 GMT"), SpecW3CDateTime.GetDateTime(entry.issued));
				// The RSS 2 description becomes the entry's content child node.
				Assert.Equal("B body", Text((AtomContentConstruct)pasted.Nodes[0].Tag));

				// Atom into RSS 1, through the Standard toolbar.
				Select(three, three.tvDirectory.Nodes[0].Nodes[0]);
				App.Click(main, "cmdCopy");
				Select(one, one.tvDirectory.Nodes[0]);
				App.Click(main, "cmdPaste");
				RSS1Item rss1 = (RSS1Item)one.tvDirectory.SelectedNode.Tag;
				Assert.Equal("Delta", rss1.title);
				// The Atom id becomes the RSS 1 about value.
				Assert.Equal("urn:d", rss1.about);
				Assert.Equal("http://three.example/d", rss1.link);
				Assert.Equal("D <i>body</i>", rss1.description);
				Assert.Equal("Dan", rss1.creator);
				// The date is kept as W3C text in the RSS 1 item.
				Assert.Equal("2004-02-02T10:00:00Z", rss1.date);
				// Each target was changed once by a paste, so all three are dirty.
				Assert.True(one.Dirty && two.Dirty && three.Dirty);
			});
		}

		[Fact]
		public void CategoriesEnclosuresAndAtomPartsPasteWithinTheirOwnKindOnly()
		{
			With(delegate(fMain main)
			{
				fRSS2 two = Open<fRSS2>(main, "two.xml", Rss2);
				fAtom three = Open<fAtom>(main, "three.xml", Atom);
				TreeNode beta = two.tvDirectory.Nodes[0].Nodes[0];
				TreeNode gamma = two.tvDirectory.Nodes[0].Nodes[1];
				// Gamma starts with no children, so the copy of Beta's part i lands at index i of
				// Gamma and can be compared by index.
				for (int i = 0; i < 2; i++)
				{
					Select(two, beta.Nodes[i]);
					App.Click(main, "mnuEditCopy");
					Select(two, gamma);
					App.Click(main, "mnuEditPaste");
					Assert.Equal(beta.Nodes[i].Tag.GetType(), gamma.Nodes[i].Tag.GetType());
					Assert.NotSame(beta.Nodes[i].Tag, gamma.Nodes[i].Tag);
				}

				TreeNode delta = three.tvDirectory.Nodes[0].Nodes[0];
				// Each copy is appended after Delta's parts, while indexes 0 to 2 keep the
				// originals, so three rounds give 3 + 3 = 6 nodes.
				for (int i = 0; i < 3; i++)
				{
					Select(three, delta.Nodes[i]);
					App.Click(main, "cmAtomCopy");
					Select(three, delta);
					App.Click(main, "cmAtomPaste");
					TreeNode copy = delta.Nodes[delta.Nodes.Count - 1];
					Assert.Equal(delta.Nodes[i].Tag.GetType(), copy.Tag.GetType());
					Assert.NotSame(delta.Nodes[i].Tag, copy.Tag);
				}
				Assert.Equal(6, delta.Nodes.Count);

				// Staged directly: the Atom document is still active, so an RSS 2 part is refused
				// there, and then an Atom part is refused in RSS 2.
				fMain.clipnode = beta.Nodes[0];
				List<string> seen = App.Answering(delegate { App.Click(main, "mnuEditPaste"); }, "OK");
				fMain.clipnode = delta.Nodes[0];
				Select(two, gamma);
				seen.AddRange(App.Answering(delegate { App.Click(main, "mnuEditPaste"); }, "OK"));
				Assert.Equal(2, seen.Count);
				Assert.All(seen, s => Assert.Contains("cannot be placed in this document", s));
				// Both refused pastes left the counts as they were.
				Assert.Equal(6, delta.Nodes.Count);
				Assert.Equal(2, gamma.Nodes.Count);
			});
		}

		[Fact]
		public void OutlinesAndSolutionNodesPasteOnlyIntoTheirOwnKind()
		{
			With(delegate(fMain main)
			{
				fOPML dir = Open<fOPML>(main, "dir.opml", string.Format(Opml, "x"));
				TreeNode folder = dir.tvDirectory.Nodes[0].Nodes[0];
				Select(dir, folder);
				App.Click(main, "cmOPMLCopy");
				// With the folder selected, the copy lands beside it as the root's second child
				// and carries deep copies of the folder's three outlines.
				App.Click(main, "cmOPMLPaste");
				TreeNode copy = dir.tvDirectory.Nodes[0].Nodes[1];
				Assert.Equal(3, copy.Nodes.Count);
				Assert.NotSame(folder.Tag, copy.Tag);
				Assert.NotSame(folder.Nodes[2].Tag, copy.Nodes[2].Tag);
				Assert.True(dir.Dirty);

				main.NewSolution();
				fSolution sol = (fSolution)main.ActiveMdiChild;
				sol.InsertNewChannel();
				sol.InsertNewEntry();
				TreeNode channel = sol.tvDirectory.Nodes[0].Nodes[0];
				Select(sol, channel);
				App.Click(main, "cmSolutionCopy");
				App.Click(main, "cmSolutionPaste");
				TreeNode second = sol.tvDirectory.Nodes[0].Nodes[1];
				// A pasted solution channel and its entry get new guids.
				Assert.NotEqual(((Channel)channel.Tag).guid, ((Channel)second.Tag).guid);
				Assert.NotEqual(((Entry)channel.Nodes[0].Tag).guid, ((Entry)second.Nodes[0].Tag).guid);

				Select(sol, channel.Nodes[0]);
				App.Click(main, "mnuEditCopy");
				Select(sol, sol.tvDirectory.Nodes[0]);
				// An entry pasted onto the solution root is refused with its own message.
				List<string> seen = App.Answering(delegate { App.Click(main, "mnuEditPaste"); }, "OK");
				// A Solution channel and an outline each refused by another kind of document.
				fMain.clipnode = channel;
				Select(dir, folder);
				seen.AddRange(App.Answering(delegate { App.Click(main, "mnuEditPaste"); }, "OK"));
				fRSS2 two = Open<fRSS2>(main, "two.xml", Rss2);
				fMain.clipnode = folder;
				Select(two, two.tvDirectory.Nodes[0]);
				seen.AddRange(App.Answering(delegate { App.Click(main, "mnuEditPaste"); }, "OK"));
				Assert.Equal(3, seen.Count);
				Assert.Contains("Entries can only be placed within channels", seen[0]);
				Assert.Contains("cannot be placed in this document", seen[1]);
				Assert.Contains("cannot be placed in this document", seen[2]);
				// The OPML root still holds only the folder and its copy, and the RSS 2 channel
				// still holds its two items.
				Assert.Equal(2, dir.tvDirectory.Nodes[0].Nodes.Count);
				Assert.Equal(2, two.tvDirectory.Nodes[0].Nodes.Count);
			});
		}

		[Fact]
		public void RootIsRefusedDeleteAsksFirstAndTextBoxesGetTheKeys()
		{
			With(delegate(fMain main)
			{
				// Runs before any document is open.
				List<string> seen = App.Answering(delegate { App.Click(main, "mnuEditCut"); }, "OK");
				fRSS2 doc = Open<fRSS2>(main, "two.xml", Rss2);
				TreeNode channel = doc.tvDirectory.Nodes[0];
				Select(doc, channel);
				seen.AddRange(App.Answering(delegate { App.Click(main, "cmdCut"); }, "OK"));
				// The root is refused both from the toolbar and by Ctrl+C, and the clipboard stays
				// empty.
				seen.AddRange(App.Answering(delegate { DocumentTests.Key(channel.TreeView, Keys.Control | Keys.C); }, "OK"));
				Assert.Equal(3, seen.Count);
				Assert.Contains("there must be an active document", seen[0]);
				Assert.Contains("cannot cut or copy the root item", seen[1]);
				Assert.Contains("cannot cut or copy the root item", seen[2]);
				Assert.Null(fMain.clipnode);
				Assert.Same(channel, doc.tvDirectory.Nodes[0]);

				TreeNode gamma = channel.Nodes[1];
				Select(doc, gamma);
				// Delete asks first. Answering "No" leaves the node in place and the document
				// clean.
				seen = App.Answering(delegate { DocumentTests.Key(gamma.TreeView, Keys.Delete); }, "No");
				Assert.Contains("Are you sure you want to remove \"Gamma\"?", seen[0]);
				Assert.Same(channel, gamma.Parent);
				Assert.False(doc.Dirty);
				App.Answering(delegate { App.Click(main, "cmdDelete"); }, "Yes");
				Assert.Null(gamma.Parent);
				Assert.True(doc.Dirty);

				// Outside a tree the commands go to the focused control as keystrokes.
				fMain.clipnode = channel.Nodes[0];
				TextBox box = new TextBox();
				box.Text = "some words";
				doc.Controls.Add(box);
				box.BringToFront();
				box.Focus();
				App.Click(main, "mnuEditCopy");
				App.Click(main, "mnuEditSelectAll");
				// The keystrokes are handled later, so messages are pumped for about 10 × 20 = 200
				// ms before the selection is checked.
				for (int i = 0; i < 10; i++)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.Null(fMain.clipnode);
				Assert.Equal(box.Text.Length, box.SelectionLength);
			});
		}

		[Fact]
		public void DraggingMovesWithinATreeAndCtrlCopiesIntoOtherTrees()
		{
			With(delegate(fMain main)
			{
				fRSS1 one = Open<fRSS1>(main, "one.rdf", Rss1);
				fRSS2 two = Open<fRSS2>(main, "two.xml", Rss2);
				fAtom three = Open<fAtom>(main, "three.xml", Atom);
				fOPML dir = Open<fOPML>(main, "dir.opml", string.Format(Opml, "x"));
				main.NewSolution();
				fSolution sol = (fSolution)main.ActiveMdiChild;
				sol.InsertNewChannel();
				foreach (Form f in new Form[] { one, two, three, dir, sol })
				{
					// The tree is read by field name so every form type can be checked the same
					// way.
					Assert.True(App.Field<TreeView>(f, "tvDirectory").AllowDrop);
				}

				TreeNode channel = two.tvDirectory.Nodes[0];
				TreeNode gamma = channel.Nodes[1];
				// A plain drag within a tree moves: Gamma dropped on Beta takes index 0.
				Assert.Equal(DragDropEffects.Move, Drag(two.tvDirectory, gamma, channel.Nodes[0], false));
				Assert.Same(gamma, channel.Nodes[0]);
				Assert.True(two.Dirty);

				TreeNode apple = one.tvDirectory.Nodes[0].Nodes[0];
				// A Ctrl drag into another kind of tree copies and translates. The new entry goes
				// first under the Atom root, which moves Delta to index 1.
				Assert.Equal(DragDropEffects.Copy, Drag(three.tvDirectory, apple, three.tvDirectory.Nodes[0], true));
				AtomEntry entry = (AtomEntry)three.tvDirectory.Nodes[0].Nodes[0].Tag;
				Assert.Equal("http://one.example/a", entry.id);
				Assert.Same(one.tvDirectory.Nodes[0], apple.Parent);
				Assert.True(three.Dirty);

				TreeNode delta = three.tvDirectory.Nodes[0].Nodes[1];
				// A drag without Ctrl from another tree onto empty space moves the node. Delta
				// leaves Atom and is appended to the channel after Gamma and Beta, at index 2.
				Assert.Equal(DragDropEffects.Move, Drag(two.tvDirectory, delta, null, false));
				Assert.Null(delta.Parent);
				Assert.Equal("urn:d", ((RSS2Item)channel.Nodes[2].Tag).guid);

				TreeNode folder = dir.tvDirectory.Nodes[0].Nodes[0];
				// Expanded so the child nodes have real bounds to aim at.
				folder.Expand();
				Application.DoEvents();
				// The Ctrl copy of Zed dropped on Beta goes in at Beta's index, 1.
				Assert.Equal(DragDropEffects.Copy, Drag(dir.tvDirectory, folder.Nodes[0], folder.Nodes[1], true));
				Assert.Equal(new string[] { "Zed", "Zed", "Beta", "Alpha" }, new string[] { folder.Nodes[0].Text, folder.Nodes[1].Text, folder.Nodes[2].Text, folder.Nodes[3].Text });
				Assert.NotSame(folder.Nodes[0].Tag, folder.Nodes[1].Tag);
				Assert.True(dir.Dirty);
				Splitter split = App.Field<Splitter>(dir, "split");
				split.SplitPosition = 150;
				// Moving the splitter stores its position as text in the shared settings.
				App.Call(split, "OnSplitterMoved", new SplitterEventArgs(150, 0, 150, 0));
				Assert.Equal("150", fMain.settings.SplitPosition);

				TreeNode solChannel = sol.tvDirectory.Nodes[0].Nodes[0];
				// A Ctrl drag of a channel onto the solution root adds a copy at index 0, making
				// two channels.
				Assert.Equal(DragDropEffects.Copy, Drag(sol.tvDirectory, solChannel, sol.tvDirectory.Nodes[0], true));
				Assert.Equal(2, sol.tvDirectory.Nodes[0].Nodes.Count);
				Assert.NotSame(solChannel.Tag, sol.tvDirectory.Nodes[0].Nodes[0].Tag);
				Assert.True(sol.Dirty);
			});
		}

		[Fact]
		public void DragOverRefusesWhatATreeCannotHold()
		{
			With(delegate(fMain main)
			{
				fRSS1 one = Open<fRSS1>(main, "one.rdf", Rss1);
				fRSS2 two = Open<fRSS2>(main, "two.xml", Rss2);
				fAtom three = Open<fAtom>(main, "three.xml", Atom);
				fOPML dir = Open<fOPML>(main, "dir.opml", string.Format(Opml, "x"));
				main.NewSolution();
				fSolution sol = (fSolution)main.ActiveMdiChild;
				sol.InsertNewChannel();
				sol.InsertNewEntry();
				TreeNode channel = two.tvDirectory.Nodes[0];
				TreeNode beta = channel.Nodes[0];
				// Expanded so the child parts have real bounds to aim at.
				beta.Expand();
				TreeNode delta = three.tvDirectory.Nodes[0].Nodes[0];
				delta.Expand();
				Application.DoEvents();

				// A solution channel is refused by Atom.
				Assert.Equal(DragDropEffects.None, Drag(three.tvDirectory, sol.tvDirectory.Nodes[0].Nodes[0], null, false));
				// A part of an item is refused as a direct child of the channel.
				Assert.Equal(DragDropEffects.None, Drag(two.tvDirectory, beta.Nodes[1], channel, false));
				Assert.Equal(DragDropEffects.None, Drag(three.tvDirectory, delta.Nodes[2], three.tvDirectory.Nodes[0], false));
				// An RSS 2 item is refused by OPML, and an outline by RSS 1.
				Assert.Equal(DragDropEffects.None, Drag(dir.tvDirectory, beta, null, false));
				Assert.Equal(DragDropEffects.None, Drag(one.tvDirectory, dir.tvDirectory.Nodes[0].Nodes[0], null, false));
				// A node cannot be dropped onto itself.
				Assert.Equal(DragDropEffects.None, Drag(two.tvDirectory, beta, beta, false));
				// An entry moved onto its own category, enclosure or content would go inside itself
				// (such a drop never ends, so only the refusal is asked for).
				Assert.Equal(DragDropEffects.None, Drag(two.tvDirectory, beta, beta.Nodes[0], false, false));
				Assert.Equal(DragDropEffects.None, Drag(three.tvDirectory, delta, delta.Nodes[2], false, false));
				// A solution entry belongs in a channel, not on the empty space below them.
				Assert.Equal(DragDropEffects.None, Drag(sol.tvDirectory, sol.tvDirectory.Nodes[0].Nodes[0].Nodes[0], null, false));
				Assert.Equal(3, delta.Nodes.Count);
				Assert.Equal(2, channel.Nodes.Count);
				Assert.Equal(1, one.tvDirectory.Nodes[0].Nodes.Count);
				Assert.Single(sol.tvDirectory.Nodes[0].Nodes);
				Assert.False(one.Dirty || two.Dirty || three.Dirty || dir.Dirty);
			});
		}

		[Fact]
		public void OutlineMenuAlphabetizesAndOpensTheFeedAndTheWebSite()
		{
			string record = Path.Combine(Path.GetTempPath(), "ClipboardTests-browser.txt");
			string browser = Temp("browser.sh", "#!/bin/sh\necho \"$1\" > " + record + "\n");
			// Deleted first so the wait loop below cannot find an old file.
			File.Delete(record);
			System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
			string old = Environment.GetEnvironmentVariable("BROWSER");
			// The old value is kept and put back in finally.
			Environment.SetEnvironmentVariable("BROWSER", browser);
			fMain main = App.Start();
			try
			{
				// Zed's xmlUrl is given a real feed file so that opening it works.
				fOPML dir = Open<fOPML>(main, "dir.opml", string.Format(Opml, Temp("feed.xml", Rss2)));
				TreeNode folder = dir.tvDirectory.Nodes[0].Nodes[0];
				Select(dir, folder);
				// Alphabetizing puts Zed, Beta, Alpha into order and marks the document dirty.
				App.Click(main, "cmOPMLAlphabetizeChildren");
				Assert.Equal(new string[] { "Alpha", "Beta", "Zed" }, new string[] { folder.Nodes[0].Text, folder.Nodes[1].Text, folder.Nodes[2].Text });
				Assert.True(dir.Dirty);

				folder.Expand();
				Application.DoEvents();
				TreeNode zed = folder.Nodes[2];
				// A right mouse-down selects Zed and sets up the menu. Open Feed shows because Zed
				// has an xmlUrl, and Open HTML is hidden because it has no htmlUrl.
				App.Call(dir.tvDirectory, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, zed.Bounds.X + 4, zed.Bounds.Y + 4, 0));
				Assert.Same(zed, dir.tvDirectory.SelectedNode);
				Assert.True(main.cmOPMLOpenFeed.Visible);
				Assert.False(main.cmOPMLOpenHTML.Visible);
				App.Click(main, "cmOPMLOpenFeed");
				Application.DoEvents();
				Assert.IsType<fRSS2>(main.ActiveMdiChild);
				Assert.EndsWith("ClipboardTests-feed.xml", main.ActiveMdiChild.Text);

				// After sorting, Alpha is first, and it is the outline with an htmlUrl.
				Select(dir, folder.Nodes[0]);
				App.Click(main, "cmOPMLOpenHTML");
				// Waits up to 100 × 50 ms = 5 s for the script to write its file, then 100 ms more
				// so the write is complete. Trim drops the newline echo adds.
				for (int i = 0; i < 100 && !File.Exists(record); i++)
				{
					Thread.Sleep(50);
				}
				Thread.Sleep(100);
				Assert.Equal("http://html.example/alpha", File.ReadAllText(record).Trim());
			}
			finally
			{
				App.Stop();
				Environment.SetEnvironmentVariable("BROWSER", old);
			}
		}
	}
}
