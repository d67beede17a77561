/*
 * Drives the Find and Replace dialog against a small RSS 2.0 feed written to the temp folder. Each
 * test starts the main window, opens the feed as an fRSS2 document, then fills the dialog's find
 * and replace boxes and presses its buttons. The checks cover the order of Find Next and its
 * wrap-around, matches in text properties as well as node text, single and global replacement, the
 * Dirty flag, and the messages shown when nothing matches or no document is open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// Edit > Find and Replace over the nodes of the active document.
	/// </summary>
	public class FindReplaceTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own main window, which
		/// Dispose stops again.
		/// </summary>
		fMain wnd = App.Start();

		public void Dispose()
		{
			App.Stop();
		}

		fRSS2 Open()
		{
			string path = Path.Combine(Path.GetTempPath(), "FindReplaceTests.xml");
			// The expected selections below rest on this fixed text: "item" occurs only in the
			// first two item titles, and "hello" only in the first two item descriptions.
			File.WriteAllText(path, "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Daily news</title>" +
				"<link>http://example.com/</link><description>All the news</description>" +
				"<item><title>First item</title><description>Hello world</description></item>" +
				"<item><title>Second item</title><description>Second hello</description></item>" +
				"<item><title>Third</title><description>Nothing</description></item></channel></rss>");
			wnd.Open(path);
			// The cast relies on the file just opened being the active MDI child.
			return (fRSS2)wnd.ActiveMdiChild;
		}

		/// <summary>
		/// Both boxes are set on every call, so a replacement text from an earlier press cannot
		/// carry over.
		/// </summary>
		static void Press(fFindandReplace f, string button, string find, string replace)
		{
			App.Field<TextBox>(f, "txtFind").Text = find;
			App.Field<TextBox>(f, "txtReplace").Text = replace;
			App.FindButton(f, button).PerformClick();
		}

		[Fact]
		public void FindNextSelectsEachMatchAndReplaceChangesTheSelectedOrEveryNode()
		{
			fRSS2 doc = Open();
			App.Click(wnd, "mnuEditFind");
			fFindandReplace f = wnd.fr;
			Assert.True(f.Visible);
			Assert.Same(wnd, f.Owner);
			// A second click on the menu item must reuse the open dialog, not make a second one.
			App.Click(wnd, "mnuEditFind");
			Assert.Same(f, wnd.fr);

			TreeView tree = doc.tvDirectory;
			Press(f, "Find Next", "item", "");
			Assert.Equal("First item", tree.SelectedNode.Text);
			Assert.Same(tree.SelectedNode.Tag, doc.pgProperties.SelectedObject);
			Press(f, "Find Next", "item", "");
			Assert.Equal("Second item", tree.SelectedNode.Text);
			// The third search wraps past the last match back to the first.
			Press(f, "Find Next", "item", "");
			Assert.Equal("First item", tree.SelectedNode.Text);
			// A text property matches as well as the node's text.
			Press(f, "Find Next", "hello", "");
			Assert.Equal("Second item", tree.SelectedNode.Text);
			// Searching alone must never mark the document as changed.
			Assert.False(doc.Dirty);

			// Replace acts on the selected node and then moves the selection on to the next match,
			// "Second item".
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Press(f, "Replace", "item", "entry");
			Assert.Equal("First entry", ((RSS2Item)tree.Nodes[0].Nodes[0].Tag).title);
			Assert.Equal("First entry", tree.Nodes[0].Nodes[0].Text);
			Assert.Equal("Second item", tree.SelectedNode.Text);
			Assert.True(doc.Dirty);

			doc.Dirty = false;
			// Trace: "Second item" becomes "SEcond itEm", while "Third" and "Nothing" have no "e"
			// and stay as they were.
			Press(f, "Replace All", "e", "E");
			Assert.Equal(new string[] { "Daily nEws", "First Entry", "SEcond itEm", "Third" }, new string[] {
				tree.Nodes[0].Text, tree.Nodes[0].Nodes[0].Text, tree.Nodes[0].Nodes[1].Text, tree.Nodes[0].Nodes[2].Text });
			Assert.Equal("All thE nEws", ((RSS2Channel)tree.Nodes[0].Tag).description);
			Assert.Equal("Nothing", ((RSS2Item)tree.Nodes[0].Nodes[2].Tag).description);
			Assert.True(doc.Dirty);

			App.FindButton(f, "Close").PerformClick();
			Assert.Null(wnd.fr);
		}

		[Fact]
		public void FindSaysWhenNothingMatchesOrNoDocumentIsOpen()
		{
			App.Click(wnd, "mnuEditFind");
			// No document is open yet, so there is nothing to search.
			List<string> seen = App.Answering(delegate { Press(wnd.fr, "Find Next", "news", ""); }, "OK");
			Assert.StartsWith("Unable to Comply", seen[0]);

			fRSS2 doc = Open();
			seen = App.Answering(delegate { Press(wnd.fr, "Replace All", "zebra", "horse"); }, "OK");
			Assert.Contains("cannot find \"zebra\" in this document", seen[0]);
			Assert.False(doc.Dirty);
		}
	}
}
