/*
 * Shows a progress window while uploading each path in LocalFiles to an FTP server through the
 * PowerTCP Ftp component. The caller fills LocalFiles and then calls DoWork. DoWork shows the
 * form, configures the component from its arguments and fMain.settings, and puts the files one at
 * a time. The component's Progress event drives the per-file bar, while DoWork advances the
 * overall bar after each file. DoWork closes the form itself and returns false on the first failed
 * upload, or true once all files are sent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Stresstek.DsBrowseForFolder;
using Dart.PowerTCP.Ftp;

namespace Syndication_Studio
{
    public class fFTPTransfer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbTask;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbTaskProgress;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gbTransferProgress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Label lblSource;
        public System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.ProgressBar pbTransfer;
        private Dart.PowerTCP.Ftp.Ftp dartFtp;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Local file paths to upload, read as strings and in order by DoWork; fill it before
        /// calling DoWork, since its count sets the overall bar's maximum.
        /// </summary>
        public ArrayList LocalFiles = new ArrayList();

        public fFTPTransfer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fFTPTransfer));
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
            this.gbTransferProgress = new System.Windows.Forms.GroupBox();
            this.pbTransfer = new System.Windows.Forms.ProgressBar();
            this.lblFile = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.dartFtp = new Dart.PowerTCP.Ftp.Ftp(this.components);
            this.gbTask.SuspendLayout();
            this.gbTaskProgress.SuspendLayout();
            this.gbTransferProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(392, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please wait while the FTP sub-system completes the requested task...";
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
            this.lblSource.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Source:";
            // 
            // lblTask
            // 
            this.lblTask.Location = new System.Drawing.Point(104, 24);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(312, 16);
            this.lblTask.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 4;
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
            this.pbProgress.TabIndex = 5;
            // 
            // lblAction
            // 
            this.lblAction.Location = new System.Drawing.Point(104, 24);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(312, 16);
            this.lblAction.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "Current Action:";
            // 
            // gbTransferProgress
            // 
            this.gbTransferProgress.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.pbTransfer,
                                                                                              this.lblFile,
                                                                                              this.label6});
            this.gbTransferProgress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbTransferProgress.Location = new System.Drawing.Point(8, 208);
            this.gbTransferProgress.Name = "gbTransferProgress";
            this.gbTransferProgress.Size = new System.Drawing.Size(432, 80);
            this.gbTransferProgress.TabIndex = 3;
            this.gbTransferProgress.TabStop = false;
            this.gbTransferProgress.Text = "Transfer Progress";
            // 
            // pbTransfer
            // 
            this.pbTransfer.Location = new System.Drawing.Point(16, 48);
            this.pbTransfer.Name = "pbTransfer";
            this.pbTransfer.Size = new System.Drawing.Size(400, 16);
            this.pbTransfer.TabIndex = 5;
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(104, 24);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(312, 16);
            this.lblFile.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 16);
            this.label6.TabIndex = 3;
            this.label6.Text = "Sending:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCancel.Location = new System.Drawing.Point(376, 296);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 24);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "&Cancel";
            // 
            // dartFtp
            // 
            this.dartFtp.ClientDataPort = "";
            this.dartFtp.Connection.DoEvents = false;
            this.dartFtp.Editor = this.dartFtp;
            this.dartFtp.Password = "";
            this.dartFtp.ProgressSize = 1;
            this.dartFtp.Server = "";
            this.dartFtp.Username = "";
            this.dartFtp.Progress += new Dart.PowerTCP.Ftp.FtpProgressEventHandler(this.dartFtp_Progress);
            // 
            // fFTPTransfer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cmdCancel;
            // Text comes before ClientSize, or Mono sizes the window without its caption.
            this.Text = "FTP Connection Active";
            this.ClientSize = new System.Drawing.Size(450, 296);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cmdCancel,
                                                                          this.gbTransferProgress,
                                                                          this.gbTaskProgress,
                                                                          this.gbTask,
                                                                          this.label1});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fFTPTransfer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.gbTask.ResumeLayout(false);
            this.gbTaskProgress.ResumeLayout(false);
            this.gbTransferProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs on the calling thread until every upload finishes or one fails, refreshing controls
        /// by hand so the window paints meanwhile. Path is the remote folder, or null for the
        /// server root.
        /// </summary>
        public bool DoWork(string Task, string Source, string Server, int Port, string Username, string Password, string Path)
        {
            base.Show();

            // Example: a Path of "\feeds\rss\" becomes "/feeds/rss/" and then "feeds/rss", so each
            // file lands at "/feeds/rss/name".
            if (Path != null) 
            {
                // Convert URL to FTP format 
                Path = Path.Replace(@"\", "/");

                // Remove leading slashes
                while(Path.StartsWith("/"))
                    Path = Path.Substring(1);

                // Remove trailing slashes
                while(Path.EndsWith("/"))
                    Path = Path.Substring(0, Path.Length-1);
            }
            
            lblTask.Text = Task; lblTask.Refresh();
            lblSource.Text = Source; lblSource.Refresh();
            lblAction.Text = "Connecting to FTP server..."; lblAction.Refresh();
            pbProgress.Maximum = LocalFiles.Count;

            this.Refresh();

            dartFtp.Server = Server;
            dartFtp.ServerPort = Port;
            dartFtp.Username = Username;
            dartFtp.Password = Password;

            dartFtp.Account = fMain.settings.FtpAccountInfo;
            dartFtp.Allocate = fMain.settings.FtpAllocate;
            dartFtp.BlockSize = fMain.settings.FtpBlockSize;

            // A file type setting other than these three leaves the component's current value in
            // place.
            switch (fMain.settings.FtpFileType)
            {
                case FTPFileType.ASCII:
                    dartFtp.FileType = Dart.PowerTCP.Ftp.FileType.ASCII;
                    break;
                case FTPFileType.Binary:
                    dartFtp.FileType = Dart.PowerTCP.Ftp.FileType.Binary;
                    break;
                case FTPFileType.EBCDIC:
                    dartFtp.FileType = Dart.PowerTCP.Ftp.FileType.EBCDIC;
                    break;
            }
            dartFtp.Timeout = fMain.settings.FtpTimeout;
            dartFtp.Passive = (fMain.settings.FtpTransferType == FTPTransferType.Passive);
            
            int Count = 0;
            foreach(string LocalFile in this.LocalFiles)
            {
                Count ++;
                lblAction.Text = "Uploading file "+Count+" of "+LocalFiles.Count+"..."; 
                lblAction.Refresh();

                lblFile.Text = LocalFile; 
                lblFile.Refresh();

                pbTransfer.Value = 0;
                // The per-file bar counts bytes, to match the Position that dartFtp_Progress
                // reports; the file length is cast to int.
                pbTransfer.Maximum = (int)new FileInfo(LocalFile).Length;

                // A .tmp suffix is dropped from the remote name, so "feed.xml.tmp" is stored as
                // "feed.xml"; the match is case-sensitive, so ".TMP" is kept.
                string finalFilename = (new FileInfo(LocalFile).Extension == ".tmp" ?
                    new FileInfo(LocalFile).Name.Substring(0, new FileInfo(LocalFile).Name.Length - new FileInfo(LocalFile).Extension.Length) : 
                        new FileInfo(LocalFile).Name);

                string RemoteFile = "/" + 
                    (Path!=null? Path+"/" : "")+
                        finalFilename;

                try 
                {
                    // The reader serves only to open the file: its BaseStream goes to Put, and
                    // disposing the reader closes that stream afterwards.
                    using (StreamReader localFile = new StreamReader(LocalFile))
                        dartFtp.Put(localFile.BaseStream, RemoteFile);
                }
                catch(Exception e2)
                {
                    MessageBox.Show("Upload of file "+LocalFile+" failed.\r\n\r\nError message: "+e2.Message, "FTP Transfer Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The first failure ends the whole batch, and later files are not attempted.
                    this.Close();
                    return(false);
                }

                // Overall progress advances only after a file uploads without an exception, so it
                // reaches LocalFiles.Count at the end.
                pbProgress.Value++; pbProgress.Refresh();
                // Lets pending window messages such as repaints run between files, since the
                // component's own DoEvents is switched off.
                Application.DoEvents();
            }

            lblAction.Text = "Disconnecting from FTP server..."; 
            lblAction.Refresh();

            dartFtp.Close();
            this.Close();
            return(true);
        }

        private void FTP_UploadProgress(long BytesSent, string LocalFile)
        {
            pbTransfer.Value = (int)BytesSent;
            pbTransfer.Refresh();
        }

        private void dartFtp_Progress(object sender, Dart.PowerTCP.Ftp.FtpProgressEventArgs e)
        {
            // Raised during Put. Position is the number of bytes sent so far, shown against the
            // file length set as the bar's maximum.
            pbTransfer.Value = (int)e.Position;
            pbTransfer.Refresh();
        }
    }
}
