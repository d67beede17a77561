/*
 * Keeps a list of FTP server configurations and either uploads the editor window held in publish
 * to the selected server or downloads a file from it and opens the copy. Load builds one tree node
 * per saved configuration with the configuration object in the node's Tag, and Closing rebuilds
 * the saved list from those Tags in tree order, so adds, removals and grid edits persist only
 * through the tree. Selecting a node hands its configuration to the property grid and to
 * FTPPathEditor.target. Retrieve stores downloads in a receives folder as "<filename> from <safe
 * title>", and Load and Next use that folder and naming to recognise documents that came from a
 * server.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Dart.PowerTCP.Ftp;

namespace Syndication_Studio
{
	public partial class fFTPPublisher : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel panBG;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbServers;
		private System.Windows.Forms.GroupBox gbConfiguration;
		private System.Windows.Forms.ImageList ilServers;
		private System.Windows.Forms.LinkLabel llblRemove;
		private System.Windows.Forms.LinkLabel llblAdd;
		private System.Windows.Forms.TreeView tvConfigs;
		private System.Windows.Forms.PropertyGrid pgConfig;
		private System.Windows.Forms.Button cmdHelp;
		private System.Windows.Forms.Button cmdRetrieve;
		private Dart.PowerTCP.Ftp.Ftp ftp;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Editor window whose document is published. Only fAtom, fRSS1, fRSS2 and fOPML are
		/// handled by the branches below; Next also reads its Text for the transfer caption.
		/// </summary>
		public System.Windows.Forms.Form publish;
		/// <summary>
		/// Set while KeyDown sends its own keystrokes with SendWait, so the keys it generates are
		/// not processed again by the same handler.
		/// </summary>
		bool keyproc;

		public fFTPPublisher()
		{
			InitializeComponent();

		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
			
		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			// The button is enabled by AfterSelect once a node is selected and disabled again by
			// Remove, so a selected node is expected here.
			FTPConfiguration ftpconfig = (FTPConfiguration)tvConfigs.SelectedNode.Tag;
			// The document is saved to a temporary copy in a transfers folder beside the
			// executable, created on first use and named after the configuration's filename.
			string dir = new FileInfo(Application.ExecutablePath).DirectoryName + "\\transfers";
			if(!(Directory.Exists(dir)))
			{
				Directory.CreateDirectory(dir);
			}
			string filename = dir + "\\" + ftpconfig.filename;
			// Documents opened from this folder were downloaded by Retrieve; the test after the
			// upload uses it.
			string receives = new FileInfo(Application.ExecutablePath).DirectoryName + "\\receives";
			if(publish is fAtom)
			{
				fAtom atom = (fAtom)publish;
				// Feed editors take the config's entry limit so the uploaded copy can be trimmed.
				// The outline editor (fOPML) has no such limit.
				atom.Save(filename, ftpconfig.entrylimit);
			}
			else if(publish is fRSS1)
			{
				fRSS1 rss1 = (fRSS1)publish;
				rss1.Save(filename, ftpconfig.entrylimit);
			}
			else if(publish is fRSS2)
			{
				fRSS2 rss2 = (fRSS2)publish;
				rss2.Save(filename, ftpconfig.entrylimit);
			}
			else if(publish is fOPML)
			{
				fOPML opml = (fOPML)publish;
				opml.Save(filename);
			}
			// The transfer window is owned by this dialog and uploads the single local file with
			// the configuration's server, port, credentials and path. DoWork's result says whether
			// the publish succeeded.
			fFTPTransfer ft = new fFTPTransfer();
			this.AddOwnedForm(ft);
			ft.LocalFiles.Add(filename);
			bool published = ft.DoWork("Publish " + publish.Text + " on " + ftpconfig.server, "FTP Publisher",
				ftpconfig.server, ftpconfig.port, ftpconfig.username, ftpconfig.password, ftpconfig.path);
			// The temporary copy is deleted whether or not the upload succeeded.
			File.Delete(filename);
			// A failed upload, which the transfer window has reported, leaves the document and
			// this dialog as they were.
			if(!published)
				return;
			// Same received-document test as above. A downloaded copy has no other saved location,
			// so once it is published it counts as saved and closes this dialog. A local document
			// keeps its own Dirty state, since its local file was not updated, and leaves the
			// dialog open for more uploads.
			if(publish is fAtom)
			{
				fAtom atom = (fAtom)publish;
				if(atom.FileName != null && atom.FileName.StartsWith(receives))
				{
					atom.Dirty = false;
					Close();
				}
			}
			else if(publish is fRSS1)
			{
				fRSS1 rss1 = (fRSS1)publish;
				if(rss1.FileName != null && rss1.FileName.StartsWith(receives))
				{
					rss1.Dirty = false;
					Close();
				}
			}
			else if(publish is fRSS2)
			{
				fRSS2 rss2 = (fRSS2)publish;
				if(rss2.FileName != null && rss2.FileName.StartsWith(receives))
				{
					rss2.Dirty = false;
					Close();
				}
			}
			else if(publish is fOPML)
			{
				fOPML opml = (fOPML)publish;
				if(opml.FileName != null && opml.FileName.StartsWith(receives))
				{
					opml.Dirty = false;
					Close();
				}
			}
		}

		private void tvConfigs_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Static field shared with the path editor in the grid, so that editor works on the
			// configuration just selected.
			FTPPathEditor.target = e.Node.Tag;
			pgConfig.SelectedObject = e.Node.Tag;
			cmdRetrieve.Enabled = true;
			// Next is enabled only when the main window has at least one MDI child open; Retrieve
			// needs only a selected configuration.
			cmdNext.Enabled = Syndication_Studio.fMain.wnd.MdiChildren.Length > 0;
		}

		private void fFTPPublisher_Load(object sender, System.EventArgs e)
		{
			fMain.FormatPropertyGrid(pgConfig);
			// An empty title shows a grey placeholder in the tree, while the Tag keeps the
			// configuration itself for the grid and for Closing.
			foreach(FTPConfiguration config in fMain.settings.FTPConfigurations)
			{
				TreeNode tn = tvConfigs.Nodes.Add(config.Title);
				if(config.Title == null || config.Title == "")
				{
					tn.Text = "[Untitled Configuration]";
					tn.ForeColor = SystemColors.AppWorkspace;
				}
				tn.ImageIndex = 0;
				tn.Tag = config;
			}

			// For a document that was retrieved, reselect the server it came from. Retrieve names
			// the file "<filename> from <safe title>", so its ending identifies the config. An
			// untitled config adds no ending and is not matched.
			string dir = new FileInfo(Application.ExecutablePath).DirectoryName + "\\receives";
			if(publish is fAtom)
			{
				fAtom atom = (fAtom)publish;
				if(atom.FileName != null && atom.FileName.StartsWith(dir))
				{
					foreach(TreeNode tn in tvConfigs.Nodes)
					{
						if(RetrievedFrom(atom.FileName, (FTPConfiguration)tn.Tag))
						{
							tvConfigs.SelectedNode = tn;
							break;
						}
					}
				}
			}
			else if(publish is fRSS1)
			{
				fRSS1 rss1 = (fRSS1)publish;
				if(rss1.FileName != null && rss1.FileName.StartsWith(dir))
				{
					foreach(TreeNode tn in tvConfigs.Nodes)
					{
						if(RetrievedFrom(rss1.FileName, (FTPConfiguration)tn.Tag))
						{
							tvConfigs.SelectedNode = tn;
							break;
						}
					}
				}
			}
			else if(publish is fRSS2)
			{
				fRSS2 rss2 = (fRSS2)publish;
				if(rss2.FileName != null && rss2.FileName.StartsWith(dir))
				{
					foreach(TreeNode tn in tvConfigs.Nodes)
					{
						if(RetrievedFrom(rss2.FileName, (FTPConfiguration)tn.Tag))
						{
							tvConfigs.SelectedNode = tn;
							break;
						}
					}
				}
			}
			else if(publish is fOPML)
			{
				fOPML opml = (fOPML)publish;
				if(opml.FileName != null && opml.FileName.StartsWith(dir))
				{
					foreach(TreeNode tn in tvConfigs.Nodes)
					{
						if(RetrievedFrom(opml.FileName, (FTPConfiguration)tn.Tag))
						{
							tvConfigs.SelectedNode = tn;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Whether a retrieved file's name ends as Retrieve names copies from this config. An
		/// untitled config adds no ending, so it matches no file.
		/// </summary>
		private static bool RetrievedFrom(string fileName, FTPConfiguration config)
		{
			// Uses the title field, as Retrieve does when naming the copy. Example: filename
			// "feed.rss" and title "Home" give a received file ending " from " plus
			// MakeFileSafe("Home"); Load selects the first node in tree order that matches.
			return config.title != null && config.title != "" && fileName.EndsWith(" from " + fMain.MakeFileSafe(config.title));
		}

		private void fFTPPublisher_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The list is replaced rather than merged, so removed nodes drop out and untitled ones
			// added in this session are saved too.
			fMain.settings.FTPConfigurations = new ArrayList();
			foreach(TreeNode tn in tvConfigs.Nodes)
				fMain.settings.FTPConfigurations.Add(tn.Tag);
		}

		private void llblAdd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Suggests a filename for the new configuration: the open document's own file name if
			// it has one, otherwise its title passed through MakeFileSafe, with spaces removed,
			// lowercased, plus an extension for the format (.atom, .rdf, .rss or .opml). An Atom
			// title is stored as bytes and is decoded as ASCII first.
			FTPConfiguration ftpconfig = new FTPConfiguration();
			if(publish is fAtom)
			{
				if(((fAtom)publish).FileName != null && ((fAtom)publish).FileName != "")
					ftpconfig.filename = new FileInfo(((fAtom)publish).FileName).Name;
				else if(new System.Text.ASCIIEncoding().GetString(((AtomFeed)((fAtom)publish).tvDirectory.Nodes[0].Tag).title.content) != null &&
					((AtomFeed)((fAtom)publish).tvDirectory.Nodes[0].Tag).title.content.Length > 0)
					ftpconfig.filename = fMain.MakeFileSafe(new System.Text.ASCIIEncoding().GetString(((AtomFeed)((fAtom)publish).tvDirectory.Nodes[0].Tag).title.content)).Replace(" ", "").ToLower() + ".atom";
			}
			else if(publish is fRSS1)
			{
				if(((fRSS1)publish).FileName != null && ((fRSS1)publish).FileName != "")
					ftpconfig.filename = new FileInfo(((fRSS1)publish).FileName).Name;
				else if(((RSS1Channel)((fRSS1)publish).tvDirectory.Nodes[0].Tag).title != null && ((RSS1Channel)((fRSS1)publish).tvDirectory.Nodes[0].Tag).title != "")
					ftpconfig.filename = fMain.MakeFileSafe(((RSS1Channel)((fRSS1)publish).tvDirectory.Nodes[0].Tag).title).Replace(" ", "").ToLower() + ".rdf";
			}
			else if(publish is fRSS2)
			{
				if(((fRSS2)publish).FileName != null && ((fRSS2)publish).FileName != "")
					ftpconfig.filename = new FileInfo(((fRSS2)publish).FileName).Name;
				else if(((RSS2Channel)((fRSS2)publish).tvDirectory.Nodes[0].Tag).title != null && ((RSS2Channel)((fRSS2)publish).tvDirectory.Nodes[0].Tag).title != "")
					ftpconfig.filename = fMain.MakeFileSafe(((RSS2Channel)((fRSS2)publish).tvDirectory.Nodes[0].Tag).title).Replace(" ", "").ToLower() + ".rss";
			}
			else if(publish is fOPML)
			{
				if(((fOPML)publish).FileName != null && ((fOPML)publish).FileName != "")
					ftpconfig.filename = new FileInfo(((fOPML)publish).FileName).Name;
				else if(((OPMLHead)((fOPML)publish).tvDirectory.Nodes[0].Tag).title != null && ((OPMLHead)((fOPML)publish).tvDirectory.Nodes[0].Tag).title != "")
					ftpconfig.filename = fMain.MakeFileSafe(((OPMLHead)((fOPML)publish).tvDirectory.Nodes[0].Tag).title).Replace(" ", "").ToLower() + ".opml";
			}

			// Selecting the node raises AfterSelect, which loads the new configuration into the
			// grid and enables the buttons.
			TreeNode tn = tvConfigs.Nodes.Add("[Untitled Configuration]");
			tn.ForeColor = SystemColors.AppWorkspace;
			tn.ImageIndex = 0;
			tn.Tag = ftpconfig;
			tvConfigs.SelectedNode = tn;
		}

		private void llblRemove_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(tvConfigs.SelectedNode == null)
				return;
			if(MessageBox.Show("Are you sure you want to remove \"" + tvConfigs.SelectedNode.Text + "\"?",
				"Remove FTP Configuration?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				return;
			// The grid is cleared first so it no longer shows the configuration being removed.
			pgConfig.SelectedObject = null;
			// After removal, the node that followed the removed one takes its index and is
			// selected; if the removed node was last, the new last node is selected. Example: with
			// A, B, C, removing B (index 1) selects C, and removing C (index 2) selects B.
			// Removing the first node (index 0) leaves nothing selected and both buttons disabled.
			int index = tvConfigs.SelectedNode.Index;
			tvConfigs.Nodes.Remove(tvConfigs.SelectedNode);
			cmdNext.Enabled = false;
			cmdRetrieve.Enabled = false;
			if(index > 0)
				foreach(TreeNode tn in tvConfigs.Nodes)
				{
					if(tn.Index == index)
					{
						tvConfigs.SelectedNode = tn;
						break;
					}
					else if(tn.Index == tvConfigs.Nodes.Count - 1 && tn.Index < index)
						tvConfigs.SelectedNode = tn;
				}
			
		}

		private void pgConfig_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// Only a change to the Title row is mirrored into the node text, and an empty title
			// brings back the grey placeholder.
			if (pgConfig.SelectedObject is FTPConfiguration && e.ChangedItem.Label == "Title")
			{
				if ((string)e.ChangedItem.Value == null || (string)e.ChangedItem.Value == "")
				{
					tvConfigs.SelectedNode.Text = "[Untitled Configuration]";
					tvConfigs.SelectedNode.ForeColor = SystemColors.AppWorkspace;
					return;
				}
				tvConfigs.SelectedNode.Text = (string)e.ChangedItem.Value;
				tvConfigs.SelectedNode.ForeColor = tvConfigs.ForeColor;
			}
		}

		/// <summary>
		/// Makes Tab and Down move to the next grid row and Up to the previous one, wrapping at
		/// either end. Before moving, it sends Enter ("~") to commit the value being edited. It
		/// expands a category it lands on and steps past it, then selects the whole value so typing
		/// replaces it.
		/// </summary>
		private void fFTPPublisher_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(!keyproc)
			if(ActiveControl == pgConfig)
				if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					keyproc = true;
					SendKeys.SendWait("~");
					GridItem gi = pgConfig.SelectedGridItem;
					if(e.KeyCode == Keys.Down || e.KeyCode == Keys.Tab)
					{
						// If Down leaves the selection unchanged, the last row was selected, so
						// Home wraps to the first row.
						SendKeys.SendWait("{down}");
						if(gi == pgConfig.SelectedGridItem)
							SendKeys.SendWait("{home}");
					}
					else
					{
						// If Up leaves the selection unchanged, the first row was selected, so End
						// wraps to the last row.
						SendKeys.SendWait("{up}");
						if(gi == pgConfig.SelectedGridItem)
							SendKeys.SendWait("{end}");
					}
					// A category row holds no value. Moving down steps into its first item. Moving
					// up goes to the row above, and if there is none it moves down and then to the
					// end, which wraps to the last row.
					if(pgConfig.SelectedGridItem.GridItemType == GridItemType.Category)
					{
						pgConfig.SelectedGridItem.Expanded = true;
						if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down)
							SendKeys.SendWait("{down}");
						else
						{
							gi = pgConfig.SelectedGridItem;
							SendKeys.SendWait("{up}");
							if(gi == pgConfig.SelectedGridItem)
								SendKeys.SendWait("{down}{end}");
						}
					}
					SendKeys.SendWait("^a");
					keyproc = false;
					e.Handled = true;
				}
		}

		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			fMain.HelpTopic("Use Syndication Studio Tools\\Use FTP Publisher");
		}

		private void cmdRetrieve_Click(object sender, System.EventArgs e)
		{
			FTPConfiguration ftpconfig = (FTPConfiguration)tvConfigs.SelectedNode.Tag;
			string dir = new FileInfo(Application.ExecutablePath).DirectoryName + "\\receives";
			if(!(Directory.Exists(dir)))
				Directory.CreateDirectory(dir);
			// Name of the downloaded copy. Example: filename "index.opml" and title "Home" give
			// receives\index.opml from MakeFileSafe("Home"). An untitled configuration gives just
			// receives\index.opml, which RetrievedFrom never matches.
			string file = dir + "\\" + ftpconfig.filename + (ftpconfig.title != null && ftpconfig.title != string.Empty? " from " + fMain.MakeFileSafe(ftpconfig.title) : "");
			// The download below deletes and rewrites this path, so an open document already using
			// it is restored if minimised, focused and left alone.
			foreach(Form f in Syndication_Studio.fMain.wnd.MdiChildren)
			{
				if(f is fOPML)
				{
					if(((fOPML)f).FileName == file)
					{
						MessageBox.Show("The document you are trying to retrieve appears to already be open. Close it before " +
							"you try to retrieve it again.", "Already Retrieved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if(f.WindowState == FormWindowState.Minimized)
							f.WindowState = FormWindowState.Maximized;
						f.Focus();
						return;
					}
				}
				else if(f is fAtom)
				{
					if(((fAtom)f).FileName == file)
					{
						MessageBox.Show("The document you are trying to retrieve appears to already be open. Close it before" +
							" you try to retrieve it again.", "Already Retrieved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if(f.WindowState == FormWindowState.Minimized)
							f.WindowState = FormWindowState.Maximized;
						f.Focus();
						return;
					}
				}
				else if(f is fRSS1)
				{
					if(((fRSS1)f).FileName == file)
					{
						MessageBox.Show("The document you are trying to retrieve appears to already be open. Close it before you try to retrieve it again.", "Already Retrieved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if(f.WindowState == FormWindowState.Minimized)
							f.WindowState = FormWindowState.Maximized;
						f.Focus();
						return;
					}
				}
				else if(f is fRSS2)
				{
					if(((fRSS2)f).FileName == file)
					{
						MessageBox.Show("The document you are trying to retrieve appears to already be open. Close it before " +
							"you try to retrieve it again.", "Already Retrieved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						if(f.WindowState == FormWindowState.Minimized)
							f.WindowState = FormWindowState.Maximized;
						f.Focus();
						return;
					}
				}
			}
			// Connection settings are copied into the ftp component on every retrieve from the
			// selected configuration and the global settings. A file type other than the three
			// listed leaves FileType as it was.
			this.Cursor = Cursors.WaitCursor;
			ftp.Server = ftpconfig.server;
			ftp.Username = ftpconfig.username;
			ftp.Password = ftpconfig.password;
			ftp.ServerPort = ftpconfig.port;
			ftp.Account = fMain.settings.FtpAccountInfo;
			ftp.Allocate = fMain.settings.FtpAllocate;
			ftp.BlockSize = fMain.settings.FtpBlockSize;
			switch(fMain.settings.FtpFileType)
                    {
                        case FTPFileType.ASCII:
                            ftp.FileType = Dart.PowerTCP.Ftp.FileType.Ascii;
                            break;
                        case FTPFileType.Binary:
                            ftp.FileType = Dart.PowerTCP.Ftp.FileType.Binary;
                            break;
                        case FTPFileType.EBCDIC:
                            ftp.FileType = Dart.PowerTCP.Ftp.FileType.Ebcdic;
                            break;
                    }
			ftp.Timeout = fMain.settings.FtpTimeout;
			ftp.Passive = fMain.settings.FtpTransferType == FTPTransferType.Passive;
			// The working directory is changed only when a path is set; a failure closes the
			// connection, restores the cursor and keeps the dialog open.
			if(ftpconfig.path != null && ftpconfig.path != string.Empty)
			{
				try
				{
					ftp.Invoke(FtpCommand.ChangeWorkingDirectory, ftpconfig.path).ToString();
				}
				catch(Exception excpt)
				{
					ftp.Close();
					this.Cursor = Cursors.Default;
					MessageBox.Show("An error occurred while retrieving the file." + 
						"\r\n\r\nError Message: " + excpt.Message, "Transfer Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			try
			{
				// A stale copy is removed first, and a failed delete is ignored so the download is
				// still attempted.
				if(File.Exists(file))
					File.Delete(file);
			}
			catch{}
			try
			{
				// The remote file is fetched by the configuration's filename, relative to the
				// working directory chosen above.
				ftp.Get(ftpconfig.filename, file);
			}
			catch(Exception excpt)
			{
				ftp.Close();
				this.Cursor = Cursors.Default;
				MessageBox.Show("An error occurred while retrieving the file." + 
					"\r\n\r\nError Message: " + excpt.Message, "Transfer Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// After a successful download the copy is opened in the main window and the dialog
			// closes, which also saves the configuration list through Closing.
			ftp.Close();
			fMain.wnd.Open(file);
			this.Cursor = Cursors.Default;
			Close();
		}
	}
}
