/*
 * Runs the About dialog. On load it writes the product title and the version from
 * Application.ProductVersion into the title label. Each link label and the support button open a
 * fixed web page through fMain.LaunchURL, and OK closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	public partial class fAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblTitleandVersion;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblLegalWarning;
		private System.Windows.Forms.Button cmdTechSupport;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.GroupBox gpSpecs;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel llblAtom;
		private System.Windows.Forms.LinkLabel llblRSS2;
		private System.Windows.Forms.LinkLabel llblRSS1;
		private System.Windows.Forms.LinkLabel llblOPML;
		private System.Windows.Forms.PictureBox pictureBox4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;



		/// <summary>
		/// The Load handler writes to lblTitleandVersion, so it relies on the controls being set up
		/// here first.
		/// </summary>
		public fAbout()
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
			// Only the explicit-dispose path releases the components container; when disposing is
			// false, managed objects are left alone and only the base class runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void fAbout_Load(object sender, System.EventArgs e)
		{
			// The version is read at run time, so the label follows the assembly's version info
			// with no edit needed here.
			this.lblTitleandVersion.Text="Pririlia Developments® Syndication Studio 2004 ("+Application.ProductVersion+")";
		}

		private void llblAtom_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
  		// Each link handler ignores which part of the label was clicked and opens one fixed page.
  		fMain.LaunchURL("http://www.atom-spec.example/drafts/atom-format-02.html");
		}

		private void llblRSS2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
  		fMain.LaunchURL("http://blogs.law.harvard.edu/tech/rss");
		}

		private void llblRSS1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
  		fMain.LaunchURL("http://web.resource.org/rss/1.0/spec");
		}

		private void llblOPML_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
  		fMain.LaunchURL("http://opml.scripting.com/spec");
		}

		private void cmdTechSupport_Click(object sender, System.EventArgs e)
		{
  		fMain.LaunchURL("http://www.galtalor.com/support");
		}
  }
}
