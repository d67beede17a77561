/*
 * Tests the Specification Validator through the running main window. Each test gets its own window
 * from the field initializer, and Dispose closes it. Documents are built by clicking menu items
 * and setting node Tags. They are then validated either through the dialog, answered by
 * App.Answering, or directly through fValidator.DocumentValid and its lvErrors rows. The static
 * settings AutoShowValidator and DynamicDates are changed within a test and set back before it
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// Tools > Specification Validator: the dialog, its confirmation mode before saving and
	/// publishing, and the rules it checks the documents the editors build against.
	/// </summary>
	public class ValidatorTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test starts a fresh main window from
		/// a deleted settings.xml.
		/// </summary>
		fMain wnd = App.Start();

		public void Dispose()
		{
			// Closes every window, answering No to any save-changes prompt.
			App.Stop();
		}

		/// <summary>
		/// An RSS 2 channel with no title, a bad link, a bad e-mail and a non-numeric TTL; under it
		/// a category whose domain is no URL (a warning), then an item with a bad author.
		/// </summary>
		fRSS2 FaultyRSS2()
		{
			App.Click(wnd, "mnuFileNewRSS2");
			fRSS2 doc = (fRSS2)wnd.ActiveMdiChild;
			// The root node's Tag is the channel; its Title is left unset so the title rule fails.
			RSS2Channel channel = (RSS2Channel)doc.tvDirectory.Nodes[0].Tag;
			channel.Link = "not a link";
			channel.Description = "A feed with faults";
			channel.ManagingEditor = "nobody-at-nowhere";
			channel.TimeToLive = "sixty";
			// The new category becomes the selected node, which is how its object is reached next.
			App.Click(wnd, "mnuInsertNewCategory");
			RSS2Category category = (RSS2Category)doc.tvDirectory.SelectedNode.Tag;
			category.Name = "News";
			category.Domain = "news";
			// The root is reselected so the item goes under the channel, after the category, as
			// root.Nodes[1].
			doc.tvDirectory.SelectedNode = doc.tvDirectory.Nodes[0];
			App.Click(wnd, "mnuInsertNewEntry");
			RSS2Item item = (RSS2Item)doc.tvDirectory.SelectedNode.Tag;
			item.Title = "First";
			// The address has no domain, so the e-mail rule fails.
			item.Author = "joe@";
			return doc;
		}

		/// <summary>Validates the tree as the menu item does; each row as "E text" or "W text".</summary>
		static List<string> Notes(TreeNode root, out bool valid)
		{
			fValidator v = new fValidator();
			valid = v.DocumentValid(root);
			List<string> notes = new List<string>();
			foreach (ListViewItem row in App.Field<ListView>(v, "lvErrors").Items)
			{
				// Every error row is red with an odd icon, and every warning is black with an even
				// one; this is checked row by row.
				Assert.Equal(row.ForeColor == Color.Red, row.ImageIndex % 2 == 1);
				notes.Add((row.ForeColor == Color.Red ? "E " : "W ") + row.Text);
			}
			v.Dispose();
			return notes;
		}

		[Fact]
		public void ValidatorListsTheFaultsOfTheActiveFeedAndHighlightsTheirNodes()
		{
			// The menu item is disabled while no document is open.
			Assert.False(wnd.mnuToolsSpecificationValidator.Enabled);
			fRSS2 doc = FaultyRSS2();
			Assert.True(wnd.mnuToolsSpecificationValidator.Enabled);
			TreeNode root = doc.tvDirectory.Nodes[0];
			TreeNode item = root.Nodes[1];
			List<string> rows = new List<string>();
			// The highlights are read inside the handler because they exist only while the dialog
			// is open.
			Color rootAtOpen = Color.Empty, itemSelected = Color.Empty, rootSelected = Color.Empty;
			List<string> seen = App.Answering(delegate { App.Click(wnd, "cmdSpecificationValidator"); }, (Action<Form>)delegate(Form d)
			{
				ListView list = App.Field<ListView>(d, "lvErrors");
				foreach (ListViewItem row in list.Items)
				{
					rows.Add(row.ImageIndex + (row.ForeColor == Color.Red ? " red" : " black"));
				}
				rootAtOpen = root.BackColor;
				// Row 4 is the item's error. Selecting it moves the yellow highlight from the root
				// to the item node.
				list.Items[4].Focused = true;
				list.Items[4].Selected = true;
				itemSelected = item.BackColor;
				rootSelected = root.BackColor;
				App.FindButton(d, "Close").PerformClick();
			});
			Assert.StartsWith("Specification Validator", seen[0]);
			// Channel errors (icon 5), the item's error (7) ahead of the category's warning (16).
			Assert.Equal(new string[] { "5 red", "5 red", "5 red", "5 red", "7 red", "16 black" }, rows);
			Assert.Equal(Color.Yellow, rootAtOpen);
			Assert.Equal(Color.Yellow, itemSelected);
			Assert.NotEqual(Color.Yellow, rootSelected);
			// Closing the dialog clears the highlight from the item.
			Assert.NotEqual(Color.Yellow, item.BackColor);
			Assert.False(doc.tvDirectory.HideSelection);

			App.Click(wnd, "mnuFileNewOPML");
			// An OPML document is active, and the validator is disabled for it.
			Assert.False(wnd.mnuToolsSpecificationValidator.Enabled);
		}

		[Fact]
		public void ValidatorHelpOpensItsTopic()
		{
			// With the help file missing, Help shows a "Help File Not Found" box. It is answered
			// OK, then the validator is closed, so three dialogs are seen.
			File.Delete(Path.Combine(App.ExeDir, "Syndication Studio 2004.chm"));
			FaultyRSS2();
			Action<Form> help = delegate(Form d) { App.FindButton(d, "Help").PerformClick(); };
			List<string> seen = App.Answering(delegate { App.Click(wnd, "mnuToolsSpecificationValidator"); }, help, "OK", "Close");
			Assert.Equal(3, seen.Count);
			Assert.StartsWith("Help File Not Found", seen[1]);
		}

		[Fact]
		public void SaveSaveAsAndFtpPublisherAskOnlyAboutFaultyDocuments()
		{
			fRSS2 doc = FaultyRSS2();
			string path = Path.Combine(Path.GetTempPath(), "ValidatorTests.xml");
			File.Delete(path);
			doc.FileName = path;

			// Cancel on the confirmation stops the save. The spare "Cancel" is never used because
			// only one dialog opens.
			List<string> seen = App.Answering(delegate { App.Click(wnd, "mnuFileSave"); }, "Cancel", "Cancel");
			Assert.Single(seen);
			Assert.Contains("there may be something wrong with this document", seen[0]);
			Assert.False(File.Exists(path));
			Assert.Single(App.Answering(delegate { App.Click(wnd, "mnuFileSaveAs"); }, "Cancel", "Cancel"));
			// Cancel also keeps the FTP Publisher from opening; Ignore lets it open, and it is
			// closed as the second dialog.
			Assert.Single(App.Answering(delegate { App.Click(wnd, "mnuToolsFTPPublisher"); }, "Cancel", "Close"));
			seen = App.Answering(delegate { App.Click(wnd, "mnuToolsFTPPublisher"); }, "Ignore", "Close");
			Assert.StartsWith("FTP Publisher", seen[1]);

			// Ignore saves; clearing the check box turns the dialog off from then on.
			seen = App.Answering(delegate { App.Click(wnd, "mnuFileSave"); }, (Action<Form>)delegate(Form d)
			{
				// Clearing the check box turns AutoShowValidator off.
				App.Field<CheckBox>(d, "chkDisplay").Checked = false;
				App.FindButton(d, "Ignore").PerformClick();
			});
			Assert.Single(seen);
			Assert.True(File.Exists(path));
			Assert.False(fMain.settings.AutoShowValidator);

			// The setting is turned back on, and every error is mended. The category's warning
			// stays, yet no dialog appears, because warnings alone do not prompt.
			fMain.settings.AutoShowValidator = true;
			RSS2Channel channel = (RSS2Channel)doc.tvDirectory.Nodes[0].Tag;
			channel.Title = "Mended";
			channel.Link = "http://example.com/";
			channel.ManagingEditor = "editor@example.com (The Editor)";
			channel.TimeToLive = "60";
			((RSS2Item)doc.tvDirectory.Nodes[0].Nodes[1].Tag).Author = "joe@example.com";
			File.Delete(path);
			// No dialog opens, so the file is written without being asked and the "Cancel" is
			// never consumed.
			Assert.Empty(App.Answering(delegate { App.Click(wnd, "mnuFileSave"); }, "Cancel"));
			Assert.True(File.Exists(path));
			File.Delete(path);
		}

		[Fact]
		public void RSS2RulesCatchTitleLinkEmailAndTimeToLiveAndListErrorsFirst()
		{
			bool valid;
			// Errors are listed ahead of warnings. The item's error comes before the category's
			// warning even though the category is first in the tree.
			List<string> notes = Notes(FaultyRSS2().tvDirectory.Nodes[0], out valid);
			Assert.False(valid);
			Assert.Equal(new string[] {
				"E An RSS 2 Channel's Title property is not optional.",
				"E An RSS 2 Channel's Link property is not optional.",
				"E An RSS 2 Channel's ManagingEditor property must be a valid e-mail address or blank.",
				"E An RSS 2 Channel's TimeToLive property must be a postive, whole number or blank.",
				"E An RSS 2 Item's Author property must be a valid e-mail address or blank (First).",
				"W An RSS 2 Category's Domain should probably be a URL." }, notes);
		}

		[Fact]
		public void CleanFeedShowsTheNoErrorsRowAndWarningsAloneStillPass()
		{
			App.Click(wnd, "mnuFileNewRSS2");
			fRSS2 doc = (fRSS2)wnd.ActiveMdiChild;
			RSS2Channel channel = (RSS2Channel)doc.tvDirectory.Nodes[0].Tag;
			channel.Title = "Clean";
			// A port, a path, a dotted local part and subdomains are all accepted.
			channel.Link = "http://www.example.com:8080/feeds/clean.xml";
			channel.Description = "A clean feed";
			channel.WebMaster = "first.last@mail.example.org";
			channel.TimeToLive = "60";
			App.Click(wnd, "mnuInsertNewEntry");
			((RSS2Item)doc.tvDirectory.SelectedNode.Tag).Description = "Only a description";

			bool valid;
			List<string> notes = Notes(doc.tvDirectory.Nodes[0], out valid);
			Assert.True(valid);
			// A feed with no faults still gets one black row saying so, and it counts as valid.
			Assert.Equal(new string[] { "W This document has no errors or warnings." }, notes);

			((RSS2Item)doc.tvDirectory.SelectedNode.Tag).GUIDPermaLink = true;
			// GUIDPermaLink without a URL in GUID only warns, so the document stays valid.
			notes = Notes(doc.tvDirectory.Nodes[0], out valid);
			Assert.True(valid);
			Assert.Equal(new string[] { "W GUIDPermaLink is set to true, but GUID does not appear to be a valid URL." }, notes);
		}

		[Fact]
		public void AtomRulesCatchTitleLinkAuthorAndIssuedDateUnlessDatesAreDynamic()
		{
			App.Click(wnd, "mnuFileNewAtom");
			fAtom doc = (fAtom)wnd.ActiveMdiChild;
			AtomFeed feed = (AtomFeed)doc.tvDirectory.Nodes[0].Tag;
			feed.author.email = "someone@";
			App.Click(wnd, "mnuInsertNewEntry");
			AtomEntry entry = (AtomEntry)doc.tvDirectory.SelectedNode.Tag;
			entry.title.content = new System.Text.ASCIIEncoding().GetBytes("Hello");
			entry.link = "http://example.com/hello";
			// Only modified is set. With DynamicDates on, the missing issued date is not reported.
			entry.modified = "2004-03-05T14:30:15Z";

			bool valid;
			List<string> notes = Notes(doc.tvDirectory.Nodes[0], out valid);
			Assert.False(valid);
			Assert.Equal(new string[] {
				"E Atom feeds require a Title property value.",
				"E Atom feeds require a Link property value to be a valid URI.",
				"E An Atom feed's Author property must specify a Name sub-property value.",
				"E An Atom feed's Author property's Email sub-property must be a valid e-mail address or blank.",
				"W An Atom feed's Link property value should point to a web resource." }, notes);

			fMain.settings.DynamicDates = false;
			notes = Notes(doc.tvDirectory.Nodes[0], out valid);
			// The setting is restored before the assertion, so a failure cannot leave it off.
			fMain.settings.DynamicDates = true;
			Assert.Contains("E Atom entries require a DateIssued property value (Hello).", notes);
		}

		[Fact]
		public void RSS1RulesCatchAboutTitleLinkAndDescriptionOfChannelAndItems()
		{
			App.Click(wnd, "mnuFileNewRSS1");
			fRSS1 doc = (fRSS1)wnd.ActiveMdiChild;
			RSS1Channel channel = (RSS1Channel)doc.tvDirectory.Nodes[0].Tag;
			channel.about = "http://example.com/rss";
			channel.title = "Channel";
			channel.link = "bad link";
			channel.description = "About things";
			App.Click(wnd, "mnuInsertNewEntry");
			((RSS1Item)doc.tvDirectory.SelectedNode.Tag).title = "Item";

			bool valid;
			List<string> notes = Notes(doc.tvDirectory.Nodes[0], out valid);
			Assert.False(valid);
			Assert.Equal(new string[] {
				"E An RSS 1 Channel's Link property is not optional and must be a valid URL.",
				"E An RSS 1 Item's About property is not optional and must be a valid URI (Item).",
				"E An RSS 1 Item's Link property is not optional and must be a valid URL (Item).",
				"E An RSS 1 Item's Description property is not optional (Item)." }, notes);
		}

		[Fact]
		public void PatternsAcceptWhatTheProgramWritesAndRejectCommonSlips()
		{
			fValidator v = new fValidator();
			// Text that SpecRFC822 writes passes IsRFC822, while the W3C form does not.
			Assert.True(v.IsRFC822(SpecRFC822.GetString(new DateTime(2004, 3, 5, 14, 30, 15))));
			Assert.False(v.IsRFC822("2004-03-05T14:30:15Z"));
			Assert.True(v.IsURL("ftp://files.example.co.uk/pub/feed.xml?x=1&y=2"));
			// A host without a dot and a URL with a space are both rejected.
			Assert.False(v.IsURL("http://localhost/feed"));
			Assert.False(v.IsURL("http://example.com/a b"));
			Assert.True(v.IsURI("urn:isbn:0451450523"));
			Assert.False(v.IsURI(""));
			Assert.True(v.IsEmail("first.last-name@mail.example.org"));
			// IsEmail rejects the RSS 2 "address (name)" form, which IsRSS2Email accepts.
			Assert.False(v.IsEmail("editor@example.com (The Editor)"));
			Assert.True(v.IsRSS2Email("editor@example.com (The Editor)"));
			Assert.False(v.IsEmail("a@b"));
			Assert.True(v.IsNumber("60"));
			// IsNumber takes only digits, so a sign or a decimal point fails.
			Assert.False(v.IsNumber("-60"));
			Assert.False(v.IsNumber("6.5"));
			v.Dispose();
		}
	}
}
