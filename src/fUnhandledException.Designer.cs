namespace Syndication_Studio {
	public partial class fUnhandledException {
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cmdContinue = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdExit = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtDebugInfo = new System.Windows.Forms.TextBox();
			this.cmdCopy = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Window;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "An unexpected error has occurred";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Window;
			this.label2.Location = new System.Drawing.Point(24, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(444, 28);
			this.label2.TabIndex = 1;
			this.label2.Text = "Syndication Studio has run into a problem it could not handle. You can go on work" +
				"ing or exit the program.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(480, 56);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label4,
																					this.cmdExit,
																					this.label3,
																					this.cmdContinue});
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 64);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(464, 100);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "What do you want to do?";
			// 
			// cmdContinue
			// 
			this.cmdContinue.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.cmdContinue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdContinue.Location = new System.Drawing.Point(12, 22);
			this.cmdContinue.Name = "cmdContinue";
			this.cmdContinue.Size = new System.Drawing.Size(80, 24);
			this.cmdContinue.TabIndex = 0;
			this.cmdContinue.Text = "&Continue";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(100, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(352, 30);
			this.label3.TabIndex = 1;
			this.label3.Text = "Ignore the error and go on working. The program may be unstable, so save your wor" +
				"k soon.";
			// 
			// cmdExit
			// 
			this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.cmdExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdExit.Location = new System.Drawing.Point(12, 60);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(80, 24);
			this.cmdExit.TabIndex = 2;
			this.cmdExit.Text = "E&xit";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(100, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(352, 30);
			this.label4.TabIndex = 3;
			this.label4.Text = "Close Syndication Studio now. Changes that have not been saved will be lost.";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 172);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(464, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Debugging information (include it when you report this problem):";
			// 
			// txtDebugInfo
			// 
			this.txtDebugInfo.BackColor = System.Drawing.SystemColors.Window;
			this.txtDebugInfo.Location = new System.Drawing.Point(8, 192);
			this.txtDebugInfo.Multiline = true;
			this.txtDebugInfo.Name = "txtDebugInfo";
			this.txtDebugInfo.ReadOnly = true;
			this.txtDebugInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDebugInfo.Size = new System.Drawing.Size(464, 160);
			this.txtDebugInfo.TabIndex = 5;
			this.txtDebugInfo.Text = "";
			this.txtDebugInfo.WordWrap = false;
			// 
			// cmdCopy
			// 
			this.cmdCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCopy.Location = new System.Drawing.Point(400, 360);
			this.cmdCopy.Name = "cmdCopy";
			this.cmdCopy.Size = new System.Drawing.Size(72, 24);
			this.cmdCopy.TabIndex = 6;
			this.cmdCopy.Text = "&Copy";
			this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
			// 
			// fUnhandledException
			// 
			this.AcceptButton = this.cmdContinue;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdContinue;
			this.ClientSize = new System.Drawing.Size(480, 392);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCopy,
																		  this.txtDebugInfo,
																		  this.label5,
																		  this.groupBox1,
																		  this.label2,
																		  this.label1,
																		  this.pictureBox1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fUnhandledException";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Unexpected Error";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
