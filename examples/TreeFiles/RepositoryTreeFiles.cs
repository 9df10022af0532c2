// Example module: the repository's files in the framework's ViewTreeFiles.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using PriteVik;

namespace Examples
{
    /// <summary>A file uploaded into the tree (branerexUpload) becomes a node under the selected folder, kept by the server.</summary>
    [ViewClass]
    public class RepositoryTreeFiles : ViewTreeFiles
    {
        public RepositoryTreeFiles()
        {
        }

        public RepositoryTreeFiles(bool bView)
            : base(bView)
        {
        }

        public override void BranerexAfterUpload(bool abort, List<string> cmds)
        {
            base.BranerexAfterUpload(abort, cmds);
            if (abort || Intf.abortUpload)
                return;
            string id = Intf.PutFileDocCode;
            DataRow row = BranerexTableList.NewRow();
            row[BranerexFieldKey] = Intf.newID = id;
            row[BranerexParentID] = tvView.SelectedNode != null ? tvView.SelectedNode.Name : null;
            row[BranerexFieldDisplay] = Path.GetFileName(Intf.PutFilePath);
            row[BranerexTypeFieldName] = NodeType.ChildNode;
            row["FilePath"] = Intf.PutFilePath;
            row["size"] = decimal.Round(new FileInfo(Intf.PutFilePath).Length / 1048576m, 2);
            row["DateUploaded"] = DateTime.Now;
            branerexInsert(row, BranerexServerTableName, BranerexFieldKey, id, false);
            RefreshViewTreeFiles(row, this);
        }
    }
}
