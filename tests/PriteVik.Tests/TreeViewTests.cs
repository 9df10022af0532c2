/*
 * Exercises the four tree views of the example module against a shared App fixture, checking every
 * change twice: against the server's live categories table (Server) and against the data file read
 * back from disk (Stored). Open gives each test a freshly loaded view, first closing a tab already
 * showing that menu, then waiting until the view holds as many rows as the server. UI actions are
 * simulated by setting controls directly or by invoking their non-public event handlers through
 * reflection (Raise, Click). The tests rely on fixed category names and ids in the server data,
 * and they share that data through the fixture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonTools;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>
    /// The tree views of the example module (menu Examples), on the categories table of the server stand-in:
    /// browse, filter, add, edit, delete, and the moves of nodes (cut, copy and paste).
    /// </summary>
    [Collection("App")]
    public class TreeViewTests
    {
        /// <summary>
        /// Menu texts; Open also matches them against tab page texts to find a view that is already
        /// open.
        /// </summary>
        const string Tree = "Categories (tree)", TreeList = "Categories (tree list)", XTreeList = "Categories (XTreeList)", Documents = "Categories (document tree)";
        /// <summary>
        /// One App instance is shared by every test class in the xUnit "App" collection, so these
        /// tests never run in parallel with each other.
        /// </summary>
        readonly App app;

        public TreeViewTests(App app)
        {
            this.app = app;
        }

        /// <summary>Opens the view from the menu, on the rows the server has now.</summary>
        T Open<T>(string menu) where T : View
        {
            // Null when no tab with this text hosts a form yet, so nothing needs closing.
            Form open = app.Ui(() => app.Intf.tcIntf.TabPages.Cast<TabPage>().Where(p => p.Text == menu).SelectMany(p => p.Controls.OfType<Form>()).FirstOrDefault());
            if (open != null)
            {
                app.Ui(() => app.Intf.tcIntf.SelectedTab = (TabPage)open.Parent);
                Rectangle mark = app.Ui(() => app.Intf.tcIntf.GetTabRect(app.Intf.tcIntf.SelectedIndex));
                // Sends a left mouse down to the private tab handler, 10 px in from the right edge
                // and 5 px below the top of the selected tab. For a tab rectangle with Right 200
                // and Top 0, the click lands at (190, 5).
                app.Later(() => typeof(Intf).GetMethod("tcIntf_MouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(app.Intf, new object[] { app.Intf.tcIntf, new MouseEventArgs(MouseButtons.Left, 1, mark.Right - 10, mark.Top + 5, 0) }));
                // The click is followed by a Yes answer and a wait for the old form to be
                // disposed, so reopening always rebuilds the view from current server rows.
                app.Answer(DialogResult.Yes);
                Assert.True(app.WaitFor(() => open.IsDisposed));
            }
            // The cast throws if the menu opens a view of another type than T.
            T view = (T)app.Document(menu);
            // Select("") returns every row, so the view counts as loaded only when its list holds
            // all server rows, including rows earlier tests added or deleted.
            Assert.True(app.WaitFor(() => view.BranerexTableList != null && view.BranerexTableList.Rows.Count == Server("").Length));
            return view;
        }

        DataRow[] Server(string filter)
        {
            // DataTable is not safe to read while another thread writes to it, so the select runs
            // under a lock on the DataSet.
            lock (app.Server.Data)
                return app.Server.Data.Tables["categories"].Select(filter);
        }

        /// <summary>The categories as the server stores them on disk, read again as at its next start.</summary>
        DataRow[] Stored(string filter)
        {
            try
            {
                DataSet data = new DataSet();
                // Sharing ReadWrite and Delete lets this read open the file even while the server
                // holds it open or replaces it.
                using (FileStream file = new FileStream(Path.Combine(app.Dir, "data", "data.xml"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    data.ReadXml(file, XmlReadMode.ReadSchema);
                return data.Tables["categories"].Select(filter);
            }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException)
            {
                // A missing, locked or half-written file yields no rows; callers poll through
                // WaitFor, so the next read tries again.
                return new DataRow[0];
            }
        }

        /// <summary>The names of the children the server stores under a parent (the roots for null).</summary>
        string[] Children(string parent)
        {
            // Roots are rows whose parinte is null or empty. Names are sorted so they compare with
            // the sorted Names of a view regardless of display order.
            return Server(parent == null ? "parinte is null or parinte = ''" : "parinte = '" + parent + "'").Select(r => (string)r["name"]).OrderBy(n => n).ToArray();
        }

        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // Depth-first pre-order flattening. A root A with child B, which has child C, yields
            // A, B, C.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        static IEnumerable<Node> All(NodeCollection nodes)
        {
            return nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        static string[] Names(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray();
        }

        static string[] Names(branerexTreeList list, NodeCollection nodes)
        {
            // Reads the column the list uses for display text, so the result compares with
            // Children.
            return nodes.Select(n => n[list.BranerexFieldDisplayIntl].ToString()).OrderBy(n => n).ToArray();
        }

        static TreeNode Node(ViewTree view, string name)
        {
            // Single throws when the name is missing or appears twice, so a lookup needs the name
            // to be unique in the tree at that moment.
            return All(view.tvView.Nodes).Single(n => n.Text == name);
        }

        static Node Node(branerexTreeList list, string name)
        {
            return All(list.Nodes).Single(n => n[list.BranerexFieldDisplayIntl].ToString() == name);
        }

        static void Raise(Control control, Type type, string method, EventArgs e)
        {
            // Finds non-public instance methods declared on, or protected in, the given type.
            // Passing TreeListView or Control selects which override is called on the control.
            type.GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>A mouse click (or double click) on the row of the node in the tree list.</summary>
        void Click(branerexTreeList list, string name, bool twice = false)
        {
            app.Ui(() =>
            {
                Node node = Node(list, name);
                // MakeVisible expands the ancestors so the node has a row on screen.
                node.MakeVisible();
                List<Node> rows = new List<Node>();
                Action<NodeCollection> visible = null;
                // Builds the rows in display order: each node, then its children only if it is
                // expanded, matching the vertical order of the list.
                visible = nodes => { foreach (Node n in nodes) { rows.Add(n); if (n.Expanded) visible(n.Nodes); } };
                visible(list.Nodes);
                // Targets the row's middle, 2 px below its top edge. With header height 20, item
                // height 18 and row index 3, y = 20 + 3 * 18 + 2 = 76. Clicks is 2 for a double
                // click.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, twice ? 2 : 1, list.Width / 2, list.ColumnsOptions.HeaderHeight + rows.IndexOf(node) * list.RowOptions.ItemHeight + 2, 0);
                Raise(list, typeof(TreeListView), "OnMouseDown", e);
                Raise(list, typeof(TreeListView), "OnMouseUp", e);
                // Down, up, then click or double click, in the order a real mouse produces them.
                Raise(list, typeof(Control), twice ? "OnMouseDoubleClick" : "OnMouseClick", e);
            });
        }

        /// <summary>Types the value in the first filter of the view and sets the filter.</summary>
        void Filter(View view, string value)
        {
            app.Ui(() =>
            {
                // Writes the value cell of the first filter row; the filter only applies when the
                // Set filter button is pressed.
                view.gridFilters.Rows[0].Cells[Utils.FilterColumnValue].Value = value;
                App.Find<ToolStrip>(view, "branerexGridToolStrip1").Items["btnSetFilter"].PerformClick();
            });
        }

        void Press(ToolStrip toolStrip, string button)
        {
            // Goes through app.Later, not app.Ui. Every caller follows it with Edit, app.Answer or
            // a wait, which deal with what the click opens.
            app.Later(() => toolStrip.Items[button].PerformClick());
        }

        /// <summary>The node editor of the example module: types the name, presses Enter in the field when asked, then Save.</summary>
        void Edit(string name, bool enter)
        {
            // The editor is the one opened by the button press or double click just before.
            BaseEntityFiles editor = app.Open<BaseEntityFiles>();
            app.Ui(() =>
            {
                branerexTextBox box = App.Find<branerexTextBox>(editor, "edName");
                // The box gets focus before its text is set and the key is raised.
                box.Focus();
                box.Text = name;
                // Enter is sent as a KeyPress of carriage return.
                if (enter)
                    Raise(box, typeof(Control), "OnKeyPress", new KeyPressEventArgs('\r'));
            });
            // Saves through the first tool strip among the editor's controls that has cmdSave.
            Press(App.All(editor).OfType<ToolStrip>().First(t => t.Items.ContainsKey("cmdSave")), "cmdSave");
            // The editor must close after saving, otherwise the assert fails.
            Assert.True(app.WaitFor(() => editor.IsDisposed));
        }

        [Theory]
        [InlineData(Tree)]
        [InlineData(TreeList)]
        [InlineData(XTreeList)]
        [InlineData(Documents)]
        public void AViewShowsTheTreeOfTheServerRows(string menu)
        {
            View view = Open<View>(menu);
            app.Ui(() =>
            {
                // A plain tree keys each node by Name, the category id; the tree lists read the id
                // from BranerexFieldID.
                if (view is ViewTree)
                {
                    TreeNodeCollection roots = ((ViewTree)view).tvView.Nodes;
                    Assert.Equal(Children(null), Names(roots));
                    // Compares every node's children with the server's children of its id, so the
                    // whole tree is checked level by level.
                    Assert.All(All(roots), n => Assert.Equal(Children(n.Name), Names(n.Nodes)));
                }
                else
                {
                    branerexTreeList list = view is ViewTreeList ? ((ViewTreeList)view).tlView : ((ViewTreeListDocument)view).tlView;
                    Assert.Equal(Children(null), Names(list, list.Nodes));
                    Assert.All(All(list.Nodes), n => Assert.Equal(Children(n[list.BranerexFieldID].ToString()), Names(list, n.Nodes)));
                }
            });
        }

        [Fact]
        public void TheTreeFilterListsTheNodesThatMatch()
        {
            ViewTree view = Open<ViewTree>(Tree);
            Filter(view, "ea");
            // Column 1 of the result grid holds the names. Both sides are sorted, so only
            // membership counts.
            Assert.Equal(Server("name like '%ea%'").Select(r => (string)r["name"]).OrderBy(n => n), app.Ui(() => view.gridResult.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).OrderBy(n => n).ToArray()));
            // The results panel must be shown after filtering.
            Assert.False(app.Ui(() => view.scSearch.Panel2Collapsed));
        }

        [Fact]
        public void ANodeAddedInTheTreeIsStoredUnderItsParentAndSelected()
        {
            ViewTree view = Open<ViewTree>(Tree);
            app.Ui(() => view.tvView.SelectedNode = Node(view, "Bakery"));
            Press(App.Find<ToolStrip>(view, "tsMenu"), "btnAddfolder");
            Edit("Cakes", false);
            // Stored, not Server, so the test passes only once the row is written to the data
            // file; C05 is the id of Bakery, as the tree list filter test also asserts.
            Assert.True(app.WaitFor(() => Stored("name = 'Cakes' and parinte = 'C05'").Length == 1));
            // The new node must become the selected node, under the node that was selected.
            Assert.Equal("Cakes", app.Ui(() => view.tvView.SelectedNode.Text));
            Assert.Equal("Bakery", app.Ui(() => view.tvView.SelectedNode.Parent.Text));
        }

        [Fact]
        public void ANodeRenamedInItsEditorIsSavedOnEnterAndShown()
        {
            ViewTree view = Open<ViewTree>(Tree);
            // Raises the node double click directly on the Tea node, which opens its editor.
            app.Ui(() => Raise(view.tvView, typeof(TreeView), "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(Node(view, "Tea"), MouseButtons.Left, 2, 0, 0)));
            Edit("Green tea", true);
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C10' and name = 'Green tea'").Length == 1));
            // Looked up by Name, the id, because the text has changed.
            Assert.Equal("Green tea", app.Ui(() => All(view.tvView.Nodes).Single(n => n.Name == "C10").Text));
        }

        [Fact]
        public void ANodeDeletedInTheTreeIsGoneFromTheServerAfterTheConfirmation()
        {
            ViewTree view = Open<ViewTree>(Tree);
            app.Ui(() => view.tvView.SelectedNode = Node(view, "Candles"));
            Press(App.Find<ToolStrip>(view, "tsMenu"), "btnDelete");
            // Confirms the delete prompt.
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C13'").Length == 0));
            Assert.True(app.WaitFor(() => !All(view.tvView.Nodes).Any(n => n.Text == "Candles")));
        }

        [Fact]
        public void ANodeCutAndPastedInTheTreeMovesUnderTheNewParent()
        {
            ViewTree view = Open<ViewTree>(Tree);
            app.Ui(() => view.tvView.SelectedNode = Node(view, "Juice"));
            app.ClickContextMenu(view.tvView, "cmCut");
            app.Ui(() => view.tvView.SelectedNode = Node(view, "Fruit"));
            app.ClickContextMenu(view.tvView, "cmPaste");
            // Cut then paste moves the existing row C08, so the same id now has parent C02.
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C08' and parinte = 'C02'").Length == 1));
            Assert.Equal("Fruit", app.Ui(() => Node(view, "Juice").Parent.Text));
        }

        [Fact]
        public void ANodeCopiedAndPastedInTheTreeIsANewRowUnderTheTarget()
        {
            ViewTree view = Open<ViewTree>(Tree);
            app.Ui(() => view.tvView.SelectedNode = Node(view, "Bread"));
            app.ClickContextMenu(view.tvView, "cmCopy");
            app.Ui(() => view.tvView.SelectedNode = Node(view, "Drinks"));
            app.ClickContextMenu(view.tvView, "cmPaste");
            Assert.True(app.WaitFor(() => Stored("name = 'Bread' and parinte = 'C07'").Length == 1));
            // The original Bread row, C06, keeps parent C05, so copy adds a row instead of moving
            // one.
            Assert.Equal("C05", Server("categoryid = 'C06'").Single()["parinte"]);
            Assert.True(app.WaitFor(() => Names(Node(view, "Drinks").Nodes).Contains("Bread")));
        }

        [Theory]
        [InlineData(TreeList)]
        [InlineData(XTreeList)]
        public void TheTreeListFilterSelectsTheNodeThatMatches(string menu)
        {
            ViewTreeList view = Open<ViewTreeList>(menu);
            Filter(view, "Bakery");
            // The filter moves focus to the matching node; the second filter checks that focus
            // follows the new value.
            Assert.Equal("C05", app.Ui(() => view.tlView.FocusedNode[view.tlView.BranerexFieldID]));
            Filter(view, "Drinks");
            Assert.Equal("C07", app.Ui(() => view.tlView.FocusedNode[view.tlView.BranerexFieldID]));
        }

        [Theory]
        [InlineData(TreeList, "Syrup")]
        [InlineData(XTreeList, "Cocoa")]
        public void ACategoryAddedInTheTreeListIsStoredAsAChildOfTheGroupAndSelected(string menu, string name)
        {
            ViewTreeList view = Open<ViewTreeList>(menu);
            Click(view.tlView, "Drinks");
            Press(App.Find<ToolStrip>(view, "tsMenu"), "btnAddfile");
            Edit(name, false);
            // The stored row must also carry the child node type, not just the parent and name.
            Assert.True(app.WaitFor(() => Stored("name = '" + name + "' and parinte = 'C07' and nodetype = " + NodeType.ChildNode).Length == 1));
            // Exactly one node is selected after the add, and it is the new one.
            Assert.Equal(name, app.Ui(() => view.tlView.NodesSelection.Single()[view.tlView.BranerexFieldDisplayIntl]));
            Assert.Equal("C07", app.Ui(() => view.tlView.NodesSelection.Single().Parent[view.tlView.BranerexFieldID]));
        }

        [Fact]
        public void ACategoryRenamedFromTheTreeListIsSavedOnEnterAndShown()
        {
            ViewTreeList view = Open<ViewTreeList>(TreeList);
            // A double click on the row opens the editor in the tree list.
            Click(view.tlView, "Water", true);
            Edit("Mineral water", true);
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C09' and name = 'Mineral water'").Length == 1));
            Assert.Equal("Mineral water", app.Ui(() => All(view.tlView.Nodes).Single(n => (string)n[view.tlView.BranerexFieldID] == "C09")[view.tlView.BranerexFieldDisplayIntl]));
        }

        [Fact]
        public void ACategoryDeletedInTheTreeListIsGoneFromTheServerAndTheList()
        {
            ViewTreeList view = Open<ViewTreeList>(TreeList);
            Click(view.tlView, "Soap");
            Press(App.Find<ToolStrip>(view, "tsMenu"), "btnDelete");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C12'").Length == 0));
            Assert.True(app.WaitFor(() => !All(view.tlView.Nodes).Any(n => (string)n[view.tlView.BranerexFieldID] == "C12")));
        }

        [Fact]
        public void ACategoryCutAndPastedInTheTreeListMovesUnderTheNewGroup()
        {
            ViewTreeList view = Open<ViewTreeList>(TreeList);
            Click(view.tlView, "Pears");
            // Marks Pears with the item named copyChild; the asserts below expect a move, with
            // Pears still unique in the tree.
            app.ClickContextMenu(view.tlView, "copyChild");
            // A filter between marking and pasting changes the focus; the mark must survive it.
            Filter(view, "Bakery");
            Click(view.tlView, "Household");
            app.ClickContextMenu(view.tlView, "pasteChild");
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C04' and parinte = 'C11'").Length == 1));
            Assert.Equal("C11", app.Ui(() => Node(view.tlView, "Pears").Parent[view.tlView.BranerexFieldID]));
        }

        [Fact]
        public void ACategoryCopiedAndPastedInTheTreeListIsANewRowUnderTheGroup()
        {
            ViewTreeList view = Open<ViewTreeList>(TreeList);
            Click(view.tlView, "Apples");
            // pasteOnelevel on Apples followed by pasteChild on Household is expected to add a new
            // Apples row under C11, while C03 stays under C02.
            app.ClickContextMenu(view.tlView, "pasteOnelevel");
            Click(view.tlView, "Household");
            app.ClickContextMenu(view.tlView, "pasteChild");
            Assert.True(app.WaitFor(() => Stored("name = 'Apples' and parinte = 'C11'").Length == 1));
            Assert.Equal("C02", Server("categoryid = 'C03'").Single()["parinte"]);
            Assert.True(app.WaitFor(() => Names(view.tlView, Node(view.tlView, "Household").Nodes).Contains("Apples")));
        }

        [Fact]
        public void TheDocumentTreeFilterSelectsTheNodeThatMatches()
        {
            ViewTreeListDocument view = Open<ViewTreeListDocument>(Documents);
            Filter(view, "Household");
            Assert.Equal("C11", app.Ui(() => view.tlView.FocusedNode[view.tlView.BranerexFieldID]));
            // The view's value key follows the filtered node as well.
            Assert.Equal("C11", app.Ui(() => view.tlView.BranerexValueKey));
        }

        [Fact]
        public void ACategoryAddedInTheDocumentTreeIsStoredUnderTheGroupAndShown()
        {
            ViewTreeListDocument view = Open<ViewTreeListDocument>(Documents);
            Click(view.tlView, "Household");
            // Adding a file needs a group clicked first, so the button must be enabled here.
            Assert.True(app.Ui(() => App.Find<ToolStrip>(view, "tsMenu").Items["btnAddfile"].Enabled));
            Press(App.Find<ToolStrip>(view, "tsMenu"), "btnAddfile");
            Edit("Brooms", false);
            Assert.True(app.WaitFor(() => Stored("name = 'Brooms' and parinte = 'C11' and nodetype = " + NodeType.ChildNode).Length == 1));
            Assert.True(app.WaitFor(() => Names(view.tlView, Node(view.tlView, "Household").Nodes).Contains("Brooms")));
            Assert.Equal("Brooms", app.Ui(() => view.tlView.NodesSelection.Single()[view.tlView.BranerexFieldDisplayIntl]));
        }

        [Fact]
        public void ACategoryRenamedFromTheDocumentTreeIsSavedAndShown()
        {
            ViewTreeListDocument view = Open<ViewTreeListDocument>(Documents);
            Click(view.tlView, "Milk");
            // A single click first focuses Milk, then the double click opens its editor.
            Click(view.tlView, "Milk", true);
            Edit("Oat milk", false);
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C14' and name = 'Oat milk'").Length == 1));
            Assert.Equal("Oat milk", app.Ui(() => All(view.tlView.Nodes).Single(n => (string)n[view.tlView.BranerexFieldID] == "C14")[view.tlView.BranerexFieldDisplayIntl]));
        }

        [Fact]
        public void ACategoryDeletedInTheDocumentTreeIsGoneFromTheServerAndTheTree()
        {
            ViewTreeListDocument view = Open<ViewTreeListDocument>(Documents);
            Click(view.tlView, "Matches");
            Press(App.Find<ToolStrip>(view, "tsMenu"), "btnDelete");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C15'").Length == 0));
            Assert.True(app.WaitFor(() => !All(view.tlView.Nodes).Any(n => (string)n[view.tlView.BranerexFieldID] == "C15")));
        }

        [Fact]
        public void ACategoryChosenForMovingInTheDocumentTreeIsStoredUnderTheGroupItIsPastedOn()
        {
            ViewTreeListDocument view = Open<ViewTreeListDocument>(Documents);
            Click(view.tlView, "Juice");
            // toolStripMenuItem1 marks Juice for moving.
            app.ClickContextMenu(view.tlView, "toolStripMenuItem1");
            // Household is expanded before it is clicked.
            app.Ui(() => Node(view.tlView, "Household").Expanded = true);
            Click(view.tlView, "Household");
            // toolStripMenuItem3 pastes the marked node under the clicked group.
            app.ClickContextMenu(view.tlView, "toolStripMenuItem3");
            Assert.True(app.WaitFor(() => Stored("categoryid = 'C08' and parinte = 'C11'").Length == 1));
            // Only one Juice row exists on the server, so the node moved rather than being copied.
            Assert.Single(Server("name = 'Juice'"));
            Assert.Equal("C11", app.Ui(() => Node(view.tlView, "Juice").Parent[view.tlView.BranerexFieldID]));
            // The moved node shows the child node image.
            Assert.Equal(NodeType.ChildNode, app.Ui(() => Node(view.tlView, "Juice").ImageId));
        }

        [Fact]
        public void ACategoryCopiedAndPastedInTheDocumentTreeIsANewRowUnderTheGroupItIsPastedOn()
        {
            ViewTreeListDocument view = Open<ViewTreeListDocument>(Documents);
            Click(view.tlView, "Pears");
            app.ClickContextMenu(view.tlView, "toolStripMenuItem2");
            app.Ui(() => Node(view.tlView, "Drinks").Expanded = true);
            Click(view.tlView, "Drinks");
            app.ClickContextMenu(view.tlView, "toolStripMenuItem3");
            DataRow copy = null;
            // Captures the stored copy inside the wait so the asserts below can read its id.
            Assert.True(app.WaitFor(() => (copy = Stored("name = 'Pears' and parinte = 'C07'").SingleOrDefault()) != null));
            // The copy gets a new id instead of reusing the original C04.
            Assert.NotEqual("C04", copy["categoryid"]);
            // The original Pears row stays where it was.
            Assert.NotEqual("C07", Server("categoryid = 'C04'").Single()["parinte"]);
            // The tree shows a child under Drinks carrying the new id.
            Assert.True(app.WaitFor(() => Node(view.tlView, "Drinks").Nodes.Cast<Node>().Any(n => n[view.tlView.BranerexFieldID].Equals(copy["categoryid"]))));
            // After the paste, the upload panel must be hidden and the tree enabled again.
            Assert.True(app.WaitFor(() => !view.pUploadOnTree.Visible && view.tlView.Enabled), "the tree stays blocked");
        }
    }
}
