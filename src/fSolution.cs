/*
 * Implements an editor window for a solution that holds channels, and channels that hold entries.
 * It keeps them as a three-level TreeView whose nodes carry Solution, Channel or Entry objects in
 * their Tag, with a PropertyGrid that edits whichever node is selected. Open builds that tree from
 * XML and Save writes it back in the same element layout, with matching helper pairs for strings,
 * integers and presence-only booleans. Tree edits, drag-and-drop and property changes set Dirty,
 * which the Closing handler checks before the window goes away. Focus, context-menu and key
 * handlers turn the main form's menus on and off, or hand commands to it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Runtime;
using TD.SandBar;

namespace Syndication_Studio
{
	public class fSolution : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tree shape the rest of the class relies on: Nodes[0] is the solution, its children are
		/// channels and their children are entries. Image index 0, 1 and 2 (3 when selected) mark
		/// the three levels.
		/// </summary>
		public System.Windows.Forms.TreeView tvDirectory;
		private System.Windows.Forms.Splitter split;
		public System.Windows.Forms.PropertyGrid pgProperties;
		private System.Windows.Forms.ImageList ilFeed;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set while KeyDown is injecting keystrokes with SendKeys, so the keys it sends are not
		/// handled again as user input.
		/// </summary>
		public bool keyproc = false;
		/// <summary>
		/// Not read or written anywhere in this class.
		/// </summary>
		public string FileName;
		/// <summary>
		/// The node currently highlighted as the drop target during a drag; its BackColor is
		/// restored when the pointer moves on, leaves or drops.
		/// </summary>
		public TreeNode drugnode;

		public fSolution()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fSolution));
			this.tvDirectory = new System.Windows.Forms.TreeView();
			this.ilFeed = new System.Windows.Forms.ImageList(this.components);
			this.split = new System.Windows.Forms.Splitter();
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// tvDirectory
			// 
			this.tvDirectory.ImageList = this.ilFeed;
			this.tvDirectory.Name = "tvDirectory";
			this.tvDirectory.AllowDrop = true;
			this.tvDirectory.Size = new System.Drawing.Size(216, 336);
			this.tvDirectory.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvDirectory.TabIndex = 6;
			this.tvDirectory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvDirectory_KeyUp);
			this.tvDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDirectory_AfterSelect);
			this.tvDirectory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvDirectory_ItemDrag);
			this.tvDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvDirectory_MouseDown);
			this.tvDirectory.HideSelection = false;
			this.tvDirectory.DragOver += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragOver);
			this.tvDirectory.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragDrop);
			this.tvDirectory.DragLeave += new System.EventHandler(this.tvDirectory_DragLeave);
			this.tvDirectory.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragEnter);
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
			this.split.Size = new System.Drawing.Size(4, 336);
			this.split.TabIndex = 7;
			this.split.TabStop = false;
			this.split.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.split_SplitterMoved);
			// 
			// pgProperties
			// 
			this.pgProperties.BackColor = System.Drawing.SystemColors.Control;
			this.pgProperties.CommandsVisibleIfAvailable = true;
			this.pgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgProperties.LargeButtons = false;
			this.pgProperties.LineColor = System.Drawing.SystemColors.ControlLight;
			this.pgProperties.Location = new System.Drawing.Point(220, 0);
			this.pgProperties.Name = "pgProperties";
			this.pgProperties.Size = new System.Drawing.Size(342, 336);
			this.pgProperties.TabIndex = 9;
			this.pgProperties.Text = "Solution Editor";
			this.pgProperties.ToolbarVisible = false;
			this.pgProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			// 
			// fSolution
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(562, 336);
			this.Controls.Add(this.pgProperties);
			this.Controls.Add(this.split);
			this.Controls.Add(this.tvDirectory);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "fSolution";
			this.Text = "Solution: [Unsaved File]";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fSolution_KeyDown);
			this.Leave += new System.EventHandler(this.fSolution_Leave);
			this.Enter += new System.EventHandler(this.fSolution_Enter);
			// Mono raises neither Enter nor Leave for an MDI child (fMain.DocumentEntered).
			this.LostFocus += delegate { fMain.DocumentEntered(new System.EventHandler(this.fSolution_Enter), new System.EventHandler(this.fSolution_Leave)); };
			this.Closed += new System.EventHandler(this.fSolution_Leave);
			this.Load += new System.EventHandler(this.fSolution_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fSolution_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only New and Open set this to false; each insert, property change or drop sets it to
		/// true, and fSolution_Closing asks to save while it is true.
		/// </summary>
		public bool Dirty = false;

		/// <summary>
		/// Expects an empty tree, because the new root must become Nodes[0]. A fresh solution
		/// counts as unchanged, so closing it straight away does not ask to save.
		/// </summary>
		public void New()
		{
			TreeNode node = tvDirectory.Nodes.Add("[Untitled Solution]");
			Solution solution = new Solution();
			node.Tag = solution;
			node.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = node;
			Dirty = false;
		}

		public void InsertNewChannel()
		{		
			// Always appends under Nodes[0], so New or Open must already have created the root.
			TreeNode node = tvDirectory.Nodes[0].Nodes.Add("[Untitled Channel]");
			node.ImageIndex = 1;
			node.SelectedImageIndex = 1;
			Channel channel = new Channel();
			channel.SetupEmptyContent();
			node.Tag = channel;
			node.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = node;
			Dirty = true;
		}

		public void InsertNewEntry()
		{
			// With nothing selected, the root is chosen, which then falls through to the warning
			// below.
			if(tvDirectory.SelectedNode == null)
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			TreeNode nodechannel;
			// The image index decides the level: 1 is a channel, so the entry goes into it; 2 or
			// more is an entry, so it goes beside it in the parent channel; 0 is the solution and
			// is refused.
			if(tvDirectory.SelectedNode.ImageIndex == 1)
				nodechannel = tvDirectory.SelectedNode;
			else if(tvDirectory.SelectedNode.ImageIndex > 1)
				nodechannel = tvDirectory.SelectedNode.Parent;
			else
			{
				MessageBox.Show("You can only insert entries within channels.", "Unable to Comply", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			TreeNode node = new TreeNode("[Untitled Entry]");
			// The InsertAhead setting puts the new entry first in the channel instead of last.
			if(fMain.settings.InsertAhead == false)
				nodechannel.Nodes.Add(node);
			else
				nodechannel.Nodes.Insert(0, node);
			node.ImageIndex = 2;
			node.SelectedImageIndex = 3;
			Entry entry = new Entry();
			node.Tag = entry;
			node.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = node;
			Dirty = true;
		}

		/// <summary>
		/// Returns false only when the writer cannot be created, for example on a bad path. Once
		/// the file is open the whole tree is written, and the property grid is refreshed so it
		/// shows the current values.
		/// </summary>
		public bool Save(string file)
		{
			XmlTextWriter writer;
			try
			{
				writer = new XmlTextWriter(file, new System.Text.UTF8Encoding());
			}
			catch
			{
				return false;
			}
			writer.WriteStartDocument();
			// XmlTextWriter is not asked to indent, so every line break and run of spaces in the
			// file is written by hand here and in the helpers.
			writer.WriteWhitespace("\r\n");
			writer.WriteComment(fMain.CreatedWith);
			writer.WriteWhitespace("\r\n");
			writer.WriteStartElement("solution");
			writer.WriteWhitespace("\r\n");
			// Casts each level's Tag to its expected type, so the tree must hold exactly the shape
			// that New, Open and the insert methods build.
			Solution solution = (Solution)tvDirectory.Nodes[0].Tag;
			WriteString(writer, "title", solution.title, 1);
			WriteString(writer, "baseurl", solution.baseurl, 1);
			WriteInteger(writer, "language", solution.language, 1);
			WriteString(writer, "copyright", solution.copyright, 1);
			WriteString(writer, "name", solution.name, 1);
			WriteString(writer, "email", solution.email, 1);
			WriteBoolean(writer, "generateatom", solution.generateatom, 1);
			WriteBoolean(writer, "generaterss1", solution.generaterss1, 1);
			WriteBoolean(writer, "generaterss2", solution.generaterss2, 1);
			WriteBoolean(writer, "generateopml", solution.generateopml, 1);
			WriteString(writer, "outputpath", solution.outputpath, 1);
			WriteInteger(writer, "entrylimit", solution.entrylimit, 1);
			WriteString(writer, "emptycontent", solution.emptycontent, 1);
			WriteBoolean(writer, "separateopmlformats", solution.separateopmlformats, 1);
			WriteBoolean(writer, "publishviaftp", solution.publishviaftp, 1);
			WriteString(writer, "ftpserver", solution.ftpserver, 1);
			WriteInteger(writer, "ftpport", solution.ftpport, 1);
			WriteString(writer, "ftpusername", solution.ftpusername, 1);
			WriteString(writer, "ftppassword", solution.ftppassword, 1);
			WriteString(writer, "ftppath", solution.ftppath, 1);

			foreach(TreeNode nodec in tvDirectory.Nodes[0].Nodes)
			{
				Channel channel = (Channel)nodec.Tag;
				// The nesting depth passed to the helpers (1, 2, 3) matches the two spaces written
				// before each opening and closing tag here.
				writer.WriteWhitespace("  ");
				writer.WriteStartElement("channel");
				writer.WriteWhitespace("\r\n");
				WriteString(writer, "title", channel.title, 2);
				WriteString(writer, "link", channel.link, 2);
				WriteString(writer, "description", channel.description, 2);
				WriteString(writer, "guid", channel.guid, 2);
				// Dates are stored as text made by SpecW3CDateTime.GetString; Open turns them back
				// with GetDateTime.
				WriteString(writer, "date", SpecW3CDateTime.GetString(channel.date), 2);
				WriteInteger(writer, "language", channel.language, 2);
				WriteString(writer, "emptycontentguid", channel.emptycontentguid, 2);
				WriteString(writer, "emptycontentdate", SpecW3CDateTime.GetString(channel.emptycontentdate), 2);
				WriteBoolean(writer, "draft", channel.draft, 2);

				foreach(TreeNode noden in nodec.Nodes)
				{
					Entry entry = (Entry)noden.Tag;
					writer.WriteWhitespace("    ");
					writer.WriteStartElement("entry");
					writer.WriteWhitespace("\r\n");
					WriteString(writer, "title", entry.title, 3);
					WriteString(writer, "link", entry.link, 3);
					WriteString(writer, "content", entry.content, 3);
					WriteString(writer, "guid", entry.guid, 3);
					WriteString(writer, "authorname", entry.authorname, 3);
					WriteString(writer, "authoremail", entry.authoremail, 3);
					WriteString(writer, "authorurl", entry.authorurl, 3);
					WriteString(writer, "category", entry.category, 3);
					WriteString(writer, "date", SpecW3CDateTime.GetString(entry.date), 3);
					WriteBoolean(writer, "draft", entry.draft, 3);
					writer.WriteWhitespace("    ");
					writer.WriteEndElement();
					writer.WriteWhitespace("\r\n");

				}
				writer.WriteWhitespace("  ");
				writer.WriteEndElement();
				writer.WriteWhitespace("\r\n");
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
			pgProperties.Refresh();
			return true;
		}

		/// <summary>
		/// Skips null and empty values entirely, so Open later reads them as null. Example: depth 2
		/// with title "News" writes four spaces, then the title element with text News, then CRLF.
		/// WriteElementString escapes the text.
		/// </summary>
		public void WriteString(XmlTextWriter writer, string name, string value, int depth)
		{
			if(value == null || value == "")
				return;
			for(int i = 0; i < depth; ++i)
			{
				writer.WriteWhitespace("  ");
			}
			writer.WriteElementString(name, value);
			writer.WriteWhitespace("\r\n");
		}

		/// <summary>
		/// Unlike strings and booleans, integers are always written, including zero.
		/// </summary>
		public void WriteInteger(XmlTextWriter writer, string name, int value, int depth)
		{
			for(int i = 0; i < depth; ++i)
			{
				writer.WriteWhitespace("  ");
			}
			writer.WriteElementString(name, value.ToString());
			writer.WriteWhitespace("\r\n");
		}

		/// <summary>
		/// Writes an empty element only for true and nothing for false; ReadBoolean reads presence
		/// alone, so the two round-trip.
		/// </summary>
		public void WriteBoolean(XmlTextWriter writer, string name, bool value, int depth)
		{
			if(value == false)
				return;
			for(int i = 0; i < depth; ++i)
			{
				writer.WriteWhitespace("  ");
			}
			writer.WriteStartElement(name);
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
		}

		/// <summary>
		/// Adds a new root to the tree and fills it from the reader's document. A missing integer
		/// element gets a default: language 0, entrylimit 15, ftpport 21. The tree is expanded and
		/// the window marked unchanged. Always returns true; parse and load errors are thrown to
		/// the caller rather than returned.
		/// </summary>
		public bool Open(XmlTextReader reader)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities that the file
			// refers to.
			reader.XmlResolver = null;
			doc.Load(reader);
			XmlNode solutionNode = doc["solution"];
			TreeNode node_solution = new TreeNode("[Untitled Solution]");
			node_solution.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			node_solution.ImageIndex = 0;
			node_solution.SelectedImageIndex = 0;
			Solution solution = new Solution();
			node_solution.Tag = solution;
			// The node is added before its fields are read, so a parse error partway through
			// leaves a partly built solution in the tree.
			tvDirectory.Nodes.Add(node_solution);
			solution.title = ReadString(solutionNode["title"]);
			solution.baseurl = ReadString(solutionNode["baseurl"]);
			solution.language = ReadInteger(solutionNode["language"], 0);
			solution.copyright = ReadString(solutionNode["copyright"]);
			solution.name = ReadString(solutionNode["name"]);
			solution.email = ReadString(solutionNode["email"]);
			solution.generateatom = ReadBoolean(solutionNode["generateatom"]);
			solution.generaterss1 = ReadBoolean(solutionNode["generaterss1"]);
			solution.generaterss2 = ReadBoolean(solutionNode["generaterss2"]);
			solution.generateopml = ReadBoolean(solutionNode["generateopml"]);
			solution.outputpath = ReadString(solutionNode["outputpath"]);
			solution.entrylimit = ReadInteger(solutionNode["entrylimit"], 15);
			solution.emptycontent = ReadString(solutionNode["emptycontent"]);
			solution.separateopmlformats = ReadBoolean(solutionNode["separateopmlformats"]);
			solution.publishviaftp = ReadBoolean(solutionNode["publishviaftp"]);
			solution.ftpserver = ReadString(solutionNode["ftpserver"]);
			solution.ftpport = ReadInteger(solutionNode["ftpport"], 21);
			solution.ftpusername = ReadString(solutionNode["ftpusername"]);
			solution.ftppassword = ReadString(solutionNode["ftppassword"]);
			solution.ftppath = ReadString(solutionNode["ftppath"]);
			// A missing title keeps the grey placeholder text; any title that is present, even an
			// empty one, replaces it.
			if(solution.title != null)
			{
				node_solution.Text = solution.title;
				node_solution.ForeColor = System.Drawing.SystemColors.WindowText;
			}
				

			// SelectNodes("channel") matches only direct children, so channels and entries are
			// read in document order and keep their saved order.
			XmlNodeList channels = solutionNode.SelectNodes("channel");
			foreach(XmlNode nChannel in channels)
			{
				TreeNode node_channel = new TreeNode("[Untitled Channel]");
				node_channel.ForeColor = System.Drawing.SystemColors.AppWorkspace;
				node_channel.ImageIndex = 1;
				node_channel.SelectedImageIndex = 1;
				Channel channel = new Channel();
				node_channel.Tag = channel;
				node_solution.Nodes.Add(node_channel);
				channel.title = ReadString(nChannel["title"]);
				channel.link = ReadString(nChannel["link"]);
				channel.description = ReadString(nChannel["description"]);
				channel.guid = ReadString(nChannel["guid"]);
				channel.date = SpecW3CDateTime.GetDateTime(ReadString(nChannel["date"]));
				channel.language = ReadInteger(nChannel["language"], 0);
				channel.emptycontentdate = SpecW3CDateTime.GetDateTime(ReadString(nChannel["emptycontentdate"]));
				channel.emptycontentguid = ReadString(nChannel["emptycontentguid"]);
				channel.draft = ReadBoolean(nChannel["draft"]);

				if(channel.title != null)
				{
					node_channel.Text = channel.title;
					node_channel.ForeColor = System.Drawing.SystemColors.WindowText;
				}

				XmlNodeList entries = nChannel.SelectNodes("entry");
				foreach(XmlNode nEntry in entries)
				{
					TreeNode node_entry = new TreeNode("[Untitled Entry]");
					node_entry.ForeColor = System.Drawing.SystemColors.AppWorkspace;
					node_entry.ImageIndex = 2;
					node_entry.SelectedImageIndex = 3;
					Entry entry = new Entry();
					node_entry.Tag = entry;
					node_channel.Nodes.Add(node_entry);
					entry.title = ReadString(nEntry["title"]);
					entry.link = ReadString(nEntry["link"]);
					entry.content = ReadString(nEntry["content"]);
					entry.guid = ReadString(nEntry["guid"]);
					entry.authorname = ReadString(nEntry["authorname"]);
					entry.authoremail = ReadString(nEntry["authoremail"]);
					entry.authorurl = ReadString(nEntry["authorurl"]);
					entry.category = ReadString(nEntry["category"]);
					entry.date = SpecW3CDateTime.GetDateTime(ReadString(nEntry["date"]));
					entry.draft = ReadBoolean(nEntry["draft"]);
					if(entry.title != null)
					{
						node_entry.Text = entry.title;
						node_entry.ForeColor = System.Drawing.SystemColors.WindowText;
					}
				}
			}
			node_solution.Expand();
			Dirty = false;
			return true;
		}

		/// <summary>
		/// Returns null for a missing element, which is also how Save's skipped empty strings come
		/// back.
		/// </summary>
		public string ReadString(XmlNode node)
		{
			if(node == null)
				return null;
			return node.InnerText;
		}

		/// <summary>
		/// A present but non-numeric value throws from int.Parse; this method does not catch it.
		/// </summary>
		public int ReadInteger(XmlNode node, int defaultvalue)
		{
			if(node == null)
				return defaultvalue;
			return int.Parse(node.InnerText);
		}

		/// <summary>
		/// Ignores the element's content: an element with the text false still reads as true.
		/// </summary>
		public bool ReadBoolean(XmlNode node)
		{
			if(node == null)
				return false;
			return true;
		}

		private void tvDirectory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The grid edits the Tag object itself, so property changes go straight into the
			// object that Save writes.
			pgProperties.SelectedObject = e.Node.Tag;
		}

		private void fSolution_Load(object sender, System.EventArgs e)
		{
			// The split position is stored as a string in the shared settings, so every solution
			// window starts from the last position set by any of them.
			fMain.FormatPropertyGrid(pgProperties);
			if(fMain.settings.SplitPosition != null)
			{
				split.SplitPosition = int.Parse(fMain.settings.SplitPosition);
			}
		}

		private void split_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			fMain.settings.SplitPosition = split.SplitPosition.ToString();
		}

		private void tvDirectory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Selects the node under the pointer before the context menu is set up, so
			// right-clicks and menu commands act on that node. Clicking empty space clears the
			// selection and the grid.
			Focus();
			tvDirectory.Focus();
			// Publish appears only on the solution node. Paste is enabled when the clipboard node
			// is a channel, or when it is an entry and the target is a channel or an entry.
			tvDirectory.SelectedNode = tvDirectory.GetNodeAt(e.X, e.Y);
			((fMain)ParentForm).cmSolutionPublishSolution.Visible = (tvDirectory.SelectedNode != null && tvDirectory.SelectedNode.Tag is Solution);
			((fMain)ParentForm).cmSolutionPaste.Enabled = (fMain.clipnode != null && (fMain.clipnode.Tag is Channel || (fMain.clipnode.Tag is Entry && tvDirectory.SelectedNode != null && (tvDirectory.SelectedNode.Tag is Channel || tvDirectory.SelectedNode.Tag is Entry))));
			if(tvDirectory.SelectedNode == null)
			{
				pgProperties.SelectedObject = null;
				if(e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					((fMain)ParentForm).cmSolutionInsertNewEntry.Visible = false;
					((fMain)ParentForm).cmSolutionCut.Enabled = false;
					((fMain)ParentForm).cmSolutionCopy.Enabled = false;
					((fMain)ParentForm).cmSolutionDelete.Enabled = false;
					((fMain)ParentForm).cmSolution.Show(tvDirectory, new Point(e.X, e.Y));
				}
			}
			else if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				((fMain)ParentForm).cmSolutionInsertNewEntry.Visible = (tvDirectory.SelectedNode.ImageIndex > 0);
				((fMain)ParentForm).cmSolutionCut.Enabled = (tvDirectory.SelectedNode.Parent != null);
				((fMain)ParentForm).cmSolutionCopy.Enabled = (tvDirectory.SelectedNode.Parent != null);
				((fMain)ParentForm).cmSolutionDelete.Enabled = (tvDirectory.SelectedNode.Parent != null);
				((fMain)ParentForm).cmSolution.Show(tvDirectory, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Only a Title change touches the tree: the node label follows the new title, and an empty
		/// or null title restores the grey placeholder for that level. Every change marks the
		/// window dirty.
		/// </summary>
		private void pgProperties_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			if(pgProperties.SelectedObject is Solution)
			{
				if(e.ChangedItem.Label == "Title")
				{
					if((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Solution]";
						tvDirectory.SelectedNode.ForeColor = System.Drawing.SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = this.tvDirectory.ForeColor;
					}
				}
			}
			else if(pgProperties.SelectedObject is Channel)
			{
				if(e.ChangedItem.Label == "Title")
				{
					if((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Channel]";
						tvDirectory.SelectedNode.ForeColor = System.Drawing.SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = this.tvDirectory.ForeColor;
					}
				}
			}
			else if(pgProperties.SelectedObject is Entry)
			{
				if(e.ChangedItem.Label == "Title")
				{
					if((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Entry]";
						tvDirectory.SelectedNode.ForeColor = System.Drawing.SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = this.tvDirectory.ForeColor;
					}
				}
			}
			((fMain)ParentForm).Focus();
			Dirty = true;
		}

		private void tvDirectory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// The root has no parent, so it can never be dragged; only a left-button drag starts
			// one.
			if(((TreeNode)e.Item).Parent != null && e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				tvDirectory.DoDragDrop(e.Item, System.Windows.Forms.DragDropEffects.Move | System.Windows.Forms.DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// Moves or copies the dragged node next to, or into, the node under the pointer. On a
		/// copy, the node and its Tag objects are cloned, including each child entry of a channel,
		/// so the copy never shares an object with the source. A drop on the root puts the node
		/// first among the channels.
		/// </summary>
		private void tvDirectory_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// convert the x/y co-ordinates given by the system to Client co-ordinates   
				Point client = tvDirectory.PointToClient(new Point(e.X, e.Y));
				TreeNode cpynode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				TreeNode node = tvDirectory.GetNodeAt(client);    
				// Read before a move removes the source, because removing an earlier sibling
				// shifts the target's index. Example: with A, B, C at 0 to 2, dropping A on C
				// gives newindex 2; removal leaves B, C, and inserting at 2 gives B, C, A.
				// Dropping C on A gives newindex 0 and the order C, A, B.
				int newindex = 0;
				if(node != null)
					newindex = node.Index;
				if(e.Effect == DragDropEffects.Move)
				{
					// if the drag/drop effect is -Move, remove the source node    
					cpynode.Remove();
				}
				else if(e.Effect == DragDropEffects.Copy)
				{
					// if we are copying nodes, we need to clone the selected node
					// and then iterate through each child node and clone it as
					// well.
					if(cpynode.Tag is Channel)
					{
						Channel channel = (Channel)cpynode.Tag;
						cpynode = (TreeNode)cpynode.Clone();
						cpynode.Tag = channel.Clone();
						foreach(TreeNode nodec in cpynode.Nodes)
						{
							nodec.Tag = ((Entry)nodec.Tag).Clone();
						}
					}
					else if(cpynode.Tag is Entry)
					{
						Entry entry = (Entry)cpynode.Tag;
						cpynode = (TreeNode)cpynode.Clone();
						cpynode.Tag = entry.Clone();
					}
				}
				// if the target node is null, then insert the
				// source node as the last node within
				// the "master" root node   
				if(node != null)
				{
					if(node.Parent != null)
					{
						// An entry dropped on a channel goes into that channel's entries. A
						// channel dropped on the solution goes into the solution's children.
						// Otherwise the node is placed among the target's siblings.
						if(cpynode.Tag is Entry && node.Tag is Channel)
							node.Nodes.Insert(node.Index, cpynode);
						else if(cpynode.Tag is Channel && node.Tag is Solution)
							node.Nodes.Insert(node.Index, cpynode);
						else if(node.Parent == cpynode.Parent && node.Index>cpynode.Index)
							node.Parent.Nodes.Insert(newindex + 1, cpynode);
						else
							node.Parent.Nodes.Insert(newindex, cpynode);
					}
					else
					{
						node.Nodes.Insert(0, cpynode);
					}
				}
				else
				{
					// A drop on empty space appends to the solution's channels; DragOver lets only
					// channels drop there.
					tvDirectory.Nodes[0].Nodes.Add(cpynode);
				}
				// Clears the drop-target highlight that DragOver left on the last hovered node.
				if(drugnode != null)
					drugnode.BackColor = tvDirectory.BackColor;
				cpynode.EnsureVisible();
				tvDirectory.SelectedNode = cpynode;
				Dirty = true;
			}    
		}

		private void tvDirectory_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Bit 8 of KeyState is the Ctrl key: holding it copies, otherwise the node is
				// moved.
				if((e.KeyState & 8) == 8)
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.Move;
			Focus();
			}
		}
		private void tvDirectory_DragLeave(object sender, System.EventArgs e)
		{
			if(drugnode != null)
				drugnode.BackColor = tvDirectory.BackColor;
		}

		/// <summary>
		/// Recomputes the effect on every pointer move. A node cannot be dropped on itself. The
		/// checks below then refuse targets at the wrong level, and the hovered node is
		/// highlighted.
		/// </summary>
		private void tvDirectory_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode))) 
			{
				Point client = tvDirectory.PointToClient(new Point(e.X,e.Y));
				TreeNode node = tvDirectory.GetNodeAt(client);
				TreeNode cpynode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if(node != cpynode && (cpynode.Tag is Channel || cpynode.Tag is Entry))
				{
					if((e.KeyState & 8) == 8)
						e.Effect = DragDropEffects.Copy;
					else
						e.Effect = DragDropEffects.Move;
				}
				else
					e.Effect = DragDropEffects.None;
				// An entry may not land directly under the solution (on its root or on empty
				// space), nor a channel among entries, so these targets refuse the drop whatever
				// the key state.
				if(cpynode.Tag is Entry && (node == null || node.Tag is Solution))
					e.Effect = DragDropEffects.None;
				else if(cpynode.Tag is Channel && node != null && node.Tag is Entry)
					e.Effect = DragDropEffects.None;

				// Only when the hovered node changes: the new one is highlighted and scrolled into
				// view, and the previous one gets the tree's background back.
				if(node != drugnode)
				{
					if(node != null)
					{
						node.BackColor = System.Drawing.SystemColors.InactiveCaption;
						node.EnsureVisible();
					}
					if(drugnode != null)
						drugnode.BackColor = tvDirectory.BackColor;
					drugnode = node;
				}
			}
		}

		/// <summary>
		/// Sends Ctrl+X/C/V, Insert and Delete to the main form's menu handlers, so keys and menus
		/// run the same code. Ctrl+W is matched but does nothing.
		/// </summary>
		private void tvDirectory_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Control)
			{
				switch(e.KeyCode)
				{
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
			else
			{
				switch(e.KeyCode)
				{
				case Keys.Insert:
					((fMain)ParentForm).mnuInsertNewEntry_Activate(sender, null);
					break;
				case Keys.Delete:
					((fMain)ParentForm).mnuEditDelete_Activate(sender, null);
					break;
				}
			}
		}

		/// <summary>
		/// Default button is Cancel. Yes activates this window before calling the main form's Save,
		/// and the close is cancelled if that save fails. No closes without saving.
		/// </summary>
		private void fSolution_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(Dirty)
			{
				switch(MessageBox.Show(this, "You've changed "+this.Text+" since it was last saved or created.\r\nWould you like to save it now?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
				{
				case DialogResult.Yes:
					Activate();
					if(!((fMain)ParentForm).Save())
						e.Cancel = true;
					break;
				case DialogResult.Cancel:
					e.Cancel = true;
					break;
				}
			}
		}

		/// <summary>
		/// Gives FTPPathEditor the solution object and turns on the main menu items that need an
		/// open solution; fSolution_Leave turns the same items off again.
		/// </summary>
		private void fSolution_Enter(object sender, System.EventArgs e)
		{
			FTPPathEditor.target = tvDirectory.Nodes[0].Tag;
			fMain main = fMain.wnd;
			main.mnuFileClose.Enabled = true;
			main.mnuFileCloseAll.Enabled = true;
			main.mnuFileSave.Enabled = true;
			main.mnuFileSaveAs.Enabled = true;
			main.mnuEditCut.Enabled = true;
			main.mnuEditCopy.Enabled = true;
			main.mnuEditPaste.Enabled = true;
			main.mnuEditDelete.Enabled = true;
			main.mnuEditSelectAll.Enabled = true;
			main.mnuInsertNewEntry.Enabled = true;
			main.mnuInsertNewChannel.Enabled = true;
			main.mnuToolsSolutionPublisher.Enabled = true;
		}

		/// <summary>
		/// Also wired to Closed, so these menu items are turned off once the window is gone.
		/// </summary>
		private void fSolution_Leave(object sender, System.EventArgs e)
		{
			fMain main = fMain.wnd;
			main.mnuFileClose.Enabled = false;
			main.mnuFileCloseAll.Enabled = false;
			main.mnuFileSave.Enabled = false;
			main.mnuFileSaveAs.Enabled = false;
			main.mnuEditCut.Enabled = false;
			main.mnuEditCopy.Enabled = false;
			main.mnuEditPaste.Enabled = false;
			main.mnuEditDelete.Enabled = false;
			main.mnuEditSelectAll.Enabled = false;
			main.mnuInsertNewEntry.Enabled = false;
			main.mnuInsertNewChannel.Enabled = false;
			main.mnuToolsSolutionPublisher.Enabled = false;
		}

		/// <summary>
		/// With KeyPreview on, this runs before the PropertyGrid. Tab/Down and Up commit the
		/// current edit with Enter ("~") and move to the next or previous row. When the selection
		/// does not move, it wraps with Home or End. A category row is expanded and stepped past.
		/// Finally Ctrl+A selects the value text of the new row.
		/// </summary>
		private void fSolution_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(!keyproc && ActiveControl == pgProperties)
			{
				if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					// SendWait raises this handler again for each key it injects; the flag makes
					// those nested calls do nothing.
					keyproc = true;
					SendKeys.SendWait("~");
					GridItem old = pgProperties.SelectedGridItem;
					if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
					{
						SendKeys.SendWait("{down}");
						if(old == pgProperties.SelectedGridItem)
						{
							SendKeys.SendWait("{home}");
						}
					}
					else
					{
						SendKeys.SendWait("{up}");
						if(old == pgProperties.SelectedGridItem)
						{
							SendKeys.SendWait("{end}");
						}
					}
					if(pgProperties.SelectedGridItem.GridItemType == GridItemType.Category)
					{
						pgProperties.SelectedGridItem.Expanded = true;
						if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
						{
							SendKeys.SendWait("{down}");
						}
						else
						{
							old = pgProperties.SelectedGridItem;
							SendKeys.SendWait("{up}");
							if(old == pgProperties.SelectedGridItem)
							{
								SendKeys.SendWait("{down}{end}");
							}
						}
					}
					SendKeys.SendWait("^a");
					keyproc = false;
					e.Handled = true;
				}
			}
		}
	}
}
