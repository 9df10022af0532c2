/*
 * Shows the rows of a DataTable as a tree and keeps the table, the tree and the server in step.
 * Each row becomes a node named by its key column and placed under the row named in its parent-ID
 * column. BranerexStart queues the load, and BranerexData checks the configured field names,
 * copies them onto tvView and fills the tree. AddRoot, AddParent and AddChild build a row with a
 * lower-cased GUID stored in Intf.newID and pass it to InsertView; insertlocal and
 * RefreshViewTreeFiles then add or update the node. Selection events keep tvView.BranerexValueKey,
 * the current primary key in Intf and the button states in step, and the context menu holds a cut
 * or cloned node until Paste. branerexUpload copies a file on a worker thread and passes it to
 * Intf.SendFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace PriteVik
{
    /// <summary>
    /// Tree view over the shared View base. Most members read their settings through `view` and
    /// identify a node by its Name, which this class treats as the row's key value.
    /// </summary>
    public class ViewTreeFiles : View
    {
        /// <summary>
        /// Node taken by Cut (already detached from the tree) or marked by Clone. Paste does
        /// nothing while this is null, and every paste sets it back to null.
        /// </summary>
        TreeNode nodeCut = null;
        /// <summary>
        /// True when the pending entry came from Clone, so Paste inserts a copy under a new ID.
        /// False when it came from Cut, so Paste moves the existing row to the new parent.
        /// </summary>
        bool bCopyNode = false;
        /// <summary>
        /// Table row whose key equals nodeCut.Name, looked up when Cut or Clone runs. Paste needs
        /// both this and nodeCut to be set.
        /// </summary>
        DataRow rowClipBoard = null;
        /// <summary>
        /// Filled from Intf.BranerexTableServer only when the alias, upper-cased, is "NIR".
        /// </summary>
        DataTable tableServer = null;

        public int currentUpload = 0;
        public List<string> listFiles = new List<string>();
        public List<string> listParinteID = new List<string>();
        public List<string> listID = new List<string>();
        public List<short> listIsDirectory = new List<short>();

        /// <summary>
        /// Node highlighted by the last tvView_BeforeSelect, kept so that its colours can be put
        /// back when another node is chosen.
        /// </summary>
        TreeNode previousNode = null;

        /// <summary>
        /// BranerexAfterUpload re-enables this control and hides pUploadProgress, but only when
        /// each one is non-null.
        /// </summary>
        Control pUploadOnShowGrid = null;
        branerexPanel pUploadProgress = null;

        /// <summary>
        /// Panel that holds the upload progress bar and labels. InitializeComponent creates it
        /// hidden.
        /// </summary>
        public branerexPanel pUploadOnTree;
        public ProgressBar pbUploadingView;
        branerexPanel pProgressViewTree;
        public branerexLabel lblUploadingProcentView;
        public branerexLabel lblUploadFileBroswer;
        public branerexLabel lblUploadingView;
        public branerexTreeView tvView;
        IContainer components = null;
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem tsmPaste;
        ToolStripMenuItem tsmClone;
        ToolStripMenuItem tsmDelete;
        ToolStripMenuItem tsmNew;
        ToolStripMenuItem tsmCut;
        ToolStripMenuItem tsmModify;
        protected System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Builds the controls only. It sets neither `view` nor TypeList.
        /// </summary>
        public ViewTreeFiles()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructor for use as a standalone view. It points `view` at this instance and sets the
        /// list type to TREEFILES, and the members below read their configuration through `view`.
        /// </summary>
        public ViewTreeFiles(bool bView)
            : base(bView)
        {
            InitializeComponent();
            view = this;
            TypeList = ConstantsBase.TREEFILES;
        }

        /// <summary>
        /// Lookup-mode constructor. It passes the lookup to the base and builds the controls,
        /// without setting `view` here.
        /// </summary>
        public ViewTreeFiles(Lookup _lookup)
            : base(_lookup)
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs before any data is shown. Each empty required setting throws an exception whose
        /// message is the localised "not completed" text followed by the setting's name, so a
        /// misconfigured view fails before the tree is touched.
        /// </summary>
        void CheckControlsForStart()
        {
            if (string.IsNullOrEmpty(view.BranerexFieldKey))
                throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexFieldKey");

            if (string.IsNullOrEmpty(view.BranerexFieldDisplay))
                throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexFieldDisplay");

            if (string.IsNullOrEmpty(view.BranerexCommand))
                throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexCommand");

            if (string.IsNullOrEmpty(view.BranerexServerTableName))
                throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexServerTableName");

            if (string.IsNullOrEmpty(view.BranerexParentID))
                throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexParentID");

            if (string.IsNullOrEmpty(view.BranerexAddParentCaption))
                throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexAddParentCaption");

            // A child caption turns BranerexSingleEntity on and makes a type field name required.
            // That name is copied to the tree, which uses it to tell parent rows from child rows.
            if (!string.IsNullOrEmpty(view.BranerexAddChildCaption))
            {
                view.BranerexSingleEntity = true;
                if (string.IsNullOrEmpty(view.BranerexTypeFieldName))
                    throw new System.Exception(GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexTypeFieldName");
                tvView.BranerexTypeFieldName = view.BranerexTypeFieldName;
            }
            else
                view.BranerexSingleEntity = false;
        }
        /// <summary>
        /// After the base start and bringing the form to the front, it registers BranerexCommand as
        /// a table view (passing Utils.Null) and requests the tables, but only when the view's load
        /// flag is set.
        /// </summary>
        public override void BranerexStart()
        {
            base.BranerexStart();
            this.BringToFront();
            if (view.GetLoadFlag())
            {
                AddTableView(BranerexCommand, Utils.Null);
                GetTables(this, false);
            }
        }

        /// <summary>
        /// Receives loaded data for one alias at a time. Validation runs first, so a missing
        /// setting stops here with an exception.
        /// </summary>
        public override void BranerexData(DataTable dt)
        {
            CheckControlsForStart();

            string aliasName = alias_name.ToUpper();
            switch (aliasName)
            {
                case "NIR":
                    tableServer = Intf.BranerexTableServer;
                    break;

            }

            // Only the alias that matches BranerexCommand builds the tree. Any other alias leaves
            // it untouched.
            if (Utils.StringEquals(alias_name, BranerexCommand))
            {
                base.BranerexData(null);
                // Both FieldID and FieldKey get BranerexFieldKey, so searches by ID and by key
                // both use the key column that node names are matched against.
                tvView.BranerexParentID = BranerexParentID;
                tvView.BranerexFieldID = BranerexFieldKey;
                tvView.BranerexFieldKey = BranerexFieldKey;
                tvView.BranerexFieldDisplay = BranerexFieldDisplay;
                tvView.BranerexServerTableName = BranerexServerTableName;
                // An image list the tree already has is kept. The view's list is used only when
                // the tree has none.
                if (tvView.ImageList == null)
                    tvView.ImageList = BranerexImageList;
                fileName = Intf.fileName;
                document = Intf.document;
                modul = Intf.modul;
                categorie = Intf.categorie;
                BranerexTableList = Intf.BranerexTableServer;
                // Rebuilds the tree from BranerexTableList, which was just taken from
                // Intf.BranerexTableServer.
                TreeViewDataSource(tvView, this.view.BranerexTableList, singleEntity);

                dtColumnsView.Clear();
                // When the view is hidden, the left filter grid is rebuilt with one row per field
                // in dtFiltersView. Each row has the field's description, an empty value, the "="
                // operator, the field name and is_identity converted to Int16, and then the filter
                // dock settings are applied.
                if (!view.Visible)
                {
                    dtFiltersLeft.Clear();
                    gridFilters.DataSource = dtFiltersLeft;
                    DataTable dtfil = dtFiltersView.Copy();
                    foreach (DataRow dr in dtfil.Rows)
                    {
                        dtFiltersLeft.Rows.Add(dr["field_description"].ToString(), "",
                            "=", dr["field_name"].ToString(), System.Convert.ToInt16(dr["is_identity"]));

                    }
                    SetFilters(view.BranerexFiltersDock, view.BranerexFiltersType);
                }


                lblStatus.Text = string.Empty;
                Refresh();
            }

        }

        /// <summary>
        /// Runs after a delete. With no pending IDs it does nothing. With a selected node it
        /// removes the row and node for the first pending ID only, and it always clears the pending
        /// list at the end.
        /// </summary>
        public override void deletelocal()
        {
            if (Intf.deleteIDs.Count == 0)
                return;
            if (tvView.SelectedNode != null)
            {
                base.deletelocal();
                // The key value is quoted directly into the Select filter. Errors from Rows.Remove
                // are swallowed, so the tree step still runs.
                DataRow[] rows = view.BranerexTableList.Select(view.BranerexFieldKey + "='" + Intf.deleteIDs[0] + "'");
                if (rows != null && rows.Length > 0)
                {
                    try
                    {
                        view.BranerexTableList.Rows.Remove(rows[0]);
                    }
                    catch (Exception) { }
                }
                // Checked again after base.deletelocal, because the lines that follow index the
                // first pending ID.
                if (Intf.deleteIDs.Count == 0)
                    return;
                // The search covers every level of the tree, since the deleted node can be nested
                // anywhere.
                TreeNode[] treenodes = tvView.Nodes.Find(Intf.deleteIDs[0], true);
                treenodes[0].Remove();
            }
            Intf.deleteIDs.Clear();
        }
        /// <summary>
        /// Adds or updates the node only when an insert left a new ID in Intf.newID.
        /// </summary>
        public override void insertlocal(DataRow rowInsert)
        {
            if (String.IsNullOrEmpty(Intf.newID))
                return;
            RefreshViewTreeFiles(rowInsert, this);
        }

        /// <summary>
        /// Builds a top-level row: the key is a fresh lower-case GUID and the parent column is left
        /// unset. bPopulateView is turned off before InsertView, and the loading panel is hidden
        /// afterwards.
        /// </summary>
        public override void AddRoot()
        {
            Base.bPopulateView = false;

            newRow = view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            // The type column is written only when node kinds are in use (singleEntity false).
            if (!singleEntity) newRow[tvView.BranerexTypeFieldName] = NodeType.ParentNode;
            InsertView(view.fileName, newRow, BranerexServerTableName);
            Intf.pLoading.Visible = false;
        }
        /// <summary>
        /// Adds a folder-type row under the selected node. With nothing selected it becomes
        /// AddRoot. It does nothing when the selected row is a child-type node, or when the table
        /// has an access_type column and the row lacks full access.
        /// </summary>
        public override void AddParent()
        {
            string value = tvView.BranerexValueKey;
            if (string.IsNullOrEmpty(value)) { AddRoot(); return; }
            DataRow[] rows = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, tvView.BranerexValueKey));
            if (!singleEntity)
            {
                if ((rows != null && rows.Length > 0) && (Convert.ToInt32(rows[0][tvView.BranerexTypeFieldName]) == NodeType.ChildNode))
                    return;
            }
            if (view.BranerexTableList.Columns.Contains("access_type"))
            {
                if (!Utils.StringEquals(rows[0]["access_type"], Access.FullAccess))
                    return;
            }
            Base.bPopulateView = false;

            newRow = view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            // The parent is the selected node's key, read before the guards ran.
            newRow[BranerexParentID] = value;
            if (!singleEntity) newRow[tvView.BranerexTypeFieldName] = NodeType.ParentNode;


            InsertView(view.fileName, newRow, tvView.BranerexServerTableName);
            Intf.pLoading.Visible = false;
        }
        /// <summary>
        /// Opens the selected node for editing; a node must be selected. Outside single-entity mode
        /// it returns when the node's key has no row in the table. Otherwise it stores that key as
        /// the server table's current primary key and the node's index in Base.indexView.
        /// </summary>
        public override void Modify()
        {
            base.Modify();
            string psgv = tvView.SelectedNode.Name;
            if (!singleEntity)
            {
                DataRow[] rows = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, psgv));
                if (!singleEntity)
                {
                    if ((rows == null) || (rows.Length == 0)) return;
                }
            }

            Intf.SetCurrentPK(view.BranerexServerTableName, psgv);

            Base.indexView = tvView.SelectedNode.Index;
            Intf.RunDocumentView(view);
        }
        /// <summary>
        /// Adds a child-type row under the selected node, with the same child-type and access
        /// guards as AddParent. The display column starts empty.
        /// </summary>
        public override void AddChild()
        {
            DataRow[] rows = null;

            rows = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, tvView.BranerexValueKey));
            if ((view.singleEntity == false) && (rows != null && rows.Length > 0) && (Convert.ToInt32(rows[0][tvView.BranerexTypeFieldName]) == NodeType.ChildNode))
                return;
            if (view.BranerexTableList.Columns.Contains("access_type"))
            {
                if (!Utils.StringEquals(rows[0]["access_type"], Access.FullAccess))
                    return;
            }
            Base.bPopulateView = false;

            newRow = view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            newRow[BranerexParentID] = tvView.BranerexValueKey;
            newRow[BranerexFieldDisplay] = string.Empty;

            if (singleEntity == false)
                newRow[tvView.BranerexTypeFieldName] = NodeType.ChildNode;

            // With libraryChildEntity set, the row is built but not inserted, and only the loading
            // panel is hidden.
            if (libraryChildEntity == false)
                InsertView(view.fileName, newRow, tvView.BranerexServerTableName);
            Intf.pLoading.Visible = false;
        }
        /// <summary>
        /// Deletes only the selected node, and only when it has no nodes under it in the tree.
        /// </summary>
        public override void DeleteViewRow(List<string> othersRows)
        {
            if (tvView.SelectedNode == null || tvView.SelectedNode.Nodes.Count > 0)
                return;
            DataRow[] rows = null;
            // Also stops when the table holds any row whose parent is this key and whose display
            // value is set. This covers children that the tree does not show.
            rows = view.BranerexTableList.Select(string.Format("{0} = '{1}' AND {2} IS NOT NULL"
                , tvView.BranerexParentID
                , tvView.BranerexValueKey
                , tvView.BranerexFieldDisplay
                ));
            if ((rows == null) || (rows.Length > 0))
                return;

            // The node's own row must exist with a display value. Its access is then checked, and
            // the user must confirm.
            rows = view.BranerexTableList.Select(string.Format("{0} = '{1}' AND {2} IS NOT NULL"
                , tvView.BranerexFieldID
                , tvView.BranerexValueKey
                , tvView.BranerexFieldDisplay
                ));
            if ((rows == null) || (rows.Length == 0))
                return;
            if (view.BranerexTableList.Columns.Contains("access_type"))
            {
                if (!Utils.StringEquals(rows[0]["access_type"], Access.FullAccess))
                    return;
            }
            bool confirm = Utils.ConfirmDelete();
            if (!confirm) return;
            
            // The pending-delete list is emptied before the server commands run.
            Intf.deleteIDs.Clear();
            
            string id = tvView.SelectedNode.Name;
            // Base.branerexCommands is a shared batch: it is emptied before the two deletes are
            // queued and again after they are sent together in branerexMultiCommand.
            Base.branerexCommands.Clear();
            Base.BranerexAddMultiCommand(branerexDelete(view.BranerexServerTableName, id, view.BranerexFieldKey, true));
            // Single quotes in the ID are doubled so that the value stays one SQL string literal.
            Base.BranerexAddMultiCommand("delete d_doc_acls where r_object_id = '" + id.Replace("'", "''") + "';");
            branerexMultiCommand(ref Base.branerexCommands);
            Base.branerexCommands.Clear();

            StartCheckDelete();

            // Clearing the value key means the next Add call, with no new selection, goes to
            // AddRoot.
            tvView.BranerexValueKey = string.Empty;
        }

        /// <summary>
        /// Moves the selection through the rows that match the filter grid. With nothing selected
        /// it jumps to the first match. Otherwise it goes to the match after the selected one, and
        /// from the last match, or when the selection is not a match, it wraps to the first.
        /// Example: matches A, B, C with B selected selects C; with C selected it selects A.
        /// </summary>
        public override void LookupInView()
        {
            base.LookupInView();
            GetFiltersView("BranerexIntl");
            if (string.IsNullOrEmpty(strFilters))
                return;
            tvView.Focus();
            DataRow[] rows = view.BranerexTableList.Select(strFilters);
            if ((rows == null) || (rows.Length <= 0))
                return;
            if (tvView.SelectedNode == null)
            {
                TreeNode[] treeNodes = tvView.Nodes.Find(rows[0][tvView.BranerexFieldID].ToString(), true);
                if (treeNodes.Length > 0)
                {
                    tvView.SelectedNode = treeNodes[0];
                    return;
                }
            }

            bool test = false;
            for (int i = 0; i < rows.Length; i++)
            {
                // The comparison ignores case, because keys may differ in case between the table
                // and node names.
                if (rows[i][tvView.BranerexFieldID].ToString().ToLower() != tvView.SelectedNode.Name.ToLower())
                    continue;
                // Only a match that has a successor moves forward. If the next match has no node,
                // the loop goes on, and the first match is the usual result.
                if (i <= rows.Length - 2)
                {
                    TreeNode[] treeNodes = tvView.Nodes.Find(rows[i + 1][tvView.BranerexFieldID].ToString(), true);
                    if (treeNodes.Length > 0)
                    {
                        tvView.SelectedNode = treeNodes[0];
                        test = true;
                        return;
                    }
                    continue;
                }
            }
            if (test == false)
            {
                TreeNode[] treeNodes = tvView.Nodes.Find(rows[0][tvView.BranerexFieldID].ToString(), true);
                if (treeNodes.Length > 0)
                {
                    tvView.SelectedNode = treeNodes[0];
                    return;
                }
            }
        }

        /// <summary>
        /// Skipped in the designer. Tree events are wired here rather than in InitializeComponent,
        /// so they attach only at run time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (DesignMode)
                return;
            base.OnLoad(e);
            tvView.BeforeSelect += new TreeViewCancelEventHandler(tvView_BeforeSelect);
            tvView.AfterSelect += new TreeViewEventHandler(tvView_AfterSelect);

            tvView.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvView_NodeMouseClick);
            tvView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvView_NodeMouseDoubleClick);
            tvView.KeyUp += new KeyEventHandler(tvView_KeyUp);
            btnAdd.Visible = false;
            // Single-entity mode has one kind of node, so the file button is hidden. Otherwise
            // both buttons show the configured captions padded with a space on each side.
            if (singleEntity == true)
                btnAddfile.Visible = false;
            else
            {
                btnAddfolder.Text = string.Concat(" ", BranerexAddParentCaption, " ");
                btnAddfile.Text = string.Concat(" ", BranerexAddChildCaption, " ");
            }
        }

        /// <summary>
        /// Marks the selected node in red when there is one.
        /// </summary>
        void pbUploadingViewTree_Click(object sender, EventArgs e)
        {
            if (tvView.SelectedNode != null)
                tvView.SelectedNode.BackColor = System.Drawing.Color.Red;
        }
   
        /// <summary>
        /// Runs only when `view` is a ViewGrid, because of the casts. When a column is sorted, the
        /// sort column gets a descending glyph and the display column none. Rows are numbered 1..n
        /// in their headers, and the header width is set from the last number's text width plus 20
        /// pixels.
        /// </summary>
        void gridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (((ViewGrid)view).gridView.Columns.Count > 0)
            {
                if (((ViewGrid)view).gridView.SortedColumn != null)
                {
                    if (!string.IsNullOrEmpty(BranerexColumnSort))
                        ((ViewGrid)view).gridView.Columns[BranerexColumnSort].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                    if (!string.IsNullOrEmpty(BranerexFieldDisplay))
                        ((ViewGrid)view).gridView.Columns[BranerexFieldDisplay].HeaderCell.SortGlyphDirection = SortOrder.None;
                }

            }

            foreach (DataGridViewRow row in ((ViewGrid)view).gridView.Rows)
            {
                row.HeaderCell.Value = (row.Index + 1).ToString().Trim();
            }

            if (((ViewGrid)view).gridView.Rows.Count > 0)
            {
                // The last row has the longest number. With 120 rows, "120" plus a newline is
                // measured.
                string str = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.Rows.Count - 1].HeaderCell.Value.ToString();
                Graphics g = this.CreateGraphics();
                ((ViewGrid)view).gridView.RowHeadersWidth = (int)g.MeasureString(str + '\n', this.Font).Width + 20;
                g.Dispose();
            }

            ((ViewGrid)view).gridView.Refresh();
        }
        void gridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            lblStatus.Text = string.Empty;
        }

        /// <summary>
        /// Stores the grid's current row index in Base.indexView for later commands.
        /// </summary>
        void gridView_CurrentCellChanged(object sender, EventArgs e)
        {
            if (((ViewGrid)view).gridView != null && ((ViewGrid)view).gridView.CurrentRow != null)
                 Base.indexView = ((ViewGrid)view).gridView.CurrentRow.Index;
        }
        delegate void TextAction(string s);
        /// <summary>
        /// Acts only when the key has a row and the table has an access_type column; otherwise the
        /// buttons keep their state. Without full access, add and delete are disabled. With full
        /// access, delete is enabled, and adding is enabled only when the row is not a child-type
        /// node.
        /// </summary>
        void UpdateAccessButtons(string valueKey)
        {
            DataRow[] rows = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, valueKey));
            if ((rows != null && rows.Length > 0))
            {
                if (view.BranerexTableList.Columns.Contains("access_type"))
                {
                    if (!Utils.StringEquals(rows[0]["access_type"], Access.FullAccess))
                    {
                        btnAddfolder.Enabled = btnAddfile.Enabled = btnDelete.Enabled = false;
                    }
                    else
                    {
                        btnDelete.Enabled = true;
                        if (Convert.ToInt32(rows[0][tvView.BranerexTypeFieldName]) == NodeType.ChildNode)
                        {
                            btnAddfolder.Enabled = btnAddfile.Enabled = false;
                        }
                        else
                        {
                            btnAddfolder.Enabled = btnAddfile.Enabled = true;
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Runs for any mouse button. It makes the clicked node the current key and sets it as the
        /// current primary key under both the local table name and the server table name.
        /// </summary>
        void tvView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                indexView = e.Node.Index;
                tvView.BranerexValueKey = e.Node.Name;
                Intf.SetCurrentPK(view.BranerexTableList.TableName, tvView.BranerexValueKey );
                Intf.SetCurrentPK(view.BranerexServerTableName, tvView.BranerexValueKey);
                UpdateAccessButtons(tvView.BranerexValueKey);
            }
        }

        /// <summary>
        /// Acts only on leaf nodes; a double-click on a node with children only expands or
        /// collapses it. It sets the node as current and opens the document view in Modify mode.
        /// </summary>
        void tvView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null || e.Node.Nodes.Count > 0)
                return;
            if (e.Node != null)
            {
                indexView = e.Node.Index;
                tvView.BranerexValueKey = e.Node.Name;

                Intf.SetCurrentPK(view.BranerexTableList.TableName, tvView.BranerexValueKey);
                Intf.SetCurrentPK(view.BranerexServerTableName, tvView.BranerexValueKey);
            }
            view.BranerexEditorType = EditorType.Modify;
            Intf.RunDocumentView(view);
            
        }
        
        /// <summary>
        /// Keyboard and code selection also reach this handler. Unlike the click handlers, it sets
        /// ID and only the server table's primary key.
        /// </summary>
        void tvView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                indexView = e.Node.Index;
                tvView.BranerexValueKey = e.Node.Name;
                ID = e.Node.Name;
                Intf.SetCurrentPK(view.BranerexServerTableName, ID);
                UpdateAccessButtons(tvView.BranerexValueKey);
            }

        }
        /// <summary>
        /// Puts back the grey and black colours of the last highlighted node and highlights the new
        /// one. The selected image is set to the normal image so that the icon does not change when
        /// the node is selected.
        /// </summary>
        void tvView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (previousNode != null)
            {
                previousNode.BackColor = System.Drawing.Color.Gainsboro;
                previousNode.ForeColor = System.Drawing.Color.Black;
            }
            if (e.Node != null)
            {
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
                previousNode = e.Node;
                e.Node.BackColor = Color.FromArgb(255, 80, 100);
                e.Node.ForeColor = System.Drawing.Color.White;
            }

        }
        /// <summary>
        /// Paste is handled before the selection check, so pasting with no node selected puts the
        /// item at the top level with an empty parent key.
        /// </summary>
        void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(tsmPaste) == true)
            {
                TreeNode nodeSelected = tvView.SelectedNode;
                string ParentKeyValue = nodeSelected != null ? nodeSelected.Name : string.Empty;

                if (nodeCut == null || rowClipBoard == null)
                    return;

                // Clone paste copies the clipboard row, gives it a new GUID and the target parent,
                // and names it so that it does not clash with any sibling.
                if (bCopyNode == true)
                {
                    newRow = CopyDataRow(view.BranerexTableList, rowClipBoard);
                    Intf.newID = BranerexGuid.ToLower().Trim();
                    newRow[view.BranerexFieldKey] = Intf.newID;
                    newRow[tvView.BranerexParentID] = ParentKeyValue;
                    newRow[tvView.BranerexFieldDisplay] = GetUniqueFileNameInFolder(ParentKeyValue, nodeCut.Text);
                    // For a server table whose name does not contain "_view", one batch inserts
                    // the row, inserts its BranerexRepository entry, and deletes repository rows
                    // for the new ID whose field_name the source object lacks. StartCheckInsert
                    // then follows the insert.
                    if (!BranerexServerTableName.ToLower().Contains("_view"))
                    {
                        Base.branerexCommands.Clear();
                        Base.BranerexAddMultiCommand(branerexInsert(newRow, view.BranerexServerTableName, true, 0));
                        insert_fields = string.Empty;
                        AddField("object_id", Intf.newID, "");
                        AddField("r_object_id", Intf.newID, "");
                        AddField("r_creator_path", "null", "{$}");
                        AddField("r_folder_path", "null", "{$}");
                        AddField("last_update", System.DateTime.Now.ToString(), "'");
                        AddField("updated_by", Intf.userid, "");
                        AddField("r_folder_path", "null", "{$}");
                        Base.BranerexAddMultiCommand(branerexInsertFields(insert_fields, "BranerexRepository", true));
                        // The source r_object_id is quoted with doubled single quotes. The new ID
                        // is a GUID, so it is inserted as is.
                        string sql = "DELETE BranerexRepository WHERE field_name NOT IN (SELECT field_name FROM BranerexRepository WHERE r_object_id='"
                            + rowClipBoard["r_object_id"].ToString().Replace("'", "''")
                            + "') AND r_object_id='" + Intf.newID + "';";
                        Base.BranerexAddMultiCommand(sql);
                        branerexMultiCommand(ref Base.branerexCommands);
                        Base.branerexCommands.Clear();
                        StartCheckInsert(newRow, 1);

                    }
                    else
                    {
                        branerexInsert(newRow, view.BranerexServerTableName, true, 0);
                    }

                    bCopyNode = true;
                }
                else
                {
                    Base.KeyClause = GetParameters(nodeCut.Name, "");
                    Base.value = GetParameters(ParentKeyValue, "");
                    Intf.send_command("update " + view.BranerexServerTableName +
                    " set " + tvView.BranerexParentID + "='" + Base.value + "'" + " where " +
                    view.BranerexFieldKey + "=" + Base.KeyClause);

                    if (nodeSelected != null)
                        nodeSelected.Nodes.Add(nodeCut);
                    else
                        tvView.Nodes.Add(nodeCut);

                    tvView.SelectedNode = nodeCut;
                }


                // The pending entry is cleared after any paste, so each Cut or Clone pastes once.
                nodeCut = null;
                rowClipBoard = null;
            }
            
            // The remaining commands all act on the selected node.
            if (tvView.SelectedNode == null)
                return;
            if (e.ClickedItem.Equals(tsmModify) == true)
            {
                btnModify_Click(e.ClickedItem, null);
            }

            if (e.ClickedItem.Equals(tsmDelete) == true)
            {
                btnDelete_Click(e.ClickedItem, null);
            }

            if (e.ClickedItem.Equals(tsmCut) == true)
            {
                // The node is removed from the tree at once and kept only in nodeCut until Paste.
                // The row lookup takes the first match, so the key must exist in the table.
                nodeCut = tvView.SelectedNode;
                nodeCut.Remove();
                rowClipBoard = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, nodeCut.Name))[0];
                bCopyNode = false;
            }

            if (e.ClickedItem.Equals(tsmClone) == true)
            {
                // Clone leaves the node in place and records it for a later paste as a copy.
                nodeCut = tvView.SelectedNode;
                rowClipBoard = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, nodeCut.Name))[0];
                bCopyNode = true;
            }
        }

        /// <summary>
        /// Sets the menu items for the current node. When no node or row is selected, it returns
        /// early and the items keep their earlier state.
        /// </summary>
        void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            Base.bPopulateView = false;

            if (string.IsNullOrEmpty(tvView.BranerexValueKey) || tvView.SelectedNode == null)
                return;
            DataRow[] rows = view.BranerexTableList.Select(view.BranerexFieldKey + "='" + tvView.BranerexValueKey + "'");
            if (rows == null || rows.Length == 0)
                return;
            tsmDelete.Enabled = true;
            tsmClone.Enabled = true;
            tsmCut.Enabled = true;
            tsmPaste.Enabled = false;
            tsmNew.Enabled = true;
            // New is enabled only when the clipboard holds a non-empty file-drop list.
            string[] FileDropEffect = (string[])Clipboard.GetData(DataFormats.FileDrop);
            if (FileDropEffect == null || FileDropEffect.Length == 0)
                tsmNew.Enabled = false;

            // Paste is enabled only while a cut or cloned node is waiting.
            if (nodeCut != null)
                tsmPaste.Enabled = true;
            else tsmCut.Enabled = true;

            // Node kinds are read from ImageIndex, compared with the NodeType values. Child nodes
            // cannot receive new items or a paste, and parent nodes cannot be cloned.
            if (!singleEntity)
            {
                if (tvView.SelectedNode.ImageIndex == NodeType.ChildNode)
                    tsmNew.Enabled = tsmPaste.Enabled = false;
            }

            if (!singleEntity)
            {
                if (tvView.SelectedNode.ImageIndex == NodeType.ParentNode)
                    tsmClone.Enabled = false;
            }


            // A node with children in the tree can be neither deleted nor cloned.
            if (tvView.SelectedNode.Nodes.Count > 0)
            {
                tsmDelete.Enabled = false;
                tsmClone.Enabled = false;

            }

        }

        private void tcView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds or updates the node for rowDoc after an edit. Missing tree field names show a
        /// message and stop. A null row or an empty display value stops silently. Nodes are
        /// searched in the passed view's tree, while rows come from this.view's table.
        /// </summary>
        public virtual void RefreshViewTreeFiles(DataRow rowDoc, ViewTreeFiles view)
        {
            DataRow rowview = null;

            if (string.IsNullOrEmpty(tvView.BranerexFieldID))
            {
                MessageBox.Show("You have not completed the context: tvView.BranerexFieldID");
                return;
            }
            if (string.IsNullOrEmpty(tvView.BranerexFieldDisplay))
            {
                MessageBox.Show("You have not completed the context: tvView.BranerexFieldDisplay");
                return;
            }
            if (rowDoc == null)
                return;
            tvView.Focus();
            string field_id = rowDoc[tvView.BranerexFieldID].ToString();
            string field_display = rowDoc[tvView.BranerexFieldDisplay].ToString();
            if (string.IsNullOrEmpty(field_display))
                return;

            TreeNode[] nodes = null;
            nodes = view.tvView.Nodes.Find(field_id, true);
            // A new ID gets a copy of the row inserted at the top of the table, with full access
            // when the table has that column. Its primary keys are set in lower case, and a node
            // is added and searched for again.
            if (nodes == null || nodes.Length == 0)
            {
                rowview = CopyDataRow(this.view.BranerexTableList, rowDoc);
                if (this.view.BranerexTableList.Columns.Contains("access_type"))
                {
                    rowview["access_type"] = Access.FullAccess;
                }
                this.view.BranerexTableList.Rows.InsertAt(rowview, 0);
                SetCurrentPK(this.view.BranerexTableList.TableName, field_id.ToLower());
                SetCurrentPK(this.view.BranerexServerTableName, field_id.ToLower());
                AddNewNodeXView(tvView, rowview, singleEntity);
                nodes = view.tvView.Nodes.Find(field_id, true);
            }

            // The first table row whose key equals rowDoc's key gets every column that rowDoc also
            // has. Null or DBNull values become DBNull.
            foreach (DataRow row in this.view.BranerexTableList.Rows)
            {
                if (Utils.StringEquals(row[this.view.BranerexFieldKey], rowDoc[this.view.BranerexFieldKey]))
                {
                    foreach (DataColumn col in this.view.BranerexTableList.Columns)
                    {
                        if (!rowDoc.Table.Columns.Contains(col.ColumnName))
                            continue;
                        if (Utils.StringEquals(col.DataType.Name, "DateTime"))
                        {
                            // A DateTime equal to Utils.NullDateTime stands for "no date" and is
                            // stored as DBNull.
                            if (Convert.ToDateTime(rowDoc[col.ColumnName]) == Utils.NullDateTime)
                            {
                                row[col] = DBNull.Value;
                                continue;
                            }
                                
                        }
                        if ((rowDoc[col.ColumnName] != null) && (rowDoc[col.ColumnName] != System.DBNull.Value))
                            row[col.ColumnName] = rowDoc[col.ColumnName];
                        else
                            row[col.ColumnName] = DBNull.Value;
                    }
                    Base.bPopulateView = false;
                    break;
                }
            }
            // The node's caption is updated from the display value, and it is selected. The filter
            // grid and strFilters are cleared.
            nodes[0].Text = field_display;
            view.tvView.SelectedNode = nodes[0];
            ClearGridFiltre(gridFilters, ref strFilters);
            tvView.Refresh();
            tvView.Focus();
            tvView.Select();
        }

        /// <summary>
        /// The Delete key goes through the same path as the delete button, but only when a node is
        /// selected.
        /// </summary>
        private void tvView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (tvView.SelectedNode != null)
                    btnDelete_Click(null, null);
            }
        }
        /// <summary>
        /// Adds "Copy of " in front of the name until no sibling (same parent, row not deleted) has
        /// it. Example: with "a" and "Copy of a" in the folder, the first pass may already give
        /// "Copy of Copy of a". The do loop repeats full passes until one finds no clash, so row
        /// order cannot leave a duplicate.
        /// </summary>
        string GetUniqueFileNameInFolder(string ParentID, string Name)
        {
            string sname = Name;
            bool test = false;
            foreach(DataRow row in view.BranerexTableList.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                if (Utils.StringEquals(ParentID, row[tvView.BranerexParentID]) 
                    && Utils.StringEquals(sname, row[tvView.BranerexFieldDisplay]))
                {
                    sname = "Copy of " + sname;
                    test = true;
                }
            }

            if (test == true )
            {
                do
                {
                    test = false;
                    foreach (DataRow row in view.BranerexTableList.Rows)
                    {
                        if (row.RowState == DataRowState.Deleted)
                            continue;
                        if (Utils.StringEquals(ParentID, row[tvView.BranerexParentID])
                            && Utils.StringEquals(sname, row[tvView.BranerexFieldDisplay]))
                        {
                            sname = "Copy of " + sname;
                            test = true;
                        }
                    }
                } while (test == true);
            }
            return sname;
        }

        /// <summary>
        /// Must run on the UI thread. It sets the shared upload flags, then refreshes the panel,
        /// bar and label so that the message is drawn before the work moves to a thread. The thread
        /// is stored in Intf.threadUpload and receives the destination name first and the source
        /// path second.
        /// </summary>
        public void branerexUpload(string path, string nameDestFile)
        {
            Base.coCommand = this;
            Base.bUploading = true;
            

            string sDK = string.Empty;

            lblUploadingView.Text = "Be patient, file is uploading...";
            Thread.Sleep(10);
            pUploadOnTree.Refresh();
            pbUploadingView.Refresh();
            lblUploadingView.Refresh();
          
            Intf.ResetPutFile();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(threadUploadFile);
            Intf.threadUpload = new Thread(pts);
            Intf.threadUpload.Start(new string[] { nameDestFile, path });
        }
      
        /// <summary>
        /// Runs on the worker thread. It copies the source into the BranerexFiles folder under the
        /// startup path as "&lt;doc code&gt;.pdf", overwriting any old copy. It spins until
        /// ValidFile accepts the copy, then passes the relative path to Intf.SendFile.
        /// </summary>
        void threadUploadFile(object arg)
        {
            string[] args = (string[])arg;
            string PutFileDocCode = args[0];
            string PutFilePath = args[1];
            Base.coUpload = this;
            try
            {
                Directory.CreateDirectory(Intf.ApplicationStartupPath + "\\BranerexFiles");
                File.Copy(PutFilePath, Intf.ApplicationStartupPath + "\\BranerexFiles\\" + PutFileDocCode + ".pdf", true);

                while (ValidFile(Intf.ApplicationStartupPath + "\\BranerexFiles\\" + PutFileDocCode + ".pdf") == false)
                {
                }
                // Control updates go through BeginInvoke because this code is not on the UI
                // thread.
                BeginInvoke(new MethodInvoker(() => lblUploadingView.Text = "Upload to server..."));
                Intf.PutFileDocCode = PutFileDocCode;
                Intf.PutFilePath = PutFilePath;
                Intf.SendFile("BranerexFiles\\" + PutFileDocCode + ".pdf");
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                BeginInvoke(new MethodInvoker(() => { MessageBox.Show(ex.Message, GetIntl(ConstantsBase.Attention_)); BranerexAfterUpload(true, null); }));
            }
        }

        /// <summary>
        /// Waits half a second, restores the default cursor and clears Base.bUploading, so another
        /// upload can start.
        /// </summary>
        public override void BranerexAfterUpload(bool abort, List<string> cmds)
        {
            Thread.Sleep(500);
            Cursor.Current = System.Windows.Forms.Cursors.Default;
            Base.bUploading = false;
            if (pUploadOnShowGrid != null)
                pUploadOnShowGrid.Enabled = true;
            if (pUploadProgress != null)
                pUploadProgress.Visible = false;
        }
        public virtual void BranerexAfterDownload(bool abort)
        {
            Thread.Sleep(500);
        }
        

        /// <summary>
        /// Frees the container that owns the context menu, tree and panels before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu, tree and upload panel. It puts the tree in scEditor.Panel1 and
        /// the upload panel and side panels in scFilter.Panel2, and defines the columns of
        /// dtColumnsView and dtFiltersView. The Modify and Delete menu items start hidden, and the
        /// upload panel starts hidden.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmClone = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmModify = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblUploadFileBroswer = new branerexLabel();
            this.tvView = new branerexTreeView(this.components);
            this.lblUploadingView = new branerexLabel();
            this.pbUploadingView = new System.Windows.Forms.ProgressBar();
            this.pUploadOnTree = new branerexPanel(this.components);
            this.pProgressViewTree = new branerexPanel(this.components);
            this.lblUploadingProcentView = new branerexLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.paneltoolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
            this.scFilter.Panel1.SuspendLayout();
            this.scFilter.Panel2.SuspendLayout();
            this.scFilter.SuspendLayout();
            this.tcView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).BeginInit();
            this.dtColumnsView.Columns.AddRange(new DataColumn[] { new DataColumn("field_name"), new DataColumn("field_description"), new DataColumn("width"), new DataColumn("order"), new DataColumn("align"), new DataColumn("data_type") });
            this.dtFiltersView.Columns.AddRange(new DataColumn[] { new DataColumn("field_name"), new DataColumn("field_description"), new DataColumn("description"), new DataColumn("is_identity"), new DataColumn("data_type") });
            this.panelAntet.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.pUploadOnTree.SuspendLayout();
            this.pProgressViewTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // scFilter.Panel2
            // 
            this.scFilter.Panel2.Controls.Add(this.pUploadOnTree);
            this.scFilter.Panel2.Controls.Add(this.panel2);
            this.scFilter.Panel2.Controls.Add(this.panel1);
            this.scFilter.Size = new System.Drawing.Size(891, 415);
            // 
            // tcView
            // 
            this.tcView.SelectedIndexChanged += new System.EventHandler(this.tcView_SelectedIndexChanged);
            // 
            // tsMenu
            // 
            this.tsMenu.Size = new System.Drawing.Size(198, 415);
            // 
            // panelAntet
            // 
            this.panelAntet.Size = new System.Drawing.Size(682, 70);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmClone,
            this.tsmCut,
            this.tsmPaste,
            this.tsmNew,
            this.tsmModify,
            this.tsmDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(140, 120);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // tsmClone
            // 
            this.tsmClone.Name = "tsmClone";
            this.tsmClone.Size = new System.Drawing.Size(139, 22);
            this.tsmClone.Text = "Clone";
            // 
            // tsmCut
            // 
            this.tsmCut.Name = "tsmCut";
            this.tsmCut.Size = new System.Drawing.Size(139, 22);
            this.tsmCut.Text = "Cut";
            // 
            // tsmPaste
            // 
            this.tsmPaste.Name = "tsmPaste";
            this.tsmPaste.Size = new System.Drawing.Size(139, 22);
            this.tsmPaste.Text = "Paste";
            // 
            // tsmNew
            // 
            this.tsmNew.Name = "tsmNew";
            this.tsmNew.Size = new System.Drawing.Size(139, 22);
            this.tsmNew.Text = "Adauga";
            // 
            // tsmModify
            // 
            this.tsmModify.Name = "tsmModify";
            this.tsmModify.Size = new System.Drawing.Size(139, 22);
            this.tsmModify.Text = "Modifica";
            this.tsmModify.Visible = false;
            // 
            // tsmDelete
            // 
            this.tsmDelete.Name = "tsmDelete";
            this.tsmDelete.Size = new System.Drawing.Size(139, 22);
            this.tsmDelete.Text = "Sterge";
            this.tsmDelete.Visible = false;
            // 
            // lblUploadFileBroswer
            // 
            this.lblUploadFileBroswer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUploadFileBroswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadFileBroswer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.lblUploadFileBroswer.Location = new System.Drawing.Point(27, 6);
            this.lblUploadFileBroswer.Name = "lblUploadFileBroswer";
            this.lblUploadFileBroswer.BranerexIntl = 0;
            this.lblUploadFileBroswer.Size = new System.Drawing.Size(172, 27);
            this.lblUploadFileBroswer.TabIndex = 0;
            this.lblUploadFileBroswer.Text = "Upload file";
            this.lblUploadFileBroswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // scEditor.Panel1
            // 
            this.scEditor.Panel1.Controls.Add(this.tvView);
            // 
            // tvView
            // 
            this.tvView.Admin = false;
            this.tvView.AllowDrop = true;
            this.tvView.BackColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.tvView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvView.ContextMenuStrip = this.contextMenuStrip1;
            this.tvView.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvView.Indent = 19;
            this.tvView.ItemHeight = 24;
            this.tvView.LineColor = System.Drawing.Color.Gray;
            this.tvView.Location = new System.Drawing.Point(0, 0);
            this.tvView.Margin = new System.Windows.Forms.Padding(2);
            this.tvView.Name = "tvView";
            this.tvView.BranerexFieldDisplay = null;
            this.tvView.BranerexFieldID = null;
            this.tvView.BranerexFieldKey = "";
            this.tvView.BranerexParentID = null;
            this.tvView.BranerexServerTableName = "";
            this.tvView.BranerexValueKey = "";
            this.tvView.Size = new System.Drawing.Size(891, 415);
            this.tvView.TabIndex = 1;
            this.tvView.Table = null;
            this.tvView.BranerexTypeFieldName = null;
            // 
            // lblUploadingView
            // 
            this.lblUploadingView.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUploadingView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadingView.ForeColor = System.Drawing.Color.DarkRed;
            this.lblUploadingView.Location = new System.Drawing.Point(225, 119);
            this.lblUploadingView.Name = "lblUploadingView";
            this.lblUploadingView.BranerexIntl = 0;
            this.lblUploadingView.Size = new System.Drawing.Size(186, 27);
            this.lblUploadingView.TabIndex = 2;
            this.lblUploadingView.Text = "Be patient, file is uploading...";
            // 
            // pbUploadingView
            // 
            this.pbUploadingView.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbUploadingView.Location = new System.Drawing.Point(225, 99);
            this.pbUploadingView.Name = "pbUploadingView";
            this.pbUploadingView.Size = new System.Drawing.Size(445, 14);
            this.pbUploadingView.TabIndex = 3;
            // 
            // pUploadOnTree
            // 
            this.pUploadOnTree.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pUploadOnTree.BackColor = System.Drawing.Color.DarkGray;
            this.pUploadOnTree.Controls.Add(this.pbUploadingView);
            this.pUploadOnTree.Controls.Add(this.pProgressViewTree);
            this.pUploadOnTree.Location = new System.Drawing.Point(149, 173);
            this.pUploadOnTree.Name = "pUploadOnTree";
            this.pUploadOnTree.Size = new System.Drawing.Size(679, 121);
            this.pUploadOnTree.TabIndex = 4;
            this.pUploadOnTree.Visible = false;
            // 
            // pProgressViewTree
            // 
            this.pProgressViewTree.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pProgressViewTree.BackColor = System.Drawing.Color.LightGray;
            this.pProgressViewTree.Controls.Add(this.lblUploadingProcentView);
            this.pProgressViewTree.Controls.Add(this.lblUploadFileBroswer);
            this.pProgressViewTree.Controls.Add(this.lblUploadingView);
            this.pProgressViewTree.Location = new System.Drawing.Point(63, 27);
            this.pProgressViewTree.Name = "pProgressViewTree";
            this.pProgressViewTree.Size = new System.Drawing.Size(621, 61);
            this.pProgressViewTree.TabIndex = 4;
            // 
            // lblUploadingProcentView
            // 
            this.lblUploadingProcentView.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblUploadingProcentView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUploadingProcentView.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblUploadingProcentView.Location = new System.Drawing.Point(204, 5);
            this.lblUploadingProcentView.Name = "lblUploadingProcentView";
            this.lblUploadingProcentView.BranerexIntl = 0;
            this.lblUploadingProcentView.Size = new System.Drawing.Size(80, 28);
            this.lblUploadingProcentView.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(565, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(-371, 415);
            this.panel2.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(236, 415);
            this.panel1.TabIndex = 4;
            // 
            // ViewTreeFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 505);
            this.Name = "ViewTreeFiles";
            this.Text = "Tree Files";
            this.Controls.SetChildIndex(this.paneltoolbar, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.paneltoolbar.ResumeLayout(false);
            this.paneltoolbar.PerformLayout();
            this.scFilter.Panel1.ResumeLayout(false);
            this.scFilter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
            this.scFilter.ResumeLayout(false);
            this.tcView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).EndInit();
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pUploadOnTree.ResumeLayout(false);
            this.pProgressViewTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
