/*
 * Shows a data table as a tree of folder and item nodes, keeps the tree, the local list table and
 * the bound editor in step, and sends inserts, moves and deletes to the server. BranerexData
 * checks the view settings, copies the received table, builds the tree columns once and binds the
 * tree. The selection handlers then store the chosen key with SetCurrentPK and point bsEditor at
 * that row. The Add methods build a row with a fresh lower-case key for InsertView, and
 * insertlocal hands an inserted row to RefreshViewTreeList, which adds or updates the matching
 * node. The context menu handlers share aciCopy, rowPaste and bSaveCopy for Cut, Copy and Paste,
 * DeleteViewRow sends delete commands, and deletelocal prunes the node queued in deleteIDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonTools;
using System.Data;

namespace PriteVik
{
    public partial class ViewTreeList : View
    {
        #region FIELDS
        /// <summary>
        /// Chooses the paste mode. True (the start value, and set by the menu item captioned Copy)
        /// makes Paste insert a duplicate row. False (set by the item captioned Cut) makes Paste
        /// move the detached node under the target.
        /// </summary>
        private bool bSaveCopy = true;
        /// <summary>
        /// Node held by the last Cut or Copy. While it is null there is nothing to paste, and
        /// cms_Opened turns Paste off.
        /// </summary>
        private CommonTools.Node aciCopy = null;
        /// <summary>
        /// Table row of aciCopy. It is the template for a duplicate, or the source of the key for a
        /// move. Both fields are reset to null after a paste.
        /// </summary>
        private DataRow rowPaste = null;
        /// <summary>
        /// Server table captured when data arrives under the CURRENT alias.
        /// </summary>
        private DataTable tableServer = null;
        #endregion
        #region BRANEREX SUPPORT  ===============
        /// <summary>
        /// The index of the uploaded file.
        /// </summary>
        public int currentUpload = 0;
        /// <summary>
        /// The list of the uploaded files.
        /// </summary>
        public System.Collections.Generic.List<string> listFiles =
            new System.Collections.Generic.List<string>();
        /// <summary>
        /// The list of the id's of the parent view-rows.
        /// </summary>
        public System.Collections.Generic.List<string> listParinteID =
            new System.Collections.Generic.List<string>();
        /// <summary>
        /// The list of the uuid's of the the view-rows.
        /// </summary>
        public System.Collections.Generic.List<string> listID =
            new System.Collections.Generic.List<string>();
        /// <summary>
        /// The list of the type of the view-rows: file or directory(folder).
        /// </summary>
        public System.Collections.Generic.List<short> listIsDirectory =
            new System.Collections.Generic.List<short>();
        /// <summary>
        /// The current view-row.
        /// </summary>
        public DataRow currentRow = null;
        /// <summary>
        /// Constructor.
        /// </summary>
        public ViewTreeList()
        {
            // Builds only the controls; unlike the runtime constructor it does not set view or
            // TypeList and does not hook the chkModify handler.
            InitializeComponent();
        }
        /// <summary>
        /// Constructor for views loaded at runtime.
        /// </summary>
        /// <param name="bView"></param>
        public ViewTreeList(bool bView)
            : base(bView)
        {
            // InitializeComponent must run first, because tlView and the handlers wired below need
            // the created controls.
            InitializeComponent();
            // Members read through view, such as view.BranerexTableList and view.bsEditor, resolve
            // to this instance.
            view = this;
            TypeList = "ViewTreeList";
            tlView.IsList = true;
            // Without this handler the Modify check box would never enable or disable panelEditor.
            this.chkModify.CheckedChanged += new System.EventHandler(chkModifyCheckedChanged);
        }
        /// <summary>
        /// Constructor for Lookup.
        /// </summary>
        /// <param name="_lookup"></param>
        public ViewTreeList(Lookup _lookup)
            : base(_lookup)
        {
            // Builds the controls only; no view registration or handlers are set up for the lookup
            // case.
            InitializeComponent();
        }

        /// <summary>
        /// Checks the view's Branerex settings and throws on the first missing one, with a
        /// localized message followed by the active form's type name. Key, display, command, server
        /// table name, parent id and parent caption are all required. The method also decides
        /// whether the tree holds one kind of node or two.
        /// </summary>
        void ver_BranerexFieldsKeyDisplay()
        {
            if (string.IsNullOrEmpty(view.BranerexFieldKey))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());
            if (string.IsNullOrEmpty(view.BranerexFieldDisplay))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());
            if (string.IsNullOrEmpty(view.BranerexCommand))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());
            if (string.IsNullOrEmpty(view.BranerexServerTableName))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());
            if (string.IsNullOrEmpty(view.BranerexParentID))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());

            if (string.IsNullOrEmpty(view.BranerexAddParentCaption))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());
            // A child caption means two node kinds (folders and items), so BranerexSingleEntity
            // becomes false and a type field name is required to tell them apart. With no child
            // caption the tree holds a single kind.
            if (!string.IsNullOrEmpty(view.BranerexAddChildCaption))
            {
                view.BranerexSingleEntity = false;
                if (string.IsNullOrEmpty(view.BranerexTypeFieldName))
                    throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) +
                    this.Intf.globalForms[this.Intf.activeViewIndex].GetType().ToString());
                // The tree reads each row's node kind from this column.
                tlView.TypeFieldName = view.BranerexTypeFieldName;
            }
            else
                view.BranerexSingleEntity = true;
        }
        
        /// <summary>
        /// Start function.
        /// </summary>
        public override void BranerexStart()
        {
            // The base start runs first; BringToFront keeps this view above the tab control at
            // startup.
            base.BranerexStart();
            //Onlly at startup to show View as first DockingManager ( above TabControl)
            BringToFront();
            // The command's table is registered and the tables are requested only when the load
            // flag is set.
            if (view.GetLoadFlag())
            {
                AddTableView(BranerexCommand, Utils.Null);
                GetTables(this, false);
            }
        }

        /// <summary>
        /// Fill the TreeList with data received from server.
        /// </summary>
        /// <param name="dt">Received DataTable</param>
        public override void BranerexData(DataTable dt)
        {
            // Validation runs first, so a view with missing settings throws before the tree or
            // tables are touched.
            ver_BranerexFieldsKeyDisplay();
            TreeListColumn tlCol = null;
            DataTable dtColumns, tblCopy;
            DataColumn column;
            // The alias is compared upper-cased. A table under CURRENT is stored in tableServer
            // before the alias check below, so it is captured even though the method then returns.
            switch (alias_name.ToUpper())
            {
                case ConstantsBase.CURRENT: //Search
                    tableServer = Intf.BranerexTableServer;
                    break;
            }
            // Data arriving under any alias other than BranerexCommand ends processing here.
            if (!Utils.StringEquals(alias_name, BranerexCommand)) return;
            base.BranerexData(null);
            tlView.BranerexParentID = this.BranerexParentID;
            // BranerexFieldID is also given the key field, so FindNode and the click handlers
            // match nodes on the key value.
            tlView.BranerexFieldID = this.BranerexFieldKey;
            tlView.BranerexFieldKey = this.BranerexFieldKey;
            tlView.BranerexFieldDisplay = this.BranerexFieldDisplay;
            tlView.BranerexServerTableName = this.BranerexServerTableName;

            // The image list is assigned only once; later loads keep it.
            if (tlView.Images == null) tlView.Images = BranerexImageList;
            //assining data from current form to local (InterfaceSearch)data
            fileName = Intf.fileName;
            document = Intf.document;
            modul = Intf.modul;
            categorie = Intf.categorie;
            BranerexTableList = Intf.BranerexTableServer;

            // The received table is cloned (structure only) so bit columns can be retyped to bool
            // while the clone is still empty. A DataColumn's DataType cannot change once the
            // column holds data, so the rows are copied in only afterwards.
            dtColumns = dtColumnsView.Copy();
            tblCopy = view.BranerexTableList.Clone();
            foreach (DataRow dr in dtColumns.Rows)
            {
                if (!Utils.StringEquals(dr["DATA_TYPE"], "datetime"))
                {
                    switch (dr["DATA_TYPE"].ToString())
                    {
                        case "bit":
                            tblCopy.Columns[dr["COLUMN_NAME"].ToString()].MaxLength = -1;
                            tblCopy.Columns[dr["COLUMN_NAME"].ToString()].DataType = typeof(bool);
                            break;
                    }
                }
            }
            foreach (DataRow dr in view.BranerexTableList.Rows)
                tblCopy.Rows.Add(CopyDataRow(tblCopy, dr));
            // The converted copy replaces the list table, and every later lookup in this class
            // works on it.
            view.BranerexTableList = tblCopy;

            // Tree columns are built only on the first load; later loads reuse them and just
            // rebind the data.
            if (tlView.Columns.Count == 0) // modif in order to avoid displaying one more time the treeview
            {
                foreach (DataRow dr in dtColumns.Rows)
                {
                    // Each metadata row gives one column. The caption is stored with a COL prefix,
                    // and that prefixed name is what node cells are read and written by, as in
                    // RefreshViewTreeList and BranerexFieldDisplayIntl.
                    tlCol = new TreeListColumn(dr["CAPTION"].ToString());
                    tlCol.Width = Convert.ToInt32(dr["WIDTH_COLUMN"]);
                    tlCol.Caption = "COL" + dr["CAPTION"].ToString();
                    tlCol.BranerexFieldName = Convert.ToString(dr["COLUMN_NAME"]);

                    //alignment
                    switch (dr["TEXT_ALIGN"].ToString().ToLower())
                    {
                        case "1":
                            tlCol.CellFormat.TextAlignment = ContentAlignment.TopRight;
                            break;
                        case "2":
                            tlCol.CellFormat.TextAlignment = ContentAlignment.TopRight;
                            break;
                    }
                    tlView.Columns.Add(tlCol);
                }
                //treelist needs a column!
                tlCol = new TreeListColumn(BranerexFieldKey);
                tlCol.Width = 1;
                tlCol.VisibleIndex = 0;// if >= 0,can display in TreeListView ->column PSGFK
                tlCol.internalVisibleIndex = -1;
                tlView.Columns.Add(tlCol);
            }
            // Binds the tree to the converted list table, as one node kind or two depending on
            // singleEntity.
            TreeListDataSource(tlView, view.BranerexTableList, singleEntity);
            // Remembers the trimmed, COL-prefixed caption of the display column, so SelectNode and
            // Paste can reach the display text by name. If no column matches, the previous value
            // stays.
            foreach (TreeListColumn col in tlView.Columns)
            {
                if (Utils.StringEquals(col.BranerexFieldName, view.BranerexFieldDisplay))
                { tlView.BranerexFieldDisplayIntl = col.Caption.Trim(); }
            }
            // clear data filter with empty values from row more filters
            if (dtFiltersLeft.Rows.Count == 0)
            {
                dtFiltersLeft.Clear();
                gridFilters.DataSource = dtFiltersLeft;

                dtColumns = dtFiltersView.Copy();
                foreach (DataRow dr in dtColumns.Rows)
                {
                    column = BranerexTableList.Columns[dr["COLUMN_NAME"].ToString()];
                    if (column != null)
                    {
                        // Each filter row holds the caption, an empty value, a type name, the
                        // field and the row height. A datetime field that exists in the table uses
                        // the column's .NET type name, for example DateTime. Other types keep
                        // their DATA_TYPE text.
                        if (Utils.StringEquals(dr["DATA_TYPE"], "datetime"))
                        {
                            dtFiltersLeft.Rows.Add(new object[] { 
                                dr["CAPTION"].ToString(), "", 
                                column.DataType.Name,// name
                                dr["BranerexField"].ToString(), // columnname
                                Convert.ToInt16(dr["heigthRow"]) });
                        }
                        else
                        {
                            dtFiltersLeft.Rows.Add(new object[] { 
                                dr["CAPTION"].ToString(), "", 
                                dr["DATA_TYPE"].ToString(),// name
                                dr["BranerexField"].ToString(), // columnname
                                Convert.ToInt16(dr["heigthRow"]) });
                        }
                    }
                    else
                    {
                        // When the field is missing from the list table, a datetime filter falls
                        // back to the type name System.String.
                        if (Utils.StringEquals(dr["DATA_TYPE"], "datetime"))
                        {
                            dtFiltersLeft.Rows.Add(new object[] { 
                                dr["CAPTION"].ToString(), "", 
                                "System.String",// name
                                dr["BranerexField"].ToString(), // columnname
                                Convert.ToInt16(dr["heigthRow"]) });
                        }
                        else
                        {
                            dtFiltersLeft.Rows.Add(new object[] { 
                                dr["CAPTION"].ToString(), "", 
                                dr["DATA_TYPE"].ToString(),// name
                                dr["BranerexField"].ToString(), // columnname
                                Convert.ToInt16(dr["heigthRow"]) });
                        }
                    }
                }
                // Lays out the filter rows with the view's dock and type settings.
                SetFilters(this.view.BranerexFiltersDock, this.view.BranerexFiltersType);
            }
            // Clears the status text and repaints once loading is done.
            lblStatus.Text = string.Empty;
            Refresh();
        }

        /// <summary>
        /// Overridden virtual function, called before deleting one row or more
        /// </summary>
        public override void deletelocal()
        {
            // Removes the row for the first id in deleteIDs from the list table and the tree, then
            // moves the focus to a node that remains. Only deleteIDs[0] is handled. The list is
            // cleared at the end even when the selection check skips the removal.
            Node aNode, tmpNode;
            if (ActiveInterface.deleteIDs.Count == 0) return;
            // Runs when there is no selection object or at least one node is selected; an existing
            // but empty selection skips the removal.
            if (tlView.NodesSelection == null ||
              (tlView.NodesSelection != null && tlView.NodesSelection.Count > 0))
            {
                base.deletelocal();

                //Delete primary row
                if (view.BranerexTableList.Select(view.BranerexFieldKey + " = '" + this.Intf.deleteIDs[0] + "'").Length != 0)
                    view.BranerexTableList.Rows.Remove(view.BranerexTableList.Select(view.BranerexFieldKey + " = '" + this.Intf.deleteIDs[0] + "'")[0]);


                // Focus moves before the node is removed: to the previous sibling, else the next
                // sibling, else the parent. For example, deleting the middle one of three children
                // focuses the first.
                aNode = FindNode(this.Intf.deleteIDs[0]);
                tmpNode = aNode.Parent;
                if (tmpNode != null)
                {
                    if (aNode.PrevSibling != null) tlView.FocusedNode = aNode.PrevSibling;
                    else if (aNode.NextSibling != null) tlView.FocusedNode = aNode.NextSibling;
                    else tlView.FocusedNode = tmpNode;

                    tmpNode.Nodes.Remove(aNode);
                    // The call with null arguments re-reads the focused node, stores its key as
                    // current and rebinds the editor to it.
                    tlView_MouseClick(null, null);
                }
                else
                {
                    // For a top-level node the previous root gets the focus. If only a next root
                    // exists, the whole tree is rebuilt from the list table and the first root is
                    // selected. If it was the only root, all nodes are cleared.
                    if (aNode.PrevSibling != null) tlView.FocusedNode = aNode.PrevSibling;
                    else if (aNode.NextSibling != null)
                    {
                        // avoid double click on damaged branch
                        TreeListDataSource(tlView, BranerexTableList, string.Empty, view.singleEntity, tlView.BranerexFieldDisplay);
                        if (tlView.Nodes.Count > 0) SelectNode(tlView.Nodes[0]);
                    }
                    else tlView.Nodes.Clear();
                    tlView_MouseClick(null, null);
                    aNode.Remove();
                }
                // An empty tree also drops the selection and the focus, so later handlers see no
                // node.
                if (tlView.Nodes.Count == 0)
                {
                    tlView.NodesSelection.Clear();
                    tlView.FocusedNode = null;
                    tlView.Nodes.Clear();
                }
                tlView.Refresh();
            }
            this.Intf.deleteIDs.Clear();
        }

        /// <summary>
        /// Overridden method, called when a row is inserted
        /// </summary>
        /// <param name="rowInsert">Full inserted row</param>
        public override void insertlocal(DataRow rowInsert)
        {
            // Inserted rows are placed in the tree by RefreshViewTreeList.
            RefreshViewTreeList(rowInsert, this);
        }

        /// <summary>
        /// Add a root in server table or in local table
        /// </summary>
        public override void AddRoot()
        {
            // Creates a new top-level row and passes it to InsertView. Resetting bCancelEntity
            // lets RefreshViewTreeList process the saved row. currentRow is set to the selected
            // row when its key is found.
            Base.bCancelEntity = false;
            try
            {
                if (!string.IsNullOrEmpty(tlView.BranerexValueKey))
                {
                    DataRow[] rows = BranerexTableList.Select(string.Format("{0}='{1}'", tlView.BranerexFieldKey, tlView.BranerexValueKey));
                    if (rows != null && rows.Length > 0) currentRow = rows[0];
                }
                // With the Entity save type the current key is cleared to an empty value. Without
                // an in-view editor the method ends here, so no row is created.
                if (view.BranerexSaveType == SaveType.Entity)
                {
                    SetCurrentPK(view.BranerexServerTableName, ""); /*If this flag is etsablish as false, the "Save row" method
                 uses Base.KeyClause insted of the current row from BranerexTableServer to make the BranerexCommand wich is going to be sent
                 to the server*/
                    if (!view.BranerexEditorInView) return;
                }

                //verification of duplicates (individual and relational)
                if (view.BranerexEditorInView)
                {
                    // With an in-view editor the user must confirm; declining leaves everything
                    // unchanged.
                    bool bIndCheckOk = this.Validate();
                    bool confirm = Utils.ConfirmInsert();
                    if (confirm == false) return;
                }
                // While this flag is false, RefreshViewTreeList returns at once; in this class
                // only cms_Opened sets it back to true.
                Base.bPopulateView = false;
                newRow = view.BranerexTableList.NewRow();
                // The new key is BranerexGuid lower-cased and trimmed. It is kept in Intf.newID as
                // well as in the row.
                this.Intf.newID = BranerexGuid.ToLower().Trim();
                newRow[view.BranerexFieldKey] = this.Intf.newID;
                
                // In a two-kind tree a root row is a folder (ParentNode).
                if (singleEntity == false) newRow[tlView.TypeFieldName] = NodeType.ParentNode;
                InsertView(view.fileName, newRow, BranerexServerTableName);
                this.Intf.pLoading.Visible = false;
            }
            catch (Exception ex)
            {
                // Any error is shown in a message box instead of being thrown to the caller.
                DialogResult result = MessageBox.Show(ex.Message);
            }
            finally
            {
                // The finally block also runs after the early returns. It hides the loading panel
                // when the editor is not in the view and always releases bBlockActivity.
                if (view.BranerexEditorInView == false) this.Intf.pLoading.Visible = false;
                bBlockActivity = false;
            }
        }

        /// <summary>
        /// Add a node, parent of a child ( child and parent attributes are from the same table)
        /// </summary>
        public override void AddParent()
        {
            // Adds a folder row placed by the selected node. With no selected key or no focused
            // node it falls back to AddRoot.
            Base.bCancelEntity = false;
            try
            {
                string parentkeyValue = tlView.BranerexValueKey;

                if (string.IsNullOrEmpty(parentkeyValue) || tlView.FocusedNode == null)
                {
                    // root case
                    AddRoot(); return;
                }

                DataRow[] rows = BranerexTableList.Select(string.Format("{0}='{1}'", tlView.BranerexFieldKey, tlView.BranerexValueKey));
                if (rows == null || rows.Length == 0) return;
                currentRow = rows[0];
                // A selected row whose security column is not FullAccess cannot receive a new row.
                // When the table has no security column, no check is made.
                if (view.BranerexTableList.Columns.Contains(BranerexFieldFilterSecurity))
                {
                    if (Utils.StringEquals(rows[0][BranerexFieldFilterSecurity],
                        Access.FullAccess) == false) return;
                }
                if (view.BranerexSaveType == SaveType.Entity)
                {
                    SetCurrentPK(view.BranerexServerTableName, ""); /*If this flag is etsablish as false, the "Save row" method
                     uses Base.KeyClause insted of the current row from BranerexTableServer to make the BranerexCommand wich is going to be sent
                     to the server*/
                    if (!view.BranerexEditorInView) return;
                }

                //verification of duplicates (individual and relational)
                if (view.BranerexEditorInView)
                {
                    bool bIndCheckOk = this.Validate();
                    bool confirm = Utils.ConfirmInsert();
                    if (confirm == false) return;
                }

                Base.bPopulateView = false;

                newRow = view.BranerexTableList.NewRow();
                this.Intf.newID = BranerexGuid.ToLower().Trim();
                newRow[view.BranerexFieldKey] = this.Intf.newID;
                // Parent choice: in a single-kind tree, or when the selection is an item, the new
                // folder gets the same parent as the selection. Otherwise it goes inside the
                // selected folder. For example, item X in folder A gives a new folder in A, and
                // selecting folder A also gives a folder in A.
                if (view.singleEntity || Convert.ToInt32(rows[0][tlView.TypeFieldName]) == NodeType.ChildNode)
                    newRow[BranerexParentID] = rows[0][BranerexParentID];   // parent = brother parent
                else newRow[BranerexParentID] = parentkeyValue;   // parent = parent of the parent
                if (singleEntity == false) newRow[tlView.TypeFieldName] = NodeType.ParentNode;
                InsertView(view.fileName, newRow, tlView.BranerexServerTableName);
                this.Intf.pLoading.Visible = false;
            }
            catch (Exception e)
            {
                DialogResult res = MessageBox.Show(e.Message);
            }
            finally
            {
                if (view.BranerexEditorInView == false) this.Intf.pLoading.Visible = false;
                bBlockActivity = false;
            }
        }

        /// <summary>
        /// Run child or views
        /// </summary>
        public override void Modify()
        {
            // Opens the focused row for editing. It proceeds only when a selection object exists
            // with at most one node and a node has focus.
            base.Modify();

            if (tlView.NodesSelection == null ||
              (tlView.NodesSelection != null && tlView.NodesSelection.Count > 1)) return;
            if (tlView.FocusedNode == null) return;

            if (view.BranerexEditorInView == false) this.Intf.pLoading.Visible = false;
            // The focused node's key becomes the current key of the server table; the node index
            // is kept in Base.indexView for returning to the view.
            string valueKeysearch = tlView.FocusedNode[BranerexFieldKey].ToString();
            this.Intf.SetCurrentPK(view.BranerexServerTableName, valueKeysearch);
            Base.indexView = tlView.FocusedNode.NodeIndex;// to return in view

            // Without an in-view editor, the row opens in a separate document view.
            if (view.BranerexEditorInView == false) this.Intf.RunDocumentView(view);
        }

        /// <summary>
        /// Add a new row and run child
        /// </summary>
        public override void AddChild()
        {
            // Creates an item row (ChildNode) for the selected node. The selected row must exist
            // and, when a security column is present, carry FullAccess. Then the row is either
            // inserted or, for a library child entity, a LookupTree is run with the selected
            // node's key and BranerexChildFileName.
            Base.bCancelEntity = false;
            System.Data.DataRow[] rows = null;
            try
            {
                rows = view.BranerexTableList.Select(string.Format("{0}='{1}'",
                    view.BranerexFieldKey, tlView.BranerexValueKey));
                if (rows == null || rows.Length == 0) return;
                currentRow = rows[0];
                if (view.BranerexTableList.Columns.Contains(BranerexFieldFilterSecurity))
                {
                    if (Utils.StringEquals(rows[0][BranerexFieldFilterSecurity],
                        Access.FullAccess) == false) return;
                }
                if (view.BranerexSaveType == SaveType.Entity)
                {
                    SetCurrentPK(view.BranerexServerTableName, ""); /*If this flag is establish as false, the "Save row" method
                     uses Base.KeyClause insted of the current row from BranerexTableServer to make the BranerexCommand wich is going to be sent
                     to the server*/
                    if (!view.BranerexEditorInView) return;
                }

                //verification of duplicates (individual and relational)
                if (view.BranerexEditorInView)
                {
                    bool bIndCheckOk = this.Validate();
                    bool confirm = Utils.ConfirmInsert();
                    if (confirm == false) return;
                }

                Base.bPopulateView = false;

                newRow = view.BranerexTableList.NewRow();
                this.Intf.newID = BranerexGuid.ToLower().Trim();
                newRow[view.BranerexFieldKey] = this.Intf.newID;
                // Same parent rule as AddParent: a selected item or a single-kind tree gives a
                // sibling, and a selected folder gets the new row inside it.
                if (view.singleEntity || Convert.ToInt32(rows[0][tlView.TypeFieldName]) == NodeType.ChildNode)
                    newRow[BranerexParentID] = rows[0][BranerexParentID];   // parent = brother parent
                else newRow[BranerexParentID] = tlView.BranerexValueKey;   // parent = current parent

                // RefreshViewTreeList skips a row whose display value is empty, so the new node
                // appears only once a display value is present.
                newRow[BranerexFieldDisplay] = string.Empty;
                if (singleEntity == false) newRow[tlView.TypeFieldName] = NodeType.ChildNode;

                // In the library branch the lookup takes its key from the first node in
                // NodesSelection.
                if (libraryChildEntity == false)
                    InsertView(view.fileName, newRow, tlView.BranerexServerTableName);
                else
                {
                    // use RunLookup to pass the current row
                    LookupTree lookup = new LookupTree(this, null);
                    ImageList imTree = new ImageList();
                    imTree.Images.Add(tlView.Images.Images[NodeType.ChildNode]);
                    lookup.RunLookup(tlView.NodesSelection[0][tlView.BranerexFieldKey].ToString(), BranerexChildFileName);
                }
                this.Intf.pLoading.Visible = false;
            }
            catch (Exception e)
            {
                DialogResult res = MessageBox.Show(e.Message);
            }
            finally
            {
                if (view.BranerexEditorInView == false) this.Intf.pLoading.Visible = false;
                bBlockActivity = false;
            }
        }

        /// <summary>
        /// Delete one row and the children of this row
        /// </summary>
        /// <param name="othersRows"></param>
        public override void DeleteViewRow(System.Collections.Generic.List<string> othersRows)
        {
            // Deletes the focused row on the server after several checks. It needs a selection
            // object with at most one node and a focused node. The key of that node is stored in
            // BranerexValueKey first.
            DataRow[] row;
            if (tlView.NodesSelection == null ||
             (tlView.NodesSelection != null && tlView.NodesSelection.Count > 1)) return;
            if (tlView.FocusedNode == null) return;
            if (tlView.FocusedNode[BranerexFieldKey] != null)
                tlView.BranerexValueKey = tlView.FocusedNode[BranerexFieldKey].ToString();
            row = null;
            // Refuses when any row has this key as its parent and a display value, so a folder
            // with content cannot be deleted. For example, folder A with item B inside stays.
            row = view.BranerexTableList.Select(string.Format("{0}='{1}' AND {2} IS NOT NULL", tlView.BranerexParentID,
                tlView.BranerexValueKey, tlView.BranerexFieldDisplay));
            if (row != null && row.Length > 0) return;
            // The row itself must exist with a display value, and must pass the security check
            // below.
            row = view.BranerexTableList.Select(string.Format("{0}='{1}' AND {2} IS NOT NULL", tlView.BranerexFieldID,
                tlView.BranerexValueKey, tlView.BranerexFieldDisplay));
            if (row == null || row.Length == 0) return;
            if (view.BranerexTableList.Columns.Contains(BranerexFieldFilterSecurity))
            {
                if (Utils.StringEquals(row[0][BranerexFieldFilterSecurity],
                    Access.FullAccess) == false) return;
            }
            if (Utils.ConfirmDelete() == false) return;
            // Commands are collected fresh: the row delete plus a second command built from
            // DELETE_EXT_FROM, the key and an asterisk. They are sent together and then cleared.
            this.Intf.deleteIDs.Clear();
            Base.branerexCommands.Clear();
            Base.BranerexAddMultiCommand(branerexDelete(view.BranerexServerTableName,
                tlView.BranerexValueKey, view.BranerexFieldKey, true));
            Base.BranerexAddMultiCommand(DELETE_EXT_FROM + tlView.BranerexValueKey + "*");

            branerexMultiCommand(ref Base.branerexCommands);
          
            Base.branerexCommands.Clear();
            // After sending, the check is started, the stored key is cleared and the editor is
            // disabled; an in-view editor also has its Modify box unchecked.
            StartCheckDelete();
            tlView.BranerexValueKey = string.Empty;
            panelEditor.Enabled = false;
            if (view.BranerexEditorInView) chkModify.Checked = false;
        }

        /// <summary>
        /// Find a node in tlView with a specific datakey
        /// </summary>
        /// <param name="_treeList"></param>
        /// <param name="valueKey"></param>
        /// <returns></returns>
        public Node FindNode(branerexTreeList _treeList, object valueKey)
        {
            // Searches the given tree's roots depth first, each node before its children,
            // comparing the node's BranerexFieldID cell with the key as text. The first match is
            // returned, or null when none matches. A null key throws at ToString. Nested levels
            // are searched through FindNode(Node, object), which compares on tlView's key field.
            Node aciNodeFind = null;
            valueKey = valueKey.ToString();
            foreach (Node aciNode in _treeList.Nodes)
            {
                if (Utils.StringEquals(aciNode[_treeList.BranerexFieldID], valueKey))
                {
                    return aciNode;
                }
                if (aciNode.Nodes.Count > 0)
                {
                    aciNodeFind = FindNode(aciNode, valueKey);
                    if (aciNodeFind != null) return aciNodeFind;
                }
            }
            return null;
        }

        /// <summary> Try to find the Node with the required data key between the first order tlView nodes </summary>
        /// <param name="valueKey"></param>
        /// <returns></returns>
        public Node FindNode(object valueKey)
        {
            // The same depth-first search over tlView's roots. Delete, refresh and the search step
            // in LookupInView all use it.
            Node aciNodeFind = null;
            valueKey = valueKey.ToString();
            foreach (Node aciNode in tlView.Nodes)
            {
                if (Utils.StringEquals(aciNode[tlView.BranerexFieldID], valueKey))
                {
                    return aciNode;
                }
                if (aciNode.Nodes.Count > 0)
                {
                    aciNodeFind = FindNode(aciNode, valueKey);
                    if (aciNodeFind != null) return aciNodeFind;
                }
            }
            return null;
        }

        /// <summary> Try to find the Node with the required data key between the children of one designated Node </summary>
        /// <param name="parent"></param>
        /// <param name="valueKey"></param>
        /// <returns></returns>
        public Node FindNode(branerexTreeList _treeList, Node parent, object valueKey)
        {
            // Searches only the descendants of parent, not parent itself; nested levels go through
            // FindNode(Node, object).
            Node aciNodeFind = null;
            valueKey = valueKey.ToString();
            foreach (Node aciNode in parent.Nodes)
            {
                if (Utils.StringEquals(aciNode[_treeList.BranerexFieldID], valueKey))
                {
                    return aciNode;
                }
                if (aciNode.Nodes.Count > 0)
                {
                    aciNodeFind = FindNode(aciNode, valueKey);
                    if (aciNodeFind != null) return aciNodeFind;
                }
            }
            return null;
        }

        /// <summary> Try to find the Node with the required data key between the children of one designated Node </summary>
        /// <param name="parent"></param>
        /// <param name="valueKey"></param>
        /// <returns></returns>
        public Node FindNode(Node parent, object valueKey)
        {
            // Recursive step of the searches: it checks each child in order and walks down into
            // that child's subtree before moving on to the next sibling.
            Node aciNodeFind = null;
            valueKey = valueKey.ToString();
            foreach (Node aciNode in parent.Nodes)
            {
                if (Utils.StringEquals(aciNode[tlView.BranerexFieldID], valueKey))
                {
                    return aciNode;
                }
                if (aciNode.Nodes.Count > 0)
                {
                    aciNodeFind = FindNode(aciNode, valueKey);
                    if (aciNodeFind != null) return aciNodeFind;
                }
            }
            return null;
        }

        /// <summary>
        /// Steps through the rows matching strFilters, selecting one tree node per call. Only rows
        /// that have a node in the tree take part.
        /// </summary>
        public override void LookupInView()
        {
            base.LookupInView();
            GetFiltersView("FiltersTop");
            int i;
            bool foundNext;
            /*************after filters with left one only************/
            if (!string.IsNullOrEmpty(strFilters))
            {
                tlView.Focus();
                Node currentNodeFound = null;
                // A copy is searched. AcceptChanges first makes Delete mark rows as Deleted
                // instead of removing them, so the loop indexes stay valid. Select then skips the
                // deleted rows, leaving only rows that have a node.
                DataTable searched = view.BranerexTableList.Copy();
                searched.AcceptChanges();
                for ( i = 0; i < searched.Rows.Count; i++)
                {
                    currentNodeFound = FindNode(searched.Rows[i][tlView.BranerexFieldID]);
                    if (currentNodeFound == null)
                        searched.Rows[i].Delete();
                }


                DataRow[] dra = searched.Select(strFilters);
                if (dra == null || dra.Length == 0) return;
                // With nothing focused, the first match is selected and bound to the editor.
                if (tlView.FocusedNode == null)
                {
                    currentNodeFound = FindNode(dra[0][tlView.BranerexFieldID]);
                    if (currentNodeFound != null)
                    {
                        SelectNode(currentNodeFound);
                        tlView_MouseClick(currentNodeFound[BranerexFieldKey].ToString());
                    }
                }
                else
                {
                    // Otherwise it moves to the match after the focused one. For example, with
                    // matches A, B, C: B focused selects C, and C focused (or a focus outside the
                    // matches) wraps to A.
                    foundNext = false;
                    for (int index = 0; index < dra.Length; index++)
                    {
                        //1.
                        if (Utils.StringEquals(dra[index][tlView.BranerexFieldID], tlView.FocusedNode[tlView.BranerexFieldID]))
                        {
                            if (index <= dra.Length - 2)
                            {
                                currentNodeFound = FindNode(dra[index + 1][tlView.BranerexFieldID].ToString());

                                if (currentNodeFound != null)
                                {
                                    SelectNode(currentNodeFound);
                                    tlView_MouseClick(currentNodeFound[BranerexFieldKey].ToString());

                                    foundNext = true;
                                    return;
                                }
                            }

                        }

                    }

                    //2.
                    if (foundNext == false)
                    {
                        currentNodeFound = FindNode(dra[0][tlView.BranerexFieldID].ToString());
                        if (currentNodeFound != null)
                        {
                            SelectNode(currentNodeFound);
                            tlView_MouseClick(currentNodeFound[BranerexFieldKey].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After the base cancel, the editor is rebound to the original versions of the rows, so
        /// discarded edits no longer show. With no current grid row it binds to
        /// BranerexFilterNoRow.
        /// </summary>
        public override void CancelEntity()
        {
            base.CancelEntity();
            if (view.currentGridRow != null)
                view.bsEditor.DataSource = new DataView(view.BranerexTableList, string.Format(BranerexFilterCurrentRow,
                    view.BranerexFieldKey, this.GetCurrentPK(view.BranerexServerTableName)), "", DataViewRowState.OriginalRows);
            else
                view.bsEditor.DataSource = new DataView(view.BranerexTableList,
                    BranerexFilterNoRow, "", DataViewRowState.OriginalRows);
        }

        #endregion

        #region BRANEREX SUPPORT - EVENTS

        /// <summary>
        /// The Modify box cannot be checked without a focused node; its state decides whether the
        /// editor panel is enabled.
        /// </summary>
        private void chkModifyCheckedChanged(object sender, EventArgs e)
        {
            if (tlView.FocusedNode == null)
            {
                this.chkModify.Checked = false;
                return;
            }
            panelEditor.Enabled = chkModify.Checked;
        }
        #endregion

        #region PROTECTED METHODS

       /// <summary>
        /// Method that is overridden from ViewBase.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //in designtime,the load isnot performed
            if (this.DesignMode) return;

            // The tree events and the sort and width callbacks are wired before base.OnLoad, so
            // they are in place during base loading.
            tlView.AfterSelect += new TreeViewEventHandler(tlView_AfterSelect);
            tlView.MouseClick += new MouseEventHandler(tlView_MouseClick);
            tlView.MouseDoubleClick += new MouseEventHandler(tlView_MouseDoubleClick);
            tlView.KeyUp += new KeyEventHandler(tlView_KeyUp);
            tlView.columnSortDelegate = new TreeListView.ColumnSortDelegate(ColumnSort);
            tlView.columnWidthDelegate = new TreeListView.ColumnWidthDelegate(WidthColumn);

            base.OnLoad(e);

            // Button captions are padded with spaces. A single-kind tree hides the item button.
            btnAdd.Visible = false;
            if (singleEntity)
            {
                btnAddfolder.Text = Constants.strSpace + BranerexAddParentCaption + Constants.strSpace;
                btnAddfile.Visible = false;
            }
            else
            {
                btnAddfolder.Text = Constants.strSpace + BranerexAddParentCaption + Constants.strSpace;
                btnAddfile.Text = Constants.strSpace + BranerexAddChildCaption + Constants.strSpace;
            }

            // Focuses the first root and binds the editor to its key.
            if (tlView.Nodes.Count > 0)
            {
                tlView.FocusedNode = tlView.Nodes[0];
                if (tlView.FocusedNode[view.BranerexFieldKey] != null)
                    tlView_MouseClick(tlView.FocusedNode[view.BranerexFieldKey].ToString());
            }
        }

        /// <summary>
        /// Double Click
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e"></param>
        private void tlView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on a node with children does nothing, so only items or empty folders
            // open the editor.
            if (tlView.FocusedNode != null && tlView.FocusedNode.Nodes.Count > 0) return;
            if (tlView.FocusedNode != null)
            {
                Base.indexView = tlView.FocusedNode.NodeIndex;
                tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldID].ToString();
                this.Intf.SetCurrentPK(view.BranerexTableList.TableName, tlView.BranerexValueKey);
                this.Intf.SetCurrentPK(view.BranerexServerTableName, tlView.BranerexValueKey);
            }
            // With no focused node, the key stored earlier stays current and the editor still
            // opens in Modify mode.
            view.BranerexEditorType = EditorType.Modify;
            // An in-view editor is opened by checking Modify, whose handler enables panelEditor.
            if (view.BranerexEditorInView == false) this.Intf.RunDocumentView(view);
            else chkModify.Checked = true;
        }
        /// <summary>
        /// Mouse click action event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e"></param>
        void tlView_MouseClick(object sender, MouseEventArgs e)
        {
            // Also called with null arguments from delete and refresh to resync with the focused
            // node. It returns when there is no focus or no key cell.
            if (tlView.FocusedNode == null ||
             tlView.FocusedNode[tlView.BranerexFieldID] == null) return;

            Base.indexView = tlView.FocusedNode.NodeIndex;
            tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldID].ToString();
            this.Intf.SetCurrentPK(view.BranerexTableList.TableName, tlView.BranerexValueKey);
            this.Intf.SetCurrentPK(view.BranerexServerTableName, tlView.BranerexValueKey);

            // The editor binding and the button access then follow the stored key.
            tlView_MouseClick(tlView.BranerexValueKey);

            tlView_AfterSelect(tlView.BranerexValueKey);
        }
        
        /// <summary>
        /// selection in the treelist
        /// </summary>
        /// <param name="valueKey"></param>
        void tlView_MouseClick(string valueKey)
        {
            // Points bsEditor at a DataView of the row with this key, using OriginalRows so the
            // editor shows committed values.
            DataView dataView;
            if (tlView.FocusedNode == null) return;
            if (string.IsNullOrEmpty(valueKey)) return;
            if (view.bsEditor != null || view.BranerexEditorInView)
            {
                dataView = new DataView(view.BranerexTableList,
                    string.Format("{0}='{1}'", view.BranerexFieldKey, valueKey),
                    string.Empty, DataViewRowState.OriginalRows);
                view.bsEditor.DataSource = dataView;
            }

        }
        
        /// <summary>
        /// Change access
        /// </summary>
        /// <param name="valueKey">Selected value</param>
        void tlView_AfterSelect(string valueKey)
        {
            // With no matching row or no security column, the buttons keep their state. Otherwise
            // delete and both add buttons are enabled only for FullAccess.
            DataRow[] row = view.BranerexTableList.Select(string.Format("{0}='{1}'",
                    view.BranerexFieldKey, valueKey));
            if (row == null || row.Length == 0) return;

            if (view.BranerexTableList.Columns.Contains(BranerexFieldFilterSecurity) == false) return;
            if (Utils.StringEquals(row[0][BranerexFieldFilterSecurity],
                Access.FullAccess) == false)
            {
                btnDelete.Enabled = false;
                btnAddfile.Enabled = false;
                btnAddfolder.Enabled = false;
            }
            else
            {
                btnDelete.Enabled = true;
                btnAddfolder.Enabled = true;
                btnAddfile.Enabled = true;
            }
        }

        /// <summary>
        /// The tree-select event takes the key from the node's Name, unlike the click path, which
        /// reads the key cell.
        /// </summary>
        void tlView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                Base.indexView = e.Node.Index;
                tlView.BranerexValueKey = e.Node.Name;
                ID = e.Node.Name; //Base variable
                this.Intf.SetCurrentPK(view.BranerexServerTableName, ID);
                tlView_AfterSelect(tlView.BranerexValueKey);
            }
        }

        /// <summary>
        /// Runs the context menu. Paste is handled first; the other items need a selection. In this
        /// designer the item pasteOnelevel is captioned Copy and copyChild is captioned Cut.
        /// </summary>
        void cms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(pasteChild))
            {
                // Paste needs a selected target node that has a key; otherwise it shows a warning
                // and stops.
                if (tlView.NodesSelection == null ||
                  (tlView.NodesSelection != null && tlView.NodesSelection.Count == 0))
                {
                    MessageBox.Show("Please first Cut or Copy a row before paste",
                        "Invalid selection", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    return;
                }
                Node selNode = tlView.NodesSelection[0];
                if (selNode[tlView.BranerexFieldKey] == null)
                {
                    MessageBox.Show("Please first Cut or Copy a row before paste",
                       "Invalid selection", MessageBoxButtons.OK,
                           MessageBoxIcon.Warning);
                    return;
                }
                string parentid = (selNode != null ? selNode[tlView.BranerexFieldKey].ToString() : string.Empty);
                // Nothing held from Cut or Copy means Paste does nothing.
                if (aciCopy == null || rowPaste == null) return;
                // Copy mode inserts a duplicate of rowPaste with a new key under the target. Its
                // display text is made unique among the target's children through GetDisplayField.
                if (bSaveCopy)
                {
                    newRow = CopyDataRow(view.BranerexTableList, rowPaste);
                    this.Intf.newID = BranerexGuid.ToLower().Trim();
                    newRow[view.BranerexFieldKey] = this.Intf.newID;
                    newRow[tlView.BranerexParentID] = parentid;
                    newRow[tlView.BranerexFieldDisplay] = GetDisplayField(parentid, aciCopy[tlView.BranerexFieldDisplayIntl].ToString());
                    branerexInsert(newRow, view.BranerexServerTableName, false, 1);
                    bSaveCopy = true;
                }
                else
                {
                    // Cut mode re-parents the row on the server with a command carrying the table,
                    // key field, key and new parent. The node, already detached at Cut, is
                    // attached under the target and selected.
                    Base.KeyClause = Base.GetParameters(rowPaste[tlView.BranerexFieldKey].ToString());
                    Base.value = Base.GetParameters(parentid);
                    this.Intf.send_command("PSGCMDTFSPARENTID" + "#" + view.BranerexServerTableName + "#" + "PSGIF" +
                        "#" + view.BranerexFieldKey + "#" + Base.KeyClause + "#" + "TSV" + "#" + BranerexParentID + "#" + Base.value);
                    if (selNode != null)
                    {
                        selNode.Nodes.Add(aciCopy);
                    }
                    else
                    {
                        tlView.Nodes.Add(aciCopy);
                    }

                    SelectNode(aciCopy);
                }

                // Cleared in both modes, so the next paste needs a new Cut or Copy.
                aciCopy = null;
                rowPaste = null;
            }

            // Every other item needs at least one selected node.
            if (tlView.NodesSelection == null ||
             (tlView.NodesSelection != null && tlView.NodesSelection.Count == 0))
                return;

            if (e.ClickedItem.Equals(propertiesChild)) btnModify_Click(e.ClickedItem, null);
            if (e.ClickedItem.Equals(deleteChild)) btnDelete_Click(e.ClickedItem, null);
            // Cut keeps the node and its row and detaches the node from the tree at once; the
            // server is changed only when Paste runs.
            if (e.ClickedItem.Equals(copyChild))
            {
                aciCopy = tlView.NodesSelection[0];
                rowPaste = view.BranerexTableList.Select(string.Format("{0}='{1}'",
                    view.BranerexFieldKey, aciCopy[tlView.BranerexFieldKey].ToString()))[0];
                if (aciCopy.Parent != null) aciCopy.Parent.Nodes.Remove(aciCopy);
                else tlView.Nodes.Remove(aciCopy);
                bSaveCopy = false;
                
            }
            // Copy keeps the node and its row without changing the tree.
            if (e.ClickedItem.Equals(pasteOnelevel))
            {
                aciCopy = tlView.NodesSelection[0];
                rowPaste = view.BranerexTableList.Select(string.Format("{0}='{1}'",
                    view.BranerexFieldKey, aciCopy[tlView.BranerexFieldKey].ToString()))[0];
                bSaveCopy = true;

            }

        }

        /// <summary>
        /// Opening the menu sets bPopulateView, which lets RefreshViewTreeList run. The items are
        /// configured only when a selected key has a matching row.
        /// </summary>
        private void cms_Opened(object sender, EventArgs e)
        {
            Base.bPopulateView = true;
            if (!string.IsNullOrEmpty(tlView.BranerexValueKey) &&
                tlView.NodesSelection != null && tlView.NodesSelection.Count > 0)
            {
                DataRow[] dr = view.BranerexTableList.Select
                (view.BranerexFieldKey + "='" + tlView.BranerexValueKey + "'");
                if (dr == null || dr.Length == 0) return;
                deleteChild.Enabled = true;
                pasteOnelevel.Enabled = true;
                copyChild.Enabled = true;
                pasteChild.Enabled = true;
                refreshPopup.Enabled = true;

                //file mgm
                String[] s = (String[])Clipboard.GetData(DataFormats.FileDrop);
                if (s == null || s.Length == 0)
                    refreshPopup.Enabled = false;
                // While something is held, Paste is on and Cut is off; otherwise Paste is off.
                if (aciCopy == null) pasteChild.Enabled = false;
                else copyChild.Enabled = false;

                // Items and single-kind trees cannot receive pasted rows or files.
                if (singleEntity ||
                    tlView.NodesSelection[0].ImageId == NodeType.ChildNode)
                { pasteChild.Enabled = false; refreshPopup.Enabled = false; }

                if (!singleEntity &&
                    tlView.NodesSelection[0].ImageId == NodeType.ParentNode)
                    pasteOnelevel.Enabled = true;

                if (tlView.NodesSelection.Count > 0) { deleteChild.Enabled = true; pasteOnelevel.Enabled = true; }
                // A selected node with children ends with Copy disabled and Delete enabled.
                if (tlView.NodesSelection[0].Nodes.Count > 0) { deleteChild.Enabled = true; pasteOnelevel.Enabled = false; }
            }
        }

        /// <summary>
        /// Brings the tree in line with a saved row. Unknown keys get a new list row and node, and
        /// known keys have their values copied into the list row and the node cells, followed by
        /// selection and expansion. Nothing runs while bPopulateView is false. With bCancelEntity
        /// set, only the filter reset and expansion run. The view parameter shadows the field, so
        /// the list table is read through this.view.
        /// </summary>
        public virtual void RefreshViewTreeList(DataRow rowDoc, ViewTreeList view)
        {
            DataRow newRow = null;
            string fieldValue = string.Empty; Node nNode; string fieldDisp;
            //Only when the editor is opened, refresh treelist
            if (Base.bPopulateView == false) return;
            tlView.Focus();
            fieldValue = string.Empty; nNode = null;
            if (Base.bCancelEntity == false)
            {
                tlView.Focus();
                fieldValue = rowDoc[tlView.BranerexFieldID].ToString();
                fieldDisp = rowDoc[tlView.BranerexFieldDisplay].ToString();
                // A saved row with an empty display value leaves the tree unchanged.
                if (string.IsNullOrEmpty(fieldDisp)) return;
                nNode = FindNode(fieldValue);
                if (nNode == null)
                {
                    // A new row is copied, given FullAccess when a security column exists, and
                    // placed first in the list table. Its node goes under the node of its parent
                    // id, or becomes a root when the parent id is empty. Its image is 0 in a
                    // single-kind tree, else the type field value.
                    newRow = CopyDataRow(this.view.BranerexTableList, rowDoc);
                    if (this.view.BranerexTableList.Columns.Contains(BranerexFieldFilterSecurity))
                        newRow[BranerexFieldFilterSecurity] = Access.FullAccess;
                    this.view.BranerexTableList.Rows.InsertAt(newRow, 0);
                    (string.IsNullOrEmpty(Convert.ToString(newRow[BranerexParentID])) ? tlView.Nodes : FindNode(newRow[BranerexParentID]).Nodes).Add(GenerateNodeTreeList(tlView, newRow, singleEntity ? 0 : Convert.ToInt32(newRow[tlView.TypeFieldName])));
                    // The current key is stored lower-cased for both the list and the server
                    // table.
                    SetCurrentPK(this.view.BranerexTableList.TableName, fieldValue.ToLower());
                    SetCurrentPK(this.view.BranerexServerTableName, fieldValue.ToLower());
                    nNode = FindNode(fieldValue);
                }
                else
                {
                    // For a known key, the matching list row takes every column it shares with the
                    // saved row except the key. DateTime values that are null, DBNull or
                    // Utils.NullDateTime become DBNull. Node cells whose column field matches are
                    // then updated.
                    foreach (DataRow dr in this.view.BranerexTableList.Rows)
                    {
                        if (Utils.StringEquals(dr[this.view.BranerexFieldKey],
                            rowDoc[this.view.BranerexFieldKey]))
                        {
                            foreach (DataColumn dc in this.view.BranerexTableList.Columns)
                            {
                                // compatibility with child levels. Width="0" for editors
                                if (rowDoc.Table.Columns.Contains(dc.ColumnName) == false) continue;
                                if (Utils.StringEquals(dc.ColumnName, BranerexFieldKey)) continue;
                                if (Utils.StringEquals(dc.DataType.Name, "DateTime"))
                                {
                                    if ((rowDoc[dc.ColumnName] == null ||
                                            rowDoc[dc.ColumnName] == System.DBNull.Value ||
                                            (Convert.ToDateTime(rowDoc[dc.ColumnName]) == Utils.NullDateTime)))
                                    {
                                        dr[dc] = DBNull.Value;
                                        continue;
                                    }
                                }
                                if (rowDoc[dc.ColumnName] != null && rowDoc[dc.ColumnName] != DBNull.Value)
                                    dr[dc.ColumnName] = rowDoc[dc.ColumnName];
                                else dr[dc.ColumnName] = DBNull.Value;

                                foreach (TreeListColumn tlC in tlView.Columns)
                                {
                                    if (Utils.StringEquals(tlC.BranerexFieldName, dc.ColumnName))
                                        nNode[tlC.Caption.Trim()] = dr[dc.ColumnName];
                                }
                            }
                            break;
                        }
                    }
                }
                // Resyncs the editor and buttons, then selects the node with its display text.
                tlView_MouseClick(null, null);
                SelectNode(nNode, fieldDisp);
            }
            ClearGridFiltre(gridFilters, ref strFilters);
            // A single root is focused when it has no children; a single root is expanded fully in
            // either case.
            if (tlView.Nodes.Count == 1 &&
                tlView.Nodes[0].Nodes.Count == 0)
            {
                tlView.FocusedNode = tlView.Nodes[0];
                tlView.Nodes[0].ExpandAll();
            }
            if (tlView.Nodes.Count == 1 &&
                tlView.Nodes[0].Nodes.Count > 0)
                tlView.Nodes[0].ExpandAll();
          
            tlView.Refresh();
            tlView.Focus();
            tlView.Select();
        }

        /// <summary>
        /// Select a valid node
        /// </summary>
        /// <param name="node"> valid node (pseudo-this)</param>
        public void SelectNode(Node node)
        {
            // Resetting focus and selection first makes the node's focus take effect; the node
            // must not be null, since MakeVisible is called on it.
            tlView.FocusedNode = null;
            tlView.NodesSelection.Clear();
            tlView.FocusedNode = node;
            node.MakeVisible();
        }

        /// <summary>
        /// Select a valid node, method create because of bug in treelist
        /// </summary>
        /// <param name="node"></param>
        /// <param name="_name"></param>
        public void SelectNode(Node node, string _name)
        {
            // Unlike the other overload, it accepts null, writes the display text into the node
            // and adds the node to the selection.
            if (node == null) return;
            tlView.FocusedNode = null;
            node[tlView.BranerexFieldDisplayIntl] = _name;
            tlView.NodesSelection.Clear();
            tlView.FocusedNode = node;
            tlView.NodesSelection.Add(node);
            node.MakeVisible();
        }

        void tlView_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key acts like the delete button when a node is selected.
            if (e.KeyCode == Keys.Delete &&
                (tlView.NodesSelection != null && tlView.NodesSelection.Count > 0))
            {
                btnDelete_Click(null, null);
            }
        }

        /// <summary>
        /// Returns a display value that is unique between the children of the given parent.
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="display"></param>
        /// <returns></returns>
        private string GetDisplayField(string parentId, string display)
        {
            // Prefixes "Copy of " until no row under the same parent, other than deleted rows, has
            // the same display text. For example, "Report" beside "Report" becomes "Copy of
            // Report". If that also exists, a further prefix gives "Copy of Copy of Report".
            bool found = true;
            while (found)
            {
                found = false;
                foreach (DataRow dr in view.BranerexTableList.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted) continue;
                    if (Utils.StringEquals(parentId, dr[tlView.BranerexParentID]) &&
                        Utils.StringEquals(display, dr[tlView.BranerexFieldDisplay]))
                    {
                        display = "Copy of " + display;
                        found = true;
                    }
                }
            }
            return display;
        }

        private void bsEditor_CurrentChanged(object sender, EventArgs e)
        {
        }
        #endregion

        protected void ColumnSort()
        {
            // Sorting rebuilds the tree from the list table, passing the clicked column's field
            // name.
            TreeListDataSource(tlView, BranerexTableList, string.Empty, singleEntity, tlView.columnCurrent.BranerexFieldName);
        }

        protected void WidthColumn()
        {

        }
        private delegate void StringHandler(string s);

        /// <summary>
        /// Returns the longest text length in the current column among visible nodes below _node.
        /// Nodes without a parent are skipped, and folders count only through their leaves. For
        /// example, leaves "ab" and "abcd" give 4.
        /// </summary>
        protected int WidthColumnRecursiv(Node _node)
        {
            int max = 0;
            int size = 0;
            
            foreach (Node node in _node.Nodes)
            {
                if (node.IsVisible() == false || node.Parent == null) continue;
                if (node.Nodes.Count > 0)
                {
                    size = WidthColumnRecursiv(node);
                    if (size > max) max = size;
                }
                else
                {
                    if (node[tlView.columnCurrent.Caption.Trim()].ToString().Length > max)
                        max = node[tlView.columnCurrent.Caption.Trim()].ToString().Length;
                }
            }
            return max;
        }

        #region DESIGNER
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Context menu attached to the tree; its Opened and ItemClicked handlers run Cut, Copy and
        /// Paste.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cms;
        /// <summary>
        /// Captioned Cut in the designer below.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem copyChild;
        private System.Windows.Forms.ToolStripMenuItem pasteChild;
        private System.Windows.Forms.ToolStripMenuItem deleteChild;
        private System.Windows.Forms.ToolStripMenuItem propertiesChild;
        /// <summary>
        /// Captioned Copy, not Paste, in the designer below.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem pasteOnelevel;
        private System.Windows.Forms.ToolStripMenuItem refreshPopup;
        /// <summary>
        /// Tree that shows the list table; most methods in this class read its focus, selection and
        /// key fields.
        /// </summary>
        public branerexTreeList tlView;
        public System.Windows.Forms.TextBox edResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        public System.Windows.Forms.DataGridViewLinkColumn colLink;

        /// <summary>
        /// Disposes the designer container before the base class.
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
        /// Besides the controls, this defines the columns of dtColumnsView and dtFiltersView.
        /// BranerexField is an expression column that mirrors COLUMN_NAME, and BranerexData reads
        /// it when building filter rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pasteOnelevel = new System.Windows.Forms.ToolStripMenuItem();
            this.copyChild = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteChild = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshPopup = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesChild = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteChild = new System.Windows.Forms.ToolStripMenuItem();
            this.tlView = new branerexTreeList();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLink = new System.Windows.Forms.DataGridViewLinkColumn();
            this.edResults = new System.Windows.Forms.TextBox();
            this.dtColumnsView.Columns.AddRange(new DataColumn[] { new DataColumn("COLUMN_NAME"), new DataColumn("CAPTION"), new DataColumn("WIDTH_COLUMN"), new DataColumn("COLUMN_ORDER"), new DataColumn("TEXT_ALIGN"), new DataColumn("DATA_TYPE") });
            this.dtFiltersView.Columns.AddRange(new DataColumn[] { new DataColumn("COLUMN_NAME"), new DataColumn("CAPTION"), new DataColumn("DESCRIPTION"), new DataColumn("heigthRow"), new DataColumn("DATA_TYPE"), new DataColumn("BranerexField", typeof(string), "COLUMN_NAME") });
            this.paneltoolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
            this.scFilter.Panel1.SuspendLayout();
            this.scFilter.Panel2.SuspendLayout();
            this.scFilter.SuspendLayout();
            this.tcView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).BeginInit();
            this.scEditor.Panel1.SuspendLayout();
            this.scEditor.Panel2.SuspendLayout();
            this.scEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).BeginInit();
            this.scFiles.Panel1.SuspendLayout();
            this.scFiles.Panel2.SuspendLayout();
            this.scFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).BeginInit();
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.panelAntet.SuspendLayout();
            this.cms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlView)).BeginInit();
            this.SuspendLayout();
            // 
            // paneltoolbar
            // 
            this.paneltoolbar.Size = new System.Drawing.Size(784, 31);
            // 
            // scFilter
            // 
            this.scFilter.Size = new System.Drawing.Size(784, 470);
            // 
            // tcView
            // 
            this.tcView.Size = new System.Drawing.Size(200, 470);
            // 
            // tsMenu
            // 
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(16, 16);
            this.tsMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMenu.Padding = new System.Windows.Forms.Padding(0);
            this.tsMenu.Size = new System.Drawing.Size(784, 31);
            // 
            // tpFilterGrid
            // 
            this.tpFilterGrid.Size = new System.Drawing.Size(192, 444);
            // 
            // scEditor
            // 
            this.scEditor.Size = new System.Drawing.Size(580, 470);
            // 
            // scFiles
            // 
            // 
            // scFiles.Panel1
            // 
            this.scFiles.Panel1.Controls.Add(this.tlView);
            this.scFiles.Size = new System.Drawing.Size(580, 300);
            // 
            // gridFile
            // 
            this.gridFile.AutoGenerateColumns = false;
            this.gridFile.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(199, 215, 234);
            // 
            // bsEditor
            // 
            this.bsEditor.CurrentChanged += new System.EventHandler(this.bsEditor_CurrentChanged);
            // 
            // pUD
            // 
            this.pUD.Location = new System.Drawing.Point(0, 501);
            this.pUD.Size = new System.Drawing.Size(784, 30);
            // 
            // pbUD
            // 
            this.pbUD.Size = new System.Drawing.Size(600, 20);
            // 
            // panelAntet
            // 
            this.panelAntet.Size = new System.Drawing.Size(784, 30);
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pasteOnelevel,
            this.copyChild,
            this.pasteChild,
            this.refreshPopup,
            this.propertiesChild,
            this.deleteChild});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(153, 136);
            this.cms.Opened += new System.EventHandler(this.cms_Opened);
            this.cms.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cms_ItemClicked);
            // 
            // pasteOnelevel
            // 
            this.pasteOnelevel.Name = "pasteOnelevel";
            this.pasteOnelevel.Size = new System.Drawing.Size(152, 22);
            this.pasteOnelevel.Text = "Copy";
            // 
            // copyChild
            // 
            this.copyChild.Name = "copyChild";
            this.copyChild.Size = new System.Drawing.Size(152, 22);
            this.copyChild.Text = "Cut";
            // 
            // pasteChild
            // 
            this.pasteChild.Name = "pasteChild";
            this.pasteChild.Size = new System.Drawing.Size(152, 22);
            this.pasteChild.Text = "Paste";
            // 
            // refreshPopup
            // 
            this.refreshPopup.Name = "refreshPopup";
            this.refreshPopup.Size = new System.Drawing.Size(152, 22);
            this.refreshPopup.Text = "Paste files";
            // 
            // propertiesChild
            // 
            this.propertiesChild.Name = "propertiesChild";
            this.propertiesChild.Size = new System.Drawing.Size(152, 22);
            this.propertiesChild.Text = "Properties";
            this.propertiesChild.Visible = false;
            // 
            // deleteChild
            // 
            this.deleteChild.Name = "deleteChild";
            this.deleteChild.Size = new System.Drawing.Size(152, 22);
            this.deleteChild.Text = "Delete";
            this.deleteChild.Visible = false;
            // 
            // tlView
            // 
            this.tlView.Admin = false;
            this.tlView.AllowDrop = true;
            this.tlView.BackColor = System.Drawing.Color.White;
            this.tlView.ColumnsOptions.HeaderHeight = 18;
            this.tlView.ColumnsOptions.LeftMargin = 5;
            this.tlView.ContextMenuStrip = this.cms;
            this.tlView.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlView.ForeColor = System.Drawing.Color.Gray;
            this.tlView.Images = null;
            this.tlView.IsList = false;
            this.tlView.Location = new System.Drawing.Point(0, 0);
            this.tlView.Margin = new System.Windows.Forms.Padding(0);
            this.tlView.Name = "tlView";
            this.tlView.BranerexChildFieldID = "";
            this.tlView.BranerexChildTableName = "";
            this.tlView.BranerexFieldDisplay = null;
            this.tlView.BranerexFieldDisplayIntl = null;
            this.tlView.BranerexFieldID = null;
            this.tlView.BranerexFieldKey = "";
            this.tlView.BranerexParentID = null;
            this.tlView.BranerexServerTableName = "";
            this.tlView.BranerexValueKey = "";
            this.tlView.RowOptions.HeaderWidth = 20;
            this.tlView.RowOptions.ItemHeight = 18;
            this.tlView.RowOptions.ShowHeader = false;
            this.tlView.Size = new System.Drawing.Size(580, 300);
            this.tlView.TabIndex = 0;
            this.tlView.Table = null;
            this.tlView.TypeFieldName = null;
            // 
            // colName
            // 
            this.colName.HeaderText = "colName";
            this.colName.Name = "colName";
            this.colName.Visible = false;
            // 
            // colLink
            // 
            this.colLink.HeaderText = "Link";
            ((System.Windows.Forms.DataGridViewLinkCell)this.colLink.CellTemplate).LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.colLink.Name = "colLink";
            this.colLink.Width = 300;
            // 
            // edResults
            // 
            this.edResults.BackColor = System.Drawing.Color.White;
            this.edResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edResults.Location = new System.Drawing.Point(0, 0);
            this.edResults.Multiline = true;
            this.edResults.Name = "edResults";
            this.edResults.Size = new System.Drawing.Size(580, 166);
            this.edResults.TabIndex = 1;
            // 
            // ViewTreeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 531);
            this.Name = "ViewTreeList";
            this.Text = "ViewTreeList";
            this.Controls.SetChildIndex(this.paneltoolbar, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.paneltoolbar.ResumeLayout(false);
            this.paneltoolbar.PerformLayout();
            this.scFilter.Panel1.ResumeLayout(false);
            this.scFilter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
            this.scFilter.ResumeLayout(false);
            this.tcView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
            this.scEditor.Panel1.ResumeLayout(false);
            this.scEditor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).EndInit();
            this.scEditor.ResumeLayout(false);
            this.scFiles.Panel1.ResumeLayout(false);
            this.scFiles.Panel2.ResumeLayout(false);
            this.scFiles.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).EndInit();
            this.scFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).EndInit();
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.cms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
