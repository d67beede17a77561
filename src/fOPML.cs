/*
 * Edits an OPML subscription list in an MDI child window. A TreeView holds one root node whose Tag
 * is an OPMLHead, with nested nodes below it whose Tags are OPMLOutline objects, and a
 * PropertyGrid edits whichever Tag is selected. Open builds that tree from a loaded XmlDocument,
 * and Save walks it back out as indented OPML 1.0. Grid edits, drag and drop, keyboard shortcuts
 * and the parent fMain's context menu all change the tree and set Dirty. New and Open clear Dirty,
 * and fOPML_Closing checks it before the window may close.
 */
namespace Syndication_Studio
{
	using System;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using Microsoft.VisualBasic;

	public class fOPML : System.Windows.Forms.Form
	{
		/// <summary>
		/// Icons are used by index: 0 for the root, 1 and 2 for an entry (unselected and selected),
		/// and 3 to 6 for the four recognised feed formats.
		/// </summary>
		private System.Windows.Forms.ImageList   ilDirectory;
		public  System.Windows.Forms.TreeView    tvDirectory;
		private System.Windows.Forms.Splitter    split;
		public  System.Windows.Forms.PropertyGrid    pgProperties;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Node currently highlighted as the drop target during a drag. Its BackColor must be
		/// restored when the pointer moves to another node, leaves the tree or drops.
		/// </summary>
		public TreeNode  drugnode;
		/// <summary>
		/// True while fOPML_KeyDown is injecting keystrokes with SendKeys, so the key events those
		/// keystrokes raise are not handled a second time.
		/// </summary>
		public bool      keyproc = false;
		public string    FileName;
		/// <summary>
		/// True once the tree or any property has changed since New, Open or the last save.
		/// fOPML_Closing checks it to decide whether to prompt.
		/// </summary>
		public bool      Dirty = false;

		public fOPML()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fOPML));
			this.ilDirectory = new System.Windows.Forms.ImageList(this.components);
			this.tvDirectory = new System.Windows.Forms.TreeView();
			this.split = new System.Windows.Forms.Splitter();
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// ilDirectory
			// 
			this.ilDirectory.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilDirectory.ImageSize = new System.Drawing.Size(16, 16);
			this.ilDirectory.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDirectory.ImageStream")));
			this.ilDirectory.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvDirectory
			// 
			this.tvDirectory.AllowDrop = true;
			this.tvDirectory.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvDirectory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.tvDirectory.ImageList = this.ilDirectory;
			this.tvDirectory.Name = "tvDirectory";
			this.tvDirectory.Size = new System.Drawing.Size(216, 342);
			this.tvDirectory.TabIndex = 6;
			this.tvDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvDirectory_MouseDown);
			this.tvDirectory.DragOver += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragOver);
			this.tvDirectory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvDirectory_KeyUp);
			this.tvDirectory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDirectory_AfterSelect);
			this.tvDirectory.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragEnter);
			this.tvDirectory.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvDirectory_ItemDrag);
			this.tvDirectory.DragLeave += new System.EventHandler(this.tvDirectory_DragLeave);
			this.tvDirectory.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvDirectory_DragDrop);
			// 
			// split
			// 
			this.split.BackColor = System.Drawing.SystemColors.Control;
			this.split.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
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
			this.pgProperties.TabIndex = 8;
			this.pgProperties.Text = "PropertyGrid";
			this.pgProperties.ToolbarVisible = false;
			this.pgProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			// 
			// fOPML
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(568, 342);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pgProperties,
																		  this.split,
																		  this.tvDirectory});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "fOPML";
			this.Text = "OPML: [Unsaved File]";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fOPML_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fOPML_Closing);
			this.Load += new System.EventHandler(this.fOPML_Load);
			this.Leave += new System.EventHandler(this.fOPML_Leave);
			this.Enter += new System.EventHandler(this.fOPML_Enter);
			// Mono raises neither Enter nor Leave for an MDI child (fMain.DocumentEntered).
			this.LostFocus += delegate { fMain.DocumentEntered(new System.EventHandler(this.fOPML_Enter), new System.EventHandler(this.fOPML_Leave)); };
			this.Closed += new System.EventHandler(this.fOPML_Leave);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Starts an empty document with one root node tagged with a blank OPMLHead. The root is
		/// greyed with a placeholder label until a title is entered in the grid.
		/// </summary>
		public void New()
		{
			TreeNode tn = tvDirectory.Nodes.Add("[Untitled Directory]");
			OPMLHead oh = new OPMLHead();

			tn.Tag = oh;

			tn.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			
			tvDirectory.SelectedNode = tn;

			this.Dirty = false;
		}

		/// <summary>
		/// Writes the tree as OPML 1.0, placing every newline and indent by hand. Returns false
		/// only when the file cannot be opened for writing. Nodes[0] must hold an OPMLHead. Head
		/// fields that are null are left out, and the body gets one outline element per child of
		/// the root.
		/// </summary>
		public bool Save(string file)
		{
			XmlTextWriter writer;

			try
			{
				writer = new XmlTextWriter(file, new UTF8Encoding());
			}
			catch
			{
				return false;
			}

			writer.WriteStartDocument();
			writer.WriteWhitespace("\r\n");
			writer.WriteComment(fMain.CreatedWith);
			writer.WriteWhitespace("\r\n");

			writer.WriteStartElement("opml");
			writer.WriteAttributeString("version", "1.0");
			
			// Write the PropertyGrid data for the head element
			OPMLHead head = (OPMLHead)(tvDirectory.Nodes[0].Tag);

			writer.WriteWhitespace("\r\n");
			writer.WriteWhitespace("  ");
			writer.WriteStartElement("head");
			writer.WriteWhitespace("\r\n");

			if (head.title != null)
			{
				writer.WriteWhitespace("    ");
				writer.WriteElementString("title", head.title);
				writer.WriteWhitespace("\r\n");
			}

			if (head.dateCreated != null)
			{
				writer.WriteWhitespace("    ");
				writer.WriteElementString("dateCreated", head.dateCreated);
				writer.WriteWhitespace("\r\n");
			}

			if (head.dateModified != null)
			{
				writer.WriteWhitespace("    ");
				writer.WriteElementString("dateModified", head.dateModified);
				writer.WriteWhitespace("\r\n");
			}

			if (head.ownerName != null)
			{
				writer.WriteWhitespace("    ");
				writer.WriteElementString("ownerName", head.ownerName);
				writer.WriteWhitespace("\r\n");
			}

			if (head.ownerEmail != null)
			{
				writer.WriteWhitespace("    ");
				writer.WriteElementString("ownerEmail", head.ownerEmail);
				writer.WriteWhitespace("\r\n");
			}

			writer.WriteWhitespace("  ");
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");

			// Write each OPML entry from the TreeView
			writer.WriteWhitespace("  ");
			writer.WriteStartElement("body");
			writer.WriteWhitespace("\r\n");

			// Children of the root start at depth 2, which is four spaces, one level inside body.
			foreach (TreeNode tn in tvDirectory.Nodes[0].Nodes)
				this.SaveEntry(writer, tn, 2);

			writer.WriteWhitespace("  ");
			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");

			writer.WriteEndDocument();
			writer.Close();

			this.pgProperties.Refresh();

			return true;
		}

		/// <summary>
		/// Writes one outline element and then its children recursively, indenting two spaces per
		/// Depth level. Only non-null fields become attributes, in this fixed order. Example: a
		/// leaf at depth 2 comes out as four spaces, a self-closing outline element and a newline.
		/// A node with children instead breaks the line after its start tag, lets each child indent
		/// itself at depth 3, then indents its end tag back to four spaces.
		/// </summary>
		private void SaveEntry(XmlTextWriter writer, System.Windows.Forms.TreeNode entry, int Depth)
		{
			for (int x = 0; x < Depth; x++)
				writer.WriteWhitespace("  ");

			writer.WriteStartElement("outline");

			OPMLOutline oo = (OPMLOutline)entry.Tag;

			if (oo.text != null)
				writer.WriteAttributeString("text", oo.text);

			if (oo.type != null)
				writer.WriteAttributeString("type", oo.type);

			if (oo.version != null)
				writer.WriteAttributeString("version", oo.version);

			if (oo.title != null)
				writer.WriteAttributeString("title", oo.title);

			if (oo.description != null)
				writer.WriteAttributeString("description", oo.description);

			if (oo.xmlUrl != null)
				writer.WriteAttributeString("xmlUrl", oo.xmlUrl);

			if (oo.htmlUrl != null)
				writer.WriteAttributeString("htmlUrl", oo.htmlUrl);

			if (entry.Nodes.Count > 0)
				writer.WriteWhitespace("\r\n");

			foreach (TreeNode tn in entry.Nodes)
				SaveEntry(writer, tn, Depth+1);

			if (entry.Nodes.Count > 0)
				for (int x = 0; x < Depth; x++)
					writer.WriteWhitespace("  ");

			writer.WriteEndElement();
			writer.WriteWhitespace("\r\n");
		}

		/// <summary>
		/// Reads OPML from an already-open reader into a new root node appended to the tree.
		/// Resolvers are cleared on both the document and the reader so external DTDs and entities
		/// are not fetched. Returns false, without touching the tree, when head or body is missing;
		/// otherwise returns true and clears Dirty.
		/// </summary>
		public bool Open(XmlTextReader reader)
		{
			XmlDocument xd = new XmlDocument();
			xd.XmlResolver = null;
			reader.XmlResolver = null;

			xd.Load(reader);

			XmlNode opml = xd.SelectSingleNode("opml");
			XmlNode head = opml.SelectSingleNode("head");
			XmlNode body = opml.SelectSingleNode("body");

			if (head == null || body == null)
				return false;		

			TreeNode root = new TreeNode();
			root.ImageIndex = 0;
			root.SelectedImageIndex = 0;

			// Open the Head
			OPMLHead oh = new OPMLHead();
			
			root.Tag = oh;
			tvDirectory.Nodes.Add(root);

			// Visits each child of head in turn and stops after LastChild. Children with other
			// names, including whitespace and comments, fall through the switch unchanged. Only
			// title also sets the root's label.
			if (head.HasChildNodes)
			{
				XmlNode x = null;

				do
				{
					if (x == null)
						x = head.FirstChild;
					else
						x = x.NextSibling;

					switch (x.LocalName)
					{
						case "title":
							oh.title = x.InnerText;
							root.Text = oh.title;
							break;
						case "dateCreated":
							oh.dateCreated = x.InnerText;
							break;
						case "dateModified":
							oh.dateModified = x.InnerText;
							break;
						case "ownerName":
							oh.ownerName = x.InnerText;
							break;
						case "ownerEmail":
							oh.ownerEmail = x.InnerText;
							break;
					}

				} while (x != head.LastChild);
			}

			// A missing or empty title leaves the root grey with the same placeholder label that
			// New uses.
			if (root.Text == null || root.Text == "")
			{
				root.Text = "[Untitled Directory]";
				root.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			}

			// Only outline children of body are read; each becomes a subtree under the root.
			if (body.HasChildNodes)
			{
				XmlNode x = null;

				do
				{
					if (x == null)
						x = body.FirstChild;
					else
						x = x.NextSibling;

					switch (x.LocalName)
					{
						case "outline":
							this.Open(x, root);
							break;
					}

				} while (x != body.LastChild);
			}

			root.Expand();
			this.Dirty = false;

			return true;
		}

		/// <summary>
		/// Builds one tree node for an outline element and attaches it to parent before filling it
		/// in. It copies the recognised attributes into a new OPMLOutline, then recurses into
		/// nested outline elements the same way the body loop does. Unrecognised attributes are
		/// dropped, so Save will not write them back.
		/// </summary>
		private bool Open(XmlNode outlinenode, TreeNode parent)
		{
			TreeNode tn = new TreeNode();
			
			// Open the OPML Outline
			OPMLOutline oo = new OPMLOutline();

			tn.Tag = oo;
			parent.Nodes.Add(tn);

			foreach (XmlAttribute a in outlinenode.Attributes)
				switch (a.LocalName)
				{
					case "text":
						oo.text = a.Value;
						break;
					case "type":
						oo.type = a.Value;
						break;
					case "version":
						oo.version = a.Value;
						break;
					case "title":
						oo.title = a.Value;
						break;
					case "description":
						oo.description = a.Value;
						break;
					case "xmlUrl":
						oo.xmlUrl = a.Value;
						break;
					case "htmlUrl":
						oo.htmlUrl = a.Value;
						break;
				}

			// The label falls back from text to title. Example: title="News" with no text
			// attribute gives text and label "News", and Save will then also write text="News".
			if (oo.text == null || oo.text == "")
				if (oo.title != null && oo.title != "")
					oo.text = oo.title;

			tn.Text = oo.text;
				
			if (tn.Text == null || tn.Text == "")
			{
				tn.Text = "[Untitled Entry]";
				tn.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			}

			// The icon is chosen from the outline's Format. The four strings and indices here
			// match the Format branch of pgProperties_PropertyValueChanged, so the two must change
			// together. Any other value gets the generic entry icons 1 and 2.
			if (oo.Format == "Atom")
			{
				tn.ImageIndex = 3;
				tn.SelectedImageIndex = 3;
			}
			else if (oo.Format == "RSS 1")
			{
				tn.ImageIndex = 4;
				tn.SelectedImageIndex = 4;
			}
			else if (oo.Format == "RSS 2")
			{
				tn.ImageIndex = 5;
				tn.SelectedImageIndex = 5;
			}
			else if (oo.Format == "RSS (Non-specific version)")
			{
				tn.ImageIndex = 6;
				tn.SelectedImageIndex = 6;
			}
			else
			{
				tn.ImageIndex = 1;
				tn.SelectedImageIndex = 2;
			}

			if (outlinenode.HasChildNodes)
			{
				XmlNode x = null;

				do
				{
					if (x == null)
						x = outlinenode.FirstChild;
					else
						x = x.NextSibling;

					switch (x.LocalName)
					{
						case "outline":
							this.Open(x, tn);
							break;
					}

				} while (x != outlinenode.LastChild);
			}

			return true;
		}

		/// <summary>
		/// Adds a blank entry as the last child of the selected node, or of the root when nothing
		/// is selected, so entries can nest under any entry. Selecting the new node shows its
		/// outline in the grid through AfterSelect.
		/// </summary>
		public void InsertNewEntry()
		{
			if (tvDirectory.SelectedNode == null)
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];

			TreeNode tn = tvDirectory.SelectedNode.Nodes.Add("[Untitled Entry]");

			tn.ImageIndex = 1;
			tn.SelectedImageIndex = 2;

			OPMLOutline oo = new OPMLOutline();

			tn.Tag = oo;

			tn.ForeColor = System.Drawing.SystemColors.AppWorkspace;

			tvDirectory.SelectedNode = tn;
			
			this.Dirty = true;
		}

		#region PropertyGrid
		/// <summary>
		/// The grid edits the Tag object itself, so Save sees each change without any copying back.
		/// </summary>
		private void tvDirectory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			pgProperties.SelectedObject = e.Node.Tag;
		}

		/// <summary>
		/// Mirrors grid edits onto the selected node's label and icon. "Title", "Text" and "Format"
		/// are the grid's labels for those properties. An emptied title or text brings back the
		/// grey placeholder; any other value becomes the label in normal colour. Every change,
		/// matched here or not, marks the document dirty.
		/// </summary>
		private void pgProperties_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			if (pgProperties.SelectedObject.GetType() == typeof(OPMLHead))
			{
				if (e.ChangedItem.Label == "Title")
				{
					if ((string) e.ChangedItem.Value == null || 
						(string) e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Directory]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string) e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}
			else if (pgProperties.SelectedObject.GetType() == typeof(OPMLOutline))
			{
				if (e.ChangedItem.Label == "Text")
				{
					if ((string) e.ChangedItem.Value == null || 
						(string) e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Entry]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string) e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
				else if (e.ChangedItem.Label == "Format")
				{
					if ((string) e.ChangedItem.Value == "Atom")
					{
						tvDirectory.SelectedNode.ImageIndex = 3;
						tvDirectory.SelectedNode.SelectedImageIndex = 3;
					}
					else if ((string) e.ChangedItem.Value == "RSS 1")
					{
						tvDirectory.SelectedNode.ImageIndex = 4;
						tvDirectory.SelectedNode.SelectedImageIndex = 4;
					}
					else if ((string) e.ChangedItem.Value == "RSS 2")
					{
						tvDirectory.SelectedNode.ImageIndex = 5;
						tvDirectory.SelectedNode.SelectedImageIndex = 5;
					}
					else if ((string) e.ChangedItem.Value == "RSS (Non-specific version)")
					{
						tvDirectory.SelectedNode.ImageIndex = 6;
						tvDirectory.SelectedNode.SelectedImageIndex = 6;
					}
					else
					{
						tvDirectory.SelectedNode.ImageIndex = 1;
						tvDirectory.SelectedNode.SelectedImageIndex = 2;
					}
				}
			}

			this.Dirty = true;
		}

		/// <summary>
		/// Asks before closing a dirty window. Yes activates this form so it is the active child
		/// when fMain.Save runs, and a failed save cancels the close. Cancel keeps the window open,
		/// and No lets it close without saving.
		/// </summary>
		private void fOPML_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.Dirty == true)
			{
				switch (MessageBox.Show(this, "You've changed " + this.Text + " since it was last saved or created.\r\nWould you like to save it now?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
				{
					case DialogResult.Yes:
						this.Activate();
						if (((fMain) this.ParentForm).Save() == false)
							e.Cancel = true;
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}

			return;
		}

		/// <summary>
		/// Focuses the form and then the tree, and selects the node under the pointer for any
		/// button, so the context menu acts on that node. Paste is enabled only when the shared
		/// clip node holds an outline.
		/// </summary>
		private void tvDirectory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Focus();
			this.tvDirectory.Focus();

			this.tvDirectory.SelectedNode = tvDirectory.GetNodeAt(e.X, e.Y);

			((fMain) this.ParentForm).cmOPMLPaste.Enabled = fMain.clipnode != null && fMain.clipnode.Tag is OPMLOutline;
			((fMain) this.ParentForm).cmOPMLAlphabetizeChildren.Enabled = true;

			// A click on empty space clears the grid. A right click there shows the menu with
			// every node-specific item hidden or disabled.
			if (tvDirectory.SelectedNode == null)
			{
				pgProperties.SelectedObject = null;

				if (e.Button == MouseButtons.Right)
				{
					((fMain) this.ParentForm).cmOPMLOpenFeed.Visible = false;
					((fMain) this.ParentForm).cmOPMLOpenHTML.Visible = false;
					((fMain) this.ParentForm).cmOPMLCut.Enabled = false;
					((fMain) this.ParentForm).cmOPMLCopy.Enabled = false;
					((fMain) this.ParentForm).cmOPMLDeleteEntry.Enabled = false;

					((fMain) this.ParentForm).cmOPML.Show(this.tvDirectory, new System.Drawing.Point(e.X,e.Y));
				}	
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Open Feed and Open HTML appear only when the selected outline has a non-empty
				// xmlUrl or htmlUrl respectively. Cut, Copy and Delete are enabled only for
				// non-root nodes, because the root holds the head.
				if (pgProperties.SelectedObject != null
					&& pgProperties.SelectedObject is OPMLOutline
					&& ((OPMLOutline) pgProperties.SelectedObject).xmlUrl != null
					&& ((OPMLOutline) pgProperties.SelectedObject).xmlUrl != "")
				{ ((fMain) this.ParentForm).cmOPMLOpenFeed.Visible = true; }
				else
				{ ((fMain) this.ParentForm).cmOPMLOpenFeed.Visible = false; }

				if (pgProperties.SelectedObject != null
					&& pgProperties.SelectedObject is OPMLOutline
					&& ((OPMLOutline) pgProperties.SelectedObject).htmlUrl != null
					&& ((OPMLOutline) pgProperties.SelectedObject).htmlUrl != "")
				{
					((fMain) this.ParentForm).cmOPMLOpenHTML.Visible = true;
				}
				else
				{ ((fMain) this.ParentForm).cmOPMLOpenHTML.Visible = false; }

				((fMain) this.ParentForm).cmOPMLCut.Enabled = (tvDirectory.SelectedNode.Parent != null);
				((fMain) this.ParentForm).cmOPMLCopy.Enabled = (tvDirectory.SelectedNode.Parent != null);
				((fMain) this.ParentForm).cmOPMLDeleteEntry.Enabled = (tvDirectory.SelectedNode.Parent != null);
					
				((fMain) this.ParentForm).cmOPML.Show(this.tvDirectory, new System.Drawing.Point(e.X,e.Y));
			}	
		}

		/// <summary>
		/// Applies the shared grid formatting and restores the splitter position, which settings
		/// store as a string. split_SplitterMoved writes it back, so all OPML windows share one
		/// position.
		/// </summary>
		private void fOPML_Load(object sender, System.EventArgs e)
		{
			fMain.FormatPropertyGrid(pgProperties);

			if (fMain.settings.SplitPosition != null)
				this.split.SplitPosition = int.Parse(fMain.settings.SplitPosition);
		}

		private void split_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			fMain.settings.SplitPosition = this.split.SplitPosition.ToString();
		}
		#endregion

		#region TreeView Drag & Drop Code
		/// <summary>
		/// Only non-root nodes can be dragged, and only with the left button.
		/// </summary>
		private void tvDirectory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if (((System.Windows.Forms.TreeNode) e.Item).Parent != null && e.Button == MouseButtons.Left)
				tvDirectory.DoDragDrop(e.Item, DragDropEffects.Move | DragDropEffects.Copy);
		}

		/// <summary>
		/// A Move detaches the node before re-inserting it. A Copy clones the node and gives it and
		/// each descendant a cloned OPMLOutline of its own. The node is inserted just before the
		/// node under the pointer among that node's siblings. It becomes the root's first child
		/// when dropped on the root, and the root's last child when dropped on empty space.
		/// Example: dropping onto the third child of an entry inserts at index 2 and pushes that
		/// child to index 3.
		/// </summary>
		private void tvDirectory_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));
			
				if (e.Effect == DragDropEffects.Move)
					tn.Remove();
				
				else if (e.Effect == DragDropEffects.Copy)
					if (tn.Tag is OPMLOutline)
					{
						OPMLOutline oo = (OPMLOutline) tn.Tag; 
						tn = (TreeNode) tn.Clone();
		
						tn.Tag = oo.Clone();

						if (tn.Nodes.Count > 0)
							DupeNode(tn);
					}

				TreeNode hitent = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new System.Drawing.Point(e.X, e.Y)));

				if (hitent != null)
				{
					if (hitent.Parent != null)
						hitent.Parent.Nodes.Insert(hitent.Index, tn);
					else
						hitent.Nodes.Insert(0, tn);
				}
				else
					tvDirectory.Nodes[0].Nodes.Add(tn);


				if (this.drugnode != null)
					this.drugnode.BackColor = tvDirectory.BackColor;

				tn.EnsureVisible();
				tvDirectory.SelectedNode = tn;
				this.Dirty = true;
			}
		}

		/// <summary>
		/// Expects every descendant's Tag to be an OPMLOutline, which holds for all nodes below the
		/// root.
		/// </summary>
		public void DupeNode(TreeNode node)
		{
			// Give every copied child node its own outline object.
			foreach (TreeNode tn in node.Nodes)
			{
				tn.Tag = ((OPMLOutline) tn.Tag).Clone();

				if (tn.Nodes.Count > 0)
					DupeNode(tn);
			}
		}

		private void tvDirectory_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Bit 8 of KeyState is the Ctrl key: with Ctrl held the drop copies, otherwise it
				// moves. DragOver applies the same rule on every move, so pressing Ctrl mid-drag
				// switches the effect.
				if ((e.KeyState & 8) == 8)
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.Move;

				this.Focus();
			}
		}

		private void tvDirectory_DragLeave(object sender, System.EventArgs e)
		{
			if (this.drugnode != null)
				this.drugnode.BackColor = tvDirectory.BackColor;
		}

		/// <summary>
		/// Refuses dragged nodes that do not hold an outline. Highlights the node under the pointer
		/// and scrolls it into view. The previous highlight is reset only when the target changes,
		/// not on every mouse move.
		/// </summary>
		private void tvDirectory_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{

				TreeNode tn = (TreeNode)e.Data.GetData(typeof(TreeNode));

				if (tn.Tag is OPMLOutline)
				{
					if ((e.KeyState & 8) == 8)
						e.Effect = DragDropEffects.Copy;
					else
						e.Effect = DragDropEffects.Move;
				}
				else e.Effect = DragDropEffects.None;

				TreeNode n = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new System.Drawing.Point(e.X, e.Y)));

				if (n != this.drugnode)
				{
					if (n != null)
					{
						n.BackColor = SystemColors.InactiveCaption;
						n.EnsureVisible();
					}

					if (this.drugnode != null)
						this.drugnode.BackColor = tvDirectory.BackColor;
	
					this.drugnode = n;
				}
			}
		}

		/// <summary>
		/// Routes Ctrl+X, C and V, Insert and Delete to the parent's menu handlers with null event
		/// args, so keyboard and menu go through the same code.
		/// </summary>
		private void tvDirectory_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control == true)
				switch (e.KeyCode)
				{
					case Keys.X:
						((fMain) this.ParentForm).mnuEditCut_Activate(sender, null);
						break;
					case Keys.C:
						((fMain) this.ParentForm).mnuEditCopy_Activate(sender, null);
						break;
					case Keys.V:
						((fMain) this.ParentForm).mnuEditPaste_Activate(sender, null);
						break;
				}
			else
				switch (e.KeyCode)
				{
					case Keys.Insert:
						((fMain) this.ParentForm).mnuInsertNewEntry_Activate(sender, null);
						break;
					case Keys.Delete:
						((fMain) this.ParentForm).mnuEditDelete_Activate(sender, null);
						break;
				}
		}
		#endregion

		#region MDI Menu Items Enable/Disable
		/// <summary>
		/// Enables the main window's file, edit and insert items while this form is active.
		/// fOPML_Leave disables exactly the same set, so the two lists must stay matched.
		/// </summary>
		private void fOPML_Enter(object sender, System.EventArgs e)
		{
			fMain m = fMain.wnd;

			m.mnuFileClose.Enabled = true;
			m.mnuFileCloseAll.Enabled = true;
			m.mnuFileSave.Enabled = true;
			m.mnuFileSaveAs.Enabled = true;

			m.mnuEditCut.Enabled = true;
			m.mnuEditCopy.Enabled = true;
			m.mnuEditPaste.Enabled = true;
			m.mnuEditDelete.Enabled = true;
			m.mnuEditSelectAll.Enabled = true;

			m.mnuInsertNewEntry.Enabled = true;
		}

		private void fOPML_Leave(object sender, System.EventArgs e)
		{
			fMain m = fMain.wnd;

			m.mnuFileClose.Enabled = false;
			m.mnuFileCloseAll.Enabled = false;
			m.mnuFileSave.Enabled = false;
			m.mnuFileSaveAs.Enabled = false;

			m.mnuEditCut.Enabled = false;
			m.mnuEditCopy.Enabled = false;
			m.mnuEditPaste.Enabled = false;
			m.mnuEditDelete.Enabled = false;
			m.mnuEditSelectAll.Enabled = false;

			m.mnuInsertNewEntry.Enabled = false;
		}
		#endregion

		#region Keyboard Incompatibilities
		// PropertyGrid was a PITA to write - do not fool with it.
		
		private void fOPML_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see keys before the grid does. Tab, Up and Down first send
			// "~" (Enter) to commit the value being edited, then move one row. If the selected row
			// did not change, the move was at an edge, so Home or End wraps to the other end.
			if (keyproc == false && this.ActiveControl == pgProperties)
			{
				if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down
					|| e.KeyCode == Keys.Up)
				{
					keyproc = true;
					SendKeys.SendWait("~");

					GridItem old = pgProperties.SelectedGridItem;

					if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
					{
						SendKeys.SendWait("{down}");
						if (old == pgProperties.SelectedGridItem)
							SendKeys.SendWait("{home}");
					}
					else
					{
						SendKeys.SendWait("{up}");
						if (old == pgProperties.SelectedGridItem)
							SendKeys.SendWait("{end}");
					}

					// A category row is expanded and stepped past so focus lands on a property.
					// Moving up from a category at the top wraps to the last row instead.
					if (pgProperties.SelectedGridItem.GridItemType == GridItemType.Category)
					{
						pgProperties.SelectedGridItem.Expanded = true;

						if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
							SendKeys.SendWait("{down}");
						else
						{
							old = pgProperties.SelectedGridItem;
							SendKeys.SendWait("{up}");

							if (old == pgProperties.SelectedGridItem)
								SendKeys.SendWait("{down}{end}");
						}
					}

					// Selects all text of the newly focused value. keyproc is then cleared, and
					// e.Handled stops the original key from reaching the grid.
					SendKeys.SendWait("^a");
					keyproc = false;
					e.Handled = true;
				}	
			}
		}
		#endregion

		/// <summary>
		/// Selection sort by Text using string.CompareTo. Once position i is settled, the method
		/// recurses into that child, so the whole subtree ends up sorted. The swap is done with
		/// remove/insert pairs. Example: children d b a c with i=0 and j=2: removing d gives b a c;
		/// inserting d at 1 gives b d a c; Nodes[2] is a; removing it gives b d c; inserting a at 0
		/// gives a b d c, which swaps positions 0 and 2.
		/// </summary>
		public void Sort(TreeNode root)
		{
			for (int i = 0; i < root.Nodes.Count; i++)
			{
				int j = i;
				string lowest = root.Nodes[i].Text;
				for (int k = i + 1; k < root.Nodes.Count; k++)
					if (root.Nodes[k].Text.CompareTo(lowest) < 0)

					{
						j = k;
						lowest = root.Nodes[k].Text;
					}
				if (i != j)
				{
					TreeNode tn = root.Nodes[i];
					root.Nodes.RemoveAt(i);
					root.Nodes.Insert(j - 1, tn);
					tn = root.Nodes[j];
					root.Nodes.RemoveAt(j);
					root.Nodes.Insert(i, tn);
				}
				this.Sort(root.Nodes[i]);
			}
		}
	}
}
