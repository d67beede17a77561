/*
 * Edits one RSS 1.0 feed in a window with a tree on the left and a property grid on the right.
 * Open parses an RDF document into a root tree node tagged with an RSS1Channel, with one child
 * node per RSS1Item, and Save walks that same tree back out as XML in a fixed element order.
 * Selecting a node puts its Tag object in the grid, so grid edits change the objects that Save
 * writes. The Dirty flag is set by edits, inserts and drops and is checked when the window closes.
 * Menu state, clipboard commands, settings and translation of entries dragged in from other
 * formats are handled through the static members of fMain.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Xml.Xsl;

namespace Syndication_Studio
{
	public class fRSS1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter split;
		public System.Windows.Forms.TreeView tvDirectory;
		public System.Windows.Forms.PropertyGrid pgProperties;
		private System.Windows.Forms.ImageList ilFeed;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set while fRSS1_KeyDown is sending its own keystrokes, so that the keys it sends pass
		/// through instead of starting another round of navigation.
		/// </summary>
		public bool keyproc = false;
		/// <summary>
		/// True when the tree or its objects have changed since the last New or Open; fRSS1_Closing
		/// reads it to decide whether to prompt for saving.
		/// </summary>
		public bool Dirty = false;
		public string FileName;

		/// <summary>
		/// The node currently highlighted as a drop target during a drag, or null; its back color
		/// is restored when the target changes, the drag leaves or the drop completes.
		/// </summary>
		public TreeNode drugnode;

		public fRSS1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fRSS1));
			this.split = new System.Windows.Forms.Splitter();
			this.tvDirectory = new System.Windows.Forms.TreeView();
			this.ilFeed = new System.Windows.Forms.ImageList(this.components);
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// split
			// 
			this.split.Location = new System.Drawing.Point(216, 0);
			this.split.Name = "split";
			this.split.Size = new System.Drawing.Size(4, 342);
			this.split.TabIndex = 5;
			this.split.TabStop = false;
			this.split.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.split_SplitterMoved);
			// 
			// tvDirectory
			// 
			this.tvDirectory.AllowDrop = true;
			this.tvDirectory.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvDirectory.HideSelection = false;
			this.tvDirectory.ImageList = this.ilFeed;
			this.tvDirectory.Name = "tvDirectory";
			this.tvDirectory.Size = new System.Drawing.Size(216, 342);
			this.tvDirectory.TabIndex = 4;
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
			// pgProperties
			// 
			this.pgProperties.BackColor = System.Drawing.SystemColors.Control;
			this.pgProperties.CommandsVisibleIfAvailable = true;
			this.pgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgProperties.LargeButtons = false;
			this.pgProperties.LineColor = System.Drawing.SystemColors.ControlLight;
			this.pgProperties.Location = new System.Drawing.Point(220, 0);
			this.pgProperties.Name = "pgProperties";
			this.pgProperties.Size = new System.Drawing.Size(348, 342);
			this.pgProperties.TabIndex = 7;
			this.pgProperties.Text = "PropertyGrid";
			this.pgProperties.ToolbarVisible = false;
			this.pgProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			// 
			// fRSS1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 342);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pgProperties,
																		  this.split,
																		  this.tvDirectory});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "fRSS1";
			this.Text = "RSS 1: [Unsaved File]";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fRSS1_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fRSS1_Closing);
			this.Load += new System.EventHandler(this.fRSS1_Load);
			this.Leave += new System.EventHandler(this.fRSS1_Leave);
			this.Enter += new System.EventHandler(this.fRSS1_Enter);
			// Mono raises neither Enter nor Leave for an MDI child (fMain.DocumentEntered).
			this.LostFocus += delegate { fMain.DocumentEntered(new System.EventHandler(this.fRSS1_Enter), new System.EventHandler(this.fRSS1_Leave)); };
			this.Closed += new System.EventHandler(this.fRSS1_Leave);
			this.ResumeLayout(false);

		}
		#endregion

		// Create new RSS 1.0 syndication document
		public void New()
		{
			// The single root node is the channel, and Save and InsertNewEntry read it as
			// Nodes[0]; the grey fore color marks placeholder text that stands in for a missing
			// title.
			TreeNode tn = tvDirectory.Nodes.Add("[Untitled Feed]");
			RSS1Channel r = new RSS1Channel();
			tn.Tag = r;
			tn.ForeColor = SystemColors.AppWorkspace;

			tvDirectory.SelectedNode = tn;
		
			// A fresh, untouched document does not need a save prompt when it is closed.
			Dirty = false;
		}

		// Save RSS 1.0 file
		public bool Save(string file)
		{
			// An entry limit of 0 means no limit, because the counter in Save is already 1 at its
			// first comparison and never equals 0.
			return Save(file, 0);
		}

		// Save a feed to a file
		public bool Save(string file, int entrylimit)
		{
			XmlTextWriter xmlout;
			// If the file cannot be opened for writing, for example because of a bad path or
			// denied access, false is returned before anything is written.
			try
			{
				// The parameterless UTF8Encoding constructor writes no byte order mark.
				xmlout = new XmlTextWriter(file, new UTF8Encoding());
			}
			catch
			{
				return false;
			}

			// Indentation is written by hand, so every element is preceded by its spaces and
			// followed by CRLF; new elements need the same pair of WriteWhitespace calls to keep
			// the layout.
			xmlout.WriteStartDocument();
			xmlout.WriteWhitespace("\r\n");
			xmlout.WriteComment(fMain.CreatedWith);
			xmlout.WriteWhitespace("\r\n");
			
			// Namespace declarations are written as ordinary attributes, and the prefixes used
			// below (rdf, dc, sy, content, admin) depend on these declarations being on the root
			// element.
			xmlout.WriteStartElement("rdf:RDF");
			xmlout.WriteAttributeString("xmlns:rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
			xmlout.WriteAttributeString("xmlns:dc", "http://purl.org/dc/elements/1.1/");
			xmlout.WriteAttributeString("xmlns:sy", "http://purl.org/rss/1.0/modules/syndication/");
			xmlout.WriteAttributeString("xmlns:content", "http://purl.org/rss/1.0/modules/content/");
			xmlout.WriteAttributeString("xmlns:admin", "http://webns.net/mvcb/");
			xmlout.WriteAttributeString("xmlns", "http://purl.org/rss/1.0/");
			xmlout.WriteWhitespace("\r\n");
			
			// Save expects Nodes[0] to hold the channel, as New and Open set it up; its children
			// are cast to RSS1Item, so every entry node must carry an RSS1Item.
			RSS1Channel channel = (RSS1Channel)tvDirectory.Nodes[0].Tag;

			xmlout.WriteWhitespace("  ");
			xmlout.WriteStartElement("channel");
			xmlout.WriteAttributeString("rdf:about", channel.about);
			xmlout.WriteWhitespace("\r\n");
			
			xmlout.WriteWhitespace("    ");
			xmlout.WriteElementString("title", channel.title);
			xmlout.WriteWhitespace("\r\n");

			xmlout.WriteWhitespace("    ");
			xmlout.WriteElementString("link", channel.link);
			xmlout.WriteWhitespace("\r\n");
			
			xmlout.WriteWhitespace("    ");
			xmlout.WriteElementString("description", channel.description);
			xmlout.WriteWhitespace("\r\n");

			// Optional Dublin Core and syndication fields are skipped when null or empty, while
			// title, link and description above are always written.
			if (channel.creator != null && channel.creator != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:creator", channel.creator);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.subject != null && channel.subject != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:subject", channel.subject);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.publisher != null && channel.publisher != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:publisher", channel.publisher);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.contributor != null && channel.contributor != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:contributor", channel.contributor);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.date != null && channel.date != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:date", channel.date);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.type != null && channel.type != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:type", channel.type);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.format != null && channel.format != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:format", channel.format);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.identifier != null && channel.identifier != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:identifier", channel.identifier);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.source != null && channel.source != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:source", channel.source);
				xmlout.WriteWhitespace("\r\n");
			}

			// The language is stored as an index into SpecNSLangTags.tags and 0 means none; Open
			// converts the tag text back with GetIDFromTag.
			if (channel.language != 0)
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:language", SpecNSLangTags.tags[channel.language]);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.relation != null && channel.relation != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:relation", channel.relation);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.coverage != null && channel.coverage != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:coverage", channel.coverage);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.rights != null && channel.rights != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("dc:rights", channel.rights);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.updatePeriod != null && channel.updatePeriod != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("sy:updatePeriod", channel.updatePeriod);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.updateFrequency != null && channel.updateFrequency != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("sy:updateFrequency", channel.updateFrequency);
				xmlout.WriteWhitespace("\r\n");
			}

			if (channel.updateBase != null && channel.updateBase != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("sy:updateBase", channel.updateBase);
				xmlout.WriteWhitespace("\r\n");
			}

			xmlout.WriteWhitespace("    ");
			xmlout.WriteStartElement("admin:generatorAgent");
			xmlout.WriteAttributeString("rdf:resource", "http://www.vendor.example/products/feededitor/");
			xmlout.WriteEndElement();
			xmlout.WriteWhitespace("\r\n");

			if (channel.image.about != null && channel.image.about != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteStartElement("image");
				xmlout.WriteAttributeString("rdf:about", channel.image.about);
				xmlout.WriteEndElement();
				xmlout.WriteWhitespace("\r\n");
			}

			xmlout.WriteWhitespace("    ");
			xmlout.WriteStartElement("items");
			xmlout.WriteWhitespace("\r\n");

			xmlout.WriteWhitespace("      ");
			xmlout.WriteStartElement("rdf:Seq");
			xmlout.WriteWhitespace("\r\n");

			int c = 0;
			foreach (TreeNode n in tvDirectory.Nodes[0].Nodes)
			{
				c++;
				xmlout.WriteWhitespace("        ");
				RSS1Item i = (RSS1Item)n.Tag;
				xmlout.WriteStartElement("rdf:li");
				xmlout.WriteAttributeString("rdf:resource", i.about);
				xmlout.WriteEndElement();
				xmlout.WriteWhitespace("\r\n");
				
				// The limit is checked after the entry is written, so a limit of 2 writes exactly
				// two entries.
				if (c == entrylimit)
				{
					break;
				}
			}

			xmlout.WriteWhitespace("      ");
			xmlout.WriteEndElement();
			xmlout.WriteWhitespace("\r\n");

			xmlout.WriteWhitespace("    ");
			xmlout.WriteEndElement();
			xmlout.WriteWhitespace("\r\n");

			// The text input follows the same pattern as the image: a reference here and the full
			// element after the items.
			if (channel.textinput.about != null && channel.textinput.about != "")
			{
				xmlout.WriteWhitespace("    ");
				xmlout.WriteStartElement("textinput");
				xmlout.WriteAttributeString("rdf:about", channel.textinput.about);
				xmlout.WriteEndElement();
				xmlout.WriteWhitespace("\r\n");
			}

			xmlout.WriteWhitespace("  ");
			xmlout.WriteEndElement();
			xmlout.WriteWhitespace("\r\n");

			if (channel.image.about != null && channel.image.about != "")
			{
				xmlout.WriteWhitespace("  ");
				xmlout.WriteStartElement("image");
				xmlout.WriteAttributeString("rdf:about", channel.image.about);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("title", channel.image.title);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("url", channel.image.url);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("link", channel.image.link);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("  ");
				xmlout.WriteEndElement();
				xmlout.WriteWhitespace("\r\n");
			}

			// The counter is reset so that the item elements stop at the same entry as the rdf:Seq
			// above.
			c = 0;
			foreach(TreeNode n in tvDirectory.Nodes[0].Nodes)
			{
				c++;
				xmlout.WriteWhitespace("  ");
				RSS1Item i = (RSS1Item)n.Tag;
				xmlout.WriteStartElement("item");
				xmlout.WriteAttributeString("rdf:about", i.about);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("title", i.title);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("link", i.link);
				xmlout.WriteWhitespace("\r\n");

				// An entry's description is written as content:encoded. Open reads both
				// description and encoded into the same property, so the text survives a round
				// trip but the element name may change.
				if (i.description != null && i.description != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("content:encoded", i.description);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.creator != null && i.creator != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:creator", i.creator);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.subject != null && i.subject != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:subject", i.subject);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.publisher != null && i.publisher != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:publisher", i.publisher);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.contributor != null && i.contributor != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:contributor", i.contributor);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.date != null && i.date != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:date", i.date);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.type != null && i.type != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:type", i.type);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.format != null && i.format != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:format", i.format);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.identifier != null && i.identifier != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:identifier", i.identifier);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.source != null && i.source != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:source", i.source);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.language != 0)
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:language", SpecNSLangTags.tags[i.language]);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.relation != null && i.relation != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:relation", i.relation);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.coverage != null && i.coverage != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:coverage", i.coverage);
					xmlout.WriteWhitespace("\r\n");
				}

				if (i.rights != null && i.rights != "")
				{
					xmlout.WriteWhitespace("    ");
					xmlout.WriteElementString("dc:rights", i.rights);
					xmlout.WriteWhitespace("\r\n");
				}

				xmlout.WriteWhitespace("  ");
				xmlout.WriteEndElement();
				xmlout.WriteWhitespace("\r\n");
				
				if (c == entrylimit)
				{
					break;
				}
			}

			if (channel.textinput.about != null && channel.textinput.about != "")
			{
				xmlout.WriteWhitespace("  ");
				xmlout.WriteStartElement("textinput");
				xmlout.WriteAttributeString("rdf:about", channel.textinput.about);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("title", channel.textinput.title);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("description", channel.textinput.description);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("name", channel.textinput.name);
				xmlout.WriteWhitespace("\r\n");

				xmlout.WriteWhitespace("    ");
				xmlout.WriteElementString("link", channel.textinput.link);
				xmlout.WriteWhitespace("\r\n");
						
				xmlout.WriteWhitespace("  ");
				xmlout.WriteEndElement();
				xmlout.WriteWhitespace("\r\n");
			}

			// WriteEndDocument closes any element still open, and Close flushes and releases the
			// file.
			xmlout.WriteEndDocument();
			xmlout.Close();

			// Refreshes the grid so that it shows the values as they were just written.
			pgProperties.Refresh();

			return true;
		}

		// Read a stream, parse into feed contents	
		public bool Open(XmlTextReader reader)
		{
			// The rdf prefix is registered so that the XPath query can match the root rdf:RDF
			// element in the RDF namespace.
			NameTable nt = new NameTable();
			XmlNamespaceManager ns = new XmlNamespaceManager(nt);
			ns.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
			ns.AddNamespace(String.Empty, "http://purl.org/rss/1.0/");

			// With no resolver, external resources such as a referenced DTD are not fetched while
			// the document loads.
			reader.XmlResolver = null;

			XmlDocument rss = new XmlDocument();
			// Load throws on malformed XML, and there is no catch here, so the exception goes to
			// the caller.
			rss.Load(reader);

			XmlNode main = rss.SelectSingleNode("rdf:RDF", ns);
			
			XmlNode channel = null;
			XmlNode image = null;
			ArrayList items = new ArrayList();
			XmlNode input = null;

			// Walks the direct children of the root, matching on local name only, so the namespace
			// prefix does not matter. A later channel, image or textinput element replaces an
			// earlier one, and all items are kept in document order. Comment and whitespace nodes
			// have names such as "#comment" and match no case.
			if (main.HasChildNodes)
			{
				XmlNode current = null;
				do
				{
					if (current == null)
					{
						current = main.FirstChild;
					}
					else
					{
						current = current.NextSibling;
					}


					switch (current.LocalName)
					{
						case "channel":
							channel = current;
							break;
						case "image":
							image = current;
							break;
						case "item":
							items.Add(current);
							break;
						case "textinput":
							input = current;
							break;
					}

				} while (current != main.LastChild);
			}
			
			// The root node is created even when the document has no channel element, so Nodes[0]
			// exists for Save and InsertNewEntry.
			TreeNode cNode = new TreeNode();
			cNode.ImageIndex = 0;
			cNode.SelectedImageIndex = 0;
			RSS1Channel c = new RSS1Channel();
			cNode.Tag = c;
			tvDirectory.Nodes.Add(cNode);

			if (channel != null)
			{
				// The attribute must be named exactly "rdf:about"; the RDF namespace bound to any
				// other prefix would not match.
				foreach (XmlAttribute t in channel.Attributes)
				{
					if (t.Name == "rdf:about")
					{
						c.about = t.Value;
					}
				}

				if (channel.HasChildNodes == true)
				{
					XmlNode current = null;
					do
					{
						if (current == null)
						{
							current = channel.FirstChild;
						}
						else
						{
							current = current.NextSibling;
						}

						// When an element repeats, the last one wins. Both description and encoded
						// fill the description property, so whichever of them comes later is kept.
						switch (current.LocalName)
						{
							case "title":
								c.title = current.InnerText;
								cNode.Text = c.title;
								break;
							case "link":
								c.link = current.InnerText;
								break;
							case "description":
								c.description = current.InnerText;
								break;
							case "encoded":
								c.description = current.InnerText;
								break;
							case "creator":
								c.creator = current.InnerText;
								break;
							case "subject":
								c.subject = current.InnerText;
								break;
							case "publisher":
								c.publisher = current.InnerText;
								break;
							case "contributor":
								c.contributor = current.InnerText;
								break;
							case "date":
								c.date = current.InnerText;
								break;
							case "type":
								c.type = current.InnerText;
								break;
							case "format":
								c.format = current.InnerText;
								break;
							case "identifier":
								c.identifier = current.InnerText;
								break;
							case "source":
								c.source = current.InnerText;
								break;
							case "language":
								c.language = SpecNSLangTags.GetIDFromTag(current.InnerText);
								break;
							case "relation":
								c.relation = current.InnerText;
								break;
							case "coverage":
								c.coverage = current.InnerText;
								break;
							case "rights":
								c.rights = current.InnerText;
								break;
							case "updatePeriod":
								c.updatePeriod = current.InnerText;
								break;
							case "updateFrequency":
								c.updateFrequency = current.InnerText;
								break;
							case "updateBase":
								c.updateBase = current.InnerText;
								break;
						}
					} while (current != channel.LastChild);
				}

				// A missing or empty title leaves the placeholder text, shown in grey like a new
				// document's root.
				if (cNode.Text == null || cNode.Text == "")
				{
					cNode.Text = "[Untitled Feed]";
					cNode.ForeColor = SystemColors.AppWorkspace;
				}
			}

			if (image != null)
			{
				foreach (XmlAttribute t in image.Attributes)
				{
					if (t.Name == "rdf:about")
					{
						c.image.about = t.Value;
					}
				}

				if (image.HasChildNodes == true)
				{
					XmlNode current = null;
					do
					{
						if (current == null)
						{
							current = image.FirstChild;
						}
						else
						{
							current = current.NextSibling;
						}

						switch (current.LocalName)
						{
							case "title":
								c.image.title = current.InnerText;
								break;
							case "url":
								c.image.url = current.InnerText;
								break;
							case "link":
								c.image.link = current.InnerText;
								break;
						}
					} while (current != image.LastChild);
				}
			}

			// Each entry node uses image 1, and image 2 when selected, the same as InsertNewEntry
			// uses; the InsertAhead search relies on these indexes to find entries.
			foreach (XmlNode item in items) {
				TreeNode fNode = new TreeNode();
				fNode.ImageIndex = 1;
				fNode.SelectedImageIndex = 2;
				RSS1Item i = new RSS1Item();
				fNode.Tag = i;
				cNode.Nodes.Add(fNode);

				foreach (XmlAttribute t in item.Attributes)
				{
					if (t.Name == "rdf:about")
					{
						i.about = t.Value;
					}
				}

				if (item.HasChildNodes == true)
				{
					XmlNode current = null;
					do
					{
						if (current == null)
						{
							current = item.FirstChild;
						}
						else
						{
							current = current.NextSibling;
						}

						// The same last-wins and description/encoded rules as for the channel
						// apply to each entry.
						switch (current.LocalName)
						{
							case "title":
								i.title = current.InnerText;
								fNode.Text = i.title;
								break;
							case "link":
								i.link = current.InnerText;
								break;
							case "description":
								i.description = current.InnerText;
								break;
							case "encoded":
								i.description = current.InnerText;
								break;
							case "creator":
								i.creator = current.InnerText;
								break;
							case "subject":
								i.subject = current.InnerText;
								break;
							case "publisher":
								i.publisher = current.InnerText;
								break;
							case "contributor":
								i.contributor = current.InnerText;
								break;
							case "date":
								i.date = current.InnerText;
								break;
							case "type":
								i.type = current.InnerText;
								break;
							case "format":
								i.format = current.InnerText;
								break;
							case "identifier":
								i.identifier = current.InnerText;
								break;
							case "source":
								i.source = current.InnerText;
								break;
							case "language":
								i.language = SpecNSLangTags.GetIDFromTag(current.InnerText);
								break;
							case "relation":
								i.relation = current.InnerText;
								break;
							case "coverage":
								i.coverage = current.InnerText;
								break;
							case "rights":
								i.rights = current.InnerText;
								break;
						}
					} while (current != item.LastChild);
				}

				// An entry without a title shows the grey placeholder, the same as a newly
				// inserted entry.
				if (fNode.Text == null || fNode.Text == "")
				{
					fNode.Text = "[Untitled Entry]";
					fNode.ForeColor = SystemColors.AppWorkspace;
				}
			}

			if (input != null)
			{
				foreach (XmlAttribute t in input.Attributes)
				{
					if (t.Name == "rdf:about")
					{
						c.textinput.about = t.Value;
					}
				}

				if (input.HasChildNodes == true)
				{
					XmlNode current = null;
					do
					{
						if (current == null)
						{
							current = input.FirstChild;
						}
						else
						{
							current = current.NextSibling;
						}

						switch (current.LocalName)
						{
							case "title":
								c.textinput.title = current.InnerText;
								break;
							case "description":
								c.textinput.description = current.InnerText;
								break;
							case "name":
								c.textinput.name = current.InnerText;
								break;
							case "link":
								c.textinput.link = current.InnerText;
								break;
						}
					} while (current != input.LastChild);
				}
				
			}

			// The tree now matches the file, so the document starts out not dirty.
			cNode.Expand();
			this.Dirty = false;
			
			return true;
		}

		// Insert new entry into the document
		public void InsertNewEntry()
		{
			// If nothing is selected, the root is selected first.
			if (tvDirectory.SelectedNode == null)
			{
				tvDirectory.SelectedNode = tvDirectory.Nodes[0];
			}

			TreeNode nNode;

			// With InsertAhead off, the new entry goes last. With it on, it goes before the first
			// entry, so it appears at the top of the feed.
			if (!fMain.settings.InsertAhead)
			{
				nNode = tvDirectory.Nodes[0].Nodes.Add("[Untitled Entry]");
			}
			else
			{
				bool inserted = false;
				nNode = new TreeNode("[Untitled Entry]");

				foreach (TreeNode n in tvDirectory.Nodes[0].Nodes)
				{
					// Image index 1 or 2 identifies an entry node; for example, with children [A,
					// B] the new node is inserted at A's index 0 and becomes the first child.
					if ((n.ImageIndex > 0 && n.ImageIndex < 3))
					{
						tvDirectory.Nodes[0].Nodes.Insert(n.Index, nNode);
						inserted = true;
						break;
					}
				}

				if (!inserted)
				{
					tvDirectory.Nodes[0].Nodes.Add(nNode);
				}
			}

			nNode.ImageIndex = 1;
			nNode.SelectedImageIndex = 2;

			RSS1Item i = new RSS1Item();

			// With DynamicDates on, a new entry is stamped with the current local time through its
			// Date property.
			if (fMain.settings.DynamicDates)
			{
				i.Date = DateTime.Now;
			}

			nNode.Tag = i;
			nNode.ForeColor = SystemColors.AppWorkspace;
			tvDirectory.SelectedNode = nNode;

			// The new, still untitled entry counts as a change even though it has no content yet.
			Dirty = true;
		}

		// Form loaded
		private void fRSS1_Load(object sender, System.EventArgs e)
		{
			fMain.FormatPropertyGrid(pgProperties);
			// The splitter position is kept as a string in the settings that all document windows
			// share; it is parsed here and written back by split_SplitterMoved.
			if (fMain.settings.SplitPosition != null)
			{
				split.SplitPosition = Int32.Parse(fMain.settings.SplitPosition);
			}
		}

		// Change property grid when the treeview selection changes
		private void tvDirectory_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The grid edits the Tag object itself, not a copy made here, so grid changes are what
			// Save later writes.
			pgProperties.SelectedObject = e.Node.Tag;
		}

		private void pgProperties_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// Only a change to the property labelled "Title" is mirrored into the tree. An empty
			// value brings back the grey placeholder, and any other value uses the tree's normal
			// fore color.
			if (pgProperties.SelectedObject is RSS1Channel)
			{
				if (e.ChangedItem.Label == "Title")
				{
					if ((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Feed]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}
			else if (pgProperties.SelectedObject is RSS1Item)
			{
				if (e.ChangedItem.Label == "Title")
				{
					if ((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "")
					{
						tvDirectory.SelectedNode.Text = "[Untitled Entry]";
						tvDirectory.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					}
					else
					{
						tvDirectory.SelectedNode.Text = (string)e.ChangedItem.Value;
						tvDirectory.SelectedNode.ForeColor = tvDirectory.ForeColor;
					}
				}
			}

			((fMain)this.ParentForm).Focus();
			// Any property change, including a title change, marks the document as changed.
			this.Dirty = true;
		}

		// mouse down on treeview
		private void tvDirectory_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Focus();
			tvDirectory.Focus();
			// Selecting the node under the pointer makes a right-click act on that node; clicking
			// empty space gives null, which also clears the grid below.
			tvDirectory.SelectedNode = tvDirectory.GetNodeAt(e.X, e.Y);
			
			((fMain)this.ParentForm).cmOPMLPaste.Enabled = (fMain.clipnode != null && (fMain.clipnode.Tag is RSS1Item || fMain.clipnode.Tag is RSS2Item || fMain.clipnode.Tag is AtomEntry));
			((fMain)this.ParentForm).cmOPMLAlphabetizeChildren.Enabled = false;

			// With no node under the pointer, the context menu still opens, but cut, copy and
			// delete are disabled.
			if (tvDirectory.SelectedNode == null)
			{
				pgProperties.SelectedObject = null;

				if (e.Button == MouseButtons.Right)
				{
					((fMain)this.ParentForm).cmOPMLOpenFeed.Visible = false;
					((fMain)this.ParentForm).cmOPMLOpenHTML.Visible = false;

					((fMain)this.ParentForm).cmOPMLCut.Enabled = false;
					((fMain)this.ParentForm).cmOPMLCopy.Enabled = false;
					((fMain)this.ParentForm).cmOPMLDeleteEntry.Enabled = false;
				
					((fMain)this.ParentForm).cmOPML.Show(this.tvDirectory, new Point(e.X, e.Y));
				}
			}
			else
			{

				// The root channel node has no parent and cannot be cut, copied or deleted. The
				// open-feed and open-HTML items are hidden in this window in both branches.
				if (e.Button == MouseButtons.Right)
				{

					((fMain)this.ParentForm).cmOPMLOpenFeed.Visible = false;
					((fMain)this.ParentForm).cmOPMLOpenHTML.Visible = false;

					((fMain)this.ParentForm).cmOPMLCut.Enabled = (tvDirectory.SelectedNode.Parent != null);
					((fMain)this.ParentForm).cmOPMLCopy.Enabled = (tvDirectory.SelectedNode.Parent != null);
					((fMain)this.ParentForm).cmOPMLDeleteEntry.Enabled = (tvDirectory.SelectedNode.Parent != null);
				
					((fMain)this.ParentForm).cmOPML.Show(this.tvDirectory, new Point(e.X, e.Y));
				}
			}

		}

		// checks to see if it needs to prompt to save on document closing
		private void fRSS1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The prompt's default button is Cancel (Button3). Yes activates this window before
			// fMain.Save runs, and a false result from Save cancels the close so the unsaved
			// changes stay. No closes without saving.
			if (this.Dirty)
			{
				switch (MessageBox.Show(this, "You've changed " + this.Text + " since it was last saved or created.\r\nWould you like to save it now?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
				{
					case DialogResult.Yes:
						this.Activate();
						if (!((fMain)this.ParentForm).Save())
						{
							e.Cancel = true;
						}
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

		// splitter moved, remember its position
		private void split_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Stores the new position so that the next window loaded by fRSS1_Load uses it.
			fMain.settings.SplitPosition = split.SplitPosition.ToString();
		}

		// drag and drop of treenodes
		private void tvDirectory_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Only entry nodes can be dragged, never the root, and only with the left mouse
			// button.
			if (((TreeNode)e.Item).Parent != null && e.Button == MouseButtons.Left)
			{
				tvDirectory.DoDragDrop(e.Item, (DragDropEffects.Copy | DragDropEffects.Move));
			}
		}

		private void tvDirectory_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The dragged node may come from another document's tree, which is why its Tag is
			// checked for Atom and RSS 2 entry types.
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode Node = (TreeNode)(e.Data.GetData(typeof(TreeNode)));
							
				// For a move, the node is removed from its source tree before it is inserted here.
				// Atom and RSS 2 entries are replaced by nodes that fMain translates into the RSS
				// 1 form.
				if (e.Effect == DragDropEffects.Move)
				{
					Node.Remove();
											
					if (Node.Tag is AtomEntry || Node.Tag is RSS2Item)
					{
						Node = fMain.TranslateNode(Node, fMain.TranslateFormat.RSS1);
					}
				}
				else if (e.Effect == DragDropEffects.Copy)
				{
					if (Node.Tag is AtomEntry || Node.Tag is RSS2Item)
					{
						Node = fMain.TranslateNode(Node, fMain.TranslateFormat.RSS1);
					}

					// For a copy, both the node and its RSS1Item are cloned, so the source and the
					// copy do not share one object and editing one does not change the other.
					if (Node.Tag is RSS1Item)
					{
						RSS1Item r = (RSS1Item)Node.Tag;
						Node = (TreeNode)Node.Clone();
						Node.Tag = r.Clone();
					}
				}
		
				// Drop coordinates are in screen space and are converted to tree coordinates. A
				// drop on an entry inserts before it, a drop on the root makes the node the first
				// entry, and a drop on empty space appends it.
				TreeNode tn = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new Point(e.X, e.Y)));
				if (tn != null)
				{
					if (tn.Parent != null)
					{
						tn.Parent.Nodes.Insert(tn.Index, Node);
					}
					else
					{
						tn.Nodes.Insert(0, Node);
					}
				}
				else
				{
					tvDirectory.Nodes[0].Nodes.Add(Node);
				}
				
				// Clears the drop-target highlight left by tvDirectory_DragOver.
				if (drugnode != null)
				{
					drugnode.BackColor = tvDirectory.BackColor;
				}
		
				Node.EnsureVisible();
				tvDirectory.SelectedNode = Node;
				// The tree changed, so the document is marked dirty and the dropped node is
				// selected so that its properties show in the grid.
				this.Dirty = true;
			}
		}

		// initialize drop key state
		private void tvDirectory_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Bit 8 of KeyState is the Ctrl key: Ctrl makes the drag a copy, and otherwise it is a
			// move.
			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Ctrl+Move to Copy
				if ((e.KeyState & 8) == 8)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.Move;
				}

				this.Focus();
			}
		}

		private void tvDirectory_DragLeave(object sender, System.EventArgs e)
		{
			if (drugnode != null)
			{
				drugnode.BackColor = tvDirectory.BackColor;
			}
		}

		private void tvDirectory_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{

			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{
				TreeNode Node;
				Node = (TreeNode)(e.Data.GetData(typeof(TreeNode)));
				// Only entry nodes of the three formats can be dropped; anything else gets None,
				// so the cursor shows that no drop is possible.
				if (Node.Tag is RSS1Item | Node.Tag is RSS2Item | Node.Tag is AtomEntry)
				{
					// Ctrl+Move to Copy
					if ((e.KeyState & 8) == 8)
					{
						e.Effect = DragDropEffects.Copy;
					}
					else
					{
						e.Effect = DragDropEffects.Move;
					}
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
		
				// The node under the cursor is highlighted and scrolled into view, and the
				// previous target is restored. The work is done only when the target changes, and
				// drugnode remembers the current target for the next event.
				TreeNode tn = tvDirectory.GetNodeAt(tvDirectory.PointToClient(new Point(e.X,e.Y)));
				if (tn != drugnode)
				{
					if (tn != null)
					{
						tn.BackColor = SystemColors.InactiveCaption;
						tn.EnsureVisible();
					}

					if (drugnode != null)
					{
						drugnode.BackColor = tvDirectory.BackColor;
					}
			
					drugnode = tn;
				}
			}
		}

		// keyboard shortcuts
		private void tvDirectory_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+X, Ctrl+C and Ctrl+V, along with Insert and Delete, call the main window's menu
			// handlers with null event arguments, so each shortcut does the same as its menu
			// command.
			if (e.Control)
			{
				switch (e.KeyCode)
				{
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
			}
			else
			{
				switch (e.KeyCode)
				{
					case Keys.Insert:
						((fMain)this.ParentForm).mnuInsertNewEntry_Activate(sender, null);
						break;
					case Keys.Delete:
						((fMain)this.ParentForm).mnuEditDelete_Activate(sender, null);
						break;
				}
			}
		}

		// Document window activated, enable menu items
		private void fRSS1_Enter(object sender, System.EventArgs e)
		{
			// fMain.wnd is the static main window; every item enabled here is disabled again in
			// fRSS1_Leave.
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
			main.mnuToolsConversionWizard.Enabled = true;
			main.mnuToolsSpecificationValidator.Enabled = true;
		}

		// Document window losing focus, disable menu items
		private void fRSS1_Leave(object sender, System.EventArgs e)
		{
			// Closed is also wired to this handler, so the document menus are turned off once the
			// window closes.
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
			main.mnuToolsConversionWizard.Enabled = false;
			main.mnuToolsSpecificationValidator.Enabled = false;
		}

		// Tab, Up and Down in the property grid move to the next or previous property, wrapping around and expanding categories; keyproc guards against reentry from the sent keys
		private void fRSS1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is true, so the form sees keys before the grid does; navigation happens
			// only while the grid is the active control.
			if (!keyproc && this.ActiveControl == pgProperties)
			{
				if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					keyproc = true;

					// "~" is Enter in SendKeys notation and commits any value being edited before
					// the selection moves.
					SendKeys.SendWait("~");
				
					GridItem selected = pgProperties.SelectedGridItem;
					if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
					{
						SendKeys.SendWait("{down}");
						if (selected == pgProperties.SelectedGridItem)
						{
							SendKeys.SendWait("{home}");		
						}
					}
					else
					{
						SendKeys.SendWait("{up}");		
						if (selected == pgProperties.SelectedGridItem)
						{
							SendKeys.SendWait("{end}");		
						}
					}

					// Category rows hold no value, so the category is expanded and the selection
					// moves one more row. Moving up with nothing above the category, as on the
					// first one, sends Down then End to wrap to the last row.
					if (pgProperties.SelectedGridItem.GridItemType == GridItemType.Category)
					{	
						pgProperties.SelectedGridItem.Expanded = true;
						if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
						{
							SendKeys.SendWait("{down}");
						}
						else
						{
							selected = pgProperties.SelectedGridItem;
							SendKeys.SendWait("{up}");
							if (selected == pgProperties.SelectedGridItem)
							{
								SendKeys.SendWait("{down}{end}");	
							}
						}
						
					}
					
					// Select the whole value of the newly selected property
					SendKeys.SendWait("^a");

					keyproc = false;

					// Marks the key as handled so the original Tab, Up or Down does not also reach
					// the grid.
					e.Handled = true;
				}
			}
		}
	}
}
