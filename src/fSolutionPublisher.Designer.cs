namespace Syndication_Studio {
	public partial class fSolutionPublisher {
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.panBG = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.gbErrors = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lvErrors = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ilErrors = new System.Windows.Forms.ImageList(this.components);
			this.label4 = new System.Windows.Forms.Label();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.panBG.SuspendLayout();
			this.gbErrors.SuspendLayout();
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
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "The solution was checked before publishing. Review what was found below.";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(400, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Solution Publisher";
			// 
			// gbErrors
			// 
			this.gbErrors.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.label4,
																				   this.lvErrors,
																				   this.label2});
			this.gbErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbErrors.Location = new System.Drawing.Point(8, 64);
			this.gbErrors.Name = "gbErrors";
			this.gbErrors.Size = new System.Drawing.Size(464, 272);
			this.gbErrors.TabIndex = 1;
			this.gbErrors.TabStop = false;
			this.gbErrors.Text = "Errors and Warnings";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(440, 30);
			this.label2.TabIndex = 0;
			this.label2.Text = "Errors are shown in red and must be corrected before the solution can be publish" +
				"ed. Warnings can be ignored.";
			// 
			// lvErrors
			// 
			this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1});
			this.lvErrors.FullRowSelect = true;
			this.lvErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvErrors.HideSelection = false;
			this.lvErrors.Location = new System.Drawing.Point(12, 54);
			this.lvErrors.MultiSelect = false;
			this.lvErrors.Name = "lvErrors";
			this.lvErrors.Size = new System.Drawing.Size(440, 186);
			this.lvErrors.SmallImageList = this.ilErrors;
			this.lvErrors.TabIndex = 1;
			this.lvErrors.View = System.Windows.Forms.View.Details;
			this.lvErrors.Enter += new System.EventHandler(this.lvErrors_Enter);
			this.lvErrors.Leave += new System.EventHandler(this.lvErrors_Leave);
			this.lvErrors.SelectedIndexChanged += new System.EventHandler(this.lvErrors_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Description";
			this.columnHeader1.Width = 416;
			// 
			// ilErrors
			// 
			this.ilErrors.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilErrors.ImageSize = new System.Drawing.Size(16, 16);
			this.ilErrors.TransparentColor = System.Drawing.Color.Transparent;
			for(int i = 0; i < 7; i++) {
				this.ilErrors.Images.Add(new System.Drawing.Bitmap(16, 16));
			}
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 246);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(440, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Select an item to highlight its node in the solution tree.";
			// 
			// cmdNext
			// 
			this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdNext.Location = new System.Drawing.Point(240, 344);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(72, 24);
			this.cmdNext.TabIndex = 2;
			this.cmdNext.Text = "&Publish";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(320, 344);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "&Cancel";
			// 
			// cmdHelp
			// 
			this.cmdHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdHelp.Location = new System.Drawing.Point(400, 344);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(72, 24);
			this.cmdHelp.TabIndex = 4;
			this.cmdHelp.Text = "&Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// fSolutionPublisher
			// 
			this.AcceptButton = this.cmdNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(480, 376);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdHelp,
																		  this.cmdCancel,
																		  this.cmdNext,
																		  this.gbErrors,
																		  this.panBG});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fSolutionPublisher";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Solution Publisher";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fSolutionPublisher_Closing);
			this.Load += new System.EventHandler(this.fSolutionPublisher_Load);
			this.panBG.ResumeLayout(false);
			this.gbErrors.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
