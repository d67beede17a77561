namespace Syndication_Studio
{
	public partial class fAbout
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.lblTitleandVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.gpSpecs = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.llblRSS1 = new System.Windows.Forms.LinkLabel();
			this.llblRSS2 = new System.Windows.Forms.LinkLabel();
			this.llblAtom = new System.Windows.Forms.LinkLabel();
			this.llblOPML = new System.Windows.Forms.LinkLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblLegalWarning = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.cmdTechSupport = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.gpSpecs.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(440, 56);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox2.Location = new System.Drawing.Point(0, 56);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(440, 2);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Location = new System.Drawing.Point(12, 68);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(48, 48);
			this.pictureBox4.TabIndex = 2;
			this.pictureBox4.TabStop = false;
			// 
			// lblTitleandVersion
			// 
			this.lblTitleandVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitleandVersion.Location = new System.Drawing.Point(68, 68);
			this.lblTitleandVersion.Name = "lblTitleandVersion";
			this.lblTitleandVersion.Size = new System.Drawing.Size(360, 32);
			this.lblTitleandVersion.TabIndex = 3;
			this.lblTitleandVersion.Text = "Syndication Studio";
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(68, 100);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(360, 16);
			this.lblCopyright.TabIndex = 4;
			this.lblCopyright.Text = "Copyright © 2004 Pririlia Developments. All rights reserved.";
			// 
			// gpSpecs
			// 
			this.gpSpecs.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.llblOPML,
																				  this.llblAtom,
																				  this.llblRSS2,
																				  this.llblRSS1,
																				  this.label1});
			this.gpSpecs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpSpecs.Location = new System.Drawing.Point(12, 128);
			this.gpSpecs.Name = "gpSpecs";
			this.gpSpecs.Size = new System.Drawing.Size(416, 92);
			this.gpSpecs.TabIndex = 5;
			this.gpSpecs.TabStop = false;
			this.gpSpecs.Text = "Specifications";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Read the specifications of the formats Syndication Studio edits:";
			// 
			// llblRSS1
			// 
			this.llblRSS1.Location = new System.Drawing.Point(24, 44);
			this.llblRSS1.Name = "llblRSS1";
			this.llblRSS1.Size = new System.Drawing.Size(180, 16);
			this.llblRSS1.TabIndex = 1;
			this.llblRSS1.TabStop = true;
			this.llblRSS1.Text = "RSS 1.0 Specification";
			this.llblRSS1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblRSS1_LinkClicked);
			// 
			// llblRSS2
			// 
			this.llblRSS2.Location = new System.Drawing.Point(212, 44);
			this.llblRSS2.Name = "llblRSS2";
			this.llblRSS2.Size = new System.Drawing.Size(180, 16);
			this.llblRSS2.TabIndex = 2;
			this.llblRSS2.TabStop = true;
			this.llblRSS2.Text = "RSS 2.0 Specification";
			this.llblRSS2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblRSS2_LinkClicked);
			// 
			// llblAtom
			// 
			this.llblAtom.Location = new System.Drawing.Point(24, 64);
			this.llblAtom.Name = "llblAtom";
			this.llblAtom.Size = new System.Drawing.Size(180, 16);
			this.llblAtom.TabIndex = 3;
			this.llblAtom.TabStop = true;
			this.llblAtom.Text = "Atom 0.3 Specification";
			this.llblAtom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblAtom_LinkClicked);
			// 
			// llblOPML
			// 
			this.llblOPML.Location = new System.Drawing.Point(212, 64);
			this.llblOPML.Name = "llblOPML";
			this.llblOPML.Size = new System.Drawing.Size(180, 16);
			this.llblOPML.TabIndex = 4;
			this.llblOPML.TabStop = true;
			this.llblOPML.Text = "OPML 1.0 Specification";
			this.llblOPML.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblOPML_LinkClicked);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblLegalWarning});
			this.panel1.Location = new System.Drawing.Point(12, 228);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(416, 72);
			this.panel1.TabIndex = 6;
			// 
			// lblLegalWarning
			// 
			this.lblLegalWarning.Location = new System.Drawing.Point(8, 8);
			this.lblLegalWarning.Name = "lblLegalWarning";
			this.lblLegalWarning.Size = new System.Drawing.Size(398, 54);
			this.lblLegalWarning.TabIndex = 0;
			this.lblLegalWarning.Text = "Warning: This computer program is protected by copyright law and international " +
				"treaties. Unauthorized reproduction or distribution of this program, or any portion " +
				"of it, may result in severe civil and criminal penalties.";
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBox3.Location = new System.Drawing.Point(12, 310);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(416, 1);
			this.pictureBox3.TabIndex = 7;
			this.pictureBox3.TabStop = false;
			// 
			// cmdTechSupport
			// 
			this.cmdTechSupport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdTechSupport.Location = new System.Drawing.Point(228, 320);
			this.cmdTechSupport.Name = "cmdTechSupport";
			this.cmdTechSupport.Size = new System.Drawing.Size(120, 24);
			this.cmdTechSupport.TabIndex = 8;
			this.cmdTechSupport.Text = "&Technical Support";
			this.cmdTechSupport.Click += new System.EventHandler(this.cmdTechSupport_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(356, 320);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// fAbout
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(440, 352);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdOK,
																		  this.cmdTechSupport,
																		  this.pictureBox3,
																		  this.panel1,
																		  this.gpSpecs,
																		  this.lblCopyright,
																		  this.lblTitleandVersion,
																		  this.pictureBox4,
																		  this.pictureBox2,
																		  this.pictureBox1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Syndication Studio";
			this.Load += new System.EventHandler(this.fAbout_Load);
			this.gpSpecs.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
