/*
 * Edits one Atom feed as a tree: a single root node holds an AtomFeed, its children are entries,
 * feed-level contributors and links, and each entry's children are its content, contributors and
 * links. Every node's Tag carries its model object, and its ImageIndex marks the kind (0 feed, 1
 * and 2 entry, 3 content, 4 contributor, 5 link); Save, the insert methods and the menu code pick
 * nodes by that index or by Tag type. Open builds the tree from a parsed XML document, and Save
 * walks it back out through the WriteConstruct overloads. The property grid edits whichever Tag is
 * selected, while handlers keep node labels, Dirty and, when the DynamicDates setting is on,
 * modification dates in step. Menu items, settings and the clipboard node are shared through
 * fMain.
 */
namespace Syndication_Studio
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.ComponentModel;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	
	public class fAtom : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TreeView tvDirectory;
		private System.Windows.Forms.Splitter split;
		public System.Windows.Forms.PropertyGrid pgProperties;
		private System.Windows.Forms.ImageList ilFeed;		
		private System.ComponentModel.IContainer components;
		
		public fAtom()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Set while fAtom_KeyDown sends its own keystrokes. KeyPreview routes those synthetic keys
		/// back through the same handler, so this flag stops them from being handled a second time.
		/// </summary>
		public bool keyproc;
		/// <summary>
		/// True once the tree differs from what was opened or created. New and Open clear it, every
		/// edit path here sets it, and fAtom_Closing offers to save when it is set.
		/// </summary>
		public bool Dirty;
		public string FileName;
		/// <summary>
		/// Node currently highlighted as a drop target. DragOver moves the highlight, and DragLeave
		/// and DragDrop restore its background.
		/// </summary>
		public System.Windows.Forms.TreeNode drugnode;
		
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
				components.Dispose();
			
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out the tree docked left, the splitter and the grid docked right. KeyPreview lets
		/// fAtom_KeyDown see keys aimed at the grid, and Closed also runs fAtom_Leave so the main
		/// menus are disabled once the form is gone.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fAtom));
			this.tvDirectory = new System.Windows.Forms.TreeView();
			this.ilFeed = new System.Windows.Forms.ImageList(this.components);
			this.split = new System.Windows.Forms.Splitter();
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// tvDirectory
			// 
			this.tvDirectory.AllowDrop = true;
			this.tvDirectory.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvDirectory.HideSelection = false;
			this.tvDirectory.ImageList = this.ilFeed;
			this.tvDirectory.Name = "tvDirectory";
			this.tvDirectory.Size = new System.Drawing.Size(216, 342);
			this.tvDirectory.TabIndex = 6;
			this.tvDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvDirectory_MouseDown);
			this.tvDirectory.DragOver += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragOver);
			this.tvDirectory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvDirectory_KeyUp);
			this.tvDirectory.DoubleClick += new System.EventHandler(this.tvDirectory_DoubleClick);
			this.tvDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDirectory_AfterSelect);
			this.tvDirectory.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragEnter);
			this.tvDirectory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvDirectory_ItemDrag);
			this.tvDirectory.DragLeave += new System.EventHandler(this.tvDirectory_DragLeave);
			this.tvDirectory.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragDrop);
			// 
			// ilFeed
			// 
			this.ilFeed.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilFeed.ImageSize = new System.Drawing.Size(16, 16);
			this.ilFeed.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFeed.ImageStream")));
			this.ilFeed.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// split
			// 
			this.split.Location = new System.Drawing.Point(216, 0);
			this.split.Name = "split";
			this.split.Size = new System.Drawing.Size(4, 342);
			this.split.TabIndex = 7;
			this.split.TabStop = false;
			this.split.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.split_SplitterMoved);
			// 
			// pgProperties
			// 
			this.pgProperties.BackColor = System.Drawing.SystemColors.Control;
			this.pgProperties.CommandsVisibleIfAvailable = true;
			this.pgProperties.Dock = System.Windows.Forms.DockStyle.Right;
			this.pgProperties.LargeButtons = false;
			this.pgProperties.LineColor = System.Drawing.SystemColors.ControlLight;
			this.pgProperties.Location = new System.Drawing.Point(220, 0);
			this.pgProperties.Name = "pgProperties";
			this.pgProperties.Size = new System.Drawing.Size(348, 342);
			this.pgProperties.TabIndex = 9;
			this.pgProperties.Text = "PropertyGrid";
			this.pgProperties.ToolbarVisible = false;
			this.pgProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			// 
			// fAtom
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 342);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pgProperties,
																		  this.split,
																		  this.tvDirectory});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "fAtom";
			this.Text = "Atom: [Unsaved File]";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fAtom_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fAtom_Closing);
			this.Load += new System.EventHandler(this.fAtom_Load);
			this.Leave += new System.EventHandler(this.fAtom_Leave);
			this.Enter += new System.EventHandler(this.fAtom_Enter);
			// Mono raises neither Enter nor Leave for an MDI child (fMain.DocumentEntered).
			this.LostFocus += delegate { fMain.DocumentEntered(new System.EventHandler(this.fAtom_Enter), new System.EventHandler(this.fAtom_Leave)); };
			this.Closed += new System.EventHandler(this.fAtom_Leave);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Starts an empty document: the root node gets a fresh AtomFeed and the grey colour that
		/// marks a placeholder label. Its ImageIndex stays at the default 0, the feed icon. Dirty
		/// is false so closing an untouched new feed does not prompt.
		/// </summary>
		public void New()
		{
			TreeNode n = tvDirectory.Nodes.Add("[Untitled Feed]");
			AtomFeed f = new AtomFeed();
			if(fMain.settings.DynamicDates)
				f.DateModified = DateTime.Now;
			n.Tag = f;
			n.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = n;
			Dirty = false;
		}
		
		public void InsertNewEntry()
		{
			// Every insert method assumes the root feed node exists at Nodes[0]; with nothing
			// selected, that root becomes the selection.
			if(tvDirectory.SelectedNode == null)
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			
			TreeNode kn;
			// Entries normally go last. With InsertAhead set, the new node goes just before the
			// first existing entry (ImageIndex 1 or 2), after any feed-level contributors and
			// links in front of it; for example children [link, entryA, entryB] become [link, new,
			// entryA, entryB]. With no entries yet it is appended.
			if(!fMain.settings.InsertAhead)
				kn = tvDirectory.Nodes[0].Nodes.Add("[Untitled Entry]");
			else {
				bool added = false;
				kn = new TreeNode("[Untitled Entry]");
				foreach(TreeNode n in tvDirectory.Nodes[0].Nodes) {
					if(n.ImageIndex > 0 && n.ImageIndex < 3) {
						tvDirectory.Nodes[0].Nodes.Insert(n.Index, kn);
						added = true;
						break;
					}
				}
				if(!added)
					tvDirectory.Nodes[0].Nodes.Add(kn);
			}
			
			// Index 1 is the normal entry icon and 2 the selected one; Save and InsertAhead
			// recognise entries by this 1 to 2 range.
			kn.ImageIndex = 1;
			kn.SelectedImageIndex = 2;
			
			AtomEntry e = new AtomEntry();
			if(fMain.settings.DynamicDates)
				e.DateCreated = DateTime.Now;
			if(fMain.settings.DynamicDates)
				e.DateModified = DateTime.Now;
			kn.Tag = e;
			kn.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = kn;
			// Adding an entry also counts as a change to the feed.
			if(fMain.settings.DynamicDates)
				((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
			Dirty = true;
		}
		
		public void InsertNewContent()
		{
			if(tvDirectory.SelectedNode == null)
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			
			TreeNode n;
			
			// Finds the owning entry. A selected entry (index 1 or 2) is used directly; for a
			// child (index 3 to 5) its parent is used, unless that parent is the feed, which means
			// a feed-level contributor or link. A selected feed (index 0) is refused.
			if(tvDirectory.SelectedNode.ImageIndex > 0) {
				if(tvDirectory.SelectedNode.ImageIndex < 3)
					n = tvDirectory.SelectedNode;
				else {
					if(tvDirectory.SelectedNode.Parent.Parent == null) {
						MessageBox.Show("You can only insert content under entries.", "Unable to Comply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					n = tvDirectory.SelectedNode.Parent;
				}
			} else {
				MessageBox.Show("You can only insert content under entries.", "Unable to Comply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// Content is appended after the entry's existing children, so Save writes the contents
			// in their tree order.
			TreeNode kn = new TreeNode("[Un-typed content]");
			n.Nodes.Insert(n.Nodes.Count, kn);
			kn.ImageIndex = 3;
			kn.SelectedImageIndex = 3;
			AtomContentConstruct e = new AtomContentConstruct();
			kn.Tag = e;
			kn.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = kn;
			// The node is selected before EditContent runs because EditContent works on the
			// selection. If the editor is cancelled, the placeholder node is removed and nothing
			// is marked dirty.
			if(!EditContent()) {
				kn.Remove();
				return;
			}
			if(fMain.settings.DynamicDates)
				((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
			Dirty = true;
		}
		
		/// <summary>
		/// Opens an editor for the selected content node and returns true only when the user
		/// accepts. Content of type text/html goes to the markup editor as UTF-8 text and comes
		/// back with type text/html and mode escaped, so Save writes it as escaped text. Other
		/// types go to the general content editor, which edits the construct itself; afterwards the
		/// node label becomes the type.
		/// </summary>
		public bool EditContent()
		{
			// ImageIndex 3 identifies content nodes; any other selection, including a feed or an
			// entry, is refused.
			if(tvDirectory.SelectedNode.ImageIndex != 3) {
				MessageBox.Show("You can only edit content with this tool. Select an item of content in the tree and select this tool again.", "Unable to Comply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			
			if(((AtomContentConstruct)tvDirectory.SelectedNode.Tag).type == "text/html") {
				fMarkupEditorForm f = new fMarkupEditorForm();
				f.SetupDocuments();
				UTF8Encoding enc = new UTF8Encoding();
				f.Source = enc.GetString(((AtomContentConstruct)tvDirectory.SelectedNode.Tag).content);
				f.txtSource.Text = f.Source;
				f.txtSource.Caret.SetPos(new Compona.SourceCode.TextPoint(0, 0));
				if(f.ShowDialog() == DialogResult.OK) {
					((AtomContentConstruct)tvDirectory.SelectedNode.Tag).content = enc.GetBytes(f.Source);
					((AtomContentConstruct)tvDirectory.SelectedNode.Tag).type = "text/html";
					((AtomContentConstruct)tvDirectory.SelectedNode.Tag).mode = "escaped";
					Dirty = true;
					// This branch walks Parent and Parent.Parent, so it expects the content to sit
					// under an entry under the feed.
					if(fMain.settings.DynamicDates)
						((AtomEntry)tvDirectory.SelectedNode.Parent.Tag).DateModified = DateTime.Now;
					if(fMain.settings.DynamicDates)
						((AtomFeed)tvDirectory.SelectedNode.Parent.Parent.Tag).DateModified = DateTime.Now;
					DialogResult = DialogResult.OK;
					f.Close();
					return true;
				}
				return false;
			} else {
				ContentEditor c = new ContentEditor();
				fContentEditorForm f = new fContentEditorForm();
				f.content = (AtomContentConstruct)tvDirectory.SelectedNode.Tag;
				f.entryname = tvDirectory.SelectedNode.Parent.Text;
				if(f.ShowDialog() == DialogResult.OK) {
					tvDirectory.SelectedNode.Text = ((AtomContentConstruct)tvDirectory.SelectedNode.Tag).type;
					tvDirectory.SelectedNode.ForeColor = SystemColors.WindowText;
					pgProperties.Refresh();
					Dirty = true;
					if(fMain.settings.DynamicDates)
						((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
					f.Close();
					return true;
				}
				f.Close();
				return false;
			}
		}
		
		public void InsertNewContributor()
		{
			if(tvDirectory.SelectedNode == null)
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];

			TreeNode n;

			// An index above 2 means content, contributor or link, so the new person goes to that
			// node's parent; a selected feed or entry receives it directly. It is inserted at
			// index 0. Save filters children by ImageIndex, so the position only affects the order
			// among contributors.
			if(tvDirectory.SelectedNode.ImageIndex > 2)
				n = tvDirectory.SelectedNode.Parent;
			else
				n = tvDirectory.SelectedNode;
			
			TreeNode kn = new TreeNode("[Un-named Contributor]");
			n.Nodes.Insert(0, kn);			
			kn.ImageIndex = 4;
			kn.SelectedImageIndex = 4;
			AtomPersonConstruct e = new AtomPersonConstruct();
			kn.Tag = e;
			kn.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = kn;
			Dirty = true;
			if(fMain.settings.DynamicDates)
				((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
		}
		
		public void InsertNewLink()
		{
			if(tvDirectory.SelectedNode == null)
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			
			TreeNode n;
			// Uses the same target rule as InsertNewContributor: the selected feed or entry, or
			// the parent of a selected child node.
			if(tvDirectory.SelectedNode.ImageIndex > 2)
				n = tvDirectory.SelectedNode.Parent;
			else
				n = tvDirectory.SelectedNode;
			
			TreeNode kn = new TreeNode("[Untitled Link]");
			n.Nodes.Insert(0, kn);			
			kn.ImageIndex = 5;
			kn.SelectedImageIndex = 5;
			AtomLinkConstruct e = new AtomLinkConstruct();
			kn.Tag = e;
			kn.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = kn;
			Dirty = true;
			if(fMain.settings.DynamicDates)
				((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
		}
		
		/// <summary>
		/// Writes every entry, because a limit of 0 never matches the running count in the overload
		/// below.
		/// </summary>
		public bool Save(string file)
		{
			return Save(file, 0);
		}
		
		public bool Save(string file, int entrylimit)
		{
			XmlTextWriter writer;
			try {
				writer = new XmlTextWriter(file, new System.Text.UTF8Encoding());
			} catch {
				return false;
			}
			// Line breaks and two-space indents are written by hand, because this writer's
			// Formatting is left at its default of none.
			writer.WriteStartDocument();
			writer.WriteWhitespace("\r\n");
			writer.WriteComment(fMain.CreatedWith);
			writer.WriteWhitespace("\r\n");
			
			AtomFeed feed = (AtomFeed)tvDirectory.Nodes[0].Tag;
			writer.WriteStartElement("feed");
			writer.WriteAttributeString("version", "0.3");
			// Language 0 means none; any other value indexes the language-tag table, the inverse
			// of GetIDFromTag in Open.
			if(feed.language > 0)
				writer.WriteAttributeString("xml:lang", SpecNSLangTags.tags[feed.language]);
			writer.WriteAttributeString("xmlns", "http://purl.org/atom/ns#");
			writer.WriteWhitespace("\r\n");
			
			// The feed's link property is written as the alternate HTML link. Open moves a
			// document's alternate link into that property rather than into a tree node, so it
			// round-trips here.
			WriteConstruct(writer, "title", feed.title, 1);
			writer.WriteWhitespace("  ");
			writer.WriteStartElement("link");
			writer.WriteAttributeString("rel", "alternate");
			writer.WriteAttributeString("type", "text/html");
			writer.WriteAttributeString("href", feed.link);
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
			
			// Feed-level links and contributors are the root's children with ImageIndex 5 and 4;
			// entries among the same children are skipped here and written later.
			foreach(TreeNode n in tvDirectory.Nodes[0].Nodes) {
				if(n.ImageIndex == 5 /*Link*/) {
					WriteConstruct(writer, "link", (AtomLinkConstruct)n.Tag, 2);
				}
			}
			
			// An author element is written only when at least one of name, url or email is
			// non-empty, so an untouched person construct produces no empty author.
			if((feed.author.name != null && feed.author.name != "") || (feed.author.url != null && feed.author.url != "") || (feed.author.email != null && feed.author.email != "")) {
				WriteConstruct(writer, "author", feed.author, 1);
			}

			foreach(TreeNode n in tvDirectory.Nodes[0].Nodes) {
				if(n.ImageIndex == 4 /*Contributor*/) {
					WriteConstruct(writer, "contributor", (AtomPersonConstruct)n.Tag, 2);
				}
			}
			
			CheckConstruct(writer, "tagline", feed.tagline, 1);

			if(feed.id != null && feed.id != "") {
				writer.WriteWhitespace("  ");
				writer.WriteElementString("id", feed.id);
				writer.WriteWhitespace("\r\n");
			}
			
			writer.WriteWhitespace("  ");
			writer.WriteStartElement("generator");
			writer.WriteAttributeString("url", "http://www.galtalor.example");
			writer.WriteAttributeString("version", Application.ProductVersion);
			writer.WriteString("Pririlia Developments Syndication Studio 2004");
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
			
			
			CheckConstruct(writer, "copyright", feed.copyright, 1);
			CheckConstruct(writer, "info", feed.info, 1);
			if(feed.modified != null && feed.modified != "") {
				writer.WriteWhitespace("  ");
				writer.WriteElementString("modified", feed.modified);
				writer.WriteWhitespace("\r\n");
			}
			
			int c = 0;
			AtomEntry e;
			foreach(TreeNode n in tvDirectory.Nodes[0].Nodes) {
				// Entries are the children with ImageIndex 1 or 2. c counts only these, so links
				// and contributors mixed in among them do not use up the limit.
				if(n.ImageIndex > 0 && n.ImageIndex < 3) {
					c++;
					e = (AtomEntry)n.Tag;
					writer.WriteWhitespace("  ");
					writer.WriteStartElement("entry");
					writer.WriteWhitespace("\r\n");
					WriteConstruct(writer, "title", e.title, 2);
					
					writer.WriteWhitespace("    ");
					writer.WriteStartElement("link");
					writer.WriteAttributeString("rel", "alternate");
					writer.WriteAttributeString("type", "text/html");
					writer.WriteAttributeString("href", e.link);
					writer.WriteEndElement();
					writer.WriteWhitespace("\r\n");
					
					foreach(TreeNode l in n.Nodes) {
						if(l.ImageIndex == 5 /*Link*/) {
							WriteConstruct(writer, "link", (AtomLinkConstruct)l.Tag, 2);
						}
					}
					
					if((e.author.name != null && e.author.name != "") || (e.author.url != null && e.author.url != "") || (e.author.email != null && e.author.email != "")) {
						WriteConstruct(writer, "author", e.author, 2);
					}
					
					foreach(TreeNode r in n.Nodes) {
						if(r.ImageIndex == 4 /*Contributor*/) {
							WriteConstruct(writer, "contributor", (AtomPersonConstruct)r.Tag, 2);
						}
					}
					
					if(e.id != null && e.id != "") {
						writer.WriteWhitespace("    ");
						writer.WriteElementString("id", e.id);
						writer.WriteWhitespace("\r\n");
					}
					if(e.modified != null && e.modified != "") {
						writer.WriteWhitespace("    ");
						writer.WriteElementString("modified", e.modified);
						writer.WriteWhitespace("\r\n");
					}
					// With DynamicDates, DateIssued is stamped with the save time before issued is
					// tested and written.
					if(fMain.settings.DynamicDates)
						e.DateIssued = DateTime.Now;
					if(e.issued != null && e.issued != "") {
						writer.WriteWhitespace("    ");
						writer.WriteElementString("issued", e.issued);
						writer.WriteWhitespace("\r\n");
					}
					if(e.created != null && e.created != "") {
						writer.WriteWhitespace("    ");
						writer.WriteElementString("created", e.created);
						writer.WriteWhitespace("\r\n");
					}	
					CheckConstruct(writer, "summary", e.summary, 2);
					// Contents are written last in each entry, in tree order.
					foreach(TreeNode r in n.Nodes) {
						if(r.ImageIndex == 3 /*AtomContent*/) {
							WriteConstruct(writer, "content", (AtomContentConstruct)r.Tag, 2);
						}
					}
					
					writer.WriteWhitespace("  ");
					writer.WriteEndElement();
					writer.WriteWhitespace("\r\n");
					if(c == entrylimit)
						break;
				}
			}
			
			writer.WriteEndDocument();
			writer.Close();			
			// Refreshing the grid shows any date just stamped on the selected entry.
			pgProperties.Refresh();
			return true;
		}
		
		/// <summary>
		/// Writes the construct only when its byte content is non-empty.
		/// </summary>
		private void CheckConstruct(XmlTextWriter writer, string name, AtomContentConstruct content, int depth)
		{
			if(content.content.Length > 0)
				WriteConstruct(writer, name, content, depth);
		}
		/// <summary>
		/// The mode decides how the stored bytes come out: "escaped" is written as text and escaped
		/// by the writer, "base64" is encoded, and any other mode is written raw as markup. The
		/// bytes are decoded as UTF-8 in every branch.
		/// </summary>
		private void WriteConstruct(XmlTextWriter writer, string name, AtomContentConstruct content, int depth)
		{
			UTF8Encoding enc = new UTF8Encoding();
			
			// depth counts two-space indent levels; for example, depth 2 gives four spaces.
			for(int i = 0; i<depth; i++)
				writer.WriteWhitespace("  ");
			
			writer.WriteStartElement(name);
			
			// The type and mode attributes are left out when null or empty; with no mode, the
			// content falls to the raw branch below.
			if(content.type != null && content.type != "")
				writer.WriteAttributeString("type", content.type);
			
			if(content.mode != null && content.mode != "")
				writer.WriteAttributeString("mode", content.mode);
			
			if(content.mode == "escaped")
				writer.WriteString(new UTF8Encoding().GetString(content.content));
			else if(content.mode == "base64")
				writer.WriteBase64(content.content, 0, content.content.Length);
			else {
				// Raw content is emitted unescaped, exactly as stored, matching the inner markup
				// Open reads for such content. Empty content gives an empty element.
				if(content.content != null && content.content.Length > 0)
					writer.WriteRaw(enc.GetString(content.content));
			}
			
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
		}
		
		/// <summary>
		/// Writes name every time, even when empty, and url and email only when present, each child
		/// indented one level deeper than the element. For example, depth 1 puts the author tag at
		/// two spaces and name at four.
		/// </summary>
		private void WriteConstruct(XmlTextWriter writer, string name, AtomPersonConstruct person, int depth)
		{
			for(int i = 0; i<depth; i++)
				writer.WriteWhitespace("  ");
			writer.WriteStartElement(name);
			writer.WriteWhitespace("\r\n");
			
			for(int i = 0; i<depth + 1; i++)
				writer.WriteWhitespace("  ");
			writer.WriteElementString("name", person.name);
			writer.WriteWhitespace("\r\n");
			
			if(person.url != null && person.url != "") {
				for(int i = 0; i<depth + 1; i++)
					writer.WriteWhitespace("  ");
				writer.WriteElementString("url", person.url);
				writer.WriteWhitespace("\r\n");
			}
			
			if(person.email != null && person.email != "") {
				for(int i = 0; i<depth + 1; i++)
					writer.WriteWhitespace("  ");
				writer.WriteElementString("email", person.email);
				writer.WriteWhitespace("\r\n");
			}

			for(int i = 0; i<depth; i++)
				writer.WriteWhitespace("  ");
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
		}
		
		/// <summary>
		/// rel, type and href are written every time; title only when non-empty. The element has no
		/// content, so it closes as an empty element.
		/// </summary>
		private void WriteConstruct(XmlTextWriter writer, string name, AtomLinkConstruct link, int depth)
		{
			for(int i = 0; i<depth; i++)
				writer.WriteWhitespace("  ");
			writer.WriteStartElement(name);
			writer.WriteAttributeString("rel", link.rel);
			writer.WriteAttributeString("type", link.type);
			writer.WriteAttributeString("href", link.href);
			if(link.title != null && link.title != "")
				writer.WriteAttributeString("title", link.title);
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
		}
		
		/// <summary>
		/// Builds the tree from a parsed document and returns true. Errors thrown by Load are not
		/// caught here and reach the caller. Setting XmlResolver to null on both the document and
		/// the reader stops external resources such as DTDs from being fetched while loading.
		/// </summary>
		public bool Open(XmlTextReader reader)
		{
			XmlDocument xml = new XmlDocument();
			xml.XmlResolver = null;
			if(reader != null)
				reader.XmlResolver = null;
			xml.Load(reader);
			// The root is looked up by local name in the feed namespace. Single-valued fields
			// below come from the first child with that name; absent ones give null strings or
			// unfilled constructs.
			XmlNode feed = xml["feed", "http://purl.org/atom/ns#"];
			
			// The feed node is added before any children so that it is Nodes[0], which every other
			// method relies on.
			TreeNode n = new TreeNode();
			n.ImageIndex = 0;
			n.SelectedImageIndex = 0;
			AtomFeed f = new AtomFeed();
			n.Tag = f;
			tvDirectory.Nodes.Add(n);
			
			f.language = SpecNSLangTags.GetIDFromTag(ReadAttribute(feed.Attributes["xml:lang"]));
			f.title = ReadContent(feed["title"]);
			n.Text = new UTF8Encoding().GetString(f.title.content);
			f.author = ReadPerson(feed["author"]);
			f.tagline = ReadContent(feed["tagline"]);
			f.id = ReadNode(feed["id"]);
			f.copyright = ReadContent(feed["copyright"]);
			f.info = ReadContent(feed["info"]);
			f.modified = ReadNode(feed["modified"]);
			
			// Repeating children are walked in document order. Contributors and non-alternate
			// links become nodes under the feed, and entries become entry nodes. An alternate link
			// only fills the link property, which Save writes back as the alternate link, so it
			// never appears in the tree.
			foreach(XmlNode nt in feed) {
				if(nt.LocalName == "contributor") {
					AtomPersonConstruct pc = ReadPerson(nt);
					TreeNode m = new TreeNode();
					m.ImageIndex = 4;
					m.SelectedImageIndex = 4;
					m.Tag = pc;
					m.Text = pc.name;
					if(m.Text == null || m.Text == "") {
						m.Text = "[Un-named Contributor]";
						m.ForeColor = SystemColors.AppWorkspace;
					}
					n.Nodes.Add(m);
				} else if(nt.LocalName == "link") {
					AtomLinkConstruct lc = ReadLink(nt);
					if(lc.rel == "alternate") {
						f.link = lc.href;
					} else {
						TreeNode m = new TreeNode();
						m.ImageIndex = 5;
						m.SelectedImageIndex = 5;
						m.Tag = lc;
						m.Text = lc.title;
						if(m.Text == null || m.Text == "") {
							m.Text = "[Untitled Link]";
							m.ForeColor = SystemColors.AppWorkspace;
						}
						n.Nodes.Add(m);
					}
				} else if(nt.LocalName == "entry") {
					TreeNode m = new TreeNode();
					AtomEntry e = new AtomEntry();
					m.Tag = e;
					m.ImageIndex = 1;
					m.SelectedImageIndex = 2;
					e.title = ReadContent(nt["title"]);
					m.Text = new UTF8Encoding().GetString(e.title.content);
					if(m.Text == null || m.Text == "") {
						m.Text = "[Untitled Entry]";
						m.ForeColor = SystemColors.AppWorkspace;
					}
					e.author = ReadPerson(nt["author"]);
					e.id = ReadNode(nt["id"]);
					e.modified = ReadNode(nt["modified"]);
					e.issued = ReadNode(nt["issued"]);
					e.created = ReadNode(nt["created"]);
					e.summary = ReadContent(nt["summary"]);
					// Within an entry, content, contributors and non-alternate links become child
					// nodes in document order; the other elements were read into properties above.
					foreach(XmlNode ns in nt) {
						if(ns.LocalName == "content") {
							AtomContentConstruct ac = ReadContent(ns);
							TreeNode o = new TreeNode();
							o.ImageIndex = 3;
							o.SelectedImageIndex = 3;
							o.Tag = ac;
							o.Text = ac.type;
							if(o.Text == null || o.Text == "") {
								o.Text = "[Un-typed Content]";
								o.ForeColor = SystemColors.AppWorkspace;
							}
							m.Nodes.Add(o);
						} else if(ns.LocalName == "contributor") {
							AtomPersonConstruct pc = ReadPerson(ns);
							TreeNode o = new TreeNode();
							o.ImageIndex = 4;
							o.SelectedImageIndex = 4;
							o.Tag = pc;
							o.Text = pc.name;
							if(o.Text == null || o.Text == "") {
								o.Text = "[Un-named Contributor]";
								o.ForeColor = SystemColors.AppWorkspace;
							}
							m.Nodes.Add(o);
						} else if(ns.LocalName == "link") {
							AtomLinkConstruct lc = ReadLink(ns);
							if(lc.rel == "alternate") {
								e.link = lc.href;
							} else {
								TreeNode o = new TreeNode();
								o.ImageIndex = 5;
								o.SelectedImageIndex = 5;
								o.Tag = lc;
								o.Text = lc.title;
								if(o.Text == null || o.Text == "") {
									o.Text = "[Untitled Link]";
									o.ForeColor = SystemColors.AppWorkspace;
								}
								m.Nodes.Add(o);
							}
						}
					}
					n.Nodes.Add(m);
				}
			}
			
			// The feed label was set from the title before the children were read, and it is
			// replaced by the placeholder only when that text came out empty.
			if(n.Text == null || n.Text == "") {
				n.Text = "[Untitled Feed]";
				n.ForeColor = SystemColors.AppWorkspace;
			}
			n.Expand();
			// The tree now matches the file just read, so it starts clean.
			Dirty = false;
			return true;
		}
		
		/// <summary>
		/// A missing attribute gives null rather than an empty string; the null-or-empty checks in
		/// Save treat both the same.
		/// </summary>
		private string ReadAttribute(XmlAttribute attribute)
		{
			if(attribute == null)
				return null;
			return attribute.Value;
		}
		/// <summary>
		/// Returns the element's full text, including the text of any descendants, or null when the
		/// element is missing.
		/// </summary>
		private string ReadNode(XmlNode node)
		{
			if(node == null)
				return null;
			return node.InnerText;
		}
		/// <summary>
		/// A missing element returns a freshly built, unfilled construct, so callers never receive
		/// null.
		/// </summary>
		private AtomContentConstruct ReadContent(XmlNode content)
		{
			AtomContentConstruct c = new AtomContentConstruct();
			if(content == null)
				return c;
			
			// The content is stored as bytes in the form given by mode: decoded for base64,
			// unescaped text for escaped, and inner markup otherwise, without the feed's namespace
			// that InnerXml declares on each inner element. This matches the three branches of
			// WriteConstruct.
			c.type = ReadAttribute(content.Attributes["type"]);
			c.mode = ReadAttribute(content.Attributes["mode"]);
			// Example: for an element in namespace N with no special mode whose inner markup is
			// <div xmlns="N">Hi</div>, the stored bytes are the UTF-8 of <div>Hi</div>.
			if(c.mode == "base64")
				c.content = Convert.FromBase64String(content.InnerText);
			else if(c.mode == "escaped")
				c.content = new UTF8Encoding().GetBytes(content.InnerText);
			else
				c.content = new UTF8Encoding().GetBytes(content.InnerXml.Replace(" xmlns=\"" + content.NamespaceURI + "\"", ""));
			return c;
		}
		
		/// <summary>
		/// Each attribute missing from the element is left null.
		/// </summary>
		private AtomLinkConstruct ReadLink(XmlNode link)
		{
			AtomLinkConstruct l = new AtomLinkConstruct();
			if(link == null)
				return l;
			l.rel = ReadAttribute(link.Attributes["rel"]);
			l.type = ReadAttribute(link.Attributes["type"]);
			l.href = ReadAttribute(link.Attributes["href"]);
			l.title = ReadAttribute(link.Attributes["title"]);
			return l;
		}
		
		/// <summary>
		/// Each missing child element leaves its field null.
		/// </summary>
		private AtomPersonConstruct ReadPerson(XmlNode person)
		{
			AtomPersonConstruct p = new AtomPersonConstruct();
			if(person == null)
				return p;
			p.name = ReadNode(person["name"]);
			p.url = ReadNode(person["url"]);
			p.email = ReadNode(person["email"]);
			return p;
		}		
		
		/// <summary>
		/// Restores the shared splitter position, which split_SplitterMoved saves as a string in
		/// the settings; null means none has been saved yet.
		/// </summary>
		private void fAtom_Load(object sender, System.EventArgs e)
		{
			fMain.FormatPropertyGrid(pgProperties);
			if(fMain.settings.SplitPosition != null)
				split.SplitPosition = int.Parse(fMain.settings.SplitPosition);
		}
		
		/// <summary>
		/// The grid edits the selected node's Tag object directly. The Edit Atom Content menu item
		/// is enabled only for content nodes.
		/// </summary>
		private void tvDirectory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			pgProperties.SelectedObject = e.Node.Tag;
            
			if(tvDirectory.SelectedNode != null)
				fMain.wnd.mnuEditAtomContent.Enabled = tvDirectory.SelectedNode.Tag is AtomContentConstruct;
		}

		private void split_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Stored in the shared settings, so the next form loaded opens with the same split.
			fMain.settings.SplitPosition = split.SplitPosition.ToString();
		}			
		
		/// <summary>
		/// Selects the node under the pointer for any button, so a right-click acts on the clicked
		/// node, and a click on empty space clears both the selection and the grid. Paste is
		/// enabled only when the clipboard node holds an RSS item or an Atom entry. On a
		/// right-click the context menu is set up: with no node, only the contributor and link
		/// inserts are on; with a node, the content insert needs a non-feed node, and cut, copy and
		/// delete need a node with a parent, so they are off for the feed root.
		/// </summary>
		private void tvDirectory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Focus();                                                           
			tvDirectory.Focus();
			tvDirectory.SelectedNode = tvDirectory.GetNodeAt(e.X, e.Y);
			
			((fMain)this.ParentForm).cmAtomPaste.Enabled = !(fMain.clipnode == null) && 
				(fMain.clipnode.Tag is RSS1Item ||
				fMain.clipnode.Tag is RSS2Item ||
				fMain.clipnode.Tag is AtomEntry);
			
			if(tvDirectory.SelectedNode == null) {
				pgProperties.SelectedObject = null;
				if(e.Button == MouseButtons.Right) {
					((fMain)this.ParentForm).cmAtomEditContent.Visible = false;
					((fMain)this.ParentForm).cmAtomCut.BeginGroup = false;
					((fMain)this.ParentForm).cmAtomInsertNewContent.Enabled = false;
					((fMain)this.ParentForm).cmAtomInsertNewContributor.Enabled = true;
					((fMain)this.ParentForm).cmAtomInsertNewLink.Enabled = true;
					((fMain)this.ParentForm).cmAtomCut.Enabled = false;
					((fMain)this.ParentForm).cmAtomCopy.Enabled = false;
					((fMain)this.ParentForm).cmAtomDelete.Enabled = false;
					((fMain)this.ParentForm).cmAtom.Show(tvDirectory, new Point(e.X, e.Y));
				}
			} else {
				if(e.Button == MouseButtons.Right) {
					((fMain)this.ParentForm).cmAtomEditContent.Visible = tvDirectory.SelectedNode.ImageIndex == 3;
					((fMain)this.ParentForm).cmAtomCut.BeginGroup = (tvDirectory.SelectedNode.ImageIndex == 3);
					((fMain)this.ParentForm).cmAtomInsertNewContent.Enabled = (tvDirectory.SelectedNode.ImageIndex > 0);
					((fMain)this.ParentForm).cmAtomInsertNewContributor.Enabled = true;
					((fMain)this.ParentForm).cmAtomInsertNewLink.Enabled = true;
					((fMain)this.ParentForm).cmAtomCut.Enabled = (tvDirectory.SelectedNode.Parent != null);
					((fMain)this.ParentForm).cmAtomCopy.Enabled = (tvDirectory.SelectedNode.Parent != null);
					((fMain)this.ParentForm).cmAtomDelete.Enabled = (tvDirectory.SelectedNode.Parent != null);
					((fMain)this.ParentForm).cmAtom.Show(tvDirectory, new Point(e.X, e.Y));
				}
			}
		}
		
		/// <summary>
		/// Keeps the tree in step with grid edits. A change to the selected object's label field
		/// (Title, Type or Name) relabels its node, falling back to the grey placeholder when the
		/// value is empty. With DynamicDates, the owning entry or feed gets a new DateModified. The
		/// feed is stamped last, unless the edit was to the feed's own DateModified, so a date
		/// typed by hand is not overwritten.
		/// </summary>
		private void pgProperties_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			if(pgProperties.SelectedObject is AtomFeed) {
				if(e.ChangedItem.Label == "Title") {
					if(((AtomContentConstruct)e.ChangedItem.Value).content == null || ((AtomContentConstruct)e.ChangedItem.Value).content.Length == 0) {
						tvDirectory.SelectedNode.Text = "[Untitled Feed]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					} else {
						tvDirectory.SelectedNode.Text = new UTF8Encoding().GetString(((AtomContentConstruct)e.ChangedItem.Value).content);
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			} else if(pgProperties.SelectedObject is AtomEntry) {
				if(e.ChangedItem.Label == "Title") {
					if(((AtomContentConstruct)e.ChangedItem.Value).content == null || ((AtomContentConstruct)e.ChangedItem.Value).content.Length == 0) {
						tvDirectory.SelectedNode.Text = "[Untitled Entry]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					} else {
						tvDirectory.SelectedNode.Text = new UTF8Encoding().GetString(((AtomContentConstruct)e.ChangedItem.Value).content);
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
				// An edit to an entry's own DateModified is likewise left as typed.
				if(fMain.settings.DynamicDates && e.ChangedItem.Label != "DateModified")
					((AtomEntry)pgProperties.SelectedObject).DateModified = DateTime.Now;
			} else if(pgProperties.SelectedObject is AtomContentConstruct) {
				if(e.ChangedItem.Label == "Type") {
					if((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "") {
						tvDirectory.SelectedNode.Text = "[Un-typed Content]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					} else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
				if(fMain.settings.DynamicDates)
					((AtomEntry)tvDirectory.SelectedNode.Parent.Tag).DateModified = DateTime.Now;
			} else if(pgProperties.SelectedObject is AtomPersonConstruct) {
				if(e.ChangedItem.Label == "Name") {
					if((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "") {
						tvDirectory.SelectedNode.Text = "[Un-named Contributor]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					} else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
				// A parent with no parent of its own is the feed, so a feed-level contributor
				// stamps the feed; otherwise the owning entry is stamped.
				if(tvDirectory.SelectedNode.Parent.Parent == null) {
					if(fMain.settings.DynamicDates)
						((AtomFeed)tvDirectory.SelectedNode.Parent.Tag).DateModified = DateTime.Now;
				} else
					if(fMain.settings.DynamicDates)
						((AtomEntry)tvDirectory.SelectedNode.Parent.Tag).DateModified = DateTime.Now;
			} else if(pgProperties.SelectedObject is AtomLinkConstruct) {
				if(e.ChangedItem.Label == "Title") {
					if((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "") {
						tvDirectory.SelectedNode.Text = "[Untitled Link]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					} else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
				if(tvDirectory.SelectedNode.Parent.Parent == null) {
					if(fMain.settings.DynamicDates)
						((AtomFeed)tvDirectory.SelectedNode.Parent.Tag).DateModified = DateTime.Now;
				} else
					if(fMain.settings.DynamicDates)
						((AtomEntry)tvDirectory.SelectedNode.Parent.Tag).DateModified = DateTime.Now;
			}
			
			if(fMain.settings.DynamicDates)
				if(!(e.ChangedItem.Label == "DateModified" && pgProperties.SelectedObject is AtomFeed))
					((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
			
			((fMain)this.ParentForm).Focus();
			Dirty = true;
			pgProperties.Refresh();
		}
		
		/// <summary>
		/// Only non-root nodes can be dragged, and only with the left button, so the feed root
		/// never starts a drag. Both effects are offered; DragEnter and DragOver choose between
		/// them.
		/// </summary>
		private void tvDirectory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if(((TreeNode)e.Item).Parent != null && e.Button == System.Windows.Forms.MouseButtons.Left)
				tvDirectory.DoDragDrop(e.Item, System.Windows.Forms.DragDropEffects.Move | System.Windows.Forms.DragDropEffects.Copy);
		}		
		private void tvDirectory_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(TreeNode))) {
				TreeNode nd = (TreeNode)e.Data.GetData(typeof(System.Windows.Forms.TreeNode));
				TreeNode ti = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new  Point(e.X, e.Y)));
				// Move detaches the dragged node so it can be reinserted, and RSS items are
				// converted to Atom nodes by fMain.TranslateNode. Copy clones the node and then
				// gives each Tag, including the Tags of an entry's children, a clone of its own.
				// TreeNode.Clone shares the Tag object, so without this an edit to the copy would
				// change the original.
				if(e.Effect == DragDropEffects.Move) {
					nd.Remove();
					if(nd.Tag is RSS1Item || nd.Tag is RSS2Item)
						nd = fMain.TranslateNode(nd, fMain.TranslateFormat.Atom);
				} else if(e.Effect == DragDropEffects.Copy) {
					if(nd.Tag is RSS1Item || nd.Tag is RSS2Item)
						nd = fMain.TranslateNode(nd, fMain.TranslateFormat.Atom);
					if(nd.Tag is AtomEntry) {
						AtomEntry e1 = (AtomEntry)nd.Tag;
						nd = (TreeNode)nd.Clone();
						nd.Tag = e1.Clone();
						foreach(TreeNode t in nd.Nodes) {
							if(t.Tag is AtomPersonConstruct)
								t.Tag = ((AtomPersonConstruct)t.Tag).Clone();
							else if(t.Tag is AtomLinkConstruct)
								t.Tag = ((AtomLinkConstruct)t.Tag).Clone();
							else if(t.Tag is AtomContentConstruct)
								t.Tag = ((AtomContentConstruct)t.Tag).Clone();
						}
					} else if(nd.Tag is AtomPersonConstruct) {
						AtomPersonConstruct person = (AtomPersonConstruct)nd.Tag;
						nd = (TreeNode)nd.Clone();
						nd.Tag = person.Clone();
					} else if(nd.Tag is AtomLinkConstruct) {
						AtomLinkConstruct link = (AtomLinkConstruct)nd.Tag;
						nd = (TreeNode)nd.Clone();
						nd.Tag = link.Clone();
					} else if(nd.Tag is AtomContentConstruct) {
						AtomContentConstruct content = (AtomContentConstruct)nd.Tag;
						nd = (TreeNode)nd.Clone();
						nd.Tag = content.Clone();
					}
				}
				
				// Placement depends on the node under the pointer. A contributor or link dropped
				// on an entry, or content dropped on an entry, goes inside it at the position
				// equal to the entry's own index. The feed root takes any drop as its first child.
				// An entry dropped on an entry's child goes right after that entry, and anything
				// else goes before the target among its siblings. With no target, contributors and
				// links go first under the feed and everything else goes last.
				if(ti != null) {
					if(ti.Parent != null) {
						if(nd.Tag is AtomPersonConstruct && (ti.Tag is AtomEntry || ti.Tag is AtomFeed)) {
							ti.Nodes.Insert(ti.Index, nd);
						} else if(nd.Tag is AtomLinkConstruct && (ti.Tag is AtomEntry || ti.Tag is AtomFeed)) {
							ti.Nodes.Insert(ti.Index, nd);
						} else if(nd.Tag is AtomContentConstruct && (ti.Tag is AtomEntry)) {
							ti.Nodes.Insert(ti.Index, nd);
						} else if (nd.Tag is AtomEntry && ti.Parent.Parent != null) {
							ti.Parent.Parent.Nodes.Insert(ti.Parent.Index + 1, nd);
						} else
							ti.Parent.Nodes.Insert(ti.Index, nd);
					} else
						ti.Nodes.Insert(0, nd);
					if(fMain.settings.DynamicDates)
						((AtomFeed)tvDirectory.Nodes[0].Tag).DateModified = DateTime.Now;
				}
				else if(nd.Tag is AtomPersonConstruct || nd.Tag is AtomLinkConstruct)
					tvDirectory.Nodes[0].Nodes.Insert(0, nd);
				else
					tvDirectory.Nodes[0].Nodes.Add(nd);
				// Clears the drop highlight left by DragOver.
				if(drugnode != null)
					drugnode.BackColor = tvDirectory.BackColor;
				nd.EnsureVisible();
				tvDirectory.SelectedNode = nd;
				Dirty = true;
			}
		}
			
		/// <summary>
		/// Bit 8 of KeyState is the Ctrl key: held down it asks for Copy, otherwise Move. DragOver
		/// then refines the effect for each target.
		/// </summary>
		private void tvDirectory_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode))) {
				if((e.KeyState & 8) == 8)
					e.Effect = System.Windows.Forms.DragDropEffects.Copy;
				else
					e.Effect = System.Windows.Forms.DragDropEffects.Move;
				this.Focus();
			}			
		}
		
		private void tvDirectory_DragLeave(object sender, System.EventArgs e)
		{
			if(drugnode != null)
				drugnode.BackColor = tvDirectory.BackColor;
		}
		
		/// <summary>
		/// Recomputes the allowed effect for the node under the pointer, which is null over empty
		/// space. A node can't be dropped onto itself or onto one of its own direct children, and
		/// only RSS items, entries and Atom constructs are accepted. Content is also refused on the
		/// feed and on the feed's direct children, since DragDrop would place it outside any entry
		/// there.
		/// </summary>
		private void tvDirectory_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(TreeNode))) {
				TreeNode nd = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new Point(e.X, e.Y)));
				TreeNode sr = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if(nd != sr && (nd == null || nd.Parent != sr)) {
					if(sr.Tag is RSS1Item || sr.Tag is RSS2Item || sr.Tag is AtomEntry || sr.Tag is AtomContentConstruct || sr.Tag is AtomPersonConstruct || sr.Tag is AtomLinkConstruct) {
						if((e.KeyState & 8) == 8)
							e.Effect = System.Windows.Forms.DragDropEffects.Copy;
						else
							e.Effect = System.Windows.Forms.DragDropEffects.Move;
					} else
						e.Effect = System.Windows.Forms.DragDropEffects.None;
				} else
					e.Effect = System.Windows.Forms.DragDropEffects.None;
				if(sr.Tag is AtomContentConstruct && nd != null && nd.Tag is AtomFeed)
					e.Effect = System.Windows.Forms.DragDropEffects.None;
				if(sr.Tag is AtomContentConstruct && nd != null && !(nd.Tag is AtomEntry) && nd.Parent != null) {
					if(sr.Tag is AtomContentConstruct && nd.Parent.Tag is AtomFeed)
						e.Effect = System.Windows.Forms.DragDropEffects.None;
				}
				// Acts only when the target changes: it highlights the new node, scrolls it into
				// view and restores the old node's background.
				if(nd != drugnode) {
					if(nd != null) {
						nd.BackColor = System.Drawing.SystemColors.InactiveCaption;
						nd.EnsureVisible();
					}
					if(drugnode != null)
						drugnode.BackColor = tvDirectory.BackColor;
					drugnode = nd;
				}
			}			
		}
		
		/// <summary>
		/// Forwards shortcut keys to the main window's menu handlers with a null event argument, so
		/// the keys and the menus share one code path. Ctrl+W is caught and does nothing.
		/// </summary>
		private void tvDirectory_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Control) {
				switch(e.KeyCode) {
					case Keys.W:
						break;
					case Keys.X:
						((fMain)this.ParentForm).mnuEditCut_Activate(sender, null);
						break;
					case Keys.C:
						((fMain)this.ParentForm).mnuEditCopy_Activate(sender, null);
						break;
					case Keys.V:
						((fMain)this.ParentForm).mnuEditPaste_Activate(sender, null);
						break;
				}
			} else {
				switch(e.KeyCode) {
					case Keys.Insert:
						((fMain)this.ParentForm).mnuInsertNewEntry_Activate(sender, null);
						break;
					case Keys.Delete:
						((fMain)this.ParentForm).mnuEditDelete_Activate(sender, null);
						break;
				}
			}			
		}
		
		private void tvDirectory_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a content node (ImageIndex 3) opens its editor; other nodes are left
			// alone here.
			if(tvDirectory.SelectedNode != null && tvDirectory.SelectedNode.ImageIndex == 3)
				EditContent();
		}
		
		private void fAtom_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Prompts only when Dirty, with No as the default button. Yes saves through the main
			// window, and a failed save cancels the close; No closes without saving; Cancel keeps
			// the form open.
			if(Dirty) {
				switch(MessageBox.Show(this, "You've changed " + this.Text + " since it was last saved or created.\r\nWould you like to save it now?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) {
					case DialogResult.Yes:
						// This form is made active first, since the main window's Save takes no
						// document argument.
						this.Activate();
						if(!(((fMain)this.ParentForm).Save()))
							e.Cancel = true;
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}			
		
		/// <summary>
		/// Enables the main menu commands that act on an open Atom document; fAtom_Leave disables
		/// the same set. Edit Atom Content follows the selected node, and with no selection it
		/// keeps its previous state.
		/// </summary>
		private void fAtom_Enter(object sender, System.EventArgs e)
		{
			fMain w = fMain.wnd;
			w.mnuFileClose.Enabled = true;
			w.mnuFileCloseAll.Enabled = true;
			w.mnuFileSave.Enabled = true;
			w.mnuFileSaveAs.Enabled = true;
			w.mnuEditCut.Enabled = true;
			w.mnuEditCopy.Enabled = true;
			w.mnuEditPaste.Enabled = true;
			w.mnuEditDelete.Enabled = true;
			w.mnuEditSelectAll.Enabled = true;
			w.mnuInsertNewEntry.Enabled = true;
			w.mnuInsertNewContent.Enabled = true;
			w.mnuInsertNewContributor.Enabled = true;
			w.mnuInsertNewLink.Enabled = true;
			w.mnuToolsConversionWizard.Enabled = true;
			if(tvDirectory.SelectedNode != null)
				w.mnuEditAtomContent.Enabled = tvDirectory.SelectedNode.Tag is AtomContentConstruct;
			w.mnuToolsSpecificationValidator.Enabled = true;
		}		
		
		private void fAtom_Leave(object sender, System.EventArgs e)
		{
			fMain w = fMain.wnd;
			w.mnuFileClose.Enabled = false;
			w.mnuFileCloseAll.Enabled = false;
			w.mnuFileSave.Enabled = false;
			w.mnuFileSaveAs.Enabled = false;
			w.mnuEditCut.Enabled = false;
			w.mnuEditCopy.Enabled = false;
			w.mnuEditPaste.Enabled = false;
			w.mnuEditDelete.Enabled = false;
			w.mnuEditSelectAll.Enabled = false;
			w.mnuInsertNewEntry.Enabled = false;
			w.mnuInsertNewContent.Enabled = false;
			w.mnuInsertNewContributor.Enabled = false;
			w.mnuInsertNewLink.Enabled = false;
			w.mnuToolsConversionWizard.Enabled = false;
			w.mnuEditAtomContent.Enabled = false;
			w.mnuToolsSpecificationValidator.Enabled = false;
		}		

		/// <summary>
		/// Makes Tab, Down and Up in the property grid commit the current value and move to the
		/// next or previous row with its text selected. KeyPreview sends the synthetic keys back
		/// through this handler, so keyproc blocks re-entry until the sequence ends.
		/// </summary>
		private void fAtom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(keyproc==false && this.ActiveControl == pgProperties) {
				if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
					keyproc = true;
					// In SendKeys syntax ~ is Enter, which commits the edited value.
					SendKeys.SendWait("~");
					GridItem gi = pgProperties.SelectedGridItem;
					if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down) {
						SendKeys.SendWait("{down}");
						// If Down didn't move the selection, the last row was already selected, so
						// Home wraps to the top; Up at the top wraps the same way with End.
						if(gi == pgProperties.SelectedGridItem)
							SendKeys.SendWait("{home}");
					} else {
						SendKeys.SendWait("{up}");
						if(gi == pgProperties.SelectedGridItem)
							SendKeys.SendWait("{end}");						
					}
					// A category row holds no value, so it is expanded and stepped past. Going
					// down, the selection moves into its first property; going up, another Up is
					// tried, and if that doesn't move either, the selection wraps to the last row.
					if(pgProperties.SelectedGridItem.GridItemType == GridItemType.Category) {
						pgProperties.SelectedGridItem.Expanded = true;
						if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
							SendKeys.SendWait("{down}");
						else {
							gi = pgProperties.SelectedGridItem;
							SendKeys.SendWait("{up}");
							if(gi == pgProperties.SelectedGridItem)
								SendKeys.SendWait("{down}{end}");
						}
					}
					// Ctrl+A selects the whole value so that typing replaces it.
					SendKeys.SendWait("^a");
					keyproc = false;
					e.Handled = true;
				}
			}
		}
	}
}
