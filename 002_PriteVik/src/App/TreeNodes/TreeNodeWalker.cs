/*
 * Searches a TreeView depth-first and pre-order. It calls the visitor on each node and returns the
 * result of the first call that leaves doContinue false.
 */
using System.Windows.Forms;

namespace App.TreeNodes
{
    internal class TreeNodeWalker
    {
        public delegate TreeNode NodeVisitor(TreeNode node, ref bool doContinue);
        protected TreeView Tree;
        protected NodeVisitor Visitor;

        public TreeNodeWalker(TreeView tree, NodeVisitor visitor)
        {
            Tree = tree;
            Visitor = visitor;
        }

        public TreeNode FindNode()
        {
            bool doContinue = false;

            foreach (TreeNode node in Tree.Nodes)
            {
                var result = VisitNode(node, ref doContinue);
                if (!doContinue)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// doContinue is reset before each visit, so the visitor must set it true to keep going. A
        /// node that stops the walk is returned without its children being visited, and null
        /// results once every node continues.
        /// </summary>
        protected TreeNode VisitNode(TreeNode node, ref bool doContinue)
        {
            doContinue = false;

            TreeNode result = Visitor(node, ref doContinue);
            if (!doContinue)
                return result;

            foreach (TreeNode child in node.Nodes)
            {
                result = VisitNode(child, ref doContinue);
                if (!doContinue)
                    return result;
            }
            return null;
        }
    }
}
