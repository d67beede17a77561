/*
 * Preferences dialog that lets the user edit the options in fMain.settings without touching them
 * until OK. On Load it builds a PropertyTable with one row per option, each row holding the
 * current setting as its value, and shows that table in the PropertyGrid. The grid edits only the
 * table. cmdOK_Click reads each row back by the same display name, casts it to the setting's type,
 * writes it into the settings, and then calls main.RefreshStyle. Cancel has no handler; its
 * DialogResult just closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Shows the user options of fMain.settings in a property grid, through a PropertyTable that
	/// holds copies of them. OK writes the copies back and re-applies the interface style;
	/// Cancel leaves the settings as they were.
	/// </summary>
	public class fPreferences : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PropertyGrid pgPreferences;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// The main window, set by the caller; its style is refreshed after OK.
		/// </summary>
		public fMain main;

		/// <summary>
		/// Rebuilt on every Load. Its row names are also the keys cmdOK_Click reads, so renaming an
		/// option means changing both places.
		/// </summary>
		private PropertyTable table;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fPreferences()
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
			this.pgPreferences = new System.Windows.Forms.PropertyGrid();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pgPreferences
			// 
			this.pgPreferences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pgPreferences.CommandsVisibleIfAvailable = true;
			this.pgPreferences.LargeButtons = false;
			this.pgPreferences.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.pgPreferences.Location = new System.Drawing.Point(8, 8);
			this.pgPreferences.Name = "pgPreferences";
			this.pgPreferences.Size = new System.Drawing.Size(384, 352);
			this.pgPreferences.TabIndex = 0;
			this.pgPreferences.Text = "PropertyGrid";
			this.pgPreferences.ToolbarVisible = false;
			this.pgPreferences.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgPreferences.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(256, 368);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(328, 368);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(64, 24);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "&Cancel";
			// 
			// fPreferences
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(400, 400);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.pgPreferences});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 250);
			this.Name = "fPreferences";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			this.Load += new System.EventHandler(this.fPreferences_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The table must exist before any Add call. The grid gets the table only after every row
		/// is present.
		/// </summary>
		private void fPreferences_Load(object sender, System.EventArgs e)
		{
			Settings s = fMain.settings;
			table = new PropertyTable();

			// The lettered prefixes make the PropertyGrid's alphabetical category sort show
			// Appearance, Behavior and FTP Publishing in that order. Only this row passes a
			// converter type, InterfaceStyleList; the others pass null and keep the converter for
			// their own type.
			Add("Interface Style", typeof(string), "A. Appearance", "This determines the look of the menus and toolbars.", "Visual Studio 2005", typeof(InterfaceStyleList), s.Style);
			Add("Foreground Color", typeof(Color), "A. Appearance", "This is the colour of the text in the property grids.", SystemColors.WindowText, null, s.EditForegroundColor);
			Add("Background Color", typeof(Color), "A. Appearance", "This is the background colour of the property grids.", SystemColors.Window, null, s.EditBackgroundColor);
			Add("Line Color", typeof(Color), "A. Appearance", "This is the colour of the lines and category bars in the property grids.", SystemColors.ControlLight, null, s.EditLineColor);
			Add("Help Color", typeof(Color), "A. Appearance", "This is the background colour of the help area below the property grids.", SystemColors.Control, null, s.EditHelpColor);
			Add("Help Text Color", typeof(Color), "A. Appearance", "This is the colour of the text in the help area below the property grids.", SystemColors.WindowText, null, s.EditHelpTextColor);

			Add("Maximize New Windows", typeof(bool), "B. Behavior", "Set to true to open every document window maximized.", true, null, s.AutoMaximize);
			Add("Insert Entries Ahead", typeof(bool), "B. Behavior", "Set to true to insert new entries ahead of the existing ones, or false to add them at the end.", true, null, s.InsertAhead);
			Add("Show Tips at Startup", typeof(bool), "B. Behavior", "Set to true to show the Tip of the Day when Syndication Studio starts.", true, null, s.ShowTips);
			Add("Show Validator Automatically", typeof(bool), "B. Behavior", "Set to true to run the Specification Validator when you save a document, and show it when it finds problems.", true, null, s.AutoShowValidator);
			Add("Dynamic Dates", typeof(bool), "B. Behavior", "Set to true to update the modified dates of a document automatically as you edit it.", true, null, s.DynamicDates);
			Add("Remind About Updates", typeof(bool), "B. Behavior", "Set to true to be asked to check for updates when the last check is more than 30 days ago.", true, null, s.RemindAboutUpdates);

			Add("Account Information", typeof(string), "C. FTP Publishing", "This is the account information some FTP servers ask for after the password.", "", null, s.FtpAccountInfo);
			Add("Allocate", typeof(bool), "C. FTP Publishing", "Set to true to have the FTP server allocate space before each file is sent.", false, null, s.FtpAllocate);
			Add("Block Size", typeof(int), "C. FTP Publishing", "This is the size, in bytes, of the blocks in which files are sent.", 8196, null, s.FtpBlockSize);
			Add("File Type", typeof(FTPFileType), "C. FTP Publishing", "This determines how files are sent: as ASCII text, as binary data or as EBCDIC text.", FTPFileType.ASCII, null, s.FtpFileType);
			Add("Timeout", typeof(int), "C. FTP Publishing", "This is the time, in milliseconds, to wait for the FTP server before giving up.", 30000, null, s.FtpTimeout);
			Add("Transfer Type", typeof(FTPTransferType), "C. FTP Publishing", "This determines whether the data connection is made by the server (Active) or by Syndication Studio (Passive).", FTPTransferType.Passive, null, s.FtpTransferType);

			fMain.FormatPropertyGrid(pgPreferences);
			// From here on, edits in the grid change the table's values, not the Settings object.
			pgPreferences.SelectedObject = table;
			// Mono scales the grid's inner list once more after laying it out, so it reaches past the
			// grid and hides the value buttons; a change of size lays it out again.
			pgPreferences.Height--;
			// The height ends where it started; the two assignments only force two relayouts.
			pgPreferences.Height++;
		}

		/// <summary>
		/// Adds the row's spec and then stores its starting value under the same name. The fifth
		/// argument becomes the spec's default, and the last argument is the current setting.
		/// </summary>
		private void Add(string name, Type type, string category, string description, object defaultValue, Type converterType, object value)
		{
			table.Properties.Add(new PropertySpec(name, type, category, description, defaultValue, converterType));
			table[name] = value;
		}

		/// <summary>
		/// Runs before the form closes, because cmdOK's DialogResult is OK. Each cast unboxes, so a
		/// row's value must still be exactly the type given to its spec. For example, "Block Size"
		/// must hold an int, or the cast throws InvalidCastException. A throw part-way leaves the
		/// earlier settings already written.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			Settings s = fMain.settings;

			s.Style = (string)table["Interface Style"];
			s.EditForegroundColor = (Color)table["Foreground Color"];
			s.EditBackgroundColor = (Color)table["Background Color"];
			s.EditLineColor = (Color)table["Line Color"];
			s.EditHelpColor = (Color)table["Help Color"];
			s.EditHelpTextColor = (Color)table["Help Text Color"];

			s.AutoMaximize = (bool)table["Maximize New Windows"];
			s.InsertAhead = (bool)table["Insert Entries Ahead"];
			s.ShowTips = (bool)table["Show Tips at Startup"];
			s.AutoShowValidator = (bool)table["Show Validator Automatically"];
			s.DynamicDates = (bool)table["Dynamic Dates"];
			s.RemindAboutUpdates = (bool)table["Remind About Updates"];

			s.FtpAccountInfo = (string)table["Account Information"];
			s.FtpAllocate = (bool)table["Allocate"];
			s.FtpBlockSize = (int)table["Block Size"];
			s.FtpFileType = (FTPFileType)table["File Type"];
			s.FtpTimeout = (int)table["Timeout"];
			s.FtpTransferType = (FTPTransferType)table["Transfer Type"];

			// Needs the caller to have set main; if main is null, this line throws after every
			// setting has been written.
			main.RefreshStyle();
		}
	}
}
