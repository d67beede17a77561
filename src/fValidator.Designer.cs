namespace Syndication_Studio
{
	public partial class fValidator
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panBG = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblDirections = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lvErrors = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ilErrors = new System.Windows.Forms.ImageList(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.chkDisplay = new System.Windows.Forms.CheckBox();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.panBG.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBG
			// 
			this.panBG.BackColor = System.Drawing.SystemColors.Window;
			this.panBG.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.pictureBox1,
																				this.lblDirections,
																				this.label1});
			this.panBG.Location = new System.Drawing.Point(0, 0);
			this.panBG.Name = "panBG";
			this.panBG.Size = new System.Drawing.Size(480, 56);
			this.panBG.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(424, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// lblDirections
			// 
			this.lblDirections.Location = new System.Drawing.Point(24, 26);
			this.lblDirections.Name = "lblDirections";
			this.lblDirections.Size = new System.Drawing.Size(392, 28);
			this.lblDirections.TabIndex = 1;
			this.lblDirections.Text = "The document was checked against the specification of its format.";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Specification Validator";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(464, 30);
			this.label2.TabIndex = 1;
			this.label2.Text = "Errors are shown in red: they break the specification. Warnings point out values " +
				"that some feed readers may not handle well.";
			// 
			// lvErrors
			// 
			this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1});
			this.lvErrors.FullRowSelect = true;
			this.lvErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvErrors.HideSelection = false;
			this.lvErrors.Location = new System.Drawing.Point(8, 98);
			this.lvErrors.MultiSelect = false;
			this.lvErrors.Name = "lvErrors";
			this.lvErrors.Size = new System.Drawing.Size(464, 200);
			this.lvErrors.SmallImageList = this.ilErrors;
			this.lvErrors.TabIndex = 2;
			this.lvErrors.View = System.Windows.Forms.View.Details;
			this.lvErrors.Enter += new System.EventHandler(this.lvErrors_Enter);
			this.lvErrors.Leave += new System.EventHandler(this.lvErrors_Leave);
			this.lvErrors.SelectedIndexChanged += new System.EventHandler(this.lvErrors_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Description";
			this.columnHeader1.Width = 440;
			// 
			// ilErrors
			// 
			this.ilErrors.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilErrors.ImageSize = new System.Drawing.Size(16, 16);
			this.ilErrors.TransparentColor = System.Drawing.Color.Transparent;
			for(int i = 0; i < 18; i++)
			{
				this.ilErrors.Images.Add(new System.Drawing.Bitmap(16, 16));
			}
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 304);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(464, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Select an item to highlight its node in the document tree.";
			// 
			// chkDisplay
			// 
			this.chkDisplay.Checked = true;
			this.chkDisplay.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDisplay.Location = new System.Drawing.Point(8, 324);
			this.chkDisplay.Name = "chkDisplay";
			this.chkDisplay.Size = new System.Drawing.Size(464, 18);
			this.chkDisplay.TabIndex = 4;
			this.chkDisplay.Text = "&Show this dialog when a document with problems is saved";
			this.chkDisplay.Visible = false;
			this.chkDisplay.CheckedChanged += new System.EventHandler(this.chkDisplay_CheckedChanged);
			// 
			// cmdNext
			// 
			this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdNext.Location = new System.Drawing.Point(240, 348);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(72, 24);
			this.cmdNext.TabIndex = 5;
			this.cmdNext.Text = "&Close";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Enabled = false;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(320, 348);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "&Cancel";
			// 
			// cmdHelp
			// 
			this.cmdHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdHelp.Location = new System.Drawing.Point(400, 348);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(72, 24);
			this.cmdHelp.TabIndex = 7;
			this.cmdHelp.Text = "&Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// fValidator
			// 
			this.AcceptButton = this.cmdNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(480, 380);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdHelp,
																		  this.cmdCancel,
																		  this.cmdNext,
																		  this.chkDisplay,
																		  this.label4,
																		  this.lvErrors,
																		  this.label2,
																		  this.panBG});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fValidator";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Specification Validator";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fValidator_Closing);
			this.Load += new System.EventHandler(this.fValidator_Load);
			this.panBG.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
