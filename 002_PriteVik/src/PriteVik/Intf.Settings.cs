/*
 * Loads a server-produced data archive through cooperating timers, runs form startup, adjusts the
 * layout and reads appearance settings from a config file. TimerVerifyFile sends a request tied to
 * coGetData. OnCommandTimer resends lastCmdData until bViewLoading turns true. OnLoadDataTimer
 * then checks the file named by coGetData, unpacks and loads it, and clears coGetData so later
 * ticks do nothing. coGetData, bViewLoading, aliases and bFirstBranerexData are shared by these
 * handlers. LoadBaseSettings reads Appearance.conf under ApplicationStartupPath, which OnLoad
 * assigns.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using XZip;
using System.Threading;

namespace PriteVik
{
    public partial class Intf : Base
    {
        /// <summary>
        /// Runs on a System.Timers thread. It returns at once unless a request object exists, a
        /// command result is present and a file name to verify was given. The path is built from
        /// the current working directory, not the startup folder.
        /// </summary>
        private void OnLoadDataTimer(Object sender, System.Timers.ElapsedEventArgs e)
        {
            if (null == coGetData) return;
            if (string.IsNullOrEmpty(result_command)) return;
            string file_ = coGetData.fileNameVerify;
            if (string.IsNullOrEmpty(file_)) return;
            string fileName = Directory.GetCurrentDirectory() + @"\" + file_;
            // When ValidFile rejects the path, polling and reloading stop and the state text
            // records the deletion. coGetData is kept in this branch.
            if (!ValidFile(fileName))
            {
                stateIsFile = "{File deleted}";
                ActiveInterface.DataPollTimer.Stop();
                ActiveInterface.ReloadTimer.Enabled = false;
            }
            else
            {
                // Polling stops before the unpack, so further elapsed events don't begin another
                // load of the same file while this one runs.
                ActiveInterface.DataPollTimer.Stop();
                try
                {
                    ZipClass c = new ZipClass();
                    // The archive is unpacked into the Form folder of the current directory before
                    // LoadData reads the same path. Setting bViewLoading afterwards tells
                    // OnCommandTimer to stop resending.
                    c.UnPack(fileName, Directory.GetCurrentDirectory() + "\\Form\\", "");
                    coGetData.LoadData(fileName);
                    bViewLoading = true;
                }
                catch (Exception err)
                {
                    System.Windows.Forms.MessageBox.Show(err.Message);
                }
                finally
                {
                    // Runs after success or failure alike. It resets the alias list and flags,
                    // hides the loading panel, refreshes the request and then drops it, so the
                    // first check of the next tick returns.
                    this.Intf.aliases.Clear();
                    bFirstBranerexData = false;
                    Cursor.Current = Cursors.Default;
                    this.Intf.pLoading.Visible = false;
                    if (null != coGetData)
                        coGetData.Refresh();
                    coGetData = null;
                }
            }
        }
        /// <summary>
        /// Does nothing without a request object or a file name. Otherwise the file name is wrapped
        /// in the select command with the "***true" suffix and sent with coGetData as the receiver.
        /// </summary>
        public void TimerVerifyFile(string _file)
        {
            if (null == coGetData) return;
            if (string.IsNullOrEmpty(_file)) return;

            // send command to server
            ActiveInterface.send_command("select mydata(" + _file + "***true)", coGetData);
        }
        private void OnCommandTimer(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // Until the view has loaded, Stop then Start restarts the repeat timer's interval and
            // the last command is resent. The interface timers are halted, and
            // timerWGetDataEnabled is marshalled through Invoke only while a request is still
            // pending.
            if (!bViewLoading)
            {
                CommandRepeatTimer.Stop();
                CommandRepeatTimer.Start();

                send_command(lastCmdData, coGetData);

                ActiveInterface.DownloadCheckTimer.Stop();
                ActiveInterface.ReloadTimer.Stop();
                ActiveInterface.DataPollTimer.Stop();
                if (null != coGetData)
                {
                    ActiveInterface.Invoke(timerWGetDataEnabled, null);
                }
            }
            else
            {
                // Once the view has loaded, this branch performs the same cleanup as the finally
                // block in OnLoadDataTimer: timers stopped, request dropped, aliases cleared,
                // loading panel hidden.
                ActiveInterface.DownloadCheckTimer.Stop();
                ActiveInterface.ReloadTimer.Stop();
                ActiveInterface.DataPollTimer.Stop();

                coGetData = null;

                this.Intf.aliases.Clear();
                bFirstBranerexData = false;
                this.Intf.pLoading.Visible = false;

                this.Refresh();
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Each cell is trimmed and passed to GetIntlText, and only a non-empty translation
        /// replaces it. DocumentNames maps the translation back to the untrimmed original, and the
        /// first entry wins. If two rows translate to the same text, only the first row's original
        /// is kept.
        /// </summary>
        private void TranslateColumn(DataTable table, string column)
        {
            string translated = string.Empty;
            foreach (DataRow r in table.Rows)
            {
                translated = GetIntlText(r[column].ToString().Trim());
                if (!string.IsNullOrEmpty(translated))
                {
                    if (!DocumentNames.ContainsKey(translated))
                        DocumentNames.Add(translated, r[column].ToString());
                    r[column] = translated;
                }
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            // Startup stops with a message and exits when CommandLineArgs is null or holds exactly
            // two entries.
            if (null == CommandLineArgs || CommandLineArgs.Length == 2)
            {
                System.Windows.Forms.DialogResult r = System.Windows.Forms.MessageBox.Show("Eroare la pornirea aplicatiei!", "Atentionare!");
                Application.Exit();
                return;
            }

            tcIntf.DrawItem += new DrawItemEventHandler(tcIntf_DrawItem);
            tcIntf.SelectedIndexChanged += new EventHandler(Intf_SelectedIndexChanged);
            tcIntf.MouseDown += new MouseEventHandler(tcIntf_MouseDown);
            MenuTree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(OnMenuNodeClick);

            base.OnLoad(e);
            
            BranerexTabPage = tpMain;

            // StartHttp runs on its own highest-priority thread. The thread is started and never
            // joined, so startup continues at once.
            ThreadStart ts = new ThreadStart(StartHttp);
            Thread _thread = new Thread(ts);
            _thread.Priority = ThreadPriority.Highest;
            _thread.Start();

            DataTable apps = null;
            // Without Intf.inf, the client table is queried through UseVFP, and a row matching
            // both the server ip and port sets the form folder. When several rows match, the last
            // one wins. When none match, ApplicationStartupPath keeps its earlier value.
            if (!File.Exists(Application.StartupPath + @"\Intf.inf"))
            {
                apps = UseVFP(Application.StartupPath, "select a.* from client a");
                foreach (DataRow r in apps.Rows)
                {
                    if (!(Utils.StringEquals(r["intf_mode"], _screen.server_ip) && Utils.StringEquals(r["intf_port"], _screen.server_port)))
                        continue;
                    ApplicationStartupPath = Application.StartupPath + @"\Form\" + r["form_dir"].ToString().Trim();
                }
            }
            else ApplicationStartupPath = Application.StartupPath;

            this.Intf = this;

            // The machine's decimal separator is saved before the culture switch and put back
            // afterwards. For a machine using ",", numbers keep "," while dates follow yyyy.MM.dd.
            Utils.NumberDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Thread.CurrentThread.CurrentCulture = branerexIntf.branerexCultureInfo;
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "yyyy.MM.dd";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongDatePattern = "dddd, dd MMMM yyyy";
            Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = Utils.NumberDecimalSeparator;

            // A Backup.pdf under ApplicationStartupPath is opened after a short pause, by way of
            // the relative path stored in fileName.
            if (File.Exists(ApplicationStartupPath + @"\Backup.pdf"))
            {
                System.Threading.Thread.Sleep(100);
                this.Intf.document = "Backup";
                this.Intf.fileName = @".\Backup.pdf";
                ViewDocument(this.Intf.fileName);
            }
        }

        private void ApplyLayout(Object sender, EventArgs e)
        {
            pTV.Visible = false;

            // Each control is cast to MdiClient. Every other control throws InvalidCastException,
            // which is swallowed, so only the MDI client gets the light grey background.
            foreach (Control c in this.Controls)
            {
                try
                {
                    System.Windows.Forms.MdiClient m = (System.Windows.Forms.MdiClient)c;
                    m.BackColor = Color.FromArgb(255, 238, 238, 238);
                }
                catch (InvalidCastException) { }
            }
            pLoading.BringToFront();
            pDownloading.BringToFront();
            panelAntet.Visible = false;
            ClearPendingDocument();
            // Without tab pages, the tab control is undocked and hidden. With them, the top panel
            // shrinks to 215 by 84 and the title texts move into the top labels.
            if (!bTabPage)
            {
                tcIntf.Dock = DockStyle.None;
            }
            else
            {
                pTopIntf.Size = new System.Drawing.Size(215, 84);
                SubtitleLabel.Visible = false;
                TitleLabel.Visible = false;

                TopTitleLabel.Text = TitleLabel.Text;
                TopSubtitleLabel.Text = SubtitleLabel.Text;
            }
            tcIntf.Visible = bTabPage;
        }
        /// <summary>
        /// Each setting sits in its own section, found by the first occurrence of its marker (";",
        /// "////", "::::", "^^^^") and then the next "VA01-007" tag. Without the file, the
        /// fallbacks are the blue (52,118,180), Tahoma 8.5 and language 44, and basehelp is left
        /// unchanged.
        /// </summary>
        public void LoadBaseSettings()
        {
            if (File.Exists(ApplicationStartupPath + @"\Appearance.conf"))
            {
                using (System.IO.StreamReader sr = new StreamReader(ApplicationStartupPath + @"\Appearance.conf"))
                {
                    string marker = ";";
                    string branerexSettingsTag = "VA01-007";
                    string _text = sr.ReadToEnd();
                    int n = _text.IndexOf(marker);
                    if (n >= 0)
                    {
                        try
                        {
                            // Reading starts 12 characters past the start of the tag. Red and
                            // green end at ";" and blue ends at the line break. A section reading
                            // "52;118;180" gives the same blue as the fallback. Any conversion or
                            // index error falls back to that blue.
                            n = _text.IndexOf(branerexSettingsTag, n) + 12;
                            int m = _text.IndexOf(";", n);
                            int r = System.Convert.ToInt32(_text.Substring(n, m - n));
                            n = m + 1; m = _text.IndexOf(";", n);
                            int g = System.Convert.ToInt32(_text.Substring(n, m - n));
                            n = m + 1; m = _text.IndexOf(System.Environment.NewLine, n);
                            int b = System.Convert.ToInt32(_text.Substring(n, m - n));
                            if (n < m)
                                Utils.basecolor = Color.FromArgb(r, g, b);
                        }
                        catch
                        {
                            Utils.basecolor = Color.FromArgb(52, 118, 180);
                        }
                    }
                    else Utils.basecolor = Color.FromArgb(52, 118, 180);

                    marker = "////";
                    n = _text.IndexOf(marker);
                    if (n >= 0)
                    {
                        try
                        {
                            n = _text.IndexOf(branerexSettingsTag, n);
                            n = _text.IndexOf(";", n) + 1;
                            int m = _text.IndexOf(";", n);
                            string fnt_nm = _text.Substring(n, m - n);
                            n = m + 1; m = _text.IndexOf(";", n);
                            string fnt_ts = _text.Substring(n, m - n);
                            // Sizes above 11 are clamped to 9.5: "12" becomes 9.5, while "11" is
                            // kept. Any parse error gives a generic sans-serif 8.5 font.
                            if (System.Convert.ToDouble(fnt_ts) > 11) fnt_ts = "9.5";
                            if (n < m)
                                Utils.basefont = new Font(fnt_nm.Trim(), (float)System.Convert.ToDouble(fnt_ts.Trim()));
                        }
                        catch
                        {
                            Utils.basefont = new Font(System.Drawing.FontFamily.GenericSansSerif, 8.5F);
                        }
                    }
                    else Utils.basefont = new Font(System.Drawing.FontFamily.GenericSansSerif, 8.5F);

                    // The font is applied to the menu and the header panel only when one has been
                    // set.
                    if (null != Utils.basefont)
                    {
                        mnHorizontal.Font = Utils.basefont;
                        panelAntet.Font = Utils.basefont;
                    }

                    marker = "::::";
                    n = _text.IndexOf(marker);
                    // The language code is the text after the first ";" that follows the tag, up
                    // to the line end, with "44" as the default string. An empty field leaves
                    // baselng unchanged. This block has no try, so a non-numeric value throws out
                    // of the method.
                    string str_lng = "44";
                    if (n >= 0)
                    {
                        n = _text.IndexOf(branerexSettingsTag, n);
                        n = _text.IndexOf(";", n) + 1;
                        int m = _text.IndexOf(System.Environment.NewLine, n);
                        if (n > m)
                            str_lng = "44";
                        else
                            str_lng = _text.Substring(n, m - n).Trim();
                        if (n < m)
                            Utils.baselng = System.Convert.ToInt32(str_lng);
                    }
                    else Utils.baselng = 44;

                    marker = "^^^^";
                    string str_hlp = string.Empty;
                    n = _text.IndexOf(marker);
                    if (n >= 0)
                    {
                        n = _text.IndexOf(branerexSettingsTag, n);
                        n = _text.IndexOf(";", n) + 1;
                        int m = _text.IndexOf(System.Environment.NewLine, n);
                        // The help entry is kept only when it contains "g.pdf", with any "help\"
                        // prefix removed, so "help\xg.pdf" becomes "xg.pdf". Any other value
                        // clears basehelp.
                        if (n < m)
                        {
                            str_hlp = _text.Substring(n, m - n).Trim();
                            if (!str_hlp.Contains("g.pdf"))
                            {
                                Utils.basehelp = string.Empty;
                            }
                            else
                            {
                                Utils.basehelp = str_hlp.Replace(@"help\", "");
                            }
                        }
                    }
                    else Utils.basehelp = string.Empty;
                }
            }
            else
            {
                Utils.basecolor = Color.FromArgb(52, 118, 180);
                Utils.basefont = new Font("Tahoma", 8.5F);
                Utils.baselng = 44;
            }
        }
    }
}
