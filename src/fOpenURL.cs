/*
 * A small fixed-size dialog asks for a URL in an editable combo box and keeps
 * fMain.settings.OpenURLMRI as a most-recent list. On load that list fills the combo. On closing
 * the list is rebuilt with the entered text first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syndication_Studio
{
	public class fOpenURL : System.Windows.Forms.Form
	{
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOpen;
    /// <summary>
    /// Public so the caller can read Text after ShowDialog returns OK, which the Open button sets.
    /// </summary>
    public System.Windows.Forms.ComboBox cmbURL;
    private System.Windows.Forms.Label lblOpen;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fOpenURL()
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fOpenURL));
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdOpen = new System.Windows.Forms.Button();
      this.cmbURL = new System.Windows.Forms.ComboBox();
      this.lblOpen = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // cmdCancel
      // 
      this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmdCancel.Location = new System.Drawing.Point(336, 40);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(64, 24);
      this.cmdCancel.TabIndex = 0;
      this.cmdCancel.Text = "&Cancel";
      // 
      // cmdOpen
      // 
      this.cmdOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cmdOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cmdOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cmdOpen.Location = new System.Drawing.Point(264, 40);
      this.cmdOpen.Name = "cmdOpen";
      this.cmdOpen.Size = new System.Drawing.Size(64, 24);
      this.cmdOpen.TabIndex = 1;
      this.cmdOpen.Text = "&Open";
      // 
      // cmbURL
      // 
      this.cmbURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbURL.Location = new System.Drawing.Point(56, 8);
      this.cmbURL.Name = "cmbURL";
      this.cmbURL.Size = new System.Drawing.Size(344, 21);
      this.cmbURL.TabIndex = 0;
      // 
      // lblOpen
      // 
      this.lblOpen.Location = new System.Drawing.Point(8, 8);
      this.lblOpen.Name = "lblOpen";
      this.lblOpen.Size = new System.Drawing.Size(48, 21);
      this.lblOpen.TabIndex = 3;
      this.lblOpen.Text = "Open:";
      this.lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // fOpenURL
      // 
      this.AcceptButton = this.cmdOpen;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.CancelButton = this.cmdCancel;
      this.ClientSize = new System.Drawing.Size(410, 72);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.lblOpen,
                                                                  this.cmbURL,
                                                                  this.cmdOpen,
                                                                  this.cmdCancel});
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "fOpenURL";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Open from URL";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.fOpenURL_Closing);
      this.Load += new System.EventHandler(this.fOpenURL_Load);
      this.ResumeLayout(false);

    }
		#endregion

    private void fOpenURL_Load(object sender, System.EventArgs e)
    {
      foreach(string item in fMain.settings.OpenURLMRI)
      {
        cmbURL.Items.Add(item);
      }
      if (cmbURL.Items.Count > 0) cmbURL.SelectedIndex = 0;
      // Selecting all the text lets typing replace the preselected recent URL at once.
      cmbURL.Select(0, cmbURL.Text.Length);
      cmbURL.Focus();
    }

    /// <summary>
    /// Runs on every close, including Cancel, so even a cancelled entry moves to the front of the
    /// list.
    /// </summary>
    private void fOpenURL_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      fMain.settings.OpenURLMRI.Clear();
      if (cmbURL.Text != "" && cmbURL.Text != null) fMain.settings.OpenURLMRI.Add(cmbURL.Text);
      foreach(object item in cmbURL.Items)
      {
        // Entries matching the typed text are skipped so it isn't listed twice. Count is checked
        // after each add, so the list holds at most 30 entries.
        if (item.ToString() != cmbURL.Text) fMain.settings.OpenURLMRI.Add(item);
        if (fMain.settings.OpenURLMRI.Count == 30) break;
      }
    }
	}
}
