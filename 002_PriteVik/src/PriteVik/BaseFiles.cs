/*
 * Runs file transfers for a form and shows their progress on a panel: an upload copies the chosen
 * file to the application folder under the name DocCode + "_Upload" on a worker thread, then hands
 * it to Intf.SendFile. A download sends a "verexst" query. The replies come back through Accept,
 * which acts on the text before the first colon: "responder", then repeated "verexst" checks, then
 * a second worker that calls Intf.GetFile, then "get", which copies the file to the save path.
 * Progress and the cancel flags live in static fields shared with Intf and Base (cmdResult,
 * stateIsFile, abortUpload, abortDownload, bUploading, bDownloading). Each transfer ends in
 * BranerexAfterUpload or BranerexAfterDownload, which subclasses can override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PriteVik;

namespace PriteVik
{
	/// <summary>
	/// Base form that adds upload and download handling; the constructor overloads differ only in
	/// which view or lookup they hand to Base.
	/// </summary>
	public class BaseFiles : Base
	{
		private IContainer components = null;

		/// <summary>
		/// Progress panel holding the status label, the progress bar and the Close label; it starts
		/// hidden and is shown while a transfer runs.
		/// </summary>
		public branerexPanel pUD;

		public Label lblCloseUD;

		public ProgressBar pbUD;

		public branerexPanel plblUD;

		public branerexLabel lblUD;

		/// <summary>
		/// Control disabled while an upload runs and enabled again when it finishes or is
		/// cancelled.
		/// </summary>
		internal Control UploadControl = null;

		private branerexPanel panelUpload = null;

		/// <summary>
		/// Target path for the finished download; when empty, the "get" step copies nothing.
		/// </summary>
		private string pathDownload = string.Empty;

		private string docDownload = string.Empty;

		/// <summary>
		/// While true, Accept passes every reply unchanged to base.Accept and returns 0.
		/// </summary>
		private bool stopDownload = false;

		private bool stopUpload = false;

		internal string ExtraText1;

		internal string ExtraText2;

		internal string ExtraText3;

		internal string ExtraText4;

		internal string ExtraText5;

		internal string ExtraText6;

		public BaseFiles() : base()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Unlike the other overloads, this one calls the parameterless Base constructor and then
		/// assigns the view field itself.
		/// </summary>
		public BaseFiles(View _view) : base()
		{
			this.InitializeComponent();
			this.view = _view;
		}

		public BaseFiles(ViewGrid _view) : base(_view)
		{
			this.InitializeComponent();
		}

		public BaseFiles(ViewTreeFiles _view) : base(_view)
		{
			this.InitializeComponent();
		}

		public BaseFiles(ViewTreeList _view) : base(_view)
		{
			this.InitializeComponent();
		}

		public BaseFiles(ViewTreeListDocument _view) : base(_view)
		{
			this.InitializeComponent();
		}

		public BaseFiles(ViewXTreeList _view) : base(_view)
		{
			this.InitializeComponent();
		}

		public BaseFiles(Lookup _lookup) : base(_lookup)
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places pUD on panelAntet from Base, hidden, and wires the Close label's click to
		/// CloseDownload.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.pUD = new branerexPanel(this.components);
			this.lblCloseUD = new Label();
			this.pbUD = new ProgressBar();
			this.plblUD = new branerexPanel(this.components);
			this.lblUD = new branerexLabel();
			this.panelAntet.SuspendLayout();
			this.pUD.SuspendLayout();
			this.plblUD.SuspendLayout();
			base.SuspendLayout();
			this.panelAntet.Controls.Add(this.pUD);
			this.pUD.BackColor = Color.Silver;
			this.pUD.Controls.Add(this.lblCloseUD);
			this.pUD.Controls.Add(this.pbUD);
			this.pUD.Controls.Add(this.plblUD);
			this.pUD.Location = new Point(531, 548);
			this.pUD.Name = "pUD";
			this.pUD.Size = new Size(581, 140);
			this.pUD.TabIndex = 2;
			this.pUD.Visible = false;
			this.lblCloseUD.Cursor = Cursors.Hand;
			this.lblCloseUD.ForeColor = Color.Red;
			this.lblCloseUD.Location = new Point(538, 51);
			this.lblCloseUD.Name = "lblCloseUD";
			this.lblCloseUD.Size = new Size(28, 18);
			this.lblCloseUD.TabIndex = 24;
			this.lblCloseUD.Text = "Close";
			this.lblCloseUD.Click += new EventHandler(this.CloseDownload);
			this.pbUD.Location = new Point(61, 51);
			this.pbUD.Name = "pbUD";
			this.pbUD.Size = new Size(456, 16);
			this.pbUD.TabIndex = 1;
			this.plblUD.BackColor = Color.LightGray;
			this.plblUD.Controls.Add(this.lblUD);
			this.plblUD.Location = new Point(61, 11);
			this.plblUD.Name = "plblUD";
			this.plblUD.Size = new Size(456, 27);
			this.plblUD.TabIndex = 0;
			this.lblUD.ForeColor = Color.DarkRed;
			this.lblUD.Location = new Point(8, 4);
			this.lblUD.Name = "lblUD";
			this.lblUD.BranerexIntl = 0;
			this.lblUD.Size = new Size(440, 19);
			this.lblUD.TabIndex = 8;
			this.lblUD.Text = "Uploading file 1 of 2 ...";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1124, 350);
			base.Name = "BaseFiles";
			this.Text = "BaseFiles";
			this.panelAntet.ResumeLayout(false);
			this.pUD.ResumeLayout(false);
			this.plblUD.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		public void BranerexUpload(string path, string nameDestFile, Control control, branerexPanel panelUpload)
		{
			this.BranerexUpload(path, nameDestFile, control, 0, 0, panelUpload);
		}

		/// <summary>
		/// x and y offset pUD from the control's position in the form; the caller's panel is
		/// brought to the front and shown before the transfer starts.
		/// </summary>
		public void BranerexUpload(string path, string nameDestFile, Control control, int x, int y, branerexPanel panelUpload)
		{
			this.UploadControl = control;
			this.panelUpload = panelUpload;
			if (control != null)
			{
				this.pUD.Location = base.GetPositionInForm2(control, x, y);
				control.Enabled = false;
			}
			panelUpload.BringToFront();
			panelUpload.Visible = true;
			Intf.abortUpload = false;
			this.BranerexUpload(path, nameDestFile);
		}

		/// <summary>
		/// The 1000 ms sleep runs on the calling thread, and Refresh then repaints at once so the
		/// status text shows before the worker starts.
		/// </summary>
		public void BranerexUpload(string path, string nameDestFile)
		{
            Base.coCommand = this;
			Base.bUploading = true;
			this.lblUD.Text = "Uploading file 1 of 2 ...";
			Thread.Sleep(1000);
			this.pUD.Refresh();
			this.pbUD.Refresh();
			this.lblUD.Refresh();
			this.Intf.ResetPutFile();
			ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(this.BranerexUploadOnThread);
			Intf.threadUpload = new Thread(parameterizedThreadStart);
			// The worker reads element 0 as the document code and element 1 as the source path, so
			// the order here is reversed from the parameter order.
			Intf.threadUpload.Start(new string[] { nameDestFile, path });
		}

		private void BranerexUploadOnThread(object a)
		{
			Utils.WriteLog("beginInvoke");
			try
			{
				string[] _a = (string[])a;
				string DocCode = _a[0];
				string FileName = _a[1];
				Base.coUpload = this;
				// Overwrites any earlier copy; for DocCode "A12" the staging file is
				// ApplicationStartupPath/A12_Upload.
				File.Copy(FileName, string.Concat(PriteVik.Intf.ApplicationStartupPath, "/", DocCode, "_Upload"), true);
				// Spins with no sleep until ValidFile accepts the copied file.
				while (!this.ValidFile(string.Concat(PriteVik.Intf.ApplicationStartupPath, "/", DocCode, "_Upload")))
				{
				}
				Intf.PutFileDocCode = DocCode;
                Intf.PutFilePath = FileName;
                this.pUD.Tag = "BaseFiles";
                this.Intf.SendFile(string.Concat(DocCode, "_Upload"));
            }
			catch (Exception ex)
			{
				// The worker cannot touch the form directly, so the error message and the cleanup
				// are marshalled to the UI thread through Intf.
				this.Intf.BeginInvoke(new MethodInvoker(() =>
				{
					MessageBox.Show(ex.Message, "Atentie");
					this.BranerexAfterUpload(true, null);
				}));
			}
		}

		public void CloseUpload(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs after a cancel, a copy error, or a "putfile" reply: it stops the shared timer,
		/// clears bUploading, re-enables UploadControl and hides pUD.
		/// </summary>
		public virtual void BranerexAfterUpload(bool abort, List<string> cmds)
		{
			Thread.Sleep(1000);
			Utils.WriteLog(" final Upload");
			this.Intf.timerUploadDownload.Stop();
			Cursor.Current = Cursors.Default;
			Base.bUploading = false;
			if (this.UploadControl != null)
			{
				this.UploadControl.Enabled = true;
			}
			this.pUD.Visible = false;
			Thread.Sleep(500);
		}

		/// <summary>
		/// Hands the command list by reference to Base's multi-command runner, with this form as
		/// the target.
		/// </summary>
		public virtual void BranerexAfterUploadCommands(List<string> cmds)
		{
			base.branerexMultiCommand(ref cmds, this);
		}

		/// <summary>
		/// Resets the progress bar to 0 of 100, shows pUD, sets bDownloading and clears
		/// abortDownload, then starts the worker that asks the server about the file.
		/// </summary>
		public void BranerexDownload(string fileDownload, string savePath, Control control = null, int x = 0, int y = 0)
		{
			this.docDownload = fileDownload;
			this.pathDownload = savePath;
			this.stopDownload = false;
			Cursor.Current = Cursors.WaitCursor;
			if (control != null)
			{
				// Unlike the upload path, the offset is added here after the position is computed.
				Point position = base.GetPositionInForm2(control);
				this.pUD.Location = new Point(position.X + x, position.Y + y);
			}
			this.pbUD.Value = 0;
			this.pbUD.Maximum = 100;
			this.lblUD.Text = string.Empty;
			this.pUD.BringToFront();
			this.pUD.Visible = true;
			Base.bDownloading = true;
			this.lblUD.Text = "Downloading file 1 of 2 ...";
			Thread.Sleep(1000);
			this.pUD.Refresh();
			this.pbUD.Refresh();
			this.lblUD.Refresh();
			Intf.abortDownload = false;
			ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(this.BranerexDownloadOnThread);
			Intf.threadDownload = new Thread(parameterizedThreadStart);
			Intf.threadDownload.Start(new string[] { fileDownload });
		}

		/// <summary>
		/// Sends the existence query, then polls cmdResult, which Accept sets from the reply.
		/// </summary>
		private void BranerexDownloadOnThread(object a)
		{
			string[] _a = (string[])a;
			string fileName = _a[0];
			this.Intf.send_command(string.Concat("verexst ", fileName, ":"), this);
			this.hmn_loop = 0;
			// Stops after at most 251 checks of 10 ms, about 2.5 s; the single & evaluates both
			// tests each time.
			while (PriteVik.Intf.cmdResult != "ok" & this.hmn_loop <= 250)
			{
				Thread.Sleep(10);
				this.hmn_loop++;
			}
		}

		/// <summary>
		/// Second download stage, started from Accept once the "verexst" check reports a result
		/// other than "ok".
		/// </summary>
		private void BranerexDownloadOnThread2(object a)
		{
			string[] _a = (string[])a;
			string DocCode = _a[0];
			this.pUD.Tag = "BaseFiles";
			this.Intf.GetFile("download", DocCode);
			// Posts a synthetic "get" reply to the UI thread, so Accept finishes the download
			// there.
			this.BeginInvoke(new Func<string, int>(this.Accept), "get");
		}

		/// <summary>
		/// Close label handler: it needs the user's confirmation and a visible Close label, then
		/// sets abortDownload, stops the interface download and runs the cancel cleanup.
		/// </summary>
		public void CloseDownload(object sender, EventArgs e)
		{
			if (!Utils.ConfirmCancel())
			{
				return;
			}
			if (!this.lblCloseUD.Visible)
			{
				return;
			}
			this.lblUD.Text = "... Canceling ...";
			Thread.Sleep(250);
			this.pUD.Refresh();
			this.pbUD.Refresh();
			this.lblUD.Refresh();
			Intf.abortDownload = true;
			Base.branerexIntf.StopDownload();
			this.pUD.Visible = false;
			this.BranerexAfterDownload(true, null);
		}

		/// <summary>
		/// Shared end of every download path; it also resets stopDownload, so later replies go
		/// through the full Accept logic again.
		/// </summary>
		public virtual void BranerexAfterDownload(bool abort, List<string> cmds)
		{
			Utils.WriteLog("PriteVik.BaseFiles.BranerexAfterDownload");
			this.Intf.timerUploadDownload.Stop();
			this.pUD.Visible = false;
			this.stopDownload = false;
			Thread.Sleep(500);
		}

		public virtual void BranerexAfterDownloadCommands(List<string> cmds)
		{
			base.branerexMultiCommand(ref cmds, this);
		}

		/// <summary>
		/// Cancels whichever transfer is running, judging by the status text.
		/// </summary>
		public void CloseUD(object sender, EventArgs e)
		{
			if (!Utils.ConfirmCancel())
			{
				return;
			}
			if (!this.lblCloseUD.Visible)
			{
				return;
			}
			// Read before the text is replaced with "... Canceling ...", since afterwards the
			// check could not tell upload from download.
			bool uploading = this.lblUD.Text.Contains("Uploading file");
			this.lblUD.Text = "... Canceling ...";
			Thread.Sleep(250);
			this.pUD.Refresh();
			this.pbUD.Refresh();
			this.lblUD.Refresh();
			this.pUD.Visible = false;
			if (uploading)
			{
				Intf.abortUpload = true;
				Base.branerexIntf.StopUpload();
				if (this.UploadControl != null)
				{
					this.UploadControl.Enabled = true;
				}
				this.BranerexAfterUpload(true, null);
				return;
			}
			Intf.abortDownload = true;
			Base.branerexIntf.StopDownload();
			if (this.UploadControl != null)
			{
				this.UploadControl.Enabled = true;
			}
			this.BranerexAfterDownload(true, null);
		}

        /// <summary>
        /// Reply handler: for "responder:ok" the command is "responder" and the value is "ok"; the
        /// text after a second colon is ignored.
        /// </summary>
        public override int Accept(string ce_)
        {
            Utils.WriteLog("BaseFiles.Accept - ce_: " + ce_);
            if (this.stopDownload)
            {
                base.Accept(ce_);
                return 0;
            }
            string command = ce_.Split(new char[] { ':' })[0];
            if (command == "responder")
            {
                PriteVik.Intf.cmdResult = ce_.Split(new char[] { ':' })[1];
                if (PriteVik.Intf.cmdResult != "ok")
                {
                    // A non-"ok" responder reply ends the download with a "file does not exist"
                    // message and returns 4 rather than 0.
                    MessageBox.Show(Base.GetIntl(ConstantsBase.Download_failed__File_not_exist_), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    PriteVik.Intf.cmdResult = string.Empty;
                    this.pUD.Visible = false;
                    this.BranerexAfterDownload(true, null);
                    return 4;
                }
                PriteVik.Intf.stateIsFile = PriteVik.Intf.cmdResult;
                // From here on the checks ask about the staging name, e.g. "A12_Upload" for
                // document "A12".
                this.fileNameVerify = this.docDownload + "_Upload";
                Intf.send_command("verexst:" + this.fileNameVerify + ":", this);
            }
            else if (command == "verexst")
            {
                PriteVik.Intf.cmdResult = ce_.Split(new char[] { ':' })[1];
                // While the reply is "ok" and stateIsFile is "ok" or empty, the method waits 500
                // ms and sends the same query again.
                if (PriteVik.Intf.cmdResult == "ok" && (PriteVik.Intf.stateIsFile == "ok" || string.IsNullOrEmpty(PriteVik.Intf.stateIsFile)))
                {
                    Thread.Sleep(500);
                    PriteVik.Intf.stateIsFile = "ok";
                    if (!string.IsNullOrEmpty(this.fileNameVerify))
                    {
                        Intf.send_command("verexst:" + this.fileNameVerify + ":", this);
                    }
                }
                else
                {
                    // The first reply other than "ok" ends the polling; the download then starts
                    // unless it was cancelled meanwhile.
                    PriteVik.Intf.stateIsFile = "ok";
                    if (!string.IsNullOrEmpty(this.fileNameVerify))
                    {
                        if (!Intf.abortDownload)
                        {
                            Base.coUpload = this;
                            ParameterizedThreadStart parameterizedThreadStart = new ParameterizedThreadStart(this.BranerexDownloadOnThread2);
                            Intf.threadDownload = new Thread(parameterizedThreadStart);
                            // Replace removes "_Upload" to recover the document code for GetFile.
                            Intf.threadDownload.Start(new string[] { this.fileNameVerify.Replace("_Upload", "") });
                        }
                        else
                        {
                            this.CloseDownload(null, null);
                        }
                    }
                }
            }
            else if (command == "get")
            {
                Utils.WriteLog("... download completed");
                bool abort = false;
                try
                {
                    // Creates the folder for the target path first, then copies the downloaded
                    // file from the application folder, overwriting any file already there.
                    if (!string.IsNullOrEmpty(this.pathDownload))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(this.pathDownload));
                        File.Copy(PriteVik.Intf.ApplicationStartupPath + "/" + this.docDownload, this.pathDownload, true);
                    }
                }
                catch (Exception ex)
                {
                    // A failed copy is reported and passed on as an aborted download, but the
                    // cleanup below still runs.
                    abort = true;
                    MessageBox.Show(ex.Message, Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                Utils.WriteLog("File ready to open");
                // cmdResult is set to "ok" for 500 ms and then cleared.
                PriteVik.Intf.cmdResult = "ok";
                this.Refresh();
                Thread.Sleep(500);
                PriteVik.Intf.cmdResult = string.Empty;
                Cursor.Current = Cursors.Default;
                Base.bDownloading = false;
                this.pUD.Visible = false;
                this.BranerexAfterDownload(abort, new List<string>());
            }
            else if (command.StartsWith("putfile") && Base.bUploading)
            {
                this.BranerexAfterUpload(false, new List<string>());
            }
            return 0;
        }
    }
}
