// Stand-in for the CommonTools TreeListView library's Node, NodeCollection and TreeListColumn, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace CommonTools
{
    public class Node
    {
        private object[] data;
        private bool expanded;

        public Node(object[] data)
        {
            this.data = data;
            Nodes = new NodeCollection(this, null);
        }

        public NodeCollection Nodes { get; }

        public NodeCollection Owner { get; internal set; }

        public Node Parent => Owner?.OwnerNode;

        public int NodeIndex => Owner == null ? -1 : Owner.IndexOf(this);

        public Node PrevSibling => NodeIndex > 0 ? Owner[NodeIndex - 1] : null;

        public Node NextSibling => Owner != null && NodeIndex < Owner.Count - 1 ? Owner[NodeIndex + 1] : null;

        public bool HasChildren => Nodes.Count > 0;

        public int ImageId { get; set; } = -1;

        public object Tag { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; Owner?.View?.Changed(); }
        }

        public int VisibleNodeCount
        {
            get
            {
                int count = 1;
                if (expanded)
                    foreach (Node child in Nodes)
                        count += child.VisibleNodeCount;
                return count;
            }
        }

        public object this[int index]
        {
            get { return index >= 0 && index < data.Length ? data[index] : null; }
            set
            {
                if (index >= data.Length)
                    Array.Resize(ref data, index + 1);
                data[index] = value;
                Owner?.View?.Invalidate();
            }
        }

        public object this[string fieldname]
        {
            get { return this[ColumnIndex(fieldname)]; }
            set { this[ColumnIndex(fieldname)] = value; }
        }

        private int ColumnIndex(string name)
        {
            List<TreeListColumn> columns = Owner?.View?.Columns;
            if (columns == null || name == null)
                return -1;
            int index = columns.FindIndex(c => string.Equals(c.Fieldname, name, StringComparison.OrdinalIgnoreCase));
            return index >= 0 ? index : columns.FindIndex(c => string.Equals(c.Caption?.Trim(), name, StringComparison.OrdinalIgnoreCase));
        }

        public bool IsVisible()
        {
            for (Node p = Parent; p != null; p = p.Parent)
                if (!p.Expanded)
                    return false;
            return true;
        }

        public void MakeVisible()
        {
            for (Node p = Parent; p != null; p = p.Parent)
                p.Expanded = true;
        }

        public void Collapse()
        {
            Expanded = false;
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (Node child in Nodes)
                child.ExpandAll();
        }

        public void Remove()
        {
            Owner?.Remove(this);
        }

        internal int Level => Parent == null ? 0 : Parent.Level + 1;
    }

    public class NodeCollection : IEnumerable<Node>
    {
        private readonly List<Node> nodes = new List<Node>();
        private readonly TreeListView view;

        internal NodeCollection(Node ownerNode, TreeListView view)
        {
            OwnerNode = ownerNode;
            this.view = view;
        }

        internal Node OwnerNode { get; }

        internal TreeListView View => view ?? OwnerNode?.Owner?.View;

        public int Count => nodes.Count;

        public Node this[int index] => nodes[index];

        public int IndexOf(Node node) => nodes.IndexOf(node);

        public Node Add(Node node)
        {
            nodes.Add(node);
            node.Owner = this;
            View?.Changed();
            return node;
        }

        public void Remove(Node node)
        {
            if (nodes.Remove(node))
                node.Owner = null;
            View?.Changed();
        }

        public void Clear()
        {
            foreach (Node node in nodes)
                node.Owner = null;
            nodes.Clear();
            View?.Changed();
        }

        public IEnumerator<Node> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();

        internal IEnumerable<Node> Visible()
        {
            foreach (Node node in nodes)
            {
                yield return node;
                if (node.Expanded)
                    foreach (Node child in node.Nodes.Visible())
                        yield return child;
            }
        }

        public static Node GetNextNode(Node startingNode, int searchOffset)
        {
            NodeCollection root = startingNode?.Owner;
            if (root == null)
                return null;
            while (root.OwnerNode?.Owner != null)
                root = root.OwnerNode.Owner;
            List<Node> rows = new List<Node>(root.Visible());
            int index = rows.IndexOf(startingNode);
            if (index < 0)
                return null;
            index += searchOffset;
            return index >= 0 && index < rows.Count ? rows[index] : null;
        }
    }

    public class TreeListColumn
    {
        private string branerexFieldName;

        public TreeListColumn(string fieldname)
        {
            Fieldname = fieldname;
            Caption = fieldname;
        }

        public string Fieldname { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; } = 50;

        public int VisibleIndex { get; set; }

        public int internalVisibleIndex;

        public TextFormatting CellFormat { get; } = new TextFormatting();

        public string BranerexFieldName
        {
            get { return branerexFieldName ?? Fieldname; }
            set { branerexFieldName = value; }
        }

        public int BranerexIntl { get; set; }
    }

    public class TextFormatting
    {
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
    }
}
