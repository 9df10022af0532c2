using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace PriteVik
{
    public partial class ViewTreeListFiles
    {
        /// <summary>
        /// The items of the context menu act on one selected node; Paste needs a node copied or cut before.
        /// </summary>
        private void cmMenu_Opened(object sender, EventArgs e)
        {
            // Unlike the document view, these items need exactly one selected node.
            bool single = tlView.NodesSelection != null && tlView.NodesSelection.Count == 1;
            mnuCopy.Enabled = mnuCut.Enabled = mnuModify.Enabled = mnuDelete.Enabled = mnuOpenFolder.Enabled = single;
            // This checks only the copied node. cmMenu_ItemClicked also needs the copied row
            // before it pastes.
            mnuPaste.Enabled = single && _nodeCopy != null;
        }

        /// <summary>
        /// Open folder: shows in the file manager the folder the selected file was uploaded from (the folder itself for a folder).
        /// </summary>
        private void mnuOpenFolder_Click(object sender, EventArgs e)
        {
            if (tlView.FocusedNode == null || tlView.FocusedNode[tlView.BranerexFieldKey] == null)
                return;
            DataRow[] rows = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, tlView.FocusedNode[tlView.BranerexFieldKey]));
            // Views whose table lacks this path column do nothing.
            if (rows.Length == 0 || !view.BranerexTableList.Columns.Contains(Resources.StringResolver.Resolve(7132)))
                return;
            string path = Convert.ToString(rows[0][Resources.StringResolver.Resolve(7132)]);
            if (string.IsNullOrEmpty(path))
                return;
            // A folder path opens as it is, and a file path opens its parent folder.
            string folder = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
            // Checked again so that a path gone since the upload opens nothing, because
            // Process.Start throws for a missing folder.
            if (Directory.Exists(folder))
                Process.Start(folder);
        }
    }
}
