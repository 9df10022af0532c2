using System.Linq;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    [Collection("App")]
    public class MainWindowTests
    {
        readonly App app;

        public MainWindowTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void SignInBuildsTheMenusFromTheServerTables()
        {
            Assert.True(app.Server.Sessions.ContainsKey("Ladmin"));
            Assert.Equal(new[] { "Users and rights" }, app.Ui(() => app.Menu("Administration").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            Assert.Equal("Users and rights", app.Ui(() => app.Intf.Controls.Find("branerexTreeView1", true).OfType<TreeView>().Single().Nodes["Administration"].Nodes[0].Text));
        }

        [Fact]
        public void ADocumentOpensInATabOnceAndItsCloseMarkClosesIt()
        {
            Form admin = app.Document("Users and rights");
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Intf.ApplicationStartupPath, "Admin.dll")));
            int tabs = app.Ui(() => app.Intf.tcIntf.TabCount);
            app.Ui(() => app.Menu("Users and rights").PerformClick());
            Assert.Equal(tabs, app.Ui(() => app.Intf.tcIntf.TabCount));
            Assert.Equal("Users and rights", app.Ui(() => app.Intf.tcIntf.SelectedTab.Text));

            System.Drawing.Rectangle mark = app.Ui(() => app.Intf.tcIntf.GetTabRect(app.Intf.tcIntf.SelectedIndex));
            app.Later(() => typeof(Intf).GetMethod("tcIntf_MouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(app.Intf, new object[] { app.Intf.tcIntf, new MouseEventArgs(MouseButtons.Left, 1, mark.Left + 5, mark.Top + 5, 0) }));
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => app.Intf.tcIntf.TabCount == tabs - 1 && admin.IsDisposed));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Assert.Equal("Unauthorized|Atentionare!", app.Refusal);
            Assert.False(app.Ui(() => app.Refused.mnHorizonatl.Items.Cast<ToolStripItem>().Any(i => i.Text == "Administration")));
        }

        [Fact]
        public void HelpShowsTheHelpPageOfTheServer()
        {
            app.Ui(() => app.Menu("Help").DropDownItems[0].PerformClick());
            HelpPage page = app.Open<HelpPage>();
            Assert.Equal("http://127.0.0.1:" + (app.Port - 1) + "/Help/SaTurnsUserManual.htm", app.Ui(() => page.Text));
            Assert.True(app.WaitFor(() => page.Controls.OfType<RichTextBox>().Single().Text.Contains("User manual")), app.Ui(() => page.Controls.OfType<RichTextBox>().Single().Text));
            app.Ui(() => page.Close());
        }

        [Fact]
        public void F1ShowsTheHelpPageOfTheServer()
        {
            // F1 raises HelpRequested on the focused form (the toolkit's part); the form's handler opens the help.
            app.Ui(() => typeof(Control).GetMethod("OnHelpRequested", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(app.Intf, new object[] { new HelpEventArgs(System.Drawing.Point.Empty) }));
            HelpPage page = app.Open<HelpPage>();
            Assert.Equal("http://127.0.0.1:" + (app.Port - 1) + "/Help/SaTurnsUserManual.htm", app.Ui(() => page.Text));
            app.Ui(() => page.Close());
        }

        [Fact]
        public void AboutShowsTheSignedInUser()
        {
            app.Ui(() => app.Menu("About").PerformClick());
            Despre about = app.Open<Despre>();
            Assert.Contains("admin (USR001)", app.Ui(() => App.Texts(about)));
            app.Ui(() => about.Close());
        }
    }
}
