/*
 * A dialog form that holds option radio buttons in two group boxes. The radio buttons are public
 * fields, so code holding the form can read which one is checked after it closes, while the
 * labels, buttons, panel and picture stay private.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	public partial class fNewDocument : System.Windows.Forms.Form
	{
    private System.Windows.Forms.Button cmdNext;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Panel panBG;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox gbSolutions;
    public System.Windows.Forms.RadioButton opSolution;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox gbSyndication;
    public System.Windows.Forms.RadioButton opAtom;
    public System.Windows.Forms.RadioButton opRSS1;
    public System.Windows.Forms.RadioButton opRSS2;
    public System.Windows.Forms.RadioButton opOPML;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fNewDocument()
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
			// disposing is true only for an explicit Dispose call. The designer container is
			// released then and not during finalization, while base.Dispose runs either way.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
  }
}
