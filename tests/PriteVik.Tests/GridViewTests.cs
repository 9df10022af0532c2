/*
 * Drives the example module's products grid view and its editable grid, and checks each change
 * both in the grid and in app.Server.Data, which is always read under a lock on that DataSet. The
 * helpers build on one another: Select sets the current and selected rows, Edit and Add open an
 * editor that Editor finds, Type and Leave raise the focus and key events the editor's fields
 * react to, and Save waits for the editor to close. The filter helpers type into the gridFilters
 * grid, and Lookup applies the filters. Lookup then waits until app.Intf has no aliases left and
 * its loading panel is hidden.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PriteVik;
using Xunit;

namespace PriteVik.Tests
{
    /// <summary>
    /// The example module's products in the grid view (ViewGrid and its editor Products) and in the editable grid (ViewGridEditEntity),
    /// opened from the menu and driven through their own controls. The tests change only rows that the others do not read.
    /// </summary>
    [Collection("App")]
    public class GridViewTests : IDisposable
    {
        readonly App app;
        readonly ViewGrid view;

        public GridViewTests(App app)
        {
            this.app = app;
            view = (ViewGrid)app.Document("Products");
        }

        /// <summary>Closes the editors a test left open (the field tests leave theirs) and any message box.</summary>
        public void Dispose()
        {
            app.Close("Products", "MessageBoxForm");
        }

        string[] Column(string column)
        {
            // Each cell becomes a string through Convert.ToString, so a null or DBNull value comes
            // back as an empty string; the rows keep the grid's current order.
            return app.Ui(() => view.gridView.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray());
        }

        string Shown(string id, string column)
        {
            // Single finds the row by its hidden productid cell and throws when no row, or more
            // than one, holds the key.
            return app.Ui(() => Convert.ToString(view.gridView.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["productid"].Value.ToString() == id).Cells[column].Value));
        }

        object Stored(string id, string field)
        {
            // Locks the server's DataSet, as every reader here does, so a read never runs while
            // code holding the same lock changes it.
            lock (app.Server.Data)
            {
                // Rows.Find looks up by the table's primary key and returns null for a key that is
                // not there; the delete tests rely on that null to see that a row is gone.
                DataRow row = app.Server.Data.Tables["products"].Rows.Find(id);
                return row == null ? null : row[field];
            }
        }

        void Click(Control parent, string button)
        {
            // Goes through app.Later rather than app.Ui; the delete tests follow it with
            // app.Answer for the message box the click brings up.
            app.Later(() => App.Item(parent, button).PerformClick());
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Invokes a protected On* method of Control by reflection, which raises that event to
            // its handlers without any window having the focus.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>Types a value in the filter grid's row of the column; false when the grid refuses it.</summary>
        bool Filter(string column, string value)
        {
            return app.Ui(() =>
            {
                DataGridView filters = App.Find<DataGridView>(view, "gridFilters");
                // Makes current the Value cell of the row whose Column cell names the column, so
                // the edit below lands in that filter.
                filters.CurrentCell = filters.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Column"].Value.ToString() == column).Cells["Value"];
                filters.BeginEdit(true);
                filters.EditingControl.Text = value;
                // EndEdit returns false when the grid's validation rejects the text;
                // AWrongValueInANumberFilterGetsTheMessage relies on that false for "abc".
                return filters.EndEdit();
            });
        }

        string[] Lookup()
        {
            // Clicking btnSetFilter applies the typed filters; the wait covers the round trip to
            // the server before the names are read.
            app.Ui(() => App.Item(view, "btnSetFilter").PerformClick());
            Assert.True(app.WaitFor(() => app.Intf.aliases.Count == 0 && !app.Intf.pLoading.Visible), "the current row's files did not load");
            return Column("name");
        }

        /// <summary>
        /// Loads the view's rows again from the server, as the main window does when it opens the view; the columns declared
        /// after the module's own (which its BranerexView declares anew) apply to the rows that come.
        /// </summary>
        void Reload(Action columns)
        {
            // The load flag is set only around BranerexStart; the extra columns are declared after
            // it is cleared, and the wait below lets the rows arrive under them.
            MethodInfo load = typeof(View).GetMethod("SetLoadFlag", BindingFlags.NonPublic | BindingFlags.Instance);
            app.Ui(() =>
            {
                load.Invoke(view, new object[] { true });
                view.BranerexStart();
                load.Invoke(view, new object[] { false });
                columns();
            });
            Assert.True(app.WaitFor(() => app.Intf.aliases.Count == 0 && !app.Intf.pLoading.Visible), "the rows did not load");
        }

        /// <summary>Selects the rows of these keys, the first one current.</summary>
        void Select(params string[] ids)
        {
            app.Ui(() =>
            {
                // The rows keep the grid's order, so the current row is the first match in the
                // grid and not necessarily ids[0]; if no key matches, rows[0] throws.
                DataGridViewRow[] rows = view.gridView.Rows.Cast<DataGridViewRow>().Where(r => ids.Contains(r.Cells["productid"].Value.ToString())).ToArray();
                view.gridView.CurrentCell = rows[0].Cells["name"];
                // Setting CurrentCell changes the selection, so the selection is cleared
                // afterwards and only the listed rows end up selected.
                view.gridView.ClearSelection();
                foreach (DataGridViewRow row in rows)
                    row.Selected = true;
            });
        }

        /// <summary>Does what opens an editor and returns the editor that opened.</summary>
        Form Editor(Action open)
        {
            // A snapshot of the open forms, so that an editor already open from an earlier call is
            // not taken for the new one.
            Form[] before = app.Ui(() => Application.OpenForms.Cast<Form>().ToArray());
            open();
            Form editor = null;
            // Matches a visible form whose type name is Products and that is not in the snapshot;
            // the first such form is returned.
            Assert.True(app.WaitFor(() => (editor = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Products" && f.Visible && !before.Contains(f))) != null), "the editor did not open");
            return editor;
        }

        /// <summary>Double-clicks the row of the key: its editor opens.</summary>
        Form Edit(string id)
        {
            Select(id);
            // Raises the grid's CellDoubleClick on the current cell, which Select has just put on
            // the row's name cell.
            return Editor(() => app.Ui(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view.gridView, new object[] { new DataGridViewCellEventArgs(view.gridView.CurrentCell.ColumnIndex, view.gridView.CurrentCell.RowIndex) })));
        }

        /// <summary>Adds a row with the view's add button; returns its key, the editor open on it.</summary>
        string Add(out Form editor)
        {
            editor = Editor(() => Click(view, "btnAdd"));
            // The key is read from the current row; ARowAddedIsStoredShownSelectedAndEdited checks
            // that this is the added row.
            return app.Ui(() => view.gridView.CurrentRow.Cells["productid"].Value.ToString());
        }

        /// <summary>The editor's control of the field (the combo box inside a branerexComboBoxEdit).</summary>
        static Control Field(Form editor, string field)
        {
            // BranerexFieldName is read by reflection because the field controls are of several
            // types; a control without that property gives null and is passed over, and First
            // throws when no control has the field.
            Control control = App.All(editor).First(c => (string)c.GetType().GetProperty("BranerexFieldName")?.GetValue(c) == field);
            // For a branerexComboBoxEdit, its inner cbEntity is returned, and that is the control
            // the tests type into.
            return control is branerexComboBoxEdit ? ((branerexComboBoxEdit)control).cbEntity : control;
        }

        /// <summary>
        /// Enters the field and types the text, then presses Enter or leaves the field. Under Xvfb the toolkit gives no window the focus,
        /// so the focus events the code listens to (Enter, Validating) are raised here as the toolkit raises them.
        /// </summary>
        void Type(Form editor, string field, string text, bool enter = true)
        {
            app.Ui(() =>
            {
                Control control = Field(editor, field);
                control.Focus();
                Raise(control, "OnEnter", EventArgs.Empty);
                // The text is set directly, without key presses, before Enter is sent.
                control.Text = text;
                // A KeyPress of '\r' stands for Enter; with enter false the value reaches the
                // server only through Save, as SaveSendsTheEditedRow checks.
                if (enter)
                    Raise(control, "OnKeyPress", new KeyPressEventArgs('\r'));
            });
        }

        /// <summary>The focus leaves the field: its Validating, where the field's binding writes the value into the view's row.</summary>
        void Leave(Form editor, string field)
        {
            // A new CancelEventArgs starts uncancelled, and its Cancel is not read after the call.
            app.Ui(() => Raise(Field(editor, field), "OnValidating", new CancelEventArgs()));
        }

        void Save(Form editor)
        {
            app.Ui(() => App.Item(editor, "cmdSave").PerformClick());
            // The editor counts as saved once it has been disposed.
            Assert.True(app.WaitFor(() => editor.IsDisposed), "the editor did not close after Save");
        }

        [Fact]
        public void TheSeededProductsShowWithTheHeadersOfTheirColumns()
        {
            Assert.Equal(new[] { "Name", "Unit", "Quantity", "Created", "Active" },
                app.Ui(() => new[] { "name", "unit", "quantity", "created", "active" }.Select(c => view.gridView.Columns[c].HeaderText).ToArray()));
            // The key column is loaded but not visible.
            Assert.False(app.Ui(() => view.gridView.Columns["productid"].Visible));
            Assert.Subset(Column("name").ToHashSet(), new[] { "Apples", "Bread", "Cheese", "Dates", "Eggs" }.ToHashSet());
            // The values are joined as strings, so the quantity reads 120 and the active flag
            // reads True.
            Assert.Equal("Apples kg 120 True", string.Join(" ", new[] { "name", "unit", "quantity", "active" }.Select(c => Shown("P001", c))));
        }

        [Fact]
        public void TheFiltersNarrowTheRowsAndResetShowsThemAll()
        {
            // The row count before filtering, compared again after the reset.
            int all = Column("name").Length;
            Assert.True(Filter("name", "ch"));
            Assert.Equal(new[] { "Cheese" }, Lookup());
            // Clears the name filter first so that only the quantity filter applies to the next
            // lookup.
            Assert.True(Filter("name", ""));
            Assert.True(Filter("quantity", "50"));
            // Sorted, because the row order of the lookup is not what is checked.
            Assert.Equal(new[] { "Apples", "Dates", "Eggs" }, Lookup().OrderBy(n => n));
            app.Ui(() => App.Item(view, "btnGridReset").PerformClick());
            // Reset clears the filters, and the next lookup again gives as many rows as before.
            Assert.Equal(all, Lookup().Length);
        }

        [Fact]
        public void AWrongValueInANumberFilterGetsTheMessage()
        {
            Assert.False(Filter("quantity", "abc"));
            Assert.Equal("Current filter is wrongly filled!", app.Ui(() => App.Find<Label>(view, "lblError").Text));
            // Empties the filter so that the refused text does not carry into later tests.
            Assert.True(Filter("quantity", ""));
        }

        [Fact]
        public void ARowAddedIsStoredShownSelectedAndEdited()
        {
            int rows = Column("name").Length;
            string id = Add(out Form editor);
            // The add stores the row on the server before any field is typed.
            Assert.NotNull(Stored(id, "productid"));
            Assert.Equal(rows + 1, Column("name").Length);
            Assert.True(app.Ui(() => view.gridView.CurrentRow.Selected));
            Type(editor, "name", "Figs");
            // Enter on the name writes it to the server while the editor is still open.
            Assert.True(app.WaitFor(() => Equals(Stored(id, "name"), "Figs")));
            Save(editor);
            Assert.Equal("Figs", Shown(id, "name"));
        }

        [Fact]
        public void ARowAddedUnderAFilterShowsWithAllRowsAndIsEditedUnderItsOwnKey()
        {
            int all = Column("name").Length;
            Assert.True(Filter("name", "ch"));
            Assert.Equal(new[] { "Cheese" }, Lookup());
            string id = Add(out Form editor);
            // The new key differs from P003, the one row the filter showed, so the editor is not
            // on the filtered row.
            Assert.NotEqual("P003", id);
            // The added row shows together with all the rows, not just the filtered Cheese.
            Assert.Equal(all + 1, Column("name").Length);
            // The new editor opens blank instead of showing Cheese's values.
            Assert.Equal("", app.Ui(() => Field(editor, "name").Text));
            Type(editor, "name", "Kiwi");
            Assert.True(app.WaitFor(() => Equals(Stored(id, "name"), "Kiwi")));
            Save(editor);
            // Typing in the new editor leaves P003 as it was: Cheese, kg, 15.
            Assert.Equal(new object[] { "Cheese", "kg", 15 }, new[] { "name", "unit", "quantity" }.Select(f => Stored("P003", f)));
        }

        [Theory]
        [InlineData("P002", "quantity", "45", 45, "45")]     // branerexTextBox
        [InlineData("P002", "unit", "l", "l", "l")]          // branerexComboBoxEdit
        [InlineData("P003", "active", "Yes", true, "True")]  // branerexComboBox
        public void AFieldIsSavedOnEnter(string id, string field, string typed, object stored, string shown)
        {
            Form editor = Edit(id);
            Type(editor, field, typed);
            // The stored value has the column's type: "45" is stored as 45 and "Yes" as true.
            Assert.True(app.WaitFor(() => Equals(Stored(id, field), stored)));
            // Validating writes the value into the view's row, so the grid then shows it; the
            // boolean shows as True.
            Leave(editor, field);
            Assert.Equal(shown, Shown(id, field));
        }

        [Fact]
        public void AClearedDateIsSavedAsNoDate()
        {
            Form editor = Edit("P002");
            Type(editor, "created", "");
            // Emptying the date field's text stores DBNull, not an empty string.
            Assert.True(app.WaitFor(() => Stored("P002", "created") == DBNull.Value), "the date was not cleared");
        }

        [Fact]
        public void SaveSendsTheEditedRow()
        {
            Form editor = Edit("P005");
            Type(editor, "quantity", "180", enter: false);
            Save(editor);
            // P005's other fields stay as they were; only the quantity changes, to 180.
            Assert.Equal("Eggs pcs 180 False", string.Join(" ", new[] { "name", "unit", "quantity", "active" }.Select(c => Convert.ToString(Stored("P005", c)))));
            Assert.Equal("180", Shown("P005", "quantity"));
        }

        [Fact]
        public void ALongNameIsStoredWithItsOwnLetters()
        {
            string id = Add(out Form editor);
            // Twelve copies of a 24-character phrase joined by ", " give 12 × 24 + 11 × 2 = 310
            // characters, including letters outside ASCII.
            string name = string.Join(", ", Enumerable.Repeat("brânză proaspătă de vaci", 12));
            Type(editor, "name", name);
            // Waits until the name is no longer DBNull, then compares it letter for letter.
            Assert.True(app.WaitFor(() => Stored(id, "name") != DBNull.Value), "the name was not stored");
            Assert.Equal(name, Stored(id, "name"));
            // The row is deleted at the end so that it does not stay among the products.
            Select(id);
            Click(view, "btnDelete");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Stored(id, "productid") == null));
        }

        [Fact]
        public void AColumnOfUniqueIdentifiersShowsTheKeysItHolds()
        {
            // A fixed identifier string that the view should show unchanged.
            string folder = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
            // Written straight into the server's table under its lock, so the reload fetches it.
            lock (app.Server.Data)
                app.Server.Data.Tables["products"].Rows.Find("P004")["branerexFolderID"] = folder;
            try
            {
                // The column is declared with the type uniqueidentifier, after the module's own
                // columns.
                Reload(() => view.ColumnsView("branerexFolderID", "Folder", 100, System.Drawing.ContentAlignment.MiddleLeft, "uniqueidentifier"));
                Assert.Equal(folder, Shown("P004", "branerexFolderID"));
            }
            finally
            {
                // Puts P004's folder back to DBNull even when an assertion failed.
                lock (app.Server.Data)
                    app.Server.Data.Tables["products"].Rows.Find("P004")["branerexFolderID"] = DBNull.Value;
                // Closes any message box left open before reloading.
                app.Close("MessageBoxForm");
                // Reloads with no extra column, so the view ends with only the module's own
                // columns.
                Reload(() => { });
            }
        }

        [Fact]
        public void ADeleteAnsweredNoKeepsTheRowAndYesDeletesIt()
        {
            string id = Add(out Form editor);
            Select(id);
            Click(view, "btnDelete");
            // app.Answer returns the message box's text, which starts with the question.
            Assert.StartsWith("Do you want to delete", app.Answer(DialogResult.No));
            Assert.Contains(id, Column("productid"));
            Assert.NotNull(Stored(id, "productid"));

            // The row is still selected, so a second click asks again.
            Click(view, "btnDelete");
            app.Answer(DialogResult.Yes);
            Assert.True(app.WaitFor(() => Stored(id, "productid") == null));
            Assert.DoesNotContain(id, Column("productid"));
        }

        [Fact]
        public void SeveralSelectedRowsAreDeletedTogether()
        {
            string first = Add(out Form editor);
            // The second Add reuses the variable; the first editor stays open until Dispose closes
            // the Products forms.
            string second = Add(out editor);
            Select(first, second);
            Click(view, "btnDelete");
            app.Answer(DialogResult.Yes);
            // One delete with both rows selected removes both keys.
            Assert.True(app.WaitFor(() => Stored(first, "productid") == null && Stored(second, "productid") == null));
            Assert.Empty(Column("productid").Intersect(new[] { first, second }));
        }

        [Fact]
        public void TheEditableGridSavesARowAddedAndARowChanged()
        {
            Form grid = app.Document("Products (editable grid)");
            DataGridView rows = App.Find<DataGridView>(grid, "gridView");
            app.Ui(() => App.Item(grid, "btnAdd").PerformClick());
            // The added row's key is read from the grid's first row.
            app.Ui(() => App.Item(grid, "btnModify").PerformClick());
            string id = app.Ui(() => rows.Rows[0].Cells["productid"].Value.ToString());
            Cell(rows, id, "name", "Grapes");
            Cell(rows, id, "quantity", "30");
            // A row that was already there is changed in the same save as the new one.
            Cell(rows, "P004", "unit", "pcs");
            // tsbtnSubir sends the added row and the changed row together.
            app.Ui(() => App.Item(grid, "tsbtnSubir").PerformClick());
            Assert.True(app.WaitFor(() => Equals(Stored(id, "name"), "Grapes")), "the added row was not stored");
            // The quantity is stored as the number 30.
            Assert.Equal(30, Stored(id, "quantity"));
            Assert.Equal("pcs", Stored("P004", "unit"));
        }

        [Fact]
        public void TheEditableGridSavedWithACallBackNoLongerWaitsForTheServer()
        {
            ViewGridEditEntity grid = (ViewGridEditEntity)app.Document("Products (editable grid)");
            string saved = null;
            app.Ui(() =>
            {
                // bSaveWin is set for this call and reset in finally, so other tests see the grid
                // as it was.
                grid.bSaveWin = true;
                // Saves a copy of the grid's table; the callback records the string it is given.
                grid.SaveTable(((DataTable)grid.gridView.DataSource).Copy(), "products", table => saved = table);
            });
            try
            {
                Assert.True(app.WaitFor(() => saved != null), "the save did not call back");
                // timerSaveFailure is private, so it is read by reflection.
                Timer wait = (Timer)typeof(ViewGridEditEntity).GetField("timerSaveFailure", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                // Once the callback has run, that timer must be stopped.
                Assert.False(app.Ui(() => wait.Enabled), "the save still waits to report a failure");
            }
            finally
            {
                app.Ui(() => grid.bSaveWin = false);
            }
        }

        /// <summary>Types a value in a cell of the editable grid.</summary>
        void Cell(DataGridView rows, string id, string column, string value)
        {
            app.Ui(() =>
            {
                // The same steps as Filter: make the cell of the row found by key current, begin
                // the edit, set the text, then end the edit.
                rows.CurrentCell = rows.Rows.Cast<DataGridViewRow>().First(r => r.Cells["productid"].Value.ToString() == id).Cells[column];
                rows.BeginEdit(true);
                rows.EditingControl.Text = value;
                // The test fails at once if the grid rejects the text.
                Assert.True(rows.EndEdit());
            });
        }
    }
}
