/*
 * Edits one RSS 2.0 feed as a tree beside a property grid. The root node stands for the channel,
 * its children are channel categories and items, and item categories and enclosures sit one level
 * lower. Each node's Tag holds the data object the grid edits, and its ImageIndex marks its kind,
 * which Save, the insert methods and the drag handlers all test. Open fills the tree from an XML
 * document and Save writes it back out. Grid edits, inserts and drops set Dirty so that closing
 * can prompt to save, and the main window's menus are switched on as the window is entered and off
 * as it is left.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Syndication_Studio {
	/// <summary>
	/// Node kinds are told apart by ImageIndex: 0 for the channel root as Open sets it, 1 for an
	/// item (2 while it is selected), 3 for a category and 4 for an enclosure. Any code that adds
	/// nodes must set these values, or Save, the insert methods and the drag rules will not
	/// recognise the node.
	/// </summary>
	public class fRSS2 : Form {
		public TreeView tvDirectory;
		private Splitter split;
		public PropertyGrid pgProperties;
		private ImageList ilFeed;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Guards fRSS2_KeyDown against running again while the keystrokes it sends itself are
		/// being processed.
		/// </summary>
		public bool keyproc = false;
		/// <summary>
		/// True when the tree holds edits not yet written; checked by fRSS2_Closing to decide
		/// whether to ask about saving.
		/// </summary>
		public bool Dirty = false;
		public string FileName;
		/// <summary>
		/// The node currently highlighted under the pointer during a drag, so its background can be
		/// restored when the pointer moves on, leaves or drops.
		/// </summary>
		public TreeNode drugnode;

		public fRSS2() {
			InitializeComponent();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here; the image list was created with it, so
			// it goes with it.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The tree is docked left, the splitter sits at its edge and the grid is docked right.
		/// KeyPreview is set so fRSS2_KeyDown sees keys before the grid does, and Closed is wired
		/// to the leave handler so the menu entries are switched off once the window is gone.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fRSS2));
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
			this.tvDirectory.TabIndex = 5;
			this.tvDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvDirectory_MouseDown);
			this.tvDirectory.DragOver += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragOver);
			this.tvDirectory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvDirectory_KeyUp);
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
			this.split.TabIndex = 6;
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
			this.pgProperties.TabIndex = 8;
			this.pgProperties.Text = "PropertyGrid";
			this.pgProperties.ToolbarVisible = false;
			this.pgProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			// 
			// fRSS2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(568, 342);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pgProperties,
																		  this.split,
																		  this.tvDirectory});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "fRSS2";
			this.Text = "RSS 2: [Unsaved File]";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fRSS2_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fRSS2_Closing);
			this.Load += new System.EventHandler(this.fRSS2_Load);
			this.Leave += new System.EventHandler(this.fRSS2_Leave);
			this.Enter += new System.EventHandler(this.fRSS2_Enter);
			// Mono raises neither Enter nor Leave for an MDI child (fMain.DocumentEntered).
			this.LostFocus += delegate { fMain.DocumentEntered(new System.EventHandler(this.fRSS2_Enter), new System.EventHandler(this.fRSS2_Leave)); };
			this.Closed += new System.EventHandler(this.fRSS2_Leave);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Starts an empty feed: one root node holding a fresh channel object, shown in the grey
		/// placeholder colour until it gets a title. Dirty is cleared because a feed nobody has
		/// touched needs no save prompt.
		/// </summary>
		public void New() {
			TreeNode channel = tvDirectory.Nodes.Add("[Untitled Feed]");
			RSS2Channel meta = new RSS2Channel();
			// With dynamic dates on, the new channel is stamped with the time it was created.
			if (fMain.settings.DynamicDates) meta.PublishDate = DateTime.Now;
			channel.Tag = meta;
			channel.ForeColor = SystemColors.AppWorkspace;
			// Selecting the root fires AfterSelect, which loads the channel into the grid.
			tvDirectory.SelectedNode = channel;
			Dirty = false;
		}
		/// <summary>
		/// A limit of 0 means no limit: the item counter in the two-argument overload starts at 1
		/// once an item is written, so it never equals 0.
		/// </summary>
		public bool Save(string file) { return Save(file, 0); }
		/// <summary>
		/// Writes the tree as indented RSS 2.0 XML, emitting optional elements only when their text
		/// is non-empty. Only building the writer is guarded, and a failure there returns false
		/// before anything is written. With entrylimit 3 and five items, the first three items in
		/// tree order are written and the loop stops.
		/// </summary>
		public bool Save(string file, int entrylimit) {
			XmlTextWriter writer;
			try { writer = new XmlTextWriter(file, new UTF8Encoding());	} catch { return false; }
			writer.WriteStartDocument();
			writer.WriteWhitespace("\r\n");
			writer.WriteComment(fMain.CreatedWith);
			writer.WriteWhitespace("\r\n");
			writer.WriteStartElement("rss");
			writer.WriteAttributeString("version", "2.0");
			writer.WriteWhitespace("\r\n");
			// The first root node must hold the channel object; New and Open both create it.
			RSS2Channel RSS2meta = (RSS2Channel)tvDirectory.Nodes[0].Tag;
			writer.WriteWhitespace("  ");
			writer.WriteStartElement("channel");
			writer.WriteWhitespace("\r\n");
			writer.WriteWhitespace("    ");
			writer.WriteElementString("title", RSS2meta.title);
			writer.WriteWhitespace("\r\n");
			writer.WriteWhitespace("    ");
			writer.WriteElementString("link", RSS2meta.link);
			writer.WriteWhitespace("\r\n");
			writer.WriteWhitespace("    ");
			writer.WriteElementString("description", RSS2meta.description);
			writer.WriteWhitespace("\r\n");
			// A language index of 0 writes no language element; other values are looked up in the
			// same tag table that Open's GetIDFromTag maps back from.
			if (RSS2meta.language > 0) {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("language", SpecNSLangTags.tags[RSS2meta.language]);
				writer.WriteWhitespace("\r\n");
			}
			if (RSS2meta.copyright != null && RSS2meta.copyright != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("copyright", RSS2meta.copyright);
				writer.WriteWhitespace("\r\n");
			}
			if (RSS2meta.managingEditor != null && RSS2meta.managingEditor != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("managingEditor", RSS2meta.managingEditor);
				writer.WriteWhitespace("\r\n");
			}
			if (RSS2meta.webMaster != null && RSS2meta.webMaster != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("webMaster", RSS2meta.webMaster);
				writer.WriteWhitespace("\r\n");
			}
			if (RSS2meta.pubDate != null && RSS2meta.pubDate != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("pubDate", RSS2meta.pubDate);
				writer.WriteWhitespace("\r\n");
			}
			// With dynamic dates on, the build date is set to the current time just before the
			// lastBuildDate element is considered, so every save carries the time it was made.
			if (fMain.settings.DynamicDates) RSS2meta.LastBuildDate = DateTime.Now;
			if (RSS2meta.lastBuildDate != null && RSS2meta.lastBuildDate != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("lastBuildDate", RSS2meta.lastBuildDate);
				writer.WriteWhitespace("\r\n");
			}
			// Channel categories are collected in their own pass over the root's children, so they
			// are written ahead of all items wherever they sit in the tree.
			foreach (TreeNode n in tvDirectory.Nodes[0].Nodes) {
				if (n.ImageIndex == 3) {
					RSS2Category category = (RSS2Category)n.Tag;
					writer.WriteWhitespace("    ");
					writer.WriteStartElement("category");
					if (category.domain != null && category.domain != "") writer.WriteAttributeString("domain", category.domain);
					writer.WriteString(category.name);
					writer.WriteEndElement();
					writer.WriteWhitespace("\r\n");
				}
			}
			writer.WriteWhitespace("    ");
			// The generator element and the leading XML comment both carry the application's
			// CreatedWith text.
			writer.WriteElementString("generator", fMain.CreatedWith);
			writer.WriteWhitespace("\r\n");
			writer.WriteWhitespace("    ");
			writer.WriteElementString("docs", "http://blogs.law.harvard.edu/tech/rss");
			writer.WriteWhitespace("\r\n");
			// The cloud element is written when any one of its five attributes has text, and each
			// attribute is written only if it has a value of its own.
			if (
				(RSS2meta.cloud.domain != null && RSS2meta.cloud.domain != "") ||
				(RSS2meta.cloud.path != null && RSS2meta.cloud.path != "") ||
				(RSS2meta.cloud.port != null && RSS2meta.cloud.port != "") ||
				(RSS2meta.cloud.protocol != null && RSS2meta.cloud.protocol != "") ||
				(RSS2meta.cloud.registerProcedure != null && RSS2meta.cloud.registerProcedure != "")
				) {
				writer.WriteWhitespace("    ");
				writer.WriteStartElement("cloud");
				if (RSS2meta.cloud.domain != null && RSS2meta.cloud.domain != "") writer.WriteAttributeString("domain", RSS2meta.cloud.domain);
				if (RSS2meta.cloud.port != null && RSS2meta.cloud.port != "") writer.WriteAttributeString("port", RSS2meta.cloud.port);
				if (RSS2meta.cloud.path != null && RSS2meta.cloud.path != "") writer.WriteAttributeString("path", RSS2meta.cloud.path);
				if (RSS2meta.cloud.registerProcedure != null && RSS2meta.cloud.registerProcedure != "") writer.WriteAttributeString("registerProcedure", RSS2meta.cloud.registerProcedure);
				if (RSS2meta.cloud.protocol != null && RSS2meta.cloud.protocol != "") writer.WriteAttributeString("protocol", RSS2meta.cloud.protocol);
				writer.WriteEndElement();
				writer.WriteWhitespace("\r\n");
			}
			if (RSS2meta.ttl != null && RSS2meta.ttl != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("ttl", RSS2meta.ttl);
				writer.WriteWhitespace("\r\n");
			}
			// The image block appears if any of its six fields is set. Its children are then
			// written in a fixed order: url, title, link, width, height, description.
			if (
				(RSS2meta.image.description != null && RSS2meta.image.description != "") ||
				(RSS2meta.image.height != null && RSS2meta.image.height != "") ||
				(RSS2meta.image.link != null && RSS2meta.image.link != "") ||
				(RSS2meta.image.title != null && RSS2meta.image.title != "") ||
				(RSS2meta.image.url != null && RSS2meta.image.url != "") ||
				(RSS2meta.image.width != null && RSS2meta.image.width != "")
				) {
				writer.WriteWhitespace("    ");
				writer.WriteStartElement("image");
				writer.WriteWhitespace("\r\n");
				if (RSS2meta.image.url != null && RSS2meta.image.url != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("url", RSS2meta.image.url);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.image.title != null && RSS2meta.image.title != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("title", RSS2meta.image.title);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.image.link != null && RSS2meta.image.link != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("link", RSS2meta.image.link);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.image.width != null && RSS2meta.image.width != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("width", RSS2meta.image.width);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.image.height != null && RSS2meta.image.height != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("height", RSS2meta.image.height);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.image.description != null && RSS2meta.image.description != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("description", RSS2meta.image.description);
					writer.WriteWhitespace("\r\n");
				}
				writer.WriteWhitespace("    ");
				writer.WriteEndElement();
				writer.WriteWhitespace("\r\n");
			}
			if (RSS2meta.rating != null && RSS2meta.rating != "") {
				writer.WriteWhitespace("    ");
				writer.WriteElementString("rating", RSS2meta.rating);
				writer.WriteWhitespace("\r\n");
			}
			// The textInput block follows the same rule, with children in the order title,
			// description, name, link.
			if (
				(RSS2meta.textinput.description != null && RSS2meta.textinput.description != "") ||
				(RSS2meta.textinput.link != null && RSS2meta.textinput.link != "") ||
				(RSS2meta.textinput.name != null && RSS2meta.textinput.name != "") ||
				(RSS2meta.textinput.title != null && RSS2meta.textinput.title != "")
				) {
				writer.WriteWhitespace("    ");
				writer.WriteStartElement("textInput");
				writer.WriteWhitespace("\r\n");
				if (RSS2meta.textinput.title != null && RSS2meta.textinput.title != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("title", RSS2meta.textinput.title);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.textinput.description != null && RSS2meta.textinput.description != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("description", RSS2meta.textinput.description);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.textinput.name != null && RSS2meta.textinput.name != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("name", RSS2meta.textinput.name);
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.textinput.link != null && RSS2meta.textinput.link != "") {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("link", RSS2meta.textinput.link);
					writer.WriteWhitespace("\r\n");
				}
				writer.WriteWhitespace("    ");
				writer.WriteEndElement();
				writer.WriteWhitespace("\r\n");
			}
			// One flag per hour; the test order is irrelevant, and the hour elements below are
			// always written in ascending order from 0 to 23.
			if (
				RSS2meta.skiphours.hour0 ||
				RSS2meta.skiphours.hour6 ||
				RSS2meta.skiphours.hour12 ||
				RSS2meta.skiphours.hour18 ||
				RSS2meta.skiphours.hour1 ||
				RSS2meta.skiphours.hour7 ||
				RSS2meta.skiphours.hour13 ||
				RSS2meta.skiphours.hour19 ||
				RSS2meta.skiphours.hour2 ||
				RSS2meta.skiphours.hour8 ||
				RSS2meta.skiphours.hour14 ||
				RSS2meta.skiphours.hour20 ||
				RSS2meta.skiphours.hour3 ||
				RSS2meta.skiphours.hour9 ||
				RSS2meta.skiphours.hour15 ||
				RSS2meta.skiphours.hour21 ||
				RSS2meta.skiphours.hour4 ||
				RSS2meta.skiphours.hour10 ||
				RSS2meta.skiphours.hour16 ||
				RSS2meta.skiphours.hour22 ||
				RSS2meta.skiphours.hour5 ||
				RSS2meta.skiphours.hour11 ||
				RSS2meta.skiphours.hour17 ||
				RSS2meta.skiphours.hour23
				) {
				writer.WriteWhitespace("    ");
				writer.WriteStartElement("skipHours");
				writer.WriteWhitespace("\r\n");
				if (RSS2meta.skiphours.hour0) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "0");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour1) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "1");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour2) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "2");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour3) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "3");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour4) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "4");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour5) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "5");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour6) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "6");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour7) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "7");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour8) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "8");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour9) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "9");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour10) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "10");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour11) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "11");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour12) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "12");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour13) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "13");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour14) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "14");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour15) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "15");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour16) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "16");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour17) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "17");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour18) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "18");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour19) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "19");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour20) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "20");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour21) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "21");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour22) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "22");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skiphours.hour23) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("hour", "23");
					writer.WriteWhitespace("\r\n");
				}
				writer.WriteWhitespace("    ");
				writer.WriteEndElement();
				writer.WriteWhitespace("\r\n");
			}
			// Days are written Sunday through Saturday, whatever order Open read them in.
			if (
				RSS2meta.skipdays.sunday ||
				RSS2meta.skipdays.monday ||
				RSS2meta.skipdays.tuesday ||
				RSS2meta.skipdays.wednesday ||
				RSS2meta.skipdays.thursday ||
				RSS2meta.skipdays.friday ||
				RSS2meta.skipdays.saturday
				) {
				writer.WriteWhitespace("    ");
				writer.WriteStartElement("skipDays");
				writer.WriteWhitespace("\r\n");
				if (RSS2meta.skipdays.sunday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Sunday");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skipdays.monday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Monday");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skipdays.tuesday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Tuesday");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skipdays.wednesday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Wednesday");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skipdays.thursday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Thursday");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skipdays.friday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Friday");
					writer.WriteWhitespace("\r\n");
				}
				if (RSS2meta.skipdays.saturday) {
					writer.WriteWhitespace("      ");
					writer.WriteElementString("day", "Saturday");
					writer.WriteWhitespace("\r\n");
				}
				writer.WriteWhitespace("    ");
				writer.WriteEndElement();
				writer.WriteWhitespace("\r\n");
			}
			// Counts the items written so far; it is compared against entrylimit after each item
			// is closed.
			int count = 0;
			foreach (TreeNode n in tvDirectory.Nodes[0].Nodes) {
				// Only item nodes (ImageIndex 1) are written here; categories were handled in the
				// earlier pass.
				if (n.ImageIndex == 1) {
					count++;
					RSS2Item RSS2item = (RSS2Item)n.Tag;
					writer.WriteWhitespace("    ");
					writer.WriteStartElement("item");
					writer.WriteWhitespace("\r\n");
					if (RSS2item.title != null && RSS2item.title != "") {
						writer.WriteWhitespace("      ");
						writer.WriteElementString("title", RSS2item.title);
						writer.WriteWhitespace("\r\n");
					}
					if (RSS2item.link != null && RSS2item.link != "") {
						writer.WriteWhitespace("      ");
						writer.WriteElementString("link", RSS2item.link);
						writer.WriteWhitespace("\r\n");
					}
					if (RSS2item.description != null && RSS2item.description != "") {
						writer.WriteWhitespace("      ");
						writer.WriteElementString("description", RSS2item.description);
						writer.WriteWhitespace("\r\n");
					}
					if (RSS2item.author != null && RSS2item.author != "") {
						writer.WriteWhitespace("      ");
						writer.WriteElementString("author", RSS2item.author);
						writer.WriteWhitespace("\r\n");
					}
					// The item's children are scanned twice so its categories come before comments
					// and its enclosures after, giving the element order title, link, description,
					// author, category, comments, enclosure, guid, pubDate, source.
					foreach (TreeNode n2 in n.Nodes) {
						if (n2.ImageIndex == 3) {
							RSS2Category category = (RSS2Category)n2.Tag;
							writer.WriteWhitespace("      ");
							writer.WriteStartElement("category");
							if (category.domain != null && category.domain != "") {
								writer.WriteAttributeString("domain", category.domain);
							}
							writer.WriteString(category.name);
							writer.WriteEndElement();
							writer.WriteWhitespace("\r\n");
						}
					}
					if (RSS2item.comments != null && RSS2item.comments != "") {
						writer.WriteWhitespace("      ");
						writer.WriteElementString("comments", RSS2item.comments);
						writer.WriteWhitespace("\r\n");
					}
					foreach (TreeNode n2 in n.Nodes) {
						if (n2.ImageIndex == 4) {
							RSS2Enclosure enclosure = (RSS2Enclosure)n2.Tag;
							writer.WriteWhitespace("      ");
							writer.WriteStartElement("enclosure");
							// Each enclosure attribute is skipped when empty, so an enclosure with
							// no data is written as a bare element.
							if (enclosure.url != null && enclosure.url != "") writer.WriteAttributeString("url", enclosure.url);
							if (enclosure.length != null && enclosure.length != "") writer.WriteAttributeString("length", enclosure.length);
							if (enclosure.type != null && enclosure.type != "") writer.WriteAttributeString("type", enclosure.type);
							writer.WriteEndElement();
							writer.WriteWhitespace("\r\n");
						}
					}
					// isPermaLink is always written out, with true or false taken from the item's
					// flag.
					if (RSS2item.guid != null && RSS2item.guid != "") {
						writer.WriteWhitespace("      ");
						writer.WriteStartElement("guid");
						if (RSS2item.guidpermalink) {
							writer.WriteAttributeString("isPermaLink", "true");
						}
						else {
							writer.WriteAttributeString("isPermaLink", "false");
						}
						writer.WriteString(RSS2item.guid);
						writer.WriteEndElement();
						writer.WriteWhitespace("\r\n");
					}
					if (RSS2item.pubDate != null && RSS2item.pubDate != "") {
						writer.WriteWhitespace("      ");
						writer.WriteElementString("pubDate", RSS2item.pubDate);
						writer.WriteWhitespace("\r\n");
					}
					// The source element depends on its name alone; a url with no name is dropped.
					if (RSS2item.source.name != null && RSS2item.source.name != "") {
						writer.WriteWhitespace("      ");
						writer.WriteStartElement("source");
						if (RSS2item.source.url != null && RSS2item.source.url != "") writer.WriteAttributeString("url", RSS2item.source.url);
						writer.WriteString(RSS2item.source.name);
						writer.WriteEndElement();
						writer.WriteWhitespace("\r\n");
					}
					writer.WriteWhitespace("    ");
					writer.WriteEndElement();
					writer.WriteWhitespace("\r\n");
					// Checked only after an item is complete, so the limit counts whole items, and
					// non-item nodes never advance the counter.
					if (count == entrylimit) {
						break;
					}
				}
			}
			writer.WriteWhitespace("  ");
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
			writer.WriteEndDocument();
			writer.Close();
			// Refreshes the grid so it shows values Save may have changed, such as the build date.
			pgProperties.Refresh();
			return true;
		}
		/// <summary>
		/// Builds the tree from an RSS 2.0 document: a root node for the channel, then channel
		/// categories, then items with their own categories and enclosures. The reader must give an
		/// rss root with a channel child, because both lookups are used without a check. Missing
		/// elements leave the data object's fields as they were constructed, and empty titles or
		/// names get grey placeholder text.
		/// </summary>
		public bool Open(XmlTextReader reader) {
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			XmlNode root = doc["rss"];
			XmlNode channelroot = root["channel"];

			TreeNode node = new TreeNode();
			node.ImageIndex = 0;
			node.SelectedImageIndex = 0;
			RSS2Channel meta = new RSS2Channel();
			node.Tag = meta;
			tvDirectory.Nodes.Add(node);
			if (channelroot["title"] != null) meta.title = channelroot["title"].InnerText;
			node.Text = meta.title;
			if (node.Text == null || node.Text == "") {
				node.Text = "[Untitled Feed]";
				node.ForeColor = SystemColors.AppWorkspace;
			}
			if (channelroot["link"] != null) meta.link = channelroot["link"].InnerText;
			if (channelroot["description"] != null) meta.description = channelroot["description"].InnerText;
			// Turns the language tag text back into the index that Save looks up in
			// SpecNSLangTags.tags.
			if (channelroot["language"] != null) meta.language = SpecNSLangTags.GetIDFromTag(channelroot["language"].InnerText);
			if (channelroot["copyright"] != null) meta.copyright = channelroot["copyright"].InnerText;
			if (channelroot["managingEditor"] != null) meta.managingEditor = channelroot["managingEditor"].InnerText;
			if (channelroot["webMaster"] != null) meta.webMaster = channelroot["webMaster"].InnerText;
			if (channelroot["pubDate"] != null) meta.pubDate = channelroot["pubDate"].InnerText;
			if (channelroot["lastBuildDate"] != null) meta.lastBuildDate = channelroot["lastBuildDate"].InnerText;
			// SelectNodes with a bare name matches only direct children of the channel, so
			// categories inside items are not picked up here.
			XmlNodeList l = channelroot.SelectNodes("category");
			foreach (XmlNode n in l) {
				RSS2Category category = new RSS2Category();
				if (n.Attributes["domain"] != null) category.domain = n.Attributes["domain"].Value;
				category.name = n.InnerText;

				// Channel categories are added before any item, so in the tree they always precede
				// the entries.
				TreeNode catnode = node.Nodes.Add(category.name);
				catnode.ImageIndex = 3;
				catnode.SelectedImageIndex = 3;
				catnode.Tag = category;
				if (catnode.Text == null || catnode.Text == "") {
					catnode.Text = "[Untitled Category]";
					catnode.ForeColor = SystemColors.AppWorkspace;
				}
			}
			if (channelroot["cloud"] != null) {
				if (channelroot["cloud"].Attributes["domain"] != null) meta.cloud.domain = channelroot["cloud"].Attributes["domain"].Value;
				if (channelroot["cloud"].Attributes["path"] != null) meta.cloud.path = channelroot["cloud"].Attributes["path"].Value;
				if (channelroot["cloud"].Attributes["port"] != null) meta.cloud.port = channelroot["cloud"].Attributes["port"].Value;
				if (channelroot["cloud"].Attributes["protocol"] != null) meta.cloud.protocol = channelroot["cloud"].Attributes["protocol"].Value;
				if (channelroot["cloud"].Attributes["registerProcedure"] != null) meta.cloud.registerProcedure = channelroot["cloud"].Attributes["registerProcedure"].Value;
			}
			if (channelroot["ttl"] != null) meta.ttl = channelroot["ttl"].InnerText;

			if (channelroot["image"] != null) {
				if (channelroot["image"]["description"] != null) meta.image.description = channelroot["image"]["description"].InnerText;
				if (channelroot["image"]["height"] != null) meta.image.height = channelroot["image"]["height"].InnerText;
				if (channelroot["image"]["link"] != null) meta.image.link = channelroot["image"]["link"].InnerText;
				if (channelroot["image"]["title"] != null) meta.image.title = channelroot["image"]["title"].InnerText;
				if (channelroot["image"]["url"] != null) meta.image.url = channelroot["image"]["url"].InnerText;
				if (channelroot["image"]["width"] != null) meta.image.width = channelroot["image"]["width"].InnerText;
			}
			if (channelroot["rating"] != null) meta.rating = channelroot["rating"].InnerText;
			if (channelroot["textInput"] != null) {
				if (channelroot["textInput"]["description"] != null) meta.textinput.description = channelroot["textInput"]["description"].InnerText;
				if (channelroot["textInput"]["link"] != null) meta.textinput.link = channelroot["textInput"]["link"].InnerText;
				if (channelroot["textInput"]["name"] != null) meta.textinput.name = channelroot["textInput"]["name"].InnerText;
				if (channelroot["textInput"]["title"] != null) meta.textinput.title = channelroot["textInput"]["title"].InnerText;
			}
			if (channelroot["skipHours"] != null) {
				l = channelroot["skipHours"].SelectNodes("hour");
				// Every child of skipHours is matched by its trimmed text, and any text outside 0
				// to 23 is ignored. For example, " 7 " sets hour7, while "07" matches no case and
				// is dropped. Each continue moves on to the next sibling.
				for (XmlNode n = channelroot["skipHours"].FirstChild; n != null; n = n.NextSibling) {
					switch (n.InnerText.Trim()) {
						case "0":
							meta.skiphours.hour0 = true;
							continue;
						case "1":
							meta.skiphours.hour1 = true;
							continue;
						case "2":
							meta.skiphours.hour2 = true;
							continue;
						case "3":
							meta.skiphours.hour3 = true;
							continue;
						case "4":
							meta.skiphours.hour4 = true;
							continue;
						case "5":
							meta.skiphours.hour5 = true;
							continue;
						case "6":
							meta.skiphours.hour6 = true;
							continue;
						case "7":
							meta.skiphours.hour7 = true;
							continue;
						case "8":
							meta.skiphours.hour8 = true;
							continue;
						case "9":
							meta.skiphours.hour9 = true;
							continue;
						case "10":
							meta.skiphours.hour10 = true;
							continue;
						case "11":
							meta.skiphours.hour11 = true;
							continue;
						case "12":
							meta.skiphours.hour12 = true;
							continue;
						case "13":
							meta.skiphours.hour13 = true;
							continue;
						case "14":
							meta.skiphours.hour14 = true;
							continue;
						case "15":
							meta.skiphours.hour15 = true;
							continue;
						case "16":
							meta.skiphours.hour16 = true;
							continue;
						case "17":
							meta.skiphours.hour17 = true;
							continue;
						case "18":
							meta.skiphours.hour18 = true;
							continue;
						case "19":
							meta.skiphours.hour19 = true;
							continue;
						case "20":
							meta.skiphours.hour20 = true;
							continue;
						case "21":
							meta.skiphours.hour21 = true;
							continue;
						case "22":
							meta.skiphours.hour22 = true;
							continue;
						case "23":
							meta.skiphours.hour23 = true;
							continue;
					}
				}
			}
			if (channelroot["skipDays"] != null) {
				for (XmlNode n = channelroot["skipDays"].FirstChild; n != null; n = n.NextSibling) {
					// Day names are trimmed and lower-cased before matching, so "SUNDAY" and "
					// Sunday" both set the sunday flag.
					switch (n.InnerText.Trim().ToLower()) {
						case "sunday":
							meta.skipdays.sunday = true;
							continue;
						case "monday":
							meta.skipdays.monday = true;
							continue;
						case "tuesday":
							meta.skipdays.tuesday = true;
							continue;
						case "wednesday":
							meta.skipdays.wednesday = true;
							continue;
						case "thursday":
							meta.skipdays.thursday = true;
							continue;
						case "friday":
							meta.skipdays.friday = true;
							continue;
						case "saturday":
							meta.skipdays.saturday = true;
							continue;
					}
				}
			}
			// Items are found by walking the channel's children and comparing LocalName, which
			// ignores any prefix, so items keep their document order.
			for (XmlNode n = channelroot.FirstChild; n != null; n = n.NextSibling) {
				if (n.LocalName == "item") {
					RSS2Item item = new RSS2Item();
					if (n["title"] != null) {
						item.title = n["title"].InnerText;
					}
					// The item node is created from the title right away so the category and
					// enclosure nodes below can be attached to it. A null or empty title is
					// replaced with the placeholder text further down.
					TreeNode itemnode = node.Nodes.Add(item.title);
					if (n["link"] != null) item.link = n["link"].InnerText;
					if (n["description"] != null) item.description = n["description"].InnerText;
					if (n["author"] != null) item.author = n["author"].InnerText;
					// Item categories are collected from direct children only, in document order.
					for (XmlNode c = n.FirstChild; c != null; c = c.NextSibling) {
						if (c.LocalName == "category") {
							RSS2Category category = new RSS2Category();
							if (c.Attributes["domain"] != null) category.domain = c.Attributes["domain"].Value;
							category.name = c.InnerText;
							TreeNode catnode = itemnode.Nodes.Add(category.name);
							catnode.ImageIndex = 3;
							catnode.SelectedImageIndex = 3;
							catnode.Tag = category;
							if (catnode.Text == null || catnode.Text == "") {
								catnode.Text = "[Untitled Category]";
								catnode.ForeColor = SystemColors.AppWorkspace;
							}
						}
					}
					if (n["comments"] != null) item.comments = n["comments"].InnerText;
					for (XmlNode c = n.FirstChild; c != null; c = c.NextSibling) {
						if (c.LocalName == "enclosure") {
							RSS2Enclosure enclosure = new RSS2Enclosure();
							if (c.Attributes["length"] != null) enclosure.length = c.Attributes["length"].Value;
							if (c.Attributes["type"] != null) enclosure.type = c.Attributes["type"].Value;
							if (c.Attributes["url"] != null) enclosure.url = c.Attributes["url"].Value;

							// The enclosure node is labelled with its URL, or with the placeholder
							// text if there is none.
							TreeNode enclnode = itemnode.Nodes.Add(enclosure.url);

							enclnode.ImageIndex = 4;
							enclnode.SelectedImageIndex = 4;
							enclnode.Tag = enclosure;
							if (enclnode.Text == null || enclnode.Text == "") {
								enclnode.Text = "[Un-linked Enclosure]";
								enclnode.ForeColor = SystemColors.AppWorkspace;
							}
						}
					}
					// When isPermaLink is absent the guid counts as a permalink. When present it
					// must be exactly "true", so "True" gives false.
					if (n["guid"] != null) {
						if (n["guid"].Attributes["isPermaLink"] != null) {
							item.guidpermalink = (n["guid"].Attributes["isPermaLink"].Value == "true");
						}
						else {
							item.guidpermalink = true;
						}
						item.guid = n["guid"].InnerText;
					}
					if (n["pubDate"] != null) item.pubDate = n["pubDate"].InnerText;
					if (n["source"] != null) {
						item.source.name = n["source"].InnerText;
						if (n["source"].Attributes["url"] != null) item.source.url = n["source"].Attributes["url"].Value;
					}
					// Items use icon 1 normally and icon 2 when selected, which is why the insert
					// and drag checks treat indices 1 and 2 alike.
					itemnode.ImageIndex = 1;
					itemnode.SelectedImageIndex = 2;
					itemnode.Tag = item;
					if (itemnode.Text == null || itemnode.Text == "") {
						itemnode.Text = "[Untitled Entry]";
						itemnode.ForeColor = SystemColors.AppWorkspace;
					}
				}
			}
			node.Expand();
			// Loading builds the tree through code, not through edits, so the document starts
			// clean.
			Dirty = false;
			return true;
		}

		/// <summary>
		/// Adds a blank entry under the channel, whatever node is selected. With InsertAhead off it
		/// goes last. With InsertAhead on it goes just before the first existing item: for channel
		/// children [category, category, item A], the entry lands at index 2, ahead of A. If there
		/// is no item yet, it is appended.
		/// </summary>
		public void InsertNewEntry() {
			// The fallback assumes a root node exists, as New or Open creates one.
			if (tvDirectory.SelectedNode == null) {
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			}
			TreeNode entry;

			if (fMain.settings.InsertAhead == false) {
				entry = tvDirectory.Nodes[0].Nodes.Add("[Untitled Entry]");
			}
			else {
				bool Inserted = false;
				entry = new TreeNode("[Untitled Entry]");
				foreach (TreeNode node in tvDirectory.Nodes[0].Nodes) {
					// Indices 1 and 2 both mean an item, so categories and enclosures are stepped
					// over when finding the insert point.
					if (node.ImageIndex > 0 && node.ImageIndex < 3) {
						tvDirectory.Nodes[0].Nodes.Insert(node.Index, entry);
						Inserted = true;
						break;
					}
				}
				if (Inserted == false) {
					tvDirectory.Nodes[0].Nodes.Add(entry);
				}
			}
			entry.ImageIndex = 1;
			entry.SelectedImageIndex = 2;
			RSS2Item item = new RSS2Item();
			if (fMain.settings.DynamicDates) item.PublishDate = DateTime.Now;
			entry.Tag = item;
			entry.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = entry;
			Dirty = true;
		}
		/// <summary>
		/// Adds a blank category at the top of the selected channel or item. If a category or
		/// enclosure (index above 2) is selected, its parent is used instead, so selecting an
		/// enclosure under an item puts the new category on that item.
		/// </summary>
		public void InsertNewCategory() {
			if (tvDirectory.SelectedNode == null) {
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			}
			TreeNode parentNode;
			if (tvDirectory.SelectedNode.ImageIndex > 2) {
				parentNode = tvDirectory.SelectedNode.Parent;
			}
			else {
				parentNode = tvDirectory.SelectedNode;
			}
			TreeNode category = new TreeNode("[Untitled Category]");
			// Inserting at index 0 keeps new categories above the entries at the same level.
			parentNode.Nodes.Insert(0, category);
			category.ImageIndex = 3;
			category.SelectedImageIndex = 3;
			RSS2Category cat = new RSS2Category();
			category.Tag = cat;
			category.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = category;
			Dirty = true;
		}
		/// <summary>
		/// Adds a blank enclosure as the last child of an item. With an item selected it goes
		/// there; with a category or enclosure inside an item selected, it goes to that item. The
		/// channel itself, or a category directly under the channel (whose grandparent is null), is
		/// refused with a warning.
		/// </summary>
		public void InsertNewEnclosure() {
			if (tvDirectory.SelectedNode == null) {
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			}
			TreeNode parentNode;
			if (tvDirectory.SelectedNode.ImageIndex > 0) {
				if (tvDirectory.SelectedNode.ImageIndex < 3) {
					parentNode = tvDirectory.SelectedNode;
				}
				else {
					if (tvDirectory.SelectedNode.Parent.Parent == null) {
						MessageBox.Show("You can only insert enclosures under entries or items.", "Unable to Comply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					else {
						parentNode = tvDirectory.SelectedNode.Parent;
					}
				}
			}
			else {
				MessageBox.Show("You can only insert enclosures under entries or items.", "Unable to Comply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			TreeNode enclnode = new TreeNode("[Un-linked Enclosure]");
			parentNode.Nodes.Insert(parentNode.Nodes.Count, enclnode);
			enclnode.ImageIndex = 4;
			enclnode.SelectedImageIndex = 4;
			RSS2Enclosure enclosure = new RSS2Enclosure();
			enclnode.Tag = enclosure;
			enclnode.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = enclnode;
			Dirty = true;
		}

		/// <summary>
		/// The grid edits the selected node's data object in place, so changes reach Save without
		/// copying.
		/// </summary>
		private void tvDirectory_AfterSelect(object sender, TreeViewEventArgs e) {
			pgProperties.SelectedObject = e.Node.Tag;
		}

		/// <summary>
		/// Keeps the node's label in step with the field shown in the tree: Title for the channel
		/// and items, Name for categories, URL for enclosures. An empty value brings back the grey
		/// placeholder text, and a real value restores the tree's normal text colour. Any property
		/// change at all marks the document dirty.
		/// </summary>
		private void pgProperties_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
			if (pgProperties.SelectedObject is RSS2Channel) {
				if (e.ChangedItem.Label == "Title") {
					if (((string)e.ChangedItem.Value) == null || ((string)e.ChangedItem.Value) == "") {
						tvDirectory.SelectedNode.Text = "[Untitled Feed]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}
			else if (pgProperties.SelectedObject is RSS2Item) {
				if (e.ChangedItem.Label == "Title") {
					if (((string)e.ChangedItem.Value) == null || ((string)e.ChangedItem.Value) == "") {
						tvDirectory.SelectedNode.Text = "[Untitled Entry]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}
			else if (pgProperties.SelectedObject is RSS2Category) {
				if (e.ChangedItem.Label == "Name") {
					if (((string)e.ChangedItem.Value) == null || ((string)e.ChangedItem.Value) == "") {
						tvDirectory.SelectedNode.Text = "[Untitled Category]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}
			else if (pgProperties.SelectedObject is RSS2Enclosure) {
				if (e.ChangedItem.Label == "URL") {
					if (((string)e.ChangedItem.Value) == null || ((string)e.ChangedItem.Value) == "") {
						tvDirectory.SelectedNode.Text = "[Un-linked Enclosure]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else {
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}
			((fMain)ParentForm).Focus();
			Dirty = true;
		}

		/// <summary>
		/// Selects the node under the pointer, or nothing over empty space, so the context menu
		/// acts on what was clicked. Paste is enabled only when the main window's clipboard node
		/// holds an entry in any of the three feed formats. Cut, copy and delete need a parent,
		/// which rules out the channel root.
		/// </summary>
		private void tvDirectory_MouseDown(object sender, MouseEventArgs e) {
			this.Focus();
			tvDirectory.Focus();
			tvDirectory.SelectedNode = tvDirectory.GetNodeAt(e.X, e.Y);
			((fMain)ParentForm).cmRSS2Paste.Enabled = (fMain.clipnode != null && (fMain.clipnode.Tag is RSS1Item || fMain.clipnode.Tag is RSS2Item || fMain.clipnode.Tag is AtomEntry));
			// With nothing under the pointer, only inserting a category is offered;
			// InsertNewCategory then falls back to the channel root.
			if (tvDirectory.SelectedNode == null) {
				pgProperties.SelectedObject = null;
				if (e.Button == MouseButtons.Right) {
					((fMain)ParentForm).cmRSS2InsertNewCategory.Enabled = true;
					((fMain)ParentForm).cmRSS2InsertNewEnclosure.Enabled = false;
					((fMain)ParentForm).cmRSS2Cut.Enabled = false;
					((fMain)ParentForm).cmRSS2Copy.Enabled = false;
					((fMain)ParentForm).cmRSS2Delete.Enabled = false;
					((fMain)ParentForm).cmRSS2.Show(tvDirectory, new Point(e.X, e.Y));
				}
			}
			else {
				if (e.Button == MouseButtons.Right) {
					((fMain)ParentForm).cmRSS2InsertNewCategory.Enabled = (tvDirectory.SelectedNode.ImageIndex < 3);
					((fMain)ParentForm).cmRSS2InsertNewEnclosure.Enabled = (tvDirectory.SelectedNode.ImageIndex < 3 &&
																								tvDirectory.SelectedNode.ImageIndex > 0);
					((fMain)ParentForm).cmRSS2Cut.Enabled = !(tvDirectory.SelectedNode.Parent == null);
					((fMain)ParentForm).cmRSS2Copy.Enabled = !(tvDirectory.SelectedNode.Parent == null);
					((fMain)ParentForm).cmRSS2Delete.Enabled = !(tvDirectory.SelectedNode.Parent == null);
					((fMain)ParentForm).cmRSS2.Show(tvDirectory, new Point(e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// Applies the shared grid formatting and restores the saved splitter position. The setting
		/// is stored as text, so int.Parse throws if it holds anything but a number.
		/// </summary>
		private void fRSS2_Load(object sender, EventArgs e) {
			fMain.FormatPropertyGrid(pgProperties);
			if (fMain.settings.SplitPosition != null) {
				split.SplitPosition = int.Parse(fMain.settings.SplitPosition);
			}
		}

		/// <summary>
		/// The position is written to the shared settings, so the next window to load takes it up.
		/// </summary>
		private void split_SplitterMoved(object sender, SplitterEventArgs e) {
			fMain.settings.SplitPosition = split.SplitPosition.ToString();
		}

		/// <summary>
		/// Only non-root nodes are dragged, and only with the left button; the channel root stays
		/// in place.
		/// </summary>
		private void tvDirectory_ItemDrag(object sender, ItemDragEventArgs e) {
			if (((TreeNode)e.Item).Parent != null && e.Button == MouseButtons.Left) {
				tvDirectory.DoDragDrop(e.Item, (DragDropEffects.Move));
			}
		}

		/// <summary>
		/// Drops a dragged node into this tree. A move removes it from its old place first, which
		/// may be another document's tree, and converts foreign-format entries to RSS 2. A copy
		/// converts them, then clones the node and swaps in cloned data objects so the copy shares
		/// none with the original. Placement depends on what the node is and what it was dropped
		/// on, and the new node is then shown, selected and marked dirty.
		/// </summary>
		private void tvDirectory_DragDrop(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(TreeNode))) {
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				TreeNode target = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new Point(e.X, e.Y)));
				if (e.Effect == DragDropEffects.Move) {
					node.Remove();
					if (node.Tag is AtomEntry || node.Tag is RSS1Item) {
						node = fMain.TranslateNode(node, fMain.TranslateFormat.RSS2);
					}
				}
				else if (e.Effect == DragDropEffects.Copy) {
					if (node.Tag is AtomEntry || node.Tag is RSS1Item) {
						node = fMain.TranslateNode(node, fMain.TranslateFormat.RSS2);
					}
					if (node.Tag is RSS2Item) {
						RSS2Item item = (RSS2Item)node.Tag;
						node = (TreeNode)node.Clone();
						node.Tag = item.Clone();
						// The Tag of each direct child is replaced with its own clone, so the
						// copied item's categories and enclosures do not share data objects with
						// the originals.
						foreach (TreeNode child in node.Nodes) {
							if (child.Tag is RSS2Category) child.Tag = ((RSS2Category)child.Tag).Clone();
							else if (child.Tag is RSS2Enclosure) child.Tag = ((RSS2Enclosure)child.Tag).Clone();
						}
					}
					else if (node.Tag is RSS2Category) {
						RSS2Category cat = (RSS2Category)node.Tag;
						node = (TreeNode)node.Clone();
						node.Tag = cat.Clone();
					}
					else if (node.Tag is RSS2Enclosure) {
						RSS2Enclosure enc = (RSS2Enclosure)node.Tag;
						node = (TreeNode)node.Clone();
						node.Tag = enc.Clone();
					}
				}
				if (target != null) {
					if (target.Parent != null) {
						// A category dropped on an item goes among that item's children, and an
						// enclosure dropped on an item does the same.
						if (node.Tag is RSS2Category && (target.Tag is RSS2Item || target.Tag is RSS2Channel)) {
							target.Nodes.Insert(target.Index, node);
						}
						else if (node.Tag is RSS2Enclosure && target.Tag is RSS2Item) {
							target.Nodes.Insert(target.Index, node);
						}
						else if (node.Tag is RSS2Item && target.Parent.Parent != null) {
							target.Parent.Parent.Nodes.Insert(target.Parent.Index + 1, node);
						}
						else {
							// Anything else is placed as a sibling just before the target.
							target.Parent.Nodes.Insert(target.Index, node);
						}
					}
					else {
						// Dropping on the root puts the node first among the channel's children.
						target.Nodes.Insert(0, node);
					}
				}
				else {
					// Dropping on empty space sends categories to the top of the channel and
					// everything else to the end.
					if (node.Tag is RSS2Category) {
						tvDirectory.Nodes[0].Nodes.Insert(0, node);
					}
					else {
						tvDirectory.Nodes[0].Nodes.Add(node);
					}
				}
				if (drugnode != null) drugnode.BackColor = tvDirectory.BackColor;
				node.EnsureVisible();
				tvDirectory.SelectedNode = node;
				Dirty = true;
			}
		}

		private void tvDirectory_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(TreeNode))) {
				// Bit 8 of KeyState is the Ctrl key, so holding Ctrl while dragging asks for a
				// copy; otherwise the drag is a move.
				if ((e.KeyState & 8) == 8) e.Effect = DragDropEffects.Copy;
				else e.Effect = DragDropEffects.Move;
				this.Focus();
			}
		}

		/// <summary>
		/// Restores the highlighted node's background when the drag leaves the tree without a drop.
		/// </summary>
		private void tvDirectory_DragLeave(object sender, EventArgs e) {
			if (drugnode != null) drugnode.BackColor = tvDirectory.BackColor;
		}

		/// <summary>
		/// Chooses the effect for the current pointer position and moves the highlight to the node
		/// under it. Holding Ctrl gives copy and otherwise move. Enclosures may not be dropped on
		/// the channel, or on a non-item node directly under the channel, such as a channel
		/// category.
		/// </summary>
		private void tvDirectory_DragOver(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(TreeNode))) {
				TreeNode target = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new Point(e.X, e.Y)));
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				// Dropping a node onto itself or onto one of its own children is refused, as is
				// any payload that is not an entry, category or enclosure.
				if (target != node && (target == null || target.Parent != node) && (node.Tag is AtomEntry || node.Tag is RSS1Item || node.Tag is RSS2Item || node.Tag is RSS2Category || node.Tag is RSS2Enclosure)) {
					if ((e.KeyState & 8) == 8) e.Effect = DragDropEffects.Copy;
					else e.Effect = DragDropEffects.Move;
				}
				else {
					e.Effect = DragDropEffects.None;
				}
				if (node.Tag is RSS2Enclosure && target != null && target.Tag is RSS2Channel) {
					e.Effect = DragDropEffects.None;
				}
				if (node.Tag is RSS2Enclosure && target != null && !(target.Tag is RSS2Item) && target.Parent != null && node.Tag is RSS2Enclosure && target.Parent.Tag is RSS2Channel) {
					e.Effect = DragDropEffects.None;
				}
				// The highlight changes only when the target changes: the new target is coloured
				// and scrolled into view, the old one gets the tree's background back, and
				// drugnode then records the new target (null over empty space).
				if (target != drugnode) {
					if (target != null) {
						target.BackColor = SystemColors.InactiveCaption;
						target.EnsureVisible();
					}
					if (drugnode != null) drugnode.BackColor = tvDirectory.BackColor;
					drugnode = target;
				}
			}
		}

		/// <summary>
		/// Routes shortcuts to the main window's menu handlers with null event data. Ctrl+X, Ctrl+C
		/// and Ctrl+V map to cut, copy and paste, Insert adds an entry and Delete removes the
		/// selection. Ctrl+W is taken but does nothing here.
		/// </summary>
		private void tvDirectory_KeyUp(object sender, KeyEventArgs e) {
			if (e.Control) {
				switch (e.KeyCode) {
					case Keys.W:
						break;
					case Keys.X:
						((fMain)ParentForm).mnuEditCut_Activate(sender, null);
						break;
					case Keys.C:
						((fMain)ParentForm).mnuEditCopy_Activate(sender, null);
						break;
					case Keys.V:
						((fMain)ParentForm).mnuEditPaste_Activate(sender, null);
						break;
				}
			}
			else {
				switch (e.KeyCode) {
					case Keys.Insert:
						((fMain)ParentForm).mnuInsertNewEntry_Activate(sender, null);
						break;
					case Keys.Delete:
						((fMain)ParentForm).mnuEditDelete_Activate(sender, null);
						break;
				}
			}
		}

		private void fRSS2_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (Dirty) {
				// The prompt names the window by its caption. Cancel is the default button, and
				// answering No closes the window without saving.
				DialogResult result = MessageBox.Show(this, "You've changed " + this.Text + " since it was last saved or created.\r\n"
																	+ "Would you like to save it now?", "Save Changes?", MessageBoxButtons.YesNoCancel,
																	MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				switch (result) {
					case DialogResult.Yes:
						// The close is cancelled if the save fails or the user cancels it, so
						// unsaved edits are not lost. Save acts on the active window, so this one is
						// made active first.
						Activate();
						if (!((fMain)ParentForm).Save()) {
							e.Cancel = true;
						}
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

		/// <summary>
		/// Turns on the fourteen main-window menu entries that need an open document; fRSS2_Leave
		/// turns the same fourteen off.
		/// </summary>
		private void fRSS2_Enter(object sender, EventArgs e) {
			fMain wnd = fMain.wnd;
			wnd.mnuFileClose.Enabled = true;
			wnd.mnuFileCloseAll.Enabled = true;
			wnd.mnuFileSave.Enabled = true;
			wnd.mnuFileSaveAs.Enabled = true;
			wnd.mnuEditCut.Enabled = true;
			wnd.mnuEditCopy.Enabled = true;
			wnd.mnuEditPaste.Enabled = true;
			wnd.mnuEditDelete.Enabled = true;
			wnd.mnuEditSelectAll.Enabled = true;
			wnd.mnuInsertNewEntry.Enabled = true;
			wnd.mnuInsertNewCategory.Enabled = true;
			wnd.mnuInsertNewEnclosure.Enabled = true;
			wnd.mnuToolsConversionWizard.Enabled = true;
			wnd.mnuToolsSpecificationValidator.Enabled = true;
		}

		private void fRSS2_Leave(object sender, EventArgs e) {
			fMain wnd = fMain.wnd;
			wnd.mnuFileClose.Enabled = false;
			wnd.mnuFileCloseAll.Enabled = false;
			wnd.mnuFileSave.Enabled = false;
			wnd.mnuFileSaveAs.Enabled = false;
			wnd.mnuEditCut.Enabled = false;
			wnd.mnuEditCopy.Enabled = false;
			wnd.mnuEditPaste.Enabled = false;
			wnd.mnuEditDelete.Enabled = false;
			wnd.mnuEditSelectAll.Enabled = false;
			wnd.mnuInsertNewEntry.Enabled = false;
			wnd.mnuInsertNewCategory.Enabled = false;
			wnd.mnuInsertNewEnclosure.Enabled = false;
			wnd.mnuToolsConversionWizard.Enabled = false;
			wnd.mnuToolsSpecificationValidator.Enabled = false;
		}

		private void fRSS2_KeyDown(object sender, KeyEventArgs e) {
			// Because the form previews keys, Tab, Down and Up pressed in the grid are handled
			// here and turned into a series of SendKeys. Enter commits the current value, then the
			// selection moves one row. If the selection does not change, it wraps: Home after
			// Down, End after Up. A category row reached this way is expanded and stepped into,
			// and Ctrl+A is finally sent to the newly selected row. keyproc stops the sent keys
			// from starting the same sequence again.
			if (!keyproc && ActiveControl == pgProperties) {
				// seek next/last item with arrows
				if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) {
					keyproc = true;
					SendKeys.SendWait("~");
					GridItem item = pgProperties.SelectedGridItem;
					if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down) {
						SendKeys.SendWait("{down}");
						if (item == pgProperties.SelectedGridItem) {
							SendKeys.SendWait("{home}");
						}
					}
					else {
						SendKeys.SendWait("{up}");
						if (item == pgProperties.SelectedGridItem) {
							SendKeys.SendWait("{end}");
						}
					}
					if (pgProperties.SelectedGridItem.GridItemType == GridItemType.Category) {
						pgProperties.SelectedGridItem.Expanded = true;
						if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down) {
							SendKeys.SendWait("{down}");
						}
						else {
							item = pgProperties.SelectedGridItem;
							SendKeys.SendWait("{up}");
							if (item == pgProperties.SelectedGridItem) {
								SendKeys.SendWait("{down}{end}");
							}
						}
					}
					SendKeys.SendWait("^a");
					keyproc = false;
					// Marks the original key as handled so the grid does not act on it as well.
					e.Handled = true;
				}
			}
		}
	}
}
