/*
 * Holds the state of the Intf form, which derives from Base: its WinForms controls, several
 * System.Timers timers, DataTables, HTTP COM client objects, flags for command and file-transfer
 * work, and Windows API imports. Many flags and strings are static, so every Intf instance in the
 * process shares them, while controls and tables belong to each instance. Most object fields start
 * as null and must be assigned before use; only the DataSets, several DataTables, one HTTP client,
 * the dictionaries, the Random and the culture are created when the form is constructed. Dispose
 * releases the component container before handing off to Base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using wodHttpDLXComLib; //http://www.webofdata.ro/wodHttpDLXPage.php
using PriteVik;
using System.Diagnostics;
using System.Timers;
using System.Globalization;

namespace PriteVik
{
    public partial class Intf:Base
    {
        /// <summary>
        /// Starts as null, so Dispose skips it unless something assigns a container.
        /// </summary>
        IContainer components = null;
        System.Timers.Timer pollTimer = null;
        private System.Windows.Forms.ImageList imageListMain;
        private System.Windows.Forms.ToolStripMenuItem ColorsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        public System.Windows.Forms.Panel tsMeniu;
        private System.Windows.Forms.ToolStripMenuItem HelpContentsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
        private System.Windows.Forms.ProgressBar progressBarMain;
        internal System.Timers.Timer DataPollTimer;
        internal System.Timers.Timer DownloadCheckTimer;
        internal System.Timers.Timer ReloadTimer;
        internal System.Timers.Timer CommandRepeatTimer;
        internal System.Timers.Timer FileVerifyTimer;
        private System.Windows.Forms.Label TitleLabel;
        public branerexPanel pDownloading;
        public branerexPanel pDownloadingLabel;
        private branerexLabel labelLoading;
        public branerexPanel pLoading;
        private branerexPanel panelLoadingBack;
        private PictureBox pictureBoxLoading;
        private branerexLabel labelLoadingText;
        public TabPage tpMain;
        private Label SubtitleLabel;
        public TabControl tcIntf;
        public branerexPanel pFill;
        public branerexPanel pTopIntf;
        private Label TopTitleLabel;
        private Label TopSubtitleLabel;
        private ImageList imageListIntf;
        public MenuStrip mnHorizontal;
        internal System.Timers.Timer timerFillContent;
        private ToolStripMenuItem WindowMenuItem;
        private ToolStripMenuItem CascadeMenuItem;
        private ToolStripMenuItem TileHorizontalMenuItem;
        private ToolStripMenuItem TileVerticalMenuItem;
        private ToolStripSeparator separatorHorizOne;
        private ToolStripMenuItem CloseMenuItem;
        private ToolStripMenuItem CloseAllMenuItem;
        private ToolStripMenuItem MinimizeAllMenuItem;
        private ToolStripMenuItem MaximizeAllMenuItem;
        private ToolStripSeparator separatorHorizTwo;
        private ToolStripSeparator separatorHorizThree;
        private ToolStripMenuItem MenuHorizontalItem;
        private Panel pTV;
        private branerexTreeView MenuTree;
        private Panel panelSideHost;
        private ToolStripMenuItem ReportsMenuItem;
        public ToolStrip tsMenuVertical;
        private ToolStripButton tsbLogout;
        private ToolStripButton tsbSave;
        private ToolStripTextBox tstbFind;
        private ToolStripButton tsbFind;
        private Panel panelVertHost;
        public System.Timers.Timer timerUploadDownload;

        /// <summary>
        /// Static, so one value is shared by every Intf instance rather than each form having its
        /// own.
        /// </summary>
        public static bool trebuierefresh = false;
        string[] CommandLineArgs;
        DataSet dataSetMain = new DataSet();
        /// <summary>
        /// The string passed to each constructor becomes the table's TableName, which need not
        /// match the field name; lookups by name in a DataSet use that string.
        /// </summary>
        DataTable LocalConfigTable = new DataTable("LocalConfig");
        /// <summary>
        /// The second, fourth and sixth tables start as null, unlike their neighbours, so they must
        /// be assigned before any member is read.
        /// </summary>
        DataTable tableSecond = null;
        DataTable ModulesTable = new DataTable("dLocalSQLCon");
        DataTable tableFourth = null;
        DataTable DocumentsTable = new DataTable("ProxyConfig");
        DataTable tableSixth = null;
        DataTable tableSeventh = new DataTable("empty");
        DataTable tableEighth = new DataTable("FieldsByFieldCode");
        DataTable tableNinth = new DataTable("tableNinth");

        /// <summary>
        /// Created without a table name, so its TableName is empty until set.
        /// </summary>
        public DataTable documents = new DataTable();

        public string next_command = string.Empty;
        string lastCommandText = string.Empty;
        string lastResultText = string.Empty;
        /// <summary>
        /// These static strings and flags are process-wide and start empty or false for the first
        /// form only.
        /// </summary>
        public static string cmdResult = string.Empty;
        public static string stateIsFile = string.Empty;
        string fileSuffix = string.Empty;
        public bool isTemp = false;
        public static bool isfile = false;
        public static bool isdfile = false;
        public static bool bViewLoading = false;
        public static bool bBlock = false;
        public int direction = 0;
        public int progres = 0;
        string commandParameter = string.Empty;
        public wodHttpDLXComLib.wodHttpDLXCom httpUploadDownload = null;
        public wodHttpDLXComLib.wodHttpDLXCom httpData = null;
        public wodHttpDLXComLib.wodHttpDLXCom httpCmd1 = null;
        public wodHttpDLXComLib.wodHttpDLXCom httpCmd2 = null;
        /// <summary>
        /// The only HTTP COM object created at construction; the four public clients above stay
        /// null until assigned.
        /// </summary>
        wodHttpDLXComLib.wodHttpDLXCom httpClientDlx = new wodHttpDLXComLib.wodHttpDLXComClass();

        string pendingCommand = string.Empty;
        public static string lastCmd = string.Empty;
        public static string lastCmdData = string.Empty;
        public static string lastGet = string.Empty;
        /// <summary>
        /// One generator per form instance, created with the default seed.
        /// </summary>
        Random randomGen = new Random();
        public string fileMD5;
        public string fileStr;
        public string fileDocID;

        /// <summary>
        /// Uses the default comparer, so keys are case-sensitive and adding an existing key throws.
        /// </summary>
        Dictionary<string, string> DocumentNames = new Dictionary<string, string>();
        public FColor formColor = null;

        /// <summary>
        /// Typed as Base, the same base class Intf derives from, so it can hold another
        /// Base-derived form.
        /// </summary>
        public Base documentCurent = null;
        public string userid;
        public string personalid;
        public string departamentid;
        DataSet dataSetSecondary = new DataSet();

        Process processCurrent = null;

        public FLoad formLoad = null;
        public List<string> listCommands = new List<string>();
        /// <summary>
        /// Adding a key that is already present throws, so callers need ContainsKey or the indexer
        /// to replace a page.
        /// </summary>
        public Dictionary<string, TabPage> listTabPages = new Dictionary<string, TabPage>();

        public TimeSpan branerexTime;
        public DateTime branerexFirstDate;

        /// <summary>
        /// Static window handles start as IntPtr.Zero and are shared across all instances, as is
        /// the counter below, which starts at 0.
        /// </summary>
        static IntPtr handleChildWnd = IntPtr.Zero;
        static IntPtr handleParentWnd = IntPtr.Zero;
        static int fillContentCount;

        string SelectedKey = string.Empty;
        public static string ApplicationStartupPath = "";
        public Process procReport = null;

        /// <summary>
        /// Culture names are case-insensitive, so "RO-RO" resolves to the Romanian (Romania)
        /// culture, which sets date and number formats wherever this field is passed.
        /// </summary>
        public CultureInfo branerexCultureInfo = new System.Globalization.CultureInfo("RO-RO");
        public Object[] argsDocument;

        /// <summary>
        /// These delegate fields start as null, so invoking one before it is assigned throws
        /// NullReferenceException.
        /// </summary>
        DoneDelegate doneHandler = null;
        public TimerWGetDataEnabled timerWGetDataEnabled = null;
        public TimerGetDataEnabled timerGetDataEnabled = null;
        public InsertLocalDelegate insertLocalDelegate = null;
        public DeleteLocalDelegate deleteLocalDelegate = null;
        public UpdateLocalDelegate updateLocalDelegate = null;
        public TimerVerifyFileEnabled timerVerifyFileEnabled = null;
        TimerVerifyDownloadDelegate verifyDownloadHandler = null;
        public string PutFileDocCode;
        public string PutFilePath; 
        public string PutFileCommands;
        /// <summary>
        /// The thread fields stay null until threads are created, and the abort flags below start
        /// false.
        /// </summary>
        public System.Threading.Thread threadUpload = null;
        public System.Threading.Thread threadDownload = null;
        public bool abortUpload = false;
        public bool abortDownload = false;
        /// <summary>
        /// Static and initialised to 200, so every instance reads and writes the same limit.
        /// </summary>
        public static int httpStartLimit = 200;

        public TabPage BranerexTabPage = null;
        public bool bTabPage = false;
        public string CurrentTabKey = string.Empty;

        #region "GLOBAL DECLARATION"
        string fileInfo;
        string remoteDirectory;
        string localFolder;
        string companyCode;
        string branchCode;
        #endregion "GLOBAL DECLARATION"

        /// <summary>
        /// Import Windows functions
        /// </summary>
        #region "IMPORTS"

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// CharSet.Auto selects the Unicode form of the function on current Windows.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam);

        /// <summary>
        /// SetLastError lets the caller read the failure code with Marshal.GetLastWin32Error, and
        /// the return is marshalled from the 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returns IntPtr.Zero when the window has no parent or on error; the last-error code set
        /// here tells these two cases apart.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        public static extern IntPtr GetParent(IntPtr hWnd);
        #endregion

        /// <summary>
        /// Managed components are released only when disposing is true, not during finalization,
        /// while base.Dispose runs on both paths so Base always does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
