namespace Syndication_Studio
{
	public partial class fNewDocument
	{
		private void InitializeComponent()
		{
			this.panBG = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.opSolution = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.gbSolutions = new System.Windows.Forms.GroupBox();
			this.opAtom = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.opRSS1 = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.opRSS2 = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.opOPML = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.gbSyndication = new System.Windows.Forms.GroupBox();
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.panBG.SuspendLayout();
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
			this.panBG.Size = new System.Drawing.Size(440, 56);
			this.panBG.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(384, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(352, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Choose the type of document to create, then click Next.";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "New Document";
			// The option buttons sit on the form, over the two group boxes, so that all five
			// make one group and only one of them can be checked.
			// 
			// opSolution
			// 
			this.opSolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opSolution.Location = new System.Drawing.Point(20, 84);
			this.opSolution.Name = "opSolution";
			this.opSolution.Size = new System.Drawing.Size(400, 18);
			this.opSolution.TabIndex = 1;
			this.opSolution.Text = "&Solution";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(38, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(386, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Several channels, published together as RSS 1.0, RSS 2.0, Atom and OPML.";
			// 
			// gbSolutions
			// 
			this.gbSolutions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbSolutions.Location = new System.Drawing.Point(8, 64);
			this.gbSolutions.Name = "gbSolutions";
			this.gbSolutions.Size = new System.Drawing.Size(424, 68);
			this.gbSolutions.TabIndex = 12;
			this.gbSolutions.TabStop = false;
			this.gbSolutions.Text = "Solutions";
			// 
			// opAtom
			// 
			this.opAtom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opAtom.Location = new System.Drawing.Point(20, 160);
			this.opAtom.Name = "opAtom";
			this.opAtom.Size = new System.Drawing.Size(400, 18);
			this.opAtom.TabIndex = 2;
			this.opAtom.Text = "&Atom 0.3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(38, 178);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(386, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "An Atom 0.3 feed of entries with titles, authors and rich content.";
			// 
			// opRSS1
			// 
			this.opRSS1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opRSS1.Location = new System.Drawing.Point(20, 198);
			this.opRSS1.Name = "opRSS1";
			this.opRSS1.Size = new System.Drawing.Size(400, 18);
			this.opRSS1.TabIndex = 3;
			this.opRSS1.Text = "RSS &1.0";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(38, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(386, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "An RSS 1.0 (RDF Site Summary) channel.";
			// 
			// opRSS2
			// 
			this.opRSS2.Checked = true;
			this.opRSS2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opRSS2.Location = new System.Drawing.Point(20, 236);
			this.opRSS2.Name = "opRSS2";
			this.opRSS2.Size = new System.Drawing.Size(400, 18);
			this.opRSS2.TabIndex = 4;
			this.opRSS2.TabStop = true;
			this.opRSS2.Text = "RSS &2.0";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(38, 254);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(386, 16);
			this.label6.TabIndex = 15;
			this.label6.Text = "An RSS 2.0 channel, the format most feed readers expect.";
			// 
			// opOPML
			// 
			this.opOPML.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opOPML.Location = new System.Drawing.Point(20, 274);
			this.opOPML.Name = "opOPML";
			this.opOPML.Size = new System.Drawing.Size(400, 18);
			this.opOPML.TabIndex = 5;
			this.opOPML.Text = "&OPML";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(38, 292);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(386, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "An OPML outline, such as a directory or a list of subscriptions.";
			// 
			// gbSyndication
			// 
			this.gbSyndication.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbSyndication.Location = new System.Drawing.Point(8, 140);
			this.gbSyndication.Name = "gbSyndication";
			this.gbSyndication.Size = new System.Drawing.Size(424, 176);
			this.gbSyndication.TabIndex = 17;
			this.gbSyndication.TabStop = false;
			this.gbSyndication.Text = "Syndication Documents";
			// 
			// cmdNext
			// 
			this.cmdNext.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdNext.Location = new System.Drawing.Point(280, 324);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(72, 24);
			this.cmdNext.TabIndex = 6;
			this.cmdNext.Text = "&Next >";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(360, 324);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "&Cancel";
			// 
			// fNewDocument
			// 
			this.AcceptButton = this.cmdNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(440, 356);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdNext,
																		  this.label7,
																		  this.opOPML,
																		  this.label6,
																		  this.opRSS2,
																		  this.label5,
																		  this.opRSS1,
																		  this.label4,
																		  this.opAtom,
																		  this.label2,
																		  this.opSolution,
																		  this.gbSyndication,
																		  this.gbSolutions,
																		  this.panBG});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fNewDocument";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Document";
			this.panBG.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
