/*
 * A WinForms view that shows a table of file and folder records as a tree. It edits those records
 * through document views and server commands, and it uploads files that are dropped or pasted onto
 * it. BranerexData checks the configuration, builds the tree columns and the filter grid, and
 * binds BranerexTableList. The add, modify and delete actions open documents or queue commands in
 * Base.branerexCommands, and RefreshViewTreeList merges the returned rows back into the nodes.
 * DeleteViewRow hands its chosen action to deletelocal through actionDelete and Intf.deleteIDs,
 * and Cut/Copy hand a node and its row to Paste through _nodeCopy and _rowCopy. An upload flattens
 * the paths into four parallel lists. UploadDocuments stores one entry in fields, a worker thread
 * copies and sends the file, and BranerexAfterUpload turns the stored entry into insert commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using CommonTools;
using PriteVik;

namespace PriteVik
{
    public partial class ViewTreeListFiles : View
    {
        #region private members
        /// <summary>
        /// Node held by the last Cut or Copy menu action. The Paste branch either attaches it to
        /// the target or reads its display text, then clears it together with _rowCopy.
        /// </summary>
        private CommonTools.Node _nodeCopy = null;
        /// <summary>
        /// Chooses the paste path. When set, Paste builds a duplicate row and sends server copy
        /// commands; otherwise it moves the cut row under the new parent. Cut and Copy each
        /// overwrite it with their own resolved value.
        /// </summary>
        private bool bSaveCopy = Resources.IntResolver.Resolve(48672) != 0; // Upload Copy/Cut

        /// <summary>
        /// Table row matching _nodeCopy, looked up by key when Cut or Copy is chosen. Paste does
        /// nothing unless both this field and _nodeCopy are set.
        /// </summary>
        private DataRow _rowCopy = null;
        /// <summary>
        /// Taken from Intf.BranerexTableServer in BranerexData when the uppercased alias matches a
        /// resolved name.
        /// </summary>
        private DataTable dtFilters = null;

        /// <summary>
        /// Callback type for a file-name string; FileParse is assigned in the handler for the
        /// form's Load event.
        /// </summary>
        private delegate void FileNameCallback(string s);
        private FileNameCallback FileParse;

        #endregion private members

        #region public members
        /// <summary>
        /// Index into the four parallel upload lists for the entry being uploaded.
        /// branerexListDocuments also uses it as a scratch index, so its callers reset it after
        /// listing.
        /// </summary>
        public int currentUpload;
        /// <summary>
        /// listFiles, listParinteID, listID and listIsDirectory run in parallel. Entry i of each
        /// describes the same dropped or pasted path: the path itself, its parent key, its new
        /// lower-case GUID key and its directory flag.
        /// </summary>
        public List<string> listFiles = new List<string>();
        public List<string> listParinteID = new List<string>();
        public List<string> listID = new List<string>();
        public List<short> listIsDirectory = new List<short>();

        /// <summary>
        /// Table row of the selected node, set by AddRoot, AddParent and AddChild before a new row
        /// is inserted.
        /// </summary>
        public DataRow currentRow = null;
        #endregion public members

        #region protected members
        /// <summary>
        /// Carries the chosen delete action from DeleteViewRow to deletelocal. It is overwritten
        /// only when the row's resolved column matches one of the two compared values; otherwise it
        /// keeps the action from the previous delete.
        /// </summary>
        private string actionDelete = "";
        private Control _control = null;

        /// <summary>
        /// Set by UploadDocuments to the upload overlay and hidden again by BranerexAfterUpload.
        /// </summary>
        private branerexPanel pUploadProgress = null;
        /// <summary>
        /// path, uploadID, ParinteID and IsDirectory hold the entry passed to UploadDocuments.
        /// BranerexAfterUpload runs later and builds its inserted row from them.
        /// </summary>
        private string path;
        private string uploadID;
        private string ParinteID;
        private short IsDirectory;
        #endregion protected members


        #region Public Methods
        public ViewTreeListFiles()
        {
            // Calls only InitializeComponent and passes no argument to the base constructor.
            InitializeComponent();
        }

        public ViewTreeListFiles(bool bView)
            : base(bView)
        {
            InitializeComponent();
            // Registers this instance as its own view, so members reached through view act on this
            // form. It also sets the list type name and the tree list mode from resolved values.
            view = this;
            TypeList = Resources.StringResolver.Resolve(182);
            tlView.IsList = Resources.IntResolver.Resolve(48680) != 0;
        }

        public ViewTreeListFiles(Lookup _lookup)
            : base(_lookup)
        {
            InitializeComponent();
        }

        private void CheckPropertyValues()
        {
            // Called at the start of every BranerexData. It throws on the first empty
            // configuration property in the order checked, with a localized message plus a
            // resolved suffix. A child caption makes rows carry a node type: BranerexTypeFieldName
            // is then required and copied to the tree, and BranerexSingleEntity gets a different
            // resolved flag than it does without a child caption.
            if (string.IsNullOrEmpty(view.BranerexFieldKey))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(8377));
            if (string.IsNullOrEmpty(view.BranerexFieldDisplay))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(8404));
            if (string.IsNullOrEmpty(view.BranerexCommand))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(8439));
            if (string.IsNullOrEmpty(view.BranerexServerTableName))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(8464));
            if (string.IsNullOrEmpty(view.BranerexParentID))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(12281));
            if (string.IsNullOrEmpty(view.BranerexAddParentCaption))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(12308));

            if (!string.IsNullOrEmpty(view.BranerexAddChildCaption))
            {
                view.BranerexSingleEntity = Resources.IntResolver.Resolve(46272) != 0;
                if (string.IsNullOrEmpty(view.BranerexTypeFieldName))
                    throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Resources.StringResolver.Resolve(12351));
                tlView.TypeFieldName = view.BranerexTypeFieldName;
            }
            else
                view.BranerexSingleEntity = Resources.IntResolver.Resolve(46280) != 0;
        }

        /// <summary>
        /// Format View
        /// </summary>
        public override void BranerexStart()
        {
            // The base start runs first. The command's table is registered and GetTables is called
            // only when the view's load flag is set.
            base.BranerexStart();

            BringToFront();

            if (view.GetLoadFlag())
            {
                AddTableView(BranerexCommand, Utils.Null);
                GetTables(this, Resources.IntResolver.Resolve(46288) != 0);
            }
        }
        #endregion Public Methods

        #region GetData
        public override void BranerexData(DataTable dt)
        {
            // The check runs on every call, before the alias filter, so a misconfigured view
            // throws even for tables it then ignores.
            CheckPropertyValues();
            if (alias_name.ToUpper() == Resources.StringResolver.Resolve(12386))
                dtFilters = this.Intf.BranerexTableServer;
            // Any alias other than BranerexCommand ends the call here, after the filter table may
            // have been captured above.
            if (!Utils.StringEquals(alias_name, BranerexCommand))
                return;

            // From here on the data is the view's own command result. The tree receives its key,
            // display, parent and server table names before it is bound.
            base.BranerexData(null);
            tlView.BranerexParentID = BranerexParentID;
            tlView.BranerexFieldID = BranerexFieldKey;
            tlView.BranerexFieldKey = BranerexFieldKey;
            tlView.BranerexFieldDisplay = BranerexFieldDisplay;
            tlView.BranerexServerTableName = BranerexServerTableName;
            if (tlView.Images == null)
                tlView.Images = BranerexImageList;
            if (Utils.StringEquals(alias_name, BranerexCommand))
            {
                // The file name, document, module, category and list table are copied from the
                // interface, so later commands use the values of this load.
                fileName = this.Intf.fileName;
                document = this.Intf.document;
                modul = this.Intf.modul;
                categorie = this.Intf.categorie;
                BranerexTableList = this.Intf.BranerexTableServer;
                DataTable dtColumns = new DataTable(Resources.StringResolver.Resolve(3505));
                CommonTools.TreeListColumn column = null;
                // Columns are built only when the tree's column count equals a resolved value. The
                // block always appends at least the key column, so once it has run the count no
                // longer matches and later loads keep the existing columns.
                if (tlView.Columns.Count == Resources.IntResolver.Resolve(46300))
                {
                    // Each configuration row becomes a tree column with a name, a width, a caption
                    // with a resolved prefix and a bound field. When the lowercased alignment text
                    // matches one of two resolved values, the matching alignment is set; any other
                    // text keeps the default alignment.
                    dtColumns = dtColumnsView.Copy();
                    foreach (DataRow dr in dtColumns.Rows)
                    {
                        column = new CommonTools.TreeListColumn(dr[Resources.StringResolver.Resolve(655)].ToString());
                        column.Width = Convert.ToInt32(dr[Resources.StringResolver.Resolve(676)]);
                        column.Caption = Resources.StringResolver.Resolve(7820) + dr[Resources.StringResolver.Resolve(655)].ToString();
                        column.BranerexFieldName = Convert.ToString(dr[Resources.StringResolver.Resolve(615)]);
                        string alignment = dr[Resources.StringResolver.Resolve(723)].ToString().ToLower();
                        if (alignment == Resources.StringResolver.Resolve(12397))
                            column.CellFormat.TextAlignment = (ContentAlignment)Resources.IntResolver.Resolve(46308);
                        else if (alignment == Resources.StringResolver.Resolve(12420))
                            column.CellFormat.TextAlignment = (ContentAlignment)Resources.IntResolver.Resolve(46312);
                        tlView.Columns.Add(column);
                    }
                    // The key column is added last, with its own resolved width and visible
                    // indexes.
                    column = new CommonTools.TreeListColumn(BranerexFieldKey);
                    column.Width = Resources.IntResolver.Resolve(46316);
                    column.VisibleIndex = Resources.IntResolver.Resolve(46320);
                    column.internalVisibleIndex = Resources.IntResolver.Resolve(46324);
                    tlView.Columns.Add(column);
                }
                // Binds the nodes from the view's list table, using the single-entity setting.
                TreeListDataSource(tlView, view.BranerexTableList, singleEntity);
                // The filter grid is rebuilt only while the view is not visible. dtFiltersLeft is
                // cleared first, so rows do not pile up over reloads.
                if (!view.Visible)
                {
                    dtFiltersLeft.Clear();
                    gridFilters.DataSource = dtFiltersLeft;
                    dtColumns = dtFiltersView.Copy();
                    foreach (DataRow dr in dtColumns.Rows)
                    {
                        // A configured filter whose field exists in the list table takes that
                        // column's .NET type name; otherwise a resolved fallback type name is
                        // stored. Both branches fill the same resolved slots, so the grid rows
                        // line up.
                        DataColumn dataColumn = BranerexTableList.Columns[dr[Resources.StringResolver.Resolve(615)].ToString()];
                        object[] values;
                        if (dataColumn != null)
                        {
                            values = new object[Resources.IntResolver.Resolve(46328)];
                            values[Resources.IntResolver.Resolve(46332)] = dr[Resources.StringResolver.Resolve(655)].ToString();
                            values[Resources.IntResolver.Resolve(46336)] = "";
                            values[Resources.IntResolver.Resolve(46340)] = dataColumn.DataType.Name;
                            values[Resources.IntResolver.Resolve(46344)] = dr[Resources.StringResolver.Resolve(764)].ToString();
                            values[Resources.IntResolver.Resolve(46348)] = Convert.ToInt16(dr[Resources.StringResolver.Resolve(2773)]);
                            dtFiltersLeft.Rows.Add(values);
                        }
                        else
                        {
                            values = new object[Resources.IntResolver.Resolve(46352)];
                            values[Resources.IntResolver.Resolve(46356)] = dr[Resources.StringResolver.Resolve(655)].ToString();
                            values[Resources.IntResolver.Resolve(46360)] = "";
                            values[Resources.IntResolver.Resolve(46364)] = Resources.StringResolver.Resolve(941);
                            values[Resources.IntResolver.Resolve(46368)] = dr[Resources.StringResolver.Resolve(764)].ToString();
                            values[Resources.IntResolver.Resolve(46372)] = Convert.ToInt16(dr[Resources.StringResolver.Resolve(2773)]);
                            dtFiltersLeft.Rows.Add(values);
                        }
                    }
                    // SetFilters places the filter panel using the view's dock and filter type
                    // settings.
                    SetFilters(view.BranerexFiltersDock, view.BranerexFiltersType);
                }
            }
            // The status text is cleared after every handled load.
            lblStatus.Text = string.Empty;
            Refresh();
        }
        #endregion GetData

        #region Admin Methods
        /// <summary>
        /// Method for delete one row.
        /// </summary>
        public override void deletelocal()
        {
            // Runs only when ActiveInterface.deleteIDs holds the resolved count. The key is read
            // from Intf.deleteIDs, counted back from the end, and the list is cleared at once so
            // the key is consumed only once.
            if (ActiveInterface.deleteIDs.Count != Resources.IntResolver.Resolve(46376))
                return;
            string key = Intf.deleteIDs[Intf.deleteIDs.Count - Resources.IntResolver.Resolve(46384)];
            Intf.deleteIDs.Clear();

            // Nothing changes unless the selection count exceeds a resolved value.
            if ((tlView.NodesSelection == null) || (tlView.NodesSelection.Count <= Resources.IntResolver.Resolve(46388)))
                return;

            base.deletelocal();

            // The node is located before the row is touched, because removing the table row does
            // not remove the node from the tree.
            CommonTools.Node node = FindNode(key);

            // The filter is built from the key column, resolved text, the key and a resolved
            // closing text. Any match count other than the resolved one stops here.
            DataRow[] drV = this.view.BranerexTableList.Select(view.BranerexFieldKey + Resources.StringResolver.Resolve(319) + key + Resources.StringResolver.Resolve(328));
            if ((drV == null) || (drV.Length != Resources.IntResolver.Resolve(46400)))
                return;

            // actionDelete was set by DeleteViewRow from the row's resolved column. The first
            // action writes resolved values into that column and into the node image, and keeps
            // the node.
            if (actionDelete == Resources.StringResolver.Resolve(8217))
            {
                drV[Resources.IntResolver.Resolve(46416)][Resources.StringResolver.Resolve(2210)] = Resources.IntResolver.Resolve(46420);
                node.ImageId = Resources.IntResolver.Resolve(46424);
            }
            // The second action does the same. Then, unless the current user id equals a resolved
            // value, it removes the row from the table and the node from the tree.
            if (actionDelete == Resources.StringResolver.Resolve(8916))
            {
                drV[Resources.IntResolver.Resolve(46432)][Resources.StringResolver.Resolve(2210)] = Resources.IntResolver.Resolve(46436);
                node.ImageId = Resources.IntResolver.Resolve(46440);
                if (!Utils.StringEquals(ActiveInterface.userid, Resources.StringResolver.Resolve(13242)))
                {
                    this.tlView.BranerexValueKey = String.Empty;
                    view.BranerexTableList.Rows.Remove(drV[Resources.IntResolver.Resolve(46444)]);

                    // For a nested node, focus moves to the previous sibling, else the next
                    // sibling, else the parent, before the node is detached, so focus never rests
                    // on a removed node. tlView_MouseClick then reads the new focus into the
                    // current key.
                    CommonTools.Node parent = node.Parent;
                    if (parent != null)
                    {
                        if (node.PrevSibling != null)
                            tlView.FocusedNode = node.PrevSibling;
                        else
                            if (node.NextSibling != null)
                                tlView.FocusedNode = node.NextSibling;
                            else
                                tlView.FocusedNode = parent;

                        parent.Nodes.Remove(node);
                        tlView_MouseClick(null, null);
                    }
                    else
                    {
                        // For a top-level node, a previous sibling is selected. With only a next
                        // sibling, the tree is rebound from the table, which no longer holds the
                        // row, and the first root is selected. With neither, all nodes are
                        // cleared.
                        if (node.PrevSibling != null)
                            SelectNode(node.PrevSibling);
                        else
                            if (node.NextSibling != null)
                            {
                                TreeListDataSource(tlView, BranerexTableList, String.Empty, view.singleEntity, tlView.BranerexFieldDisplay);
                                if (tlView.Nodes.Count > Resources.IntResolver.Resolve(46448))
                                    SelectNode(tlView.Nodes[Resources.IntResolver.Resolve(46456)]);
                            }
                            else
                                tlView.Nodes.Clear();

                        tlView_MouseClick(null, null);
                        node.Remove();
                    }
                    // When the node count equals a resolved value, the selection, focus and nodes
                    // are reset together.
                    if (tlView.Nodes.Count == Resources.IntResolver.Resolve(46460))
                    {
                        tlView.NodesSelection.Clear();
                        tlView.FocusedNode = null;
                        tlView.Nodes.Clear();
                    }
                }
            }
            tlView.Refresh();
        }

        public override void insertlocal(DataRow rowInsert)
        {
            // Inserted rows are merged into the tree by RefreshViewTreeList, which does nothing
            // unless Base.bPopulateView is set.
            RefreshViewTreeList(rowInsert, this);
        }


        /// <summary>
        /// Add a root item.
        /// </summary>
        public override void AddRoot()
        {
            // AddRoot, AddParent and AddChild set Base.bPopulateView and Base.bCancelEntity from
            // resolved values before inserting. RefreshViewTreeList reads both flags when the
            // inserted row comes back.
            Base.bPopulateView = Resources.IntResolver.Resolve(46488) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(46492) != 0;
            DataRow[] drR;
            // With a stored key, its row goes to currentRow when the match count exceeds a
            // resolved value. The new row itself gets no parent.
            if (!string.IsNullOrEmpty(tlView.BranerexValueKey))
            {
                drR = BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), tlView.BranerexFieldKey, tlView.BranerexValueKey));
                if (drR != null && drR.Length > Resources.IntResolver.Resolve(46496))
                    currentRow = drR[Resources.IntResolver.Resolve(46508)];
            }

            // Each new row gets a fresh lower-cased, trimmed BranerexGuid key, which is kept in
            // Intf.newID. A view with node types marks it as a parent node.
            newRow = this.view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            if (!singleEntity) newRow[tlView.TypeFieldName] = NodeType.ParentNode;

            // InsertView opens the document for the new row against the server table, then the
            // loading panel's visibility is set from a resolved flag.
            InsertView(this.view.fileName, newRow, BranerexServerTableName);
            Intf.pLoading.Visible = Resources.IntResolver.Resolve(46512) != 0;
        }

        /// <summary>
        /// Add a parent.
        /// </summary>
        public override void AddParent()
        {
            Base.bPopulateView = Resources.IntResolver.Resolve(46516) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(46520) != 0;

            // Falls back to AddRoot when no key is stored, nothing is focused, the tree is empty
            // or the selection count differs from a resolved value. The stored key is cleared
            // first, so AddRoot does not pick up the old row.
            string parentValue = tlView.BranerexValueKey;
            if (String.IsNullOrEmpty(parentValue) || tlView.FocusedNode == null || tlView.Nodes.Count == 0 || tlView.NodesSelection.Count != Resources.IntResolver.Resolve(46524))
            {
                tlView.BranerexValueKey = String.Empty;
                parentValue = String.Empty;
                AddRoot();
                return;
            }
            // The selected row must match a resolved number of rows. If the table has the column
            // compared with Access.FullAccess, its value must equal it, or nothing is inserted.
            DataRow[] drR = BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), tlView.BranerexFieldKey, tlView.BranerexValueKey));
            if (drR == null || drR.Length != Resources.IntResolver.Resolve(46536)) return;
            currentRow = drR[Resources.IntResolver.Resolve(46548)];
            if (view.BranerexTableList.Columns.Contains(Resources.StringResolver.Resolve(2193)))
            {
                if (!Utils.StringEquals(drR[Resources.IntResolver.Resolve(46556)][Resources.StringResolver.Resolve(2193)], Access.FullAccess))
                    return;
            }
            newRow = this.view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            // Placement rule: in a single-entity view, or when the selected row is a child node,
            // the new row copies that row's parent key and becomes its sibling. Otherwise it goes
            // under the selected row. For example, selecting a file inside folder F gives parent
            // F, and selecting folder F itself also gives parent F.
            if (this.view.singleEntity || Convert.ToInt32(drR[Resources.IntResolver.Resolve(46560)][tlView.TypeFieldName]) == NodeType.ChildNode)
                newRow[BranerexParentID] = drR[Resources.IntResolver.Resolve(46572)][BranerexParentID];
            else
                newRow[BranerexParentID] = parentValue;
            if (!singleEntity) newRow[tlView.TypeFieldName] = NodeType.ParentNode;

            InsertView(this.view.fileName, newRow, tlView.BranerexServerTableName);
            Intf.pLoading.Visible = Resources.IntResolver.Resolve(46576) != 0;
        }

        /// <summary>
        /// Modify row.
        /// </summary>
        public override void Modify()
        {
            // Runs the base handler first, then requires a selection and a focused node. The
            // focused node's key cell becomes the current primary key.
            base.Modify();
            if ((tlView.NodesSelection == null) || (tlView.NodesSelection.Count <= Resources.IntResolver.Resolve(46580)))
                return;
            if (tlView.FocusedNode == null)
                return;
            string pk = tlView.FocusedNode[BranerexFieldKey].ToString();

            // Only views with node types check that the key still matches the resolved number of
            // table rows.
            if (!this.singleEntity)
            {
                DataRow[] drR = this.view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), view.BranerexFieldKey, pk));
                if (!this.singleEntity)
                    if ((drR == null) || (drR.Length != Resources.IntResolver.Resolve(46596)))
                        return;
            }

            // The server table's current key and indexView are set before RunDocumentView, so the
            // opened document shows this row.
            this.Intf.SetCurrentPK(view.BranerexServerTableName, pk);
            indexView = tlView.FocusedNode.NodeIndex;
            this.Intf.RunDocumentView(this.view);
        }

        /// <summary>
        /// Add a child.
        /// </summary>
        public override void AddChild()
        {
            Base.bPopulateView = Resources.IntResolver.Resolve(46608) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(46612) != 0;

            // Uses the stored BranerexValueKey rather than the focused node. It must match the
            // resolved row count and, when the access column exists, carry Access.FullAccess.
            DataRow[] drR = this.view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), view.BranerexFieldKey, tlView.BranerexValueKey));
            if ((drR == null) || (drR.Length != Resources.IntResolver.Resolve(46616)))
                return;
            currentRow = drR[Resources.IntResolver.Resolve(46628)];
            if (this.view.BranerexTableList.Columns.Contains(Resources.StringResolver.Resolve(2193)))
            {
                if (!Utils.StringEquals(drR[Resources.IntResolver.Resolve(46636)][Resources.StringResolver.Resolve(2193)], Access.FullAccess))
                    return;
            }

            newRow = this.view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            // Uses the same placement as AddParent: a selected child row gives a sibling, and a
            // selected parent row gives a child. The display field starts empty, and a view with
            // node types marks the row as a child node.
            if (this.view.singleEntity || Convert.ToInt32(drR[Resources.IntResolver.Resolve(46640)][tlView.TypeFieldName]) == NodeType.ChildNode)
                newRow[BranerexParentID] = drR[Resources.IntResolver.Resolve(46652)][BranerexParentID];
            else
                newRow[BranerexParentID] = tlView.BranerexValueKey;
            newRow[BranerexFieldDisplay] = string.Empty;
            if (!singleEntity) newRow[tlView.TypeFieldName] = NodeType.ChildNode;

            // Without libraryChildEntity the row is inserted directly. With it, a LookupTree is
            // opened instead, for a selected node's key and BranerexChildFileName, and newRow is
            // not inserted here.
            if (!this.libraryChildEntity)
                InsertView(this.view.fileName, newRow, tlView.BranerexServerTableName);
            else
            {
                LookupTree showTree = new LookupTree(this, null);
                ImageList imgList = new ImageList();
                imgList.Images.Add(tlView.Images.Images[NodeType.ChildNode]);
                showTree.RunLookup(tlView.NodesSelection[Resources.IntResolver.Resolve(46656)][tlView.BranerexFieldKey].ToString(), BranerexChildFileName);
            }
            Intf.pLoading.Visible = Resources.IntResolver.Resolve(46660) != 0;
        }
        public override void DeleteViewRow(List<string> othersRows)
        {
            // Requires a selection and a focused node. The focused node's key, when present,
            // becomes the stored key that both lookups below use.
            if ((tlView.NodesSelection == null) || (tlView.NodesSelection.Count <= Resources.IntResolver.Resolve(46664)))
                return;
            if (tlView.FocusedNode == null)
                return;

            if (tlView.FocusedNode[BranerexFieldKey] != null)
                this.tlView.BranerexValueKey = tlView.FocusedNode[BranerexFieldKey].ToString();

            // Rows are matched through a resolved filter format fed with the parent column, the
            // key and the display field. More matches than a resolved limit stop the delete, so
            // the rows that reference this key decide whether it can be removed.
            DataRow[] drp = view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12464), this.tlView.BranerexParentID, this.tlView.BranerexValueKey, tlView.BranerexFieldDisplay));
            if ((drp == null) || (drp.Length > Resources.IntResolver.Resolve(46680)))
                return;

            // The row itself, matched on the ID column, must be found the resolved number of times
            // and carry full access, and the user must confirm.
            DataRow[] dr = view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12464), this.tlView.BranerexFieldID, this.tlView.BranerexValueKey, tlView.BranerexFieldDisplay));
            if ((dr == null) || (dr.Length != Resources.IntResolver.Resolve(46692)))
                return;

            if (view.BranerexTableList.Columns.Contains(Resources.StringResolver.Resolve(2193)))
            {
                if (!Utils.StringEquals(dr[Resources.IntResolver.Resolve(46708)][Resources.StringResolver.Resolve(2193)], Access.FullAccess))
                    return;
            }

            if (!Utils.ConfirmDelete())
                return;

            // The row's resolved column picks the action. One value selects the first action text,
            // another selects the second, and a third value ends the call before anything is
            // queued.
            if (Convert.ToInt32(dr[Resources.IntResolver.Resolve(46712)][Resources.StringResolver.Resolve(2210)]) == Resources.IntResolver.Resolve(46716))
                actionDelete = Resources.StringResolver.Resolve(8217);
            if (Convert.ToInt32(dr[Resources.IntResolver.Resolve(46724)][Resources.StringResolver.Resolve(2210)]) == Resources.IntResolver.Resolve(46728))
                actionDelete = Resources.StringResolver.Resolve(8916);
            if (Convert.ToInt32(dr[Resources.IntResolver.Resolve(46736)][Resources.StringResolver.Resolve(2210)]) == Resources.IntResolver.Resolve(46740))
                return;

            // The key is queued in Intf.deleteIDs for deletelocal. The command list starts empty,
            // so only this delete's commands are sent.
            this.Intf.deleteIDs.Add(tlView.BranerexValueKey);
            Base.branerexCommands.Clear();
            // The first command is an update that writes actionDelete into the resolved column of
            // the key row.
            Base.BranerexAddMultiCommand(branerexUpdate(view.BranerexServerTableName, tlView.BranerexValueKey, view.BranerexFieldKey, actionDelete, Resources.StringResolver.Resolve(2210), Resources.StringResolver.Resolve(886), Resources.IntResolver.Resolve(46748) != 0));

            // Depending on the same column, a file command is appended. It joins a resolved
            // prefix, the key, a resolved separator, OperationFile.RecycleBin or
            // OperationFile.Delete, and a resolved terminator with String.Concat, in array order.
            if (Convert.ToInt32(dr[Resources.IntResolver.Resolve(46752)][Resources.StringResolver.Resolve(2210)]) == Resources.IntResolver.Resolve(46756))
            {
                string[] othersCommand;
                othersCommand = new string[Resources.IntResolver.Resolve(46764)];
                othersCommand[Resources.IntResolver.Resolve(46768)] = Resources.StringResolver.Resolve(13150);
                othersCommand[Resources.IntResolver.Resolve(46772)] = tlView.BranerexValueKey;
                othersCommand[Resources.IntResolver.Resolve(46776)] = Resources.StringResolver.Resolve(1473);
                othersCommand[Resources.IntResolver.Resolve(46780)] = OperationFile.RecycleBin;
                othersCommand[Resources.IntResolver.Resolve(46784)] = Resources.StringResolver.Resolve(328);

                Base.BranerexAddMultiCommand(String.Concat(othersCommand));
            }

            if (Convert.ToInt32(dr[Resources.IntResolver.Resolve(46788)][Resources.StringResolver.Resolve(2210)]) == Resources.IntResolver.Resolve(46792))
            {
                string[] othersCommand;
                othersCommand = new string[Resources.IntResolver.Resolve(46800)];
                othersCommand[Resources.IntResolver.Resolve(46804)] = Resources.StringResolver.Resolve(13150);
                othersCommand[Resources.IntResolver.Resolve(46808)] = tlView.BranerexValueKey;
                othersCommand[Resources.IntResolver.Resolve(46812)] = Resources.StringResolver.Resolve(1473);
                othersCommand[Resources.IntResolver.Resolve(46816)] = OperationFile.Delete;
                othersCommand[Resources.IntResolver.Resolve(46820)] = Resources.StringResolver.Resolve(328);

                Base.BranerexAddMultiCommand(String.Concat(othersCommand));
            }
            // All queued commands go out in one branerexMultiCommand call. The list is then
            // cleared and StartCheckDelete follows.
            branerexMultiCommand(ref Base.branerexCommands);

            Base.branerexCommands.Clear();
            StartCheckDelete();
        }

        /// <summary>
        /// Return the node selected to view
        /// </summary>
        /// <param name="valueKey"></param>
        /// <returns></returns>
        public CommonTools.Node FindNode(object valueKey)
        {
            // Depth-first search over the roots in order, comparing each node's BranerexFieldID
            // cell with the key as text. The first match in that order wins, so with duplicate
            // keys the one nearer the top is returned. Null is returned when nothing matches, and
            // a null key throws on ToString.
            CommonTools.Node nodeResult = null;
            valueKey = valueKey.ToString();
            foreach (CommonTools.Node node in tlView.Nodes)
            {
                if (Utils.StringEquals(node[tlView.BranerexFieldID], valueKey))
                    return node;
                else
                {
                    if (node.Nodes.Count > Resources.IntResolver.Resolve(46828))
                    {
                        nodeResult = FindNode(node, valueKey);
                        if (nodeResult != null)
                            return nodeResult;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Return the node selected to view
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="valueKey"></param>
        /// <returns></returns>
        public CommonTools.Node FindNode(CommonTools.Node parent, object valueKey)
        {
            // The same search limited to parent's subtree. The root overload calls it for each
            // root whose child count exceeds the resolved value.
            CommonTools.Node nodeResult = null;
            valueKey = valueKey.ToString();
            foreach (CommonTools.Node node in parent.Nodes)
            {
                if (Utils.StringEquals(node[tlView.BranerexFieldID], valueKey))
                    return node;
                else
                {
                    if (node.Nodes.Count > Resources.IntResolver.Resolve(46840))
                    {
                        nodeResult = FindNode(node, valueKey);
                        if (nodeResult != null)
                            return nodeResult;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Show the lookup for entity.
        /// </summary>
        public override void LookupInView()
        {
            // Only forwards to the base implementation.
            base.LookupInView();
        }
        #endregion Admin Methods

        #region Protected Methods

        protected void ColumnSort()
        {
            // Sorting rebinds the whole tree from BranerexTableList, ordered by the current
            // column's field. It is wired to tlView.columnSortDelegate in OnLoad.
            TreeListDataSource(this.tlView, this.BranerexTableList, String.Empty, this.singleEntity, tlView.columnCurrent.BranerexFieldName);
        }

        protected void WidthColumn()
        {
            // Sizes the current column to its longest text. A leaf root uses its own cell length;
            // a root with children is not measured itself but gives the longest leaf found by
            // WidthColumnRecursiv. The maximum is multiplied by a resolved factor, so leaves 'ab'
            // and 'abcde' give 5 times the factor when the resolved start value is below 5.
            int irWidth = Resources.IntResolver.Resolve(46848);
            foreach (CommonTools.Node node in tlView.Nodes)
            {
                if (node.Nodes.Count > Resources.IntResolver.Resolve(46852))
                {
                    if ((WidthColumnRecursiv(node) > irWidth))
                        irWidth = WidthColumnRecursiv(node);
                }
                else
                    if ((node[tlView.columnCurrent.Caption.Trim()].ToString().Length > irWidth))
                        irWidth = node[tlView.columnCurrent.Caption.Trim()].ToString().Length;
            }
            tlView.widthColumnCurrent = irWidth * Resources.IntResolver.Resolve(46868);
        }

        protected int WidthColumnRecursiv(CommonTools.Node _node)
        {
            // Returns the longest cell text among the leaves of this subtree. A hidden node that
            // has a parent is skipped together with its subtree, while WidthColumn measures every
            // root.
            int irWidth = Resources.IntResolver.Resolve(46872);
            int irWidthT = Resources.IntResolver.Resolve(46876);

            foreach (CommonTools.Node node in _node.Nodes)
            {
                if (!node.IsVisible() && node.Parent != null)
                    continue;
                if (node.Nodes.Count > Resources.IntResolver.Resolve(46884))
                {
                    irWidthT = WidthColumnRecursiv(node);
                    if ((irWidthT > irWidth))
                        irWidth = irWidthT;
                }
                else
                    if ((node[tlView.columnCurrent.Caption.Trim()].ToString().Length > irWidth))
                        irWidth = node[tlView.columnCurrent.Caption.Trim()].ToString().Length;
            }
            return irWidth;
        }

        #endregion Protected Methods

        #region Protected EventsForm

        protected override void OnLoad(EventArgs e)
        {
            // In the designer nothing is wired. The tree handlers and the sort and width delegates
            // are attached before base.OnLoad, so they are in place for anything the base load
            // triggers.
            if (this.DesignMode)
                return;

            tlView.AfterSelect += new TreeViewEventHandler(tlView_AfterSelect);
            tlView.MouseClick += new MouseEventHandler(tlView_MouseClick);
            tlView.MouseDoubleClick += new MouseEventHandler(tlView_MouseDoubleClick);
            tlView.DragDrop += new DragEventHandler(tlView_DragDrop);
            tlView.DragEnter += new DragEventHandler(tlView_DragEnter);
            tlView.KeyUp += new KeyEventHandler(tlView_KeyUp);

            tlView.columnSortDelegate = new CommonTools.TreeListView.ColumnSortDelegate(ColumnSort); 
            tlView.columnWidthDelegate = new CommonTools.TreeListView.ColumnWidthDelegate(WidthColumn);

            base.OnLoad(e);
            // A single-entity view sets the add-file button's visibility from a resolved flag. A
            // view with node types wraps the parent and child captions in a resolved string.
            btnAdd.Visible = Resources.IntResolver.Resolve(46904) != 0;
            if (singleEntity)
            {
                btnAddfile.Visible = Resources.IntResolver.Resolve(46912) != 0;
            }
            else
            {
                btnAddfolder.Text = Resources.StringResolver.Resolve(910) + BranerexAddParentCaption + Resources.StringResolver.Resolve(910);
                btnAddfile.Text = Resources.StringResolver.Resolve(910) + BranerexAddChildCaption + Resources.StringResolver.Resolve(910);
            }
        }

        void tlView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens the focused node for editing only after a node click has been registered in
            // bClickNode. The node's child count must not exceed a resolved value, and the node
            // must have an ID cell. The key becomes the current primary key for both the list
            // table and the server table.
            if (!tlView.bClickNode)
                return;
            if ((tlView.FocusedNode == null) || (tlView.FocusedNode.Nodes.Count > Resources.IntResolver.Resolve(46916)))
                return;

            if (tlView.FocusedNode[tlView.BranerexFieldID] == null)
                return;

            if (tlView.FocusedNode != null)
            {
                Base.indexView = tlView.FocusedNode.NodeIndex;
                tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldID].ToString();
                Intf.SetCurrentPK(view.BranerexTableList.TableName, tlView.BranerexValueKey);
                Intf.SetCurrentPK(view.BranerexServerTableName, tlView.BranerexValueKey);
            }
            // The editor type is set to Modify before RunDocumentView, so the document opens the
            // existing row.
            view.BranerexEditorType = EditorType.Modify;
            this.Intf.RunDocumentView(view);
        }

        private void tlView_MouseClick(object sender, MouseEventArgs e)
        {
            // Copies the focused node's ID into BranerexValueKey and both current-key slots, then
            // refreshes the buttons. Other handlers call it with null arguments to resync after
            // focus changes.
            if (!tlView.bClickNode)
                return;
            if ((tlView.FocusedNode == null) || (tlView.FocusedNode[tlView.BranerexFieldID] == null))
                return;
            Base.indexView = tlView.FocusedNode.NodeIndex;
            tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldID].ToString();
            Intf.SetCurrentPK(view.BranerexTableList.TableName, tlView.BranerexValueKey);
            Intf.SetCurrentPK(view.BranerexServerTableName, tlView.BranerexValueKey);
            UpdateAccessButtons(tlView.BranerexValueKey);
        }

        private void UpdateAccessButtons(string valueKey)
        {
            // Enables or disables add-folder, add-file and delete together, using resolved flags
            // chosen by whether the row's access column equals Access.FullAccess. If the row is
            // not matched as required, or the column is missing, the buttons keep their previous
            // state.
            DataRow[] dr = view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), view.BranerexFieldKey, valueKey));
            if ((dr == null) || (dr.Length != Resources.IntResolver.Resolve(46940)))
                return;
            if (!view.BranerexTableList.Columns.Contains(Resources.StringResolver.Resolve(2193)))
                return;
            if (!Utils.StringEquals(dr[Resources.IntResolver.Resolve(46952)][Resources.StringResolver.Resolve(2193)], Access.FullAccess))
                btnAddfolder.Enabled = btnAddfile.Enabled = btnDelete.Enabled = Resources.IntResolver.Resolve(46956) != 0;
            else
                btnDelete.Enabled = btnAddfolder.Enabled = btnAddfile.Enabled = Resources.IntResolver.Resolve(46960) != 0;
        }

        private void tlView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Values are applied twice: first from the focused node's key cell, then from e.Node's
            // Name and Index, which overwrite them when present. The final tlView_MouseClick call
            // rewrites them from the focused node's ID cell when a node click is registered.
            if (tlView.FocusedNode != null)
            {
                Base.indexView = tlView.FocusedNode.NodeIndex;
                tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldKey].ToString();
                Intf.SetCurrentPK(view.BranerexServerTableName, tlView.FocusedNode[tlView.BranerexFieldKey].ToString());
                ID = tlView.FocusedNode[tlView.BranerexFieldKey].ToString();
                UpdateAccessButtons(tlView.BranerexValueKey);
            }
            if (e.Node != null)
            {
                Base.indexView = e.Node.Index;
                tlView.BranerexValueKey = e.Node.Name;
                Intf.SetCurrentPK(view.BranerexServerTableName, e.Node.Name);
                ID = e.Node.Name;
                UpdateAccessButtons(tlView.BranerexValueKey);
            }
            tlView_MouseClick(null, null);
        }

        /// <summary>
        /// Evenimentul executat de menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Paste is handled before the selection check below. It shows its own message when the
            // selection count differs from the resolved value or the target has no key.
            if (e.ClickedItem.Equals(mnuPaste))
            {
                if ((tlView.NodesSelection == null) || (tlView.NodesSelection.Count != Resources.IntResolver.Resolve(46968)))
                {
                    System.Windows.Forms.MessageBox.Show(Resources.StringResolver.Resolve(12567), Resources.StringResolver.Resolve(12628), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                CommonTools.Node nodeDest = tlView.NodesSelection[Resources.IntResolver.Resolve(46988)];
                if (nodeDest[tlView.BranerexFieldKey] == null)
                {
                    System.Windows.Forms.MessageBox.Show(Resources.StringResolver.Resolve(12567), Resources.StringResolver.Resolve(12628), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string parinteID = nodeDest != null ? nodeDest[tlView.BranerexFieldKey].ToString() : string.Empty;

                // Without a pending Cut or Copy, Paste stops after these checks.
                if (_nodeCopy == null || _rowCopy == null)
                    return;

                // Duplicate path: the progress bar is filled and redrawn after a resolved sleep on
                // the UI thread, then the overlay's visibility is set. The copy gets a new key,
                // the destination as its parent, and a name made unique under that parent.
                if (bSaveCopy)
                {
                    lblUploadingView.Text = Resources.StringResolver.Resolve(12959);
                    lblUploadFileBroswer.Text = _nodeCopy[tlView.BranerexFieldDisplayIntl].ToString();
                    pbUploadingView.Value = pbUploadingView.Maximum;
                    Thread.Sleep(Resources.IntResolver.Resolve(47016));
                    pUploadOnTree.Refresh();
                    pbUploadingView.Refresh();
                    lblUploadingView.Refresh();

                    pUploadOnTree.Visible = Resources.IntResolver.Resolve(47020) != 0;

                    newRow = CopyDataRow(view.BranerexTableList, _rowCopy);
                    Intf.newID = BranerexGuid.ToLower().Trim();
                    newRow[view.BranerexFieldKey] = Intf.newID;
                    newRow[tlView.BranerexParentID] = parinteID;
                    newRow[tlView.BranerexFieldDisplay] = BranerexUniqueDisplayName(parinteID, _nodeCopy[tlView.BranerexFieldDisplayIntl].ToString());
                    if (!_rowCopy[Resources.StringResolver.Resolve(13040)].Equals(Resources.StringResolver.Resolve(8217)) && (_rowCopy[Resources.StringResolver.Resolve(13040)].ToString() == Resources.StringResolver.Resolve(8217)))
                        newRow[Resources.StringResolver.Resolve(13040)] = Resources.IntResolver.Resolve(47032);
                    else
                        newRow[Resources.StringResolver.Resolve(13040)] = Resources.IntResolver.Resolve(47036);
                    if (!_rowCopy[Resources.StringResolver.Resolve(12988)].Equals(Resources.StringResolver.Resolve(8217)) && (_rowCopy[Resources.StringResolver.Resolve(12988)].ToString() == Resources.StringResolver.Resolve(8217)))
                        newRow[Resources.StringResolver.Resolve(12988)] = Resources.IntResolver.Resolve(47048);
                    else
                        newRow[Resources.StringResolver.Resolve(12988)] = Resources.IntResolver.Resolve(47052);
                    // The commands go in this order: the row insert, a field insert into a
                    // resolved table, a file Copy for the source key, a file Paste for the new
                    // key, and a resolved command holding both the source and new keys. All of
                    // them are sent in one branerexMultiCommand call.
                    Base.branerexCommands.Clear();
                    Base.BranerexAddMultiCommand(branerexInsert(newRow, view.BranerexServerTableName, Resources.IntResolver.Resolve(47056) != 0, Resources.IntResolver.Resolve(47060)));

                    // insert_fields is reset before the AddField calls append to it. Each call
                    // gives a field name, a value and a resolved type tag, so the call order is
                    // the order sent.
                    insert_fields = String.Empty;
                    AddField(Resources.StringResolver.Resolve(13001), Intf.newID, Resources.StringResolver.Resolve(352));
                    AddField(Resources.StringResolver.Resolve(331), Intf.newID, Resources.StringResolver.Resolve(352));
                    AddField(Resources.StringResolver.Resolve(13051), Resources.StringResolver.Resolve(8217), Resources.StringResolver.Resolve(880));
                    AddField(Resources.StringResolver.Resolve(13040), Resources.StringResolver.Resolve(8217), Resources.StringResolver.Resolve(880));
                    AddField(Resources.StringResolver.Resolve(13068), System.DateTime.Now.ToString(), Resources.StringResolver.Resolve(892));
                    AddField(Resources.StringResolver.Resolve(13077), Intf.userid, Resources.StringResolver.Resolve(352));
                    AddField(Resources.StringResolver.Resolve(13040), Resources.StringResolver.Resolve(8217), Resources.StringResolver.Resolve(880));
                    AddField(Resources.StringResolver.Resolve(13102), newRow[tlView.BranerexFieldDisplay].ToString(), Resources.StringResolver.Resolve(352));

                    Base.BranerexAddMultiCommand(branerexInsertFields(insert_fields, Resources.StringResolver.Resolve(13115), Resources.IntResolver.Resolve(47064) != 0));

                    string[] othersCommand;
                    othersCommand = new string[Resources.IntResolver.Resolve(47068)];
                    othersCommand[Resources.IntResolver.Resolve(47072)] = Resources.StringResolver.Resolve(13150);
                    othersCommand[Resources.IntResolver.Resolve(47076)] = _rowCopy[Resources.StringResolver.Resolve(331)].ToString();
                    othersCommand[Resources.IntResolver.Resolve(47080)] = Resources.StringResolver.Resolve(1473);
                    othersCommand[Resources.IntResolver.Resolve(47084)] = OperationFile.Copy;
                    othersCommand[Resources.IntResolver.Resolve(47088)] = Resources.StringResolver.Resolve(328);

                    Base.BranerexAddMultiCommand(String.Concat(othersCommand));

                    othersCommand = new string[Resources.IntResolver.Resolve(47092)];
                    othersCommand[Resources.IntResolver.Resolve(47096)] = Resources.StringResolver.Resolve(13150);
                    othersCommand[Resources.IntResolver.Resolve(47100)] = Intf.newID;
                    othersCommand[Resources.IntResolver.Resolve(47104)] = Resources.StringResolver.Resolve(1473);
                    othersCommand[Resources.IntResolver.Resolve(47108)] = OperationFile.Paste;
                    othersCommand[Resources.IntResolver.Resolve(47112)] = Resources.StringResolver.Resolve(328);

                    Base.BranerexAddMultiCommand(String.Concat(othersCommand));

                    othersCommand = new string[Resources.IntResolver.Resolve(47116)];
                    othersCommand[Resources.IntResolver.Resolve(47120)] = Resources.StringResolver.Resolve(13175);
                    othersCommand[Resources.IntResolver.Resolve(47124)] = _rowCopy[Resources.StringResolver.Resolve(331)].ToString();
                    othersCommand[Resources.IntResolver.Resolve(47128)] = Resources.StringResolver.Resolve(1281);
                    othersCommand[Resources.IntResolver.Resolve(47132)] = Intf.newID;
                    othersCommand[Resources.IntResolver.Resolve(47136)] = Resources.StringResolver.Resolve(1375);
                    Base.BranerexAddMultiCommand(String.Concat(othersCommand));

                    branerexMultiCommand(ref Base.branerexCommands);
                    Base.branerexCommands.Clear();
                    // StartCheckInsert follows the new row, and bSaveCopy is reset from a resolved
                    // value.
                    StartCheckInsert(newRow, Resources.IntResolver.Resolve(47140));
                    bSaveCopy = Resources.IntResolver.Resolve(47144) != 0;
                }
                else
                {
                    // Move path: KeyClause and value are parameter texts for the cut row's key and
                    // the new parent. They feed an update command built from the server table and
                    // the key column, followed by a CutPaste file command. The detached node is
                    // then added under the destination and selected.
                    Base.KeyClause = Base.GetParameters(_rowCopy[tlView.BranerexFieldKey].ToString(), Resources.StringResolver.Resolve(352));
                    Base.value = Base.GetParameters(parinteID, Resources.StringResolver.Resolve(352));
                    Base.branerexCommands.Clear();
                    Base.branerexCommands.Add(Resources.StringResolver.Resolve(1630) + view.BranerexServerTableName + Resources.StringResolver.Resolve(1473) + view.BranerexFieldKey + Resources.StringResolver.Resolve(1480) + Base.KeyClause + Resources.StringResolver.Resolve(13196) + Base.value);
                    Base.branerexCommands.Add(Resources.StringResolver.Resolve(13150) + _rowCopy[Resources.StringResolver.Resolve(331)].ToString() + Resources.StringResolver.Resolve(1473) + OperationFile.CutPaste + Resources.StringResolver.Resolve(328));

                    branerexMultiCommand(ref Base.branerexCommands);
                    if (nodeDest != null)
                    {
                        nodeDest.Nodes.Add(_nodeCopy);
                    }
                    else
                    {
                        tlView.Nodes.Add(_nodeCopy);
                    }
                    SelectNode(_nodeCopy);
                }
                // Both clipboard fields are cleared after either path, so one cut or copy is
                // pasted only once.
                _nodeCopy = null;
                _rowCopy = null;
            }
            // The remaining items require a selection count equal to the resolved value.
            if (tlView.NodesSelection == null || tlView.NodesSelection.Count != Resources.IntResolver.Resolve(47208))
                return;
            if (e.ClickedItem.Equals(mnuModify))
                btnModify_Click(e.ClickedItem, null);
            if (e.ClickedItem.Equals(mnuDelete))
                btnDelete_Click(e.ClickedItem, null);
            // Cut keeps the node and its table row and detaches the node from the tree at once;
            // the table row itself is not touched. Copy leaves the node in place.
            if (e.ClickedItem.Equals(mnuCut))
            {
                _nodeCopy = tlView.NodesSelection[Resources.IntResolver.Resolve(47232)];
                _rowCopy = view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), view.BranerexFieldKey, _nodeCopy[tlView.BranerexFieldKey].ToString()))[Resources.IntResolver.Resolve(47236)];
                if (_nodeCopy.Parent != null)
                    _nodeCopy.Parent.Nodes.Remove(_nodeCopy);
                else
                    tlView.Nodes.Remove(_nodeCopy);
                bSaveCopy = Resources.IntResolver.Resolve(47240) != 0;
            }
            if (e.ClickedItem.Equals(mnuCopy))
            {
                _nodeCopy = tlView.NodesSelection[Resources.IntResolver.Resolve(47248)];
                _rowCopy = view.BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), view.BranerexFieldKey, _nodeCopy[tlView.BranerexFieldKey].ToString()))[Resources.IntResolver.Resolve(47252)];
                bSaveCopy = Resources.IntResolver.Resolve(47256) != 0;
            }
        }

        private void tcView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tlView_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-system drops are accepted, and they are shown as a move.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Drag and Drop.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlView_DragDrop(object sender, DragEventArgs e)
        {
            // Files dropped onto the tree go to the selected node. The node must exist, the
            // dropped list must not be empty, and its row must be found the resolved number of
            // times and carry Access.FullAccess.
            Base.bPopulateView = Resources.IntResolver.Resolve(47432) != 0;
            Base.bCancelEntity = Resources.IntResolver.Resolve(47436) != 0;

            string parinteID = string.Empty;
            if (tlView.NodesSelection == null || tlView.NodesSelection.Count == 0 || tlView.NodesSelection[Resources.IntResolver.Resolve(47440)] == null)
            {
                System.Windows.Forms.MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (Files == null || Files.Length == Resources.IntResolver.Resolve(47460))
                    return;

                DataRow[] dr = BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), tlView.BranerexFieldKey, tlView.BranerexValueKey));
                if (dr == null || dr.Length != Resources.IntResolver.Resolve(47472))
                    return;
                if (!Utils.StringEquals(dr[Resources.IntResolver.Resolve(47484)][Resources.StringResolver.Resolve(2193)], Access.FullAccess))
                {
                    System.Windows.Forms.DialogResult drr = System.Windows.Forms.MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The target parent follows AddChild: a child row or a single-entity view gives
                // the row's parent key, and a parent row gives its own key.
                if (this.view.singleEntity || Convert.ToInt32(dr[Resources.IntResolver.Resolve(47496)][tlView.TypeFieldName]) == NodeType.ChildNode)
                    parinteID = dr[Resources.IntResolver.Resolve(47508)][tlView.BranerexParentID].ToString();
                else
                    parinteID = dr[Resources.IntResolver.Resolve(47512)][tlView.BranerexFieldKey].ToString();
                // The four parallel lists are cleared and refilled recursively, then currentUpload
                // is reset and Base.coUpload points at this view. After the abort flag is reset,
                // only the first entry is handed to UploadDocuments here.
                listFiles.Clear();
                listParinteID.Clear();
                listID.Clear();
                listIsDirectory.Clear();
                branerexListDocuments(parinteID, Files);
                currentUpload = Resources.IntResolver.Resolve(47516);
                Base.coUpload = this;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                pUploadOnTree.Visible = Resources.IntResolver.Resolve(47520) != 0;
                ActiveInterface.abortUpload = Resources.IntResolver.Resolve(47524) != 0;
                if (listFiles != null && currentUpload < listFiles.Count)
                    UploadDocuments(listFiles[currentUpload], listID[currentUpload], listParinteID[currentUpload], listIsDirectory[currentUpload]);
            }
            catch (Exception ex)
            {
                // Any failure is only written to the trace output.
                System.Diagnostics.Trace.WriteLine(Resources.StringResolver.Resolve(13263) + ex.Message);
            }
        }

        private void ViewTreeListFiles_Load(object sender, EventArgs e)
        {
            // Runs on the Load event wired in InitializeComponent.
            FileParse = new FileNameCallback(FileParse_);
        }

        private void FileParse_(string s)
        {
        }

        private string BranerexUniqueDisplayName(string _parinteID, string _displayName)
        {
            // For each non-deleted row under the same parent with the same display text, a
            // resolved prefix P is added to the front of the name. The loop then rescans while the
            // flag set on a collision holds, so the result differs from every sibling. For
            // example, with siblings 'a.txt' and 'Pa.txt', 'a.txt' becomes 'Pa.txt', then
            // 'PPa.txt'.
            bool bFound = Resources.IntResolver.Resolve(47536) != 0;
            foreach (DataRow dr in view.BranerexTableList.Rows)
            {
                if ((dr.RowState != DataRowState.Deleted))
                {
                    if (Utils.StringEquals(_parinteID, dr[tlView.BranerexParentID]) && Utils.StringEquals(_displayName, dr[tlView.BranerexFieldDisplay]))
                    {
                        _displayName = Resources.StringResolver.Resolve(2176) + _displayName;
                        bFound = Resources.IntResolver.Resolve(47556) != 0;
                    }
                }
            }
            while (bFound)
            {
                bFound = Resources.IntResolver.Resolve(47560) != 0;
                foreach (DataRow dr in view.BranerexTableList.Rows)
                {
                    if ((dr.RowState != DataRowState.Deleted))
                    {
                        if (Utils.StringEquals(_parinteID, dr[tlView.BranerexParentID]) && Utils.StringEquals(_displayName, dr[tlView.BranerexFieldDisplay]))
                        {
                            _displayName = Resources.StringResolver.Resolve(2176) + _displayName;
                            bFound = Resources.IntResolver.Resolve(47580) != 0;
                        }
                    }
                }
            }
            return _displayName;
        }

        public override void BranerexAfterUpload(bool abort, List<String> cmds)
        {
            // Runs after a file transfer, or directly for folders. After a resolved pause it
            // restores the cursor, the upload flag and the overlay, then stops if the argument or
            // ActiveInterface.abortUpload reports an abort.
            Thread.Sleep(Resources.IntResolver.Resolve(47584));
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            Base.bUploading = Resources.IntResolver.Resolve(47588) != 0;
            if (_control != null)
            {
                _control.Enabled = Resources.IntResolver.Resolve(47592) != 0;
            }
            if (pUploadProgress != null)
                pUploadProgress.Visible = Resources.IntResolver.Resolve(47596) != 0;
            if (abort || ActiveInterface.abortUpload)
                return;

            Base.branerexCommands.Clear();
            // A new row is built from the fields UploadDocuments stored. It holds the key
            // uploadID, the path, the size when the file exists, a unique name made from the file
            // name under ParinteID, the current time and a resolved status value. A view with node
            // types also stores the directory flag.
            FileInfo fi = new FileInfo(path);
            DataRow _rowInsert = view.BranerexTableList.NewRow();
            Intf.newID = uploadID;
            _rowInsert[view.BranerexFieldKey] = uploadID;
            _rowInsert[Resources.StringResolver.Resolve(7132)] = path;
            if (fi.Exists)
                _rowInsert[Resources.StringResolver.Resolve(13403)] = decimal.Round(((decimal.Divide(decimal.Divide(fi.Length, Resources.IntResolver.Resolve(47612)), Resources.IntResolver.Resolve(47616)))), Resources.IntResolver.Resolve(47620));
            // The unique name is written to both the display column and a second resolved column.
            _rowInsert[tlView.BranerexFieldDisplay] = _rowInsert[Resources.StringResolver.Resolve(13412)] = BranerexUniqueDisplayName(ParinteID, Utils.GetFile(path));
            _rowInsert[tlView.BranerexParentID] = ParinteID;
            _rowInsert[Resources.StringResolver.Resolve(13425)] = DateTime.Now;
            _rowInsert[Resources.StringResolver.Resolve(2210)] = Resources.IntResolver.Resolve(47624);
            if (!singleEntity) _rowInsert[tlView.TypeFieldName] = IsDirectory;
            _rowInsert[Resources.StringResolver.Resolve(13450)] = String.Empty;
            // The commands are, in order: the row insert, a field insert into a resolved table,
            // and an OperationFile.Add command for uploadID. branerexMultiCommand sends them, and
            // StartCheckInsert then follows the row.
            Base.BranerexAddMultiCommand(view.branerexInsert(_rowInsert, view.BranerexServerTableName, Resources.IntResolver.Resolve(47628) != 0, Resources.IntResolver.Resolve(47632)));

            insert_fields = String.Empty;
            AddField(Resources.StringResolver.Resolve(13001), uploadID, Resources.StringResolver.Resolve(352));
            AddField(Resources.StringResolver.Resolve(331), uploadID, Resources.StringResolver.Resolve(352));
            AddField(Resources.StringResolver.Resolve(13051), Resources.StringResolver.Resolve(8217), Resources.StringResolver.Resolve(880));
            AddField(Resources.StringResolver.Resolve(13040), Resources.StringResolver.Resolve(8217), Resources.StringResolver.Resolve(880));
            AddField(Resources.StringResolver.Resolve(13068), System.DateTime.Now.ToString(Resources.StringResolver.Resolve(13483)), Resources.StringResolver.Resolve(892));
            AddField(Resources.StringResolver.Resolve(13077), Intf.userid, Resources.StringResolver.Resolve(352));
            AddField(Resources.StringResolver.Resolve(13040), Resources.StringResolver.Resolve(8217), Resources.StringResolver.Resolve(880));
            AddField(Resources.StringResolver.Resolve(13102), _rowInsert[tlView.BranerexFieldDisplay].ToString(), Resources.StringResolver.Resolve(352));

            Base.BranerexAddMultiCommand(branerexInsertFields(insert_fields, Resources.StringResolver.Resolve(13115), Resources.IntResolver.Resolve(47636) != 0));

            string[] othersCommand;
            othersCommand = new string[Resources.IntResolver.Resolve(47640)];
            othersCommand[Resources.IntResolver.Resolve(47644)] = Resources.StringResolver.Resolve(13150);
            othersCommand[Resources.IntResolver.Resolve(47648)] = uploadID;
            othersCommand[Resources.IntResolver.Resolve(47652)] = Resources.StringResolver.Resolve(1473);
            othersCommand[Resources.IntResolver.Resolve(47656)] = OperationFile.Add;
            othersCommand[Resources.IntResolver.Resolve(47660)] = Resources.StringResolver.Resolve(328);
            Base.BranerexAddMultiCommand(String.Concat(othersCommand));

            branerexMultiCommand(ref Base.branerexCommands);

            StartCheckInsert(_rowInsert, Resources.IntResolver.Resolve(47664));

            Base.branerexCommands.Clear();
        }

        public void UploadDocuments(string path, string _id, string _parinteID, short isDirectory)
        {
            // Stores the entry for BranerexAfterUpload and resets the progress labels and bar. A
            // file starts the transfer; a directory, marked by a non-zero flag, goes straight to
            // BranerexAfterUpload with a resolved abort flag.
            this.BaseActivate();

            this.path = path;
            uploadID = _id;
            ParinteID = _parinteID;
            IsDirectory = isDirectory;
            pUploadProgress = pUploadOnTree;

            lblUploadFileBroswer.Text = Utils.GetFile(path);
            lblUploadingProcentView.Text = string.Empty;
            pbUploadingView.Value = Resources.IntResolver.Resolve(47668);
            if (!Convert.ToBoolean(isDirectory))
                branerexUpload(path, _id);
            else
                BranerexAfterUpload(Resources.IntResolver.Resolve(47676) != 0, null);
        }

        private void mnuPasteFiles_Click(object sender, EventArgs e)
        {
            // Pastes file-system paths from the clipboard with the same checks and target rule as
            // a drop. Only Base.bCancelEntity is set here, not Base.bPopulateView.
            string parinteID = string.Empty;
            Base.bCancelEntity = Resources.IntResolver.Resolve(47680) != 0;
            if (tlView.NodesSelection == null || tlView.NodesSelection.Count == 0 ||
                tlView.NodesSelection[Resources.IntResolver.Resolve(47684)] == null)
            {
                System.Windows.Forms.MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DataRow[] dr = BranerexTableList.Select(string.Format(Resources.StringResolver.Resolve(12441), tlView.BranerexFieldKey, tlView.BranerexValueKey));
            if (dr == null || dr.Length != Resources.IntResolver.Resolve(47704))
                return;
            if (!Utils.StringEquals(dr[Resources.IntResolver.Resolve(47716)][Resources.StringResolver.Resolve(2193)], Access.FullAccess))
            {
                System.Windows.Forms.MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.view.singleEntity || Convert.ToInt32(dr[Resources.IntResolver.Resolve(47728)][tlView.TypeFieldName]) == NodeType.ChildNode)
                parinteID = dr[Resources.IntResolver.Resolve(47740)][tlView.BranerexParentID].ToString();
            else
                parinteID = dr[Resources.IntResolver.Resolve(47744)][tlView.BranerexFieldKey].ToString();
            try
            {
                // Clipboard.GetData returns null when no file list is on the clipboard, which ends
                // the call. A failed cast is caught and traced.
                string[] files = (string[])Clipboard.GetData(DataFormats.FileDrop);
                if (files == null || files.Length == Resources.IntResolver.Resolve(47748))
                    return;
                listFiles.Clear();
                listParinteID.Clear();
                listID.Clear();
                listIsDirectory.Clear();

                branerexListDocuments(parinteID, files);
                currentUpload = Resources.IntResolver.Resolve(47760);
                Base.coUpload = this;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                pUploadOnTree.Visible = Resources.IntResolver.Resolve(47764) != 0;
                ActiveInterface.abortUpload = Resources.IntResolver.Resolve(47768) != 0;
                if (listFiles != null && currentUpload < listFiles.Count)
                    UploadDocuments(listFiles[currentUpload], listID[currentUpload], listParinteID[currentUpload], listIsDirectory[currentUpload]);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(Resources.StringResolver.Resolve(13263) + ex.Message);
            }
        }

        private void branerexListDocuments(string parinteParam, string[] Files)
        {
            // Appends each path with its parent key, a fresh lower-case GUID and a resolved
            // default flag. For a directory, the flag is changed and its contents are listed
            // recursively with the directory's new key as their parent. Dropping folder F (holding
            // a.txt) and g.txt under P gives F→P, a.txt→F's key and g.txt→P, so a folder always
            // comes before its contents.
            foreach (string s in Files)
            {
                listFiles.Add(s);
                listParinteID.Add(parinteParam);
                listID.Add(BranerexGuid.ToLower());
                listIsDirectory.Add((short)Resources.IntResolver.Resolve(47784));
                currentUpload = listFiles.Count - Resources.IntResolver.Resolve(47788);
                if (Directory.Exists(s))
                {
                    listIsDirectory[currentUpload] = (short)Resources.IntResolver.Resolve(47796);
                    DirectoryInfo di = new DirectoryInfo(s);
                    branerexListDocuments(listID[currentUpload], ConvertDirectoryToArrayString(di));
                }
            }
        }

        /// <summary>
        /// Actualizarea view-ului.
        /// </summary>
        /// <param name="rowDoc"></param>
        public virtual void RefreshViewTreeList(DataRow rowDoc, ViewTreeListFiles view)
        {
            // Merges a row returned from the document into the tree only when Base.bPopulateView
            // is set. With Base.bCancelEntity set, only the filters are cleared and the tree is
            // refreshed.
            if (!Base.bPopulateView)
                return;
            tlView.Focus();

            DataRow newR = null;
            string valueKey = string.Empty;
            CommonTools.Node nodeRow = null;
            if (!Base.bCancelEntity)
            {
                tlView.Focus();
                valueKey = rowDoc[tlView.BranerexFieldID].ToString();
                string displayValue = rowDoc[tlView.BranerexFieldDisplay].ToString();
                // A row with an empty display value is ignored.
                if (String.IsNullOrEmpty(displayValue))
                    return;

                nodeRow = FindNode(valueKey);

                // For a new key, the row is copied into the table at a resolved position, with
                // full access when that column exists, and the current keys are set in lower case.
                // The node is generated under the roots when the parent key is empty, else under
                // the parent node found by FindNode.
                if (nodeRow == null)
                {
                    newR = CopyDataRow(this.view.BranerexTableList, rowDoc);
                    if (this.view.BranerexTableList.Columns.Contains(Resources.StringResolver.Resolve(2193)))
                        newR[Resources.StringResolver.Resolve(2193)] = Access.FullAccess;
                    this.view.BranerexTableList.Rows.InsertAt(newR, Resources.IntResolver.Resolve(47816));
                    SetCurrentPK(this.view.BranerexTableList.TableName, valueKey.ToLower());
                    SetCurrentPK(this.view.BranerexServerTableName, valueKey.ToLower());
                    (string.IsNullOrEmpty(Convert.ToString(newR[BranerexParentID])) ? tlView.Nodes : FindNode(newR[BranerexParentID]).Nodes).Add(GenerateNodeTreeList(tlView, newR, singleEntity ? 0 : Convert.ToInt32(newR[tlView.TypeFieldName])));
                    nodeRow = FindNode(valueKey);
                }
                else
                    foreach (DataRow s in this.view.BranerexTableList.Rows)
                    {
                        // For an existing key, the matching table row gets every column the
                        // incoming row also has, except the key. Dates equal to Utils.NullDateTime
                        // and nulls become DBNull. Each value is mirrored into the node cells
                        // whose column's BranerexFieldName matches, then Base.bPopulateView is set
                        // from a resolved value.
                        if (Utils.StringEquals(s[this.view.BranerexFieldKey], rowDoc[this.view.BranerexFieldKey]))
                        {
                            foreach (DataColumn dataColumn in this.view.BranerexTableList.Columns)
                            {
                                if (rowDoc.Table.Columns.Contains(dataColumn.ColumnName))
                                {
                                    if (Utils.StringEquals(dataColumn.ColumnName, BranerexFieldKey))
                                        continue;
                                    if (Utils.StringEquals(dataColumn.DataType.Name, Resources.StringResolver.Resolve(2042)))
                                    {
                                        if (((rowDoc[dataColumn.ColumnName] != null) && (rowDoc[dataColumn.ColumnName] != DBNull.Value)) && (Convert.ToDateTime(rowDoc[dataColumn.ColumnName]) == Utils.NullDateTime))
                                        {
                                            s[dataColumn] = DBNull.Value;
                                            continue;
                                        }
                                    }
                                    if (rowDoc[dataColumn.ColumnName] != null && rowDoc[dataColumn.ColumnName] != DBNull.Value)
                                        s[dataColumn.ColumnName] = rowDoc[dataColumn.ColumnName];
                                    else
                                        s[dataColumn.ColumnName] = DBNull.Value;
                                    foreach (CommonTools.TreeListColumn column in tlView.Columns)
                                    {
                                        if (Utils.StringEquals(column.BranerexFieldName, dataColumn.ColumnName))
                                            nodeRow[column.Caption.Trim()] = s[dataColumn.ColumnName];
                                    }
                                }
                            }
                            Base.bPopulateView = Resources.IntResolver.Resolve(47848) != 0;
                            break;
                        }
                    }
                // The click handler resyncs the current key. The node is then focused, selected
                // and given the display value as its localized caption.
                tlView_MouseClick(null, null);
                SelectNode(nodeRow, displayValue);
            }

            ClearGridFiltre(this.gridFilters, ref strFilters);

            // When the tree has a resolved number of roots, the first root is focused and expanded
            // if its child count equals one resolved value, and only expanded if the count exceeds
            // another.
            if (tlView.Nodes.Count == Resources.IntResolver.Resolve(47852) && tlView.Nodes[Resources.IntResolver.Resolve(47856)].Nodes.Count == Resources.IntResolver.Resolve(47860))
            {
                tlView.FocusedNode = tlView.Nodes[Resources.IntResolver.Resolve(47872)];
                tlView.Nodes[Resources.IntResolver.Resolve(47876)].ExpandAll();
            }

            if (tlView.Nodes.Count == Resources.IntResolver.Resolve(47880) && tlView.Nodes[Resources.IntResolver.Resolve(47884)].Nodes.Count > Resources.IntResolver.Resolve(47888))
            {
                tlView.Nodes[Resources.IntResolver.Resolve(47900)].ExpandAll();
            }
            tlView.Refresh();
            tlView.Focus();
            tlView.Select();
        }

        public void SelectNode(CommonTools.Node node)
        {
            // Focus is cleared and the selection emptied before focusing, so only the given node
            // ends up focused. This overload does not add the node to NodesSelection, and it
            // throws on null.
            tlView.FocusedNode = null;
            tlView.NodesSelection.Clear();
            tlView.FocusedNode = node;

            node.MakeVisible();
        }

        public void SelectNode(CommonTools.Node node, string _name)
        {
            // Variant that accepts null and does nothing. It also writes the caption into the
            // localized display cell and adds the node to NodesSelection.
            if (node == null)
                return;
            tlView.FocusedNode = null;
            node[tlView.BranerexFieldDisplayIntl] = _name;
            tlView.NodesSelection.Clear();
            tlView.FocusedNode = node;
            tlView.NodesSelection.Add(node);
            node.MakeVisible();
        }

        private void tlView_KeyUp(object sender, KeyEventArgs e)
        {
            // Compares the key code numerically with a resolved value. If they match and a node is
            // selected, it runs the delete button handler.
            if ((int)e.KeyCode == Resources.IntResolver.Resolve(47908))
            {
                if ((tlView.NodesSelection != null) && (tlView.NodesSelection.Count > Resources.IntResolver.Resolve(47916)))
                    btnDelete_Click(null, null);
            }
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // After confirmation the label is set and redrawn after a resolved pause, the abort
            // flag is set, the overlay is hidden and the upload is stopped. BranerexAfterUpload
            // checks the same abort flag and then skips its insert.
            if (!Utils.ConfirmCancel())
                return;
            lblUploadingView.Text = Resources.StringResolver.Resolve(13320);
            Thread.Sleep(Resources.IntResolver.Resolve(47928));
            pUploadOnTree.Refresh();
            pbUploadingView.Refresh();
            lblUploadingView.Refresh();
            ActiveInterface.abortUpload = Resources.IntResolver.Resolve(47932) != 0;
            pUploadOnTree.Visible = Resources.IntResolver.Resolve(47936) != 0;
            Base.branerexIntf.StopUpload();
        }

        private void SendCommand(string command)
        {
            // Sends the command through ActiveInterface with a resolved prefix.
            ActiveInterface.send_command(Resources.StringResolver.Resolve(13345) + command);
        }

        private void pUploadOnTree_VisibleChanged(object sender, EventArgs e)
        {
            // Showing the overlay sets PriteVik.Intf.bBlock, the toolbar, the filter panel and the
            // tree from one pair of resolved values; hiding it uses another pair. Every change of
            // pUploadOnTree.Visible therefore also locks or unlocks these controls.
            if (pUploadOnTree.Visible)
            {
                PriteVik.Intf.bBlock = Resources.IntResolver.Resolve(48032) != 0;
                tsMenu.Enabled = scFilter.Panel1.Enabled = tlView.Enabled = Convert.ToBoolean(Resources.IntResolver.Resolve(48036));
            }
            else
            {
                PriteVik.Intf.bBlock = Resources.IntResolver.Resolve(48040) != 0;
                tsMenu.Enabled = scFilter.Panel1.Enabled = tlView.Enabled = Convert.ToBoolean(Resources.IntResolver.Resolve(48044));
            }
        }
        #endregion Protected EventsForm

        #region Methods
        public void branerexUpload(string path, string nameDestFile)
        {
            // Runs on the UI thread. It marks this view as the command target and as uploading,
            // redraws the status after a resolved pause and resets the put-file state. It then
            // starts ActiveInterface.threadUpload with an argument array whose resolved indexes
            // must match the ones BranerexUploadThread reads.
            Base.coCommand = this;
            Base.bUploading = Resources.IntResolver.Resolve(48048) != 0;
            string pCtrl = string.Empty;
            lblUploadingView.Text = Resources.StringResolver.Resolve(4243);
            Thread.Sleep(Resources.IntResolver.Resolve(48052));
            pUploadOnTree.Refresh();
            pbUploadingView.Refresh();
            lblUploadingView.Refresh();
            Intf.ResetPutFile();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(BranerexUploadThread);
            ActiveInterface.threadUpload = new Thread(pts);
            string[] args = new string[Resources.IntResolver.Resolve(48056)];
            args[Resources.IntResolver.Resolve(48060)] = nameDestFile;
            args[Resources.IntResolver.Resolve(48064)] = path;
            ActiveInterface.threadUpload.Start(args);
        }

        private void BranerexUploadThread(object argsAsObjects)
        {
            // Worker thread: copies the file into a resolved folder and suffix under the
            // application startup path, then loops until ValidFile accepts the copy. Controls are
            // touched only through BeginInvoke, because this is not the UI thread.
            string[] args = (string[])argsAsObjects;
            string nameDestFile = args[Resources.IntResolver.Resolve(48068)];
            string path = args[Resources.IntResolver.Resolve(48072)];
            Base.coUpload = this;
            try
            {
                File.Copy(path, PriteVik.Intf.ApplicationStartupPath + Resources.StringResolver.Resolve(1385) + nameDestFile + Resources.StringResolver.Resolve(4295), Resources.IntResolver.Resolve(48076) != 0);
                while (!ValidFile(PriteVik.Intf.ApplicationStartupPath + Resources.StringResolver.Resolve(1385) + nameDestFile + Resources.StringResolver.Resolve(4295)))
                {
                }
                BeginInvoke(new MethodInvoker(() => lblUploadingView.Text = Resources.StringResolver.Resolve(13368)));
                // The put-file code and path are set before SendFile is called for the copied file
                // name.
                ActiveInterface.PutFileDocCode = nameDestFile;
                ActiveInterface.PutFilePath = path;
                this.Intf.SendFile(nameDestFile + Resources.StringResolver.Resolve(4295));
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // Any error other than a thread abort shows its message and runs
                // BranerexAfterUpload with abort set on the UI thread. That call only resets the
                // cursor, the flags and the overlay.
                BeginInvoke(new MethodInvoker(() => { System.Windows.Forms.MessageBox.Show(ex.Message, Base.GetIntl(ConstantsBase.Attention_)); BranerexAfterUpload(true, null); }));
            }
        }

        public virtual void BranerexAfterDownload(bool abort)
        {
            // Only pauses for a resolved time.
            Thread.Sleep(Resources.IntResolver.Resolve(48084));
        }

        #endregion Methods

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Clean up any components being used.
            if (disposing && (components != null))
                components.Dispose();
            // The designer container is disposed only when disposing, and the base always runs.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu, the upload overlay and the tree list, and adds schemas to
        /// dtColumnsView and dtFiltersView. The FieldCaption column in the filter schema is a
        /// DataColumn expression, so it always equals FieldName. The overlay is added to
        /// scFiles.Panel1 before the tree, and the handlers for the menu, cancel label, overlay
        /// visibility and Load are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPasteFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.pUploadOnTree = new branerexPanel(this.components);
            this.btnCancelar = new System.Windows.Forms.Label();
            this.pbUploadingView = new System.Windows.Forms.ProgressBar();
            this.pProgressOnTree = new branerexPanel(this.components);
            this.lblUploadingProcentView = new branerexLabel();
            this.lblUploadFileBroswer = new branerexLabel();
            this.lblUploadingView = new branerexLabel();
            this.tlView = new branerexTreeList();
            this.nrCrt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLink = new System.Windows.Forms.DataGridViewLinkColumn();
            this.edResults = new System.Windows.Forms.TextBox();
            this.paneltoolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
            this.scFilter.Panel1.SuspendLayout();
            this.scFilter.Panel2.SuspendLayout();
            this.scFilter.SuspendLayout();
            this.tcView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).BeginInit();
            this.dtColumnsView.Columns.AddRange(new DataColumn[] { new DataColumn("FieldName"), new DataColumn("ColumnName"), new DataColumn("Width"), new DataColumn("Order"), new DataColumn("Align"), new DataColumn("DataType") });
            this.dtFiltersView.Columns.AddRange(new DataColumn[] { new DataColumn("FieldName"), new DataColumn("ColumnName"), new DataColumn("Description"), new DataColumn("FilterType"), new DataColumn("DataType"), new DataColumn("FieldCaption", typeof(string), "FieldName") });
            this.panelAntet.SuspendLayout();
            this.cmMenu.SuspendLayout();
            this.pUploadOnTree.SuspendLayout();
            this.pProgressOnTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlView)).BeginInit();
            this.SuspendLayout();
            // 
            // scFilter
            // 
            this.scFilter.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48092), Resources.IntResolver.Resolve(48096));
            // 
            // tcView
            // 
            this.tcView.SelectedIndexChanged += new System.EventHandler(this.tcView_SelectedIndexChanged);
            // 
            // panelAntet
            // 
            this.panelAntet.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48100), Resources.IntResolver.Resolve(48104));
            this.panelAntet.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48108), Resources.IntResolver.Resolve(48112));
            // 
            // cmMenu
            // 
            this.cmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.mnuCut,
            this.mnuPaste,
            this.mnuPasteFiles,
            this.mnuModify,
            this.mnuDelete,
            this.mnuOpenFolder});
            this.cmMenu.Name = Resources.StringResolver.Resolve(12645);
            this.cmMenu.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48148), Resources.IntResolver.Resolve(48152));
            this.cmMenu.Opened += new System.EventHandler(this.cmMenu_Opened);
            this.cmMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmMenu_ItemClicked);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = Resources.StringResolver.Resolve(12690);
            this.mnuCopy.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48156), Resources.IntResolver.Resolve(48160));
            this.mnuCopy.Text = Resources.StringResolver.Resolve(12703);
            // 
            // mnuCut
            // 
            this.mnuCut.Name = Resources.StringResolver.Resolve(12712);
            this.mnuCut.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48164), Resources.IntResolver.Resolve(48168));
            this.mnuCut.Text = Resources.StringResolver.Resolve(12723);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = Resources.StringResolver.Resolve(12730);
            this.mnuPaste.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48172), Resources.IntResolver.Resolve(48176));
            this.mnuPaste.Text = Resources.StringResolver.Resolve(12745);
            // 
            // mnuPasteFiles
            // 
            this.mnuPasteFiles.Name = Resources.StringResolver.Resolve(12756);
            this.mnuPasteFiles.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48180), Resources.IntResolver.Resolve(48184));
            this.mnuPasteFiles.Text = Resources.StringResolver.Resolve(12781);
            this.mnuPasteFiles.Click += new System.EventHandler(this.mnuPasteFiles_Click);
            // 
            // mnuModify
            // 
            this.mnuModify.Name = Resources.StringResolver.Resolve(12804);
            this.mnuModify.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48188), Resources.IntResolver.Resolve(48192));
            this.mnuModify.Text = Resources.StringResolver.Resolve(12825);
            this.mnuModify.Visible = Resources.IntResolver.Resolve(48196) != 0;
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = Resources.StringResolver.Resolve(12842);
            this.mnuDelete.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48200), Resources.IntResolver.Resolve(48204));
            this.mnuDelete.Text = Resources.StringResolver.Resolve(3335);
            this.mnuDelete.Visible = Resources.IntResolver.Resolve(48208) != 0;
            // 
            // mnuOpenFolder
            // 
            this.mnuOpenFolder.Name = Resources.StringResolver.Resolve(13587);
            this.mnuOpenFolder.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48212), Resources.IntResolver.Resolve(48216));
            this.mnuOpenFolder.Text = Resources.StringResolver.Resolve(13612);
            this.mnuOpenFolder.Click += new System.EventHandler(this.mnuOpenFolder_Click);
            // 
            // pUploadOnTree
            // 
            this.pUploadOnTree.Anchor = ((System.Windows.Forms.AnchorStyles)(Resources.IntResolver.Resolve(48220)));
            this.pUploadOnTree.BackColor = System.Drawing.Color.DarkGray;
            this.pUploadOnTree.Controls.Add(this.btnCancelar);
            this.pUploadOnTree.Controls.Add(this.pbUploadingView);
            this.pUploadOnTree.Controls.Add(this.pProgressOnTree);
            this.pUploadOnTree.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48224), Resources.IntResolver.Resolve(48228));
            this.pUploadOnTree.Name = Resources.StringResolver.Resolve(13727);
            this.pUploadOnTree.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48232), Resources.IntResolver.Resolve(48236));
            this.pUploadOnTree.TabIndex = Resources.IntResolver.Resolve(48240);
            this.pUploadOnTree.Visible = Resources.IntResolver.Resolve(48244) != 0;
            this.pUploadOnTree.VisibleChanged += new System.EventHandler(this.pUploadOnTree_VisibleChanged);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelar.Font = new System.Drawing.Font(Resources.StringResolver.Resolve(22), Resources.IntResolver.ResolveSingle(48248), ((System.Drawing.FontStyle)(Resources.IntResolver.Resolve(48252))), ((System.Drawing.GraphicsUnit)(Resources.IntResolver.Resolve(48256))), ((byte)(Resources.IntResolver.Resolve(48260))));
            this.btnCancelar.ForeColor = System.Drawing.Color.Firebrick;
            this.btnCancelar.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48264), Resources.IntResolver.Resolve(48268));
            this.btnCancelar.Name = Resources.StringResolver.Resolve(13754);
            this.btnCancelar.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48272), Resources.IntResolver.Resolve(48276));
            this.btnCancelar.TabIndex = Resources.IntResolver.Resolve(48280);
            this.btnCancelar.Text = Resources.StringResolver.Resolve(4188);
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pbUploadingView
            // 
            this.pbUploadingView.Anchor = ((System.Windows.Forms.AnchorStyles)(Resources.IntResolver.Resolve(48284)));
            this.pbUploadingView.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48288), Resources.IntResolver.Resolve(48292));
            this.pbUploadingView.Name = Resources.StringResolver.Resolve(13785);
            this.pbUploadingView.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48296), Resources.IntResolver.Resolve(48300));
            this.pbUploadingView.TabIndex = Resources.IntResolver.Resolve(48304);
            // 
            // pProgressOnTree
            // 
            this.pProgressOnTree.Anchor = ((System.Windows.Forms.AnchorStyles)(Resources.IntResolver.Resolve(48308)));
            this.pProgressOnTree.BackColor = System.Drawing.Color.LightGray;
            this.pProgressOnTree.Controls.Add(this.lblUploadingProcentView);
            this.pProgressOnTree.Controls.Add(this.lblUploadFileBroswer);
            this.pProgressOnTree.Controls.Add(this.lblUploadingView);
            this.pProgressOnTree.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48312), Resources.IntResolver.Resolve(48316));
            this.pProgressOnTree.Name = Resources.StringResolver.Resolve(13816);
            this.pProgressOnTree.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48320), Resources.IntResolver.Resolve(48324));
            this.pProgressOnTree.TabIndex = Resources.IntResolver.Resolve(48328);
            // 
            // lblUploadingProcentView
            // 
            this.lblUploadingProcentView.Anchor = ((System.Windows.Forms.AnchorStyles)(Resources.IntResolver.Resolve(48332)));
            this.lblUploadingProcentView.Font = new System.Drawing.Font(Resources.StringResolver.Resolve(22), Resources.IntResolver.ResolveSingle(48336), ((System.Drawing.FontStyle)(Resources.IntResolver.Resolve(48340))), ((System.Drawing.GraphicsUnit)(Resources.IntResolver.Resolve(48344))), ((byte)(Resources.IntResolver.Resolve(48348))));
            this.lblUploadingProcentView.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblUploadingProcentView.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48352), Resources.IntResolver.Resolve(48356));
            this.lblUploadingProcentView.Name = Resources.StringResolver.Resolve(13843);
            this.lblUploadingProcentView.BranerexIntl = Resources.IntResolver.Resolve(48360);
            this.lblUploadingProcentView.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48364), Resources.IntResolver.Resolve(48368));
            this.lblUploadingProcentView.TabIndex = Resources.IntResolver.Resolve(48372);
            // 
            // lblUploadFileBroswer
            // 
            this.lblUploadFileBroswer.Anchor = ((System.Windows.Forms.AnchorStyles)(Resources.IntResolver.Resolve(48376)));
            this.lblUploadFileBroswer.Font = new System.Drawing.Font(Resources.StringResolver.Resolve(22), Resources.IntResolver.ResolveSingle(48380), ((System.Drawing.FontStyle)(Resources.IntResolver.Resolve(48384))), ((System.Drawing.GraphicsUnit)(Resources.IntResolver.Resolve(48388))), ((byte)(Resources.IntResolver.Resolve(48392))));
            this.lblUploadFileBroswer.ForeColor = System.Drawing.Color.FromArgb(Resources.IntResolver.Resolve(48396), Resources.IntResolver.Resolve(48400), Resources.IntResolver.Resolve(48404));
            this.lblUploadFileBroswer.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48408), Resources.IntResolver.Resolve(48412));
            this.lblUploadFileBroswer.Name = Resources.StringResolver.Resolve(13890);
            this.lblUploadFileBroswer.BranerexIntl = Resources.IntResolver.Resolve(48416);
            this.lblUploadFileBroswer.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48420), Resources.IntResolver.Resolve(48424));
            this.lblUploadFileBroswer.TabIndex = Resources.IntResolver.Resolve(48428);
            this.lblUploadFileBroswer.Text = Resources.StringResolver.Resolve(7083);
            this.lblUploadFileBroswer.TextAlign = ((System.Drawing.ContentAlignment)(Resources.IntResolver.Resolve(48432)));
            // 
            // lblUploadingView
            // 
            this.lblUploadingView.Anchor = ((System.Windows.Forms.AnchorStyles)(Resources.IntResolver.Resolve(48436)));
            this.lblUploadingView.Font = new System.Drawing.Font(Resources.StringResolver.Resolve(22), Resources.IntResolver.ResolveSingle(48440), ((System.Drawing.FontStyle)(Resources.IntResolver.Resolve(48444))), ((System.Drawing.GraphicsUnit)(Resources.IntResolver.Resolve(48448))), ((byte)(Resources.IntResolver.Resolve(48452))));
            this.lblUploadingView.ForeColor = System.Drawing.Color.DarkRed;
            this.lblUploadingView.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48456), Resources.IntResolver.Resolve(48460));
            this.lblUploadingView.Name = Resources.StringResolver.Resolve(13931);
            this.lblUploadingView.BranerexIntl = Resources.IntResolver.Resolve(48464);
            this.lblUploadingView.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48468), Resources.IntResolver.Resolve(48472));
            this.lblUploadingView.TabIndex = Resources.IntResolver.Resolve(48476);
            this.lblUploadingView.Text = Resources.StringResolver.Resolve(13964);
            // 
            // scFiles.Panel1
            // 
            this.scFiles.Panel1.Controls.Add(this.pUploadOnTree);
            this.scFiles.Panel1.Controls.Add(this.tlView);
            // 
            // tlView
            // 
            this.tlView.Admin = Resources.IntResolver.Resolve(48480) != 0;
            this.tlView.AllowDrop = Resources.IntResolver.Resolve(48484) != 0;
            this.tlView.BackColor = System.Drawing.Color.FromArgb(Resources.IntResolver.Resolve(48488), Resources.IntResolver.Resolve(48492), Resources.IntResolver.Resolve(48496));
            this.tlView.ColumnsOptions.HeaderHeight = Resources.IntResolver.Resolve(48500);
            this.tlView.ColumnsOptions.LeftMargin = Resources.IntResolver.Resolve(48504);
            this.tlView.ContextMenuStrip = this.cmMenu;
            this.tlView.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tlView.Dock = ((System.Windows.Forms.DockStyle)(Resources.IntResolver.Resolve(48508)));
            this.tlView.Font = new System.Drawing.Font(Resources.StringResolver.Resolve(22), Resources.IntResolver.ResolveSingle(48512), ((System.Drawing.FontStyle)(Resources.IntResolver.Resolve(48516))), ((System.Drawing.GraphicsUnit)(Resources.IntResolver.Resolve(48520))), ((byte)(Resources.IntResolver.Resolve(48524))));
            this.tlView.ForeColor = System.Drawing.Color.Gray;
            this.tlView.Images = null;
            this.tlView.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48528), Resources.IntResolver.Resolve(48532));
            this.tlView.Margin = new System.Windows.Forms.Padding(Resources.IntResolver.Resolve(48536));
            this.tlView.Name = Resources.StringResolver.Resolve(12859);
            this.tlView.BranerexChildFieldID = "";
            this.tlView.BranerexChildTableName = "";
            this.tlView.BranerexFieldDisplay = null;
            this.tlView.BranerexFieldDisplayIntl = null;
            this.tlView.BranerexFieldID = null;
            this.tlView.BranerexFieldKey = "";
            this.tlView.BranerexParentID = null;
            this.tlView.BranerexServerTableName = "";
            this.tlView.BranerexValueKey = "";
            this.tlView.RowOptions.HeaderWidth = Resources.IntResolver.Resolve(48540);
            this.tlView.RowOptions.ItemHeight = Resources.IntResolver.Resolve(48544);
            this.tlView.RowOptions.ShowHeader = Resources.IntResolver.Resolve(48548) != 0;
            this.tlView.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48552), Resources.IntResolver.Resolve(48556));
            this.tlView.TabIndex = Resources.IntResolver.Resolve(48560);
            this.tlView.Table = null;
            // 
            // nrCrt
            // 
            this.nrCrt.HeaderText = Resources.StringResolver.Resolve(12872);
            this.nrCrt.Name = Resources.StringResolver.Resolve(12872);
            this.nrCrt.Visible = Resources.IntResolver.Resolve(48564) != 0;
            // 
            // colLink
            // 
            this.colLink.HeaderText = Resources.StringResolver.Resolve(12885);
            ((System.Windows.Forms.DataGridViewLinkCell)this.colLink.CellTemplate).LinkBehavior = ((System.Windows.Forms.LinkBehavior)(Resources.IntResolver.Resolve(48568)));
            this.colLink.Name = Resources.StringResolver.Resolve(12898);
            this.colLink.Width = Resources.IntResolver.Resolve(48572);
            // 
            // edResults
            // 
            this.edResults.BackColor = System.Drawing.Color.White;
            this.edResults.Dock = ((System.Windows.Forms.DockStyle)(Resources.IntResolver.Resolve(48576)));
            this.edResults.Location = new System.Drawing.Point(Resources.IntResolver.Resolve(48580), Resources.IntResolver.Resolve(48584));
            this.edResults.Multiline = Resources.IntResolver.Resolve(48588) != 0;
            this.edResults.Name = Resources.StringResolver.Resolve(12913);
            this.edResults.Size = new System.Drawing.Size(Resources.IntResolver.Resolve(48592), Resources.IntResolver.Resolve(48596));
            this.edResults.TabIndex = Resources.IntResolver.Resolve(48600);
            // 
            // ViewTreeListFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(Resources.IntResolver.ResolveSingle(48604), Resources.IntResolver.ResolveSingle(48608));
            this.AutoScaleMode = ((System.Windows.Forms.AutoScaleMode)(Resources.IntResolver.Resolve(48612)));
            this.ClientSize = new System.Drawing.Size(Resources.IntResolver.Resolve(48616), Resources.IntResolver.Resolve(48620));
            this.Name = Resources.StringResolver.Resolve(182);
            this.Text = Resources.StringResolver.Resolve(12932);
            this.Load += new System.EventHandler(this.ViewTreeListFiles_Load);
            this.Controls.SetChildIndex(this.paneltoolbar, Resources.IntResolver.Resolve(48624));
            this.Controls.SetChildIndex(this.panelAntet, Resources.IntResolver.Resolve(48628));
            this.paneltoolbar.ResumeLayout(Resources.IntResolver.Resolve(48632) != 0);
            this.paneltoolbar.PerformLayout();
            this.scFilter.Panel1.ResumeLayout(Resources.IntResolver.Resolve(48636) != 0);
            this.scFilter.Panel2.ResumeLayout(Resources.IntResolver.Resolve(48640) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
            this.scFilter.ResumeLayout(Resources.IntResolver.Resolve(48644) != 0);
            this.tcView.ResumeLayout(Resources.IntResolver.Resolve(48648) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).EndInit();
            this.panelAntet.ResumeLayout(Resources.IntResolver.Resolve(48652) != 0);
            this.panelAntet.PerformLayout();
            this.cmMenu.ResumeLayout(Resources.IntResolver.Resolve(48656) != 0);
            this.pUploadOnTree.ResumeLayout(Resources.IntResolver.Resolve(48660) != 0);
            this.pProgressOnTree.ResumeLayout(Resources.IntResolver.Resolve(48664) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.tlView)).EndInit();
            this.ResumeLayout(Resources.IntResolver.Resolve(48668) != 0);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCut;
        private System.Windows.Forms.ToolStripMenuItem mnuPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuModify;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuPasteFiles;
        /// <summary>
        /// Upload overlay. Its VisibleChanged handler locks and unlocks the tree, toolbar and
        /// filter panel, so showing or hiding it also disables or enables those controls.
        /// </summary>
        public branerexPanel pUploadOnTree;
        private branerexPanel pProgressOnTree;
        public branerexLabel lblUploadFileBroswer;
        public branerexLabel lblUploadingView;
        /// <summary>
        /// The tree list from which every handler above reads keys, focus and selection.
        /// </summary>
        public branerexTreeList tlView;
        public System.Windows.Forms.TextBox edResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn nrCrt;
        public System.Windows.Forms.DataGridViewLinkColumn colLink;
        public System.Windows.Forms.ProgressBar pbUploadingView;
        public branerexLabel lblUploadingProcentView;
        private System.Windows.Forms.Label btnCancelar;
        private ToolStripMenuItem mnuOpenFolder;
        #endregion
        
    }
}
