/*
 * Declares the state, Win32 imports and constructors of the Base form, a partial class whose other
 * parts use these fields. Instance fields hold per-window data such as tables, record IDs and
 * command text. The many static fields are shared by every Base window, so a flag such as bUpdate,
 * or an entry in the views dictionary, set through one form is seen by all of them. Several flags
 * get their start value from Resources.IntResolver tested against zero, and two mode strings come
 * from Resources.StringResolver. Each constructor calls InitializeComponent first, and the
 * View-based ones also record which kind of view the form hosts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PriteVik {
    public partial class Base : Form {
        /// <summary>
        /// These are Win32 mouse_event flag bits, and a press and its release are separate bits. A
        /// full left click is therefore LEFTDOWN (2) plus LEFTUP (4), sent either in two calls or
        /// combined as 6.
        /// </summary>
        private const int MOUSEEVENTF_LEFTDOWN = 2;
        private const int MOUSEEVENTF_LEFTUP = 4;
        private const int MOUSEEVENTF_RIGHTDOWN = 8;
        private const int MOUSEEVENTF_RIGHTUP = 16;
        /// <summary>
        /// Passed as wBar to ShowScrollBar, this value selects the horizontal and vertical bars
        /// together.
        /// </summary>
        private const int SB_BOTH = 3;
        /// <summary>
        /// This is the Win32 message id of WM_NCCALCSIZE, which a window receives when the size of
        /// its non-client area is calculated.
        /// </summary>
        private const int WM_NCCALCSIZE = 131;
        IContainer components = null;
        private ErrorProvider errorProvider;
        public Panel panelAntet;
        public Psgcon psgcon;
        public GetData getdata;
        public GetData wgetdata;
        public View context = null;
        private string pendingValue = string.Empty;
        public string alias_name = string.Empty;
        private string tempValue = string.Empty;
        public static string result_command = string.Empty;
        public List<string> aliases = new List<string>();
        public Dictionary<string, string> tableKeyValue = new Dictionary<string, string>();
        internal string FromClause = string.Empty;
        internal string CurrentCommand = string.Empty;
        internal string serverUrl = string.Empty;
        /// <summary>
        /// Instance field initializers like this one run on every construction, before the
        /// constructor body and InitializeComponent. The flag is therefore fixed from the
        /// resolver's result unless code changes it later, and any nonzero result means true.
        /// </summary>
        internal bool isDebugMode = Resources.IntResolver.Resolve(5688) != 0;
        internal string comboKeyValue;
        internal string PrimaryKeyColumn;
        internal string comboDisplayField;
        internal DataTable tableLocal;
        internal DataTable MainTable;
        internal DataTable CurrentTable;
        string lastSelectedId = string.Empty;
        public string newID = string.Empty;
        public string updateID = string.Empty;
        public string DocumentID = string.Empty;
        public List<string> deleteIDs = new List<string>();
        public string insert_fields = string.Empty;
        public int hmn_loop;
        public List<string> viewParameters = null;
        internal Intf ActiveInterface = null;
        public static Intf branerexIntf;
        public static string KeyClause;
        public static string value;
        public static string fieldType;
        /// <summary>
        /// Both mode strings are resolved once for each instance as it is constructed.
        /// </summary>
        string insertMode = Resources.StringResolver.Resolve(1509);
        string dbMode = Resources.StringResolver.Resolve(1541);
        Random randomSource = new Random();
        /// <summary>
        /// This registry is static, so it is shared by every Base form in the process rather than
        /// belonging to one window.
        /// </summary>
        public static Dictionary<string, Base> views = new Dictionary<string, Base>();
        public static DataTable tableIntl;
        public static DataRow[] rowsIntl;
        public static bool bPopulateView;
        public static bool bUpdate;
        public static bool bUpdateLastControl;
        public static bool bClosed;
        public static bool bDownloadDoc;
        public static bool bDownloadDocs;
        public static bool bDownloading;
        public static bool bUploading;
        private int intlId = 0;
        private string helpPage;
        public static bool bUpdateGridDetails;
        public static object coCommand;
        public static object coUpload;
        public static Base coGetData;
        public static object coOnline;
        public static Base coIsFile;
        public static int typeIntf = 0;
        public string document;
        public string documentcode;
        public string categorie;
        public string modul;
        public string typeModule;
        public static List<string> branerexCommands = new List<string>();
        public static object branerexMCCallObjectName;
        public static bool bFirstBranerexData;
        public static bool bReports;
        public string TypeList = string.Empty;
        public View view = null;
        public Lookup lookup = null;
        public static int indexView = 0;
        public static int indexLookup = 0;
        public static List<string> tablesView = new List<string>();
        public string fileName = string.Empty;
        /// <summary>
        /// Like isDebugMode, these flags are set for each instance from the resolver at
        /// construction. Changing one of them on a form does not affect other forms.
        /// </summary>
        public bool FillWindow = Resources.IntResolver.Resolve(5692) != 0;
        public bool bOnline = Resources.IntResolver.Resolve(5696) != 0;
        public bool bModalWindow = Resources.IntResolver.Resolve(5700) != 0;
        internal bool editorInView = Resources.IntResolver.Resolve(5704) != 0;
        internal bool loadFlag = Resources.IntResolver.Resolve(5708) != 0;
        public Control comboControlParent = null;
        public string fileID = string.Empty;
        public string serializedDataFile;
        public string serializedSchemaFile;
        private DataSet dataSet = null;
        public bool bSaveFileDocument = Resources.IntResolver.Resolve(5712) != 0;
        /// <summary>
        /// Both modes are stored as plain int values rather than enums, so any int can be assigned
        /// to them. They start as SaveType.Field and EditorType.Add.
        /// </summary>
        int saveMode = SaveType.Field;
        int editorMode = EditorType.Add;
        EventHandler<DialogResultArgs> dialogResultHandler = null;
        private Form childForm = null;
        /// <summary>
        /// Because this field is static, a value set while one form closes its children is visible
        /// to every other Base form.
        /// </summary>
        private static bool ChildrenClosing;
        public static bool DevMode;
        public static Base baseBranerexEntity;
        public static string BranerexIDDev;
        public static string BranerexPathDev;
        public static object BranerexServerDev;
        public static ContextMenuStrip branerexContextMenu;
        public static string branerexContextMenuFileName = string.Empty;
        public static string TypeFilterMin;
        public static string TypeFilterMax;
        public static bool bCancelEntity;
        public static bool bExit;
        public bool bShowMsgSave = Resources.IntResolver.Resolve(5716) != 0;
        public string fileNameVerify = string.Empty;
        /// <summary>
        /// These callbacks stay null until assigned. Invoking a null delegate throws
        /// NullReferenceException, so callers must check before calling.
        /// </summary>
        public LookupGridCallBackDelegate MethodGridCallBack = null;
        public LookupTreeViewCallBackDelegate MethodTreeViewCallBack = null;
        public LookupTreeListCallBackDelegate MethodTreeListCallBack = null;
        /// <summary>
        /// Without a move flag, mouse_event ignores dx and dy and acts at the current cursor
        /// position. SetCursorPos can place the cursor first.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo);
        [DllImport("user32", EntryPoint = "SetCursorPos")]
        public static extern int SetCursorPos(int x, int y);
        /// <summary>
        /// SetParent re-parents a window handle under a new parent window. It returns the previous
        /// parent, or IntPtr.Zero on failure.
        /// </summary>
        [DllImport("user32.dll" )]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Win32 keeps a hide count for the caret, so every HideCaret call must be matched by a
        /// ShowCaret call before the caret shows again.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern long ShowCaret(IntPtr hwnd);
        [DllImport("user32.dll")]
        public static extern long HideCaret(IntPtr hwnd);
        /// <summary>
        /// A nonzero bShow shows the chosen scroll bars and zero hides them.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bShow);
        /// <summary>
        /// GetFocus returns the window that has keyboard focus on the calling thread's message
        /// queue. It returns IntPtr.Zero when no such window exists.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();
        public Base() : base() {
            InitializeComponent();
        }
        /// <summary>
        /// The argument array is never read. The only step beyond the parameterless constructor is
        /// applying Utils.basefont when it is not null, and otherwise the font set during
        /// initialization stays.
        /// </summary>
        public Base(string[] _args) {
            InitializeComponent();
            if (Utils.basefont != null) Font = Utils.basefont;
        }
        /// <summary>
        /// TypeList stays empty here, which lets a plain View be told apart from the typed
        /// overloads below.
        /// </summary>
        public Base(View _view) {
            InitializeComponent();
            this.view = _view;
        }
        /// <summary>
        /// Each typed overload tags TypeList with "Grid", "GridEdit", "Files" or "List" so other
        /// code can branch on the view kind. The view field itself holds the object only as View.
        /// </summary>
        public Base(ViewGrid _view) {
            InitializeComponent();
            TypeList = "Grid";
            this.view = _view;
        }
        public Base(ViewGridEditEntity _view) {
            InitializeComponent();
            TypeList = "GridEdit";
            this.view = _view;
        }
        public Base(ViewTreeFiles _view) {
            InitializeComponent();
            TypeList = "Files";
            this.view = _view;
        }
        public Base(ViewTreeList _view) {
            InitializeComponent();
            TypeList = "List";
            this.view = _view;
        }
    }
}
