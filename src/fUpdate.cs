using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Reads the local updateinfo.xml, then the one published at its downloadBase, and tells
	/// whether a newer version exists, listing the newer history items with their changes and
	/// download files.
	/// </summary>
	public class fUpdate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.TextBox txtDetails;
		private System.Windows.Forms.Button cmdClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fUpdate()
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
			this.lblStatus = new System.Windows.Forms.Label();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.Location = new System.Drawing.Point(8, 8);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(464, 32);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "Checking for updates...";
			// 
			// txtDetails
			// 
			this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDetails.BackColor = System.Drawing.SystemColors.Window;
			this.txtDetails.Location = new System.Drawing.Point(8, 48);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDetails.Size = new System.Drawing.Size(464, 232);
			this.txtDetails.TabIndex = 2;
			this.txtDetails.Text = "";
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdClose.Location = new System.Drawing.Point(408, 288);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(64, 24);
			this.cmdClose.TabIndex = 0;
			this.cmdClose.Text = "&Close";
			// 
			// fUpdate
			// 
			this.AcceptButton = this.cmdClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdClose,
																		  this.txtDetails,
																		  this.lblStatus});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "fUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Check for Updates";
			this.Shown += new System.EventHandler(this.fUpdate_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once the window is on screen, so "Checking for updates..." shows while the
		/// published file is read.
		/// </summary>
		private void fUpdate_Shown(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			fMain.settings.LastUpdateCheck = DateTime.Now;

			UpdateInfo local = UpdateInfo.Load();
			if(local.DownloadBase == null || local.DownloadBase == "")
			{
				lblStatus.Text = "The update address could not be read from updateinfo.xml, so Syndication Studio cannot check for updates.";
			}
			else
			{
				// UpdateInfo.Load gives an empty object for anything it cannot read, so a missing
				// version means the address could not be reached or held no update information.
				string url = local.DownloadBase + "updateinfo.xml";
				UpdateInfo remote = UpdateInfo.Load(url);
				if(remote.ApplicationVersion == null)
				{
					lblStatus.Text = "Syndication Studio could not read the update information at " + url + ".\r\nPlease check your Internet connection and try again later.";
				}
				else if(!Newer(remote.ApplicationVersion))
				{
					lblStatus.Text = "You have the latest version of Syndication Studio (" + Current() + ").";
				}
				else
				{
					lblStatus.Text = "Version " + remote.ApplicationVersion + " of Syndication Studio is available; you have version " + Current() + ".\r\nThe newer versions and their downloads are listed below.";
					string text = "";
					foreach(VersionHistoryItem item in remote.VersionHistory)
					{
						if(Newer(item.Version))
						{
							text += item.Title + " (version " + item.Version + ", released " + item.ReleaseDate.ToShortDateString() + ")\r\n";
							foreach(string change in item.Changes)
							{
								text += "    - " + change + "\r\n";
							}
							foreach(DownloadFile file in item.DownloadFiles)
							{
								text += "    Download: " + remote.DownloadBase + file.FileName + " (" + file.Description + ", " + file.FileSize + " bytes)\r\n";
							}
							text += "\r\n";
						}
					}
					txtDetails.Text = text;
				}
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The running version. An SDK build appends "+" and the source revision to the product
		/// version, which is not part of the version number.
		/// </summary>
		private string Current()
		{
			return Application.ProductVersion.Split('+')[0];
		}

		private bool Newer(string version)
		{
			return new Version(version) > new Version(Current());
		}
	}
}
