/*
 * Drives the markup editor through the same calls the property grid makes, answers its dialogs
 * with scripted actions, and checks what ends up stored. The nested Grid acts as both the type
 * descriptor context and the editor service: Edit fetches a property's UITypeEditor, requires a
 * modal style and writes back whatever EditValue returns. Typing and Content build answers that
 * fill a dialog's fields and then press a menu item or button. App.Answering runs the triggering
 * action and is given the answers in the order the dialogs are expected. The Atom tests also save
 * and reopen documents through the main window, to show that content bytes and modes survive a
 * round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Syndication_Studio;
using Xunit;

namespace Syndication_Studio.Tests
{
	/// <summary>
	/// The markup editor behind the "..." button of every HTML property, and Atom content editing.
	/// </summary>
	public class MarkupEditorTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each Fact, so this start runs once per test and is
		/// paired with the Stop in Dispose.
		/// </summary>
		public MarkupEditorTests()
		{
			App.Start();
		}

		public void Dispose()
		{
			App.Stop();
		}

		/// <summary>
		/// What the property grid hands a UITypeEditor: the object, the property and the service.
		/// </summary>
		class Grid : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			object instance;
			PropertyDescriptor property;

			public Grid(object instance, string name)
			{
				this.instance = instance;
				// The descriptor is looked up by its grid name, such as "Description", which
				// differs from the backing field description. A name with no match gives null, and
				// Edit then fails.
				property = TypeDescriptor.GetProperties(instance)[name];
			}

			/// <summary>Clicks "..." as the grid does and sets what the editor returns.</summary>
			public void Edit()
			{
				// This is the same editor lookup the grid makes for the property, so the tests
				// below prove which editor the grid would open.
				UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
				// The editor must ask for a modal dialog, which is what routes it through
				// ShowDialog below.
				Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(this));
				// This object is passed as both context and service provider. Whatever EditValue
				// returns is written back, so an editor that returns the old value on discard
				// leaves the property unchanged, which the cmdCloseNoSave case relies on.
				property.SetValue(instance, editor.EditValue(this, this, property.GetValue(instance)));
			}

			public IContainer Container { get { return null; } }
			public object Instance { get { return instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return property; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
			/// <summary>
			/// Only the editor service is offered; any other service request gets null.
			/// </summary>
			public object GetService(Type type) { return type == typeof(IWindowsFormsEditorService) ? this : null; }
			public void CloseDropDown() { }
			public void DropDownControl(Control control) { }
			/// <summary>
			/// Runs the dialog modally, so EditValue blocks here until an answer closes it.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }
		}

		/// <summary>Types html into the markup editor's Source Code tab, then clicks a File menu item.</summary>
		static Action<Form> Typing(string html, string close)
		{
			return delegate(Form f)
			{
				// The Source Code view is a composite control whose inner TextBox field, box,
				// holds the markup; setting its Text stands for typing.
				App.Field<TextBox>(App.Field<Control>(f, "txtSource"), "box").Text = html;
				// close names the item that ends the dialog. cmdClose and mnuFileClose keep the
				// text, and cmdCloseNoSave discards it, as the first test checks.
				App.Click(f, close);
			};
		}

		/// <summary>
		/// Atom content is held as bytes. ASCII decoding is enough because every test string here
		/// is plain ASCII.
		/// </summary>
		static string Ascii(byte[] bytes)
		{
			return Encoding.ASCII.GetString(bytes);
		}

		[Fact]
		public void DotsButtonEditsEachHtmlPropertyAsItsOwnType()
		{
			RSS2Item item = new RSS2Item();
			item.description = "old";
			List<string> seen = App.Answering(new Grid(item, "Description").Edit, Typing("<p>new</p>", "cmdClose"));
			// Only the part before the first newline of the first dialog entry is compared, which
			// is its caption.
			Assert.Equal("Markup Editor", seen[0].Split('\n')[0]);
			Assert.Equal("<p>new</p>", item.description);
			App.Answering(new Grid(item, "Description").Edit, Typing("<p>gone</p>", "cmdCloseNoSave"));
			Assert.Equal("<p>new</p>", item.description);

			AtomEntry entry = new AtomEntry();
			// Titles are Atom content constructs holding bytes, so the same editor must turn bytes
			// into text on the way in and back into bytes on the way out.
			entry.title.content = Encoding.ASCII.GetBytes("plain");
			App.Answering(new Grid(entry, "Title").Edit, Typing("<i>T</i> &amp; U", "mnuFileClose"));
			Assert.Equal("<i>T</i> &amp; U", Ascii(entry.title.content));
			// Keeping markup also retypes the plain title as HTML and marks it escaped.
			Assert.Equal("text/html", entry.title.type);
			Assert.Equal("escaped", entry.title.mode);

			// Every HTML property has the editor; the string ones show in the grid on one line.
			object[] owners = { new Entry(), new Solution(), new AtomFeed(), new AtomFeed(), new AtomFeed(), new AtomFeed(), new AtomEntry() };
			// owners and names are paired by index; AtomFeed appears four times because it has
			// four HTML properties.
			string[] names = { "Content", "EmptyContent", "Title", "Tagline", "Copyright", "Info", "Summary" };
			for (int i = 0; i < owners.Length; i++)
			{
				PropertyDescriptor p = TypeDescriptor.GetProperties(owners[i])[names[i]];
				Assert.IsType<MarkupEditor>(p.GetEditor(typeof(UITypeEditor)));
			}
			// Each line break, CRLF or bare LF, becomes one space, so "a\r\nb\nc" shows as "a b
			// c".
			Assert.Equal("a b c", TypeDescriptor.GetProperties(item)["Description"].Converter.ConvertToString("a\r\nb\nc"));
		}

		static TextBox Box(Control owner, string name)
		{
			// Takes the first child of the named view as the TextBox holding its text; the cast
			// throws if that child is anything else.
			return (TextBox)App.Field<Control>(owner, name).Controls[0];
		}

		[Fact]
		public void EditorTabsCarryEditsAndFormatTheSelection()
		{
			RSS2Item item = new RSS2Item();
			// The stored text uses a bare LF, which the design tab shows back with CRLF, as the
			// second log entry expects.
			item.description = "one two\nthree";
			List<string> log = new List<string>();
			Action<Form> edit = delegate(Form f)
			{
				TabControl tabs = App.Field<TabControl>(f, "tabs");
				// Three words give "Word Count: 3" before any edit.
				log.Add(App.Field<TD.SandBar.LabelItem>(f, "lblWordCount").Text);
				// Index 1 is the design view; the test uses 0 as source and 2 as preview.
				tabs.SelectedIndex = 1;
				TextBox box = Box(f, "dhtmlEdit");
				log.Add(box.Text);
				// Selects "two", at start 4 with length 3 in "one two\r\nthree". Each later
				// command nests its tag inside the earlier ones, so bold ends outermost and color
				// innermost in the expected html.
				box.Select(4, 3);
				App.Click(f, "cmdBold");
				App.Click(f, "mnuFormatCenter");
				App.Click(f, "dmnuSize5");
				// The link command opens a dialog for the address, which the link delegate
				// answers.
				App.Click(f, "cmdFormatLink");
				App.Click(f, "dmnuFontMonospace");
				// The color button applies Black here, and its text reads Black afterwards.
				App.Click(f, "cmdColor");
				log.Add(box.Text);
				// Collects toolbar state after formatting: the color and font names, the Bold,
				// Center and Align Left checks, and the size menu's text.
				log.Add(App.Field<TD.SandBar.ButtonItem>(f, "cmdColor").Text + " " + App.Field<TD.SandBar.DropDownMenuItem>(f, "dmnuFont").Text + " "
					+ App.Field<TD.SandBar.MenuButtonItem>(f, "mnuFormatBold").Checked
					+ " " + App.Field<TD.SandBar.MenuButtonItem>(f, "mnuFormatCenter").Checked + " " + App.Field<TD.SandBar.MenuButtonItem>(f, "mnuFormatAlignLeft").Checked
					+ " " + App.Field<TD.SandBar.DropDownMenuItem>(f, "dmnuSize").Text);
				// With the caret at the start, outside the bold tag, the raised click handler
				// refreshes the toolbar, so Bold reads False.
				box.Select(0, 0);
				App.Call(f, "dhtmlEdit_onclick", null, EventArgs.Empty);
				log.Add(App.Field<TD.SandBar.MenuButtonItem>(f, "mnuFormatBold").Checked + "");
				// The preview tab shows the same html as the design tab.
				tabs.SelectedIndex = 2;
				log.Add(Box(f, "dhtmlPreview").Text);
				tabs.SelectedIndex = 0;
				// The source tab carries the design edits, and appending a fourth word raises the
				// count to 4.
				App.Field<TextBox>(App.Field<Control>(f, "txtSource"), "box").AppendText("\nfour");
				log.Add(App.Field<TD.SandBar.LabelItem>(f, "lblWordCount").Text);
				App.Click(f, "cmdClose");
			};
			Action<Form> link = delegate(Form f)
			{
				// The link dialog's first control takes the address.
				f.Controls[0].Text = "http://example.com/";
				App.FindButton(f, "OK").PerformClick();
			};
			// Answers in order: the editor form, then the link dialog, and then "OK" for one more
			// dialog.
			App.Answering(new Grid(item, "Description").Edit, edit, link, "OK");
			string html = "one <b><div align=\"center\"><font size=\"5\"><a href=\"http://example.com/\"><font face=\"monospace\"><font color=\"Black\">two</font></font></a></font></div></b>\r\nthree";
			Assert.Equal(new string[] { "Word Count: 3", "one two\r\nthree", html, "Black monospace True True False 5 - Large", "False", html, "Word Count: 4" }, log.ToArray());
			// The bare LF appended in the source tab is stored as CRLF after the formatted html.
			Assert.Equal(html + "\r\nfour", item.description);
		}

		[Fact]
		public void EditorKeepsBoundsToolbarsAndLastTabInSettings()
		{
			RSS2Item item = new RSS2Item();
			Action<Form> first = delegate(Form f)
			{
				// Changes the tab, the toolbar's dock line and the bounds, then closes without
				// saving the text; these window settings must persist even though the content is
				// discarded.
				App.Field<TabControl>(f, "tabs").SelectedIndex = 1;
				App.Field<TD.SandBar.ToolBar>(f, "tbFormatting").DockLine = 2;
				f.Bounds = new Rectangle(40, 50, 640, 480);
				App.Click(f, "mnuFileCloseNoSave");
			};
			App.Answering(new Grid(item, "Description").Edit, first);
			// After the stop and restart, the values can only come back through stored settings.
			App.Stop();
			App.Start(true);
			string seen = null;
			Action<Form> again = delegate(Form f)
			{
				seen = App.Field<TabControl>(f, "tabs").SelectedIndex + " " + f.Bounds + " " + App.Field<TD.SandBar.ToolBar>(f, "tbFormatting").DockLine;
				App.Click(f, "mnuFileCloseNoSave");
			};
			App.Answering(new Grid(item, "Description").Edit, again);
			Assert.Equal("1 " + new Rectangle(40, 50, 640, 480) + " 2", seen);
		}

		/// <summary>Fills the content editor and clicks a button; with no text, Load File... picks the content first.</summary>
		static Action<Form> Content(string type, string mode, string text, string button)
		{
			return delegate(Form f)
			{
				// The mode combo takes display names such as "Escaped", not stored forms.
				App.Field<TextBox>(f, "txtType").Text = type;
				App.Field<ComboBox>(f, "cmbMode").SelectedItem = mode;
				// A null text means the content comes from a file. Load File... opens a file
				// dialog, which must be answered next, for example by Pick.
				if (text != null)
					App.Field<TextBox>(f, "txtContent").Text = text;
				else
					App.FindButton(f, "Load File...").PerformClick();
				App.FindButton(f, button).PerformClick();
			};
		}

		/// <summary>Picks a file in the open file dialog.</summary>
		static Action<Form> Pick(string file)
		{
			return delegate(Form f)
			{
				// Writes the path into each visible combo box, where the open dialog takes the
				// file name, and then presses Open.
				foreach (Control c in f.Controls)
					if (c is ComboBox && c.Visible)
						c.Text = file;
				App.FindButton(f, "Open").PerformClick();
			};
		}

		[Fact]
		public void AtomContentIsEditedInItsModeAndSavedWithTheSameBytes()
		{
			string dir = Path.Combine(Path.GetTempPath(), "MarkupEditorTests-atom");
			// CreateDirectory also succeeds if the folder is left from an earlier run.
			Directory.CreateDirectory(dir);
			string data = Path.Combine(dir, "data.bin");
			// Holds all 256 byte values, so every byte, including bytes that are not valid text,
			// must survive loading, saving and reopening.
			byte[] bytes = new byte[256];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = (byte)i;
			File.WriteAllBytes(data, bytes);

			fMain w = fMain.wnd;
			// A new Atom document gets one entry, which stays the parent for the content inserts
			// below.
			w.NewAtom();
			fAtom atom = (fAtom)w.ActiveMdiChild;
			App.Click(w, "mnuInsertNewEntry");
			TreeNode entry = atom.tvDirectory.SelectedNode;
			// The inserts use the toolbar, the menu and the context menu in turn: escaped text
			// with markup characters, a file, XML text, a cancelled insert and empty HTML.
			App.Answering(delegate { App.Click(w, "cmdInsertNewContent"); }, Content("text/plain", "Escaped", "a < b &\r\nc", "OK"));
			// The entry is selected again before each insert so that every content node lands
			// under it.
			atom.tvDirectory.SelectedNode = entry;
			// Although XML mode is chosen, file data is stored in base64 mode, as asserted below.
			App.Answering(delegate { App.Click(w, "mnuInsertNewContent"); }, Content("application/octet-stream", "XML", null, "OK"), Pick(data));
			atom.tvDirectory.SelectedNode = entry;
			App.Answering(delegate { App.Click(w, "cmAtomInsertNewContent"); }, Content("text/xml", "XML", "<p>x</p>", "OK"));
			atom.tvDirectory.SelectedNode = entry;
			App.Answering(delegate { App.Click(w, "mnuInsertNewContent"); }, Content("text/plain", "XML", "dropped", "Cancel"));
			atom.tvDirectory.SelectedNode = entry;
			// Empty HTML content is inserted and then filled through the markup editor, which
			// stores the markup as bytes.
			App.Answering(delegate { App.Click(w, "mnuInsertNewContent"); }, Content("text/html", "Escaped", "", "OK"));
			App.Answering(delegate { App.Click(w, "cmdEditAtomContent"); }, Typing("<b>bold</b>", "cmdClose"));

			// Four nodes, named by content type; the cancelled text/plain insert added none.
			Assert.Equal(new string[] { "text/plain", "application/octet-stream", "text/xml", "text/html" }, Texts(entry));
			AtomContentConstruct binary = (AtomContentConstruct)entry.Nodes[1].Tag;
			Assert.Equal("base64", binary.mode);
			Assert.Equal(bytes, binary.content);
			Assert.Equal("<b>bold</b>", Ascii(((AtomContentConstruct)entry.Nodes[3].Tag).content));

			string file = Path.Combine(dir, "content.atom");
			// On saving, escaped mode writes markup characters as entities, base64 mode writes the
			// encoded bytes, and xml mode writes the markup as it is.
			Assert.True(atom.Save(file));
			string xml = File.ReadAllText(file);
			Assert.Contains("mode=\"escaped\">a &lt; b &amp;", xml);
			Assert.Contains("mode=\"base64\">" + Convert.ToBase64String(bytes) + "<", xml);
			Assert.Contains("mode=\"xml\"><p>x</p><", xml);
			Assert.Contains("mode=\"escaped\">&lt;b&gt;bold&lt;/b&gt;<", xml);

			// Reopening builds new nodes, whose modes and contents must match the originals byte
			// for byte.
			w.Open(file);
			TreeNode opened = ((fAtom)w.ActiveMdiChild).tvDirectory.Nodes[0].Nodes[0];
			Assert.NotSame(entry, opened);
			Assert.Equal(Texts(entry), Texts(opened));
			for (int i = 0; i < entry.Nodes.Count; i++)
			{
				AtomContentConstruct before = (AtomContentConstruct)entry.Nodes[i].Tag;
				AtomContentConstruct after = (AtomContentConstruct)opened.Nodes[i].Tag;
				Assert.Equal(before.mode, after.mode);
				Assert.Equal(before.content, after.content);
			}
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Returns the captions of the node's children in tree order.
		/// </summary>
		static string[] Texts(TreeNode parent)
		{
			List<string> texts = new List<string>();
			foreach (TreeNode n in parent.Nodes)
				texts.Add(n.Text);
			return texts.ToArray();
		}

		[Fact]
		public void ContentEditorKeepsOldContentUntilOkAndOnlyContentNodesOpenIt()
		{
			string file = Path.Combine(Path.GetTempPath(), "MarkupEditorTests-html.atom");
			// A 0.3 Atom feed with one entry, holding escaped HTML content and plain text content
			// with no mode.
			File.WriteAllText(file, "<feed version=\"0.3\" xmlns=\"http://purl.org/atom/ns#\"><title>F</title><entry><title>E</title>"
				+ "<content type=\"text/html\" mode=\"escaped\">&lt;p&gt;old&lt;/p&gt;</content><content type=\"text/plain\">abc</content></entry></feed>");
			fMain w = fMain.wnd;
			w.Open(file);
			fAtom atom = (fAtom)w.ActiveMdiChild;
			TreeNode entry = atom.tvDirectory.Nodes[0].Nodes[0];
			AtomContentConstruct html = (AtomContentConstruct)entry.Nodes[0].Tag;
			AtomContentConstruct plain = (AtomContentConstruct)entry.Nodes[1].Tag;

			atom.tvDirectory.SelectedNode = entry;
			// With the entry selected rather than a content node, Edit Atom Content refuses with a
			// message box.
			List<string> seen = App.Answering(delegate { App.Click(w, "mnuEditAtomContent"); }, "OK");
			Assert.StartsWith("Unable to Comply", seen[0]);

			// Double-clicking a content node opens the markup editor. Discarding leaves both the
			// bytes and the document's Dirty flag unchanged.
			atom.tvDirectory.SelectedNode = entry.Nodes[0];
			App.Answering(delegate { App.Call(atom, "tvDirectory_DoubleClick", null, EventArgs.Empty); }, Typing("<p>new</p>", "cmdCloseNoSave"));
			Assert.Equal("<p>old</p>", Ascii(html.content));
			Assert.False(atom.Dirty);
			// Keeping the edit through the context menu stores the new markup and marks the
			// document dirty.
			App.Answering(delegate { App.Click(w, "cmAtomEditContent"); }, Typing("<p>new</p>", "mnuFileClose"));
			Assert.Equal("<p>new</p>", Ascii(html.content));
			Assert.True(atom.Dirty);

			// Base 64 shows a placeholder and gives the text back when a text mode is chosen again.
			List<string> shown = new List<string>();
			Action<Form> modes = delegate(Form f)
			{
				TextBox text = App.Field<TextBox>(f, "txtContent");
				ComboBox mode = App.Field<ComboBox>(f, "cmbMode");
				// The first entry records the plain content's text with the display name for no
				// mode.
				shown.Add(mode.SelectedItem + ":" + text.Text);
				text.Text = "xyz";
				// The placeholder counts the typed bytes, so "xyz" gives 3.
				mode.SelectedItem = "Base 64";
				shown.Add(text.ReadOnly + ":" + text.Text);
				mode.SelectedItem = "Escaped";
				shown.Add(text.ReadOnly + ":" + text.Text);
				// Cancel keeps the content and the null mode as they were loaded, despite the mode
				// switches.
				App.FindButton(f, "Cancel").PerformClick();
			};
			atom.tvDirectory.SelectedNode = entry.Nodes[1];
			App.Answering(delegate { App.Click(w, "mnuEditAtomContent"); }, modes);
			Assert.Equal(new string[] { "No mode specified:abc", "True:(Encoded File Data; 3 bytes)", "False:xyz" }, shown.ToArray());
			Assert.Equal("abc", Ascii(plain.content));
			Assert.Null(plain.mode);
			File.Delete(file);
		}
	}
}
