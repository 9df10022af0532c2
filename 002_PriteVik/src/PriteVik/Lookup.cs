/*
 * A WinForms form built on Base that shows a filter grid of name and value rows beside a toolbar
 * with search and clear buttons. It also holds the settings a lookup needs, such as key and
 * display fields, command, server table and child-entity names, behind pass-through properties.
 * Three constructors attach the form to a parent Base: they focus the parent's panelAntet,
 * register a grid, tree view or tree list callback on the parent, and set base.lookup to this
 * form. While the form is open the parent is disabled. BranerexData rebuilds the table bound to
 * gridFilter, the search button calls the overridable CautaInLookup, and GetTableFilter narrows a
 * copy of the list table by matching key values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class Lookup : Base, IContext
    {
        /// <summary>
        /// Designer container that Dispose releases; it stays null unless something assigns it, and
        /// in that case Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.SplitContainer scFiltre;
        public System.Windows.Forms.DataGridView gridFilter;
        private System.Windows.Forms.ToolStrip toolStrip;
        public System.Windows.Forms.ToolStripButton btnLookup;
        private System.Windows.Forms.ToolStripButton btnClear;
        /// <summary>
        /// Internal fields from here to columnSort are exposed one-to-one through the Branerex
        /// properties below, so setting either the field or the property has the same effect.
        /// </summary>
        internal string fieldKey;
        internal string fieldDisplay;
        internal string fieldDisplayIntl;
        internal string command;
        internal string parentId;
        internal string serverTableName;
        internal string columnSort;
        /// <summary>
        /// Backing table for BranerexTableClient; nothing in this form reads or fills it, so it
        /// stays null until a caller sets the property.
        /// </summary>
        private DataTable _pTableClient;
        /// <summary>
        /// Source rows for GetTableFilter, which copies this table and never modifies it.
        /// </summary>
        private DataTable _pTableList;
        /// <summary>
        /// Result of the latest GetTableFilter call; each call replaces it with a fresh copy of the
        /// list table.
        /// </summary>
        private DataTable _pTableListFilter;
        /// <summary>
        /// Starts as SortOrder.None in every constructor and is only changed through
        /// BranerexSortOrder.
        /// </summary>
        private SortOrder _pSortOrder;
        private String _childTableName;
        private string _childFieldID;
        private string _childFileName;
        private string _typeFieldName;
        private string _addParentCaption;
        private string _addChildCaption;
        private ImageList _imageList;
        /// <summary>
        /// Starts empty with no columns; BranerexData replaces it with the five-column table that
        /// gridFilter binds to.
        /// </summary>
        public DataTable dtFilters;
        /// <summary>
        /// Holds the user filter text; btnClear passes it by ref to ClearGridFiltre, which resets
        /// it to an empty string.
        /// </summary>
        public string strFilters;
        /// <summary>
        /// Stays null when the parameterless constructor is used; Lookup_Load and Lookup_FormClosed
        /// both dereference it to toggle Enabled.
        /// </summary>
        public Base parent;
        public DataGridViewRow currentRow;
        public DataRow newRow;
        internal bool singleEntity;
        internal bool libraryChildEntity;
        public bool NewDocument;
        public DataTable dtColumnsLookup;
        public DataTable dtFiltersLookup;
        /// <summary>
        /// Default field name assigned by every constructor; nothing in this form reads it.
        /// </summary>
        public string AccessFieldName;
        private int _filtersType;
        private int _saveType;
        /// <summary>
        /// Dock position stored as the int value of a DockStyle, defaulting to DockStyle.Top.
        /// </summary>
        private int _filtersDock;
        private bool _branerexLookupDatabase;
        private bool _hasAttachement;
        private bool _hasFiles;
        private bool _hasExport;

        // Constructeur Undefined
        public Lookup()
        {
            // Every constructor repeats the same field defaults before InitializeComponent, so a
            // form built any way starts in the same state.
            components = null;
            _pSortOrder = SortOrder.None;
            _imageList = new ImageList();
            dtFilters = new DataTable("dtFilters");
            strFilters = String.Empty;
            parent = null;
            currentRow = null;
            newRow = null;
            singleEntity = false;
            libraryChildEntity = false;
            NewDocument = false;
            dtColumnsLookup = new DataTable("dtColumnsLookup");
            dtFiltersLookup = new DataTable("dtFiltersLookup");
            AccessFieldName = "ml89itid";
            _filtersType = 1;
            _saveType = SaveType.Entity;
            _filtersDock = (int)DockStyle.Top;
            _branerexLookupDatabase = false;
            InitializeComponent();
        }

        // Constructeur LookupGridCallBack
        public Lookup(Base _parent, Base.LookupGridCallBackDelegate _methodGridCallBack)
        {
            components = null;
            _pSortOrder = SortOrder.None;
            _imageList = new ImageList();
            dtFilters = new DataTable("dtFilters");
            strFilters = String.Empty;
            // Reset to null here and assigned from _parent only after InitializeComponent has
            // created the controls.
            parent = null;
            currentRow = null;
            newRow = null;
            singleEntity = false;
            libraryChildEntity = false;
            NewDocument = false;
            dtColumnsLookup = new DataTable("dtColumnsLookup");
            dtFiltersLookup = new DataTable("dtFiltersLookup");
            AccessFieldName = "ml89itid";
            _filtersType = 1;
            _saveType = SaveType.Entity;
            _filtersDock = (int)DockStyle.Top;
            _branerexLookupDatabase = false;
            InitializeComponent();

            // The parent must be assigned before the next two lines, which select and focus the
            // parent's header panel.
            parent = _parent;
            parent.panelAntet.Select();
            parent.panelAntet.Focus();
            // The grid callback is stored on this form and on the parent; the tree view and tree
            // list constructors store their callbacks only on the parent.
            this.MethodGridCallBack = _methodGridCallBack;
            // GetTableFilter reads settings through lookup, so on a form built this way those
            // reads resolve to this same form's properties.
            base.lookup = this;
            parent.MethodGridCallBack = _methodGridCallBack;
        }

        // Constructeur LookupTreeViewCallBack
        public Lookup(Base _parent, Base.LookupTreeViewCallBackDelegate _methodTreeViewCallBack)
        {
            components = null;
            _pSortOrder = SortOrder.None;
            _imageList = new ImageList();
            dtFilters = new DataTable("dtFilters");
            strFilters = String.Empty;
            parent = null;
            currentRow = null;
            newRow = null;
            singleEntity = false;
            libraryChildEntity = false;
            NewDocument = false;
            dtColumnsLookup = new DataTable("dtColumnsLookup");
            dtFiltersLookup = new DataTable("dtFiltersLookup");
            AccessFieldName = "ml89itid";
            _filtersType = 1;
            _saveType = SaveType.Entity;
            _filtersDock = (int)DockStyle.Top;
            _branerexLookupDatabase = false;
            InitializeComponent();

            // Same parent wiring as the grid constructor, but the tree view callback is registered
            // only on the parent.
            parent = _parent;
            parent.panelAntet.Select();
            parent.panelAntet.Focus();
            parent.MethodTreeViewCallBack = _methodTreeViewCallBack;
            // After this line the inherited lookup field points back to this form.
            base.lookup = this;
        }

        // Constructeur LookupTreeListCallBack
        public Lookup(Base _parent, Base.LookupTreeListCallBackDelegate _methodTreeListCallBack)
        {
            components = null;
            _pSortOrder = SortOrder.None;
            _imageList = new ImageList();
            dtFilters = new DataTable("dtFilters");
            strFilters = String.Empty;
            parent = null;
            currentRow = null;
            newRow = null;
            singleEntity = false;
            libraryChildEntity = false;
            NewDocument = false;
            dtColumnsLookup = new DataTable("dtColumnsLookup");
            dtFiltersLookup = new DataTable("dtFiltersLookup");
            AccessFieldName = "ml89itid";
            _filtersType = 1;
            _saveType = SaveType.Entity;
            _filtersDock = (int)DockStyle.Top;
            _branerexLookupDatabase = false;
            InitializeComponent();

            // Tree list variant of the parent wiring; the callback goes only to the parent.
            parent = _parent;
            parent.panelAntet.Select();
            parent.panelAntet.Focus();
            parent.MethodTreeListCallBack = _methodTreeListCallBack;
            base.lookup = this;
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the DataTables and image list created
            // in the constructors are left for base.Dispose or the garbage collector.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // InitializeComponent
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lookup));
            this.scFiltre = new System.Windows.Forms.SplitContainer();
            this.gridFilter = new System.Windows.Forms.DataGridView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnLookup = new System.Windows.Forms.ToolStripButton();
            this.btnClear = new System.Windows.Forms.ToolStripButton();
            this.panelAntet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiltre)).BeginInit();
            this.scFiltre.Panel1.SuspendLayout();
            this.scFiltre.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilter)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAntet
            // 
            this.panelAntet.Controls.Add(this.scFiltre);
            this.panelAntet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAntet.Size = new System.Drawing.Size(478, 36);
            // 
            // scFiltre
            // 
            this.scFiltre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scFiltre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scFiltre.Location = new System.Drawing.Point(0, 0);
            this.scFiltre.Name = "scFiltre";
            this.scFiltre.Panel1.Controls.Add(this.gridFilter);
            this.scFiltre.Panel1.Controls.Add(this.toolStrip);
            this.scFiltre.Panel2.BackColor = System.Drawing.Color.White;
            this.scFiltre.Size = new System.Drawing.Size(478, 34);
            this.scFiltre.SplitterDistance = 159;
            this.scFiltre.TabIndex = 12;
            // 
            // gridFilter
            // 
            this.gridFilter.AllowUserToAddRows = false;
            this.gridFilter.AllowUserToDeleteRows = false;
            this.gridFilter.AllowUserToOrderColumns = false;
            this.gridFilter.AllowUserToResizeColumns = false;
            this.gridFilter.AllowUserToResizeRows = false;
            this.gridFilter.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.gridFilter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFilter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFilter.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.gridFilter.Location = new System.Drawing.Point(25, 0);
            this.gridFilter.Name = "gridFilter";
            this.gridFilter.RowHeadersWidth = 35;
            this.gridFilter.Size = new System.Drawing.Size(134, 159);
            this.gridFilter.TabIndex = 12;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLookup,
            this.btnClear});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(25, 157);
            this.toolStrip.TabIndex = 13;
            this.toolStrip.Text = "toolStrip";
            // 
            // btnLookup
            // 
            this.btnLookup.Image = ((System.Drawing.Image)(resources.GetObject("btnLookup.Image")));
            this.btnLookup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.Size = new System.Drawing.Size(23, 20);
            this.btnLookup.Text = "Lookup";
            this.btnLookup.Click += new System.EventHandler(this.btnLookup_Click);
            // 
            // btnClear
            // 
            this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
            this.btnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(23, 20);
            this.btnClear.Text = "&C";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // Lookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 222);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Lookup";
            this.BranerexIntl = 1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lookup";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Lookup_FormClosed);
            this.Load += new System.EventHandler(this.Lookup_Load);
            this.panelAntet.ResumeLayout(false);
            this.scFiltre.Panel1.ResumeLayout(false);
            this.scFiltre.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiltre)).EndInit();
            this.scFiltre.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFilter)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Proprietes

        // BranerexLookupDatabase
        public bool BranerexLookupDatabase
        {
            get
            {
                // Plain pass-through, like every property in this region: no validation or change
                // notification.
                return this._branerexLookupDatabase;
            }
            set
            {
                this._branerexLookupDatabase = value;
            }
        }

        // BranerexHasAttachement
        public bool BranerexHasAttachement
        {
            get
            {
                return this._hasAttachement;
            }
            set
            {
                this._hasAttachement = value;
            }
        }

        // BranerexHasFiles
        public bool BranerexHasFiles
        {
            get
            {
                return this._hasFiles;
            }
            set
            {
                this._hasFiles = value;
            }
        }

        // BranerexHasExport
        public bool BranerexHasExport
        {
            get
            {
                return this._hasExport;
            }
            set
            {
                this._hasExport = value;
            }
        }

        // BranerexFiltersDock
        public int BranerexFiltersDock
        {
            // Returns the int form of a DockStyle, so comparing it with a DockStyle value needs a
            // cast.
            get
            {
                return this._filtersDock;
            }
            set
            {
                this._filtersDock = value;
            }
        }

        // BranerexFiltersType
        public int BranerexFiltersType
        {
            get
            {
                return this._filtersType;
            }
            set
            {
                this._filtersType = value;
            }
        }

        // BranerexSaveType
        public int BranerexSaveType
        {
            get
            {
                return this._saveType;
            }
            set
            {
                this._saveType = value;
            }
        }

        // BranerexFieldKey
        public string BranerexFieldKey
        {
            // Column name that GetTableFilter uses to match filtered rows back to the copied list;
            // it must exist in BranerexTableList.
            get
            {
                return this.fieldKey;
            }
            set
            {
                this.fieldKey = value;
            }
        }

        // BranerexFieldDisplay
        public string BranerexFieldDisplay
        {
            get
            {
                return this.fieldDisplay;
            }
            set
            {
                this.fieldDisplay = value;
            }
        }

        // BranerexCommand
        public string BranerexCommand
        {
            get
            {
                return this.command;
            }
            set
            {
                this.command = value;
            }
        }

        // BranerexServerTableName
        public string BranerexServerTableName
        {
            get
            {
                return this.serverTableName;
            }
            set
            {
                this.serverTableName = value;
            }
        }

        // BranerexParentID
        public string BranerexParentID
        {
            get
            {
                return this.parentId;
            }
            set
            {
                this.parentId = value;
            }
        }

        // BranerexColumnSort
        public string BranerexColumnSort
        {
            get
            {
                return this.columnSort;
            }
            set
            {
                this.columnSort = value;
            }
        }

        // BranerexSortOrder
        public SortOrder BranerexSortOrder
        {
            get
            {
                return this._pSortOrder;
            }
            set
            {
                this._pSortOrder = value;
            }
        }

        // BranerexTableClient
        public DataTable BranerexTableClient
        {
            get
            {
                return this._pTableClient;
            }
            set
            {
                this._pTableClient = value;
            }
        }

        // BranerexTableList
        public DataTable BranerexTableList
        {
            // Source table that GetTableFilter copies on every call; it must be set before
            // filtering.
            get
            {
                return this._pTableList;
            }
            set
            {
                this._pTableList = value;
            }
        }

        // BranerexTableListFilter
        public DataTable BranerexTableListFilter
        {
            // Overwritten by each GetTableFilter call, so a reference kept from an earlier call no
            // longer matches this property afterwards.
            get
            {
                return this._pTableListFilter;
            }
            set
            {
                this._pTableListFilter = value;
            }
        }

        // BranerexChildTableName
        public String BranerexChildTableName
        {
            get
            {
                return this._childTableName;
            }
            set
            {
                this._childTableName = value;
            }
        }

        // BranerexChildFieldID
        public string BranerexChildFieldID
        {
            get
            {
                return this._childFieldID;
            }
            set
            {
                this._childFieldID = value;
            }
        }

        // BranerexChildFileName
        public string BranerexChildFileName
        {
            get
            {
                return this._childFileName;
            }
            set
            {
                this._childFileName = value;
            }
        }

        // BranerexTypeFieldName
        public string BranerexTypeFieldName
        {
            get
            {
                return this._typeFieldName;
            }
            set
            {
                this._typeFieldName = value;
            }
        }

        // BranerexFieldDisplayIntl
        public string BranerexFieldDisplayIntl
        {
            get
            {
                return this.fieldDisplayIntl;
            }
            set
            {
                this.fieldDisplayIntl = value;
            }
        }

        // BranerexAddParentCaption
        public string BranerexAddParentCaption
        {
            get
            {
                return this._addParentCaption;
            }
            set
            {
                this._addParentCaption = value;
            }
        }

        // BranerexAddChildCaption
        public string BranerexAddChildCaption
        {
            get
            {
                return this._addChildCaption;
            }
            set
            {
                this._addChildCaption = value;
            }
        }

        // BranerexImageList
        public System.Windows.Forms.ImageList BranerexImageList
        {
            // Defaults to an empty ImageList created in the constructor, so it is not null unless
            // a caller sets it to null.
            get
            {
                return this._imageList;
            }
            set
            {
                this._imageList = value;
            }
        }

        // BranerexSingleEntity
        public bool BranerexSingleEntity
        {
            get
            {
                return this.singleEntity;
            }
            set
            {
                this.singleEntity = value;
            }
        }

        // BranerexEditorInView
        public bool BranerexEditorInView
        {
            // Reads and writes editorInView, a field that is not among the fields listed at the
            // top of this class.
            get
            {
                return this.editorInView;
            }
            set
            {
                this.editorInView = value;
            }
        }

        // LibraryChildEntity
        public bool LibraryChildEntity
        {
            get
            {
                return this.libraryChildEntity;
            }
            set
            {
                this.libraryChildEntity = value;
            }
        }

        #endregion

        // OnLoad
        protected override void OnLoad(EventArgs e)
        {
            // The base load logic runs first, and the caption is then composed at run time only.
            base.OnLoad(e);

            if (this.DesignMode == true)
            {

            }
            else
            {
                // The caption becomes the localized text for the file name, then BranerexPath,
                // then the existing text; with Text set to "Lookup", the result is the translated
                // name, the path, and "Lookup" at the end.
                this.Text = this.Intf.GetIntlText(Utils.GetFileName(this.fileName))
                          + BranerexPath + this.Text;
            }
        }

        // InsertLookup
        public void InsertLookup(String _fileName, DataRow rowInsert, String serverTableName)
        {
            // The plugin is resolved under a plugin folder beside the application startup path,
            // joined with a backslash separator.
            String fileName = PriteVik.Intf.ApplicationStartupPath + @"\plugin\" + _fileName;
            Assembly assembly = Assembly.LoadFrom(fileName);
            Object[] attributes = null;
            Object obj;
            MethodInfo method;

            // Types are scanned in the order the assembly returns them, and only the first type
            // marked with EditorClassAttribute is used; inherited attributes are not counted.
            foreach (Type type in assembly.GetTypes())
            {
                // --- EditorClassAttribute ---
                attributes = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
                // Types without the attribute are skipped; if no type has it, the method returns
                // without inserting or throwing.
                if (attributes.Length > 0)
                {
                    // --- create object ---
                    obj = Activator.CreateInstance(type, new object[] { lookup });

                    // --- BranerexStartInsert ---
                    method = type.GetMethod(BranerexMethods.BranerexStartInsert);
                    // The start-insert method is looked up by name on the chosen type and called
                    // on the new instance with the row and the serverTableName parameter, not the
                    // field of the same name.
                    if (method != null)
                    {
                        method.Invoke(obj, new object[] { rowInsert, serverTableName });
                        // Returning here stops the scan, so any later attributed types in the
                        // assembly are ignored.
                        return;
                    }
                    else
                    {
                        // An attributed type without the start-insert method raises an exception
                        // and the insert is abandoned.
                        throw new System.Exception(String.Format("la méthode  {0}  est inconnu", BranerexMethods.BranerexStartInsert));
                    }
                }
            }
        }

        // Load
        private void Lookup_Load(object sender, EventArgs e)
        {
            // Disabling the parent at load and re-enabling it in Lookup_FormClosed keeps the user
            // on this form while it is open, without using ShowDialog.
            if (this.DesignMode == true)
            {

            }
            else
            {
                // --- disable parent form ---
                parent.Enabled = false;
            }
        }

        // BranerexData
        public override void BranerexData(DataTable dt)
        {
            // Base handling of the data table runs before the filter grid is rebuilt.
            base.BranerexData(dt);

            // The localized column names are stored in Utils, and ClearGridFiltre later looks up
            // the value column by the same name, so both must come from this step.
            Utils.FilterColumnName = Base.GetIntl(ConstantsBase.Filter);
            Utils.FilterColumnValue = Base.GetIntl(ConstantsBase.Value);

            // A new table is created on each call, which discards any filter values entered
            // before.
            dtFilters = new DataTable(Utils.FilterTableName);
            dtFilters.Columns.Add(new DataColumn(Utils.FilterColumnName));
            dtFilters.Columns.Add(new DataColumn(Utils.FilterColumnValue));
            dtFilters.Columns.Add(new DataColumn("filterDefault"));
            dtFilters.Columns.Add(new DataColumn("filterColumnID"));
            dtFilters.Columns.Add(new DataColumn("filterIndexColumn"));
            // Binding creates the grid columns from the table's columns, so the name lookups below
            // only work after this line.
            this.gridFilter.DataSource = dtFilters;

            // The indexers return columns by the names just added; the three helper columns are
            // hidden but still hold per-row data.
            DataGridViewColumn column0 = this.gridFilter.Columns[Utils.FilterColumnName];
            DataGridViewColumn column1 = this.gridFilter.Columns[Utils.FilterColumnValue];
            DataGridViewColumn column2 = this.gridFilter.Columns["filterDefault"];
            DataGridViewColumn column3 = this.gridFilter.Columns["filterColumnID"];
            DataGridViewColumn column4 = this.gridFilter.Columns["filterIndexColumn"];

            // Only the filter name and value columns are shown, 50 and 78 pixels wide; the name
            // column is read-only so the user edits only values.
            column0.Width = 50;
            column0.ReadOnly = true;
            column1.Width = 78;
            column1.ReadOnly = false;
            column2.Visible = false;
            column3.Visible = false;
            column4.Visible = false;

            this.gridFilter.Refresh();
        }

        // SearchLookup
        private void btnLookup_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited, so a value typed without leaving the cell
            // reaches dtFilters before the search runs.
            gridFilter.EndEdit();
            CautaInLookup();
        }

        // ClearFilter
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Commits a pending edit first so the clear that follows is not undone when the edit
            // completes.
            gridFilter.EndEdit();
            ClearGridFiltre(gridFilter, ref this.strFilters);
        }

        // CautaInLookup
        public virtual void CautaInLookup()
        {
        }

        // GetTableFilter
        public DataTable GetTableFilter(string filter)
        {
            Boolean ok;

            // The full list is copied each time, so repeated filters start from every row rather
            // than from the previous result.
            lookup.BranerexTableListFilter = lookup.BranerexTableList.Copy();

            // Select takes a DataTable filter expression; rows are chosen from the copy, so their
            // key values can be compared with the copy's rows below.
            DataRow[] rows = lookup.BranerexTableListFilter.Select(filter);

            // With no match the copy is emptied but keeps its columns, so a bound grid still shows
            // its headers.
            if (rows.Length == 0)
            {
                lookup.BranerexTableListFilter.Rows.Clear();
                return lookup.BranerexTableListFilter;
            }

            // Keeps each row whose key value equals the key of some selected row; rows that share
            // a key with a selected row are kept as well.
            for (int i = 0; i < lookup.BranerexTableListFilter.Rows.Count; i++)
            {
                DataRow rowToDelete = lookup.BranerexTableListFilter.Rows[i];
                ok = false;

                foreach (DataRow rowSelected in rows)
                {
                    // Object.Equals compares boxed values by value, so equal ints or strings match
                    // even as separate objects.
                    if (Object.Equals(rowToDelete[lookup.BranerexFieldKey], rowSelected[lookup.BranerexFieldKey]))
                    {
                        ok = true;
                        break;
                    }
                }
                if (!ok)
                {
                    lookup.BranerexTableListFilter.Rows.Remove(rowToDelete);
                    // After a removal the next row shifts into index i, so i is stepped back.
                    // Example: keys 1,2,3 with only 3 selected: 1 is removed at index 0, then 2 at
                    // index 0, then 3 stays at index 0 and the loop ends.
                    i--;
                }
            }
            return lookup.BranerexTableListFilter;
        }

        // ClearGridFiltre
        public void ClearGridFiltre(DataGridView gridFiltre, ref String userfilter)
        {
            try
            {
                // The caller's filter string is reset first, so it is empty even if clearing the
                // grid cells fails.
                userfilter = String.Empty;

                // An empty grid or one without the value column is left as is; any exception in
                // this block is caught and ignored.
                if (gridFiltre.Rows.Count != 0)
                {
                    if (gridFiltre.Columns.Contains(Utils.FilterColumnValue) == true)
                    {
                        foreach (DataGridViewRow row in gridFiltre.Rows)
                        {
                            // Each value cell is replaced with a new text box cell before it is
                            // emptied, so a cell of another type still ends up as blank text.
                            row.Cells[Utils.FilterColumnValue] = new DataGridViewTextBoxCell();
                            row.Cells[Utils.FilterColumnValue].Value = String.Empty;
                        }
                    }
                }
            }
            catch { }
        }

        // FormClosed
        private void Lookup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // --- enable parent form ---
            parent.Enabled = true;
        }
    }
}
