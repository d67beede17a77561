/*
 * A fixed dialog that offers Atom, RSS 1 and RSS 2 as conversion targets through three public
 * option buttons in one group box, so checking one clears the others. There is no OK handler: OK
 * and Cancel close the form only through their DialogResult, and the caller then reads which of
 * opAtom, opRSS1 and opRSS2 is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Asks which format the active document should be converted to. The caller disables the
	/// option of the document's own format and reads the checked option after OK.
	/// </summary>
	public class fConversionWizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel panBG;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbFormat;
		/// <summary>
		/// These option buttons are public, so the caller can enable them and read which target
		/// format is chosen.
		/// </summary>
		public System.Windows.Forms.RadioButton opAtom;
		public System.Windows.Forms.RadioButton opRSS1;
		public System.Windows.Forms.RadioButton opRSS2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fConversionWizard()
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
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.panBG = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.gbFormat = new System.Windows.Forms.GroupBox();
			this.opRSS2 = new System.Windows.Forms.RadioButton();
			this.opRSS1 = new System.Windows.Forms.RadioButton();
			this.opAtom = new System.Windows.Forms.RadioButton();
			this.panBG.SuspendLayout();
			this.gbFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(248, 192);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "&OK";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(320, 192);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "&Cancel";
			// 
			// panBG
			// 
			this.panBG.BackColor = System.Drawing.Color.White;
			this.panBG.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.label2,
																				this.label1});
			this.panBG.Location = new System.Drawing.Point(0, 0);
			this.panBG.Name = "panBG";
			this.panBG.Size = new System.Drawing.Size(392, 64);
			this.panBG.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(368, 32);
			this.label2.TabIndex = 1;
			this.label2.Text = "The active document will be copied into a new document of the format you choose below.";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Conversion Wizard";
			// 
			// gbFormat
			// 
			this.gbFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.opRSS2,
																				   this.opRSS1,
																				   this.opAtom});
			this.gbFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbFormat.Location = new System.Drawing.Point(8, 72);
			this.gbFormat.Name = "gbFormat";
			this.gbFormat.Size = new System.Drawing.Size(376, 112);
			this.gbFormat.TabIndex = 1;
			this.gbFormat.TabStop = false;
			this.gbFormat.Text = "Convert To";
			// 
			// opRSS2
			// 
			this.opRSS2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opRSS2.Location = new System.Drawing.Point(16, 80);
			this.opRSS2.Name = "opRSS2";
			this.opRSS2.Size = new System.Drawing.Size(344, 20);
			this.opRSS2.TabIndex = 2;
			this.opRSS2.Text = "RSS &2";
			// 
			// opRSS1
			// 
			this.opRSS1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opRSS1.Location = new System.Drawing.Point(16, 52);
			this.opRSS1.Name = "opRSS1";
			this.opRSS1.Size = new System.Drawing.Size(344, 20);
			this.opRSS1.TabIndex = 1;
			this.opRSS1.Text = "RSS &1";
			// 
			// opAtom
			// 
			this.opAtom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.opAtom.Location = new System.Drawing.Point(16, 24);
			this.opAtom.Name = "opAtom";
			this.opAtom.Size = new System.Drawing.Size(344, 20);
			this.opAtom.TabIndex = 0;
			this.opAtom.Text = "&Atom";
			// 
			// fConversionWizard
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(392, 224);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbFormat,
																		  this.panBG,
																		  this.cmdCancel,
																		  this.cmdOK});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fConversionWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Conversion Wizard";
			this.Load += new System.EventHandler(this.fConversionWizard_Load);
			this.panBG.ResumeLayout(false);
			this.gbFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void fConversionWizard_Load(object sender, System.EventArgs e)
		{
			// The caller disables the document's own format, so start on the first format still
			// offered; OK then always has a target.
			if(opAtom.Enabled)
			{
				opAtom.Checked = true;
			}
			else if(opRSS1.Enabled)
			{
				opRSS1.Checked = true;
			}
			else
			{
				// Reached when both Atom and RSS 1 are disabled; RSS 2 is checked even if it is
				// disabled too, so one option is checked on every path.
				opRSS2.Checked = true;
			}
		}
	}
}
