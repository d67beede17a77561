/*
 * Covers creating, editing, inserting into and saving each of the five document kinds through the
 * main window's commands, and holds helpers that other test classes also use. The arrays Kinds,
 * Editors, Extensions, Roots and Prefixes are indexed alike, so index i names one kind in every
 * table and the loops walk all five together. Editors are reached by reflection on fields such as
 * tvDirectory, pgProperties, Dirty and FileName. Grid edits go through the grid item's SetValue,
 * the way committing typed text does. Each test starts the app and stops it in finally, removing
 * any temporary directory it created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// New, edit, insert and save for the five document kinds, through the main window's menus and
	/// toolbars and the editors' own grid and tree.
	/// </summary>
	public class DocumentTests
	{
		/// <summary>
		/// All five arrays must keep the same order; DocumentFilesTests also depends on it.
		/// </summary>
		internal static readonly string[] Kinds = { "Solution", "Atom", "RSS1", "RSS2", "OPML" };
		internal static readonly Type[] Editors = { typeof(fSolution), typeof(fAtom), typeof(fRSS1), typeof(fRSS2), typeof(fOPML) };
		internal static readonly string[] Extensions = { ".sss", ".atom", ".rdf", ".rss", ".opml" };
		static readonly string[] Roots = { "solution", "feed", "rdf:RDF", "rss", "opml" };
		static readonly string[] Prefixes = { "Solution: ", "Atom: ", "RSS 1: ", "RSS 2: ", "OPML: " };

		[Fact]
		public void NewOpensEachKindFromFileMenuToolbarAndNewDocumentDialog()
		{
			fMain main = App.Start();
			try
			{
				// With AutoMaximize off, a new window opens in the normal state. The setting is
				// turned back on before the loop, which expects maximized windows.
				fMain.settings.AutoMaximize = false;
				App.Click(main, "mnuFileNewOPML");
				Assert.Equal(FormWindowState.Normal, main.ActiveMdiChild.WindowState);
				App.Click(main, "mnuFileClose");
				fMain.settings.AutoMaximize = true;
				string[] placeholders = { "[Untitled Solution]", "[Untitled Feed]", "[Untitled Feed]", "[Untitled Feed]", "[Untitled Directory]" };
				for (int i = 0; i < Kinds.Length; i++)
				{
					// Both the File menu item and the dmnuNew drop-down item are tried for each
					// kind.
					foreach (string item in new string[] { "mnuFileNew" + Kinds[i], "dmnuNew" + Kinds[i] })
					{
						App.Click(main, item);
						Form f = main.ActiveMdiChild;
						Assert.IsType(Editors[i], f);
						Assert.Equal(FormWindowState.Maximized, f.WindowState);
						Assert.Equal(placeholders[i], Tree(f).Nodes[0].Text);
						Assert.False(Dirty(f));
					}
				}
				// Raising the toolbar's ButtonClick with the dmnuNew item as its button shows the
				// New Document dialog instead of creating a kind directly.
				TD.SandBar.ToolBarItemEventArgs newButton = new TD.SandBar.ToolBarItemEventArgs(App.Field<TD.SandBar.ToolbarItemBase>(main, "dmnuNew"));
				App.Answering(() => App.Raise(App.Field<object>(main, "tbStandard"), "ButtonClick", newButton), (Action<Form>)(d =>
				{
					((fNewDocument)d).opAtom.Checked = true;
					App.FindButton(d, "Next >").PerformClick();
				}));
				Assert.IsType<fAtom>(main.ActiveMdiChild);
				int open = main.MdiChildren.Length;
				App.Answering(() => App.Raise(App.Field<object>(main, "tbStandard"), "ButtonClick", newButton), "Cancel");
				Assert.Equal(open, main.MdiChildren.Length);
			}
			finally
			{
				App.Stop();
			}
		}

		[Fact]
		public void GridDropDownsOfferTheirListsAndTheChoiceReachesTheDocument()
		{
			fMain main = App.Start();
			try
			{
				App.Click(main, "mnuFileNewRSS2");
				fRSS2 rss = (fRSS2)main.ActiveMdiChild;
				GridItem language = Item(rss.pgProperties, "Language");
				// The Language drop-down offers one value per entry in SpecNSLangTags.names.
				Assert.Equal(SpecNSLangTags.names.Length, Accepted(language).Count);
				Type(language, "English (United Kingdom)");
				// The chosen language is stored as an index, so looking that index up in
				// SpecNSLangTags.tags must give en-gb.
				Assert.Equal("en-gb", SpecNSLangTags.tags[((RSS2Channel)rss.tvDirectory.Nodes[0].Tag).language]);

				App.Click(main, "mnuFileNewOPML");
				fOPML opml = (fOPML)main.ActiveMdiChild;
				App.Click(main, "mnuInsertNewEntry");
				GridItem format = Item(opml.pgProperties, "Format");
				Assert.Equal(new string[] { "Atom", "RSS 1", "RSS 2", "RSS (Non-specific version)", "No format specified" }, Accepted(format));
				Type(format, "RSS 2");
				// The Format row shows readable names but stores version codes. Picking RSS 2
				// stores RSS2 and sets the node's image index to 5.
				Assert.Equal("RSS2", ((OPMLOutline)opml.tvDirectory.SelectedNode.Tag).version);
				Assert.Equal(5, opml.tvDirectory.SelectedNode.ImageIndex);

				App.Click(main, "mnuFileNewAtom");
				fAtom atom = (fAtom)main.ActiveMdiChild;
				App.Click(main, "mnuInsertNewLink");
				GridItem rel = Item(atom.pgProperties, "Relationship");
				Assert.Contains("service.feed", Accepted(rel));
				Type(rel, "next");
				Assert.Equal("next", ((AtomLinkConstruct)atom.tvDirectory.SelectedNode.Tag).rel);
				atom.tvDirectory.SelectedNode = atom.tvDirectory.Nodes[0];
				// Mode is a sub-row of the feed's Tagline, so Find searches within that row. The
				// chosen Base 64 is stored as base64.
				GridItem mode = Find(Item(atom.pgProperties, "Tagline"), "Mode");
				Assert.Equal(new string[] { "XML", "Escaped", "Base 64", "No mode specified" }, Accepted(mode));
				Type(mode, "Base 64");
				Assert.Equal("base64", ((AtomFeed)atom.tvDirectory.Nodes[0].Tag).tagline.mode);
			}
			finally
			{
				App.Stop();
			}
		}

		[Fact]
		public void InsertFromToolbarContextMenuAndInsertKeyAddsEachNodeKind()
		{
			fMain main = App.Start();
			try
			{
				App.Click(main, "mnuFileNewRSS2");
				Form rss = main.ActiveMdiChild;
				TreeView tv = Tree(rss);
				// The Insert key adds an entry that becomes selected, so the category and
				// enclosure that follow go under it.
				Key(tv, Keys.Insert);
				App.Click(main, "cmdInsertNewCategory");
				App.Click(main, "cmRSS2InsertNewEnclosure");
				TreeNode entry = tv.Nodes[0].Nodes[0];
				Assert.IsType<RSS2Item>(entry.Tag);
				Assert.IsType<RSS2Category>(entry.Nodes[0].Tag);
				Assert.IsType<RSS2Enclosure>(entry.Nodes[1].Tag);
				Assert.True(Dirty(rss));

				App.Click(main, "mnuFileNewAtom");
				tv = Tree(main.ActiveMdiChild);
				App.Click(main, "cmAtomInsertNewEntry");
				// New content opens a dialog that asks for a type, and the typed text/plain
				// becomes the node's label.
				App.Answering(() => App.Click(main, "cmdInsertNewContent"), (Action<Form>)(d =>
				{
					App.Field<TextBox>(d, "txtType").Text = "text/plain";
					App.FindButton(d, "OK").PerformClick();
				}));
				App.Click(main, "cmAtomInsertNewContributor");
				App.Click(main, "cmdInsertNew");
				entry = tv.Nodes[0].Nodes[0];
				// The children are not in insertion order: the link from cmdInsertNew comes first
				// and the content, inserted first, comes last.
				Assert.Equal(new string[] { "[Untitled Link]", "[Un-named Contributor]", "text/plain" }, Texts(entry.Nodes));
				Assert.IsType<AtomContentConstruct>(entry.Nodes[2].Tag);

				App.Click(main, "mnuFileNewSolution");
				tv = Tree(main.ActiveMdiChild);
				App.Click(main, "cmdInsertNewChannel");
				App.Click(main, "cmSolutionInsertNewEntry");
				Assert.IsType<Entry>(tv.Nodes[0].Nodes[0].Nodes[0].Tag);

				App.Click(main, "mnuFileNewOPML");
				tv = Tree(main.ActiveMdiChild);
				App.Click(main, "cmOPMLInsertNewEntry");
				App.Click(main, "cmdInsertNewEntry");
				Assert.IsType<OPMLOutline>(tv.Nodes[0].Nodes[0].Nodes[0].Tag);

				App.Click(main, "mnuFileNewRSS1");
				tv = Tree(main.ActiveMdiChild);
				Key(tv, Keys.Insert);
				Assert.IsType<RSS1Item>(tv.Nodes[0].Nodes[0].Tag);
			}
			finally
			{
				App.Stop();
			}
		}

		[Fact]
		public void InsertIntoTheWrongDocumentOrNodeIsRefused()
		{
			fMain main = App.Start();
			try
			{
				// An insert is tried with no document open, then in documents whose kind or
				// selected node cannot take it. All seven attempts are refused with Unable to
				// Comply.
				List<string> seen = App.Answering(() => App.Click(main, "mnuInsertNewEntry"), "OK");
				App.Click(main, "mnuFileNewRSS2");
				seen.AddRange(App.Answering(delegate
				{
					App.Click(main, "mnuInsertNewChannel");
					App.Click(main, "mnuInsertNewContent");
					App.Click(main, "mnuInsertNewEnclosure");
				}, "OK", "OK", "OK"));
				App.Click(main, "mnuFileNewAtom");
				seen.AddRange(App.Answering(delegate
				{
					App.Click(main, "mnuInsertNewCategory");
					App.Click(main, "mnuInsertNewContent");
				}, "OK", "OK"));
				App.Click(main, "mnuFileNewSolution");
				seen.AddRange(App.Answering(() => App.Click(main, "mnuInsertNewEntry"), "OK"));

				Assert.Equal(7, seen.Count);
				Assert.All(seen, s => Assert.StartsWith("Unable to Comply", s));
				// seen[3] is the enclosure refused at the RSS 2 channel, seen[5] the content
				// refused at the Atom feed, and seen[6] the entry refused in a solution with no
				// channel.
				Assert.Contains("only insert enclosures under entries", seen[3]);
				Assert.Contains("only insert content under entries", seen[5]);
				Assert.Contains("only insert entries within channels", seen[6]);
				// No refused insert leaves a node behind.
				foreach (Form f in main.MdiChildren)
				{
					Assert.Empty(Tree(f).Nodes[0].Nodes);
				}
			}
			finally
			{
				App.Stop();
			}
		}

		[Fact]
		public void SaveAsWritesEachKindInItsFormatAndTheTitleShowsTheFile()
		{
			string dir = TempDir();
			fMain main = App.Start();
			try
			{
				fMain.settings.AutoShowValidator = false;
				for (int i = 0; i < Kinds.Length; i++)
				{
					App.Click(main, "mnuFileNew" + Kinds[i]);
					Form f = main.ActiveMdiChild;
					// The non-ASCII letter in the title checks that the saved file keeps it as
					// text.
					Type(Item(Grid(f), "Title"), "Kïnd " + i);
					// An unsaved document's Save (here the toolbar's) asks for a name as Save As does.
					App.Answering(() => App.Click(main, i % 2 == 0 ? "mnuFileSaveAs" : "cmdSave"), FileDialog(Path.Combine(dir, "doc" + i)));
					// The dialog is given a name without an extension, and the save adds the
					// kind's own; for example, doc1 becomes doc1.atom.
					string file = Path.Combine(dir, "doc" + i + Extensions[i]);
					XmlDocument xml = new XmlDocument();
					xml.Load(file);
					Assert.Equal(Roots[i], xml.DocumentElement.Name);
					Assert.Contains(">Kïnd " + i + "<", File.ReadAllText(file));
					Assert.Equal(Prefixes[i] + "doc" + i + Extensions[i], f.Text);
					Assert.Equal(file, FileName(f));
					Assert.False(Dirty(f));
				}
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void FeedSavesGoThroughTheValidatorWhoseCancelStopsThem()
		{
			string dir = TempDir();
			fMain main = App.Start();
			try
			{
				// Indexes 1 to 3 are the three feed kinds, the ones that pass through the
				// validator.
				for (int i = 1; i <= 3; i++)
				{
					App.Click(main, "mnuFileNew" + Kinds[i]);
					Form f = main.ActiveMdiChild;
					string file = Path.Combine(dir, "feed" + i + Extensions[i]);
					// Cancel in the validator stops the save before any file dialog appears, so
					// only the validator's text is seen. Ignore lets the save continue to the file
					// dialog.
					List<string> seen = App.Answering(() => App.Click(main, "mnuFileSaveAs"), "Cancel", FileDialog(file));
					Assert.StartsWith("Specification Validator", Assert.Single(seen));
					App.Answering(() => App.Click(main, "mnuFileSaveAs"), "Ignore", FileDialog(file));
					Assert.True(File.Exists(file));

					Type(Item(Grid(f), "Link"), "http://changed.example/");
					App.Answering(() => App.Click(main, "mnuFileSave"), "Cancel");
					Assert.DoesNotContain("changed.example", File.ReadAllText(file));
					Assert.True(Dirty(f));
					// With AutoShowValidator off, no dialog appears, the unused Cancel answer is
					// never read, and the save writes the change.
					fMain.settings.AutoShowValidator = false;
					Assert.Empty(App.Answering(() => App.Click(main, "mnuFileSave"), "Cancel"));
					Assert.Contains("changed.example", File.ReadAllText(file));
					fMain.settings.AutoShowValidator = true;
				}
				App.Click(main, "mnuFileNewRSS2");
				fRSS2 rss = (fRSS2)main.ActiveMdiChild;
				// The target folder does not exist, so the write fails. After Ignore in the
				// validator, an Error Saving message is answered OK, Save returns false and the
				// document stays dirty.
				rss.FileName = Path.Combine(dir, "missing", "x.rss");
				rss.Dirty = true;
				List<string> error = App.Answering(() => Assert.False(main.Save()), "Ignore", "OK");
				Assert.StartsWith("Error Saving", error[1]);
				Assert.True(rss.Dirty);
			}
			finally
			{
				App.Stop();
				Directory.Delete(dir, true);
			}
		}

		internal static string TempDir()
		{
			// The N format writes the Guid as 32 hex digits without hyphens, giving each test a
			// folder of its own.
			string dir = Path.Combine(Path.GetTempPath(), "docs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		internal static TreeView Tree(Form f)
		{
			return App.Field<TreeView>(f, "tvDirectory");
		}

		internal static PropertyGrid Grid(Form f)
		{
			return App.Field<PropertyGrid>(f, "pgProperties");
		}

		internal static bool Dirty(Form f)
		{
			// Dirty and FileName are public fields on each editor type and are read by reflection,
			// so one helper serves all five kinds.
			return (bool)f.GetType().GetField("Dirty").GetValue(f);
		}

		internal static string FileName(Form f)
		{
			return (string)f.GetType().GetField("FileName").GetValue(f);
		}

		static string[] Texts(TreeNodeCollection nodes)
		{
			List<string> texts = new List<string>();
			foreach (TreeNode n in nodes)
			{
				texts.Add(n.Text);
			}
			return texts.ToArray();
		}

		/// <summary>A key released in a control, as the control's KeyUp handlers see it.</summary>
		internal static void Key(Control c, Keys key)
		{
			// OnKeyUp is protected, so reflection calls it directly and no real key event is
			// posted.
			typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(key) });
		}

		/// <summary>Answers the framework's file dialog: types the path as the file name and clicks Save or Open.</summary>
		internal static Action<Form> FileDialog(string path)
		{
			return d =>
			{
				// Any editable combo box among the dialog's top-level controls gets the path. The
				// dialog is then confirmed by Save or, failing that, by Open, so the same helper
				// answers both kinds of dialog.
				foreach (Control c in d.Controls)
				{
					if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
					{
						c.Text = path;
					}
				}
				(App.FindButton(d, "Save") ?? App.FindButton(d, "Open")).PerformClick();
			};
		}

		internal static GridItem Root(PropertyGrid grid)
		{
			GridItem item = grid.SelectedGridItem;
			// The walk climbs to the grid's root so that Find searches every row, whichever row is
			// selected.
			while (item.Parent != null)
			{
				item = item.Parent;
			}
			return item;
		}

		/// <summary>The row of a property of the selected object, or of a property's sub-object.</summary>
		internal static GridItem Item(PropertyGrid grid, string label)
		{
			return Find(Root(grid), label);
		}

		static GridItem Find(GridItem parent, string label)
		{
			foreach (GridItem item in parent.GridItems)
			{
				// Category rows are searched into. Other rows match only on their exact label and
				// are not searched into, so the first match in grid order wins.
				GridItem found = item.GridItemType == GridItemType.Category ? Find(item, label) : (item.Label == label ? item : null);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>Commits text typed into a grid row, as the grid does on Enter: the value is converted, set and PropertyValueChanged raised.</summary>
		internal static void Type(GridItem item, string text)
		{
			object[] args = { text, null };
			// The grid item's SetValue(object, out string) reports success and leaves any error
			// text in args[1], which the assertion shows on failure.
			bool ok = (bool)item.GetType().GetMethod("SetValue", new Type[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(item, args);
			Assert.True(ok, item.Label + ": " + args[1]);
		}

		/// <summary>The values the grid's drop-down offers for a row.</summary>
		static List<string> Accepted(GridItem item)
		{
			List<string> values = new List<string>();
			foreach (object value in (ICollection)item.GetType().GetProperty("AcceptedValues").GetValue(item, null))
			{
				values.Add((string)value);
			}
			return values;
		}
	}
}
