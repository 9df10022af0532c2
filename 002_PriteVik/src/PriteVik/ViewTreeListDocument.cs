/*
 * Shows a configured table as a tree in tlView, with a filter grid and context-menu actions around
 * it. BranerexStart asks for the view's command table when the load-flag check passes, and
 * BranerexData turns that table into tree columns, bound rows and filter rows. BranerexData starts
 * by calling ValidateContext, so an incomplete setup throws before any tree or filter state is
 * touched. AddRoot, AddParent and AddChild set shared Base and view flags and then hand off to
 * InsertNode. DeleteViewRow queues a delete command for the focused node, and deletelocal later
 * removes nodes whose IDs have been collected in Intf.deleteIDs. FindNode locates a node by its
 * key value, searching nested nodes through its two-argument overload.
 */
namespace PriteVik
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonTools;

	public partial class ViewTreeListDocument : View
	{
		/// <summary>
		/// Holds a node picked for copying; each constructor and every BranerexData call reset it
		/// to null, so a copy never outlives a reload of the tree.
		/// </summary>
		private Node nodeCopy;
        /// <summary>
        /// Each constructor sets this from its own resolver key, so the flag's value can differ
        /// depending on which constructor built the view.
        /// </summary>
        private bool bSaveCopy;
        private DataRow rowCopy;
        private DataTable serverTable;
        public DataRow dtRowFlow;
        public branerexDataGridView gridFlow;
        private StatusCallback statusCallback;
        public int currentUpload;
        /// <summary>
        /// These four upload lists are created empty in every constructor, so callers can add to
        /// them without checking for null.
        /// </summary>
        public List<string> listFiles;
        public List<string> listParinteID;
        public List<string> listID;
        public List<short> listIsDirectory;
        public DataRow currentRow;
        private string currentPath;
        private Control uploadControl;
        private branerexPanel uploadPanel;
        private string pendingPath;
        private string pendingKey;
        private string pendingParentID;
        private short pendingIsDirectory;
        private int savedImageId;
        private IContainer components;
        private ContextMenuStrip treeContextMenu;
        private ToolStripMenuItem menuCopy;
        private ToolStripMenuItem menuPaste;
        private ToolStripMenuItem menuDelete;
        private ToolStripMenuItem menuRename;
        private ToolStripMenuItem menuCut;
        private ToolStripMenuItem menuPasteFiles;
        public branerexPanel pUploadOnTree;
        private branerexPanel pUploadOnTreeTitle;
        public branerexLabel lblUploadFileBroswer;
        public branerexLabel lblUploadingView;
        public TextBox edResults;
        private DataGridViewTextBoxColumn colName;
        public DataGridViewLinkColumn colLink;
        public ProgressBar pbUploadingView;
        public branerexLabel lblUploadingProcentView;
        private Label lblCancelUpload;
        private ToolStripMenuItem menuOpenFolder;
        public branerexTreeList tlView;
        protected internal TabControl tcFlow;
        protected internal TabPage tpArchive;
        protected internal TabPage tpFlow;
        private ToolStripMenuItem menuExpandAll;
        private ToolStripMenuItem menuCollapseAll;
        private ToolStripMenuItem menuPasteRoot;

        /// <summary>
        /// Sets the same defaults as the other constructors and then calls InitializeComponent, but
        /// unlike the bool overload it does not assign view, TypeList or tlView.IsList.
        /// </summary>
        public ViewTreeListDocument()
            : base()
		{
			nodeCopy = null;
            bSaveCopy = Resources.IntResolver.Resolve(25920) != 0;
            rowCopy = null;
            serverTable = null;
            dtRowFlow = null;
            gridFlow = null;
            listFiles = new List<string>();
            listParinteID = new List<string>();
            listID = new List<string>();
            listIsDirectory = new List<short>();
            currentRow = null;
            currentPath = "";
            uploadControl = null;
            uploadPanel = null;
            components = null;
            InitializeComponent();
		}

        /// <summary>
        /// Sets the shared defaults, runs InitializeComponent, and only then assigns view, TypeList
        /// and tlView.IsList, so those settings are applied to the form after its components are
        /// initialized.
        /// </summary>
        public ViewTreeListDocument(bool bView)
            : base(bView)
		{
			nodeCopy = null;
            bSaveCopy = Resources.IntResolver.Resolve(25924) != 0;
            rowCopy = null;
            serverTable = null;
            dtRowFlow = null;
            gridFlow = null;
            listFiles = new List<string>();
            listParinteID = new List<string>();
            listID = new List<string>();
            listIsDirectory = new List<short>();
            currentRow = null;
            currentPath = "";
            uploadControl = null;
            uploadPanel = null;
            components = null;
            InitializeComponent();
			view = this;
			TypeList = Resources.StringResolver.Resolve(182);
            tlView.IsList = Resources.IntResolver.Resolve(25928) != 0;
		}
		
		/// <summary>
		/// Builds the view for a Lookup and sets the same field defaults as the parameterless
		/// constructor; view is not assigned here.
		/// </summary>
		public ViewTreeListDocument(Lookup _lookup)
            : base(_lookup)
		{
			nodeCopy = null;
            bSaveCopy = Resources.IntResolver.Resolve(25932) != 0;
            rowCopy = null;
            serverTable = null;
            dtRowFlow = null;
            gridFlow = null;
            listFiles = new List<string>();
            listParinteID = new List<string>();
            listID = new List<string>();
            listIsDirectory = new List<short>();
            currentRow = null;
            currentPath = "";
            uploadControl = null;
            uploadPanel = null;
            components = null;
            InitializeComponent();
		}

        /// <summary>
        /// Checks that the context settings are filled in, one property at a time. Each test turns
        /// IsNullOrEmpty into 0 or 1 and throws when that differs from a resolved integer. The
        /// exception text is the localized "context not completed" message plus a resolved suffix
        /// naming the setting, so the first failing setting stops the check.
        /// </summary>
        private void ValidateContext()
        {
            if ((string.IsNullOrEmpty(view.BranerexFieldKey) ? 1 : 0) != Resources.IntResolver.Resolve(23236))
                throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(8377)));
            if ((string.IsNullOrEmpty(view.BranerexFieldDisplay) ? 1 : 0) != Resources.IntResolver.Resolve(23240))
                throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(8404)));
            if ((string.IsNullOrEmpty(view.BranerexCommand) ? 1 : 0) != Resources.IntResolver.Resolve(23244))
                throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(8439)));
            if ((string.IsNullOrEmpty(view.BranerexServerTableName) ? 1 : 0) != Resources.IntResolver.Resolve(23248))
                throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(8464)));
            if ((string.IsNullOrEmpty(view.BranerexParentID) ? 1 : 0) != Resources.IntResolver.Resolve(23252))
                throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(12281)));
            if ((string.IsNullOrEmpty(view.BranerexAddParentCaption) ? 1 : 0) != Resources.IntResolver.Resolve(23256))
                throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(12308)));
            // A non-empty add-child caption means the view has two entity kinds. So
            // BranerexSingleEntity gets one resolved flag and a type field name is also required;
            // otherwise it gets a different resolved flag and no type field is checked.
            if (!string.IsNullOrEmpty(view.BranerexAddChildCaption))
            {
                view.BranerexSingleEntity = Resources.IntResolver.Resolve(23260) != 0;
                if ((string.IsNullOrEmpty(view.BranerexTypeFieldName) ? 1 : 0) != Resources.IntResolver.Resolve(23264))
                    throw new Exception(string.Concat(Base.GetIntl(ConstantsBase.You_have_not_completed_context), Resources.StringResolver.Resolve(12351)));
            }
            else
                view.BranerexSingleEntity = Resources.IntResolver.Resolve(23268) != 0;
        }

        /// <summary>
        /// After the base start, the view is brought to the front; the table request is made only
        /// when the load-flag check passes.
        /// </summary>
        public override void BranerexStart()
        {
            base.BranerexStart();
            this.BringToFront();
            if ((view.GetLoadFlag() ? 1 : 0) != Resources.IntResolver.Resolve(23272))
            {
                // Registers the view's command table and then asks for the tables, with a resolved
                // flag passed to GetTables.
                AddTableView(BranerexCommand, Utils.Null);
                GetTables(this, Resources.IntResolver.Resolve(23276) != 0);
            }
        }

        /// <summary>
        /// Rebuilds the tree from view.BranerexTableList rather than from dt. It validates the
        /// context, clears the copied node and ignores results whose alias_name differs from
        /// BranerexCommand. It then copies settings into tlView, retypes the table's columns,
        /// builds tree columns and binds the data. The filter rows are filled only on the first
        /// load.
        /// </summary>
        public override void BranerexData(DataTable dt)
        {
            ValidateContext();
            nodeCopy = null;
            // Results for any table other than this view's own command table are ignored, so
            // unrelated loads cannot rebuild the tree.
            if (!Utils.StringEquals(alias_name, BranerexCommand))
                return;
            base.BranerexData(null);
            // serverTable is taken from the interface only when the upper-cased alias matches a
            // resolved name, so the comparison must be written in upper case.
            if (alias_name.ToUpper() == Resources.StringResolver.Resolve(12386))
            {
                serverTable = Intf.BranerexTableServer;
            }
            tlView.BranerexParentID = BranerexParentID;
            // Both the tree's ID field and its key field point at the same context key, so
            // FindNode's lookup by BranerexFieldID matches on the key.
            tlView.BranerexFieldID = BranerexFieldKey;
            tlView.BranerexFieldKey = BranerexFieldKey;
            tlView.BranerexFieldDisplay = BranerexFieldDisplay;
            tlView.BranerexServerTableName = BranerexServerTableName;
            tlView.TypeFieldName = view.BranerexTypeFieldName;
            if ((tlView.Images == null ? 1 : 0) != Resources.IntResolver.Resolve(23280))
                tlView.Images = BranerexImageList;
            fileName = Intf.fileName;
            document = Intf.document;
            modul = Intf.modul;
            categorie = Intf.categorie;
            BranerexTableList = Intf.BranerexTableServer;
            TreeListColumn treeListColumn = null;
            DataTable getCol = new DataTable(Resources.StringResolver.Resolve(3505));
            getCol = dtColumnsView.Copy();
            // Clone copies only the schema, so column types can be changed here before any rows
            // exist; ADO.NET refuses to change a column's DataType once the column holds data.
            DataTable tableViewInfo = view.BranerexTableList.Clone();

            IEnumerator enumerator1 = ((IEnumerable)getCol.Rows).GetEnumerator();
            while (enumerator1.MoveNext())
            {
                DataRow getRow = (DataRow)enumerator1.Current;
                // Column rows whose type equals one resolved value are skipped. Rows with a second
                // resolved type turn the named column into a bool column with a resolved
                // MaxLength.
                if (!Utils.StringEquals(getRow[Resources.StringResolver.Resolve(734)], Resources.StringResolver.Resolve(8505)))
                {
                    if (getRow[Resources.StringResolver.Resolve(734)].ToString() == Resources.StringResolver.Resolve(954))
                    {
                        tableViewInfo.Columns[getRow[Resources.StringResolver.Resolve(615)].ToString()].MaxLength = Resources.IntResolver.Resolve(23284);
                        tableViewInfo.Columns[getRow[Resources.StringResolver.Resolve(615)].ToString()].DataType = typeof(bool);
                    }
                }
            }
            // Every original row is copied into the retyped table through CopyDataRow, which then
            // replaces view.BranerexTableList.
            IEnumerator enumerator2 = ((IEnumerable)view.BranerexTableList.Rows).GetEnumerator();

            while (enumerator2.MoveNext())
            {
                DataRow getRow = (DataRow)enumerator2.Current;
                tableViewInfo.Rows.Add(CopyDataRow(tableViewInfo, getRow));
            }

            view.BranerexTableList = tableViewInfo;
            // Tree columns are created only when the column-count check passes, so repeated data
            // loads do not add duplicate columns.
            if ((tlView.Columns.Count == Resources.IntResolver.Resolve(23288) ? 1 : 0) != Resources.IntResolver.Resolve(23292))
            {
                IEnumerator viewFields = ((IEnumerable) getCol.Rows).GetEnumerator();
                while (viewFields.MoveNext())
                {
                    DataRow getRow = (DataRow)viewFields.Current;
                    treeListColumn = new TreeListColumn(getRow[Resources.StringResolver.Resolve(655)].ToString());
                    treeListColumn.Width = Convert.ToInt32(getRow[Resources.StringResolver.Resolve(676)]);
                    // Each caption is a resolved prefix followed by the text from the row's
                    // caption field. The width comes from Convert.ToInt32 and throws on a value
                    // that is not numeric.
                    treeListColumn.Caption = string.Concat(Resources.StringResolver.Resolve(7820), getRow[Resources.StringResolver.Resolve(655)].ToString());
                    treeListColumn.BranerexFieldName = Convert.ToString(getRow[Resources.StringResolver.Resolve(615)]);
                    
                    // Alignment is compared in lower case against two resolved values; any other
                    // text leaves the column's default alignment.
                    string alignment = getRow[Resources.StringResolver.Resolve(723)].ToString().ToLower();
                    if (alignment == Resources.StringResolver.Resolve(12397))
                        treeListColumn.CellFormat.TextAlignment = (ContentAlignment)Resources.IntResolver.Resolve(23296);
                    else if (alignment == Resources.StringResolver.Resolve(12420))
                        treeListColumn.CellFormat.TextAlignment = (ContentAlignment)Resources.IntResolver.Resolve(23300);
                    tlView.Columns.Add(treeListColumn);
                }
                // Adds one more column for the key field, with a resolved width and visible
                // indexes, after all the configured columns.
                treeListColumn = new TreeListColumn(BranerexFieldKey);
                treeListColumn.Width = Resources.IntResolver.Resolve(23304);
                treeListColumn.VisibleIndex = Resources.IntResolver.Resolve(23308);
                treeListColumn.internalVisibleIndex = Resources.IntResolver.Resolve(23312);
                treeListColumn.BranerexFieldName = BranerexFieldKey;
                tlView.Columns.Add(treeListColumn);
            }

            TreeListDataSource(tlView, view.BranerexTableList, singleEntity);

            // Takes the trimmed caption of the column bound to the display field as the tree's
            // localized display name. If several columns match, the last one wins.
            IEnumerator tlFields = ((IEnumerable)tlView.Columns).GetEnumerator();
            while (tlFields.MoveNext())
            {
                treeListColumn = (TreeListColumn)tlFields.Current;
                if ((Utils.StringEquals(treeListColumn.BranerexFieldName, view.BranerexFieldDisplay) ? 1 : 0) != Resources.IntResolver.Resolve(23316))
                    tlView.BranerexFieldDisplayIntl = treeListColumn.Caption.Trim();
            }

            // Filter rows are built only while dtFiltersLeft is empty, so later loads keep the
            // filters already set up.
            if (dtFiltersLeft.Rows.Count == 0)
            {
                dtFiltersLeft.Clear();
                gridFilters.DataSource = dtFiltersLeft;
                getCol = dtFiltersView.Copy();
                IEnumerator enumerator3 = ((IEnumerable)getCol.Rows).GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    DataRow getRow = (DataRow)enumerator3.Current;
                    // Looks up the filter's field in the loaded table. The type name stored in the
                    // filter row comes from that column's DataType when the column exists, and
                    // from a resolved string or the row's own type text when it does not.
                    DataColumn getReadColumn = BranerexTableList.Columns[getRow[Resources.StringResolver.Resolve(615)].ToString()];
                    object[] filterRow;
                    if (getReadColumn != null)
                    {
                        // Each filter row holds the caption, an empty starting value, a type name,
                        // a second text field and a short value converted with Convert.ToInt16.
                        // Only the source of the type name differs between the branches.
                        if ((Utils.StringEquals(getRow[Resources.StringResolver.Resolve(734)], Resources.StringResolver.Resolve(8505)) ? 1 : 0) != Resources.IntResolver.Resolve(23320))
                        {
                            filterRow = new object[Resources.IntResolver.Resolve(23324)];
                            filterRow[Resources.IntResolver.Resolve(23328)] = getRow[Resources.StringResolver.Resolve(655)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23332)] = "";
                            filterRow[Resources.IntResolver.Resolve(23336)] = getReadColumn.DataType.Name;
                            filterRow[Resources.IntResolver.Resolve(23340)] = getRow[Resources.StringResolver.Resolve(764)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23344)] = Convert.ToInt16(getRow[Resources.StringResolver.Resolve(2773)]);
                            dtFiltersLeft.Rows.Add(filterRow);
                        }
                        else
                        {
                            filterRow = new object[Resources.IntResolver.Resolve(23348)];
                            filterRow[Resources.IntResolver.Resolve(23352)] = getRow[Resources.StringResolver.Resolve(655)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23356)] = "";
                            filterRow[Resources.IntResolver.Resolve(23360)] = getRow[Resources.StringResolver.Resolve(734)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23364)] = getRow[Resources.StringResolver.Resolve(764)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23368)] = Convert.ToInt16(getRow[Resources.StringResolver.Resolve(2773)]);
                            dtFiltersLeft.Rows.Add(filterRow);
                        }
                    }
                    else
                    {
                        if ((Utils.StringEquals(getRow[Resources.StringResolver.Resolve(734)], Resources.StringResolver.Resolve(8505)) ? 1 : 0) != Resources.IntResolver.Resolve(23372))
                        {
                            filterRow = new object[Resources.IntResolver.Resolve(23376)];
                            filterRow[Resources.IntResolver.Resolve(23380)] = getRow[Resources.StringResolver.Resolve(655)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23384)] = "";
                            filterRow[Resources.IntResolver.Resolve(23388)] = Resources.StringResolver.Resolve(941);
                            filterRow[Resources.IntResolver.Resolve(23392)] = getRow[Resources.StringResolver.Resolve(764)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23396)] = Convert.ToInt16(getRow[Resources.StringResolver.Resolve(2773)]);
                            dtFiltersLeft.Rows.Add(filterRow);
                        }
                        else
                        {
                            filterRow = new object[Resources.IntResolver.Resolve(23400)];
                            filterRow[Resources.IntResolver.Resolve(23404)] = getRow[Resources.StringResolver.Resolve(655)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23408)] = "";
                            filterRow[Resources.IntResolver.Resolve(23412)] = getRow[Resources.StringResolver.Resolve(734)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23416)] = getRow[Resources.StringResolver.Resolve(764)].ToString();
                            filterRow[Resources.IntResolver.Resolve(23420)] = Convert.ToInt16(getRow[Resources.StringResolver.Resolve(2773)]);
                            dtFiltersLeft.Rows.Add(filterRow);
                        }
                    }
                }
                // Applies the filters with the view's dock and type settings only after every
                // filter row has been added.
                SetFilters(view.BranerexFiltersDock, view.BranerexFiltersType);
            }
            lblStatus.Text = string.Empty;
            this.Refresh();
        }

        /// <summary>
        /// Removes the tree node for each ID gathered in Intf.deleteIDs. The list is then cleared
        /// so the same IDs are not processed again.
        /// </summary>
        public override void deletelocal()
        {
            foreach (string id in this.Intf.deleteIDs)
                RemoveNode(id);
            this.Intf.deleteIDs.Clear();
        }

        /// <summary>
        /// Sets the shared populate and cancel flags, the loading panel's visibility and the
        /// NewDocument flag from resolved values. It then asks InsertNode for a parent node at root
        /// level (true).
        /// </summary>
        public override void AddRoot()
        {
            Base.bPopulateView = Resources.IntResolver.Resolve(23448) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(23452) != 0;
            this.Intf.pLoading.Visible = Resources.IntResolver.Resolve(23456) != 0;
            view.NewDocument = Resources.IntResolver.Resolve(23460) != 0;
            InsertNode(true, NodeType.ParentNode);
        }

        /// <summary>
        /// Same flag setup as AddRoot, but InsertNode gets false, so the parent node is not forced
        /// to root level.
        /// </summary>
        public override void AddParent()
        {
            Base.bPopulateView = Resources.IntResolver.Resolve(23464) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(23468) != 0;
            this.Intf.pLoading.Visible = Resources.IntResolver.Resolve(23472) != 0;
            view.NewDocument = Resources.IntResolver.Resolve(23476) != 0;
            InsertNode(false, NodeType.ParentNode);
        }

        /// <summary>
        /// Same flag setup again, then InsertNode creates a child node instead of a parent node.
        /// </summary>
        public override void AddChild()
        {
            Base.bPopulateView = Resources.IntResolver.Resolve(23480) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(23484) != 0;
            this.Intf.pLoading.Visible = Resources.IntResolver.Resolve(23488) != 0;
            view.NewDocument = Resources.IntResolver.Resolve(23492) != 0;
            InsertNode(false, NodeType.ChildNode);
        }

        public override void Modify()
        {
            // The base modify runs first, then NewDocument is set from a resolved flag so the edit
            // is treated according to that flag.
            base.Modify();
            view.NewDocument = Resources.IntResolver.Resolve(23496) != 0;
        }

        public override void DeleteViewRow(List<string> othersRows)
        {
            // Nothing is deleted when no node is focused, when the focused node has children, or
            // when the user declines the confirmation. Only leaf nodes can be removed this way.
            if (tlView.FocusedNode == null || tlView.FocusedNode.Nodes.Count > 0 || !Utils.ConfirmDelete())
                return;
            // The shared ID list and command list are cleared first, so commands queued earlier
            // are not sent with this delete.
            this.Intf.deleteIDs.Clear();
            Base.branerexCommands.Clear();
            // Queues a delete on the server table for the focused node's key value, matched on the
            // context key field.
            Base.BranerexAddMultiCommand(branerexDelete(view.BranerexServerTableName, tlView.BranerexValueKey, view.BranerexFieldKey, true));
            branerexMultiCommand(ref Base.branerexCommands);
            StartCheckDelete();
        }

        /// <summary>
        /// Searches the tree for a node whose ID field matches valueKey and returns it, or null
        /// when there is none. The key is first converted to text, so an int 42 and the string "42"
        /// find the same node.
        /// </summary>
        public Node FindNode(object valueKey)
        {
            Node getNode = null;
            valueKey = valueKey.ToString();
            IEnumerator tlNodes = ((IEnumerable)tlView.Nodes).GetEnumerator();
            while (tlNodes.MoveNext())
            {
                Node tlNode = (Node)tlNodes.Current;
                // A top-level node is returned as soon as its ID field matches. Otherwise, when
                // the child-count check passes, its subtree is searched through the two-argument
                // overload.
                if ((Utils.StringEquals(tlNode[tlView.BranerexFieldID], valueKey) ? 1 : 0) != Resources.IntResolver.Resolve(23500))
                {
                    return tlNode;
                }
                else
                {
                    if ((tlNode.Nodes.Count > Resources.IntResolver.Resolve(23504) ? 1 : 0) != Resources.IntResolver.Resolve(23508))
                    {
                        getNode = FindNode(tlNode, valueKey);
                        // The first non-null result from a subtree ends the search. A miss moves
                        // on to the next top-level node.
                        if (!object.ReferenceEquals(getNode, null))
                        {
                            return getNode;
                        }
                    }
                }
            }
            return null;
        }
    }
}
