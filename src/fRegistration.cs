using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Asks for the registration name and code. Register stores them and closes with OK only when
	/// fMain.Registered() accepts them; Continue closes with Ignore so the trial check decides;
	/// Cancel closes with Cancel, which quits the program at startup.
	/// </summary>
	public class fRegistration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button cmdRegister;
		private System.Windows.Forms.Button cmdContinue;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fRegistration()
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
			this.label1 = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.cmdRegister = new System.Windows.Forms.Button();
			this.cmdContinue = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please enter the name and registration code you received when you purchased Syndication Studio, then click Register. Click Continue to go on evaluating it during the 14-day trial.";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 64);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(112, 21);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "&Name:";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(120, 64);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(272, 21);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(8, 96);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(112, 21);
			this.lblCode.TabIndex = 3;
			this.lblCode.Text = "Registration &Code:";
			this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(120, 96);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(272, 21);
			this.txtCode.TabIndex = 4;
			this.txtCode.Text = "";
			// 
			// cmdRegister
			// 
			this.cmdRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdRegister.Location = new System.Drawing.Point(184, 136);
			this.cmdRegister.Name = "cmdRegister";
			this.cmdRegister.Size = new System.Drawing.Size(64, 24);
			this.cmdRegister.TabIndex = 5;
			this.cmdRegister.Text = "&Register";
			this.cmdRegister.Click += new System.EventHandler(this.cmdRegister_Click);
			// 
			// cmdContinue
			// 
			this.cmdContinue.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.cmdContinue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdContinue.Location = new System.Drawing.Point(256, 136);
			this.cmdContinue.Name = "cmdContinue";
			this.cmdContinue.Size = new System.Drawing.Size(64, 24);
			this.cmdContinue.TabIndex = 6;
			this.cmdContinue.Text = "C&ontinue";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(328, 136);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "&Cancel";
			// 
			// fRegistration
			// 
			this.AcceptButton = this.cmdRegister;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(402, 170);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdContinue,
																		  this.cmdRegister,
																		  this.txtCode,
																		  this.lblCode,
																		  this.txtName,
																		  this.lblName,
																		  this.label1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fRegistration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Registration";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stores what was typed, then lets fMain.Registered() judge it. A refused code is reported,
		/// the name and code stored before are put back, and the dialog stays open, so the user can
		/// correct it, continue the trial or cancel.
		/// </summary>
		private void cmdRegister_Click(object sender, System.EventArgs e)
		{
			string oldName = fMain.GetRegName();
			string oldCode = fMain.GetRegCode();
			fMain.SetRegName(txtName.Text);
			fMain.SetRegCode(txtCode.Text);
			if(fMain.Registered())
			{
				MessageBox.Show("Thank you for registering Syndication Studio.","Registration Complete",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				fMain.SetRegName(oldName);
				fMain.SetRegCode(oldCode);
				MessageBox.Show("The registration code you entered is not valid for this name.\r\nPlease check the name and the code and try again, or click Continue to go on with the trial.","Invalid Registration Code",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				txtCode.Focus();
			}
		}
	}
}
