/*
 * Partial of the Base form that registers filter and lookup definitions, opens child windows and
 * re-enables controls after they close, handles keyboard shortcuts, and turns self-referencing
 * DataTables into tree nodes. Filter and column methods only append rows or keyed entries to
 * tables on view or lookup. ShowChildDialog hooks the child's FormClosed event to
 * OnChildFormClosed, which calls ForceReleaseOfControls and re-activates the child's view.
 * BuildTreeNodes walks the rows whose parent column equals an id and recurses into each row that
 * HasVisibleChildren reports as a parent, producing nested TreeNode arrays. AddTreeListNode builds
 * one tree-list node per row for whichever view or lookup is present.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;

using CommonTools;

namespace PriteVik
{
    /// <summary>
    /// Classe principal para aplicações pertencentes a plataforma BRANEREX.
    /// </summary>
    public partial class Base : Form
    {
        /// <summary>
        /// Método que cria um novo filtro para um lookup de foreign key do view para o filtro.
        /// </summary>
        public void FiltersViewCombo(DataColumn column, string columnIntl, string tableName, string columnID, string columnDisplay, object defaultValue = null)
        {
            // Adds a filter row holding the column name, the caption, two empty text slots and
            // FilterType.Normal; the caption columnIntl is also the key of the combo source and of
            // any default entry, so the three are linked only by caption.
            view.dtFiltersView.Rows.Add(new object[] { column.ColumnName, columnIntl, "", string.Empty, FilterType.Normal });

            // The combo source is kept as a table-plus-clause string: tableName "Item", columnID
            // "ID" and columnDisplay "Name" give "Item WHERE Active='T' ORDER BY ID ASC, Name", so
            // the table must have an Active column.
            view.cbFiltersView.Add(columnIntl, tableName + " WHERE Active='T' ORDER BY " + columnID + " ASC, " + columnDisplay);

            // atribui um valor padrão para o search filter
            if (!string.IsNullOrEmpty(Convert.ToString(defaultValue)))
            {
                // Convert.ToString returns an empty string for null, so a null or empty default
                // adds nothing; otherwise the default is stored under the caption with the column
                // name and Normal type.
                view.cbFiltersParametersView.Add(columnIntl,
                new object[] { column.ColumnName, defaultValue, string.Empty, FilterType.Normal });
            }
        }

        /// <summary>
        /// Método que cria um novo filtro em livre abertura para o view com filtros de tipo combo.
        /// </summary>
        public void FiltersViewCombo(string columnName, string columnIntl, string[] values, object defaultValue = null) { FiltersViewCombo(new DataColumn(columnName), columnIntl, values, defaultValue); }
        /// <summary>
        /// Adds the same filter row as the table-backed overload, but the combo choices come from
        /// the fixed values array, keyed by caption, instead of a query.
        /// </summary>
        public void FiltersViewCombo(DataColumn column, string columnIntl, string[] values, object defaultValue = null)
        {
            view.dtFiltersView.Rows.Add(new object[] { column.ColumnName, columnIntl, "", string.Empty, FilterType.Normal });
            view.cbFiltersViewValues.Add(columnIntl, values);

            // atribui um valor padrão para o search filter
            if (!string.IsNullOrEmpty(Convert.ToString(defaultValue)))
            {
                view.cbFiltersParametersView.Add(columnIntl,
                new object[] { column.ColumnName, defaultValue, string.Empty, FilterType.Normal });
            }
        }

        /// <summary>
        /// Método que adiciona uma nova coluna no grid de campos do lookup.
        /// </summary>
        public void ColumnsLookup(string columnName, string columnIntl, int width = 100, string typeColumn = "default") { ColumnsLookup(new DataColumn(columnName), columnIntl, width, typeColumn); }
        public void ColumnsLookup(DataColumn column, string columnIntl, int width = 100, string typeColumn = "default")
        {
            // Stores the DataColumn object itself, where the filter methods store only its name;
            // the fourth value is the display order, one more than the rows already present, so
            // columns added in sequence get 1, 2, 3.
            lookup.dtColumnsLookup.Rows.Add(new object[] { column, columnIntl, width, (lookup.dtColumnsLookup.Rows.Count + 1), typeColumn });
        }

        /// <summary>
        /// Método que cria um novo filtro para o lookup.
        /// </summary>
        public void FiltersLookup(string columnName, string columnIntl, string description = "", short typeFilter = 0, string typeColumn = "default") { FiltersLookup(new DataColumn(columnName), columnIntl, description, typeFilter, typeColumn); }
        public void FiltersLookup(DataColumn column, string columnIntl, string description = "", short typeFilter = 0, string typeColumn = "default")
        {
            string data = string.Empty;
            // Min and Max filters get a caption suffix so a pair on one column can be told apart:
            // "Date" with FilterType.Min becomes "Date - " followed by TypeFilterMin; other types
            // keep the caption unchanged.
            if (typeFilter == FilterType.Min) { data = " - " + TypeFilterMin; }
            if (typeFilter == FilterType.Max) { data = " - " + TypeFilterMax; }
            lookup.dtFiltersLookup.Rows.Add(new object[] { column.ColumnName, columnIntl + data, description, typeFilter, typeColumn });
        }

        /// <summary>
        /// Método executado ao fechar a janela atual.
        /// </summary>
        #region private void DisposeForm(object sender, DialogResultArgs e)
        private void DisposeForm(object sender, DialogResultArgs e)
        {
            ((Form)sender).Dispose();
        }
        #endregion

        #region public void ShowChildDialog(Base frm, EventHandler<DialogResultArgs> DialogReturnedValue)
        /// <summary>
        /// Opens frm with Show, so the call returns at once, while flagging it through
        /// bModalWindow; the closed handler and the stored childForm let this form restore its
        /// controls when the child goes away.
        /// </summary>
        public void ShowChildDialog(Base frm, EventHandler<DialogResultArgs> DialogReturnedValue)
        {
            frm.MaximizeBox = true;
            frm.FormClosed += new FormClosedEventHandler(OnChildFormClosed);
            this.childForm = frm;
            // Passes the caller's result callback to AddDialogResultHandler before the child is
            // shown.
            AddDialogResultHandler(DialogReturnedValue);

            frm.bModalWindow = true;
            frm.Show();
        }

        /// <summary>
        /// Removing with a new delegate works because delegates with the same target and method
        /// compare equal, so the handler does not stay attached to a closed form.
        /// </summary>
        private void OnChildFormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= new FormClosedEventHandler(OnChildFormClosed);

            // Any failure while re-enabling controls is ignored so the view still gets restored;
            // the 15 ms pause runs only when ForceReleaseOfControls succeeds.
            try { ForceReleaseOfControls(); Thread.Sleep(15); }
            catch (Exception) { }

            // Only a closed child that has a view gets that view enabled, activated and brought to
            // the front; bUpdateGridDetails is cleared first.
            if (((Base)sender).view != null)
            {
                bUpdateGridDetails = false;
                ((Base)sender).view.Enabled = true;
                ((Base)sender).view.BaseActivate();
                ((Base)sender).view.BringToFront();
            }
        }
        #endregion

        #region public void ForceReleaseOfControls()

        /// <summary>
        /// Re-enables controls after a child window: without tab-page mode, every control on the
        /// active interface's selected tab except view; in tab-page mode, every MDI child of Intf
        /// except view.
        /// </summary>
        public void ForceReleaseOfControls()
        {
            this.Intf.mnHorizontal.Enabled = true;
            if (Intf == null || Intf.bTabPage == false)
            {
                for (int i = 0; i < ActiveInterface.tcIntf.SelectedTab.Controls.Count; i++)
                {
                    if (ActiveInterface.tcIntf.SelectedTab.Controls[i].Equals(view) == false)
                        ActiveInterface.tcIntf.SelectedTab.Controls[i].Enabled = true;
                }
            }
            else for (int i = 0; i < Intf.MdiChildren.Length; i++)
                {
                    if (this.Intf.MdiChildren[i].Equals(view) == false)
                        this.Intf.MdiChildren[i].Enabled = true;
                }

            // bExit is reset only after every control has been enabled.
            bExit = false;
        }
        #endregion

        #region protected override bool ProcessCmdKey(ref Message msg, Keys keyData)

        /// <summary>
        /// Processa a chave de comando, desativa os controles de loading e download e processa comandos pré-formatados para todos os formulários.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Any exception in shortcut handling falls through to the base implementation, so a
            // failing shortcut still leaves normal key processing in place.
            try
            {
                /**
                 * Checa se a tecla foi pressionado e se foi precisonada uma tecla de controle (Control, Shift ou Alt).
                 * Este algoritmo define os shortcuts básicos do Windows, tais como CTRL+Z, CTRL+C, etc...
                 */
                if (msg.Msg == 0x100 || msg.Msg == 0x104)
                {
                    // 0x100 and 0x104 are WM_KEYDOWN and WM_SYSKEYDOWN, so only key presses,
                    // including Alt combinations, reach this switch; keyData includes modifiers,
                    // so Ctrl+Shift+Z does not match Ctrl+Z.
                    switch ((int)keyData)
                    {
                        // CTRL+Z: Abre o documento.
                        case (int)(Keys.Control | Keys.Z):
                            Thread.Sleep(15);
                            // Sets the document address and file identifier on Intf, then
                            // ViewDocument is called with that identifier; returning true marks
                            // the key as handled so the focused control never receives it.
                            Intf.document = "http://document.example/php/index.php";
                            Intf.fileName = "0000260147lai0yrrmqqy9glze";
                            Intf.ViewDocument(Intf.fileName);
                            return true;

                        // F1: Help
                        case (int)Keys.F1:
                            Thread.Sleep(15);

                            Intf.document = "http://document.example/php/index.php";
                            // F1 follows the same steps as Ctrl+Z with its own file identifier.
                            Intf.fileName = "0000260182gzwzuehnkba2mtkvu";
                            Intf.ViewDocument(Intf.fileName);
                            return true;

                        // CTRL+X: Cancel the upload / download
                        case (int)(Keys.Control | Keys.X):
                            Thread.Sleep(15);
                            // Ctrl+X stops both the upload and the download on the active
                            // interface and is consumed, so text boxes never see it as cut.
                            ActiveInterface.StopUpload();
                            ActiveInterface.StopDownload();
                            return true;
                    }
                }

                /**
                 * Forma Base e redefinição dos eventos do teclado antes de propagar a tecla pressionada.
                 * Este algoritmo define os novos eventos personalizados o BRANEREX e de TODOS os formulários que utilizam a priteVik.dll.
                 */
                if (msg.WParam.ToInt32() == (int)Keys.Escape)
                {
                    // For key messages WParam is the virtual-key code; Escape first cancels a
                    // visible loading panel by clearing aliases, the first-data flag and the wait
                    // cursor, refreshing coGetData if set and dropping that reference.
                    if (branerexIntf.pLoading.Visible)
                    {
                        Intf.aliases.Clear();
                        bFirstBranerexData = false;
                        Cursor.Current = Cursors.Default;
                        Intf.pLoading.Visible = false;
                        if (coGetData != null) coGetData.Refresh();
                        coGetData = null;
                    }

                    // A visible downloading panel is hidden the same way, without touching aliases
                    // or coGetData.
                    if (branerexIntf.pDownloading.Visible)
                    {
                        bFirstBranerexData = false;
                        Cursor.Current = Cursors.Default;
                        Intf.pDownloading.Visible = false;
                    }

                    // An Intf form, or a form with FillWindow false, passes Escape on to the base
                    // class; any other form closes itself and reports the key handled.
                    if (this is Intf || FillWindow == false) return base.ProcessCmdKey(ref msg, keyData);
                    Close();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion

        /// <summary>
        /// Empty virtual hook; derived forms may override it for application closing.
        /// </summary>
        public virtual void BranerexApplicationClosing() { }

        public virtual void ResetPutFile()
        {
            // Chained assignment sets all three put-file fields on Intf to empty in one statement.
            this.Intf.PutFileCommands = this.Intf.PutFilePath = this.Intf.PutFileDocCode = string.Empty;
        }

        #region public void TreeViewDataSource(branerexTreeView treeView, DataTable dt)

        public void TreeViewDataSource(branerexTreeView treeView, DataTable dt)
        {
            // These overloads supply an empty filter and singleEntity false when not given, all
            // ending in the four-argument TreeViewDataSource.
            TreeViewDataSource(treeView, dt, string.Empty, false);
        }
        public void TreeViewDataSource(branerexTreeView treeView, DataTable dt, bool singleEntity)
        {
            TreeViewDataSource(treeView, dt, string.Empty, singleEntity);
        }
        public void TreeViewDataSource(branerexTreeView treeView, DataTable dt, string filter)
        {
            TreeViewDataSource(treeView, dt, filter, false);
        }
        #endregion
        #region public void AddNewNodeXView(branerexTreeView treeView, DataRow row, bool singleEntity)
        public void AddNewNodeXView(branerexTreeView treeView, DataRow row, bool singleEntity)
        {
            // Control.Invoke runs AddTreeViewNode on the thread that owns treeView's handle and
            // waits for it to finish.
            treeView.Invoke(new AddNodeDelegate(AddTreeViewNode), new object[] { treeView, row, singleEntity });
        }
        #endregion

        #region private TreeNode[] BuildTreeNodes(branerexTreeView treeView, string keyColumn, string parentColumn, string id, DataTable dt, bool singleEntity)
        private TreeNode[] BuildTreeNodes(branerexTreeView treeView, string keyColumn, string parentColumn, string id, DataTable dt, bool singleEntity)
        {
            return BuildTreeNodes(string.Empty, treeView, keyColumn, parentColumn, id, dt, singleEntity);
        }
        private TreeNode[] BuildTreeNodes(string filter, branerexTreeView treeView, string keyColumn, string parentColumn, string id, DataTable dt, bool singleEntity)
        {
            // Sized for the case where every row is a child of id; matches are stored from index 0
            // and compacted below.
            TreeNode[] tn = new TreeNode[dt.Rows.Count];
            TreeNode subTn = null;
            DataRow row = null;
            int i = 0, imageIndex = 0;

            for (int s = 0; s < dt.Rows.Count; s++)
            {
                row = dt.Rows[s];
                // Rows whose parent column differs from id, and deleted rows, are skipped.
                if (!Utils.StringEquals(row[parentColumn], id)) { continue; }
                if (row.RowState == DataRowState.Deleted) continue;
                if (!singleEntity)
                {
                    // The type column picks the parent or child icon and NodeInactiv may change it
                    // through ref; in single-entity mode imageIndex stays 0 for every node.
                    imageIndex = Convert.ToInt32(row[treeView.BranerexTypeFieldName]) == NodeType.ParentNode ? NodeType.ParentNode : NodeType.ChildNode;
                    NodeInactiv(treeView, row, ref imageIndex);
                }

                if ((Convert.ToString(row[parentColumn]).ToLower() != id.ToLower())) continue;
                // A row without visible children becomes a leaf node; otherwise the row's key
                // becomes the new id and the method recurses, so recursion depth follows hierarchy
                // depth.
                if (!HasVisibleChildren(treeView, Convert.ToString(row[keyColumn]), dt))
                {
                    subTn = new TreeNode();
                    subTn.Text = Convert.ToString(row[treeView.BranerexFieldDisplay]);
                    subTn.Name = Convert.ToString(row[keyColumn]);
                    subTn.ImageIndex = imageIndex;
                    subTn.SelectedImageIndex = imageIndex;
                    tn[i] = subTn;
                    i++;
                    continue;
                }

                // Example: rows A (parent ""), B (parent A) and C (parent "") with id "" give A
                // holding the array [B] built by the recursive call, C as a leaf, i = 2, and
                // result [A, C].
                subTn = new TreeNode(row[treeView.BranerexFieldDisplay].ToString(), BuildTreeNodes(filter, treeView, keyColumn, parentColumn, row[keyColumn].ToString(), dt, singleEntity));
                subTn.Name = Convert.ToString(row[keyColumn]);
                subTn.ImageIndex = imageIndex;
                subTn.SelectedImageIndex = imageIndex;
                tn[i] = subTn;
                i++;
            }
            // When no row matches, null is returned rather than an empty array.
            if (i > 0)
            {
                TreeNode[] final = new TreeNode[i];
                int p = 0;
                // Nodes were stored consecutively, so this copies the first i entries into an
                // array of exactly i.
                for (int s = 0; s < tn.Length; s++)
                {
                    if (tn[s] != null)
                    {
                        final[p] = tn[s];
                        p++;
                    }
                }
                return final;
            }
            else return null;
        }
        #endregion
        #region private bool HasVisibleChildren(branerexTreeView treeView, string parentId, DataTable dt)
        /// <summary>
        /// A child counts only if it is not deleted and has non-empty display text; its parent is
        /// read from the tree's BranerexParentID column and compared case-insensitively.
        /// </summary>
        private bool HasVisibleChildren(branerexTreeView treeView, string parentId, DataTable dt)
        {
            bool found = false;
            DataRow row = null;
            for (int s = 0; s < dt.Rows.Count; s++)
            {
                row = dt.Rows[s];
                if (row.RowState == DataRowState.Deleted) continue;
                if (string.IsNullOrEmpty(Convert.ToString(row[treeView.BranerexFieldDisplay]))) continue;
                if (row[treeView.BranerexParentID].ToString().ToLower() == parentId.ToLower())
                    found = true;
            }
            return found;
        }
        #endregion

        #region public void TreeListDataSource(branerexTreeList treeList, DataTable dt)

        public void TreeListDataSource(branerexTreeList treeList, DataTable dt)
        {
            // These overloads supply an empty filter, singleEntity false and the list's
            // TypeFieldName as the type column.
            TreeListDataSource(treeList, dt, string.Empty, false, treeList.TypeFieldName);
        }
        public void TreeListDataSource(branerexTreeList treeList, DataTable dt, bool singleEntity)
        {
            TreeListDataSource(treeList, dt, string.Empty, singleEntity, treeList.TypeFieldName);
        }
        public void TreeListDataSource(branerexTreeList treeList, DataTable dt, string filter)
        {
            TreeListDataSource(treeList, dt, filter, false, treeList.TypeFieldName);
        }
        #endregion
        #region private CommonTools.Node BuildTreeListNodes(branerexTreeList treeList, string keyColumn, string parentColumn, string id, DataTable dt, bool singleEntity, string typeColumn)
        private CommonTools.Node BuildTreeListNodes(branerexTreeList treeList, string keyColumn, string parentColumn, string id, DataTable dt, bool singleEntity, string typeColumn)
        {
            // Forwards to BuildNodeTree with an empty filter.
            return BuildNodeTree(string.Empty, treeList, keyColumn, parentColumn, id, dt, singleEntity, typeColumn);
        }
        private void AddTreeListNode(branerexTreeList treeList, System.Data.DataRow row, bool singleEntity)
        {
            CommonTools.Node x = null;
            int imageIndex = 0;

            if (!singleEntity)
            {
                // Icon choice follows the same rule as in BuildTreeNodes, so single-entity rows
                // keep icon 0.
                imageIndex = Convert.ToInt32(row[treeList.TypeFieldName]) == NodeType.ParentNode ? NodeType.ParentNode : NodeType.ChildNode;
                NodeInactiv(treeList, row, ref imageIndex);
            }
            if (view != null)
            {
                // The view's own GenerateNodeTreeList builds the node, which is added at the top
                // level of tlView; ViewTreeListDocument and ViewTreeList are tested separately.
                if (view is ViewTreeListDocument)
                {
                    x = ((ViewTreeListDocument)view).GenerateNodeTreeList(treeList, row, imageIndex);
                    ((ViewTreeListDocument)view).tlView.Nodes.Add(x);
                }
                if (view is ViewTreeList)
                {
                    x = ((ViewTreeList)view).GenerateNodeTreeList(treeList, row, imageIndex);
                    ((ViewTreeList)view).tlView.Nodes.Add(x);
                }
            }

            if (lookup != null)
            {
                // When a lookup exists it is cast to LookupTreeList and gets its own node from the
                // same row and icon, so one row can appear in both view and lookup.
                x = ((LookupTreeList)lookup).GenerateNodeTreeList(treeList, row, imageIndex);
                ((LookupTreeList)lookup).tlLookup.Nodes.Add(x);
            }
        }
        #endregion
    }
}
