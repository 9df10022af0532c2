/*
 * Shows a server table as a read-only grid with a filter panel, an optional editor panel and a
 * file pane, all on the View base. BranerexStart registers the filter aliases and requests the
 * tables. BranerexData keeps the file tables by alias and, for the main command, rebuilds
 * view.BranerexTableList with retyped columns, binds it to gridView and builds the filter list
 * once. Insert, modify and delete change the local tables and send server commands in batches; the
 * local changes are kept only when VerifyCommand returns false. Upload and download pass their
 * paths and keys through ExtraText1–ExtraText3, and bBranerexFilePath tells BranerexAfterUpload
 * which way to store an upload.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.IO;

namespace PriteVik
{
    public partial class ViewGrid : View
    {
        /// <summary>
        /// UploadFile sets this to false, so the upload is stored on the grid row itself.
        /// AddFolderFile sets it to true, so the upload is added to the folder and file tables.
        /// BranerexAfterUpload reads it to choose between the two.
        /// </summary>
        private bool bBranerexFilePath;

        /// <summary>
        /// Only builds the controls; it wires no handlers and does not set view.
        /// </summary>
        public ViewGrid()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This is the working constructor. It points view at this instance, sets TypeList to
        /// "grid" and wires the grid, toolbar and file-grid handlers. CellClick and
        /// CellContentClick share one handler. Running it twice for the same row is harmless: the
        /// second call finds the key already stored and does not drop the file tables again.
        /// </summary>
        public ViewGrid(bool bView)
           : base(bView)
        {
            InitializeComponent();
            view = this;
            TypeList = "grid";
            gridView.CellEnter += new DataGridViewCellEventHandler(gridView_CellEnter);
            gridView.CellClick += new DataGridViewCellEventHandler(gridView_CellClick);
            gridView.CellContentClick += new DataGridViewCellEventHandler(gridView_CellClick);
            
            gridView.CellDoubleClick += new DataGridViewCellEventHandler(gridView_CellDoubleClick);

            gridView.CellValueChanged += new DataGridViewCellEventHandler(gridView_CellValueChanged);
            
            gridView.CurrentCellChanged += new EventHandler(gridView_CurrentCellChanged);

            gridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(gridView_DataBindingComplete);

            gridView.RowsRemoved +=new DataGridViewRowsRemovedEventHandler(gridView_RowsRemoved);

            gridView.RowEnter += new DataGridViewCellEventHandler(gridView_RowEnter);
            gridView.KeyUp += new KeyEventHandler(gridView_KeyUp);
            tsbModifyEntity.Click += new EventHandler(tsbModifyEntity_Click);
            chkModify.CheckedChanged += new EventHandler(chkModify_CheckedChanged);
            gridFile.CellContentClick += new DataGridViewCellEventHandler(gridFile_CellContentClick);
        }
        /// <summary>
        /// Builds the controls for the lookup form of the base. It wires none of the handlers and
        /// does not set view.
        /// </summary>
        public ViewGrid(Lookup _lookup)
            : base(_lookup)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Editing is allowed only when exactly one row is selected. With any other count the box
        /// is forced back to unchecked. Otherwise the editor panel's Enabled state follows the box.
        /// </summary>
        private void chkModify_CheckedChanged(object sender, EventArgs e)
        {
            if (gridView.SelectedRows.Count!=1)
                chkModify.Checked = false;
            else
                panelEditor.Enabled = chkModify.Checked;
        }

        /// <summary>
        /// The toolbar button toggles the check box. The toggle then reaches
        /// chkModify_CheckedChanged, which enables or disables panelEditor.
        /// </summary>
        private void tsbModifyEntity_Click(object sender, EventArgs e)
        {
            if (gridView.SelectedRows.Count != 1)
                chkModify.Checked = false;
            else
                chkModify.Checked = !chkModify.Checked;
        }

        private void gridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // ValidGridRowEnter in the base decides whether this event counts; rejected events
            // leave the editor binding as it is.
            if (!ValidGridRowEnter(gridView, e))
                return;
            gridView_ReEnter(e.RowIndex);
        }
        //GRIDVIEW_REENTER
        private void gridView_ReEnter(int rowIndex)
        {

            // A negative index is a header position and is ignored. A row whose key cell is null
            // is also skipped, so the editor keeps its last row.
            if (rowIndex >= 0)
            {
                if (gridView.Rows[rowIndex].Cells[view.BranerexFieldKey].Value == null)
                    return;

                // The outer test also admits an in-view editor, but only a non-null bsEditor is
                // rebound.
                if (view.bsEditor != null || view.BranerexEditorInView)
                {
                    if (view.bsEditor != null)
                    {
                        // Filters the list down to the row with this key. For key field K and cell
                        // value 42 the expression is K = '42'. The value is always compared as
                        // quoted text.
                        DataView drvFK = new DataView(view.BranerexTableList, view.BranerexFieldKey + " = '" + gridView.Rows[rowIndex].Cells[view.BranerexFieldKey].Value.ToString() + "'", "", DataViewRowState.CurrentRows);
                        // The editor source gets both the expression and the already filtered
                        // view, so it shows just that one row.
                        view.bsEditor.Filter = drvFK.RowFilter;
                        view.bsEditor.DataSource = drvFK;
                    }
                }
            }
        }
        private void gridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering any cell also rebinds the editor, even inside the same row.
            if (!ValidGridCellEnter(gridView, e))
                return;
            gridView_ReEnter(e.RowIndex);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, no data or status work is done.
            if (this.DesignMode)
                return;
            btnAddRoot.Visible = btnAddfolder.Visible = btnAddfile.Visible = false;
            
            // The record count is 0 while the list table has not been loaded yet.
            lblStatus.Text = string.Format(Base.GetIntl(ConstantsBase.Found__0__records_), view.BranerexTableList == null ? 0 : view.BranerexTableList.Rows.Count);

            // Binds the editor to the first row so it is not empty when the form opens.
            if (gridView.Rows.Count > 0)
                gridView_ReEnter(0);
        }

        public override void BranerexFilterCombo()
        {
            base.BranerexFilterCombo();
            // Each combo value has the form "table_field"; the part before the first underscore is
            // used as both a table alias and a column name. For example, "CITY_NAME" registers
            // alias "CITY".
            foreach (KeyValuePair<string, string> kvp in cbFiltersView)
            {
                this.Intf.aliases.Add(kvp.Value.Split('_')[0]);
                // Adds a separator before the next table. A clause like "A" becomes "A,", and one
                // already ending in " ," just gets a trailing space.
                if (!string.IsNullOrEmpty(FromClause))
                {
                    if (!FromClause.EndsWith(" ,")
                        )
                        FromClause += ",";
                    else
                        FromClause += " ";
                }
                AddParameter(kvp.Value.Split('_')[0], "as");

                AddParameter(kvp.Value.Split('_')[0], "as");
            }
           
        }
        public override void BranerexStart()
        {
            // Order matters: the filter aliases are registered before the main table is queued and
            // requested. The request happens only when the view's load flag is set.
            base.BranerexStart();
            this.BringToFront();
            BranerexFilterCombo();
            if (view.GetLoadFlag())
            {
                AddTableView(BranerexCommand, Utils.Null);
                GetTables(this, true);
            }
        }
        
        private void ValidateTable()
        {
            // Each of the four view settings must be non-empty. The exception message names the
            // first missing one after the localized prefix. BranerexData calls this first, so
            // every arriving table fails while the view is not fully configured.
            if (string.IsNullOrEmpty(view.BranerexFieldKey))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "'branerexFieldKey' :");
            if (string.IsNullOrEmpty(view.BranerexFieldDisplay))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "'branerexFieldDisplay' :");
            if (string.IsNullOrEmpty(view.BranerexCommand))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "'branerexCommand' :");
            if (string.IsNullOrEmpty(view.BranerexServerTableName))
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "'branerexServerTableName' :");
            
        }
        public override void BranerexData(DataTable dt)
        {
            ValidateTable();
            // For each filter combo whose table name matches dt, builds one "key-display" string
            // per row. For example, with value "CITY_NAME" and a row CITY=7, NAME=Rome, the string
            // is "7-Rome".
            foreach (KeyValuePair<string, string> kvp in cbFiltersView)
            {
                if (Utils.StringEquals(dt.TableName, kvp.Value.Split('_')[0]))
                {
                    object[] dataValue = new object[dt.Rows.Count];
                    for (int i = 0; i < dt.Rows.Count; ++i)
                    {
                        dataValue[i] = dt.Rows[i][kvp.Value.Split('_')[0]] + "-" + dt.Rows[i][kvp.Value.Split('_')[1]];
                    }
                    cbFiltersViewValues.Add(kvp.Key, dataValue);
                }
            }
            // The three file tables requested by Files are kept in fields for later use by the
            // upload and delete methods. Only the file table is bound to gridFile. Its first row
            // is selected, and that row's key is stored in gridFile.BranerexValueKey, which
            // DeleteFolderFile reads.
            switch (alias_name.ToUpper())
            {
                case "VWPSGFOLDER":
                    dtFolder = dt;
                    break;
                case "VWPSGFOLDERFILE":
                    dtFolderFile = dt;
                    break;
                case "VWPSGFILE":
                    dtFile = dt;
                    gridFile.DataSource = dtFile;
                    if (gridFile.Rows.Count > 0)
                    {
                        gridFile.Rows[0].Selected = true;
                        gridFile.BranerexValueKey = gridFile.Rows[0].Cells[BranerexFieldKey].Value.ToString();
                    }
                    break;
            }
            // Every table other than the main command's own stops here; only the main list
            // continues to the grid setup.
            if (!Utils.StringEquals(alias_name, BranerexCommand))
                return;
            base.BranerexData(dt);
            // A hidden view takes its document identity from Intf.
            if (!view.Visible)
            {
                view.fileName = this.Intf.fileName;
                view.document = this.Intf.document;
                view.modul = this.Intf.modul;
                view.categorie = this.Intf.categorie;

            }


            // Three separate copies of the server table are kept: the displayed list, the base for
            // filtering and the client copy. BranerexTableListFilter is copied before the retyping
            // below, so it keeps the server column types.
            view.BranerexTableList = this.Intf.BranerexTableServer.Copy();
            view.BranerexTableListFilter = BranerexTableList.Copy();
            view.BranerexTableClient = this.Intf.BranerexTableServer.Copy();

            if (!BranerexTableList.Columns.Contains(view.BranerexFieldKey))
                throw new Exception(Base.GetIntl(ConstantsBase.Column_not_found) + ": " + view.BranerexFieldKey);
            if (!BranerexTableList.Columns.Contains(view.BranerexFieldDisplay))
                throw new Exception(Base.GetIntl(ConstantsBase.Column_not_found) + ": " + view.BranerexFieldDisplay);
            // A copy is used because dtColumnsView is cleared further down, while this column
            // metadata is still needed for the grid headers.
            DataTable dtColumnsServer = dtColumnsView.Copy();

            // Clone copies only the schema and no rows, so column types can still be changed. A
            // uniqueidentifier column becomes a string of at most 36 characters, the length of a
            // GUID in text form. Datetime columns are left as they are. A described column missing
            // from the data only produces a message box.
            DataTable dtClone = view.BranerexTableList.Clone();
            foreach (DataRow drColumn in dtColumnsServer.Rows)
            {
                if (!dtClone.Columns.Contains(drColumn["COLUMN_NAME"].ToString()))
                    MessageBox.Show(String.Format("Cannot find the column '{0}'.", drColumn["COLUMN_NAME"].ToString()));
                else
                {
                    if (!Utils.StringEquals(drColumn["v_datatype"], "datetime"))
                        switch (drColumn["v_datatype"].ToString())
                        {
                            case "uniqueidentifier":
                                dtClone.Columns[drColumn["COLUMN_NAME"].ToString()].MaxLength = 36;
                                dtClone.Columns[drColumn["COLUMN_NAME"].ToString()].DataType = typeof(System.String);
                                break;
                            default:
                                break;
                        }

                }
            }

            // The rows are copied into the retyped clone, and the clone then replaces the list as
            // the grid's data source.
            foreach (DataRow dr in view.BranerexTableList.Rows)
            {
                dtClone.Rows.Add(CopyDataRow(dtClone, dr));
            }
            view.BranerexTableList = dtClone;
            gridView.DataSource = view.BranerexTableList;

            foreach (DataGridViewColumn dgvColumn in gridView.Columns)
            {

                // The "Attach" icon column gets a fixed width of 20 and stays visible without
                // metadata.
                if (Utils.StringEquals(dgvColumn.Name, "Attach"))
                {
                    dgvColumn.Width = 20;
                    continue;
                }
                // A column described in the metadata takes its header, width and display order
                // from it; any other column is hidden. A non-numeric v_width or v_col_order makes
                // Convert throw.
                DataRow drColumnView = Utils.TableContains(dtColumnsServer, "COLUMN_NAME", dgvColumn.Name);
                if (drColumnView != null)
                {
                    dgvColumn.HeaderText = drColumnView["v_header"].ToString();
                    dgvColumn.Width = Convert.ToInt32(drColumnView["v_width"].ToString());
                    dgvColumn.DisplayIndex = Convert.ToInt32(drColumnView["v_col_order"]);
                }
                else
                    dgvColumn.Visible = false;
            }

            dtColumnsView.Clear();

            // The left filter list is built only while it is still empty, so reloading the data
            // keeps the user's filter rows. Each filter definition is matched to the first grid
            // column with the same name. For a psgbool filter the stored type is the grid column's
            // value type name, for example "Boolean"; otherwise PSGDATATYPE is stored as it is.
            if (dtFiltersLeft.Rows.Count == 0)
            {

                dtFiltersLeft.Clear();
                gridFilters.DataSource = dtFiltersLeft;
                DataTable dtFiltersClone = dtFiltersView.Copy();
                foreach (DataRow drRow in dtFiltersClone.Rows)
                {
                    foreach (DataGridViewColumn dgvColumn in gridView.Columns)
                    {
                        if (Utils.StringEquals(drRow["PSGCOLUMNNAME"], dgvColumn.Name))
                        {
                            if(Utils.StringEquals(drRow["PSGDATATYPE"], "psgbool"))
                                 dtFiltersLeft.Rows.Add(new object[] { drRow["PSGHEADER"].ToString(), "", dgvColumn.ValueType.Name,drRow["PSGDISPLAY"].ToString(), Convert.ToInt16(drRow["PSGOPERATOR"]) });
                            else
                                dtFiltersLeft.Rows.Add(new object[] { drRow["PSGHEADER"].ToString(), "",drRow["PSGDATATYPE"].ToString(), drRow["PSGDISPLAY"].ToString(), Convert.ToInt16(drRow["PSGOPERATOR"]) });
                            break;
                        }
                    }
                }
                SetFilters(view.BranerexFiltersDock, view.BranerexFiltersType);
            }
            ViewFirstRow();
            lblStatus.Text = string.Empty;

            this.Refresh();
        }
        public override void deletelocal()
        {
            // Works only when exactly one ID is pending. The row is removed from both the list
            // table and the filter table, and then the pending IDs and the current key are
            // cleared.
            if (this.Intf.deleteIDs.Count != 1)
                return;
            base.deletelocal();
            gridView.ClearSelection();
            foreach (string s in this.Intf.deleteIDs)
            {
                DeleteRowGrid(view.BranerexTableList, gridView, view.BranerexFieldKey, s);
                DeleteRowGrid(view.BranerexTableListFilter, gridView, view.BranerexFieldKey, s);
            }
            this.Intf.deleteIDs.Clear();
            this.Intf.SetCurrentPK(view.BranerexServerTableName, string.Empty);
            AfterInOut(gridView.Rows.Count);

            
        }
        /// <summary>
        /// Does nothing beyond the base call when there is no current row.
        /// </summary>
        public override void Modify()
        {

            base.Modify();

            string branerexFK;
            if (gridView.CurrentRow != null)
            {
                // The loading panel is shown only when the editor opens in a separate document
                // view. The finally block of AddViewRow hides it again.
                if (!view.BranerexEditorInView)
                    this.Intf.pLoading.Visible = true;

                // Records the row, its key as the current PK and its index. It then drops the file
                // pane before the editor opens.
                currentGridRow = gridView.CurrentRow;
                branerexFK = gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString();
                this.Intf.SetCurrentPK(view.BranerexServerTableName, branerexFK);
                Base.indexView = gridView.CurrentRow.Index;

                ResetRowAttachments(branerexFK);
                gridFile.EndEdit();
                gridFile.DataSource = dtFile = null;
                scFiles.Panel2Collapsed = true;
                
                if (!view.BranerexEditorInView)
                    this.Intf.RunDocumentView(view);
            }
        }
       

        public override void AddViewRow(DataRow newRow, List<string> othersRows)
        {
            base.AddViewRow(newRow, othersRows);
            // The file pane is unbound and collapsed before any insert work.
            view.newRow = newRow;

            gridFile.EndEdit();
            gridFile.DataSource = dtFile = null;
            scFiles.Panel2Collapsed = true;
            try
            {

                // When whole entities are saved and the editor is separate, this only clears the
                // PK and opens the editor. RefreshViewGrid later adds the grid row, because it
                // handles the Entity plus Add case.
                if (view.BranerexSaveType == SaveType.Entity)
                {
                    SetCurrentPK(view.BranerexServerTableName, "");
                    if (!view.BranerexEditorInView)
                    {
                        ViewGridSetRow();
                        return;
                    }

                }
                // An in-view editor asks for confirmation. Declining returns, but the finally
                // block still runs.
                if (view.BranerexEditorInView)
                {
                    bool ok = this.Validate();
                    if (!Utils.ConfirmInsert())
                        return;
                }
                // Without a supplied row, a new one is built from the list table's schema.
                if (newRow == null)
                    newRow = view.BranerexTableList.NewRow();

                // A child view links the new row to its parent entity, but only when the table has
                // the parent column.
                if (!string.IsNullOrEmpty(entityID))
                {
                    if (newRow.Table.Columns.Contains(ConstantsBase.BRANEREX_PARENT))
                        newRow[ConstantsBase.BRANEREX_PARENT] = entityID;
                }
                // An empty key gets a new BranerexGuid; an existing key is reused as newID.
                if (string.IsNullOrEmpty(newRow[view.BranerexFieldKey].ToString()))
                {
                    this.Intf.newID = BranerexGuid;
                    newRow[view.BranerexFieldKey] = this.Intf.newID;
                }
                else
                    this.Intf.newID = newRow[view.BranerexFieldKey].ToString();

                // The insert command is appended to any commands passed in, and all of them are
                // sent in one batch.
                othersRows.Add(branerexInsert(newRow, view.BranerexServerTableName, view.BranerexFieldKey, this.Intf.newID, true, 0));

                branerexMultiCommand(ref othersRows, this);

                
                // Here a false result is the case that applies the local changes, the same as in
                // DeleteViewRow, DeleteFile and CallBackFiles.
                if (!VerifyCommand())
                {
                    // The new row goes to the top of the list. A top-level view with no entityID
                    // clears its filters and filters again. ViewRow then moves the selection to
                    // the new key.
                    view.BranerexTableList.Rows.InsertAt(newRow, 0);

                    SetCurrentPK(view.BranerexServerTableName, this.Intf.newID);
                    gridView.DataSource = view.BranerexTableList;
                    if (string.IsNullOrEmpty(entityID))
                    {
                        ClearGridFiltre(gridFilters, ref strFilters);
                        GetTableFilter(strFilters);
                    }

                    gridView.Refresh();
                    ViewRow(gridView, this.Intf.newID);


                    AfterInOut(gridView.Rows.Count);
                    if (!view.BranerexEditorInView)
                        ViewGridSetRow();
                    else
                        chkModify.Checked = true;
                    view.insertlocal(newRow);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (!view.BranerexEditorInView)
                    this.Intf.pLoading.Visible = false;
                bBlockActivity = false;
            }
        }
        public override void DeleteViewRow(List<string> othersRows)
        {

            // Deleting needs rows, a selection and the user's confirmation, in that order.
            if (gridView.Rows.Count == 0)
                return;
            if (gridView.SelectedRows.Count == 0)
                return;
            if (!Utils.ConfirmDelete())
                return;

            gridFile.EndEdit();
            gridFile.DataSource = dtFile = null;
            scFiles.Panel2Collapsed = true;

            // bPopulateView is set so that RefreshViewGrid does its work on the next refresh.
            base.DeleteViewRow(othersRows);
            Base.bPopulateView = true;
            this.Intf.deleteIDs.Clear();
            // Each selected row is removed from both local tables before the server commands are
            // sent. Rows with a negative index are skipped.
            foreach (DataGridViewRow dgvRows in gridView.SelectedRows)
            {
                if (dgvRows.Index < 0)
                    continue;
                string strID = dgvRows.Cells[view.BranerexFieldKey].Value.ToString();
                DeleteRowGrid(view.BranerexTableList, gridView, view.BranerexFieldKey, strID);
                DeleteRowGrid(view.BranerexTableListFilter, gridView, view.BranerexFieldKey, strID);
                othersRows.Add(branerexDelete(view.BranerexServerTableName, strID, view.BranerexFieldKey));
            }

            branerexMultiCommand(ref othersRows);
            // On the success result the ID is cleared, the count is updated and the editor is
            // disabled. An in-view editor is unchecked in every case.
            if (!VerifyCommand(""))
            {
                ID = string.Empty;
                AfterInOut(gridView.Rows.Count);
                panelEditor.Enabled = false;
                
            }
            if (view.BranerexEditorInView)
                chkModify.Checked = false;
            
        }


        public override void LookupInView()
        {
            base.LookupInView();


            // GetFiltersView fills strFilters from the filter grid. When strFilters is exactly "
            // AND", the current grid is left unfiltered.
            GetFiltersView("BranerexValueField");

            if (strFilters == " AND")
                return;

            // The filtered table becomes the grid source. The first row is selected, and the first
            // visible cell is made current, because an invisible cell cannot be the current cell.
            view.BranerexTableListFilter = GetTableFilter(strFilters);
            gridView.DataSource = view.BranerexTableListFilter;
            if (gridView.Rows.Count > 0)
            {
                gridView.ClearSelection();
                gridView.Rows[0].Selected = true;
                foreach (DataGridViewCell cell in gridView.Rows[0].Cells)
                {
                    if (cell.Visible)
                    {
                        gridView.CurrentCell = cell;
                        break;
                    }
                }
                // Rebinds the editor to the new first row and updates the count.
                gridView_ReEnter(0);
            }
            AfterInOut(gridView.Rows.Count);
        }
        public override void CancelEntity()
        {
            base.CancelEntity();

            // After a cancel, the editor shows the current key's row again. With no recorded row
            // it uses "1 = 0", which matches no row, so the editor is left empty.
            if (view.currentGridRow != null)
                view.bsEditor.DataSource = new DataView(view.BranerexTableList, view.BranerexFieldKey + " = '" + GetCurrentPK(view.BranerexServerTableName) + "'", "", DataViewRowState.CurrentRows);
            else
                view.bsEditor.DataSource = new DataView(view.BranerexTableList, "1 = 0", "", DataViewRowState.CurrentRows);
        }
        
        private void gridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Selects the clicked row. When its key differs from the stored PK, the cached folder
            // and file tables are dropped and the pane collapses, so no other row's files are
            // shown.
            if (gridView.CurrentRow != null)
            {
                gridView.CurrentRow.Selected = true;
                string branerexKey = gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString();
                if (!Utils.StringEquals(branerexKey, this.Intf.GetCurrentPK(view.BranerexServerTableName)))
                {
                    this.dtFolder = this.dtFolderFile = this.dtFile = null;
                    scFiles.Panel2Collapsed = true;
                }
                this.Intf.SetCurrentPK(view.BranerexServerTableName, branerexKey);
                gridView.CurrentRow.Selected = true;
            }
        }
        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Marks the start time, records the row and its key, switches to Modify and resets its
            // attachments. It then opens the separate editor, or checks chkModify for an in-view
            // editor.
            this.Intf.branerexFirstDate = DateTime.Now;
            if (gridView.CurrentRow != null)
            {
                gridView.CurrentRow.Selected = true;
                this.Intf.SetCurrentPK(view.BranerexServerTableName, gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString());
                Base.indexView = gridView.CurrentRow.Index;
                currentGridRow = gridView.CurrentRow;
                view.BranerexEditorType = EditorType.Modify;
                ResetRowAttachments(gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString());
                if (!view.BranerexEditorInView)
                    this.Intf.RunDocumentView(view);
                else
                    chkModify.Checked = true;

            }
        }
        
        private void ViewGridSetRow()
        {

            // The row is recorded only outside field saving and Modify mode; the double-click
            // handler records it before Modify. The document view is opened every time.
            if (view.BranerexSaveType != SaveType.Field && view.BranerexEditorType != EditorType.Modify)
            {
                if (gridView.CurrentRow != null)
                {
                    this.Intf.SetCurrentPK(view.BranerexServerTableName, gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString());
                    Base.indexView = gridView.CurrentRow.Index;
                    currentGridRow = gridView.CurrentRow;
                }
            }
            this.Intf.RunDocumentView(view);
        }
        void gridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Repaints only while the grid still has a current row and cell.
            if (gridView.CurrentRow == null || gridView.CurrentCell == null)
                return;
            this.Refresh();

        }
        void gridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Numbers the row headers from 1. Every column whose name starts with "branerex",
            // ignoring case, is shown as check box cells.
            foreach (DataGridViewRow gRow in gridView.Rows)
            {
                gRow.HeaderCell.Value = (gRow.Index + 1).ToString().Trim();
                foreach (DataGridViewColumn gColumn in gridView.Columns)
                {
                    if (gColumn.Name.ToLower().StartsWith("branerex"))
                    {
                        gridView[gColumn.Index, gRow.Index] = new DataGridViewCheckBoxCell();
                    }
                }
            }
            // Sizes the header width to the last row's number plus one extra digit, plus 30
            // pixels. With 250 rows it measures "2509". The Graphics object is disposed right
            // after use.
            if (gridView.Rows.Count > 0)
            {
                string s = gridView.Rows[gridView.Rows.Count - 1].HeaderCell.Value.ToString();
                Graphics g = this.CreateGraphics();
                gridView.RowHeadersWidth = (int)g.MeasureString(s + '9', this.Font).Width + 30;
                g.Dispose();
            }
            gridView.Refresh();
        }
        private void gridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any edit clears the status text.
            lblStatus.Text = string.Empty;
        }
        private void gridView_CurrentCellChanged(object sender, EventArgs e)
        {
            // Keeps Base.indexView in step with the current row and keeps that row selected.
            if (gridView == null || gridView.CurrentRow == null)
                return;
            Base.indexView = gridView.CurrentRow.Index;

            gridView.CurrentRow.Selected = true;
        }
       
        public void RefreshViewGrid(DataRow rowDoc, View view, string _keyField)
        {
            // Does nothing unless a populate was requested through Base.bPopulateView.
            if (!Base.bPopulateView)
                return;

            ImageConverter btConv = new ImageConverter();

            // Adds the grid row for an entity that was saved in Add mode, using newID as its key.
            // The attachment and file columns are filled from ExtraText4, ExtraText5 and
            // ExtraText6. The Attach icon depends on whether the ID is empty. When both flags are
            // set, the files icon wins because it is written last.
            if (!Base.bCancelEntity && this.view.BranerexSaveType == SaveType.Entity && this.view.BranerexEditorType == EditorType.Add)
            {
                newRow = this.view.BranerexTableList.NewRow();
                newRow[this.view.BranerexFieldKey] = this.Intf.newID;
                if(this.view.BranerexHasAttachement)
                {
                    newRow[ConstantsBase.BRANEREX_UPLOAD_ID] = this.view.ExtraText4;
                    newRow[ConstantsBase.BRANEREX_UPLOAD_SRC] = this.view.ExtraText5;
                    if (!string.IsNullOrEmpty(this.view.ExtraText4))
                        newRow["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach,typeof(byte[]));
                    else
                        newRow["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                }
                if (this.view.BranerexHasFiles)
                {
                    newRow["branerexFolderID"] = this.view.ExtraText6;
                    if (!string.IsNullOrEmpty(this.view.ExtraText6))
                        newRow["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                    else
                        newRow["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                }

                // The new row goes first in the list; it is selected, the filters are cleared and
                // the count is updated. The row and its index are then recorded for the copy
                // below.
                this.view.BranerexTableList.Rows.InsertAt(newRow, 0);
                SetCurrentPK(this.view.BranerexServerTableName, this.Intf.newID);
                ViewRow(gridView, this.Intf.newID);
                ClearGridFiltre(gridFilters, ref strFilters);
                AfterInOut(gridView.Rows.Count);

                Base.indexView = gridView.CurrentRow.Index;
                currentGridRow = gridView.CurrentRow;
            }
            // Stops when no grid row is recorded or the recorded row is no longer in the grid.
            if (currentGridRow == null || currentGridRow.Index < 0)
                return;

            Cursor.Current = Cursors.WaitCursor;
            if (!Base.bCancelEntity)
            {
                // Finds the list row whose key matches rowDoc; that row and the grid row are
                // updated together.
                DataRow dr = null;

                foreach (DataRow drRow in this.view.BranerexTableList.Rows)
                {
                    if (!Utils.StringEquals(rowDoc[BranerexFieldKey], drRow[BranerexFieldKey]))
                        continue;
                    dr = drRow;
                    break;
                }

                // Only columns that rowDoc also has are copied. The rules are applied in this
                // order. Null becomes DBNull. The key column is then skipped. The text "true" or
                // "false", in any case, becomes a boolean. A DateTime equal to Utils.NullDateTime
                // becomes DBNull, and other dates are converted. Any other value is copied as it
                // is.
                foreach (DataColumn dataColumn in this.view.BranerexTableList.Columns)
                {
                    if (!rowDoc.Table.Columns.Contains(dataColumn.ColumnName))

                        continue;
                    if (rowDoc[dataColumn.ColumnName]==null||rowDoc[dataColumn.ColumnName]==System.DBNull.Value)
                    {
                        currentGridRow.Cells[dataColumn.ColumnName].Value = System.DBNull.Value;
                        dr[dataColumn.ColumnName] = System.DBNull.Value;
                        continue;
                    }
                    if(Utils.StringEquals(dataColumn.ColumnName, BranerexFieldKey))
                        continue;
                    if (rowDoc[dataColumn.ColumnName].ToString().ToLower() == "true")
                    {
                        currentGridRow.Cells[dataColumn.ColumnName].Value = true;
                        dr[dataColumn.ColumnName] = true;
                        continue;
                    }
                    if (rowDoc[dataColumn.ColumnName].ToString().ToLower() == "false")
                    {
                        currentGridRow.Cells[dataColumn.ColumnName].Value = false;
                        dr[dataColumn.ColumnName] = false;
                        continue;
                    }
                    if (dataColumn.DataType.Equals(typeof(DateTime)))
                    {
                        if (Convert.ToDateTime(rowDoc[dataColumn.ColumnName]) == Utils.NullDateTime)
                        {
                            currentGridRow.Cells[dataColumn.ColumnName].Value = System.DBNull.Value; ;
                            dr[dataColumn.ColumnName] = System.DBNull.Value; ;
                            continue;

                        }
                    }
                    
                    if (dataColumn.DataType.Equals(typeof(DateTime)))
                    {

                        currentGridRow.Cells[dataColumn.ColumnName].Value = Convert.ToDateTime(rowDoc[dataColumn.ColumnName]);
                        dr[dataColumn.ColumnName] = Convert.ToDateTime(rowDoc[dataColumn.ColumnName]);
                    }
                    else
                    {
                        currentGridRow.Cells[dataColumn.ColumnName].Value = rowDoc[dataColumn.ColumnName];
                        dr[dataColumn.ColumnName] = rowDoc[dataColumn.ColumnName];
                    }
                }
                // Applies the current sort again so that the edited row moves to its sorted
                // position.
                if (gridView.SortOrder == SortOrder.Ascending)
                    gridView.Sort(gridView.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
                if (gridView.SortOrder == SortOrder.Descending)
                    gridView.Sort(gridView.SortedColumn, System.ComponentModel.ListSortDirection.Descending);
            }
            // Even after a cancel, the row with rowDoc's key is selected, editing is ended and the
            // grid takes focus.
            ViewRow(gridView, rowDoc[_keyField].ToString());
            gridView.EndEdit();
            gridView.Select();
            gridView.Focus();
            Cursor.Current = Cursors.Default;
        }
        
        void AfterInOut(int count)
        {
            // Updates the record count. When the view has files, it also reloads the file pane for
            // the current row.
            lblStatus.Text = string.Format(Base.GetIntl(ConstantsBase.Found__0__records_), count);
            ssView.Refresh();
            if (view.BranerexHasFiles)
                Files();
            
        }
        private void gridView_Load(object sender, EventArgs e)
        {
            // Sorting is applied only when the grid already has columns and a sorted column.
            if (gridView.Columns.Count == 0 || gridView.SortedColumn == null)
                return;
            // The sort column is BranerexColumnSort, or BranerexFieldDisplay when that is empty.
            // The direction is descending only for SortOrder.Descending; otherwise it is
            // ascending.
            string column = string.IsNullOrEmpty(BranerexColumnSort) ? BranerexFieldDisplay : BranerexColumnSort;
            if (!string.IsNullOrEmpty(column))
            {
                gridView.Sort(gridView.Columns[column], view.BranerexSortOrder == SortOrder.Descending ? System.ComponentModel.ListSortDirection.Descending : System.ComponentModel.ListSortDirection.Ascending);
                gridView.Columns[column].HeaderCell.SortGlyphDirection = view.BranerexSortOrder;
            }
            gridView.Refresh();
        }
       
        void gridView_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key acts like the delete button, but only when there is a current row.
            if (e.KeyData == Keys.Delete)
            {
                if (gridView.CurrentRow != null)
                    this.btnDelete_Click(null, null);
            }
        }
        public override void UploadFile()
        {

            base.UploadFile();
            if (gridView.CurrentRow == null)
                return;
            // FilterIndex counts from 1, so "All files" is preselected.
            OpenFileDialog openUpload = new OpenFileDialog();
            openUpload.InitialDirectory = @"d:\";
            openUpload.Filter = "All files (*.*)|*.*|Text files|*.txt|Images|*.jpg";
            openUpload.FilterIndex = 1;
            openUpload.RestoreDirectory = true;
            if (openUpload.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(openUpload.FileName))
                {
                    if (gridView.CurrentRow != null)
                    {
                        // The local path and the row key are kept in ExtraText1 and ExtraText2 for
                        // BranerexAfterUpload. The false flag makes it attach the file directly to
                        // the row.
                        ExtraText1 = openUpload.FileName;
                        ExtraText2 = gridView.CurrentRow.Cells[view.fieldKey].Value.ToString();
                        bBranerexFilePath = false;
                        BranerexUpload(ExtraText1, ExtraText2, null, pUD);
                    }
                }
            }
        }
        public override void DownloadFile()
        {
            base.DownloadFile();
            if (gridView.CurrentRow == null)
                return;
            // Does nothing when the row has no upload ID.
            if (gridView.CurrentRow.Cells[ConstantsBase.BRANEREX_UPLOAD_ID].Value == null || string.IsNullOrEmpty(gridView.CurrentRow.Cells[ConstantsBase.BRANEREX_UPLOAD_ID].Value.ToString()))
                return;
            ExtraText2 = gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString();
            // The local target path is the working directory, then AppendFilePath, then a fresh
            // GUID in lowercase with its first five characters dropped, then the upload ID.
            // BranerexAfterDownload then opens this path.
            ExtraText1 = Directory.GetCurrentDirectory() + AppendFilePath + BranerexGuid.ToLower().Substring(5) + gridView.CurrentRow.Cells[ConstantsBase.BRANEREX_UPLOAD_ID].Value.ToString();
            BranerexDownload(ExtraText2, ExtraText1, null);
        }
        public override void DeleteFile()
        {
            base.DeleteFile();
            if (gridView.CurrentRow == null)
                return;
            // Needs an upload ID on the row and the user's confirmation.
            if (gridView.CurrentRow.Cells[ConstantsBase.BRANEREX_UPLOAD_ID].Value == null || string.IsNullOrEmpty(gridView.CurrentRow.Cells[ConstantsBase.BRANEREX_UPLOAD_ID].Value.ToString()))
                return;
            if (!Utils.ConfirmDeleteFile())
                return;

            ImageConverter btConv = new ImageConverter();


            ExtraText2 = gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString();
            // For the matching row, sends two updates that set the upload ID and source to empty.
            // On the success result, the local columns become DBNull and the icon switches to
            // Attach0.
            foreach (DataRow dr in BranerexTableList.Rows)
            {
                if (Utils.StringEquals(dr[view.BranerexFieldKey], ExtraText2))
                {
                    branerexCommands.Clear();
                    branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, ExtraText2, view.BranerexFieldKey, "", ConstantsBase.BRANEREX_UPLOAD_ID, ConstantsBase.BRANEREX_ID, false));
                    branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, ExtraText2, view.BranerexFieldKey, "", ConstantsBase.BRANEREX_UPLOAD_SRC, ConstantsBase.BRANEREX_ID, false));
                    branerexMultiCommand(ref branerexCommands, this);
                    if (!VerifyCommand())
                    {
                        dr[ConstantsBase.BRANEREX_UPLOAD_ID] = DBNull.Value;
                        dr[ConstantsBase.BRANEREX_UPLOAD_SRC] = DBNull.Value;
                        dr["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                    }
                }
            }

        }



        public override void CallBackFiles(string id, string branerexFolderID)
        {
            base.CallBackFiles(id, branerexFolderID);
            ImageConverter btConv = new ImageConverter();
            string psgcommand = branerexUpdate(view.BranerexServerTableName, id, view.BranerexFieldKey, branerexFolderID, "branerexFolderID", "branerexID", false);
            // On the success result, every list row with this id gets the folder ID. Its icon
            // becomes Attach0 when the ID is empty and Attach otherwise.
            if (!VerifyCommand())
            {
                foreach (DataRow dr in view.BranerexTableList.Rows)
                    if (Utils.StringEquals(dr[view.BranerexFieldKey], id))
                    {
                        dr["branerexFolderID"] = branerexFolderID;
                        if (string.IsNullOrEmpty(branerexFolderID))
                            dr["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                        else
                            dr["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                    }
            }
            // The grid is selected through Invoke, so this runs on the grid's UI thread.
            object o = gridView.Invoke(new Action(() => this.gridView.Select()));

        }
        private void gridFile_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to a click in the "open" column of the focused file grid, with valid
            // indexes.
            if (!gridFile.Focused)
                return;
            if (gridFile.CurrentRow == null || gridFile.CurrentCell == null)
                return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (Utils.StringEquals(gridFile.Columns[gridFile.CurrentCell.ColumnIndex].Name, open.Name))
            {
                // Downloads the clicked file to the working directory plus AppendFilePath plus its
                // stored file name.
                ExtraText2 = gridFile.CurrentRow.Cells[gridFile.BranerexFieldKey].Value.ToString();//id server = destination
                ExtraText1 = Directory.GetCurrentDirectory() + AppendFilePath + gridFile.CurrentRow.Cells[ConstantsBase.BRANEREX_FILE_NAME].Value.ToString();
                BranerexDownload(ExtraText2, ExtraText1, null);
            }
                
        }
       
        public override void Files()
        {

            // Needs a current row. The file pane is cleared and collapsed before reloading.
            if (gridView.CurrentRow == null)
                return;
            gridFile.EndEdit();
            gridFile.DataSource = null;
            scFiles.Panel2Collapsed = true;
            base.Files();

            string EntityName = gridView.CurrentRow.Cells[BranerexFieldDisplay].Value == null ? string.Empty : gridView.CurrentRow.Cells[BranerexFieldDisplay].Value.ToString();
            // The folder ID, or an empty string when it is null, goes into ExtraText3 and the row
            // key into ExtraText2. All three file tables are requested with that folder ID. The
            // alias switch in BranerexData stores tables with these aliases.
            ExtraText3 = gridView.CurrentRow.Cells["branerexFolderID"].Value == null ? string.Empty : gridView.CurrentRow.Cells["branerexFolderID"].Value.ToString();
            ExtraText2 = gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString();
            AddTable("VWPSGFOLDER", ExtraText3);
            AddTable("VWPSGFOLDERFILE", ExtraText3);
            AddTable("VWPSGFILE", ExtraText3);
            GetTables(this,true);

        }

        internal override void AddFolderFile()
        {
            base.AddFolderFile();
            OpenFileDialog openUpload = new OpenFileDialog();
            openUpload.InitialDirectory = @"d:\";
            openUpload.Filter = "All files (*.*)|*.*|Text files|*.txt|Images|*.jpg";
            openUpload.FilterIndex = 1;
            openUpload.RestoreDirectory = true;
            if (openUpload.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(openUpload.FileName))
                {
                    // The file gets a new GUID as its ID, kept in ExtraText2. The true flag sends
                    // BranerexAfterUpload into the folder branch.
                    ExtraText1 = openUpload.FileName;
                    ExtraText2 = BranerexGuid;

                    
                    bBranerexFilePath = true;

                    BranerexUpload(ExtraText1, ExtraText2, null, pUD);
                }
            }
        }
        
        internal override void DeleteFolderFile()
        {
            base.DeleteFolderFile();
            if (!Utils.ConfirmDelete())
                return;

            ImageConverter btConv = new ImageConverter(); 
            // Holds the current grid row's key, which is used to reset that row below.
            string selectedFileId = gridView.CurrentRow.Cells[view.fieldKey].Value.ToString();

            branerexCommands.Clear();
            // Removes each link row that points at the selected file, skipping rows already marked
            // deleted. After a removal, i is stepped back so the next row, which has shifted into
            // slot i, is still checked. With rows [A,B], removing A at i=0 gives i=-1, then 0,
            // which checks B.
            for (int i = 0; i < dtFolderFile.Rows.Count; ++i)
            {
                DataRow dr = dtFolderFile.Rows[i];
                if (DataRowState.Deleted == dtFolderFile.Rows[i].RowState)
                {
                    continue;
                }
                if (!Utils.StringEquals(dr["branerexFileId"], gridFile.BranerexValueKey))
                    continue;
                branerexCommands.Add(branerexDelete("VWPSGFOLDERFILE", gridFile.BranerexValueKey, "branerexID", false));
                dtFolderFile.Rows.Remove(dr);
                i -= 1;
            }
            // Removes the file row itself and queues its delete.
            DataRow[] drArr = dtFile.Select("branerexID = '" + gridFile.BranerexValueKey + "'");
            if(drArr != null && drArr.Length > 0)
            {
                branerexCommands.Add(branerexDelete("VWPSGFILE", gridFile.BranerexValueKey, "branerexID", false));
                dtFile.Rows.Remove(drArr[0]);
            }

            gridFile.EndEdit();
            gridFile.DataSource = dtFile;
            // When the folder no longer has files, the grid row's folder ID and icon are reset and
            // an update is queued. The folder row matching ExtraText3, set by Files, is then
            // deleted. All queued commands are sent in one batch at the end.
            if(gridFile.Rows.Count == 0)
            {
                foreach (DataRow dr in view.BranerexTableList.Rows)//reset bmp column
                {
                    if (!Utils.StringEquals(dr[view.BranerexFieldKey], selectedFileId))
                        continue;
                    dr["branerexFolderID"] = string.Empty;
                    dr["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                    branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, selectedFileId, view.BranerexFieldKey, "", "branerexFolderID", ConstantsBase.BRANEREX_ID, false));
                }//reset bmp column
                DataRow[] drArr1 = dtFolder.Select("psgfolderid = '" + ExtraText3 + "'");
                if (drArr1 != null && drArr1.Length > 0)
                {
                    branerexCommands.Add(branerexDelete("VWPSGFOLDER", ExtraText3, "branerexFolderID", false));
                    dtFolder.Rows.Remove(drArr1[0]);
                }
            }
            branerexMultiCommand(ref branerexCommands, this);

        }

        public override void BranerexAfterUpload(bool abort, List<string> cmds)
        {
            // Waits one second, then runs the base handling. An aborted upload stops here.
            Thread.Sleep(1000);
            base.BranerexAfterUpload(abort, cmds);
            if (abort)
                return;
            FileInfo fileInfo = new FileInfo(ExtraText1);
            ImageConverter btConv = new ImageConverter();
            if (!bBranerexFilePath)
            {
                // Direct attachment: queues updates that set the row's upload ID to the file name
                // from Utils.GetFile and the source to the full path. The batch is sent, then the
                // local row gets the same values and the Attach icon. The grid is selected through
                // Invoke.
                if (gridView.CurrentRow != null)
                {
                    branerexCommands.Clear();
                    branerexCommands.Add(branerexUpdate(BranerexServerTableName, ExtraText2, view.BranerexFieldKey, Utils.GetFile(ExtraText1), ConstantsBase.BRANEREX_UPLOAD_ID, ConstantsBase.BRANEREX_ID, false));
                    branerexCommands.Add(branerexUpdate(BranerexServerTableName, ExtraText2, view.BranerexFieldKey, ExtraText1, ConstantsBase.BRANEREX_UPLOAD_SRC, ConstantsBase.BRANEREX_ID, false));
                    branerexMultiCommand(ref branerexCommands, this);
                    foreach (DataRow dr in BranerexTableList.Rows)
                    {
                        if (Utils.StringEquals(dr[view.BranerexFieldKey], ExtraText2))
                        {
                            dr[ConstantsBase.BRANEREX_UPLOAD_ID] = Utils.GetFile(ExtraText1);
                            dr[ConstantsBase.BRANEREX_UPLOAD_SRC] = ExtraText1;
                            dr["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                        }
                    }
                    gridView.Invoke(new Action(() => gridView.Select()));
                }
            }
            else
            {


                // Folder mode: the grid row key is needed to link the folder to the row.
                string LocalID = gridView.CurrentRow.Cells[view.fieldKey].Value.ToString();
                branerexCommands.Clear();

                // With no folder yet, this creates one with a new GUID in ExtraText3. It queues
                // the folder insert and then an update that stores the folder ID on the grid row.
                if (dtFolder.Rows.Count == 0)
                {
                    DataRow drFolder = dtFolder.NewRow();
                    ExtraText3 = BranerexGuid;
                    drFolder[ConstantsBase.BRANEREX_FOLDER_ID] = ExtraText3;
                    drFolder["branerexCommand"] = view.BranerexCommand;
                    drFolder["branerexLinkID"] = "";
                    drFolder["branerexManage"] = "";
                    drFolder["branerexUploadDate"] = DateTime.Now.Date;
                    branerexCommands.Add(branerexInsert(drFolder, "VWPSGFOLDER", true, 0));
                    branerexCommands.Add(branerexUpdate(
                            view.BranerexServerTableName,
                            LocalID,
                            view.BranerexFieldKey,
                            drFolder[ConstantsBase.BRANEREX_FOLDER_ID].ToString(),
                            ConstantsBase.BRANEREX_FOLDER_ID,
                            ConstantsBase.BRANEREX_ID,
                            true));
                    dtFolder.Rows.Add(drFolder);
                }

                // Adds a link row with its own GUID that joins file ExtraText2 to folder
                // ExtraText3, then the file row itself. Each is queued as an insert and added
                // locally.
                DataRow drFolderFile = dtFolderFile.NewRow();
                drFolderFile[ConstantsBase.BRANEREX_FOLDER_ID] = BranerexGuid;
                drFolderFile["branerexFileId"] = ExtraText2;
                drFolderFile["branerexX"] = ExtraText3;
                branerexCommands.Add(branerexInsert(drFolderFile, "VWPSGFOLDERFILE", true, 0));
                dtFolderFile.Rows.Add(drFolderFile);

                DataRow drFile = dtFile.NewRow();
                drFile[ConstantsBase.BRANEREX_ID] = ExtraText2;
                drFile[ConstantsBase.BRANEREX_FILE_NAME] = Utils.GetFile(ExtraText1);
                drFile[ConstantsBase.BRANEREX_UPLOAD_SRC] = ExtraText1;
                drFile["branerexUploadDate"] = DateTime.Now.Date;
                drFile["branerexType"] = "application/octet-stream";
                branerexCommands.Add(branerexInsert(drFile, "VWPSGFILE", true, 0));

                bool bok = gridFile.EndEdit();
                dtFile.Rows.Add(drFile);
                gridFile.DataSource = dtFile;

                // All queued commands go in one batch: folder, row update, link, then file.
                branerexMultiCommand(ref branerexCommands, this);
                gridFile.Enabled = true;


                // When the file grid has files, the grid row shows the folder ID and the Attach
                // icon.
                if (gridFile.Rows.Count > 0)
                {
                    foreach (DataRow dr in view.BranerexTableList.Rows)//reset bmp column
                    {
                        if (!Utils.StringEquals(dr[view.BranerexFieldKey], LocalID))
                            continue;
                        dr["branerexFolderID"] = ExtraText3;
                        dr["Attach"] = (byte[])btConv.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                    }//reset bmp column
                }
            }
        }
        public override void BranerexAfterDownload(bool abort, List<string> cmds)
        {
            base.BranerexAfterDownload(abort, cmds);
            // A finished download is opened by starting a process on the local path in ExtraText1.
            if (!abort)
            {
                System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();
                procInfo.FileName = ExtraText1;
                System.Diagnostics.Process.Start(procInfo);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when it exists, then the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates gridView and adds the column schemas for dtColumnsView and dtFiltersView; in
        /// dtFiltersView, PSGDISPLAY is an expression column that mirrors PSGCOLUMNNAME. It sizes
        /// the inherited panels and places gridView, read-only and with no user row adds or
        /// deletes, in the file splitter's first panel. It also wires the form's Load event to
        /// gridView_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.dtColumnsView.Columns.AddRange(new DataColumn[] { new DataColumn("COLUMN_NAME"), new DataColumn("v_header"), new DataColumn("v_width"), new DataColumn("v_col_order"), new DataColumn("v_align"), new DataColumn("v_datatype") });
            this.dtFiltersView.Columns.AddRange(new DataColumn[] { new DataColumn("PSGCOLUMNNAME"), new DataColumn("PSGHEADER"), new DataColumn("PSGDESCRIPTION"), new DataColumn("PSGOPERATOR"), new DataColumn("PSGDATATYPE"), new DataColumn("PSGDISPLAY", typeof(string), "PSGCOLUMNNAME") });
            this.paneltoolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
            this.scFilter.Panel1.SuspendLayout();
            this.scFilter.Panel2.SuspendLayout();
            this.scFilter.SuspendLayout();
            this.tcView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).BeginInit();
            this.scEditor.Panel1.SuspendLayout();
            this.scEditor.Panel2.SuspendLayout();
            this.scEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).BeginInit();
            this.scFiles.Panel1.SuspendLayout();
            this.scFiles.Panel2.SuspendLayout();
            this.scFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).BeginInit();
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.panelAntet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // paneltoolbar
            // 
            this.paneltoolbar.Size = new System.Drawing.Size(762, 25);
            // 
            // scFilter
            // 
            this.scFilter.Size = new System.Drawing.Size(207, 367);
            // 
            // tcView
            // 
            this.tcView.Size = new System.Drawing.Size(207, 367);
            // 
            // tsMenu
            // 
            this.tsMenu.Size = new System.Drawing.Size(203, 61);
            // 
            // tpFilterGrid
            // 
            this.tpFilterGrid.Size = new System.Drawing.Size(199, 335);
            // 
            // scEditor
            // 
            this.scEditor.Size = new System.Drawing.Size(551, 367);
            this.scEditor.SplitterDistance = 164;
            // 
            // scFiles
            // 
            this.scFiles.Panel1.Controls.Add(this.gridView);
            this.scFiles.Size = new System.Drawing.Size(551, 367);
            this.scFiles.SplitterDistance = 128;
            // 
            // gridFile
            // 
            this.gridFile.AutoGenerateColumns = false;
            this.gridFile.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(153)))));
            // 
            // pUD
            // 
            this.pUD.Location = new System.Drawing.Point(122, 172);
            this.pUD.Size = new System.Drawing.Size(361, 23);
            // 
            // pbUD
            // 
            this.pbUD.Size = new System.Drawing.Size(124, 16);
            // 
            // panelAntet
            // 
            this.panelAntet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAntet.Size = new System.Drawing.Size(741, 34);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToOrderColumns = true;
            this.gridView.AllowUserToResizeColumns = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeight = 23;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.GridColor = System.Drawing.Color.Silver;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersWidth = 50;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.gridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView.Size = new System.Drawing.Size(551, 235);
            this.gridView.TabIndex = 0;
            // 
            // ViewGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 446);
            this.Name = "ViewGrid";
            this.Text = "BranerexGrid";
            this.Load += new System.EventHandler(this.gridView_Load);
            this.paneltoolbar.ResumeLayout(false);
            this.paneltoolbar.PerformLayout();
            this.scFilter.Panel1.ResumeLayout(false);
            this.scFilter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
            this.scFilter.ResumeLayout(false);
            this.tcView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
            this.scEditor.Panel1.ResumeLayout(false);
            this.scEditor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).EndInit();
            this.scEditor.ResumeLayout(false);
            this.scFiles.Panel1.ResumeLayout(false);
            this.scFiles.Panel2.ResumeLayout(false);
            this.scFiles.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).EndInit();
            this.scFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).EndInit();
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container, disposed by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The main grid, docked to fill the first panel of scFiles. It is public so other code can
        /// reach it.
        /// </summary>
        public DataGridView gridView;
        
    }
}
