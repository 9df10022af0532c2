using System;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class ViewTree
    {
        /// <summary>
        /// Called when the server has taken an insert of the view (a pasted copy): shows the new node, as RefreshViewTree does for the editor.
        /// </summary>
        public override void insertlocal(DataRow rowInsert)
        {
            if (string.IsNullOrEmpty(Intf.newID))
                return;
            RefreshViewTree(rowInsert, this);
        }

        /// <summary>
        /// Called when the server has taken a delete of the view: removes the deleted row and its node.
        /// </summary>
        public override void deletelocal()
        {
            if (Intf.deleteIDs.Count == 0)
                return;
            foreach (DataRow row in view.BranerexTableList.Select(view.BranerexFieldKey + "='" + Intf.deleteIDs[0] + "'"))
                view.BranerexTableList.Rows.Remove(row);
            foreach (TreeNode node in tvView.Nodes.Find(Intf.deleteIDs[0], true))
                node.Remove();
            Intf.deleteIDs.Clear();
        }
    }
}
