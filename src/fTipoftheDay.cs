/*
 * Shows a "tip of the day" dialog whose tips and position are stored in the shared fMain.settings.
 * Each tip is HTML placed inside a styled page and loaded into an HTML editor control; Next and
 * Back move through the tips and wrap at either end. The startup checkbox writes ShowTips back to
 * settings at once, and closing the dialog returns focus to the main window. SetupForm is meant to
 * be called before showing so that the checkbox and the first tip are filled in.
 */
namespace Syndication_Studio {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class fTipoftheDay : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox pbHeader;
		private System.Windows.Forms.PictureBox pbHeaderGraphic;
		private System.Windows.Forms.PictureBox pbMargin;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblSubHeader;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.CheckBox chkStartup;
		private AxDHTMLEDLib.AxDHTMLEdit html;
		private System.Windows.Forms.PictureBox pbHeaderBar;
		private System.Windows.Forms.Button cmdBack;

		private System.ComponentModel.Container components = null;

		public fTipoftheDay() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Moves forward one tip and wraps using modulo. For example, with 5 tips and CurrentTip 4,
		/// it becomes 5 and then 0.
		/// </summary>
		public void AdvanceTip() {
			if(fMain.settings.Tips.Count > 0) {
				fMain.settings.CurrentTip++;
				fMain.settings.CurrentTip = fMain.settings.CurrentTip % fMain.settings.Tips.Count;
				// The tip string is inserted into the body as-is, so it may hold markup; the title
				// colour follows the system ActiveCaption colour.
				html.DocumentHTML = "<html>\r\n<head>\r\n\t<style>\r\n\t<!--\r\n\t\tbody {\r\n\t\t\tfont-family: tahoma, verdana, helvetica, arial;\r\n\t\t\tfont-size: 10pt;\r\n\t\t}\r\n\t\tdiv.title {\r\n\t\t\tcolor: " + ColorTranslator.ToHtml(SystemColors.ActiveCaption) + ";\r\n\t\t\tfont-size: 11pt;\r\n\t\t\tfont-weight: bold;\r\n\t\t\tborder-bottom: 1px solid black;\r\n            padding-bottom: 2px;\r\n\t\t}\r\n\t\tdiv.body {\r\n\t\t\tmargin-top: 10px;\r\n\t\t\tmargin-left: 3px;\r\n\t\t}\r\n\t\tol {\r\n\t\t\tmargin-top: 10px;\r\n\t\t}\r\n\t\ta:link {\r\n\t\t\tcolor: #0000ff;\r\n\t\t}\r\n\t\ta:visited {\r\n\t\t\tcolor: #0000ff;\r\n\t\t}\r\n\t\ta:active {\r\n\t\t\tcolor: #ff0000;\r\n\t\t}\r\n\t\ta:hover {\r\n\t\t\tcolor: #0080ff;\r\n\t\t}\r\n\t-->\r\n\t</style>\r\n</head>\r\n<body leftmargin=3 rightmargin=3 topmargin=3 bottommargin=3>\r\n" + fMain.settings.Tips[fMain.settings.CurrentTip] + "\r\n</body>\r\n</html>";
			} else {
				// With no tips, CurrentTip is left unchanged and an error page is shown.
				html.DocumentHTML = "<html>\r\n<head>\r\n\t<style>\r\n\t<!--\r\n\t\tbody {\r\n\t\t\tfont-family: tahoma, verdana, helvetica, arial;\r\n\t\t\tfont-size: 10pt;\r\n\t\t}\r\n\t-->\r\n\t</style>\r\n</head>\r\n<body leftmargin=3 rightmargin=3 topmargin=3 bottommargin=3>\r\n<font color=red><strong>Error</strong></font><br />\r\nThe Tips of the Day are missing; none could be found in settings.\r\n</body>\r\n</html>";
			}
		}

		/// <summary>
		/// Steps back two and lets AdvanceTip step forward one, for a net move of one back. For
		/// example, with 5 tips and CurrentTip 0: 0 minus 2 is -2, plus 5 is 3, and AdvanceTip then
		/// shows tip 4.
		/// </summary>
		public void DeAdvanceTip() {
			fMain.settings.CurrentTip -= 2;
			if(fMain.settings.CurrentTip < 0) {
				fMain.settings.CurrentTip += fMain.settings.Tips.Count;
			}
			AdvanceTip();
		}

		private void cmdNext_Click(object sender, System.EventArgs e) {
			AdvanceTip();
		}

		public void SetupForm() {
			chkStartup.Checked = fMain.settings.ShowTips;
			// Because AdvanceTip increments first, the tip shown on opening is the one after the
			// stored CurrentTip.
			AdvanceTip();
		}

		private void chkStartup_CheckedChanged(object sender, System.EventArgs e) {
			fMain.settings.ShowTips = chkStartup.Checked;
		}

		private void cmdBack_Click(object sender, System.EventArgs e) {
			DeAdvanceTip();
		}

		private void cmdExit_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void fTipoftheDay_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			fMain.wnd.Focus();
		}
	}
}
