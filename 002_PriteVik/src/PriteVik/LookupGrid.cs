/*
 * Shows a server table in a DataGridView with an extra boolean selection column, lets the user
 * tick rows, and hands the ticked rows back to the parent through MethodGridCallBack. RunLookup
 * stores the DLL name and optional key list, then BranerexStart loads the lookup definition and
 * requests the tables. BranerexData builds the grid from a copy of Intf.BranerexTableServer and
 * styles its columns from dtColumnsLookup and dtFiltersLookup. Optional add and delete buttons
 * change rows both locally and on the server. insertlocal and RefreshLookupGrid keep the grid's
 * current row in step with a document edited elsewhere, and row colours follow the selection
 * column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace PriteVik
{
    public class LookupGrid : Lookup
    {
        private IContainer components = null;
        private DataGridView grid;
        private ToolStrip toolStrip;
        private ToolStripButton load_close;
        private ToolStripButton load_add;
        private ToolStripSeparator pnlLoadAdd;
        private ToolStripButton del;
        private ToolStripSeparator pnlDel;
        private ToolStripLabel lbStatusBar;
        private CheckBox cbSelectAll;

        /// <summary>
        /// Optional key values; when non-empty, BranerexData limits the visible rows to these keys
        /// with a RowFilter.
        /// </summary>
        private List<String> listID;
        /// <summary>
        /// Copy of the server table plus the Selections column; it becomes the grid's data source
        /// and BranerexTableList.
        /// </summary>
        private DataTable tableGrid;

        public LookupGrid(Base _parent, LookupGridCallBackDelegate _method) : base(_parent, _method)
        {
            InitializeComponent();
            TypeList = "LookupGrid";
            // Places the form relative to its parent: with a form 800 wide and a parent 1000 wide
            // at X=100, X = 100 - (200 - 500) = 400, and the top sits 63 pixels below the parent's
            // top.
            this.Location = new Point(parent.Location.X - (this.Width / 4 - parent.Width / 2), parent.Location.Y + 63);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LookupGrid));
            this.grid = new DataGridView();
            this.toolStrip = new ToolStrip();
            this.lbStatusBar = new ToolStripLabel();
            this.load_close = new ToolStripButton();
            this.pnlLoadAdd = new ToolStripSeparator();
            this.load_add = new ToolStripButton();
            this.pnlDel = new ToolStripSeparator();
            this.del = new ToolStripButton();
            this.cbSelectAll = new CheckBox();
            ((ISupportInitialize)(this.scFiltre)).BeginInit();
            this.scFiltre.Panel2.SuspendLayout();
            this.scFiltre.SuspendLayout();
            ((ISupportInitialize)(this.dtFilters)).BeginInit();
            ((ISupportInitialize)(this.dtColumnsLookup)).BeginInit();
            ((ISupportInitialize)(this.dtFiltersLookup)).BeginInit();
            this.panelAntet.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // scFiltre
            // 
            this.scFiltre.Panel2.Controls.Add(this.cbSelectAll);
            this.scFiltre.Panel2.Controls.Add(this.grid);
            this.scFiltre.Panel2.Controls.Add(this.toolStrip);
            this.scFiltre.Size = new Size(784, 461);
            this.scFiltre.SplitterDistance = 60;
            // 
            // panelAntet
            // 
            this.panelAntet.Size = new Size(784, 40);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = Color.FromArgb(224, 224, 224);
            this.grid.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.CornflowerBlue;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Dock = DockStyle.Fill;
            this.grid.GridColor = Color.LightGray;
            this.grid.Location = new Point(0, 25);
            this.grid.Name = "grid";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowHeadersWidth = 30;
            this.grid.Size = new Size(784, 372);
            this.grid.TabIndex = 0;
            this.grid.CellContentClick += new DataGridViewCellEventHandler(this.grid_CellContentClick);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellEnter += new DataGridViewCellEventHandler(this.grid_CellEnter);
            this.grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.CellValueChanged += new DataGridViewCellEventHandler(this.grid_CellValueChanged);
            this.grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.grid_DataBindingComplete);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = Color.Silver;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.lbStatusBar,
            this.load_close,
            this.pnlLoadAdd,
            this.load_add,
            this.pnlDel,
            this.del});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(784, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "";
            // 
            // lbStatusBar
            // 
            this.lbStatusBar.Name = "lbStatusBar";
            this.lbStatusBar.Size = new Size(10, 22);
            this.lbStatusBar.Text = "";
            // 
            // load_close
            // 
            this.load_close.BackColor = Color.Silver;
            this.load_close.ForeColor = Color.Black;
            this.load_close.Image = ((Image)(resources.GetObject("load_close.Image")));
            this.load_close.ImageTransparentColor = Color.Magenta;
            this.load_close.Name = "load_close";
            this.load_close.Size = new Size(23, 22);
            this.load_close.Text = "";
            this.load_close.Click += new EventHandler(this.ReturnSelections);
            // 
            // pnlLoadAdd
            // 
            this.pnlLoadAdd.Name = "pnlLoadAdd";
            this.pnlLoadAdd.Size = new Size(6, 25);
            this.pnlLoadAdd.Visible = false;
            // 
            // load_add
            // 
            this.load_add.Image = ((Image)(resources.GetObject("load_add.Image")));
            this.load_add.ImageTransparentColor = Color.Magenta;
            this.load_add.Name = "load_add";
            this.load_add.Size = new Size(23, 22);
            this.load_add.Text = "";
            this.load_add.Visible = false;
            // 
            // pnlDel
            // 
            this.pnlDel.Name = "pnlDel";
            this.pnlDel.Size = new Size(6, 25);
            this.pnlDel.Visible = false;
            // 
            // del
            // 
            this.del.Image = ((Image)(resources.GetObject("del.Image")));
            this.del.ImageTransparentColor = Color.Magenta;
            this.del.Name = "del";
            this.del.Size = new Size(23, 22);
            this.del.Text = "";
            this.del.Visible = false;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.BackColor = Color.Silver;
            this.cbSelectAll.Location = new Point(700, 4);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new Size(15, 14);
            this.cbSelectAll.TabIndex = 2;
            this.cbSelectAll.Text = "";
            this.cbSelectAll.UseVisualStyleBackColor = false;
            this.cbSelectAll.CheckedChanged += new EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // LookupGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 501);
            this.Name = "LookupGrid";
            this.Text = "";
            this.Load += new EventHandler(this.branerexLookupGrid_Load);
            this.scFiltre.Panel2.ResumeLayout(false);
            this.scFiltre.Panel2.PerformLayout();
            ((ISupportInitialize)(this.scFiltre)).EndInit();
            this.scFiltre.ResumeLayout(false);
            ((ISupportInitialize)(this.dtFilters)).EndInit();
            ((ISupportInitialize)(this.dtColumnsLookup)).EndInit();
            ((ISupportInitialize)(this.dtFiltersLookup)).EndInit();
            this.panelAntet.ResumeLayout(false);
            ((ISupportInitialize)(this.grid)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Proprietati

        /// <summary>
        /// Read only in OnLoad, so changing them after the form has loaded does not show or hide
        /// the buttons.
        /// </summary>
        bool __canAdd = false, __canDelete = false;
        /// <summary>
        /// Updated on cell click and cell enter to the key value of the row involved.
        /// </summary>
        string __valueKey;
        public bool CanAdd
        {
            get
            {
                return __canAdd;
            }
            set
            {
                __canAdd = value;
            }
        }

        public bool CanDelete
        {
            get
            {
                return __canDelete;
            }
            set
            {
                __canDelete = value;
            }
        }

        public string ValueKey
        {
            get { return __valueKey; }
            set { __valueKey = value; }
        }
        /// <summary>
        /// Copied to grid.MultiSelect inside RunLookup, so it must be set before RunLookup is
        /// called.
        /// </summary>
        bool __MultiSelect = true;
        public bool MultiSelect
        {
            get
            {
                return __MultiSelect;
            }
            set
            {
                __MultiSelect = value;
            }
        }
        #endregion

        public void RunLookup(String fileNameDLL)
        {
            RunLookup(fileNameDLL, null);
        }

        /// <summary>
        /// A null or empty listIDs shows every row. If startup throws, the message is shown,
        /// Intf.aliases is cleared and Intf.pLoading is hidden instead of the exception
        /// propagating.
        /// </summary>
        public void RunLookup(String fileNameDLL, List<String> listIDs)
        {
            fileName = fileNameDLL;
            listID = listIDs;
            grid.MultiSelect = __MultiSelect;
            try
            {
                BranerexStart();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("(Lookup)(branerexStart)" + ex.Message);
                Intf.aliases.Clear();
                Intf.pLoading.Visible = false;
            }
        }

        /// <summary>
        /// Calls the base first, then loads the lookup definition from the DLL, registers
        /// BranerexCommand through AddTable with BranerexIgnoreFilter, and requests the tables.
        /// </summary>
        public override void BranerexStart()
        {
            base.BranerexStart();

            this.Intf.LoadDLLLookup(fileName, BranerexMethods.BranerexLookup, this);

            AddTable(this.BranerexCommand, "", BranerexIgnoreFilter);
            GetTables(this, true);

        }

        public override void BranerexData(DataTable dt)
        {
            base.BranerexData(dt);

            // Working on a copy means the added column and the RowFilter do not change
            // Intf.BranerexTableServer.
            tableGrid = this.Intf.BranerexTableServer.Copy();
            string filtru = string.Empty;
            if (listID != null && listID.Count > 0)
            {
                // Each ID goes through Utils.StrConv, then the list is quoted: keys A and B give
                // 'A','B', so the filter reads Key in('A','B').
                filtru = string.Join("','", listID.ConvertAll(Utils.StrConv));
                filtru = "'" + filtru + "'";
                tableGrid.DefaultView.RowFilter = string.Format(this.BranerexFieldKey + " in({0})", filtru);
            }
            // The column is added after the data, so every row starts as DBNull, which
            // load_SelectionChanged treats as unticked.
            DataColumn dcm = new DataColumn(Selections);
            dcm.DataType = typeof(bool);
            tableGrid.Columns.Add(dcm);
            grid.DataSource = tableGrid;

            DataTable dtCols = new DataTable("GridColumnsSetings");
            DataRow drView = null;
            dtCols = dtColumnsLookup.Copy();
            // Columns found in dtColumnsLookup get caption, width, display order and read-only;
            // the selection column gets the header Selectie, width 50 and stays editable; all
            // other columns are hidden.
            foreach (DataGridViewColumn dgvc in grid.Columns)
            {
                drView = Utils.TableContains(dtCols, "Name", dgvc.Name);
                if (drView != null)
                {
                    dgvc.HeaderText = drView["caption"].ToString();
                    dgvc.Width = Convert.ToInt32 (drView["Width"].ToString());
                    dgvc.DisplayIndex =Convert .ToInt32 (drView["DisplayIndex"]);
                    dgvc.ReadOnly = true;
                }
                else
                {
                    if (Utils.StringEquals(dgvc.Name, dcm.ColumnName))
                    {
                        dgvc.HeaderText = "Selectie";
                        dgvc.Width = 50;
                    }
                    else
                        dgvc.Visible = false;
                }
            }
            // After this clear, a later BranerexData call would find no settings and hide every
            // column except the selection column.
            dtColumnsLookup.Clear();


            dtCols = dtFiltersLookup.Copy();
            // A filter row is added only when a grid column has the same name; break stops at the
            // first match. The row holds caption, an empty value, the column's value type name,
            // filter type and width.
            foreach (DataRow drFiltre in dtCols.Rows)
            {
                foreach (DataGridViewColumn dgvc in grid.Columns)
                {
                    if (Utils.StringEquals(drFiltre["Name"], dgvc.Name))
                    {
                        this.dtFilters.Rows.Add(drFiltre["Caption"].ToString(), "", dgvc.ValueType.Name, drFiltre["Type"].ToString(), Convert.ToInt16(drFiltre["width"]));
                        break;
                    }
                }
            }

            gridFilter.DataSource = dtFilters;
            // Shades the last filter column, and only when at least one filter row exists.
            if (dtFilters.Rows.Count > 0)
                gridFilter.Columns[dtFilters.Columns.Count - 1].DefaultCellStyle.BackColor = Color.LightGray;

            BranerexTableList = tableGrid;

        }

        /// <summary>
        /// The add and delete handlers are attached here and the buttons, with their separators,
        /// follow the CanAdd and CanDelete flags.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            load_add.Click += LoadAdd_Click;
            del.Click += Del_Click;

            load_add.Visible = __canAdd;
            pnlLoadAdd.Visible = __canAdd;

            del.Visible = __canDelete;
            pnlDel.Visible = __canDelete;



        }

        /// <summary>
        /// Needs a current row and user confirmation. The row is removed by key from both the full
        /// list and the filtered list, then deleted on the server; rebinding to BranerexTableList
        /// replaces any filtered view with the full list.
        /// </summary>
        private void Del_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null)
                return;
            if (Utils.ConfirmDelete() == false)
                return;
            Base.bPopulateView = false;
            Intf.deleteIDs.Clear();

            DataGridViewRow currentRow = grid.CurrentRow;
            string ID = currentRow.Cells[lookup.BranerexFieldKey].Value.ToString().Trim();

            DeleteRowGrid(BranerexTableList, grid, BranerexFieldKey, ID);
            DeleteRowGrid(BranerexTableListFilter, grid, BranerexFieldKey, ID);

            branerexDelete(lookup.BranerexServerTableName, ID, BranerexFieldKey);
            this.ID = string.Empty;
            grid.DataSource = BranerexTableList;
        }

        /// <summary>
        /// Builds a row with a fresh BranerexGuid key and an empty display field, makes that key
        /// current and passes the row to branerexInsert; the row is not added to BranerexTableList
        /// here.
        /// </summary>
        private void LoadAdd_Click(object sender, EventArgs e)
        {
            Base.bPopulateView = false;
            Intf.newID = BranerexGuid;

            newRow = BranerexTableList.NewRow();

            newRow[BranerexFieldKey] = Intf.newID;
            newRow[this.BranerexFieldDisplay] = "";

            this.SetCurrentPK(lookup.BranerexServerTableName, ActiveInterface.newID);

            branerexInsert(newRow, BranerexServerTableName, false, 0);

        }
        /// <summary>
        /// Throws when Intf.newID is empty. Otherwise the row goes to the top of the list, the grid
        /// is rebound through Invoke on its own thread, filters are cleared, the new row is
        /// located, and if a current row exists its index is stored in Base.indexLookup and the
        /// document is opened.
        /// </summary>
        public override void insertlocal(DataRow rowInsert)
        {
            base.insertlocal(rowInsert);

            if (string.IsNullOrEmpty(Intf.newID))
                throw new Exception("EROARE! INSERT Înregistrare!");

            lookup.BranerexTableList.Rows.InsertAt(rowInsert, 0);

            object result = grid.Invoke(new Action(() => grid.DataSource = lookup.BranerexTableList));
            this.SetCurrentPK(BranerexServerTableName, Intf.newID);
            ClearGridFiltre( gridFilter, ref strFilters);
            LookupRow(grid, Intf.newID);

            NewDocument = true;
            if (grid.CurrentRow != null)
            {
                Base.indexLookup = grid.CurrentRow.Index;
                currentRow = grid.CurrentRow;
                Intf.RunDocumentLookup(lookup);
            }
        }

        /// <summary>
        /// Copies values from rowDoc into currentRow for columns both tables share; nothing happens
        /// when Base.bPopulateView is false or the row index is negative.
        /// </summary>
        public void RefreshLookupGrid(DataRow rowDoc, LookupGrid _lookup)
        {
            if (!Base.bPopulateView)
                return;
            if (currentRow.Index < 0)
                return;
            Cursor.Current = Cursors.WaitCursor;
            foreach (DataColumn dc in lookup.BranerexTableList.Columns)
            {
                if (!rowDoc.Table.Columns.Contains(dc.ColumnName))
                    continue;

                // Order of the checks matters: nulls are written as DBNull before the key column
                // is skipped, and text yes or no (any case) becomes true or false before the date
                // checks run.
                if (rowDoc[dc.ColumnName] == null || rowDoc[dc.ColumnName] == System.DBNull.Value)
                {
                    currentRow.Cells[dc.ColumnName].Value = System.DBNull.Value;
                    continue;
                }
                if (Utils.StringEquals(dc.ColumnName, this.BranerexFieldKey))
                    continue;

                if (rowDoc[dc.ColumnName].ToString().ToLower() == "yes")
                {
                    currentRow.Cells[dc.ColumnName].Value = true;
                    continue;
                }
                if (rowDoc[dc.ColumnName].ToString().ToLower() == "no")
                {
                    currentRow.Cells[dc.ColumnName].Value = false;
                    continue;
                }
                // Utils.NullDateTime becomes DBNull; any other DateTime keeps only its date, so a
                // value with a time of day is stored as midnight of that day.
                if (dc.DataType.Name.ToLower() == "datetime" && Convert.ToDateTime(rowDoc[dc.ColumnName]) == Utils.NullDateTime)
                {
                    currentRow.Cells[dc.ColumnName].Value = System.DBNull.Value;
                    continue;
                }
                if (dc.DataType.Name.ToLower() == "datetime")
                    currentRow.Cells[dc.ColumnName].Value = Convert.ToDateTime(rowDoc[dc.ColumnName]).Date;
                else
                    currentRow.Cells[dc.ColumnName].Value = rowDoc[dc.ColumnName];
            }
            // Re-locates the row by key, then brings the form forward and gives the grid focus.
            LookupRow(grid, rowDoc[this.BranerexFieldKey].ToString());


            BaseActivate();
            this.BringToFront();
            grid.Focus();
            grid.Refresh();
            grid.Select();
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// EndEdit commits a checkbox still being edited so that tick counts. Each ticked grid row
        /// is matched by key against every row of BranerexTableList, and each match is added; with
        /// nothing ticked the callback gets an empty list and the form still closes.
        /// </summary>
        private void ReturnSelections(object sender, EventArgs e)
        {
            grid.EndEdit();
            List<DataRow> listSelections = new List<DataRow>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!IsNull(row.Cells[Selections].Value, false))
                    continue;
                foreach (DataRow dr in BranerexTableList.Rows)
                {
                    if (!Utils.StringEquals(dr[BranerexFieldKey], row.Cells[BranerexFieldKey].Value.ToString()))
                        continue;
                    listSelections.Add(dr);
                }

            }
            parent.MethodGridCallBack(listSelections);

            Close();
        }


        /// <summary>
        /// Makes the row's key current in Intf, selects the row, recolours all rows and records the
        /// clicked row's key in ValueKey.
        /// </summary>
        private void grid_CellContentClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (grid.CurrentRow == null)
                return;
            {
                string ID = grid.CurrentRow.Cells[lookup.BranerexFieldKey].Value.ToString().Trim();
                this.Intf.SetCurrentPK(BranerexServerTableName, ID);
                grid.CurrentRow.Selected = true;
                load_SelectionChanged();

                ValueKey = Convert.ToString((sender as DataGridView).Rows[e.RowIndex].Cells[BranerexFieldKey].Value);
            }

        }
        /// <summary>
        /// ValidGridCellEnter decides whether the entered cell is handled; if so the row is
        /// selected, rows are recoloured and ValueKey is updated.
        /// </summary>
        private void grid_CellEnter(Object sender, DataGridViewCellEventArgs e)
        {
            if (!ValidGridCellEnter(grid, e))
                return;

            if (grid.Rows[e.RowIndex] != null)
            {
                grid.Rows[e.RowIndex].Selected = true;
                load_SelectionChanged();
            }
            ValueKey = Convert.ToString((sender as DataGridView).Rows[e.RowIndex].Cells[BranerexFieldKey].Value);
        }

        /// <summary>
        /// Selects the first row when the form loads with data.
        /// </summary>
        private void branerexLookupGrid_Load(object sender, EventArgs e)
        {
            if (grid.Rows.Count > 0)
                grid.Rows[0].Selected = true;
        }
        /// <summary>
        /// Numbers row headers from 1, turns cells in columns whose name starts with psgdata (any
        /// case) into checkbox cells, and widens the row header to fit the last number: with 120
        /// rows, "120 " is measured and 35 pixels added.
        /// </summary>
        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow dgvr in grid.Rows)
            {
                dgvr.HeaderCell.Value = (dgvr.Index + 1).ToString().Trim();
                foreach (DataGridViewColumn dgvc in grid.Columns)
                {
                    if (!dgvc.Name.ToLower().StartsWith("psgdata"))
                        continue;
                    grid[dgvc.Index, dgvr.Index] = new DataGridViewCheckBoxCell();
                }
            }

            if (grid.Rows.Count > 0)
            {
                string strNewRowWidth = grid.Rows[grid.Rows.Count - 1].HeaderCell.Value.ToString();
                Graphics g = CreateGraphics();
                grid.RowHeadersWidth = (int)g.MeasureString(strNewRowWidth + ' ', Font).Width + 35;
                g.Dispose();
            }
            grid.Refresh();
        }

        /// <summary>
        /// An empty filter string shows the full list; the value False leaves the grid unchanged;
        /// otherwise the filtered table is stored in BranerexTableListFilter, which Del_Click also
        /// updates, and shown.
        /// </summary>
        public override void CautaInLookup()
        {
            base.CautaInLookup();
            GetFiltersView();

            if (string.IsNullOrEmpty(strFilters))
            {
                grid.DataSource = lookup.BranerexTableList;
                return;
            }
            if (strFilters == "False")
                return;


            lookup.BranerexTableListFilter = GetTableFilter(strFilters);
            grid.DataSource = lookup.BranerexTableListFilter;
        }

        private void grid_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Header double-clicks give negative indexes and are ignored; a data double-click returns
        /// the ticked rows, not the clicked row unless it is ticked.
        /// </summary>
        private void grid_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            ReturnSelections(null, null);
        }

        #region Others


        /// <summary>
        /// Sets every row's selection value and colour directly, with the same colours
        /// load_SelectionChanged uses.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool bCheck = cbSelectAll.Checked;
            foreach (DataGridViewRow dgvr in grid.Rows)
            {
                dgvr.Cells[Selections].Value = bCheck;
                if (!bCheck)
                    dgvr.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                else
                    dgvr.DefaultCellStyle.BackColor = Color.FromArgb(152, 203, 225);

            }
        }

        /// <summary>
        /// Any cell change on a real cell, with a current row, recolours the rows.
        /// </summary>
        private void grid_CellValueChanged(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (grid.CurrentRow == null)
                return;

            load_SelectionChanged();
        }
        /// <summary>
        /// Scans every row: a true selection value gets the blue (152, 203, 225) background, while
        /// false, null and DBNull get white.
        /// </summary>
        private void load_SelectionChanged()
        {
            foreach (DataGridViewRow dvgr in grid.Rows)
            {
                if (dvgr.Cells[Selections].Value != System.DBNull.Value)
                {
                    if ((dvgr.Cells[Selections].Value != null) && Convert.ToBoolean(dvgr.Cells[Selections].Value) == true)
                        dvgr.DefaultCellStyle.BackColor = Color.FromArgb(152, 203, 225);
                    else
                        dvgr.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                    dvgr.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }

        }
        #endregion
    }
}
