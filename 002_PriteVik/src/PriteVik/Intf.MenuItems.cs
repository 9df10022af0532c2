/*
 * Handles clicks on the main window's menu items, either by starting an external report process or
 * by opening a document. For a report, it passes the session's login and server values to the
 * process and embeds its main window in the window's client area or in a tab page that is reused
 * for later clicks on the same item. For a document, it fills the module, category, document and
 * file fields from rows of ModulesTable and DocumentsTable, then either selects an open tab with
 * the same caption or calls ViewDocument. Any exception is shown in a message box, and the loading
 * state is reset.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.IO.Compression;
using System.Windows.Forms;
using System.Threading;
using wodHttpDLXComLib;
using System.Net.Mail;

namespace PriteVik
{
    public partial class Intf:PriteVik.Base
    {
        /// <summary>
        /// Holds a column value read from the DocumentsTable row of the most recently opened
        /// document; both document branches set it.
        /// </summary>
        string typeModule;

        /// <summary>
        /// Handles the Clicked event of the report and document menu items.
        /// </summary>
        /// <remarks>
        /// The handler starts the report program for the clicked item, embedded in the window or in a tab page,
        /// or shows the document bound to the item.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void MenuItemClick(object sender, EventArgs e)
        {
            Base.bReports = false;
            try
            {
                // Clicks on the strip itself are ignored, because the cast below needs a
                // ToolStripMenuItem.
                if (sender is MenuStrip)
                {
                    return;
                }

                // No click is acted on while the download or loading panel is visible, while
                // aliases are pending, or while bBlock is set.
                if (this.Intf.pDownloading.Visible || this.Intf.pLoading.Visible || this.Intf.aliases.Count > 0 || bBlock == true)
                    return;

                ToolStripMenuItem menu = (ToolStripMenuItem)sender;

                // Window, help and exit items are matched by caption, so any item that shares one
                // of these captions is ignored as well.
                if (menu.Text == ColorsMenuItem.Text || menu.Text == HelpMenuItem.Text || menu.Text == HelpContentsMenuItem.Text || menu.Text == ReportsMenuItem.Text
                    || menu.Text == MenuHorizontalItem.Text || menu.Text == ExitMenuItem.Text || menu.Text == AboutMenuItem.Text || menu.Text == WindowMenuItem.Text
                    || menu.Text == CascadeMenuItem.Text || menu.Text == TileHorizontalMenuItem.Text || menu.Text == TileVerticalMenuItem.Text || menu.Text == MinimizeAllMenuItem.Text
                    || menu.Text == MaximizeAllMenuItem.Text || menu.Text == CloseMenuItem.Text || menu.Text == CloseAllMenuItem.Text)
                    return;

                // An item counts as a document when DocumentNames maps its trimmed caption to a
                // non-empty value, or when it is top-level and its converted caption matches a
                // FORM_CODE row.
                bool bDocument = !Utils.StringEquals(DocumentNames[menu.Text.Trim()], "") ||
                    (DocumentsTable.Select(string.Format("FORM_CODE = '{0}'",Utils.StrConv(menu.Text))).Length != 0 && menu.OwnerItem == null);

                if (!bDocument)
                {
                    Base.bReports = false;
                    Process p=null;
                    // Joins nine values with the separator, ending with the client width and
                    // height of ActiveInterface. For example, values a, b, …, i become
                    // "a<sep>b<sep>…<sep>i".
                    string fParams =
                        _screen.logincode + Utils.branerexSepCol + _screen.loginname + Utils.branerexSepCol + _screen.loginpass + Utils.branerexSepCol + 
                        _screen.server_ip + Utils.branerexSepCol + _screen.server_port + Utils.branerexSepCol + _screen.exid + Utils.branerexSepCol + 
                        _screen.usrcode + Utils.branerexSepCol + ActiveInterface.ClientRectangle.Width + Utils.branerexSepCol + ActiveInterface.ClientRectangle.Height;

                    // Without tab pages, every click starts a new process and embeds it in the
                    // client area.
                    if (!this.Intf.bTabPage)
                    {
                        p = Process.Start(Application.StartupPath + fReports, fParams);
                        // Waiting for input idle and then sleeping briefly gives the process time
                        // to create its main window before MainWindowHandle is read.
                        p.WaitForInputIdle();
                        p.EnableRaisingEvents = true;
                        p.Exited += new EventHandler(OnReportExited);
                        Thread.Sleep(100);
                        EmbedWindow(p.MainWindowHandle, this.Intf.ClientHandle);
                    }
                    else
                    {
                        // The trimmed caption is the key, so each item has at most one report tab.
                        CurrentTabKey = menu.Text.Trim();
                        if (!this.Intf.listTabPages.ContainsKey(CurrentTabKey))
                        {
                            p = Process.Start(Application.StartupPath + fReports, fParams);
                            bool bi = p.WaitForInputIdle();
                            p.EnableRaisingEvents = true;
                            p.Exited += new EventHandler(OnReportExited);
                            Thread.Sleep(100);

                            BranerexTabPage = new TabPage("  " + CurrentTabKey + "  ");
                            // The page's Tag holds its process, which ties the tab to the running
                            // report.
                            BranerexTabPage.Tag = p;
                            this.Intf.BranerexTabPage.ImageIndex = 2;
                            BranerexTabPage.Font = new System.Drawing.Font(FontFamily.GenericSansSerif, 10F);
                            BranerexTabPage.BackColor = Color.FromArgb(230, 230, 228);
                            this.Intf.tcIntf.TabPages.Add(BranerexTabPage);
                            // Registering the page makes later clicks on this item reuse it
                            // instead of starting another process.
                            this.Intf.listTabPages.Add(CurrentTabKey,this.Intf.BranerexTabPage);
                            EmbedWindow(p.MainWindowHandle, this.Intf.BranerexTabPage.Handle);
                        }
                        else
                            this.Intf.BranerexTabPage = this.Intf.listTabPages[CurrentTabKey];
    
                        // Selects either the new page or the page reused from listTabPages.
                        ActiveInterface.tcIntf.SelectedTab = BranerexTabPage;
                    }
                    // Records the started process; when an existing tab was reused, p is still
                    // null, so null is stored.
                    Base.branerexIntf.procReport=p;
                }
                else if (menu.OwnerItem == null && DocumentsTable.Select(string.Format("FORM_CODE = '{0}'", Utils.StrConv(menu.Text), SelectedKey)).Length == 0)
                {
                    // Each lookup runs its own Select with a resolved format and takes the first
                    // row; an empty result throws, which the catch below handles.
                    this.Intf.modul = ModulesTable.Select(string.Format(Resources.StringResolver.Resolve(19032), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(18092)].ToString();
                    this.Intf.categorie = ModulesTable.Select(string.Format(Resources.StringResolver.Resolve(19032), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(18109)].ToString();
                    this.Intf.document = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19032), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(18126)].ToString();
                    this.Intf.documentcode = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19032), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(19065)].ToString();
                    // The file name is resolved from the raw document value before the next line
                    // replaces that value with its DocumentNames mapping, so these two lines must
                    // stay in this order.
                    this.Intf.fileName = ResolveFileName(this.Intf.document);
                    this.Intf.document = DocumentNames[this.Intf.document];
                    typeModule = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19032), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(734)].ToString();
                    CurrentTabKey = menu.Text;

                    // If a tab whose text equals the caption is already open, it is selected and
                    // the document is not opened again.
                    foreach (TabPage page in tcIntf.TabPages)
                    {
                        if (Utils.StringEquals(page.Text, CurrentTabKey))
                        {
                            tcIntf.SelectedTab = page;
                            return;
                        }
                    }
                    ViewDocument(this.Intf.fileName);
                }
                else if (menu.OwnerItem != null)
                {
                    // Looks up the untrimmed caption, unlike the trimmed lookup used to decide
                    // bDocument.
                    this.Intf.document = DocumentNames[menu.Text];
                    this.Intf.modul = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19082), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(18092)].ToString();
                    this.Intf.categorie = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19082), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(18109)].ToString();
                    this.Intf.documentcode = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19082), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(19065)].ToString();
                    this.Intf.fileName = ResolveFileName(menu.Text);
                    typeModule = DocumentsTable.Select(string.Format(Resources.StringResolver.Resolve(19082), Utils.StrConv(menu.Text)))[0][Resources.StringResolver.Resolve(734)].ToString();
                    CurrentTabKey = menu.Text;

                    foreach (TabPage page in tcIntf.TabPages)
                    {
                        if (Utils.StringEquals(page.Text, CurrentTabKey))
                        {
                            tcIntf.SelectedTab = page;
                            return;
                        }
                    }
                    ViewDocument(this.Intf.fileName);
                }
            }
            catch (Exception X)
            {
                // Clearing aliases and hiding the loading panel lifts the guard at the top of the
                // handler, so later clicks are processed again.
                DialogResult dr = MessageBox.Show(X.Message, GetIntl(ConstantsBase.Attention_));
                this.Intf.aliases.Clear();
                Base.bFirstBranerexData = false;
                Cursor.Current = Cursors.Default;
                this.Intf.pLoading.Visible = false;
                this.Refresh();
            }
        }
    }
}
