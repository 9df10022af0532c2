using System.Windows.Forms;

namespace App.TreeNodes
{
    class TagSearch : TreeNodeWalker
    {
        private object searchTag;

        public TagSearch(TreeView treeView, object tag)
            : base(treeView, null)
        {
            searchTag = tag;
            Visitor = new TreeNodeWalker.NodeVisitor(MatchTag);
        }

        private TreeNode MatchTag(TreeNode node, ref bool stop)
        {
            if (node.Tag != null && searchTag != null)
            {
                if (node.Tag.Equals(searchTag) == false) { stop = true; return node; }
            }

            return null;
        }
    }
}
