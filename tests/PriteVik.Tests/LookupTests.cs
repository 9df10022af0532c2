/*
 * Opens the example module's orders in their editor and drives its lines grid, the products and
 * categories lookups and FAddUser. Each test checks both what the forms show and what reached the
 * server's orders, orderlines and orderusers tables. Edit double-clicks an order in the Orders
 * view and waits until the editor's gridDetails has a data source. Open clicks one of the editor's
 * toolbar buttons and waits for the form it opens. Server rows are read by documentid under a lock
 * on app.Server.Data, and Busy ties up the server's listener with an unfinished request while a
 * test goes on.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>
    /// The example module's orders: an order's editor (BaseDetails) with its lines, the products lookup (LookupGrid),
    /// the categories lookup (LookupTree) and FAddUser, opened from the menu and driven through their own controls.
    /// </summary>
    [Collection("App")]
    public class LookupTests : IDisposable
    {
        readonly App app;
        readonly ViewGrid view;

        public LookupTests(App app)
        {
            this.app = app;
            view = (ViewGrid)app.Document("Orders");
        }

        public void Dispose()
        {
            app.Close("Orders", "LookupGrid", "LookupTree", "FAddUser", "MessageBoxForm");
        }

        DataRow[] Stored(string table, string order)
        {
            // DataTable.Select with a documentid filter returns an empty array when the order has
            // no rows; the key goes between quotes in the filter text.
            lock (app.Server.Data)
                return app.Server.Data.Tables[table].Select("documentid = '" + order + "'");
        }

        /// <summary>Double-clicks the order in the view: its editor opens with its lines, users and category.</summary>
        Form Edit(string id)
        {
            app.Ui(() =>
            {
                // The editor is opened from the row's number cell, and the row is found by its
                // documentid.
                view.gridView.CurrentCell = view.gridView.Rows.Cast<DataGridViewRow>().First(r => r.Cells["documentid"].Value.ToString() == id).Cells["number"];
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view.gridView, new object[] { new DataGridViewCellEventArgs(view.gridView.CurrentCell.ColumnIndex, view.gridView.CurrentCell.RowIndex) });
            });
            Form editor = null;
            // LastOrDefault takes the latest visible Orders editor among the open forms.
            Assert.True(app.WaitFor(() => (editor = Application.OpenForms.OfType<Examples.Orders>().LastOrDefault(f => f.Visible)) != null), "the editor did not open");
            // The editor counts as open only once its lines are bound, so Shown reads lines that
            // have loaded.
            Assert.True(app.WaitFor(() => app.Intf.aliases.Count == 0 && Lines(editor).DataSource != null), "the order's lines did not load");
            return editor;
        }

        static DataGridView Lines(Form editor)
        {
            return App.Find<DataGridView>(editor, "gridDetails");
        }

        string[] Shown(Form editor)
        {
            // Sorted by name, so the checks do not depend on the grid's order.
            return app.Ui(() => Lines(editor).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["name"].Value)).OrderBy(n => n).ToArray());
        }

        /// <summary>Clicks a toolbar button of the editor and returns the form it opens, once its table is loaded.</summary>
        T Open<T>(Form editor, string button) where T : Form
        {
            app.Ui(() => App.Item(editor, button).PerformClick());
            T form = app.Open<T>();
            // Waits until app.Intf has no aliases left and the form is visible, the same sign of
            // loading that Edit waits for.
            Assert.True(app.WaitFor(() => app.Intf.aliases.Count == 0 && form.Visible), typeof(T).Name + " did not load");
            return form;
        }

        [Fact]
        public void TheEditorShowsTheOrdersLinesCategoryAndUsers()
        {
            Form editor = Edit("O001");
            Assert.Equal(new[] { "Apples", "Bread" }, Shown(editor));
            // Both labels are filled from the order's category and users when the editor opens.
            Assert.Equal("Category: Fruit", app.Ui(() => App.Find<Label>(editor, "lblCategory").Text));
            Assert.Equal("Users: Ion Popescu", app.Ui(() => App.Find<Label>(editor, "lblUsers").Text));
        }

        /// <summary>Keeps the server busy for a while, as a loaded one is: its listener waits for the body of a request.</summary>
        void Busy(int ms)
        {
            TcpClient client = new TcpClient("127.0.0.1", app.Port);
            // The head declares a one-byte body but sends none, so the listener waits on this
            // request.
            byte[] head = Encoding.ASCII.GetBytes("POST / HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Length: 1\r\n\r\n");
            client.GetStream().Write(head, 0, head.Length);
            // Gives the server time to read the head before the test goes on.
            Thread.Sleep(300);
            // A background thread sends the byte after ms milliseconds, waits half a second more
            // and closes the connection; as a background thread it does not keep the test process
            // alive.
            new Thread(() => { Thread.Sleep(ms); client.GetStream().WriteByte((byte)'/'); Thread.Sleep(500); client.Close(); }) { IsBackground = true }.Start();
        }

        [Fact]
        public void TheDetailsAddALineAndDeleteItAfterTheConfirmation()
        {
            Form editor = Edit("O003");
            // The insert below is made while the server waits 1.5 seconds on that request; the
            // WaitFor that follows allows for the line arriving late.
            Busy(1500);
            app.Ui(() => App.Item(editor, "toolStripButtonInsert").PerformClick());
            Assert.True(app.WaitFor(() => Stored("orderlines", "O003").Length == 1), "the line was not stored");
            Assert.Equal(1, app.Ui(() => Lines(editor).Rows.Count));
            app.Ui(() => Lines(editor).CurrentCell = Lines(editor).Rows[0].Cells["name"]);
            app.Later(() => App.Item(editor, "toolStripButtonDelete").PerformClick());
            // Answering No keeps the line on the server.
            app.Answer(DialogResult.No);
            Assert.Single(Stored("orderlines", "O003"));
            // Goes through app.Later, because the click brings up the confirmation that app.Answer
            // replies to.
            app.Later(() => App.Item(editor, "toolStripButtonDelete").PerformClick());
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Stored("orderlines", "O003").Length == 0), "the line was not deleted");
            Assert.Equal(0, app.Ui(() => Lines(editor).Rows.Count));
        }

        [Fact]
        public void TheProductsPickedInTheLookupBecomeLines()
        {
            Form editor = Edit("O002");
            LookupGrid lookup = Open<LookupGrid>(editor, "tsbProducts");
            DataGridView grid = App.Find<DataGridView>(lookup, "grid");
            // Only the visible columns, in display order: the product columns and the Selectie
            // check-box column.
            Assert.Equal(new[] { "Name", "Unit", "Quantity", "Selectie" }, app.Ui(() => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray()));
            app.Ui(() =>
            {
                // Ticks the rows of Cheese and Eggs before load_close is clicked.
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => new[] { "Cheese", "Eggs" }.Contains(r.Cells["name"].Value.ToString())))
                    row.Cells["Selectie"].Value = true;
                App.Item(lookup, "load_close").PerformClick();
            });
            // O002's one line, Dates, plus the two picked products makes three.
            Assert.True(app.WaitFor(() => lookup.IsDisposed && Stored("orderlines", "O002").Length == 3), "the picked products were not stored");
            Assert.Equal(new[] { "Cheese", "Dates", "Eggs" }, Shown(editor));
        }

        [Fact]
        public void TheLookupGivenSomeKeysShowsOnlyTheirProducts()
        {
            Form editor = Edit("O001");
            LookupGrid lookup = app.Ui(() =>
            {
                // The lookup is built directly, with the order's editor and a callback that
                // ignores what is picked.
                LookupGrid grid = new LookupGrid((Base)editor, products => { });
                // RunLookup gets the view's file name and the keys P003 and P005, and only those
                // two products load.
                grid.RunLookup(view.fileName, new System.Collections.Generic.List<string> { "P003", "P005" });
                return grid;
            });
            Assert.True(app.WaitFor(() => app.Intf.aliases.Count == 0 && lookup.Visible), "the lookup did not load");
            DataGridView rows = App.Find<DataGridView>(lookup, "grid");
            Assert.Equal(new[] { "Cheese", "Eggs" }, app.Ui(() => rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value.ToString()).OrderBy(n => n).ToArray()));
        }

        [Fact]
        public void TheCategoryPickedInTheTreeLookupIsTheOrdersCategory()
        {
            Form editor = Edit("O003");
            LookupTree lookup = Open<LookupTree>(editor, "tsbCategory");
            // The lookup holds a single TreeView; Single throws otherwise.
            TreeView tree = App.All(lookup).OfType<TreeView>().Single();
            app.Ui(() =>
            {
                // Nodes.Find searches every level by node name; C05's node sits under Food.
                TreeNode bakery = tree.Nodes.Find("C05", true).Single();
                Assert.Equal("Food", bakery.Parent.Text);
                // Raises a left double-click on the node, which picks it and closes the lookup.
                typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(bakery, MouseButtons.Left, 2, 0, 0) });
            });
            Assert.True(app.WaitFor(() => lookup.IsDisposed));
            // O003's categoryid is stored as C05, and the label shows that category's text,
            // Bakery.
            Assert.True(app.WaitFor(() => Equals(Stored("orders", "O003").Single()["categoryid"], "C05")), "the category was not stored");
            Assert.Equal("Category: Bakery", app.Ui(() => App.Find<Label>(editor, "lblCategory").Text));
        }

        [Fact]
        public void AUserAddedToTheOrderIsStoredAndShown()
        {
            Form editor = Edit("O002");
            FAddUser add = Open<FAddUser>(editor, "tsbAddUser");
            ComboBox users = App.Find<ComboBox>(add, "comboUserName");
            app.Ui(() =>
            {
                // No item is selected and the name is not in the list, so Add must do nothing.
                users.SelectedIndex = -1;
                users.Text = "Nobody";
                App.Find<Button>(add, "btnAdauga").PerformClick();
            });
            // Checked at once, without waiting.
            Assert.Empty(Stored("orderusers", "O002"));
            Assert.False(add.IsDisposed, "Add closed the form with no user chosen");
            app.Ui(() =>
            {
                // Choosing by value selects USR002's item, whose text the label check below uses.
                users.SelectedValue = "USR002";
                App.Find<Button>(add, "btnAdauga").PerformClick();
            });
            Assert.True(app.WaitFor(() => Stored("orderusers", "O002").Length == 1), "the user was not stored");
            Assert.Equal("USR002", Stored("orderusers", "O002").Single()["idusr"]);
            // The label is compared with the text the combo box shows for the chosen user.
            Assert.True(app.WaitFor(() => App.Find<Label>(editor, "lblUsers").Text == "Users: " + users.Text));
        }
    }
}
