/*
 * Declares the controls, data tables, lookup dictionaries and state fields of the View form,
 * together with its constructors and disposal. Each constructor calls InitializeComponent first,
 * so the controls exist before any of them is touched. The bool and Lookup constructors then
 * subscribe ApplyLocalizedText to Load and wire the modify OK and Cancel buttons, while the
 * parameterless one only initializes. Field initializers create the filter, column and view
 * tables, the dictionaries, the image lists and the binding source before any constructor body
 * runs, so these are non-null when InitializeComponent and later handlers reach them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace PriteVik
{
    public partial class View : BaseFiles, IContext
    {
        /// <summary>
        /// Designer component container; it starts null and Dispose checks it before releasing it.
        /// </summary>
        private IContainer components = null;



		public System.Windows.Forms.Button button1;

		public System.Windows.Forms.Panel paneltoolbar;
		public System.Windows.Forms.ToolStripButton btnFilter;
		public System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		public System.Windows.Forms.ToolStripButton btnAdd;
		public System.Windows.Forms.ToolStripButton btnModify;
		public System.Windows.Forms.ToolStripButton btnDelete;
		public System.Windows.Forms.ToolStripButton btnAddfolder;
		public System.Windows.Forms.ToolStripButton btnAddfile;
		public System.Windows.Forms.SplitContainer scFilter;
		public System.Windows.Forms.TabControl tcView;
		public System.Windows.Forms.DataGridView gridFilters;
		public branerexTreeList treeFilters;
		public System.Windows.Forms.TabPage tpSettings;
		public System.Windows.Forms.ToolStripButton btnAddRoot;
		public System.Windows.Forms.StatusStrip ssView;
		public System.Windows.Forms.ToolStripStatusLabel lblStatus;

		private ToolStripSeparator separatorToolbarOne;
		private ToolStripSeparator separatorToolbarTwo;
		private branerexPanel panelFilterHost;
		private branerexLabel filterMessageLabel;
		private branerexLabel descriptionLabel;
		private branerexLabel lblFilterHint;
		private PublicToolStrip filterToolStrip;
		private ToolStripButton btnFilterApply;
		protected PublicToolStrip tsMenu;
		public System.Windows.Forms.TabPage tpFilterGrid;
		private ToolStripButton btnSaveAs;
		private ToolStripButton tsbExpPDF;
		public SplitContainer scEditor;
		public branerexPanel panelEditor;
		private ToolStripButton btnAddGridFilter;
		private ToolStripButton btnParticular;
		private TabPage tpFilterTree;
		private PublicToolStrip tsTreeFilters;
		private ToolStripButton btnTreeFilterApply;
		private ToolStripButton btnTreeFilterReset;
		private ToolStripButton btnEditorNew;
		private ToolStripButton btnEditorDelete;
		private Panel panelEditorToolbar;
		public CheckBox chkModify;
		private ToolStrip tsModify;
		private ToolStripLabel lblModifyCaption;
		public ToolStripButton tsbModifyEntity;
		private ToolStripButton btnModifyOk;
		private ToolStripLabel lblModifyStatus;
		private ToolStripButton btnModifyCancel;
		private ToolStripLabel lblUploadCaption;
		private ToolStripSeparator separatorUpload;
		public ToolStripButton btnUploadFile;
		public ToolStripButton btnDownloadFile;
		private ToolStripButton tsbExpWord;
		private ToolStripButton tsbExpExcel;
		private Panel panelExport;
		private ToolStripButton btnFiles;
		public ToolStrip tsExport;
		private ToolStripButton btnDeleteFile;
		public SplitContainer scFiles;
		private ToolStrip tsFileActions;
		private ToolStripLabel lblFileCaption;
		private ToolStripButton btnAddFolderFile;
		private ToolStripButton btnDeleteFolderFile;
		public branerexDataGridView gridFile;
		private DataGridViewTextBoxColumn colFileID;
		private DataGridViewTextBoxColumn colFileShortName;
		private DataGridViewTextBoxColumn colFileName;
		private DataGridViewTextBoxColumn colFileType;
		private DataGridViewTextBoxColumn colFileMimeName;
		public DataGridViewLinkColumn open;
		public System.Windows.Forms.ToolStripButton btnGridReset;
        #region Declarations

        internal string fieldKey;
		internal string fieldDisplay;
		internal string fieldDisplayIntl;
		internal string command;
		internal string columnSort;
		internal string serverTableName;
		internal string parentID;
		public object[] argsDocument;
		/// <summary>
		/// Both filter tables take the same table name from Utils.FilterTableName, but they are
		/// separate instances, so rows added to one do not appear in the other.
		/// </summary>
		public DataTable dtFiltersLeft = new DataTable(Utils.FilterTableName);
		public DataTable dtFiltersTop = new DataTable(Utils.FilterTableName);

		internal DataRow rowFilterLeft;
		internal DataRow currentFilterRow;
		internal DataRow rowFolderCurrent;
		internal DataRow rowFileCurrent;
		public string strFilters = string.Empty;
		public DataRow newRow = null;
		public DataGridViewRow currentGridRow = null;
		internal bool singleEntity;
		internal bool libraryChildEntity;
		public bool NewDocument = false;

		/// <summary>
		/// Initial sort direction is ascending.
		/// </summary>
		private SortOrder sortOrder = SortOrder.Ascending;

		private DataTable clientTable;
		private DataTable tableList;
		private DataTable tableListFilter;

		private string childTableName;
		private string childFieldID;
		private string childFileName;
		private string typeFieldName;
		private string addParentCaption;
		private string addChildCaption;

		private ImageList imageList = new ImageList();
		private ImageList imgListLarge = new ImageList();

		public DataTable dtColumnsView = new DataTable("DataColumnsView");
		public DataTable dtFiltersView = new DataTable("DataFiltersView");
		/// <summary>
		/// Three empty dictionaries keyed by string; the first maps to a string, the other two to
		/// object arrays.
		/// </summary>
		public Dictionary<string, string> cbFiltersView = new Dictionary<string, string>();
		public Dictionary<string, object[]> cbFiltersViewValues = new Dictionary<string, object[]>();
		public Dictionary<string, object[]> cbFiltersParametersView = new Dictionary<string, object[]>();

        #endregion
        public System.Windows.Forms.BindingSource bsEditor = new System.Windows.Forms.BindingSource();

		/// <summary>
		/// Both start at zero, while the four Boolean flags below start false by default.
		/// </summary>
		private Int32 filtersType=0;
		private Int32 filtersDock=0;
		private Boolean lookupDatabase;
		private Boolean hasAttachement;
		private Boolean hasFiles;
		private Boolean hasExport;

		public Control ViewItem = null;
		public bool bBlockActivity;
		/// <summary>
		/// Not initialized, so it is false after any constructor returns.
		/// </summary>
		internal bool EventsEnabled;
		public DataTable dtFolder;
		public DataTable dtFolderFile;
		public DataTable dtFile;

		private string strEntityTable;
		private string strEntityLabel;
		private string strEntityKey;
		private string strEntityParent;
		private string strEntityCaption;
		private string strEntityOwner;

		/// <summary>
		/// Both delegates start null and entityID starts empty.
		/// </summary>
		public DeleteViewRowDelegate deleteViewRow = null;
		public AddViewRowDelegate addViewRow = null;
		public string entityID = string.Empty;

		/// <summary>
		/// Only runs InitializeComponent: no font, no Load handler and no modify button handlers
		/// are wired by this constructor.
		/// </summary>
		public View():base()
		{
				InitializeComponent();
		}

		public View(bool bView): base()
		{
				InitializeComponent();
				// The shared font is optional: when Utils.basefont is null, the toolbar panel and
				// menu keep the font set by InitializeComponent. This must follow
				// InitializeComponent, since paneltoolbar and tsMenu are created there.
				if (Utils.basefont != null)
				{
					this.paneltoolbar.Font = Utils.basefont;
					this.tsMenu.Font = Utils.basefont;
				}
				// Localized text is applied on Load rather than here, so it runs when the form is
				// first loaded instead of at construction.
				this.Load += new System.EventHandler(this.ApplyLocalizedText);
				this.btnModifyCancel.Click += new System.EventHandler(this.OnModifyCancelClick);
				this.btnModifyOk.Click += new System.EventHandler(this.OnModifyOkClick);
		}

		/// <summary>
		/// Passes the lookup to the base constructor and wires the same Load and button handlers as
		/// the bool constructor, but does not apply Utils.basefont.
		/// </summary>
		public View(Lookup _lookup):base( _lookup)
		{
				InitializeComponent();
				this.Load += new System.EventHandler(this.ApplyLocalizedText);
				this.btnModifyCancel.Click += new System.EventHandler(this.OnModifyCancelClick);
				this.btnModifyOk.Click += new System.EventHandler(this.OnModifyOkClick);
		}

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, when disposing is true, and
            // only if it was created; base.Dispose runs in every case, including finalizer calls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
