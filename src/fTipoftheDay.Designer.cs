namespace Syndication_Studio {
	public partial class fTipoftheDay {
		private void InitializeComponent() {
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblSubHeader = new System.Windows.Forms.Label();
			this.pbHeaderGraphic = new System.Windows.Forms.PictureBox();
			this.pbHeader = new System.Windows.Forms.PictureBox();
			this.pbHeaderBar = new System.Windows.Forms.PictureBox();
			this.pbMargin = new System.Windows.Forms.PictureBox();
			this.html = new AxDHTMLEDLib.AxDHTMLEdit();
			this.chkStartup = new System.Windows.Forms.CheckBox();
			this.cmdBack = new System.Windows.Forms.Button();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.html)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.SystemColors.Window;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHeader.Location = new System.Drawing.Point(12, 8);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(360, 22);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Tip of the Day";
			// 
			// lblSubHeader
			// 
			this.lblSubHeader.BackColor = System.Drawing.SystemColors.Window;
			this.lblSubHeader.Location = new System.Drawing.Point(14, 32);
			this.lblSubHeader.Name = "lblSubHeader";
			this.lblSubHeader.Size = new System.Drawing.Size(358, 16);
			this.lblSubHeader.TabIndex = 1;
			this.lblSubHeader.Text = "Did you know...";
			// 
			// pbHeaderGraphic
			// 
			this.pbHeaderGraphic.BackColor = System.Drawing.SystemColors.Window;
			this.pbHeaderGraphic.Location = new System.Drawing.Point(384, 8);
			this.pbHeaderGraphic.Name = "pbHeaderGraphic";
			this.pbHeaderGraphic.Size = new System.Drawing.Size(40, 40);
			this.pbHeaderGraphic.TabIndex = 2;
			this.pbHeaderGraphic.TabStop = false;
			// 
			// pbHeader
			// 
			this.pbHeader.BackColor = System.Drawing.SystemColors.Window;
			this.pbHeader.Location = new System.Drawing.Point(0, 0);
			this.pbHeader.Name = "pbHeader";
			this.pbHeader.Size = new System.Drawing.Size(440, 56);
			this.pbHeader.TabIndex = 3;
			this.pbHeader.TabStop = false;
			// 
			// pbHeaderBar
			// 
			this.pbHeaderBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pbHeaderBar.Location = new System.Drawing.Point(0, 56);
			this.pbHeaderBar.Name = "pbHeaderBar";
			this.pbHeaderBar.Size = new System.Drawing.Size(440, 2);
			this.pbHeaderBar.TabIndex = 4;
			this.pbHeaderBar.TabStop = false;
			// 
			// pbMargin
			// 
			this.pbMargin.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pbMargin.Location = new System.Drawing.Point(0, 58);
			this.pbMargin.Name = "pbMargin";
			this.pbMargin.Size = new System.Drawing.Size(32, 238);
			this.pbMargin.TabIndex = 5;
			this.pbMargin.TabStop = false;
			// 
			// html
			// 
			this.html.ContainingControl = this;
			this.html.Enabled = true;
			this.html.Location = new System.Drawing.Point(44, 68);
			this.html.Name = "html";
			this.html.Size = new System.Drawing.Size(384, 184);
			this.html.TabIndex = 6;
			// 
			// chkStartup
			// 
			this.chkStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkStartup.Location = new System.Drawing.Point(44, 266);
			this.chkStartup.Name = "chkStartup";
			this.chkStartup.Size = new System.Drawing.Size(144, 20);
			this.chkStartup.TabIndex = 7;
			this.chkStartup.Text = "&Show tips at startup";
			this.chkStartup.CheckedChanged += new System.EventHandler(this.chkStartup_CheckedChanged);
			// 
			// cmdBack
			// 
			this.cmdBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdBack.Location = new System.Drawing.Point(196, 264);
			this.cmdBack.Name = "cmdBack";
			this.cmdBack.Size = new System.Drawing.Size(72, 24);
			this.cmdBack.TabIndex = 8;
			this.cmdBack.Text = "< &Back";
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			// 
			// cmdNext
			// 
			this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdNext.Location = new System.Drawing.Point(276, 264);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(72, 24);
			this.cmdNext.TabIndex = 9;
			this.cmdNext.Text = "&Next >";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdExit
			// 
			this.cmdExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdExit.Location = new System.Drawing.Point(356, 264);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(72, 24);
			this.cmdExit.TabIndex = 10;
			this.cmdExit.Text = "&Close";
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// fTipoftheDay
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdExit;
			this.ClientSize = new System.Drawing.Size(440, 296);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdExit,
																		  this.cmdNext,
																		  this.cmdBack,
																		  this.chkStartup,
																		  this.html,
																		  this.pbMargin,
																		  this.pbHeaderBar,
																		  this.pbHeaderGraphic,
																		  this.lblSubHeader,
																		  this.lblHeader,
																		  this.pbHeader});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fTipoftheDay";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tip of the Day";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fTipoftheDay_Closing);
			((System.ComponentModel.ISupportInitialize)(this.html)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
