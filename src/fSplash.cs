namespace Syndication_Studio {
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class fSplash : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Stays null unless designer code assigns it, hence the null check in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fSplash() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Main refreshes the splash before any message loop runs; under Mono a new window paints
		/// only once its first expose is handled, so that is handled here.
		/// </summary>
		public override void Refresh() {
			base.Refresh();
			Application.DoEvents();
		}
	}
}
