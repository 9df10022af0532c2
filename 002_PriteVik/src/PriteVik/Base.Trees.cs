using System;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class Base : Form
    {
        /// <summary>
        /// In development mode (BranerexStartDev) the data come from the development server.
        /// </summary>
        public bool bBranerexDev { get { return DevMode; } }

        /// <summary>
        /// Fills the tree with the rows of dt that pass the filter, roots first (empty parent), by the tree's key, parent and display columns.
        /// </summary>
        public void TreeViewDataSource(branerexTreeView treeView, DataTable dt, string filter, bool singleEntity)
        {
            DataTable rows = new DataView(dt, filter, string.Empty, DataViewRowState.CurrentRows).ToTable();
            TreeNode[] nodes = BuildTreeNodes(filter, treeView, treeView.BranerexFieldKey, treeView.BranerexParentID, string.Empty, rows, singleEntity);
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            if (nodes != null)
                treeView.Nodes.AddRange(nodes);
            treeView.EndUpdate();
        }

        /// <summary>
        /// Fills the tree list with the rows of dt that pass the filter, in the order of columnSort: one node per root (empty parent) with its children.
        /// Without singleEntity the image of a node comes from the tree list's type column.
        /// </summary>
        public void TreeListDataSource(branerexTreeList treeList, DataTable dt, string filter, bool singleEntity, string columnSort)
        {
            DataTable rows = new DataView(dt, filter, Convert.ToString(columnSort), DataViewRowState.CurrentRows).ToTable();
            treeList.BeginUpdate();
            treeList.Nodes.Clear();
            foreach (DataRow row in rows.Rows)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(row[treeList.BranerexParentID])))
                    continue;
                treeList.Nodes.Add(BuildNodeTree(string.Empty, treeList, treeList.BranerexFieldKey, treeList.BranerexParentID,
                    Convert.ToString(row[treeList.BranerexFieldKey]), rows, !singleEntity, treeList.TypeFieldName));
            }
            treeList.EndUpdate();
        }
    }
}
