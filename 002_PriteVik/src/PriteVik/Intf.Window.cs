/*
 * Builds and drives the main window of Intf: module entries from the configuration tables go
 * either into the horizontal menu strip or into MenuTree, and tabs are closed through a drawn "x"
 * hit area. The form's close runs in two stages: FormClosing confirms, runs the shutdown steps and
 * hides the form, then CloseIntf closes it for real on a worker thread. It also reparents a child
 * window into a host window, retries that on a timer, and searches the menu tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using wodHttpDLXComLib;
using iTextSharp.text.pdf;

namespace PriteVik
{
    public partial class Intf: Base
    {
        /// <summary>
        /// Turns off AutoSize on each top-level menu item and its direct drop-down items only, so
        /// sizes set elsewhere stay fixed. Each top-level item is cast to ToolStripMenuItem, so any
        /// other item type there throws InvalidCastException.
        /// </summary>
        void InitMenu()
        {
            foreach (var _toplevel in mnHorizontal.Items)
            {
                ((ToolStripItem)_toplevel).AutoSize = false;
                foreach (var _item in ((ToolStripMenuItem)_toplevel).DropDownItems)
                {
                    ((ToolStripItem)_item).AutoSize = false;
                }
            }
        }

        /// <summary>
        /// Attaches MenuItemClick to each top-level item and its direct drop-downs. Calling this
        /// again adds the handler again, and a click then raises MenuItemClick once per attachment.
        /// </summary>
        void AssignPathMenu()
        {
            foreach (var _toplevel in mnHorizontal.Items)
            {
                ((ToolStripItem)_toplevel).Click += new EventHandler(MenuItemClick);
                foreach (var _item in ((ToolStripMenuItem)_toplevel).DropDownItems)
                {
                    ((ToolStripItem)_item).Click += new EventHandler(MenuItemClick);
                }
            }
        }

        /// <summary>
        /// reset false fills mnHorizontal and reset true fills MenuTree. The first pass adds one
        /// entry per LocalConfigTable row whose Guid matches a ModulesTable row, named by that
        /// module's ParentGuid. The second pass hangs each DocumentsTable row's Description under
        /// the entry found by the row's ParentGuid.
        /// </summary>
        void TranslateMen(bool reset)
        {
           
            string parentGuid = string.Empty;
            string sguid = string.Empty;
            ToolStripMenuItem _menuitem;
            // Serves as both the menu insertion index and the tree image index, rising by one per
            // added entry; with mmIntfModul 2 and three matches, entries land at 2, 3 and 4.
            int imenu = mmIntfModul;
            
            foreach (DataRow _rowMenu in LocalConfigTable.Rows)
            {
                 foreach (DataRow _rowModul in ModulesTable.Rows)
                    {
                        if (Utils.StringEquals(_rowMenu["Guid"], _rowModul["Guid"]))
                        {
                            parentGuid=_rowModul["ParentGuid"].ToString();
                            // Skips modules with no visible document row for that Guid; the Guid
                            // is trimmed and passed through Utils.StrConv before it goes between
                            // quotes in the filter.
                            if (DocumentsTable.Select(string.Format("Visible=1 and Guid='{0}'", Utils.StrConv(parentGuid.Trim()), SelectedKey)).Length == 0)
                                continue;
                            if (!reset)
                            {
                                ToolStripMenuItem _toolmenuitem = new ToolStripMenuItem(parentGuid);
                                mnHorizontal.Items.Insert(imenu, _toolmenuitem);
                                // The name drops "[" because the second pass looks items up by
                                // ParentGuid with "[" removed.
                                _toolmenuitem.Name = parentGuid.Replace("[", "");
                                if (DocumentsTable.Select(string.Format(
                                    "Visible=1 and Guid='{0}'", Utils.StrConv(parentGuid.Trim()), SelectedKey)).Length <= 0)
                                    _toolmenuitem.Tag = 1;
                            }
                            else
                            {
                                // Key and text are both parentGuid, so Nodes.Find in the second
                                // pass locates the node by it.
                                TreeNode _treenode = MenuTree.Nodes.Add(parentGuid, parentGuid, imenu);
                                if (DocumentsTable.Select(string.Format(
                                    "Visible=1 and Guid='{0}'", Utils.StrConv(parentGuid.Trim()), SelectedKey)).Length <= 0)
                                    _treenode.Tag = 1;
                            }
                            imenu++; 
                        }
                    }
                }
            
            
            foreach (DataRow _rowVisible in DocumentsTable.Rows)
            {
                parentGuid = _rowVisible["ParentGuid"].ToString();

                if (!reset)
                {
                    // The string indexer returns null when no item has that name, so documents
                    // whose parent entry was never added are skipped.
                    _menuitem = (ToolStripMenuItem)mnHorizontal.Items[
                        parentGuid.Trim().Replace("[", "")];
                    // Convert.ToInt16 turns a null Tag into 0, so untagged entries accept
                    // children.
                    if (_menuitem != null && System.Convert.ToInt16(_menuitem.Tag) != 1)
                    {
                        sguid = _rowVisible["Description"].ToString();
                        _menuitem = (ToolStripMenuItem)_menuitem.DropDownItems.Add(sguid);
                        _menuitem.Name = sguid.Replace("[", "");
                    }
                }
                else
                {
                    // searchAllChildren true searches the whole tree, and only the first match
                    // receives the child.
                    TreeNode[] _found = MenuTree.Nodes.Find(parentGuid, true);
                    TreeNode _treenode = _found.Length > 0 ? _found[0] : null;
                    if (_treenode != null && System.Convert.ToInt16(_treenode.Tag) != 1)
                    {
                        sguid = _rowVisible["Description"].ToString();
                        // Child nodes use image index 3 and Description with "[" removed as their
                        // key.
                        _treenode.Nodes.Add(sguid.Replace("[", ""), sguid, 3);
                    }
                }
            }
            // Only the menu strip needs click handlers; tree nodes are left as added.
            if (!reset)
                AssignPathMenu();
            
            
        }
        public override void deletelocal()
        {
        }

        /// <summary>
        /// Drops the head of listCommands and sends the new head, but only while two or more
        /// commands are queued, so the last one stays; [A, B] becomes [B] and B is sent.
        /// </summary>
        void SendNextCommand()
        {
            if (!(this.Intf.listCommands.Count > 1))
                return;
            listCommands.RemoveAt(0);
            this.Intf.send_command(this.Intf.listCommands[0]);
        }

        /// <summary>
        /// Returns the handle of the first MdiClient among Intf's controls, or IntPtr.Zero when
        /// there is none.
        /// </summary>
        public IntPtr ClientHandle
        {
            get
            {
                foreach (Control control in this.Intf.Controls)
                {
                    if (control is MdiClient)
                        return control.Handle;
                }
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// On refusal the close is cancelled and nothing else runs. Otherwise it kills the report
        /// process, runs BranerexApplicationClosing, starts PriteVik.exe from
        /// ApplicationStartupPath, posts the login code if needed and saves settings before handing
        /// the real close to CloseIntf.
        /// </summary>
        private void Intf_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool confirmed = Utils.ConfirmClose();

            if (!confirmed)
            {
                e.Cancel = true;
                return;
            }
            if (procReport != null)
            {
                try
                {
                    KillProcess(procReport);
                }
                catch (Exception ex)
                {
                }
            }

            BranerexApplicationClosing();

            Process.Start(ApplicationStartupPath + "\\PriteVik.exe");

            // Posts without blocking only when the client state is neither 0 nor cnctd; the body
            // is logincode followed by CRLF.
            if (this.httpClientDlx.State != 0 && this.httpClientDlx.State != HttpStates.cnctd)
            {
                this.httpClientDlx.Blocking = false;
                this.httpClientDlx.Request.Body = Base._screen.logincode + "\r\n";
                this.httpClientDlx.Request.Accept = "*/*";
                this.httpClientDlx.Request.UserAgent = " WOD_LIB/1.0";
                this.httpClientDlx.Post("/cgi/akc95.exe/WWW/PROCESS");
            }
            this.SaveBaseSettings();


            // This close is cancelled and the form hidden; CloseIntf repeats the close after two
            // seconds.
            Thread thread = new Thread(new ThreadStart(CloseIntf));
            thread.Start();
            this.Hide();
            e.Cancel=true;

        }

        /// <summary>
        /// Runs on the worker thread: it waits 2000 ms, then uses Invoke to get onto the UI thread.
        /// It unhooks Intf_FormClosing first, so the second Close skips the confirmation and
        /// shutdown steps.
        /// </summary>
        private void CloseIntf()
        {
            Thread.Sleep(2000);
            Invoke(new MethodInvoker(() =>
            {
                this.Intf.FormClosing -= new FormClosingEventHandler(this.Intf_FormClosing);
                Close();
            }));
        }
 
       
        private string BranerexParentGuid()
        {

            return BranerexGuid;
        }
        /// <summary>
        /// Records the selected tab in BranerexTabPage unless bTabPage is set.
        /// </summary>
        private void Intf_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.Intf.bTabPage)
                this.Intf.BranerexTabPage = this.Intf.tcIntf.SelectedTab;
        }

       /// <summary>
       /// Draws a red "x" 15 px in from the tab's right edge and the tab text at its left edge;
       /// tcIntf_MouseDown tests the matching area.
       /// </summary>
       private void tcIntf_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            e.Graphics.DrawString("x", e.Font, Brushes.Red, e.Bounds.Right - 15, e.Bounds.Top + 4);
            e.Graphics.DrawString(tcIntf.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left, e.Bounds.Top + 4);
            e.DrawFocusRectangle();
        }
        private void tcIntf_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            for (int i = 0; i < this.Intf.tcIntf.TabPages.Count; ++i)
            {
                Rectangle r = this.Intf.tcIntf.GetTabRect(i);
                // The hit box is 12×14 px, starting 15 px left of the tab's right edge and 3 px
                // below its top; a tab with Right 200 and Top 0 reacts to x 185–196 and y 3–16.
                Rectangle closeButton = new Rectangle(r.Right - 15, r.Top + 3, 12, 14);
                if (closeButton.Contains(e.Location))
                {
                    if (Utils.Confirm(GetIntl(418)))
                    {
                        TabPage tp = tcIntf.TabPages[i];
                        // A Tag on the page holds a hosted Process, killed if still running.
                        if (tp.Tag != null)
                            KillProcess((Process)tp.Tag);
                        // Forms hosted in the page are closed and disposed before the page is
                        // removed.
                        foreach (Control c in tp.Controls)
                        {
                            if (c is Form)
                            {
                                ((Form)c).Close();
                                ((Form)c).Dispose();
                            }
                        }
                        if (!bReports)
                            branerexIntf.procReport = null;

                        string sname = string.Empty;
                        // Reverse lookup of the page's key; if several keys point at it, the last
                        // one is removed.
                        foreach (KeyValuePair<string, TabPage> t in ActiveInterface.listTabPages)
                        {
                            if (t.Value == tp)
                                sname = t.Key;
                        }
                        if (!string.IsNullOrEmpty(sname))
                            ActiveInterface.listTabPages.Remove(sname);
                        
                        this.Intf.tcIntf.TabPages.Remove(tp);
                        // Only the first tab whose hit box holds the click is handled.
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Calls Kill only when the process has not exited. Kill can still throw if the process
        /// ends between the check and the call, and the caller in FormClosing catches that.
        /// </summary>
        void KillProcess(Process _proc)
        {
            if (!_proc.HasExited)
                _proc.Kill();
        }

        /// <summary>
        /// Stores both handles for timerFillContent_Elapsed, makes the parent window the child's
        /// parent, then sends message 0x0018 with wParam 1 to the child.
        /// </summary>
        internal void FillContent(IntPtr window, IntPtr parent)
        {
            handleChildWnd = window;
            handleParentWnd = parent;
            SetParent(handleChildWnd, handleParentWnd);
            SendMessage(handleChildWnd, 0x0018, 1, 0);
        }

       /// <summary>
       /// Each tick repeats SetParent with the stored handles. After five repeats the next tick
       /// stops the timer and resets the count, so a later start gets five tries again.
       /// </summary>
       void timerFillContent_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (fillContentCount < 5)
            {
                fillContentCount += 1;
                SetParent(handleChildWnd, handleParentWnd);
            }
            else
            {
                timerFillContent.Stop();
                fillContentCount = 0;
            }
        }

        #region ActionDemoMdi
        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }
        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }
        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }
        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild != null)
                this.ActiveMdiChild.Close();
        }
        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form form in this.MdiChildren)
                form.Close();
        }
        private void MinimizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form form in this.MdiChildren)
                form.WindowState = FormWindowState.Minimized;
        }
        private void MaximizeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form form in this.MdiChildren)
                form.WindowState = FormWindowState.Maximized;
        }
        #endregion

        /// <summary>
        /// Shows pTV before rebuilding through TranslateMenu; the service-menu handler below hides
        /// it instead.
        /// </summary>
        private void ServiceModulToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pTV.Visible = true;
            TranslateMenu();
        }
        private void ServiceMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pTV.Visible = false;
            TranslateMenu();
        }

        private void ExpandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MenuTree.ExpandAll();
        }
        private void CollapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MenuTree.CollapseAll();
        }

        /// <summary>
        /// Repeated clicks step through matches: it picks the first match whose Index exceeds the
        /// selected node's Index, else wraps to the first. Index is the position among siblings, so
        /// with selection Index 2 and matches at 1 and 4 it picks 4, then wraps to 1.
        /// </summary>
        private void tsbFind_Click(object sender, EventArgs e)
        {
            var pattern = tstbFind.Text.Trim();
            MenuTree.Focus();
            var nodes = SearchTreeNode(pattern);
            if (nodes.Count > 0)
            {
                if (MenuTree.SelectedNode == null)
                {
                    MenuTree.SelectedNode = nodes[0];
                }
                else
                {
                    bool bselectednode = false;
                    foreach (System.Windows.Forms.TreeNode node in nodes)
                    {
                        if (node.Index > MenuTree.SelectedNode.Index)
                        {
                            MenuTree.SelectedNode = node;
                            bselectednode = true;
                            break;
                        }
                    }
                    if (!bselectednode)
                    {
                        MenuTree.SelectedNode = nodes[0];
                    }
                }
            }
        }

        /// <summary>
        /// For each root, child matches from FindNodesByText come before the root itself, which
        /// matches on a lowercased substring test. An empty pattern matches every root, since
        /// Contains("") is true.
        /// </summary>
        List<System.Windows.Forms.TreeNode> SearchTreeNode(string pattern)
        {
            List<System.Windows.Forms.TreeNode> childlist = new List<TreeNode>();
            foreach (System.Windows.Forms.TreeNode node in MenuTree.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    childlist.AddRange(FindNodesByText(node.Nodes, pattern));
                }
                if (node.Text.ToLower().Contains(pattern.ToLower()))
                    childlist.Add(node);
            }
            return childlist;
        }
    
    }
}
