/*
 * Binds a tree list of table rows to load, click, double-click and selection handling, and keeps
 * the current record key in step with the host interface. OnLoad subscribes the tree events and
 * hands the tree the sort and column-width callbacks. The click and selection handlers copy the
 * focused node's key into tlView.BranerexValueKey, Base.indexView and the interface's current
 * primary key. SelectRowAndUpdateButtons then finds that key's table row and sets the add and
 * delete buttons from its access value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommonTools;

namespace PriteVik
{
    public partial class ViewTreeListDocument : View
    {
        /// <summary>
        /// Searches depth-first, returning the first node at any depth whose ID field equals the
        /// key as a string. It returns null when no node matches.
        /// </summary>
        public Node FindNode(Node parent, object valueKey)
        {
            Node found = null;
            // The key must be non-null, because ToString is called on it before any comparison.
            valueKey = valueKey.ToString();
            foreach (Node node in parent.Nodes)
                if (Utils.StringEquals(node[tlView.BranerexFieldID], valueKey))
                    return node;
                else if (node.Nodes.Count > 0)
                {
                    found = FindNode(node, valueKey);
                    if (found != null)
                        return found;
                }
            return null;
        }

        public override void LookupInView()
        {
            base.LookupInView();
            // An empty filter yields no rows. Otherwise the table is filtered with strFilters, not
            // with the string GetFiltersView returns.
            DataRow[] found = string.IsNullOrEmpty(GetFiltersView(FIELD_FILTERS_ALL)) ? new DataRow[0] : view.BranerexTableList.Select(strFilters);
            if (found.Length > 0)
                SelectNode(FindNode(found[0][tlView.BranerexFieldID]));
        }

        protected void ColumnSort()
        {
            // Rebinds the tree with the current column's field name as the sort field, so clicking
            // a column header re-sorts by rebuilding the data source.
            TreeListDataSource(tlView, BranerexTableList, string.Empty, this.singleEntity, tlView.columnCurrent.BranerexFieldName);
        }

        protected void WidthColumn()
        {
            // Width is the longest text in the current column times 7 pixels. For example, a
            // longest value of 12 characters gives 84.
            int max = 0;
            foreach (Node root in tlView.Nodes)
                if (root.Nodes.Count > 0)
                {
                    if(WidthColumnRecursiv(root)> max)
                        max= WidthColumnRecursiv(root);
                }
                else if(root[tlView.columnCurrent.Caption.Trim()].ToString().Length>max)
                    max= root[tlView.columnCurrent.Caption.Trim()].ToString().Length;
            tlView.widthColumnCurrent= max*7;
        }

        protected int WidthColumnRecursiv(Node _node)
        {
            int max = 0;
            int childMax = 0;
            foreach (Node root in _node.Nodes)
            {
                // Hidden nodes and nodes without a parent add nothing to the maximum.
                if ((!root.IsVisible()) || root.Parent==null)
                    continue;

                if (root.Nodes.Count > 0)
                {
                    childMax = WidthColumnRecursiv(root);
                    if (childMax > max)
                        max = childMax;
                }
                else if (root[tlView.columnCurrent.Caption.Trim()].ToString().Length > max)
                    max = root[tlView.columnCurrent.Caption.Trim()].ToString().Length;
                
            }
            return max;
        }

        protected override void OnLoad(EventArgs e)
        {
            // In the designer no handlers are wired, so design-time rendering raises no tree
            // events.
            if (this.DesignMode)
                return;

            tlView.AfterSelect += new TreeViewEventHandler(OnTreeAfterSelect);
            tlView.MouseClick += new MouseEventHandler(OnTreeMouseClick);
            tlView.MouseDoubleClick += new MouseEventHandler(OnTreeMouseDoubleClick);
            tlView.DragDrop += new DragEventHandler(OnTreeDragDrop);
            tlView.DragEnter += new DragEventHandler(OnTreeDragEnter);
            tlView.KeyUp += new KeyEventHandler(OnTreeKeyUp);
            // These delegates let the tree list call back into this view for sorting and width.
            tlView.columnSortDelegate = new TreeListView.ColumnSortDelegate(ColumnSort);
            tlView.columnWidthDelegate = new TreeListView.ColumnWidthDelegate(WidthColumn);
            base.OnLoad(e);

            btnAdd.Visible = false;

            // A single-entity view hides the child-add button. Otherwise both captions are wrapped
            // in angle brackets, so "Folder" shows as "<Folder>".
            if (this.singleEntity)
            {
                btnAddfile.Visible = false;
            }
            else
            {
                btnAddfolder.Text = "<" + this.BranerexAddParentCaption + ">";
                btnAddfile.Text = "<" + this.BranerexAddChildCaption + ">";
            }
        }

        void OnTreeMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The editor opens only for a clicked leaf node that has an ID, and only while nothing
            // is loading, no aliases are pending and activity is not blocked.
            if (!tlView.bClickNode)
                return;
            if (tlView.FocusedNode == null || tlView.FocusedNode.Nodes.Count>0 || tlView.FocusedNode[tlView.BranerexFieldID] == null)
                return;

            if (this.Intf.pLoading.Visible || this.Intf.aliases.Count > 0 || bBlockActivity == true)
                return;

            if (tlView.FocusedNode != null)
            {
                Base.indexView = tlView.FocusedNode.NodeIndex;
                tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldID].ToString();
                // The key is registered under both the local and the server table names.
                this.Intf.SetCurrentPK(view.BranerexTableList.TableName, tlView.BranerexValueKey);
                this.Intf.SetCurrentPK(view.BranerexServerTableName, tlView.BranerexValueKey);
            }
            view.BranerexEditorType = EditorType.Modify;
            this.Intf.RunDocumentView(view);
        }

        void OnTreeMouseClick(object sender, MouseEventArgs e)
        {
            if (!tlView.bClickNode)
                return;
            if (tlView.FocusedNode == null || tlView.FocusedNode[tlView.BranerexFieldID] == null)
                return;

            Base.indexView = tlView.FocusedNode.NodeIndex;
            tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldID].ToString();
            this.Intf.SetCurrentPK(view.BranerexTableList.TableName, tlView.BranerexValueKey);
            this.Intf.SetCurrentPK(view.BranerexServerTableName, tlView.BranerexValueKey);
            
            SelectRowAndUpdateButtons(tlView.BranerexValueKey);
        }

        private void SelectRowAndUpdateButtons(string xKey)
        {
            DataRow[] foundRows;
            // Single quotes are doubled for DataTable.Select, so the key a'b becomes 'a''b'. A
            // null key becomes empty.
            foundRows = view.BranerexTableList.Select(string.Format("{0} = '{1}'", view.BranerexFieldKey, (xKey ?? string.Empty).Replace("'", "''")));
            // Unless exactly one row matches and the table has an access column, the buttons keep
            // their current state.
            if (foundRows == null || foundRows.Length != 1)
                return;

            if (!view.BranerexTableList.Columns.Contains(Field.Access))
                return;

            // Adding is allowed unless the access is Read. Deleting needs FullAccess.
            btnAddfolder.Enabled = btnAddfile.Enabled = !Utils.StringEquals(foundRows[0][Field.Access], Access.Read);
            btnDelete.Enabled = Utils.StringEquals(foundRows[0][Field.Access], Access.FullAccess);
        }

        void OnTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tlView.FocusedNode != null)
            {
                Base.indexView = tlView.FocusedNode.NodeIndex;
                // Selection reads the key field, whereas the click handlers read the ID field.
                tlView.BranerexValueKey = tlView.FocusedNode[tlView.BranerexFieldKey].ToString();
                this.Intf.SetCurrentPK(view.BranerexServerTableName, tlView.FocusedNode[tlView.BranerexFieldKey].ToString());
                this.ID=tlView.FocusedNode[tlView.BranerexFieldKey].ToString();

                SelectRowAndUpdateButtons(tlView.BranerexValueKey);
            }
            // When the event carries a node, its Name and Index overwrite the values just taken
            // from the focused node.
            if (e.Node != null)
            {
                Base.indexView = e.Node.Index;
                tlView.BranerexValueKey = e.Node.Name;
                this.Intf.SetCurrentPK(view.BranerexServerTableName, e.Node.Name);
                this.ID = e.Node.Name;
                SelectRowAndUpdateButtons(tlView.BranerexValueKey);
            }
            // The click handler never reads its arguments, so nulls are accepted. It runs last
            // and, when bClickNode is set, replaces the key with the focused node's ID field.
            OnTreeMouseClick(null, null);
        }
    }
}
