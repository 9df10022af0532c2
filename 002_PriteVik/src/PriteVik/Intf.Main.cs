/*
 * Main window of PriteVik. Its constructor takes the sign-in fields from the command line.
 * StartHttp opens the HTTP connections, signs in synchronously, loads settings and requests the
 * menu tables. BranerexData then stores each table by alias, and BranerexBind translates the
 * tables and builds the menus. Commands go out through send_command_server on a free connection.
 * Files arrive through GetFile, and ViewDocument opens a document in a view chosen by its type.
 * Much state is shared through fields: cmdResult, lastCmd, coCommand, coUpload, isdfile and
 * fileName are set by one method and read by answer handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using wodHttpDLXComLib;

namespace PriteVik
{
    public partial class Intf : Base
    {
        public List<Base> globalForms = new List<Base>();
        public int activeViewIndex;
        /// <summary>
        /// The leading backslash means this name is meant to be appended to a folder path.
        /// </summary>
        string fReports = @"\priteVikReport.exe";
        /// <summary>
        /// Full path, fixed once from the program's start folder when the window is created.
        /// </summary>
        string _processPath = Application.StartupPath + @"\priteVikReportW.exe";
        int nTabPageThread = 1000;
        int mmIntfModul = 0;
        public const string StringField = "str";
        public const string CharField = "char";

        /// <summary>
        /// The sign-in fields stay unset here; only the constructor taking args fills them.
        /// </summary>
        public Intf()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sign-in data come as one argument, in the order Intf gives its report programs:
        /// logincode*|loginname*|loginpass*|server_ip*|server_port*|exid*|usrcode
        /// </summary>
        public Intf(string[] args)
            : base(args)
        {
            InitializeComponent();
            // StringSplitOptions.None keeps empty parts, so a blank field does not shift the later
            // positions.
            if (args.Length > 0)
                CommandLineArgs = args[0].Split(new string[] { Utils.branerexSepCol }, StringSplitOptions.None);
            // At least seven parts are needed; with fewer, _screen keeps its earlier values, and
            // userid is still copied from it below.
            if (CommandLineArgs != null && CommandLineArgs.Length > 6)
            {
                _screen.logincode = CommandLineArgs[0];
                _screen.loginname = CommandLineArgs[1];
                _screen.loginpass = CommandLineArgs[2];
                _screen.server_ip = CommandLineArgs[3];
                // A port that is not a number makes Convert.ToInt32 throw FormatException.
                _screen.server_port = Convert.ToInt32(CommandLineArgs[4]);
                _screen.exid = CommandLineArgs[5];
                _screen.usrcode = CommandLineArgs[6];
            }
            userid = _screen.usrcode;
            branerexIntf = this;
            bTabPage = true;
        }

        /// <summary>
        /// Creates the HTTP clients of the main window, hands them their handlers, then asks the server for the menu tables.
        /// </summary>
        void StartHttp()
        {
            // One connection serves uploads and downloads, one serves GetData commands, and two
            // serve other commands; httpClientDlx is only configured here.
            httpUploadDownload = CreateHttpClient();
            httpData = CreateHttpClient();
            httpCmd1 = CreateHttpClient();
            httpCmd2 = CreateHttpClient();
            ConfigureHttpConnection(httpClientDlx);
            httpUploadDownload.Done += OnUploadDownloadMessage;
            httpUploadDownload.Progress += (pos, bytes) => DoTaskProgress(httpUploadDownload, pos, bytes);
            httpData.Done += OnDataMessage;
            httpData.Progress += OnDataProgress;
            httpCmd1.Done += OnCmd1Message;
            httpCmd1.Progress += OnCmd1Progress;
            httpCmd2.Done += OnCmd2Message;
            httpCmd2.Progress += OnCmd2Progress;
            httpClientDlx.Done += OnIdleMessage;

            // The handlers are stored in fields so other code can invoke them later.
            doneHandler = OnHttpDone;
            timerWGetDataEnabled = TimerWGetData;
            timerGetDataEnabled = TimerGetData;
            timerVerifyFileEnabled = TimerVerifyFile;
            verifyDownloadHandler = TimerVerifyDownload;
            insertLocalDelegate = InsertLocalInvoke;
            deleteLocalDelegate = DeleteLocalInvoke;
            updateLocalDelegate = UpdateLocalInvoke;
            pollTimer.Start();

            // The sign-in: the session's verification request (OnVerifyTimerElapsed), answered before the menus are asked for.
            int refused = 0;
            string refusal = null;
            // A nonzero code from the sign-in's Done marks a refused sign-in; the text is kept for
            // the message.
            DoneEventHandler signIn = (code, text) => { refused = code; refusal = text; };
            httpClientDlx.Done += signIn;
            // The check of refused right after Post depends on Blocking, so that this request's
            // Done has already run. The handler is removed at once so later answers on the
            // connection do not overwrite the result.
            httpClientDlx.Blocking = true;
            httpClientDlx.Request.Body = _screen.logincode + "/";
            httpClientDlx.Post("GetCMPDOCSA");
            httpClientDlx.Done -= signIn;
            // On refusal nothing is loaded, so Utils.basefont stays null and SaveBaseSettings
            // leaves the settings file as it was.
            if (refused != 0)
            {
                Invoke(new MethodInvoker(() => MessageBox.Show(refusal, "Atentionare!")));
                return;
            }

            // Settings load before TranslateMenu so that it asks for tableIntl in the language
            // index just read.
            Invoke(new MethodInvoker(LoadBaseSettings));
            Invoke(new MethodInvoker(() => pTopIntf.BackColor = pFill.BackColor = tsMeniu.BackColor = tsMenuVertical.BackColor = Utils.basecolor));
            Invoke(new MethodInvoker(TranslateMenu));
        }

        public override void BranerexData(DataTable dt)
        {
            // Matching is case-insensitive: an alias of "TableIntl" fills tableIntl. Unknown
            // aliases are ignored.
            switch (alias_name.ToLower())
            {
                case "localconfig": LocalConfigTable = dt; break;
                case "dlocalsqlcon": ModulesTable = dt; break;
                case "proxyconfig": DocumentsTable = dt; break;
                case "documents": documents = dt; break;
                case "tableintl": tableIntl = dt; break;
            }
        }

        /// <summary>
        /// Asks the server again for the menu tables and for tableIntl in the language chosen; BranerexBind builds the menus from them.
        /// </summary>
        public void TranslateMenu()
        {
            // TableName is read from tables stored by an earlier BranerexData, so calling this
            // before they arrive throws NullReferenceException.
            AddTable(LocalConfigTable.TableName);
            AddTable(ModulesTable.TableName);
            AddTable(DocumentsTable.TableName);
            AddTable("documents");
            AddTable("tableIntl", Utils.baselng);
            GetTables(this);
        }

        public override void BranerexBind()
        {
            // Items built by the last pass, those with a Tag or a name from DocumentNames, are
            // collected with ToList first, because removing while enumerating Items would throw.
            foreach (ToolStripMenuItem item in mnHorizontal.Items.OfType<ToolStripMenuItem>().Where(i => i.Tag != null || DocumentNames.ContainsKey(i.Text)).ToList())
                mnHorizontal.Items.Remove(item);
            MenuTree.Nodes.Clear();
            DocumentNames.Clear();
            // The columns are translated before BuildMenuTree reads them.
            TranslateColumn(ModulesTable, "ParentGuid");
            TranslateColumn(DocumentsTable, "Guid");
            TranslateColumn(DocumentsTable, "ParentGuid");
            TranslateColumn(DocumentsTable, "Description");
            TranslateColumn(DocumentsTable, "TABCODE");
            TranslateColumn(DocumentsTable, "FORM_CODE");
            ColorsMenuItem.Text = GetIntl(ConstantsBase.System, ColorsMenuItem.Text);
            HelpMenuItem.Text = GetIntl(ConstantsBase.Help, HelpMenuItem.Text);
            HelpContentsMenuItem.Text = GetIntl(ConstantsBase.Help, HelpContentsMenuItem.Text);
            AboutMenuItem.Text = GetIntl(ConstantsBase.About, AboutMenuItem.Text);
            ExitMenuItem.Text = GetIntl(ConstantsBase.Exit, ExitMenuItem.Text);
            WindowMenuItem.Text = GetIntl(ConstantsBase.Windows, WindowMenuItem.Text);
            CascadeMenuItem.Text = GetIntl(ConstantsBase.Cascade, CascadeMenuItem.Text);
            TileHorizontalMenuItem.Text = GetIntl(ConstantsBase.TileH, TileHorizontalMenuItem.Text);
            TileVerticalMenuItem.Text = GetIntl(ConstantsBase.TileV, TileVerticalMenuItem.Text);
            MinimizeAllMenuItem.Text = GetIntl(ConstantsBase.MinimizeAll, MinimizeAllMenuItem.Text);
            MaximizeAllMenuItem.Text = GetIntl(ConstantsBase.MaximizeAll, MaximizeAllMenuItem.Text);
            CloseMenuItem.Text = GetIntl(ConstantsBase.Close, CloseMenuItem.Text);
            CloseAllMenuItem.Text = GetIntl(ConstantsBase.CloseAll, CloseAllMenuItem.Text);
            MenuHorizontalItem.Text = GetIntl(ConstantsBase.MenuHorizontal, MenuHorizontalItem.Text);
            TranslateMen(false);
            TranslateMen(true);
            BuildMenuTree();
            AddSystemMenuNode();
        }

        /// <summary>
        /// The text of tableIntl for a text id; any other text stays as it is.
        /// </summary>
        public string GetIntlText(string text)
        {
            int id;
            // A numeric text is taken as a text id, so "125" becomes GetIntl(125, "125"), while
            // "Save" comes back as it is.
            return int.TryParse(text, out id) ? GetIntl(id, text) : text;
        }

        /// <summary>
        /// Sends a command to the server: cmd, and the object whose Accept receives the answer.
        /// </summary>
        void send_command_server(object[] args)
        {
            string cmd = (string)args[0];
            // A null second argument keeps the coCommand of the previous command.
            if (args[1] != null)
                coCommand = args[1];
            // cmdResult holds the wait marker until the answer's handler replaces it.
            cmdResult = ConstantsBase.WaitResult_;
            lastCmd = cmd;
            wodHttpDLXCom http = httpCmd1;
            // GetData commands use httpData. Others use httpCmd1 unless it is busy, and then
            // httpCmd2; State 0 or eHttpIdle counts as free.
            if (cmd.StartsWith("GetData"))
            {
                lastCmdData = cmd;
                http = httpData;
            }
            else if (httpCmd1.State != 0 && httpCmd1.State != HttpStates.eHttpIdle)
                http = httpCmd2;
            // If the chosen connection is still busy, for example both command connections are
            // busy, a new client is made whose Done goes to ProcessResponse.
            if (http.State != 0 && http.State != HttpStates.eHttpIdle)
            {
                // the connection still waits for an answer: one more connection for this command
                wodHttpDLXCom extra = CreateHttpClient();
                extra.Done += (code, text) => ProcessResponse(extra, code, text);
                http = extra;
            }
            http.Blocking = false;
            http.Request.Body = _screen.logincode + "/" + cmd;
            http.Request.Accept = "*/*";
            http.Request.UserAgent = "VB WinINET Request";
            http.Post("/cgi/akc95.exe/WWW/PROCESS");
        }

        void OnHttpDone(wodHttpDLXCom http, int errorCode, string errorText)
        {
            string body = http.Response.Body;
            // Only bodies with more than four parts reach HandleCommand: five parts split by
            // SPL[0] pass, four do not.
            if (body.Split(ConstantsBase.SPL[0]).Length > 4)
                HandleCommand(body);
        }

        /// <summary>
        /// Downloads a file of the server (folder remoteDir) beside the program; a data file (GETFILE) goes to the current folder, where ExtractDownloadedData unpacks it.
        /// </summary>
        public void GetFile(string remoteDir, string file)
        {
            // Backslashes become slashes so that the last segment is the name: "a\b\c.zip" is
            // saved as "c.zip".
            string local = Path.Combine(isdfile ? Directory.GetCurrentDirectory() : ApplicationStartupPath, Path.GetFileName(file.Replace('\\', '/')));
            using (WebClient web = new WebClient())
            {
                web.Credentials = new NetworkCredential(_screen.loginname, _screen.loginpass);
                web.Proxy = null;
                // DownloadFile blocks until done; on a WebException nothing after it runs, so
                // isdfile stays set.
                web.DownloadFile("http://" + _screen.server_ip + ":" + _screen.server_port + "/" + remoteDir + "/" + file.Replace('\\', '/'), local);
            }
            if (isdfile)
            {
                // isdfile is cleared first, so the flag holds for one download only.
                isdfile = false;
                result_command = Path.GetFileName(local);
                ExtractDownloadedData(null, null);
            }
        }

        public void DownloadDetails(string file, string docid)
        {
            // File and document id are kept in fields for the handlers that follow; the folder is
            // PSGSDLD.
            fileStr = file;
            fileDocID = docid;
            GetFile("PSGSDLD", file);
        }

        public void ClearPendingDocument()
        {
            pDownloading.Visible = false;
            // The pending flag is read before the flags are cleared, so ViewDocument runs with
            // both download flags already false.
            bool pending = bDownloadDoc;
            bDownloadDoc = bDownloadDocs = false;
            if (pending)
                ViewDocument(fileName);
        }

        public void ViewDocument(string _fileName)
        {
            fileName = _fileName;
            if (LocateDocument())
                return;
            Base form = null;
            View viewCustom = null;
            // The view comes from GetTypeView's custom view if it gives one, or else from the
            // default class for its type. An unknown type goes to RunDocument instead.
            switch (GetTypeView(fileName, ref form, ref viewCustom))
            {
                case "col": view = viewCustom ?? new ViewGrid(true); break;
                case "gridedit": view = viewCustom ?? new ViewGridEditEntity(true); break;
                case "x": view = viewCustom ?? new ViewTree(true); break;
                case "treelist": view = viewCustom ?? new ViewTreeList(true); break;
                case "xml": view = viewCustom ?? new ViewXTreeList(); break;
                case "list": view = viewCustom ?? new ViewTreeListDocument(true); break;
                default: RunDocument(); return;
            }
            view.Intf = this;
            view.fileName = fileName;
            // The load flag is on only while BranerexStart runs.
            view.SetLoadFlag(true);
            view.BranerexStart();
            view.SetLoadFlag(false);
        }

        void ProcessTransferResponse(wodHttpDLXCom http, int errorCode, string errorText)
        {
            direction = DataTransfer.download;
            isfile = false;
            cmdResult = errorCode == 0 ? ConstantsBase.cmdUploadCompleto : ConstantsBase.cmdErrorAbrirAquivo;
            // Accept runs on the window's thread, and only after a successful transfer to a Base.
            if (errorCode == 0 && coUpload is Base)
                Invoke(new MethodInvoker(() => ((Base)coUpload).Accept(http.Response.Body)));
        }

        void DoTaskProgress(wodHttpDLXCom http, int pos, int bytes)
        {
            // 100L keeps the product in long: pos 30,000,000 gives 3,000,000,000, beyond int. With
            // pos 512 and bytes 2048 the result is 25; bytes 0 gives 0.
            progres = bytes > 0 ? (int)(100L * pos / bytes) : 0;
            BaseFiles files = coUpload as BaseFiles;
            if (files != null && files.IsHandleCreated && !files.IsDisposed)
                files.BeginInvoke(new MethodInvoker(() => files.pbUD.Value = Math.Min(progres, files.pbUD.Maximum)));
        }

        public void SaveBaseSettings()
        {
            // A refused sign-in loaded no settings: the file keeps those of the last good exit.
            if (Utils.basefont == null) return;
            // Four lines, each with its own prefix: the colour (10,20,30) is written as
            // ";VA01-007;RGB10;20;30", then font name and size, language index and help page.
            File.WriteAllText(ApplicationStartupPath + @"\Appearance.conf",
                ";VA01-007;RGB" + Utils.basecolor.R + ";" + Utils.basecolor.G + ";" + Utils.basecolor.B + Environment.NewLine +
                "////VA01-007;" + Utils.basefont.Name + ";" + Utils.basefont.Size + ";" + Environment.NewLine +
                "::::VA01-007;" + Utils.baselng + Environment.NewLine +
                "^^^^VA01-007;" + Utils.basehelp + Environment.NewLine);
        }

        void EmbedWindow(IntPtr window, IntPtr parent)
        {
            FillContent(window, parent);
            timerFillContent.Start();
        }

        IEnumerable<TreeNode> FindNodesByText(TreeNodeCollection nodes, string pattern)
        {
            foreach (TreeNode node in nodes)
            {
                // The match ignores case, and parents come before their children, depth first,
                // yielded lazily.
                if (node.Text.ToLower().Contains(pattern.ToLower()))
                    yield return node;
                foreach (TreeNode child in FindNodesByText(node.Nodes, pattern))
                    yield return child;
            }
        }

        void OnTileVerticalClicked(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        void OnReportsClicked(object sender, EventArgs e)
        {
            // Both panels are flipped, so if both start visible one click hides both.
            mnHorizontal.Visible = !mnHorizontal.Visible;
            pTV.Visible = !pTV.Visible;
        }

        void SaveRecord(object sender, EventArgs e)
        {
            if (documentCurent is View)
                ((View)documentCurent).SaveEntity();
        }

        void OnUploadTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            StopUpload();
            StopDownload();
        }

        /// <summary>
        /// Sends to the server the file _fileName of the program's folder.
        /// </summary>
        public void SendFile(string _fileName)
        {
            // Path.Combine takes an absolute _fileName as it is and ignores the start folder.
            SendPathFile(Path.Combine(ApplicationStartupPath, _fileName));
        }
    }
}
