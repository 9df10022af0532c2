/*
 * Drives the signed-in main window (Intf) through the shared App fixture: menus built from the
 * server's tables, documents opened in tabs or as MDI children, help, about, exit, the report
 * program and the development mode of a module. Each test acts on the window through app.Ui, or
 * through app.Later when the step opens a modal box that app.Answer then dismisses. It polls with
 * app.WaitFor for results that arrive later. Tests that change shared state (the server's data,
 * Intf.ApplicationStartupPath, Utils.basefont, bTabPage, the signed-in window) put it back in
 * finally blocks and call app.Restore, since every class in the App collection uses the same
 * fixture.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    [Collection("App")]
    public class MainWindowTests
    {
        /// <summary>
        /// The collection's fixture, holding the signed-in main window (Intf), the server with its
        /// sessions and data, and the helpers that act on both.
        /// </summary>
        readonly App app;

        public MainWindowTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void SignInBuildsTheMenusFromTheServerTables()
        {
            // Sessions are keyed by "L" followed by the user name, as the later "Lmaria" checks
            // show; the fixture's window signed in as admin.
            Assert.True(app.Server.Sessions.ContainsKey("Ladmin"));
            // The menu tree branerexTreeView1 carries the same entries as the horizontal menu, so
            // the first child of its Administration node has the same text as the menu's only
            // item.
            Assert.Equal(new[] { "Users and rights" }, app.Ui(() => app.Menu("Administration").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            Assert.Equal("Users and rights", app.Ui(() => app.Intf.Controls.Find("branerexTreeView1", true).OfType<TreeView>().Single().Nodes["Administration"].Nodes[0].Text));
        }

        [Fact]
        public void ADocumentOpensInATabOnceAndItsCloseMarkClosesIt()
        {
            // app.Document returns the form of the named document; clicking its menu again must
            // reuse that tab, so the tab count stays the same and the tab is selected.
            Form admin = app.Document("Users and rights");
            // Checks that Admin.dll sits in the startup folder next to the program.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Intf.ApplicationStartupPath, "Admin.dll")));
            int tabs = app.Ui(() => app.Intf.tcIntf.TabCount);
            app.Ui(() => app.Menu("Users and rights").PerformClick());
            Assert.Equal(tabs, app.Ui(() => app.Intf.tcIntf.TabCount));
            Assert.Equal("Users and rights", app.Ui(() => app.Intf.tcIntf.SelectedTab.Text));

            // The close mark is drawn at the right end of the tab.
            System.Drawing.Rectangle mark = app.Ui(() => app.Intf.tcIntf.GetTabRect(app.Intf.tcIntf.SelectedIndex));
            // tcIntf_MouseDown is private, so a left click is sent to it by reflection at 10
            // pixels left of the tab's right edge and 5 below its top, inside the close mark; it
            // goes through Later because the click asks for confirmation, which Answer gives as
            // Yes.
            app.Later(() => typeof(Intf).GetMethod("tcIntf_MouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(app.Intf, new object[] { app.Intf.tcIntf, new MouseEventArgs(MouseButtons.Left, 1, mark.Right - 10, mark.Top + 5, 0) }));
            app.Answer(DialogResult.Yes);
            // Closing must remove exactly this one tab and dispose the document's form.
            Assert.True(app.WaitFor(() => app.Intf.tcIntf.TabCount == tabs - 1 && admin.IsDisposed));
        }

        [Fact]
        public void ADocumentWhoseNameHasAnApostropheOpensFromTheMenu()
        {
            // Two rows of the English text table are renamed to hold an apostrophe; the DataSet is
            // locked around every read and write because the server uses it too.
            System.Data.DataRow module, text;
            lock (app.Server.Data)
            {
                module = app.Server.Data.Tables["tableIntl_en"].Rows.Cast<System.Data.DataRow>().First(r => r["Text"].ToString() == "Examples");
                text = app.Server.Data.Tables["tableIntl_en"].Rows.Cast<System.Data.DataRow>().First(r => r["Text"].ToString() == "Products");
            }
            try
            {
                lock (app.Server.Data)
                {
                    module["Text"] = "Pat's examples";
                    text["Text"] = "Pat's products";
                }
                // Restore follows the change so the menus are built again from the changed table,
                // as the click on "Pat's products" needs.
                app.Restore();
                app.Later(() => app.Menu("Pat's products").PerformClick());
                // The document counts as open once its tab is listed, the window's aliases list is
                // empty and the loading panel has gone; on failure the message lists the titles of
                // the open forms.
                Assert.True(app.WaitFor(() => app.Intf.listTabPages.ContainsKey("Pat's products") && app.Intf.aliases.Count == 0 && !app.Intf.pLoading.Visible),
                    app.Ui(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text))));
                // The tab is taken down by hand: its form is closed and the tab removed both from
                // listTabPages and from tcIntf, so the two stay in step.
                app.Ui(() =>
                {
                    TabPage tab = app.Intf.listTabPages["Pat's products"];
                    tab.Controls.OfType<Form>().Single().Close();
                    app.Intf.listTabPages.Remove("Pat's products");
                    app.Intf.tcIntf.TabPages.Remove(tab);
                });
            }
            finally
            {
                lock (app.Server.Data)
                {
                    // The original texts are put back and the menus rebuilt even when an assertion
                    // failed, so later tests find Examples and Products again.
                    module["Text"] = "Examples";
                    text["Text"] = "Products";
                }
                app.Restore();
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            // app.Refusal and app.Refused come from a sign-in the server refused; the refused
            // window must offer no Administration menu.
            Assert.Equal("Unauthorized|Atentionare!", app.Refusal);
            Assert.False(app.Ui(() => app.Refused.mnHorizontal.Items.Cast<ToolStripItem>().Any(i => i.Text == "Administration")));
            // Exit after a refusal closes the window and leaves the settings of an earlier good exit as they were: the refused session read none.
            string folder = ProgramFolder("refused"), startup = Intf.ApplicationStartupPath, saved = ";VA01-007;RGB10;20;30\n////VA01-007;Tahoma;10.5;\n::::VA01-007;44\n";
            // The settings file is written before the refused window starts, so after Exit it can
            // be compared with known content.
            File.WriteAllText(Path.Combine(folder, "Appearance.conf"), saved);
            System.Drawing.Font font = Utils.basefont;
            // app.Start signs in on a new window; the refusal box it raises is answered OK.
            Intf refused = app.Start("admin", "wrong");
            app.Answer(DialogResult.OK);
            try
            {
                // Exit writes its settings under Intf.ApplicationStartupPath, so the path is
                // pointed at the prepared folder; both it and basefont are put back in finally.
                Intf.ApplicationStartupPath = folder;
                Utils.basefont = null;
                app.Later(() => Item(refused, "mnExit").PerformClick());
                app.Answer(DialogResult.Yes);
                Assert.True(app.WaitFor(() => refused.IsDisposed));
                Assert.Equal(saved, File.ReadAllText(Path.Combine(folder, "Appearance.conf")));
            }
            finally
            {
                Utils.basefont = font;
                Intf.ApplicationStartupPath = startup;
                app.Restore();
            }
        }

        /// <summary>A folder where the program is, with a PriteVik.exe that notes it was started: Exit starts the program again from there.</summary>
        string ProgramFolder(string name)
        {
            string folder = Path.Combine(app.Dir, name), program = Path.Combine(folder, "PriteVik.exe");
            Directory.CreateDirectory(folder);
            // PriteVik.exe here is a shell script that creates a file named started next to
            // itself, so a test can see that Exit launched it; chmod makes it runnable, which
            // needs a Unix-like system.
            File.WriteAllText(program, "#!/bin/sh\ntouch \"$(dirname \"$0\")/started\"\n");
            Process.Start("chmod", "+x " + program).WaitForExit();
            return folder;
        }

        [Fact]
        public void HelpShowsTheHelpPageOfTheServer()
        {
            app.Ui(() => app.Menu("Help").DropDownItems[0].PerformClick());
            HelpPage page = app.Open<HelpPage>();
            Assert.Equal("http://127.0.0.1:" + (app.Port - 1) + "/Help/SaTurnsUserManual.htm", app.Ui(() => page.Text));
            // The page's text loads after the form opens, so it is polled; on failure the message
            // shows what the box holds.
            Assert.True(app.WaitFor(() => page.Controls.OfType<RichTextBox>().Single().Text.Contains("User manual")), app.Ui(() => page.Controls.OfType<RichTextBox>().Single().Text));
            app.Ui(() => page.Close());
        }

        [Fact]
        public void F1ShowsTheHelpPageOfTheServer()
        {
            // F1 raises HelpRequested on the focused form (the toolkit's part); the form's handler opens the help.
            app.Ui(() => typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(app.Intf, new object[] { new HelpEventArgs(System.Drawing.Point.Empty) }));
            // Whatever raised it, the help opens as the same HelpPage with the same address as the
            // menu's.
            HelpPage page = app.Open<HelpPage>();
            Assert.Equal("http://127.0.0.1:" + (app.Port - 1) + "/Help/SaTurnsUserManual.htm", app.Ui(() => page.Text));
            app.Ui(() => page.Close());
        }

        [Fact]
        public void AboutShowsTheSignedInUser()
        {
            app.Ui(() => app.Menu("About").PerformClick());
            Despre about = app.Open<Despre>();
            // App.Texts(about) gives the about box's texts, in which the user shows as name
            // followed by code in brackets.
            Assert.Contains("admin (USR001)", app.Ui(() => App.Texts(about)));
            app.Ui(() => about.Close());
        }

        /// <summary>
        /// Finds a menu item by Name among the top-level items of mnHorizontal and their direct
        /// drop-down items, one level deep; Single throws when no item or more than one has the
        /// name.
        /// </summary>
        static ToolStripItem Item(Intf intf, string name)
        {
            return intf.mnHorizontal.Items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>())).Single(i => i.Name == name);
        }

        [Fact]
        public void TheWindowCommandsArrangeTheOpenDocuments()
        {
            // Documents are MDI children of the main window when it does not open them in tabs.
            app.Restore();
            // bTabPage is set back to true in finally, the mode the other tests expect.
            app.Ui(() => app.Intf.bTabPage = false);
            try
            {
                // Each document is opened and waited for in turn, with the child count required to
                // grow by one each time.
                foreach (string document in new[] { "Products", "Orders" })
                {
                    int open = app.Ui(() => app.Intf.MdiChildren.Length);
                    app.Ui(() => app.Menu(document).PerformClick());
                    Assert.True(app.WaitFor(() => app.Intf.MdiChildren.Length == open + 1 && app.Intf.aliases.Count == 0 && !app.Intf.pLoading.Visible));
                }
                Form[] documents = app.Ui(() => app.Intf.MdiChildren);
                // Cascade offsets the windows, so their locations differ.
                app.Ui(() => Item(app.Intf, "CascadeMenuItem").PerformClick());
                Assert.NotEqual(app.Ui(() => documents[0].Location), app.Ui(() => documents[1].Location));
                // ReportMenuItem09 lays the two side by side (same top, different left) and
                // ReportMenuItem08 stacks them (same left, different top), as the asserts check.
                app.Ui(() => Item(app.Intf, "ReportMenuItem09").PerformClick());
                Assert.True(app.Ui(() => documents[0].Top == documents[1].Top && documents[0].Left != documents[1].Left));
                app.Ui(() => Item(app.Intf, "ReportMenuItem08").PerformClick());
                Assert.True(app.Ui(() => documents[0].Left == documents[1].Left && documents[0].Top != documents[1].Top));
                app.Ui(() => Item(app.Intf, "MinimizeAllMenuItem").PerformClick());
                Assert.All(documents, d => Assert.Equal(FormWindowState.Minimized, app.Ui(() => d.WindowState)));
                app.Ui(() => Item(app.Intf, "MaximizeAllMenuItem").PerformClick());
                // Mono's MDI keeps one child maximized at a time: the others are restored.
                Assert.Equal(new[] { FormWindowState.Normal, FormWindowState.Maximized }, app.Ui(() => documents.Select(d => d.WindowState).OrderBy(s => s).ToArray()));
                // The main window is activated before the second document, so that document is the
                // active MDI child when CloseMenuItem is clicked and one child is left.
                app.Ui(() => { app.Intf.Activate(); documents[1].Activate(); });
                app.Ui(() => Item(app.Intf, "CloseMenuItem").PerformClick());
                Assert.Single(app.Ui(() => app.Intf.MdiChildren));
                app.Ui(() => Item(app.Intf, "CloseAllMenuItem").PerformClick());
                Assert.True(app.WaitFor(() => app.Intf.MdiChildren.Length == 0));
            }
            finally
            {
                // Whatever a failed assertion left open is closed before tabs are turned back on.
                app.Ui(() => { foreach (Form document in app.Intf.MdiChildren) document.Close(); });
                app.Ui(() => app.Intf.bTabPage = true);
            }
        }

        [Fact]
        public void ExitAsksThenLogsOutSavesTheSettingsAndStartsTheProgramAgain()
        {
            // The program's folder here, where the settings are saved.
            string folder = ProgramFolder("program");
            string startup = Intf.ApplicationStartupPath;
            // maria signs in on a window of her own, which Exit is then tried on.
            Intf maria = app.Start("maria", "maria");
            try
            {
                // The folder is set once maria has signed in: her sign-in reads the settings where the program is.
                Assert.True(app.WaitFor(() => maria.mnHorizontal.Items.Cast<ToolStripItem>().Any(i => i.Text == "Administration") && maria.aliases.Count == 0));
                Intf.ApplicationStartupPath = folder;
                Assert.True(app.Server.Sessions.ContainsKey("Lmaria"));
                // Answering No refuses the exit, so the window must stay.
                app.Later(() => Item(maria, "mnExit").PerformClick());
                app.Answer(DialogResult.No);
                // The refused closing ends once its box has gone: a Close inside it would be ignored.
                Assert.True(app.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")));
                // A short pause lets any late close take effect before the check that the window
                // was not disposed.
                System.Threading.Thread.Sleep(500);
                Assert.False(app.Ui(() => maria.IsDisposed));
                app.Later(() => Item(maria, "mnExit").PerformClick());
                app.Answer(DialogResult.Yes);
                // Yes closes the window and the server drops the Lmaria session.
                Assert.True(app.WaitFor(() => maria.IsDisposed && !app.Server.Sessions.ContainsKey("Lmaria")));
                // Exit saves its settings in the prepared folder, and the script there writes
                // started once Exit has run it again.
                Assert.True(File.Exists(Path.Combine(folder, "Appearance.conf")));
                Assert.True(app.WaitFor(() => File.Exists(Path.Combine(folder, "started"))));
                // No message box or thread exception dialog may be left over from the exit.
                Assert.Null(app.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" || f is ThreadExceptionDialog)));
            }
            finally
            {
                Intf.ApplicationStartupPath = startup;
                app.Restore();
            }
        }

        [Fact]
        public void AReportOfTheMenuTreeStartsTheReportProgramWithTheSignInData()
        {
            // The report program is copied from the test's output folder to
            // Application.StartupPath and deleted there in finally.
            string report = Path.Combine(Application.StartupPath, "priteVikReportW.exe");
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "priteVikReportW.exe"), report, true);
            TreeView tree = app.Ui(() => app.Intf.Controls.Find("branerexTreeView1", true).OfType<TreeView>().Single());
            Panel panel = app.Ui(() => app.Intf.Controls.Find("pTV", true).OfType<Panel>().Single());
            // Reports shows the menu tree's panel, which holds the whole tree.
            app.Ui(() => app.Menu("Reports").PerformClick());
            // The tree must fit inside its panel's client width; on failure the message gives both
            // widths.
            Assert.True(app.Ui(() => panel.Visible && tree.Right <= panel.ClientSize.Width), app.Ui(() => tree.Right + " > " + panel.ClientSize.Width));
            app.Ui(() => app.Menu("Reports").PerformClick());
            // OnMenuNodeClick is private, so a double click (click count 2) on the named node is
            // sent to it by reflection, through Later since it can open a box.
            System.Action<string> doubleClick = name => app.Later(() => typeof(Intf).GetMethod("OnMenuNodeClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(app.Intf, new object[] { tree, new TreeNodeMouseClickEventArgs(tree.Nodes.Find(name, true).Single(), MouseButtons.Left, 2, 0, 0) }));
            doubleClick("DayPortal");
            // Embedding the report's window in the tab (user32 SetParent) is Windows-only: Mono's refusal comes in the code's error box.
            Assert.StartsWith("SetParent", app.Answer(DialogResult.OK));
            // The tab's Tag holds the started report process.
            Process started = app.Ui(() => (Process)app.Intf.listTabPages["DayPortal"].Tag);
            try
            {
                // The arguments are the sign-in fields, each ended by "*|": here Ladmin, admin
                // twice, the loopback host, app.Port, EX1 and USR001, in that order.
                Assert.StartsWith("Ladmin*|admin*|admin*|127.0.0.1*|" + app.Port + "*|EX1*|USR001*|", started.StartInfo.Arguments);
                Assert.False(started.HasExited);
            }
            finally
            {
                // The process is killed and its tab removed from both tcIntf and listTabPages, so
                // later tests start without the DayPortal tab.
                started.Kill();
                app.Ui(() => app.Intf.tcIntf.TabPages.Remove(app.Intf.listTabPages["DayPortal"]));
                app.Ui(() => app.Intf.listTabPages.Remove("DayPortal"));
                File.Delete(report);
            }
            // The tree's Horizontal menu node shows the horizontal menu again in place of the tree.
            app.Ui(() => app.Menu("Reports").PerformClick());
            doubleClick("nodeUserW53");
            Assert.True(app.WaitFor(() => app.Intf.mnHorizontal.Visible && !panel.Visible, 3000));
        }

        /// <summary>
        /// The development server a module's developer hands to BranerexStartDev: it writes the tables asked for where GetTablesBaseDev
        /// reads them (here a copy of the stand-in's) and keeps the commands it is sent.
        /// </summary>
        public class DevServer
        {
            /// <summary>
            /// Appended to each table's name to form its file name.
            /// </summary>
            public static string BranerexIDDev = "dev";
            public static string BranerexPathDev;
            public readonly System.Collections.Generic.List<string> Commands = new System.Collections.Generic.List<string>();
            public System.Data.DataSet Data;

            public void BranerexServerRunCommandDev(string cmd, string guid, Base form)
            {
                // Each alias of the form's window is written with its schema to BranerexPathDev +
                // alias + BranerexIDDev + ".xml"; with path /tmp/d/ and alias psgusr that is
                // /tmp/d/psgusrdev.xml.
                foreach (string alias in form.Intf.aliases)
                    Data.Tables[alias].WriteXml(BranerexPathDev + alias + BranerexIDDev + ".xml", System.Data.XmlWriteMode.WriteSchema);
            }

            public string BranerexServerRunCommandBranerexDev(string cmd, Intf intf)
            {
                // Commands are recorded in order and an empty string is the reply.
                Commands.Add(cmd);
                return string.Empty;
            }
        }

        [Fact]
        public void InDevelopmentModeAModuleRunsAgainstTheServerItsCallerHandsIn()
        {
            // The path ends with a slash because table names are appended to it directly.
            DevServer.BranerexPathDev = Path.Combine(app.Dir, "dev") + "/";
            Directory.CreateDirectory(DevServer.BranerexPathDev);
            DevServer server = new DevServer();
            lock (app.Server.Data)
                server.Data = app.Server.Data.Copy();
            string startup = Intf.ApplicationStartupPath;
            dorledex.Admin admin = null;
            try
            {
                // The module has its tables once BranerexStartDev returns: the signed-in windows of this process must not poll for them.
                admin = app.Ui(() => { var module = new dorledex.Admin(); module.BranerexStartDevIntern(); module.BranerexStartDev(server); Base.coGetData = null; return module; });
                DataGridView users = App.Find<DataGridView>(admin, "gridUsers");
                Assert.Contains("maria", app.Ui(() => users.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["uname"].Value.ToString().Trim()).ToArray()));
                app.Ui(() => users.CurrentCell = users.Rows.Cast<DataGridViewRow>().First(r => r.Cells["uname"].Value.ToString().Trim() == "maria").Cells["uname"]);
                app.Later(() => App.Find<ToolStrip>(admin, "tsUser").Items["tsbDeleteUser"].PerformClick());
                app.Answer(DialogResult.Yes);
                // Deleting maria must send exactly this command, naming her code USR003; on
                // failure the message lists the commands received.
                Assert.True(app.WaitFor(() => server.Commands.Contains("Admin /N/DELETELIST/LIST psgusr usrcode USR003 /L#")), string.Join("; ", server.Commands));
                // The shared server still has USR003, so the delete went only to the dev server.
                Assert.Single(app.Server.Data.Tables["psgusr"].Select("usrcode = 'USR003'"));
            }
            finally
            {
                // DevMode and coGetData are static fields of Base, shared by every window of the
                // process, so they are reset whatever the test's outcome.
                Base.DevMode = false;
                Base.coGetData = null;
                if (admin != null)
                    app.Ui(() => { admin.Dispose(); admin.Intf.Dispose(); });
                Intf.ApplicationStartupPath = startup;
                app.Restore();
            }
        }
    }
}
