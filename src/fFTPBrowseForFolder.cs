/*
 * Lets the user pick a folder on an FTP server from a tree that is filled on demand. Setup logs
 * in, reads the working directory into homePath, builds the first levels of the tree and
 * preselects remotePath. Selecting a node changes the server directory and, when the node's
 * children are unknown, starts an asynchronous listing that ftp_EndList puts under whichever node
 * is selected at that moment. Expanding a node runs ProbeNode, which lists each child
 * synchronously so that their own subfolders show. Each node's Tag holds a DirData that prevents
 * repeat listings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Summary description for fFTPBrowseForFolder.
	/// </summary>
	public class fFTPBrowseForFolder : System.Windows.Forms.Form
	{
		#region Data Members

		internal System.Windows.Forms.TreeView tvDirs;
		internal System.Windows.Forms.Label lblDirections;
		internal System.Windows.Forms.Button cmdOK;
		internal System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ImageList ilFolders;
		private Dart.PowerTCP.Ftp.Ftp ftp;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Server path that the root node stands for, beginning and ending with "/" once Setup has
		/// set it; a node's server path is homePath plus its FullPath after the server name.
		/// </summary>
		public string homePath;
		/// <summary>
		/// Setup reads this as the folder to preselect, and each successful selection overwrites it
		/// with the selected folder's server path.
		/// </summary>
		public string remotePath;
		/// <summary>
		/// Set by tvDirs_BeforeSelect to the node selected before the current one; ftp_EndInvoke
		/// returns the selection to it on error, and tvDirs_AfterSelect sends no command when it
		/// equals the new node.
		/// </summary>
		public System.Windows.Forms.TreeNode lastNode;

		/// <summary>
		/// listed means the node's children came from a server listing; probed means each child was
		/// listed too, so a probed node is never listed or probed again.
		/// </summary>
		private class DirData 
		{
			public bool listed = false;
			public bool probed = false;
		}

		#endregion

		#region ctor

		public fFTPBrowseForFolder()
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
		#endregion


		#region Windows Form Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fFTPBrowseForFolder));
			this.tvDirs = new System.Windows.Forms.TreeView();
			this.ilFolders = new System.Windows.Forms.ImageList(this.components);
			this.lblDirections = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.ftp = new Dart.PowerTCP.Ftp.Ftp(this.components);
			this.SuspendLayout();
			// 
			// tvDirs
			// 
			this.tvDirs.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.tvDirs.HideSelection = false;
			this.tvDirs.HotTracking = true;
			this.tvDirs.ImageList = this.ilFolders;
			this.tvDirs.Location = new System.Drawing.Point(9, 32);
			this.tvDirs.Name = "tvDirs";
			this.tvDirs.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				new System.Windows.Forms.TreeNode("Server", 2, 2)});
			this.tvDirs.PathSeparator = "/";
			this.tvDirs.Size = new System.Drawing.Size(320, 256);
			this.tvDirs.TabIndex = 3;
			this.tvDirs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDirs_AfterSelect);
			this.tvDirs.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDirs_BeforeSelect);
			this.tvDirs.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDirs_BeforeExpand);
			// 
			// ilFolders
			// 
			this.ilFolders.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilFolders.ImageSize = new System.Drawing.Size(16, 16);
			this.ilFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFolders.ImageStream")));
			this.ilFolders.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblDirections
			// 
			this.lblDirections.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lblDirections.Location = new System.Drawing.Point(9, 8);
			this.lblDirections.Name = "lblDirections";
			this.lblDirections.Size = new System.Drawing.Size(320, 16);
			this.lblDirections.TabIndex = 6;
			this.lblDirections.Text = "Please wait while I communicate with the remote server...";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Enabled = false;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdOK.Location = new System.Drawing.Point(193, 296);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 4;
			this.cmdOK.Text = "&OK";
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmdCancel.Location = new System.Drawing.Point(265, 296);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Cancel";
			// 
			// ftp
			// 
			this.ftp.ClientDataPort = "";
			this.ftp.Connection.DoEvents = false;
			this.ftp.Editor = this.ftp;
			this.ftp.Password = "";
			this.ftp.Server = "";
			this.ftp.Username = "";
			this.ftp.EndList += new Dart.PowerTCP.Ftp.ListEventHandler(this.ftp_EndList);
			this.ftp.EndInvoke += new Dart.PowerTCP.Ftp.InvokeEventHandler(this.ftp_EndInvoke);
			// 
			// fFTPBrowseForFolder
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(338, 328);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tvDirs,
																		  this.lblDirections,
																		  this.cmdOK,
																		  this.cmdCancel});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fFTPBrowseForFolder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Browse for Remote Folder";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fFTPBrowseForFolder_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events Implementation

		public bool Setup(string server, string username, string password, int port) 
		{
			TreeNode nextNode, firstNode;
			string remoteDir;
			string[] remoteDirs;
			int count;
			TreeNode atNode;
			string[] locations;
			int count2;

			try
			{
				ftp.Server = server;
				ftp.ServerPort = port;
				ftp.Username = username;
				ftp.Password = password;

				tvDirs.Nodes[0].Text = server;
				tvDirs.Nodes[0].Tag = new DirData();

				// Working directory after login, for example "/home/web", from which the starting
				// tree is built.
				remoteDir = ftp.GetDirectory();
				homePath = remoteDir;

				if (!homePath.StartsWith("/"))
					homePath = "/" + homePath;

				if (!homePath.EndsWith("/"))
					homePath = homePath + "/";

				// A path with no slash splits into one element and Setup fails; an absolute path
				// such as "/home/web" splits into "", "home", "web".
				remoteDirs = remoteDir.Split('/');

				if (remoteDirs.Length <= 1)
					return false;

				// Absolute working directory: the root node stands for homePath itself and
				// receives the working directory's subfolders.
				if (remoteDirs[0] == string.Empty) 
				{
					foreach (Dart.PowerTCP.Ftp.ListEntry le in (System.Collections.ArrayList)ftp.List("*", true)) 
					{
						if (le.Type == Dart.PowerTCP.Ftp.EntryType.Directory) 
						{
							nextNode = tvDirs.Nodes[0].Nodes.Add(le.Name);
							nextNode.ImageIndex = 0;
							nextNode.SelectedImageIndex = 1;
							nextNode.Tag = new DirData();
						}
					}
					((DirData)tvDirs.Nodes[0].Tag).listed = true;
					tvDirs.Nodes[0].Expand();
					atNode = tvDirs.Nodes[0];
				} 
				else 
				{
					// Here the root node stands for the server's root, so node paths are taken
					// from "/" rather than from the working directory.
					homePath = "/";
					nextNode = tvDirs.Nodes[0];
					// For a relative directory such as "home/web", this builds the chain root >
					// home > web, and the listing goes under web.
					for (count = 0; count < remoteDirs.Length; count++) 
					{
						nextNode = nextNode.Nodes.Add(remoteDirs[count]);
						nextNode.ImageIndex = 0;
						nextNode.SelectedImageIndex = 1;
						nextNode.Tag = new DirData();
					}
					atNode = nextNode;
					foreach (Dart.PowerTCP.Ftp.ListEntry le in (System.Collections.ArrayList)ftp.List("*", true)) 
					{
						if (le.Type == Dart.PowerTCP.Ftp.EntryType.Directory) 
						{
							nextNode = atNode.Nodes.Add(le.Name);
							nextNode.ImageIndex = 0;
							nextNode.SelectedImageIndex = 1;
							nextNode.Tag = new DirData();
						}
					}
					atNode.EnsureVisible();
					((DirData)atNode.Tag).listed = true;
					atNode.Expand();
				}

				// A remotePath that begins with homePath is walked one segment at a time from the
				// root node, and a segment with no matching child leaves the walk at the last
				// match; any other remotePath starts at the working directory.
				if (remotePath != String.Empty && remotePath != null && remotePath.StartsWith(homePath)) 
				{
					firstNode = tvDirs.Nodes[0];
					// With homePath "/home/web/" and remotePath "/home/web/pub/docs/", locations
					// is "pub", "docs", "", and the empty element ends the walk.
					locations = remotePath.Substring(homePath.Length).Split('/');
					for (count2 = 0; count2 < locations.Length; count2++) 
					{
						if (locations[count2] == string.Empty)
							break;
						foreach (TreeNode tn in firstNode.Nodes) 
						{
							if (tn.Text == locations[count2]) 
							{
								firstNode = tn;
								firstNode.Expand();
								// Probing marks the matched node as listed, so selecting it later
								// starts no second listing, and fills in the folders below its
								// children.
								ProbeNode(firstNode);
								break;
							}
						}
					}
					tvDirs.SelectedNode = firstNode;
				} 
				else
					tvDirs.SelectedNode = atNode;

				lblDirections.Text = "Select a folder and click on OK.";

				// FullPath starts with the server name, so the text after the first "/" is the
				// folder path under homePath; the root alone has no "/" and keeps the remotePath
				// its selection set.
				if (tvDirs.SelectedNode.FullPath.IndexOf("/") >= 0)
					remotePath = homePath + tvDirs.SelectedNode.FullPath.Substring(tvDirs.SelectedNode.FullPath.IndexOf("/") + 1);

				cmdOK.Enabled = true;
				return true;
			}
			catch 
			{
				return false;
			}
		}

		/// <summary>
		/// On a failed command, the server's message is shown and the selection moves back to the
		/// previously selected node.
		/// </summary>
		private void ftp_EndInvoke(object sender, Dart.PowerTCP.Ftp.InvokeEventArgs e) 
		{
			if (e.Exception != null) 
			{
				MessageBox.Show(e.Exception.Message, "Error Message from Remote Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				tvDirs.SelectedNode = lastNode;
			}
		}

		/// <summary>
		/// The listing started by tvDirs_AfterSelect replaces the children of the node that is
		/// selected when it ends, keeping directories only.
		/// </summary>
		private void ftp_EndList(object sender, Dart.PowerTCP.Ftp.ListEventArgs e) 
		{
			if (e.Exception != null) 
			{
				MessageBox.Show(e.Exception.Message, "Error Message from Remote Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			((DirData)tvDirs.SelectedNode.Tag).listed = true;
			tvDirs.SelectedNode.Nodes.Clear();
			foreach (Dart.PowerTCP.Ftp.ListEntry le in (System.Collections.ArrayList)e.Listing) 
			{
				if (le.Type == Dart.PowerTCP.Ftp.EntryType.Directory) 
				{
					TreeNode nextNode;
					nextNode = tvDirs.SelectedNode.Nodes.Add(le.Name);
					nextNode.ImageIndex = 0;
					nextNode.SelectedImageIndex = 1;
					nextNode.Tag = new DirData();
				}
			}
		}

		private void tvDirs_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The root node's FullPath has no "/", so homePath is used directly instead of being
			// derived from the path.
			if (e.Node == tvDirs.Nodes[0]) 
			{
				try
				{
					ftp.Invoke(Dart.PowerTCP.Ftp.FtpCommand.ChangeDir, homePath);
					remotePath = homePath;
					cmdOK.Enabled = true;
					if (!((DirData)tvDirs.SelectedNode.Tag).listed && !((DirData)tvDirs.SelectedNode.Tag).probed)
						ftp.BeginList("*", true, null);
				} 
				catch {}
			} 
			else 
			{
				if (lastNode != e.Node) 
				{
					try 
					{
						// For example, homePath "/home/web/" and FullPath "host/pub/docs" give
						// "/home/web/pub/docs".
						ftp.Invoke(Dart.PowerTCP.Ftp.FtpCommand.ChangeDir, homePath +  e.Node.FullPath.Substring(e.Node.FullPath.IndexOf("/") + 1));
						remotePath = homePath + e.Node.FullPath.Substring(e.Node.FullPath.IndexOf("/") + 1);
						cmdOK.Enabled = true;
						if (!((DirData)e.Node.Tag).listed && !((DirData)e.Node.Tag).probed)
							ftp.BeginList("*", true, null);
					} 
					catch 
					{
						MessageBox.Show("Could not enumerate selected folder.", "FTP Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}
	
		private void tvDirs_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			lastNode = tvDirs.SelectedNode;
		}

		/// <summary>
		/// Probing before the expansion gives each child its own child nodes, so children with
		/// subfolders show an expand sign.
		/// </summary>
		private void tvDirs_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			ProbeNode(e.Node);
		}

		private void ProbeNode(TreeNode target)
		{
			// Flags are set before any server call, so a failure partway through still leaves the
			// node marked and it is not retried.
			if (((DirData)target.Tag).probed)
				return;

			((DirData)target.Tag).probed = true;
			((DirData)target.Tag).listed = true;
			this.Cursor = Cursors.AppStarting;

			// The loop changes the server directory for each child, so the current one is saved
			// and restored at the end.
			string curDir = ftp.GetDirectory();

			foreach (TreeNode tn in target.Nodes) 
			{
				// A child that cannot be entered or listed is skipped and stays unlisted, so
				// selecting it later starts an asynchronous listing.
				try 
				{
					ftp.Invoke(Dart.PowerTCP.Ftp.FtpCommand.ChangeDir, homePath + tn.FullPath.Substring(tn.FullPath.IndexOf("/") + 1));
					foreach (Dart.PowerTCP.Ftp.ListEntry le in (System.Collections.ArrayList)ftp.List("*", true)) 
					{
						if (le.Type == Dart.PowerTCP.Ftp.EntryType.Directory) 
						{
							TreeNode nextNode;
							nextNode = tn.Nodes.Add(le.Name);
							nextNode.ImageIndex = 0;
							nextNode.SelectedImageIndex = 1;
							nextNode.Tag = new DirData();
						}
					}
					((DirData)tn.Tag).listed = true;
				} 
				catch {}
			}

			try 
			{
				ftp.Invoke(Dart.PowerTCP.Ftp.FtpCommand.ChangeDir, curDir);
			} 
			catch {}

			this.Cursor = Cursors.Default;
		}

		private void fFTPBrowseForFolder_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The FTP session ends whenever the form closes, whether OK or Cancel was pressed.
			ftp.Close();
		}

		#endregion
	}
}
