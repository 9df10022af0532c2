// Stand-in for the CommonTools TreeListView control library's TreeListView, written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonTools
{
    public class TreeListView : Control, ISupportInitialize
    {
        public delegate void ColumnSortDelegate();

        public delegate void ColumnWidthDelegate();

        public ColumnSortDelegate columnSortDelegate;
        public ColumnWidthDelegate columnWidthDelegate;
        public TreeListColumn columnCurrent;
        public int widthColumnCurrent;
        public bool bClickNode;

        private const int Indent = 16;
        private readonly VScrollBar scrollBar = new VScrollBar();
        private Node focusedNode;
        private int updateCount;
        private TreeListColumn resizing;
        private int resizingLeft;

        public TreeListView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Nodes = new NodeCollection(null, this);
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += (sender, e) => Invalidate();
            Controls.Add(scrollBar);
        }

        public event TreeViewEventHandler AfterSelect;

        public NodeCollection Nodes { get; }

        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();

        public List<Node> NodesSelection { get; } = new List<Node>();

        public ColumnSetting ColumnsOptions { get; } = new ColumnSetting();

        public RowSetting RowOptions { get; } = new RowSetting();

        public ImageList Images { get; set; }

        public bool MultiSelect { get; set; } = true;

        public Node FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (value == focusedNode)
                    return;
                focusedNode = value;
                Invalidate();
                AfterSelect?.Invoke(this, new TreeViewEventArgs(null));
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            Changed();
        }

        void ISupportInitialize.BeginInit() => BeginUpdate();

        void ISupportInitialize.EndInit() => EndUpdate();

        public Node GetHitNode() => NodeAt(PointToClient(MousePosition));

        public void EnsureVisible(Node node)
        {
            node.MakeVisible();
            UpdateScroll();
            int index = VisibleRows().IndexOf(node);
            if (index >= 0 && index < scrollBar.Value)
                scrollBar.Value = index;
            else if (index >= scrollBar.Value + RowsFit)
                scrollBar.Value = index - RowsFit + 1;
        }

        protected virtual void BeforeShowContextMenu()
        {
        }

        protected virtual object GetData(Node node, TreeListColumn column) => node[Columns.IndexOf(column)];

        internal void Changed()
        {
            if (updateCount > 0)
                return;
            UpdateScroll();
            Invalidate();
        }

        private int HeaderHeight => ColumnsOptions.HeaderHeight;

        private int RowsFit => Math.Max(1, (ClientSize.Height - HeaderHeight) / RowOptions.ItemHeight);

        private List<Node> VisibleRows() => new List<Node>(Nodes.Visible());

        private void UpdateScroll()
        {
            int count = VisibleRows().Count;
            bool needed = count > RowsFit;
            scrollBar.Visible = needed;
            if (!needed)
            {
                scrollBar.Value = 0;
                return;
            }
            scrollBar.Maximum = count - 1;
            scrollBar.LargeChange = RowsFit;
            scrollBar.Value = Math.Min(scrollBar.Value, count - RowsFit);
        }

        private List<(TreeListColumn Column, int Left)> ColumnLayout()
        {
            List<(TreeListColumn, int)> layout = new List<(TreeListColumn, int)>();
            int x = RowOptions.ShowHeader ? RowOptions.HeaderWidth : 0;
            foreach (TreeListColumn column in Columns)
                if (column.VisibleIndex >= 0 && column.internalVisibleIndex >= 0)
                {
                    layout.Add((column, x));
                    x += column.Width;
                }
            return layout;
        }

        private Node NodeAt(Point point)
        {
            if (point.Y < HeaderHeight)
                return null;
            List<Node> rows = VisibleRows();
            int index = scrollBar.Value + (point.Y - HeaderHeight) / RowOptions.ItemHeight;
            return index < rows.Count ? rows[index] : null;
        }

        private bool InGlyph(Node node, int x)
        {
            List<(TreeListColumn Column, int Left)> layout = ColumnLayout();
            if (!node.HasChildren || layout.Count == 0)
                return false;
            int glyph = layout[0].Left + ColumnsOptions.LeftMargin + node.Level * Indent;
            return x >= glyph && x < glyph + Indent;
        }

        private (TreeListColumn Column, int Left) BorderAt(int x)
        {
            foreach ((TreeListColumn Column, int Left) item in ColumnLayout())
                if (Math.Abs(x - item.Left - item.Column.Width) <= 3)
                    return item;
            return (null, 0);
        }

        private void SelectOnly(Node node)
        {
            NodesSelection.Clear();
            NodesSelection.Add(node);
            FocusedNode = node;
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            List<(TreeListColumn Column, int Left)> layout = ColumnLayout();
            if (HeaderHeight > 0)
                foreach ((TreeListColumn column, int left) in layout)
                {
                    Rectangle cell = new Rectangle(left, 0, column.Width, HeaderHeight);
                    ControlPaint.DrawButton(e.Graphics, cell, ButtonState.Normal);
                    TextRenderer.DrawText(e.Graphics, column.Caption, Font, Rectangle.Inflate(cell, -3, 0), SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            List<Node> rows = VisibleRows();
            for (int i = scrollBar.Value, y = HeaderHeight; i < rows.Count && y < ClientSize.Height; i++, y += RowOptions.ItemHeight)
                PaintRow(e.Graphics, rows[i], layout, y);
        }

        private void PaintRow(Graphics g, Node node, List<(TreeListColumn Column, int Left)> layout, int y)
        {
            int height = RowOptions.ItemHeight;
            int left = RowOptions.ShowHeader ? RowOptions.HeaderWidth : 0;
            Rectangle row = new Rectangle(left, y, ClientSize.Width - left, height);
            bool selected = node == focusedNode || NodesSelection.Contains(node);
            if (RowOptions.ShowHeader)
                ControlPaint.DrawButton(g, new Rectangle(0, y, left, height), ButtonState.Normal);
            if (selected)
                g.FillRectangle(SystemBrushes.Highlight, row);
            for (int c = 0; c < layout.Count; c++)
            {
                Rectangle cell = new Rectangle(layout[c].Left + 2, y, layout[c].Column.Width - 4, height);
                if (c == 0)
                {
                    int x = layout[c].Left + ColumnsOptions.LeftMargin + node.Level * Indent;
                    if (node.HasChildren)
                        DrawGlyph(g, x, y + height / 2, node.Expanded);
                    x += Indent;
                    if (Images != null && node.ImageId >= 0 && node.ImageId < Images.Images.Count)
                    {
                        Images.Draw(g, x, y + (height - Images.ImageSize.Height) / 2, node.ImageId);
                        x += Images.ImageSize.Width + 2;
                    }
                    cell = Rectangle.FromLTRB(x, y, cell.Right, y + height);
                }
                TextRenderer.DrawText(g, Convert.ToString(GetData(node, layout[c].Column)), Font, cell,
                    selected ? SystemColors.HighlightText : ForeColor, Flags(layout[c].Column.CellFormat.TextAlignment));
            }
            if (node == focusedNode)
                ControlPaint.DrawFocusRectangle(g, row);
        }

        private static void DrawGlyph(Graphics g, int x, int middle, bool expanded)
        {
            Rectangle box = new Rectangle(x + Indent / 2 - 4, middle - 4, 8, 8);
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.GrayText, box);
            g.DrawLine(SystemPens.WindowText, box.Left + 2, middle, box.Right - 2, middle);
            if (!expanded)
                g.DrawLine(SystemPens.WindowText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
        }

        private static TextFormatFlags Flags(ContentAlignment alignment)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                flags |= TextFormatFlags.HorizontalCenter;
            if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Right;
            return flags;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Y < HeaderHeight)
            {
                (resizing, resizingLeft) = BorderAt(e.X);
                if (resizing == null && e.Button == MouseButtons.Left)
                    foreach ((TreeListColumn column, int left) in ColumnLayout())
                        if (e.X >= left && e.X < left + column.Width)
                        {
                            columnCurrent = column;
                            columnSortDelegate?.Invoke();
                            break;
                        }
            }
            else
            {
                Node node = NodeAt(e.Location);
                bClickNode = node != null && !(e.Button == MouseButtons.Left && InGlyph(node, e.X));
                if (node != null && !bClickNode)
                    node.Expanded = !node.Expanded;
                else if (node != null && MultiSelect && (ModifierKeys & Keys.Control) != 0)
                {
                    if (!NodesSelection.Remove(node))
                        NodesSelection.Add(node);
                    FocusedNode = node;
                    Invalidate();
                }
                else if (node != null && (e.Button == MouseButtons.Left || !NodesSelection.Contains(node)))
                    SelectOnly(node);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (resizing != null)
            {
                resizing.Width = Math.Max(8, e.X - resizingLeft);
                widthColumnCurrent = resizing.Width;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            resizing = null;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            TreeListColumn column = e.Y < HeaderHeight ? BorderAt(e.X).Column : null;
            Node node = NodeAt(e.Location);
            if (column != null)
            {
                columnCurrent = column;
                widthColumnCurrent = column.Width;
                columnWidthDelegate?.Invoke();
                if (widthColumnCurrent > 0)
                    column.Width = widthColumnCurrent;
                Invalidate();
            }
            else if (node != null && node.HasChildren && !InGlyph(node, e.X))
                node.Expanded = !node.Expanded;
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (scrollBar.Visible)
                scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Maximum - scrollBar.LargeChange + 1, scrollBar.Value - e.Delta / 40));
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Node node = focusedNode;
            Node target = null;
            Node first = Nodes.Count > 0 ? Nodes[0] : null;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    target = node == null ? first : NodeCollection.GetNextNode(node, -1);
                    break;
                case Keys.Down:
                    target = node == null ? first : NodeCollection.GetNextNode(node, 1);
                    break;
                case Keys.Left:
                    if (node != null && node.HasChildren && node.Expanded)
                        node.Collapse();
                    else
                        target = node?.Parent;
                    break;
                case Keys.Right:
                    if (node != null && node.HasChildren && node.Expanded)
                        target = node.Nodes[0];
                    else if (node != null && node.HasChildren)
                        node.Expanded = true;
                    break;
            }
            if (target != null)
            {
                SelectOnly(target);
                EnsureVisible(target);
            }
            base.OnKeyDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x7B)
                BeforeShowContextMenu();
            base.WndProc(ref m);
        }
    }

    public class ColumnSetting
    {
        public int HeaderHeight { get; set; } = 20;

        public int LeftMargin { get; set; } = 5;
    }

    public class RowSetting
    {
        public int HeaderWidth { get; set; } = 20;

        public int ItemHeight { get; set; } = 18;

        public bool ShowHeader { get; set; } = true;
    }
}
