/*
 * Part of the main interface form that handles transfer control, menu-tree setup and timer-driven
 * polling for downloaded data. Upload and download are cancelled by aborting the shared HTTP
 * object and the worker thread held on ActiveInterface. The poll flow is driven by shared static
 * state on Base: coGetData names the object waiting for data and result_command names the expected
 * archive. ExtractDownloadedData unpacks and loads that archive once ValidFile accepts it. That
 * method and StopGetData both end by clearing coGetData, so later timer ticks return early until a
 * new request sets it again.
 */
#pragma warning disable 0168, 0219
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using XZip;
using wodHttpDLXComLib;

namespace PriteVik
{
    public partial class Intf : Base
    {
        #region Upload and Download

        /// <summary>
        /// Aborts the shared HTTP transfer before the upload thread, under a wait cursor. Only
        /// OutOfMemoryException is caught, so any other exception from either Abort skips the
        /// cursor reset below.
        /// </summary>
        public void StopUpload()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (ActiveInterface.httpUploadDownload != null)
                    ActiveInterface.httpUploadDownload.Abort();

                if (ActiveInterface.threadUpload != null)
                    ActiveInterface.threadUpload.Abort();
            }
            catch (OutOfMemoryException oomex)
            {}
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same sequence as StopUpload for the download thread, but with no try block, so an
        /// exception from either Abort leaves the wait cursor showing.
        /// </summary>
        public void StopDownload()
        {
            Cursor.Current = Cursors.WaitCursor;
            
            if(ActiveInterface.httpUploadDownload != null)
                ActiveInterface.httpUploadDownload.Abort();

            if (ActiveInterface.threadDownload != null)
                ActiveInterface.threadDownload.Abort();
            
            Cursor.Current = Cursors.Default;
        }

        private void ConfigureHttpConnection(wodHttpDLXCom _transf)
        {
            _transf.Login = _screen.loginname;
            _transf.Password = _screen.loginpass;
            _transf.Hostname = _screen.server_ip;
            _transf.Authentication = wodHttpDLXComLib.HttpAuthentications.hanNone;
            _transf.Port = _screen.server_port;
            _transf.Secure = wodHttpDLXComLib.SecureProtocols.spHTTP;

            _transf.URL = "http://" + _screen.server_ip + ":" + _screen.server_port;
        }

        private void WriteStartupLog()
        {
            Utils.WriteLog( "File Transferred Fine");
        }
        #endregion

        #region Menu related code

        /// <summary>
        /// Adds one root node and then looks it up by Name across the whole tree to set its
        /// localized text. Find returns matches in tree order, so if a node named "nodeUser"
        /// already exists, index 0 may be that earlier node rather than the one just added.
        /// </summary>
        private void AddSystemMenuNode()
        {
            TreeNode nodeUser = new TreeNode("Node");
            nodeUser.Name = "nodeUser";
            nodeUser.Text = "Node";
            this.MenuTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { nodeUser });
            this.MenuTree.Nodes.Find("nodeUser", true)[0].Text = GetIntl(ConstantsBase.System, this.ColorsMenuItem.Text);

        }
        /// <summary>
        /// Builds three root groups: Node2 holding seven flat children, a second group holding
        /// three children, and a single leaf. They are added in that order. The Text values set
        /// here are placeholders that the Find calls below replace with localized strings.
        /// </summary>
        private void BuildMenuTree()
        {
            TreeNode nodeUser = new TreeNode("Node0");
            TreeNode nodeUser1 = new System.Windows.Forms.TreeNode("Node1");
            TreeNode nodeUser1_1 = new System.Windows.Forms.TreeNode("Node1_1");
            TreeNode nodeUser1_2 = new System.Windows.Forms.TreeNode("Node1_2");
            TreeNode nodeUser1_3 = new System.Windows.Forms.TreeNode("Node1_3");
            TreeNode nodeUser1_4 = new System.Windows.Forms.TreeNode("Node1_4");
            TreeNode nodeUser1_5 = new System.Windows.Forms.TreeNode("Node1_5");
            TreeNode nodeUser1_6 = new System.Windows.Forms.TreeNode("Node1_6");
            TreeNode nodeUser2 = new System.Windows.Forms.TreeNode("Node2", new System.Windows.Forms.TreeNode[] {
            nodeUser1,
            nodeUser1_1,
            nodeUser1_2,
            nodeUser1_3,
            nodeUser1_4,
            nodeUser1_5,
            nodeUser1_6});	
            TreeNode nodeUser5_1 = new System.Windows.Forms.TreeNode("Node5_1");
            TreeNode nodeUser5_2 = new System.Windows.Forms.TreeNode("Node5_2");
            TreeNode nodeUser5_3 = new System.Windows.Forms.TreeNode("Node5_3");
            TreeNode nodeUser5x = new System.Windows.Forms.TreeNode("Node5_1", new System.Windows.Forms.TreeNode[] {
            nodeUser5_1,
            nodeUser5_2,
            nodeUser5_3});
            nodeUser.Name = "nodeUserW";
            nodeUser.Text = "Node0";
            nodeUser1.Name = "nodeUserW1";
            nodeUser1.Text = "Node1";
            nodeUser1_1.Name = "nodeUserW11";
            nodeUser1_1.Text = "Node1_1";
            nodeUser1_2.Name = "nodeUserW12";
            nodeUser1_2.Text = "Node1_2";
            nodeUser1_3.Name = "nodeUserW13";
            nodeUser1_3.Text = "Node1_3";
            nodeUser1_4.Name = "nodeUserW14";
            nodeUser1_4.Text = "Node1_4";
            nodeUser1_5.Name = "nodeUserW15";
            nodeUser1_5.Text = "Node1_5";
            nodeUser1_6.Name = "nodeUserW16";
            nodeUser1_6.Text = "Node1_6";
            nodeUser2.Name = "nodeUserW2";
            nodeUser2.Text = "Node2";
            nodeUser5_1.Name = "nodeUserW51";
            nodeUser5_1.Text = "Node5_1";
            nodeUser5_2.Name = "nodeUserW52";
            nodeUser5_2.Text = "Node5_2";
            nodeUser5_3.Name = "nodeUserW53";
            nodeUser5_3.Text = "Node5_3";
            nodeUser5x.Name = "nodeUserW51x";
            nodeUser5x.Text = "Node5_1";

            // The Find lookups below rely on these nodes already being in MenuTree. Each key
            // matches one Name exactly, so "nodeUserW" does not also hit "nodeUserW1" or
            // "nodeUserW2".
            this.MenuTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { nodeUser2, nodeUser5x, nodeUser });

            // Each lookup passes a ConstantsBase key together with the current text of the
            // matching menu item to GetIntl.
            MenuTree.Nodes.Find("nodeUserW51x", true)[0].Text = GetIntl(ConstantsBase.Help, this.HelpMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW51", true)[0].Text = GetIntl(ConstantsBase.Help, this.HelpContentsMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW52", true)[0].Text = GetIntl(ConstantsBase.About, this.AboutMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW53", true)[0].Text = GetIntl(ConstantsBase.MenuHorizontal, this.MenuHorizontalItem.Text);
            MenuTree.Nodes.Find("nodeUserW", true)[0].Text = GetIntl(ConstantsBase.Exit, this.ExitMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW2", true)[0].Text = GetIntl(ConstantsBase.Windows, this.WindowMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW1", true)[0].Text = GetIntl(ConstantsBase.Cascade, this.CascadeMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW11", true)[0].Text = GetIntl(ConstantsBase.TileH, this.TileHorizontalMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW12", true)[0].Text = GetIntl(ConstantsBase.TileV, this.TileVerticalMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW13", true)[0].Text = GetIntl(ConstantsBase.MinimizeAll, this.MinimizeAllMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW14", true)[0].Text = GetIntl(ConstantsBase.MaximizeAll, this.MaximizeAllMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW15", true)[0].Text = GetIntl(ConstantsBase.Close, this.CloseMenuItem.Text);
            MenuTree.Nodes.Find("nodeUserW16", true)[0].Text = GetIntl(ConstantsBase.CloseAll, this.CloseAllMenuItem.Text);
        }

        #endregion

        #region Transferencia
        /// <summary>
        /// SendDataCommand and OnDataProgress both report position and byte count against httpData.
        /// The two handlers below do the same for the two command connections.
        /// </summary>
        private void SendDataCommand(int pos, int bytes)
        {
            DoTaskProgress(httpData, pos, bytes);
        }

        private void OnDataProgress(int pos, int bytes)
        {
           DoTaskProgress(httpData, pos, bytes);
        }

        private void OnCmd1Progress(int pos, int bytes)
        {
            DoTaskProgress(httpCmd1, pos, bytes);
        }
        private void OnCmd2Progress(int pos, int bytes)
        {
            DoTaskProgress(httpCmd2, pos, bytes);
        }
        #endregion

        #region Timer     (Timer that checks for activity (by file))
        
        /// <summary>
        /// Does nothing unless an object is waiting for data. Calling Stop and then Start restarts
        /// the poll timer's countdown instead of keeping its old phase.
        /// </summary>
        public void TimerVerifyDownload()
        {
            if (Base.coGetData == null)
                return;

            ActiveInterface.DataPollTimer.Stop();
            ActiveInterface.DataPollTimer.Start();
        }

        /// <summary>
        /// Restarts the poll countdown and also starts this form's DownloadCheckTimer.
        /// ExtractDownloadedData later enables the one on ActiveInterface.
        /// </summary>
        public void TimerGetData()
        {
            ActiveInterface.DataPollTimer.Stop();
            ActiveInterface.DataPollTimer.Start();
            this.DownloadCheckTimer.Start();
        }

        /// <summary>
        /// Forwards the row straight to the target object's insertlocal, with no null checks. The
        /// two methods below likewise forward to deletelocal and updatelocal.
        /// </summary>
        public void InsertLocalInvoke(Base _obj, System.Data.DataRow _row)
        {
            _obj.insertlocal(_row);
        }

        public void DeleteLocalInvoke(Base _obj)
        {
            _obj.deletelocal();
        }

        public void UpdateLocalInvoke(Base _obj)
        {
            _obj.updatelocal();
        }

        /// <summary>
        /// Restarts the poll countdown and turns on both the file-verify and reload timers. This is
        /// what re-arms FileVerifyTimer after VerifyFileTimerElapsed switches it off.
        /// </summary>
        public void TimerWGetData()
        {
            ActiveInterface.DataPollTimer.Stop();
            ActiveInterface.DataPollTimer.Start();

            this.FileVerifyTimer.Enabled = true;
            this.ReloadTimer.Enabled = true;
        }

        /// <summary>
        /// Restarts the repeat timer first, so the next retry is scheduled even if the resend below
        /// throws.
        /// </summary>
        void ResendLastCommand(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.CommandRepeatTimer.Stop();
            this.CommandRepeatTimer.Start();

            // Any command containing "priteVikReport" is never resent, and that also covers every
            // command containing "priteVikReportW". Other commands are sent again after the
            // handler's thread sleeps three seconds.
            if (lastCmd.Contains("priteVikReport") == false && lastCmd.Contains("priteVikReportW") == false)
            {
                Thread.Sleep(3000);
                send_command(lastCmd, Base.coCommand);
            }
        }
        /// <summary>
        /// Runs on each timer tick while a data request is pending. It does nothing until the
        /// expected archive exists and ValidFile accepts it, so the timer keeps polling until then.
        /// </summary>
        private void ExtractDownloadedData(object sender, System.Timers.ElapsedEventArgs e)
        {

            if (Base.coGetData == null)
                return;

            String path_filename; 
            if (string.IsNullOrEmpty(Base.result_command))
                return;

            // Only the part of result_command before the first backslash is used. For example,
            // "data.zip\x" becomes the current directory + "\data.zip".
            path_filename = Directory.GetCurrentDirectory() + @"\" + Base.result_command.Split('\\')[0];
            if (ValidFile(path_filename) == true)
            {
                // Stops polling once the file is accepted, so the archive is unpacked only once
                // per request.
                ActiveInterface.DataPollTimer.Stop();
                ActiveInterface.DownloadCheckTimer.Enabled = true;
                try
                {
                    ZipClass zip; 
                    zip = new ZipClass();
                    // Unpacks into the working directory; LoadData then receives the archive path
                    // itself, not a folder.
                    zip.UnPack(path_filename, Directory.GetCurrentDirectory() + "\\", "");
                    Base.coGetData.LoadData(path_filename);

                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // Runs whether loading succeeded or showed an error. It repeats StopGetData's
                    // cleanup, and clearing coGetData makes later ticks return early.
                    this.aliases.Clear();

                    Base.bFirstBranerexData = false;
                    Cursor.Current = Cursors.Default;
                    this.pLoading.Visible = false;
                    if (Base.coGetData != null)
                        Base.coGetData.Refresh();

                    Base.coGetData = null;
                }
            }
        }

        /// <summary>
        /// Cancels a pending data request using the same cleanup as the end of
        /// ExtractDownloadedData. Refresh is called before coGetData is cleared, so the waiting
        /// object is refreshed even when no data was loaded.
        /// </summary>
        public void StopGetData()
        {
            this.aliases.Clear();

            Base.bFirstBranerexData = false;
            Cursor.Current = Cursors.Default;
            this.pLoading.Visible = false;
            if (Base.coGetData != null)
                Base.coGetData.Refresh();

            Base.coGetData = null;
        }

        /// <summary>
        /// Works as a one-shot timer: it disables itself on entry and is re-enabled only by
        /// TimerWGetData. A file check runs only when stateIsFile is non-empty and coIsFile is set.
        /// </summary>
        private void VerifyFileTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ActiveInterface.FileVerifyTimer.Enabled = false;
            ActiveInterface.FileVerifyTimer.Stop();

            if (string.IsNullOrEmpty(stateIsFile) == false)
            {
                if (Base.coIsFile == null)
                    return;

                TimerVerifyFile(Base.coIsFile.fileNameVerify);
            }
        }

        #endregion
    }
}
