/*
 * Tests the Admin document through its UI and checks each change both in the grids and in
 * app.Server's data. Every UI read or write runs on the fixture's UI thread through app.Ui. Button
 * presses go through app.Later, so a modal dialog they open does not block the test, and Dialog
 * then finds that dialog, fills it and presses OK. The App fixture is shared by the whole "App"
 * collection, so the tests use their own codes (USR100, GRP200, USR300) and rely only on the
 * seeded users admin, ion and maria.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>The Admin module, loaded by the main window from the menu: users, groups, group members, document rights.</summary>
    [Collection("App")]
    public class AdminTests
    {
        readonly App app;
        readonly Form admin;

        public AdminTests(App app)
        {
            this.app = app;
            // xUnit builds a new instance of the class for each test, so each test opens the
            // document from the menu again and works on the form its tab shows.
            admin = app.Document("Users and rights");
        }

        branerexDataGridView Grid(string name)
        {
            // Controls.Find searches all nested controls, and Single throws unless exactly one
            // control has that name.
            return App.Find<branerexDataGridView>(admin, name);
        }

        string[] Column(string grid, string column)
        {
            // Cell texts are trimmed before they are compared, so padding in a value does not
            // matter; a cell whose Value is null would throw here.
            return app.Ui(() => Grid(grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString().Trim()).ToArray());
        }

        void Select(string grid, string column, string value)
        {
            // Setting CurrentCell moves the grid's selection to that row, which is what makes the
            // dependent grids reload; First throws if no row has the value.
            app.Ui(() => { var g = Grid(grid); g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString().Trim() == value).Cells[column]; });
        }

        void Click(string toolStrip, string button)
        {
            // BeginInvoke returns at once: a plain Invoke would not return while a modal dialog
            // opened by the click stays open.
            app.Later(() => App.Find<ToolStrip>(admin, toolStrip).Items[button].PerformClick());
        }

        /// <summary>Fills the text boxes, then the combo box, of the dialog that opened, and presses OK.</summary>
        Form Dialog(string name, params string[] values)
        {
            Form dialog = app.OpenNamed(name);
            app.Ui(() =>
            {
                // The text boxes are taken in the order App.All walks the dialog (the form, then
                // each child depth first), and value i goes to box i; extra values are ignored and
                // boxes without a value keep their text.
                var boxes = App.All(dialog).OfType<TextBox>().ToList();
                for (int i = 0; i < boxes.Count && i < values.Length; i++)
                    boxes[i].Text = values[i];
                // The combo box gets the first item whose text contains values[0]; if no item
                // matches, FindIndex gives -1 and the selection is cleared. For example,
                // Dialog("AddGroupUsers", "maria") picks maria's item.
                ComboBox combo = App.All(dialog).OfType<ComboBox>().FirstOrDefault();
                if (combo != null)
                    combo.SelectedIndex = combo.Items.Cast<object>().Select(combo.GetItemText).ToList().FindIndex(t => t.Contains(values[0]));
            });
            // OK is queued with Later because pressing it may show a modal message box, as with
            // the blank fields in ABlankRequiredFieldGetsTheMessage.
            app.Later(() => App.All(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick());
            return dialog;
        }

        DataRow[] Server(string table, string filter)
        {
            // The filter is a DataTable.Select expression such as "usrcode = 'USR100'", and the
            // table is read under a lock on the server's DataSet.
            lock (app.Server.Data)
                return app.Server.Data.Tables[table].Select(filter);
        }

        [Fact]
        public void TheSeededUsersAndGroupsShowWithTheirHeaders()
        {
            // Assert.Subset passes when the seeded names all appear among the grid's names, so
            // users added by other tests do not break it.
            Assert.Subset(Column("gridUsers", "uname").ToHashSet(), new[] { "admin", "ion", "maria" }.ToHashSet());
            Assert.Equal("User", app.Ui(() => Grid("gridUsers").Columns["uname"].HeaderText));
            Assert.Contains("Operatori", Column("gridGroups", "group_name"));
        }

        [Fact]
        public void AUserAddedIsStoredOnTheServerAndShown()
        {
            Click("tsUser", "tsbAddUser");
            // The values fill the dialog's text boxes in order; the sixth ends up as the password,
            // which the server keeps as typed in psgpass.
            Dialog("FUser", "USR100", "vasile", "Pop", "Vasile", "", "secret");
            Assert.True(app.WaitFor(() => Column("gridUsers", "uname").Contains("vasile")));
            Assert.Equal("secret", Server("psgusr", "usrcode = 'USR100'").Single()["psgpass"]);
        }

        [Fact]
        public void ABlankRequiredFieldGetsTheMessage()
        {
            Click("tsGroups", "tsbAddGroups");
            // Only the first box is filled, so the dialog refuses to save and shows a message
            // instead.
            Form dialog = Dialog("FGroup", "GRP100");
            // Answer returns "text|caption", so StartsWith checks only the message text.
            Assert.StartsWith("You have blank fields", app.Answer(DialogResult.OK));
            // The dialog stays open after the message, so it is closed here before checking that
            // no group was stored.
            app.Ui(() => dialog.Close());
            Assert.Empty(Server("psgugr", "Group_id = 'GRP100'"));
        }

        [Fact]
        public void AGroupWithAMemberAndADocumentRight()
        {
            Click("tsGroups", "tsbAddGroups");
            Dialog("FGroup", "GRP200", "Contabili");
            Assert.True(app.WaitFor(() => Column("gridGroups", "group_name").Contains("Contabili")));
            Assert.Single(Server("psgugr", "Group_id = 'GRP200'"));

            Select("gridGroups", "group_name", "Contabili");
            // The member is added to the group that is selected in gridGroups, so Contabili is
            // selected first.
            Click("tsGroupUsers", "toolStripButton1");
            Dialog("AddGroupUsers", "maria");
            Assert.True(app.WaitFor(() => Column("gridgroupusers", "uname").Contains("maria")));
            // maria is stored in the member row under her user code, USR003.
            Assert.Single(Server("psgucon", "group_id = 'GRP200' and usrcode = 'USR003'"));

            Click("tsGroupDocs", "tsbAddDoc");
            Dialog("AddDoc", "Admin");
            Assert.True(app.WaitFor(() => Column("gridgroupdocs", "doc_name").Contains("Admin")));
            // A group's document right is kept in psgudoc with the group's code in the usrcode
            // column; the document Admin has the code ADMIN.
            Assert.Single(Server("psgudoc", "usrcode = 'GRP200' and doc_code = 'ADMIN'"));
        }

        [Fact]
        public void TheDocumentGridFollowsTheSelectedUser()
        {
            Select("gridUsers", "uname", "ion");
            // ion's only right is to the Admin document, and maria has none, so the grid must
            // change when the selection does.
            Assert.True(app.WaitFor(() => Column("griduserdocs", "doc_name").SequenceEqual(new[] { "Admin" })));
            Select("gridUsers", "uname", "maria");
            Assert.True(app.WaitFor(() => Column("griduserdocs", "doc_name").Length == 0));
        }

        [Fact]
        public void AUserWithRightsIsNotDeletedAndOneWithoutIs()
        {
            Select("gridUsers", "uname", "ion");
            // ion holds a document right, so the delete leaves that user in the grid and on the
            // server.
            Click("tsUser", "tsbDeleteUser");
            Assert.True(app.WaitFor(() => Column("gridUsers", "uname").Contains("ion")));
            Assert.Single(Server("psgusr", "usrcode = 'USR002'"));

            Click("tsUser", "tsbAddUser");
            Dialog("FUser", "USR300", "temp", "", "", "", "x");
            Assert.True(app.WaitFor(() => Column("gridUsers", "uname").Contains("temp")));
            Select("gridUsers", "uname", "temp");
            Click("tsUser", "tsbDeleteUser");
            // temp has no rights, so the delete asks first and Yes confirms it.
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => !Column("gridUsers", "uname").Contains("temp")));
            Assert.Empty(Server("psgusr", "usrcode = 'USR300'"));
        }
    }
}
