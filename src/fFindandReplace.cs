using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Modeless find and replace over the active document's tree. A node matches when its text or
	/// one of the free-text string properties of its Tag contains the text; replacing changes those
	/// properties, and the node's text where it shows the changed property.
	/// </summary>
	public class fFindandReplace : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Label lblReplace;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.Button cmdFindNext;
		private System.Windows.Forms.Button cmdReplace;
		private System.Windows.Forms.Button cmdReplaceAll;
		private System.Windows.Forms.Button cmdClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fFindandReplace()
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
			this.lblFind = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.lblReplace = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.cmdFindNext = new System.Windows.Forms.Button();
			this.cmdReplace = new System.Windows.Forms.Button();
			this.cmdReplaceAll = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFind
			// 
			this.lblFind.Location = new System.Drawing.Point(8, 8);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(80, 21);
			this.lblFind.TabIndex = 0;
			this.lblFind.Text = "Fi&nd what:";
			this.lblFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(88, 8);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(216, 21);
			this.txtFind.TabIndex = 1;
			this.txtFind.Text = "";
			this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
			// 
			// lblReplace
			// 
			this.lblReplace.Location = new System.Drawing.Point(8, 40);
			this.lblReplace.Name = "lblReplace";
			this.lblReplace.Size = new System.Drawing.Size(80, 21);
			this.lblReplace.TabIndex = 2;
			this.lblReplace.Text = "Re&place with:";
			this.lblReplace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(88, 40);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(216, 21);
			this.txtReplace.TabIndex = 3;
			this.txtReplace.Text = "";
			// 
			// cmdFindNext
			// 
			this.cmdFindNext.Enabled = false;
			this.cmdFindNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdFindNext.Location = new System.Drawing.Point(312, 8);
			this.cmdFindNext.Name = "cmdFindNext";
			this.cmdFindNext.Size = new System.Drawing.Size(80, 24);
			this.cmdFindNext.TabIndex = 4;
			this.cmdFindNext.Text = "&Find Next";
			this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
			// 
			// cmdReplace
			// 
			this.cmdReplace.Enabled = false;
			this.cmdReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdReplace.Location = new System.Drawing.Point(312, 36);
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.Size = new System.Drawing.Size(80, 24);
			this.cmdReplace.TabIndex = 5;
			this.cmdReplace.Text = "&Replace";
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			// 
			// cmdReplaceAll
			// 
			this.cmdReplaceAll.Enabled = false;
			this.cmdReplaceAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdReplaceAll.Location = new System.Drawing.Point(312, 64);
			this.cmdReplaceAll.Name = "cmdReplaceAll";
			this.cmdReplaceAll.Size = new System.Drawing.Size(80, 24);
			this.cmdReplaceAll.TabIndex = 6;
			this.cmdReplaceAll.Text = "Replace &All";
			this.cmdReplaceAll.Click += new System.EventHandler(this.cmdReplaceAll_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClose.Location = new System.Drawing.Point(312, 92);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 24);
			this.cmdClose.TabIndex = 7;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// fFindandReplace
			// 
			this.AcceptButton = this.cmdFindNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(400, 124);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdClose,
																		  this.cmdReplaceAll,
																		  this.cmdReplace,
																		  this.cmdFindNext,
																		  this.txtReplace,
																		  this.lblReplace,
																		  this.txtFind,
																		  this.lblFind});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fFindandReplace";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find and Replace";
			this.ResumeLayout(false);

		}
		#endregion

		private void txtFind_TextChanged(object sender, System.EventArgs e)
		{
			// An empty search text would match everything and cannot be replaced.
			cmdFindNext.Enabled = (txtFind.Text != "");
			cmdReplace.Enabled = (txtFind.Text != "");
			cmdReplaceAll.Enabled = (txtFind.Text != "");
		}

		private void cmdFindNext_Click(object sender, System.EventArgs e)
		{
			Form doc = Document();
			if(doc == null)
			{
				return;
			}
			if(!FindNext(Tree(doc)))
			{
				NotFound();
			}
		}

		/// <summary>
		/// Replaces the text in the selected node, then moves on to the next match.
		/// </summary>
		private void cmdReplace_Click(object sender, System.EventArgs e)
		{
			Form doc = Document();
			if(doc == null)
			{
				return;
			}
			TreeView tree = Tree(doc);
			if(tree.SelectedNode != null && Replace(tree.SelectedNode) > 0)
			{
				Changed(doc);
			}
			if(!FindNext(tree))
			{
				NotFound();
			}
		}

		private void cmdReplaceAll_Click(object sender, System.EventArgs e)
		{
			Form doc = Document();
			if(doc == null)
			{
				return;
			}
			int count = 0;
			foreach(TreeNode node in Nodes(Tree(doc)))
			{
				count += Replace(node);
			}
			if(count == 0)
			{
				NotFound();
			}
			else
			{
				Changed(doc);
				fMain.stat("Replace All changed " + count + " propert" + (count == 1 ? "y" : "ies") + ".");
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The active document, or null after telling the user there is none.
		/// </summary>
		private Form Document()
		{
			Form doc = fMain.wnd.ActiveMdiChild;
			if(doc is fAtom || doc is fRSS1 || doc is fRSS2 || doc is fOPML || doc is fSolution)
			{
				return doc;
			}
			MessageBox.Show("In order for you to execute this command, there must be an active document on-screen.\r\nPlease create or open a document to execute this command.","Unable to Comply",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			return null;
		}

		private TreeView Tree(Form doc)
		{
			if(doc is fAtom)
			{
				return ((fAtom)doc).tvDirectory;
			}
			else if(doc is fRSS1)
			{
				return ((fRSS1)doc).tvDirectory;
			}
			else if(doc is fRSS2)
			{
				return ((fRSS2)doc).tvDirectory;
			}
			else if(doc is fOPML)
			{
				return ((fOPML)doc).tvDirectory;
			}
			else
			{
				return ((fSolution)doc).tvDirectory;
			}
		}

		/// <summary>
		/// Marks the document as changed and shows the new values in its grid.
		/// </summary>
		private void Changed(Form doc)
		{
			if(doc is fAtom)
			{
				((fAtom)doc).Dirty = true;
				((fAtom)doc).pgProperties.Refresh();
			}
			else if(doc is fRSS1)
			{
				((fRSS1)doc).Dirty = true;
				((fRSS1)doc).pgProperties.Refresh();
			}
			else if(doc is fRSS2)
			{
				((fRSS2)doc).Dirty = true;
				((fRSS2)doc).pgProperties.Refresh();
			}
			else if(doc is fOPML)
			{
				((fOPML)doc).Dirty = true;
				((fOPML)doc).pgProperties.Refresh();
			}
			else
			{
				((fSolution)doc).Dirty = true;
				((fSolution)doc).pgProperties.Refresh();
			}
		}

		/// <summary>
		/// Selects the first match after the selected node, going on from the top of the tree,
		/// and returns false when no node matches.
		/// </summary>
		private bool FindNext(TreeView tree)
		{
			ArrayList nodes = Nodes(tree);
			// With no selection IndexOf gives -1, so the search starts at the first node.
			int start = nodes.IndexOf(tree.SelectedNode);
			for(int i = 1; i <= nodes.Count; i++)
			{
				TreeNode node = (TreeNode)nodes[(start + i) % nodes.Count];
				if(Matches(node))
				{
					tree.SelectedNode = node;
					node.EnsureVisible();
					return true;
				}
			}
			return false;
		}

		private void NotFound()
		{
			MessageBox.Show("Syndication Studio cannot find \"" + txtFind.Text + "\" in this document.","Find and Replace",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Every node of the tree, in the order the tree shows them.
		/// </summary>
		private ArrayList Nodes(TreeView tree)
		{
			ArrayList nodes = new ArrayList();
			AddNodes(tree.Nodes, nodes);
			return nodes;
		}

		private void AddNodes(TreeNodeCollection from, ArrayList nodes)
		{
			foreach(TreeNode node in from)
			{
				nodes.Add(node);
				AddNodes(node.Nodes, nodes);
			}
		}

		private bool Matches(TreeNode node)
		{
			if(node.Text.IndexOf(txtFind.Text) >= 0)
			{
				return true;
			}
			foreach(PropertyDescriptor pd in TextProperties(node.Tag))
			{
				string value = (string)pd.GetValue(node.Tag);
				if(value != null && value.IndexOf(txtFind.Text) >= 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Replaces the text in the node's text properties and returns how many changed. The node's
		/// text follows the property it shows.
		/// </summary>
		private int Replace(TreeNode node)
		{
			int count = 0;
			foreach(PropertyDescriptor pd in TextProperties(node.Tag))
			{
				string value = (string)pd.GetValue(node.Tag);
				if(value != null && value.IndexOf(txtFind.Text) >= 0)
				{
					string replaced = value.Replace(txtFind.Text, txtReplace.Text);
					try
					{
						pd.SetValue(node.Tag, replaced);
					}
					catch(System.Reflection.TargetInvocationException)
					{
						// A setter that refuses the new text (a Solution's OutputPath must be an
						// existing folder) keeps its old value.
						continue;
					}
					if(node.Text == value)
					{
						node.Text = replaced;
					}
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// The writable string properties the grid shows, leaving out those that offer a list of
		/// values (Language, Mode, Format, ...), whose text is not free to change.
		/// </summary>
		private ArrayList TextProperties(object tag)
		{
			ArrayList list = new ArrayList();
			if(tag == null)
			{
				return list;
			}
			foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(tag))
			{
				if(pd.PropertyType == typeof(string) && pd.IsBrowsable && !pd.IsReadOnly && !pd.Converter.GetStandardValuesSupported())
				{
					list.Add(pd);
				}
			}
			return list;
		}
	}
}
