/*
 * A modal editor for an Atom content construct: Load copies type, bytes and mode from content into
 * the controls, the mode list swaps the content box between editable text and a byte-count
 * placeholder, Load File replaces the bytes, and OK writes type, mode and bytes back. The private
 * data array carries the bytes between these handlers, and the box's ReadOnly flag records which
 * view is showing. Content must be set before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Edits the AtomContentConstruct in content in place: its MIME type, its mode and either its
	/// text or, in Base 64 mode, the bytes of a file loaded from disk. OK writes into the same
	/// object; Cancel leaves it as it was.
	/// </summary>
	public class fContentEditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblEntryCaption;
		private System.Windows.Forms.Label lblEntry;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.ComboBox cmbMode;
		private System.Windows.Forms.Label lblContent;
		private System.Windows.Forms.TextBox txtContent;
		private System.Windows.Forms.Button cmdLoadFile;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.OpenFileDialog ofdFile;

		/// <summary>
		/// The construct being edited; set by the caller before ShowDialog.
		/// </summary>
		public AtomContentConstruct content;
		/// <summary>
		/// The text of the entry the content belongs to, shown at the top.
		/// </summary>
		public string entryname;

		/// <summary>
		/// The bytes shown as a placeholder while the mode is Base 64.
		/// </summary>
		private byte[] data;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fContentEditorForm()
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
			this.lblEntryCaption = new System.Windows.Forms.Label();
			this.lblEntry = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.txtType = new System.Windows.Forms.TextBox();
			this.lblMode = new System.Windows.Forms.Label();
			this.cmbMode = new System.Windows.Forms.ComboBox();
			this.lblContent = new System.Windows.Forms.Label();
			this.txtContent = new System.Windows.Forms.TextBox();
			this.cmdLoadFile = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.ofdFile = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// lblEntryCaption
			// 
			this.lblEntryCaption.Location = new System.Drawing.Point(8, 8);
			this.lblEntryCaption.Name = "lblEntryCaption";
			this.lblEntryCaption.Size = new System.Drawing.Size(72, 21);
			this.lblEntryCaption.TabIndex = 0;
			this.lblEntryCaption.Text = "Entry:";
			this.lblEntryCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblEntry
			// 
			this.lblEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblEntry.Location = new System.Drawing.Point(80, 8);
			this.lblEntry.Name = "lblEntry";
			this.lblEntry.Size = new System.Drawing.Size(392, 21);
			this.lblEntry.TabIndex = 1;
			this.lblEntry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(8, 40);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(72, 21);
			this.lblType.TabIndex = 2;
			this.lblType.Text = "MIME &Type:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtType
			// 
			this.txtType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtType.Location = new System.Drawing.Point(80, 40);
			this.txtType.Name = "txtType";
			this.txtType.Size = new System.Drawing.Size(392, 21);
			this.txtType.TabIndex = 3;
			this.txtType.Text = "";
			// 
			// lblMode
			// 
			this.lblMode.Location = new System.Drawing.Point(8, 72);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(72, 21);
			this.lblMode.TabIndex = 4;
			this.lblMode.Text = "&Mode:";
			this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbMode
			// 
			this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMode.Items.AddRange(new object[] {
														 "No mode specified",
														 "XML",
														 "Escaped",
														 "Base 64"});
			this.cmbMode.Location = new System.Drawing.Point(80, 72);
			this.cmbMode.Name = "cmbMode";
			this.cmbMode.Size = new System.Drawing.Size(160, 21);
			this.cmbMode.TabIndex = 5;
			this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
			// 
			// lblContent
			// 
			this.lblContent.Location = new System.Drawing.Point(8, 104);
			this.lblContent.Name = "lblContent";
			this.lblContent.Size = new System.Drawing.Size(72, 21);
			this.lblContent.TabIndex = 6;
			this.lblContent.Text = "&Content:";
			this.lblContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtContent
			// 
			this.txtContent.AcceptsReturn = true;
			this.txtContent.AcceptsTab = true;
			this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtContent.Location = new System.Drawing.Point(80, 104);
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtContent.Size = new System.Drawing.Size(392, 200);
			this.txtContent.TabIndex = 7;
			this.txtContent.Text = "";
			this.txtContent.WordWrap = false;
			// 
			// cmdLoadFile
			// 
			this.cmdLoadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdLoadFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdLoadFile.Location = new System.Drawing.Point(80, 312);
			this.cmdLoadFile.Name = "cmdLoadFile";
			this.cmdLoadFile.Size = new System.Drawing.Size(88, 24);
			this.cmdLoadFile.TabIndex = 8;
			this.cmdLoadFile.Text = "&Load File...";
			this.cmdLoadFile.Click += new System.EventHandler(this.cmdLoadFile_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(336, 312);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 9;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(408, 312);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 10;
			this.cmdCancel.Text = "&Cancel";
			// 
			// ofdFile
			// 
			this.ofdFile.Filter = "All Files (*.*)|*.*";
			this.ofdFile.Title = "Load Content from File";
			// 
			// fContentEditorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(480, 344);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.cmdLoadFile,
																		  this.txtContent,
																		  this.lblContent,
																		  this.cmbMode,
																		  this.lblMode,
																		  this.txtType,
																		  this.lblType,
																		  this.lblEntry,
																		  this.lblEntryCaption});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 280);
			this.Name = "fContentEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Content Editor";
			this.Load += new System.EventHandler(this.fContentEditorForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void fContentEditorForm_Load(object sender, System.EventArgs e)
		{
			lblEntry.Text = entryname;
			txtType.Text = content.type;
			data = content.content;
			// Read-only here means "the box shows the placeholder, not the text", so selecting a
			// text mode below fills the box from data.
			txtContent.ReadOnly = true;
			// This is set last because it fires cmbMode_SelectedIndexChanged, which needs data and
			// ReadOnly already in place; if Mode names no list item, nothing is selected and the
			// box stays empty and read-only.
			cmbMode.SelectedItem = content.Mode;
		}

		/// <summary>
		/// Base 64 content is raw bytes and is not edited as text: the box shows a placeholder.
		/// Switching between Base 64 and a text mode carries the content over as UTF-8, as the
		/// converter does.
		/// </summary>
		private void cmbMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if((string)cmbMode.SelectedItem == "Base 64")
			{
				if(!txtContent.ReadOnly)
				{
					// Only text typed in a text mode is encoded, so the placeholder is never
					// turned into bytes; for example, "héllo" becomes 6 bytes and the box then
					// reads "(Encoded File Data; 6 bytes)".
					data = new UTF8Encoding().GetBytes(txtContent.Text);
				}
				ShowFileData();
			}
			else if(txtContent.ReadOnly)
			{
				txtContent.ReadOnly = false;
				txtContent.Text = new UTF8Encoding().GetString(data);
			}
		}

		private void ShowFileData()
		{
			txtContent.ReadOnly = true;
			txtContent.Text = "(Encoded File Data; " + data.Length + " bytes)";
		}

		private void cmdLoadFile_Click(object sender, System.EventArgs e)
		{
			if(ofdFile.ShowDialog(this) == DialogResult.OK)
			{
				data = File.ReadAllBytes(ofdFile.FileName);
				ShowFileData();
				// ShowFileData runs first so ReadOnly is already true when this selection fires
				// the change handler; otherwise the handler would replace the loaded bytes with
				// the encoded box text.
				cmbMode.SelectedItem = "Base 64";
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			content.type = txtType.Text;
			content.Mode = (string)cmbMode.SelectedItem;
			// The saved bytes come from data only when the mode field reads "base64" after Mode is
			// set; every other mode saves the box text as UTF-8.
			if(content.mode == "base64")
			{
				content.content = data;
			}
			else
			{
				content.content = new UTF8Encoding().GetBytes(txtContent.Text);
			}
		}
	}
}
