namespace Syndication_Studio
{
	public partial class fFTPPublisher
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panBG = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.gbServers = new System.Windows.Forms.GroupBox();
			this.tvConfigs = new System.Windows.Forms.TreeView();
			this.ilServers = new System.Windows.Forms.ImageList(this.components);
			this.llblAdd = new System.Windows.Forms.LinkLabel();
			this.llblRemove = new System.Windows.Forms.LinkLabel();
			this.gbConfiguration = new System.Windows.Forms.GroupBox();
			this.pgConfig = new System.Windows.Forms.PropertyGrid();
			this.cmdRetrieve = new System.Windows.Forms.Button();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.ftp = new Dart.PowerTCP.Ftp.Ftp(this.components);
			this.panBG.SuspendLayout();
			this.gbServers.SuspendLayout();
			this.gbConfiguration.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBG
			// 
			this.panBG.BackColor = System.Drawing.SystemColors.Window;
			this.panBG.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.pictureBox1,
																				this.label1,
																				this.label3});
			this.panBG.Location = new System.Drawing.Point(0, 0);
			this.panBG.Name = "panBG";
			this.panBG.Size = new System.Drawing.Size(560, 56);
			this.panBG.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(504, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(472, 28);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select a server configuration, then publish the open document to it or retrieve " +
				"the document from it.";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(480, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "FTP Publisher";
			// 
			// gbServers
			// 
			this.gbServers.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.llblRemove,
																					this.llblAdd,
																					this.tvConfigs});
			this.gbServers.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbServers.Location = new System.Drawing.Point(8, 64);
			this.gbServers.Name = "gbServers";
			this.gbServers.Size = new System.Drawing.Size(200, 288);
			this.gbServers.TabIndex = 1;
			this.gbServers.TabStop = false;
			this.gbServers.Text = "Servers";
			// 
			// tvConfigs
			// 
			this.tvConfigs.HideSelection = false;
			this.tvConfigs.ImageList = this.ilServers;
			this.tvConfigs.Location = new System.Drawing.Point(8, 20);
			this.tvConfigs.Name = "tvConfigs";
			this.tvConfigs.ShowLines = false;
			this.tvConfigs.ShowPlusMinus = false;
			this.tvConfigs.ShowRootLines = false;
			this.tvConfigs.Size = new System.Drawing.Size(184, 236);
			this.tvConfigs.TabIndex = 0;
			this.tvConfigs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvConfigs_AfterSelect);
			// 
			// ilServers
			// 
			this.ilServers.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilServers.ImageSize = new System.Drawing.Size(16, 16);
			this.ilServers.TransparentColor = System.Drawing.Color.Transparent;
			this.ilServers.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// llblAdd
			// 
			this.llblAdd.Location = new System.Drawing.Point(8, 264);
			this.llblAdd.Name = "llblAdd";
			this.llblAdd.Size = new System.Drawing.Size(48, 16);
			this.llblAdd.TabIndex = 1;
			this.llblAdd.TabStop = true;
			this.llblAdd.Text = "Add";
			this.llblAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblAdd_LinkClicked);
			// 
			// llblRemove
			// 
			this.llblRemove.Location = new System.Drawing.Point(64, 264);
			this.llblRemove.Name = "llblRemove";
			this.llblRemove.Size = new System.Drawing.Size(64, 16);
			this.llblRemove.TabIndex = 2;
			this.llblRemove.TabStop = true;
			this.llblRemove.Text = "Remove";
			this.llblRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblRemove_LinkClicked);
			// 
			// gbConfiguration
			// 
			this.gbConfiguration.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.pgConfig});
			this.gbConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbConfiguration.Location = new System.Drawing.Point(216, 64);
			this.gbConfiguration.Name = "gbConfiguration";
			this.gbConfiguration.Size = new System.Drawing.Size(336, 288);
			this.gbConfiguration.TabIndex = 2;
			this.gbConfiguration.TabStop = false;
			this.gbConfiguration.Text = "Configuration";
			// 
			// pgConfig
			// 
			this.pgConfig.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgConfig.CommandsVisibleIfAvailable = true;
			this.pgConfig.LargeButtons = false;
			this.pgConfig.LineColor = System.Drawing.SystemColors.ControlLight;
			this.pgConfig.Location = new System.Drawing.Point(8, 20);
			this.pgConfig.Name = "pgConfig";
			this.pgConfig.Size = new System.Drawing.Size(320, 260);
			this.pgConfig.TabIndex = 0;
			this.pgConfig.Text = "PropertyGrid";
			this.pgConfig.ToolbarVisible = false;
			this.pgConfig.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgConfig.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgConfig.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgConfig_PropertyValueChanged);
			// 
			// cmdRetrieve
			// 
			this.cmdRetrieve.Enabled = false;
			this.cmdRetrieve.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdRetrieve.Location = new System.Drawing.Point(240, 360);
			this.cmdRetrieve.Name = "cmdRetrieve";
			this.cmdRetrieve.Size = new System.Drawing.Size(72, 24);
			this.cmdRetrieve.TabIndex = 3;
			this.cmdRetrieve.Text = "&Retrieve";
			this.cmdRetrieve.Click += new System.EventHandler(this.cmdRetrieve_Click);
			// 
			// cmdNext
			// 
			this.cmdNext.Enabled = false;
			this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdNext.Location = new System.Drawing.Point(320, 360);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(72, 24);
			this.cmdNext.TabIndex = 4;
			this.cmdNext.Text = "&Publish";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(400, 360);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Close";
			// 
			// cmdHelp
			// 
			this.cmdHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdHelp.Location = new System.Drawing.Point(480, 360);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(72, 24);
			this.cmdHelp.TabIndex = 6;
			this.cmdHelp.Text = "&Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// fFTPPublisher
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(560, 392);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdHelp,
																		  this.cmdCancel,
																		  this.cmdNext,
																		  this.cmdRetrieve,
																		  this.gbConfiguration,
																		  this.gbServers,
																		  this.panBG});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fFTPPublisher";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FTP Publisher";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fFTPPublisher_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fFTPPublisher_Closing);
			this.Load += new System.EventHandler(this.fFTPPublisher_Load);
			this.panBG.ResumeLayout(false);
			this.gbServers.ResumeLayout(false);
			this.gbConfiguration.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
