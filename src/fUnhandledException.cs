/*
 * Displays details of an exception in a read-only report dialog and lets the user copy them.
 * SetDebugInfo fills the text from the exception's message, source and stack trace, and the Copy
 * button places that text on the clipboard.
 */
namespace Syndication_Studio {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class fUnhandledException : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdContinue;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtDebugInfo;
		private System.Windows.Forms.Button cmdCopy;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.Container components = null;

		public fUnhandledException() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void cmdCopy_Click(object sender, System.EventArgs e) {
			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject(txtDebugInfo.Text, true);
		}

		public void SetDebugInfo(Exception e) {
			// Should be called before the form is shown; Source or StackTrace may be empty for an
			// exception that was never thrown.
			txtDebugInfo.Text = "Syndication Studio Debugging Information\r\n========================================\r\n\r\nError Message: " + e.Message + "\r\n\r\nError Source: " + e.Source + "\r\n\r\nStack Trace:\r\n" + e.StackTrace;
		}
	}
}
