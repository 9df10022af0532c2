/*
 * Keeps local copies of the user, group, document, membership and document-assignment tables,
 * shows them in the Users and Groups tabs, and edits them. BranerexStart registers the five tables
 * to load, BranerexData fills the matching local table as each one arrives, and BranerexBind
 * chooses which columns appear. The toolbar handlers record the target grid in _currentGrid, and
 * for deletes the key in _currentKeyValue, then either open an edit dialog or call
 * branerexAdminDelete. The insertlocal and deletelocal overrides later read those two fields to
 * decide which local tables to update. Selecting a user or group sets currentUser or currentGroup,
 * and the detail grids are filtered by that key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using PriteVik;
using Admin;

namespace dorledex
{
    /// <summary>
    /// System access
    /// </summary>
    [NoView]
    [EditorClass()]
    public partial class Admin : Base
    {
        /// <summary>
        /// Local tables filled by BranerexData, one per server table, and bound to the grids;
        /// insertlocal and deletelocal keep them in step with the server.
        /// </summary>
        public UsersBE.UserDataTable users = new UsersBE.UserDataTable();
        public GroupsBE.GroupDataTable groups = new GroupsBE.GroupDataTable();
        public AccessBE.psgdocDataTable psgdoc = new AccessBE.psgdocDataTable();
        public AccessBE.psguconDataTable psgucon = new AccessBE.psguconDataTable();
        public AccessBE.psgudocDataTable psgudoc = new AccessBE.psgudocDataTable();

        /// <summary>
        /// Rows waiting to be added: insertlocal appends rowUser, rowGroup, rowPsgucon or
        /// rowPsgudoc, depending on _currentGrid. The CellEnter handlers also set rowUser and
        /// rowGroup to the row the user selected.
        /// </summary>
        public UsersBE.UserRow rowUser = null;
        public GroupsBE.GroupRow rowGroup = null;
        public AccessBE.psgdocRow rowPsgdoc = null;
        public AccessBE.psguconRow rowPsgucon = null;
        public AccessBE.psgudocRow rowPsgudoc = null;

        /// <summary>
        /// Key of the selected group and the selected user. The detail grids filter on these.
        /// Document rows hold either kind of key in their usrcode column.
        /// </summary>
        public string currentGroup = string.Empty;
        public string currentUser = string.Empty;
        public string userORgroup = string.Empty;

        public DataTable psggudoc = null;
        public DataTable psggudoc1 = null;
        public DataTable psggudoc2 = null;

        /// <summary>
        /// Grid row index at the last CellEnter. AddDoc and AddGroupUsers stop when the index is
        /// negative.
        /// </summary>
        public int currentGroupIndex;
        public int currentUserIndex;

        /// <summary>
        /// Set by the toolbar handlers before a dialog or a delete; insertlocal and deletelocal
        /// compare its Name to find which tables to change.
        /// </summary>
        branerexDataGridView _currentGrid = null;
        /// <summary>
        /// Key of the row being deleted. deletelocal reuses it to find the same row in the local
        /// tables.
        /// </summary>
        string _currentKeyValue = string.Empty;

        public Admin()
        {
            // Columns are generated from each bound DataTable's schema, so BranerexBind can later
            // look them up by column name.
            InitializeComponent();
            panelAntet.Visible = false;

            gridUsers.AutoGenerateColumns = true;
            gridGroups.AutoGenerateColumns = true;

            gridgroupusers.AutoGenerateColumns = true;
            gridgroupdocs.AutoGenerateColumns = true;

            griduserdocs.AutoGenerateColumns = true;
        }

        public Admin(PriteVik.View _view)
        {
            // Same setup as the parameterless constructor, and it also keeps the given view.
            InitializeComponent();
            this.view = _view;
            panelAntet.Visible = false;

            gridUsers.AutoGenerateColumns = true;
            gridGroups.AutoGenerateColumns = true;

            gridgroupusers.AutoGenerateColumns = true;
            gridgroupdocs.AutoGenerateColumns = true;

            griduserdocs.AutoGenerateColumns = true;
        }

        public override void BranerexStart()
        {
            // Each AddTable name matches a case in BranerexData's switch. psgdoc is registered
            // before psgudoc, and the PSGUDOC case looks document names up in psgdoc.
            base.BranerexStart();
            AddTable("psgusr");
            AddTable("psgugr");
            AddTable("psgdoc");
            AddTable("psgucon");
            AddTable("psgudoc");
            GetTables(this, true);
        }

        public override void BranerexBind()
        {
            #region User users
            // Every column is hidden first, and only those passed to SetHeaderColumn become
            // visible again with a caption. A column missing from the bound table would make the
            // indexer lookups below fail.
            SetVisibleColumns(gridUsers);

            SetHeaderColumn(gridUsers, users.unameColumn.ColumnName, "User");
            gridUsers.Columns["uname"].Width = 150;

            SetHeaderColumn(gridUsers, users.u_fnameColumn.ColumnName, "First name");
            gridUsers.Columns["u_fname"].Width = 150;

            SetHeaderColumn(gridUsers, users.u_lnameColumn.ColumnName, "Last name");
            gridUsers.Columns["u_lname"].Width = 150;

            // active_usr gets a caption and width but is then hidden again, so it stays in the
            // data without showing.
            SetHeaderColumn(gridUsers, users.active_usrColumn.ColumnName, "Active");
            gridUsers.Columns["active_usr"].Width = 50;
            gridUsers.Columns["active_usr"].Visible = false;
            #endregion

            #region User documents

            SetVisibleColumns(griduserdocs);
            SetHeaderColumn(griduserdocs, psgudoc.doc_nameColumn.ColumnName, "Document");
            griduserdocs.Columns[psgudoc.doc_nameColumn.ColumnName].Width = 150;

            #endregion

            #region Group users

            SetVisibleColumns(gridgroupusers);
            SetHeaderColumn(gridgroupusers, psgucon.unameColumn.ColumnName, "User");
            gridgroupusers.Columns[psgucon.unameColumn.ColumnName].Width = 150;

            #endregion

            #region Group documents
            SetVisibleColumns(gridgroupdocs);
            // gridgroupdocs uses the same psgudoc column names because its data source is a copy
            // of psgudoc.
            SetHeaderColumn(gridgroupdocs, psgudoc.doc_nameColumn.ColumnName, "Document");
            gridgroupdocs.Columns[psgudoc.doc_nameColumn.ColumnName].Width = 150;

            #endregion

            #region Grups
            SetVisibleColumns(gridGroups);
            SetHeaderColumn(gridGroups, groups.group_nameColumn.ColumnName, "Group");
            gridGroups.Columns["group_name"].Width = 150;
            #endregion

            base.BranerexBind();
        }

        /// <summary>
        /// Shows one column and sets its caption; col must be the DataTable column name that
        /// AutoGenerateColumns used.
        /// </summary>
        private void SetHeaderColumn(DataGridView grid, string col, string header)
        {
            grid.Columns[col].Visible = true;
            grid.Columns[col].HeaderText = header;
        }

        /// <summary>
        /// Hides every column of the grid; callers then show the wanted ones with SetHeaderColumn.
        /// </summary>
        private void SetVisibleColumns(DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
                grid.Columns[column.Name].Visible = false;
        }

        /// <summary>
        /// Called once for each loaded table, with alias_name naming the table that dt holds. Each
        /// case copies the rows into the matching typed local table and rebinds its grid. Any
        /// exception is caught and shown in a message box, so a failure in one table does not stop
        /// the form.
        /// </summary>
        public override void BranerexData(DataTable dt)
        {
            DataRow[] rows = null;
            string docName = string.Empty;

            base.BranerexData(null);

            try
            {
                switch (alias_name.ToUpper())
                {
                    case "PSGUSR":
                        foreach (DataRow Row in dt.Rows)
                        {
                            users.AddUserRow(IsNull(Row["usrcode"], string.Empty),
                                IsNull(Row["uname"], string.Empty),
                                IsNull(Row["u_lname"], string.Empty),
                                IsNull(Row["u_fname"], string.Empty),
                                IsNull(Row["descr_"], string.Empty),
                                IsNull(Row["psgpass"], string.Empty),
                                IsNull(Row["u_cnp"], string.Empty),
                                " ",
                                IsNull(Row["active_usr"], 0), "AAW");
                        }
                        gridUsers.DataSource = this.users;
                        break;
                    // Groups are read from the server table held by Intf, not from dt.
                    case "PSGUGR":
                        foreach (DataRow Row in ((PriteVik.Base)Intf).BranerexTableServer.Rows)
                            groups.AddGroupRow(IsNull(Row["Group_id"], string.Empty), IsNull(Row["Group_name"], string.Empty));

                        gridGroups.DataSource = this.groups;
                        break;
                    // Document definitions are only stored, not bound to a grid; the PSGUDOC case
                    // reads their names from here.
                    case "PSGDOC":
                        foreach (DataRow Row in dt.Rows)
                            psgdoc.AddpsgdocRow(IsNull(Row["id_code"], string.Empty),
                                IsNull(Row["doc_code"], string.Empty),
                                IsNull(Row["cat_id"], string.Empty),
                                IsNull(Row["doc_name"], string.Empty),
                                IsNull(Row["act_type"], 0),
                                IsNull(Row["rpt"], 0),
                                IsNull(Row["crc"], string.Empty));

                        break;
                    // Membership rows feed gridgroupusers, which SetGroupUsers filters to the
                    // selected group.
                    case "PSGUCON":
                        foreach (DataRow Row in dt.Rows)
                        {
                            rows = users.Select(string.Format("trim(usrcode) = '{0}'", IsNull(Row["usrcode"], string.Empty).Trim()));
                            psgucon.AddpsguconRow(IsNull(Row["recid"], string.Empty),
                                IsNull(Row["usrcode"], string.Empty),
                                IsNull(Row["group_id"], string.Empty),
                                IsNull(Row["check_"], string.Empty),
                                IsNull(Row["uname"], string.Empty));
                        }
                        gridgroupusers.DataSource = this.psgucon;
                        SetGroupUsers(0);

                        break;
                    // A doc_code lookup in psgdoc supplies the name that the grids show. A row
                    // whose doc_code has no match in psgdoc, or whose name is empty, is not added.
                    // For example, if psgdoc is still empty when this runs, every assignment row
                    // is skipped.
                    case "PSGUDOC":
                        foreach (DataRow Row in dt.Rows)
                        {
                            rows = psgdoc.Select(string.Format("trim(doc_code) = '{0}'", IsNull(Row["doc_code"], string.Empty).Trim()));
                            if (rows.Length > 0)
                                docName = rows[0]["doc_name"].ToString();
                            else
                                continue;

                            if (!string.IsNullOrEmpty(docName))
                                psgudoc.AddpsgudocRow(IsNull(Row["recid"], string.Empty),
                                    IsNull(Row["usrcode"], string.Empty),
                                    IsNull(Row["doc_code"], string.Empty),
                                    IsNull(Row["rh_"], string.Empty),
                                    docName);
                        }
                        // Each grid gets its own copy so that the RowFilter set for one grid does
                        // not change the other. Because of this, insertlocal and deletelocal must
                        // update psgudoc and both copies.
                        griduserdocs.DataSource = psgudoc.Copy();
                        gridgroupdocs.DataSource = psgudoc.Copy();

                        SetUserDocs(0);
                        SetGroupDocs(0);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex) { MessageBox.Show("Error: " + ex.Message); }

        }

        /// <summary>
        /// _currentGrid is set before the modal dialog opens, so that insertlocal, if it runs while
        /// the dialog is open, adds rowUser to users.
        /// </summary>
        private void AddUser(object sender, EventArgs e)
        {
            FUser fUser = new FUser(this);
            _currentGrid = gridUsers;
            fUser.ShowDialog();
        }

        private void AddGroup(object sender, EventArgs e)
        {
            FGroup fGroup = new FGroup(this);
            _currentGrid = gridGroups;
            fGroup.ShowDialog();
        }

        /// <summary>
        /// Reads the selected user's code. Deletion stops without a message if any document row in
        /// psgudoc has that code in usrcode, so the user's documents must be removed first.
        /// </summary>
        private void DeleteUser(object sender, EventArgs e)
        {
            if (gridUsers.CurrentRow == null)
                return;

            currentUser = gridUsers.CurrentRow.Cells["usrcode"].Value.ToString();

            if (psgudoc.Select(string.Format("usrcode = '{0}'", currentUser)).Length > 0)
                return;

            if (!PriteVik.Utils.ConfirmDelete())
                return;

            if (!string.IsNullOrEmpty(currentUser))
            {
                _currentGrid = gridUsers;
                _currentKeyValue = currentUser;
                // The server delete uses the grid's table name, with usrcode as the key column;
                // deletelocal then removes the same key from users.
                branerexAdminDelete(_currentGrid.BranerexServerTableName, _currentKeyValue, "usrcode");
            }
        }

        /// <summary>
        /// A group can only be deleted when it has no members in psgucon and no documents. Group
        /// documents are matched on usrcode, the same column used for user documents. For example,
        /// group 'G1' is blocked while any psgudoc row has usrcode 'G1'.
        /// </summary>
        private void DeleteGroup(object sender, EventArgs e)
        {
            if (gridGroups.CurrentRow == null)
                return;

            currentGroup = gridGroups.CurrentRow.Cells["group_id"].Value.ToString();

            if (psgucon.Select(string.Format("group_id = '{0}'", currentGroup)).Length > 0)
                return;

            if (psgudoc.Select(string.Format("usrcode = '{0}'", currentGroup)).Length > 0)
                return;

            if (!PriteVik.Utils.ConfirmDelete())
                return;

            if (!string.IsNullOrEmpty(currentGroup))
            {
                _currentGrid = gridGroups;
                _currentKeyValue = currentGroup;
                branerexAdminDelete(_currentGrid.BranerexServerTableName, _currentKeyValue, "group_id");
            }

        }

        /// <summary>
        /// Needs a selected group; the dialog gets this form and can read currentGroup from it.
        /// insertlocal then appends rowPsgucon and refilters.
        /// </summary>
        private void AddGroupUsers(object sender, EventArgs e)
        {
            if (gridGroups.CurrentRow == null)
                return;

            if (currentGroupIndex < 0)
                return;

            AddGroupUsers addGroupUsers = new AddGroupUsers(this);
            _currentGrid = gridgroupusers;
            addGroupUsers.ShowDialog(this);
        }

        /// <summary>
        /// After confirming, the membership row is deleted by its recid from the psgucon server
        /// table.
        /// </summary>
        private void DeleteGroupUsers(object sender, EventArgs e)
        {
            if (gridgroupusers.CurrentRow == null)
                return;

            if (!PriteVik.Utils.ConfirmDelete())
                return;

            if (psgucon.Rows.Count <= 0 || gridgroupusers.CurrentRow == null)
                return;

            _currentGrid = gridgroupusers;
            _currentKeyValue = gridgroupusers.CurrentRow.Cells["recid"].Value.ToString();
            branerexAdminDelete(_currentGrid.BranerexServerTableName, _currentKeyValue, "recid");
        }

        /// <summary>
        /// The owner toolbar of the clicked button decides the target. The group-documents strip
        /// targets gridgroupdocs with UserORGroup.Groups, and the user-documents strip targets
        /// griduserdocs with UserORGroup.Users. Either way the same AddDoc dialog opens with this
        /// form.
        /// </summary>
        private void AddDoc(object sender, EventArgs e)
        {
            if (((ToolStripButton)sender).Owner.Name.ToLower() == tsGroupDocs.Name.ToLower())
            {
                if (gridGroups.CurrentRow == null)
                    return;

                if (currentGroupIndex < 0)
                    return;

                _currentGrid = gridgroupdocs;
                userORgroup = UserORGroup.Groups;
            }

            if (((ToolStripButton)sender).Owner.Name.ToLower() == tsUserDocs.Name.ToLower())
            {
                if (gridUsers.CurrentRow == null)
                    return;

                if (currentUserIndex < 0)
                    return;

                _currentGrid = griduserdocs;
                userORgroup = UserORGroup.Users;
            }

            AddDoc addDoc = new AddDoc(this);
            addDoc.ShowDialog(this);
        }

        /// <summary>
        /// Works like AddDoc but compares toolbar names as written, without lowercasing. The
        /// document row is deleted by recid from psgudoc, which both document grids share on the
        /// server.
        /// </summary>
        private void DeleteDoc(object sender, EventArgs e)
        {
            if (((ToolStripButton)sender).Owner.Name == tsGroupDocs.Name)
            {
                if (gridgroupdocs.CurrentRow == null)
                    return;

                if (!PriteVik.Utils.ConfirmDelete())
                    return;

                userORgroup = UserORGroup.Groups;

                if (psgudoc.Rows.Count > 0 && gridgroupdocs.CurrentRow != null)
                {
                    _currentGrid = gridgroupdocs;
                    _currentKeyValue = gridgroupdocs.CurrentRow.Cells["recid"].Value.ToString();
                    branerexAdminDelete(_currentGrid.BranerexServerTableName, _currentKeyValue, "recid");
                }
            }

            if (((ToolStripButton)sender).Owner.Name == tsUserDocs.Name)
            {
                if (griduserdocs.CurrentRow == null)
                    return;

                if (!PriteVik.Utils.ConfirmDelete())
                    return;

                userORgroup = UserORGroup.Users;

                if (psgudoc.Rows.Count > 0 && griduserdocs.CurrentRow != null)
                {
                    _currentGrid = griduserdocs;
                    _currentKeyValue = griduserdocs.CurrentRow.Cells["recid"].Value.ToString();
                    branerexAdminDelete(_currentGrid.BranerexServerTableName, _currentKeyValue, "recid");
                }
            }
        }

        /// <summary>
        /// Runs after the base insert and adds the pending row to the local table for _currentGrid.
        /// For users and groups it rebinds the grid and selects the new row by key. The pending
        /// field is cleared after use, so a second call for the same grid adds nothing.
        /// </summary>
        public override void insertlocal(DataRow rowInsert)
        {
            base.insertlocal(rowInsert);

            if (_currentGrid != null && _currentGrid.Name.ToLower() == gridUsers.Name.ToLower())
            {
                users.AddUserRow(rowUser);
                string usrcode = rowUser["usrcode"].ToString();
                rowUser = null;
                gridUsers.DataSource = this.users;
                SelectRowGrid(gridUsers, usrcode);
            }

            if (rowGroup != null && _currentGrid != null && _currentGrid.Name.ToLower() == gridGroups.Name.ToLower())
            {
                groups.AddGroupRow(rowGroup);
                string groupId = rowGroup["group_id"].ToString();
                rowGroup = null;
                gridGroups.DataSource = groups;
                SelectRowGrid(gridGroups, groupId);
            }

            // New membership rows are added to psgucon; the filter is then reapplied so that only
            // the current group's members show.
            if (rowPsgucon != null && _currentGrid != null && _currentGrid.Name.ToLower() == gridgroupusers.Name.ToLower())
            {
                psgucon.AddpsguconRow(rowPsgucon);
                SetGroupUsers(currentGroupIndex);
            }

            // A new document row goes into psgudoc and, through CopyDataRow, into each grid's
            // copy. Both filters are then reapplied so that it appears under the current user or
            // group.
            if (_currentGrid != null && (_currentGrid.Name.ToLower() == griduserdocs.Name.ToLower() || _currentGrid.Name.ToLower() == gridgroupdocs.Name.ToLower()))
            {
                psgudoc.AddpsgudocRow(rowPsgudoc);
                ((DataTable)gridgroupdocs.DataSource).Rows.Add(CopyDataRow((DataTable)gridgroupdocs.DataSource, rowPsgudoc));
                ((DataTable)griduserdocs.DataSource).Rows.Add(CopyDataRow((DataTable)griduserdocs.DataSource, rowPsgudoc));

                SetGroupDocs(currentGroupIndex);
                SetUserDocs(currentUserIndex);
            }
        }

        /// <summary>
        /// Runs after the base delete and removes the first local row whose key equals
        /// _currentKeyValue. The key column matches the one passed to branerexAdminDelete: usrcode,
        /// group_id or recid.
        /// </summary>
        public override void deletelocal()
        {
            base.deletelocal();

            DataRow[] rows;

            if (_currentGrid != null && _currentGrid.Name.ToLower() == gridUsers.Name.ToLower())
            {
                rows = users.Select("usrcode = '" + _currentKeyValue + "'");
                if (rows.Length > 0)
                {
                    users.Rows.Remove(rows[0]);
                    gridUsers.DataSource = this.users;
                }
            }

            if (_currentGrid != null && _currentGrid.Name.ToLower() == gridGroups.Name.ToLower())
            {
                rows = groups.Select("group_id = '" + _currentKeyValue + "'");
                if (rows.Length > 0)
                {
                    groups.Rows.Remove(rows[0]);
                    gridGroups.DataSource = groups;
                }
            }

            if (_currentGrid != null && _currentGrid.Name.ToLower() == gridgroupusers.Name.ToLower())
            {
                rows = psgucon.Select("recid = '" + _currentKeyValue + "'");
                if (rows.Length > 0)
                {
                    psgucon.Rows.Remove(rows[0]);
                    gridgroupusers.DataSource = psgucon;
                }
            }

            // Document rows live in three tables: psgudoc and the copy behind each grid. The row
            // is removed from each one separately, and both filters are reapplied.
            if (_currentGrid != null && (_currentGrid.Name.ToLower() == gridgroupdocs.Name.ToLower() || _currentGrid.Name.ToLower() == griduserdocs.Name.ToLower()))
            {
                rows = psgudoc.Select("recid = '" + _currentKeyValue + "'");
                if (rows.Length > 0)
                    psgudoc.Rows.Remove(rows[0]);

                DataTable dtTemp = (DataTable)gridgroupdocs.DataSource;
                rows = dtTemp.Select("recid = '" + _currentKeyValue + "'");
                if (rows.Length > 0)
                    dtTemp.Rows.Remove(rows[0]);

                dtTemp = (DataTable)griduserdocs.DataSource;
                rows = dtTemp.Select("recid = '" + _currentKeyValue + "'");
                if (rows.Length > 0)
                    dtTemp.Rows.Remove(rows[0]);

                SetGroupDocs(currentGroupIndex);
                SetUserDocs(currentUserIndex);
            }
        }

        /// <summary>
        /// Filters the group's members with group_id equal to currentGroup, e.g. "group_id = 'G1'",
        /// then selects the first visible row. With no current group row, the filter is left as it
        /// was.
        /// </summary>
        private void SetGroupUsers(int index)
        {
            if (gridGroups.CurrentRow != null)
                psgucon.DefaultView.RowFilter = string.Format("group_id = '{0}'", currentGroup);

            gridgroupusers.DataSource = psgucon;

            if (gridgroupusers.Rows.Count > 0)
                gridgroupusers.Rows[0].Selected = true;

        }

        /// <summary>
        /// Shows only document rows whose usrcode equals currentGroup. With no selected group, it
        /// filters on an empty usrcode. It then selects the first visible row.
        /// </summary>
        private void SetGroupDocs(int index)
        {
            if (gridgroupdocs.DataSource != null)
            {
                if (gridGroups.CurrentRow != null)
                    ((DataTable)gridgroupdocs.DataSource).DefaultView.RowFilter = string.Format("usrcode = '{0}'", currentGroup);
                else
                    ((DataTable)gridgroupdocs.DataSource).DefaultView.RowFilter = "usrcode = ''";
            }

            if (gridgroupdocs.Rows.Count > 0)
                gridgroupdocs.Rows[0].Selected = true;
        }

        /// <summary>
        /// Same as SetGroupDocs, but for griduserdocs and currentUser.
        /// </summary>
        private void SetUserDocs(int index)
        {

            if (griduserdocs.DataSource != null)
            {
                if (gridUsers.CurrentRow != null)
                    ((DataTable)griduserdocs.DataSource).DefaultView.RowFilter = string.Format("usrcode = '{0}'", currentUser);
                else
                    ((DataTable)griduserdocs.DataSource).DefaultView.RowFilter = "usrcode = ''";
            }

            if (griduserdocs.Rows.Count > 0)
                griduserdocs.Rows[0].Selected = true;
        }

        /// <summary>
        /// Skipped while the current row has uncommitted edits. The user code is read from the
        /// entered row and must exist in users. Only then are rowUser, currentUserIndex and the
        /// document filter updated.
        /// </summary>
        private void gridUsers_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (gridUsers.CurrentRow == null || gridUsers.IsCurrentRowDirty)
                return;

            currentUser = Convert.ToString(gridUsers.Rows[e.RowIndex].Cells["usrcode"].Value);
            DataRow[] rows = users.Select(string.Format("usrcode = '{0}'", currentUser));
            if (rows == null || rows.Length == 0)
                return;

            rowUser = (UsersBE.UserRow)rows[0];

            currentUserIndex = e.RowIndex;
            SetUserDocs(gridUsers.CurrentRow.Index);
        }

        /// <summary>
        /// Same as gridUsers_CellEnter, but for groups: it updates currentGroup, rowGroup and
        /// currentGroupIndex, then refilters both the member grid and the document grid.
        /// </summary>
        private void gridGroups_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (gridGroups.CurrentRow == null || gridGroups.IsCurrentRowDirty)
                return;

            currentGroup = Convert.ToString(gridGroups.Rows[e.RowIndex].Cells["group_id"].Value);

            DataRow[] rows = groups.Select(string.Format("group_id = '{0}'", currentGroup));
            if (rows == null || rows.Length == 0)
                return;

            rowGroup = (GroupsBE.GroupRow)rows[0];

            currentGroupIndex = e.RowIndex;

            SetGroupUsers(gridGroups.CurrentRow.Index);
            SetGroupDocs(gridGroups.CurrentRow.Index);
        }

    }
}
