/*
 * Searches a TreeView for a node whose Tag equals a given object, using MatchTag as the walker's
 * visitor.
 */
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
            // C# can't reference an instance method in the base call, so the visitor is set here.
            Visitor = new TreeNodeWalker.NodeVisitor(MatchTag);
        }

        private TreeNode MatchTag(TreeNode node, ref bool doContinue)
        {
            // A null search tag matches no node.
            if (node.Tag != null && searchTag != null)
            {
                if (node.Tag.Equals(searchTag)) return node;
            }

            doContinue = true;
            return null;
        }
    }
}
