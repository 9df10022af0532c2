/*
 * Exercises the Colours form, opened from the System menu item ReportMenuItem01, and the password
 * form: each change made on a form is checked on the main window, in the static Utils settings, in
 * the server's data or at the next sign-in. Colours opens the form for a given window, and Raise
 * calls a control's non-public On... method by reflection in place of a user's click. Tests that
 * start a new window end with app.Restore in a finally block.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>The Colours form (menu System): colour, font, language, help viewer, their saving; the password form.</summary>
    [Collection("App")]
    public class SettingsTests
    {
        readonly App app;

        public SettingsTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// Clicks the top-level item named ReportMenuItem01 of the given window and returns the
        /// FColor form it opens, through app.Open.
        /// </summary>
        FColor Colours(Intf intf)
        {
            app.Ui(() => intf.mnHorizontal.Items.Cast<ToolStripItem>().First(i => i.Name == "ReportMenuItem01").PerformClick());
            return app.Open<FColor>();
        }

        /// <summary>
        /// Looks the method up on the control's own type among non-public instance methods, so
        /// protected handlers such as OnClick can be raised; a name that is not found ends in an
        /// exception.
        /// </summary>
        static void Raise(Control control, string method, System.EventArgs e)
        {
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void AColourSwatchPaintsTheMainWindow()
        {
            FColor colours = Colours(app.Intf);
            // Clicking swatch pColor5 makes its back colour the base colour, which must then show
            // on the top panel and in Utils.basecolor.
            Color swatch = app.Ui(() => { var p = App.Find<branerexPanel>(colours, "pColor5"); Raise(p, "OnClick", System.EventArgs.Empty); return p.BackColor; });
            Assert.Equal(swatch, app.Ui(() => app.Intf.pTopIntf.BackColor));
            Assert.Equal(swatch, Utils.basecolor);
            app.Ui(() => colours.Close());
        }

        [Fact]
        public void ChoosingALanguageRetranslatesTheMenus()
        {
            FColor colours = Colours(app.Intf);
            // Index 0 switches the menus to the texts checked next and index 1 back to English;
            // each change is polled because the menus are rebuilt after it.
            app.Ui(() => App.Find<ComboBox>(colours, "cbLanguage").SelectedIndex = 0);
            Assert.True(app.WaitFor(() => app.Menu("Administrare") != null && app.Menu("Utilizatori si drepturi") != null));
            app.Ui(() => App.Find<ComboBox>(colours, "cbLanguage").SelectedIndex = 1);
            Assert.True(app.WaitFor(() => app.Menu("Administration") != null));
            app.Ui(() => colours.Close());
        }

        [Fact]
        public void HelpOpensTheViewerChosen()
        {
            string viewer = Path.Combine(app.Dir, "viewer.sh"), shown = Path.Combine(app.Dir, "shown.txt");
            // The viewer is a shell script that writes its arguments to shown.txt, so the address
            // handed to it can be read back.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + shown + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            FColor colours = Colours(app.Intf);
            // Setting the path on the form is enough for Help to use it; it is cleared afterwards
            // so later help tests get the HelpPage form.
            app.Ui(() => colours.edWebView.Text = viewer);
            app.Ui(() => app.Menu("Help").DropDownItems[0].PerformClick());
            Assert.True(app.WaitFor(() => File.Exists(shown)));
            Assert.Equal("http://127.0.0.1:" + (app.Port - 1) + "/Help/SaTurnsUserManual.htm", File.ReadAllText(shown).Trim());
            app.Ui(() => colours.edWebView.Text = string.Empty);
            app.Ui(() => colours.Close());
        }

        [Fact]
        public void TheSettingsSavedOnCloseAreAppliedAtTheNextStart()
        {
            FColor colours = Colours(app.Intf);
            // The swatch, a font and language 0 are set before the form is closed, since closing
            // it saves them.
            Color swatch = app.Ui(() => { var p = App.Find<branerexPanel>(colours, "pColor9"); Raise(p, "OnClick", System.EventArgs.Empty); return p.BackColor; });
            Utils.basefont = new Font("DejaVu Sans", 10.5f);
            Utils.baselng = 0;
            app.Ui(() => colours.Close());

            // The settings in memory are then wiped, so what the new window shows can only come
            // from the saved file.
            Utils.basecolor = Color.Empty;
            Utils.basefont = null;
            Utils.baselng = 44;
            Intf again = app.Start("admin", "admin");
            try
            {
                Assert.True(app.WaitFor(() => again.mnHorizontal.Items.Cast<ToolStripItem>().Any(i => i.Text == "Administrare")));
                Assert.Equal(swatch, app.Ui(() => again.pTopIntf.BackColor));
                Assert.Equal("DejaVu Sans 10.5", app.Ui(() => again.mnHorizontal.Font.Name + " " + again.mnHorizontal.Font.Size));
            }
            finally
            {
                // The saved file is deleted so it does not carry into later tests.
                File.Delete(Path.Combine(Intf.ApplicationStartupPath, "Appearance.conf"));
                app.Restore();
            }
        }

        [Fact]
        public void AChangedPasswordIsTheOneTheNextSignInNeeds()
        {
            Intf ion = app.Start("ion", "ion");
            try
            {
                Assert.True(app.WaitFor(() => ion.mnHorizontal.Items.Cast<ToolStripItem>().Any(i => i.Text == "Administration")));
                FColor colours = Colours(ion);
                app.Ui(() => App.Find<Button>(colours, "btnChangePassword").PerformClick());
                FChangePassword form = app.Open<FChangePassword>();
                TextBox old = App.Find<TextBox>(form, "txtvechiparol");
                // The wrong old password is typed and Enter is sent to the private key handler by
                // reflection; the box it raises must start with the expected text.
                app.Later(() => { old.Text = "wrong"; form.GetType().GetMethod("txtvechiparol_KeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { old, new KeyPressEventArgs('\r') }); });
                Assert.StartsWith("Parola incorecta!", app.Answer(DialogResult.OK));
                app.Ui(() =>
                {
                    old.Text = "ion";
                    App.Find<TextBox>(form, "txtconfirmparol").Text = "ion2";
                    App.Find<TextBox>(form, "txtnouparol").Text = "ion2";
                    App.Find<Button>(form, "btnmodific").PerformClick();
                });
                // The server keeps the new password in psgusr.psgpass exactly as typed.
                Assert.True(app.WaitFor(() => (string)app.Server.Data.Tables["psgusr"].Select("uname = 'ion'")[0]["psgpass"] == "ion2"));

                // The old password must now be refused and the new one accepted; each start is
                // given its own session key as third argument.
                app.Intf = app.Start("ion", "ion", "Lion2");
                Assert.StartsWith("Unauthorized", app.Answer(DialogResult.OK));
                Intf signedIn = app.Start("ion", "ion2", "Lion3");
                Assert.True(app.WaitFor(() => signedIn.mnHorizontal.Items.Cast<ToolStripItem>().Any(i => i.Text == "Administration")));
            }
            finally
            {
                app.Restore();
            }
        }
    }
}
