using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syndication_Studio
{
	/// <summary>
	/// Modeless progress window for work that runs on the UI thread: SetupTask names the task and
	/// sets the number of steps, then each Action call shows the step and advances the bar by one.
	/// </summary>
	public class fProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbTask;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblTask;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.GroupBox gbTaskProgress;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.ProgressBar pbProgress;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public fProgress()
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
			this.gbTask = new System.Windows.Forms.GroupBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTask = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gbTaskProgress = new System.Windows.Forms.GroupBox();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.lblAction = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.gbTask.SuspendLayout();
			this.gbTaskProgress.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please wait while Syndication Studio completes the requested task...";
			// 
			// gbTask
			// 
			this.gbTask.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblSource,
																				 this.label3,
																				 this.lblTask,
																				 this.label2});
			this.gbTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbTask.Location = new System.Drawing.Point(8, 32);
			this.gbTask.Name = "gbTask";
			this.gbTask.Size = new System.Drawing.Size(432, 80);
			this.gbTask.TabIndex = 1;
			this.gbTask.TabStop = false;
			this.gbTask.Text = "Task Information";
			// 
			// lblSource
			// 
			this.lblSource.Location = new System.Drawing.Point(104, 48);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(312, 16);
			this.lblSource.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Source:";
			// 
			// lblTask
			// 
			this.lblTask.Location = new System.Drawing.Point(104, 24);
			this.lblTask.Name = "lblTask";
			this.lblTask.Size = new System.Drawing.Size(312, 16);
			this.lblTask.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Task Name:";
			// 
			// gbTaskProgress
			// 
			this.gbTaskProgress.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.pbProgress,
																						 this.lblAction,
																						 this.label4});
			this.gbTaskProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbTaskProgress.Location = new System.Drawing.Point(8, 120);
			this.gbTaskProgress.Name = "gbTaskProgress";
			this.gbTaskProgress.Size = new System.Drawing.Size(432, 80);
			this.gbTaskProgress.TabIndex = 2;
			this.gbTaskProgress.TabStop = false;
			this.gbTaskProgress.Text = "Task Progress";
			// 
			// pbProgress
			// 
			this.pbProgress.Location = new System.Drawing.Point(16, 48);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(400, 16);
			this.pbProgress.TabIndex = 2;
			// 
			// lblAction
			// 
			this.lblAction.Location = new System.Drawing.Point(104, 24);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(312, 16);
			this.lblAction.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Current Action:";
			// 
			// fProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			// Text comes before ClientSize: Mono gives a form without a control box a caption only
			// when it has a text, and sizes the window from the client size it sees then.
			this.Text = "Task in Progress";
			this.ClientSize = new System.Drawing.Size(450, 208);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbTaskProgress,
																		  this.gbTask,
																		  this.label1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.gbTask.ResumeLayout(false);
			this.gbTaskProgress.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Names the task and its source and starts the bar at zero of totalActions steps.
		/// </summary>
		public void SetupTask(string task, string source, int totalActions)
		{
			lblTask.Text = task; lblTask.Refresh();
			lblSource.Text = source; lblSource.Refresh();
			lblAction.Text = ""; lblAction.Refresh();
			pbProgress.Value = 0;
			pbProgress.Maximum = totalActions;
			pbProgress.Refresh();
		}

		/// <summary>
		/// Shows the step being done and advances the bar by one. The total given to SetupTask is
		/// only an estimate, so once the bar is full it stays full.
		/// </summary>
		public void Action(string text)
		{
			lblAction.Text = text; lblAction.Refresh();
			if (pbProgress.Value < pbProgress.Maximum)
			{
				pbProgress.Value++;
			}
			pbProgress.Refresh();
			// The work runs on the UI thread, so let the window repaint between steps.
			Application.DoEvents();
		}
	}
}
