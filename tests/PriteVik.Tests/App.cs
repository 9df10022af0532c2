using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BranerexServer;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>
    /// The server stand-in on 127.0.0.1 and the program's main window, signed in as admin, on a UI thread of the tests.
    /// </summary>
    public class App : IDisposable
    {
        public readonly Server Server;
        public readonly int Port;
        /// <summary>
        /// A new folder for each run, so modules and data never mix with those of a run left
        /// behind.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "pvtest" + Guid.NewGuid().ToString("N"));
        public Intf Intf;
        public Intf Main;
        Control host;
        public Intf Refused;
        public string Refusal;

        public App()
        {
            // OnLoad reads the Visual FoxPro client table unless Intf.inf stands beside the program: here the test host.
            File.WriteAllText(Path.Combine(Application.StartupPath, "Intf.inf"), "");
            // Removed here and again in Dispose, so every run starts without one written before.
            File.Delete(Path.Combine(Application.StartupPath, "Appearance.conf"));
            Directory.CreateDirectory(Path.Combine(Dir, "modules"));
            // The modules the server hands out; Dispose deletes files of these names from the
            // program folder.
            foreach (string dll in new[] { "Admin.dll", "Examples.dll", "ExamplesGridEdit.dll", "ExamplesTree.dll", "ExamplesTreeList.dll", "ExamplesXTreeList.dll", "ExamplesTreeListDocument.dll", "ExamplesLookup.dll", "ExamplesTreeListFiles.dll", "ExamplesTreeFiles.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(Dir, "modules", dll));
            // The system picks a free port for a listener that is released at once; the server
            // gets the number after it, e.g. 50000 gives 50001.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port + 1;
            free.Stop();
            Server = new Server(Port, Path.Combine(Dir, "data"), Path.Combine(Dir, "modules"));
            Server.Start();
            ManualResetEvent ready = new ManualResetEvent(false);
            // All forms live on this one STA thread, and host is made here so Invoke and
            // BeginInvoke run work on it; being a background thread, it does not keep the test
            // process alive.
            Thread ui = new Thread(() =>
            {
                host = new Control();
                host.CreateControl();
                Refused = New("admin", "wrong", null);
                // Set before Application.Run, which never returns while the loop runs, so the
                // constructor only waits until host exists.
                ready.Set();
                Application.Run(Refused);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
            // The wrong password raises a message box; it is answered before the real sign-in, and
            // its text stays in Refusal.
            Intf = Refused;
            Refusal = Answer(DialogResult.OK);
            Intf = Main = Start("admin", "admin");
            Assert.True(WaitFor(() => Menu("Administration") != null), "the menu was not built");
        }

        /// <summary>After a test that started other windows: the signed-in session of the fixture's main window again.</summary>
        public void Restore()
        {
            // The sign-in values are static, so a test that signed in as someone else leaves them
            // changed; "Ladmin" is the session New builds for admin.
            Intf = Base.branerexIntf = Main;
            Base._screen.logincode = "Ladmin";
            Base._screen.loginname = Base._screen.loginpass = "admin";
            Utils.baselng = 44;
            Quiet(Main);
            Ui(() => Main.TranslateMenu());
            // No aliases left is also what Document waits for: the window has finished loading.
            Assert.True(WaitFor(() => Menu("Administration") != null && Main.aliases.Count == 0));
        }

        /// <summary>Creates a main window with these sign-in data and shows it.</summary>
        public Intf Start(string user, string password, string session = null)
        {
            // Quiet(null) stops the download timers of every open main window before the new one
            // is made.
            Quiet(null);
            return Ui(() =>
            {
                Intf intf = New(user, password, session);
                intf.Show();
                return intf;
            });
        }

        Intf New(string user, string password, string session)
        {
            return new Intf(new[] { string.Join("*|", session ?? "L" + user, user, password, "127.0.0.1", Port.ToString(), "EX1", "USR001") });
        }

        /// <summary>
        /// One main window to a process is what the code is made for (its transfer state is static):
        /// the other windows stop polling for downloads while one signs in or loads.
        /// </summary>
        void Quiet(Intf keep)
        {
            // The private field is read by name, so renaming DownloadCheckTimer makes this throw
            // at run time.
            foreach (Intf open in Ui(() => Application.OpenForms.OfType<Intf>().Where(i => i != keep).ToList()))
                Ui(() => ((System.Timers.Timer)typeof(Intf).GetField("DownloadCheckTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(open)).Stop());
        }

        public T Ui<T>(Func<T> f)
        {
            // Blocks until the UI thread has run f; an exception thrown there comes back to the
            // caller.
            return (T)host.Invoke(f);
        }

        public void Ui(Action a)
        {
            host.Invoke(a);
        }

        /// <summary>Runs a user action that may open a modal dialog, without waiting for it.</summary>
        public void Later(Action a)
        {
            // Returns at once, so a modal dialog the action opens does not block the test; an
            // exception in it never reaches the test.
            host.BeginInvoke(a);
        }

        public bool WaitFor(Func<bool> condition, int ms = 15000)
        {
            // Polls every 100 ms on the UI thread for up to 15 s; on timeout it returns false
            // rather than throwing, so callers assert on the result.
            for (int waited = 0; waited < ms; waited += 100)
            {
                if (Ui(condition))
                    return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public ToolStripMenuItem Menu(string text)
        {
            // Only top-level items and their direct drop-down items are searched; the first with
            // this text wins.
            return Intf.mnHorizontal.Items.OfType<ToolStripMenuItem>()
                .SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>()))
                .FirstOrDefault(i => i.Text == text);
        }

        /// <summary>Opens the context menu of the control and clicks its item (the menu's ItemClicked, which Mono's PerformClick does not raise).</summary>
        public void ClickContextMenu(Control control, string item)
        {
            Ui(() =>
            {
                ContextMenuStrip menu = control.ContextMenuStrip;
                menu.Show(control, new System.Drawing.Point(5, 5));
                Assert.True(menu.Items[item].Enabled, item);
                typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[item]) });
                menu.Close();
            });
        }

        /// <summary>Opens a document from the horizontal menu and returns the form its tab shows.</summary>
        public Form Document(string menuText)
        {
            Ui(() => Menu(menuText).PerformClick());
            Form form = null;
            // A tab with the form is not enough: the aliases must be loaded and the loading panel
            // hidden before the document can be used.
            Assert.True(WaitFor(() => (form = Intf.tcIntf.TabPages.Cast<TabPage>().Where(p => p.Text == menuText).SelectMany(p => p.Controls.OfType<Form>()).FirstOrDefault()) != null
                && Intf.aliases.Count == 0 && !Intf.pLoading.Visible), "the document " + menuText + " did not open");
            return form;
        }

        public Form OpenNamed(string name)
        {
            Form form = null;
            // The newest visible form of this name; WaitFor does not throw, so the assert reports
            // a timeout.
            WaitFor(() => (form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == name && f.Visible)) != null);
            Assert.NotNull(form);
            return form;
        }

        /// <summary>A control and all the controls in it.</summary>
        public static System.Collections.Generic.IEnumerable<Control> All(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Throws unless exactly one control of this name exists anywhere below parent.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public T Open<T>() where T : Form
        {
            T form = null;
            Assert.True(WaitFor(() => (form = Application.OpenForms.OfType<T>().LastOrDefault()) != null),
                typeof(T).Name + " did not open; open: " + Ui(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text))));
            return form;
        }

        /// <summary>The item of this name on the tool strips in a control.</summary>
        public static ToolStripItem Item(Control parent, string name)
        {
            return All(parent).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        /// <summary>Closes the open forms of these types, the newest first: a modal one by its dialog result.</summary>
        public void Close(params string[] types)
        {
            Ui(() =>
            {
                // The list is copied first because disposing a form changes OpenForms; setting
                // DialogResult ends ShowDialog.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => types.Contains(f.GetType().Name)).Reverse().ToList())
                    if (form.Modal)
                        form.DialogResult = DialogResult.Cancel;
                    else
                        form.Dispose();
            });
        }

        /// <summary>Waits for a message box and answers it; returns its text and caption as "text|caption".</summary>
        public string Answer(DialogResult answer)
        {
            Form box = null;
            // MessageBoxForm and its private field msgbox_text are looked up by name, so this
            // works only with the message box class that has them.
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null);
            Assert.NotNull(box);
            string text = Ui(() => box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box) + "|" + box.Text);
            Ui(() => box.DialogResult = answer);
            return text;
        }

        /// <summary>The texts of a control and of all the controls in it.</summary>
        public static string Texts(Control control)
        {
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
        }

        public void Dispose()
        {
            foreach (string dll in Directory.GetFiles(Path.Combine(Dir, "modules")))
                File.Delete(Path.Combine(Application.StartupPath, Path.GetFileName(dll)));
            File.Delete(Path.Combine(Application.StartupPath, "Appearance.conf"));
            Server.Stop();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<App>
    {
    }
}
