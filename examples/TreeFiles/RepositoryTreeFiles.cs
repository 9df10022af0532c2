// Example module: the repository's files in the framework's ViewTreeFiles.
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
            if (abort)
                return;
            DataRow row = BranerexTableList.NewRow();
            row[BranerexFieldKey] = Intf.PutFileDocCode;
            row[BranerexParentID] = tvView.SelectedNode != null ? tvView.SelectedNode.Name : null;
            row[BranerexFieldDisplay] = Path.GetFileName(Intf.PutFilePath);
            row[BranerexTypeFieldName] = NodeType.ChildNode;
            branerexInsert(row, BranerexServerTableName, BranerexFieldKey, Intf.PutFileDocCode, false);
        }
    }
}
