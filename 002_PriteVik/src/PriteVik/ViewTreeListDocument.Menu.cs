using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class ViewTreeListDocument
    {
        /// <summary>Column of the full path of an uploaded file (FilePath, as in ViewTreeListFiles).</summary>
        public string BranerexFieldFullName = "FilePath";

        /// <summary>
        /// The items of the context menu act on the selected nodes; the paste items need a node copied or cut before,
        /// pasting files needs files in the clipboard.
        /// </summary>
        private void OnTreeMenuOpened(object sender, EventArgs e)
        {
            // A null selection list counts as no selection, which disables Cut, Copy, Rename,
            // Delete and Open folder.
            bool selected = tlView.NodesSelection != null && tlView.NodesSelection.Count > 0;
            menuCut.Enabled = menuCopy.Enabled = menuRename.Enabled = menuDelete.Enabled = menuOpenFolder.Enabled = selected;
            // Paste needs both the copied node and its row. Either one alone leaves both paste
            // items disabled.
            menuPaste.Enabled = menuPasteRoot.Enabled = selected && nodeCopy != null && rowCopy != null;
            // Paste files ignores the tree selection and depends only on the clipboard holding a
            // file drop list.
            menuPasteFiles.Enabled = Clipboard.ContainsFileDropList();
        }

        /// <summary>
        /// Open folder: shows in the file manager the folder the selected file was uploaded from (the folder itself for a folder).
        /// </summary>
        private void OnOpenFolderClick(object sender, EventArgs e)
        {
            if (tlView.FocusedNode == null || tlView.FocusedNode[tlView.BranerexFieldKey] == null)
                return;
            // The key is quoted in the Select filter, so it is matched as a string literal.
            DataRow[] rows = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, tlView.FocusedNode[tlView.BranerexFieldKey]));
            // Views whose table has no BranerexFieldFullName column do nothing here.
            if (rows.Length == 0 || !view.BranerexTableList.Columns.Contains(BranerexFieldFullName))
                return;
            string path = Convert.ToString(rows[0][BranerexFieldFullName]);
            if (string.IsNullOrEmpty(path))
                return;
            // A path that is itself a folder opens as it is, and a file opens its parent folder.
            // For example, C:\docs\a.pdf opens C:\docs.
            string folder = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
            // The folder is checked again so that a path removed since the upload opens nothing,
            // because Process.Start throws for a folder that does not exist.
            if (Directory.Exists(folder))
                Process.Start(folder);
        }
    }
}
