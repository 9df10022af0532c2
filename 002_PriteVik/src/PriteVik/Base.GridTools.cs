/*
 * Helpers on the main form for tree node icons, grid row selection and removal, control screen
 * positions, file checks, and registering grid columns and filters. NodeInactiv picks an icon
 * index from a row's access and "Actif" columns. The SelectRowGrid overloads select grid rows by
 * key text or by index, and DeleteRowGrid removes a keyed row from both a grid and its DataTable.
 * The position helpers add up parent locations up to the enclosing Form. ColumnsView and
 * FiltersView append rows to the tables held by view, so view must be set before they are called.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Timers;


using System.Data;

using System.Net.Mail;

using PriteVik;

namespace PriteVik
{
    public partial class Base : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only ever overwrites imageindex, so the caller's value stays when no rule matches. Later
        /// checks win over earlier ones, so the lookup access check, which runs last, can replace
        /// an icon chosen from the view rules.
        /// </summary>
        public void NodeInactiv(PriteVik.branerexTreeList treeList, System.Data.DataRow _row, ref int imageindex)
        {
            if (view != null)
            {
                if (_row.Table.Columns.Contains(Utils.FeatureLevel) == true)
                {
                    // Parent nodes are exempt and keep their icon. Any other row whose feature
                    // level is not full access gets the inactive bitmap.
                    if (Convert.ToInt32(_row[treeList.TypeFieldName]) != NodeType.ParentNode)
                    {
                        if (Utils.StringEquals(_row[Utils.FeatureLevel], Access.FullAccess) == false)
                            imageindex = MenuBarTools.BITMAP_INACTIVE;
                    }
                }

                // Si le node est inactiv
                if (_row.Table.Columns.Contains("Actif") == true)
                {
                    if (IsNull(_row["Actif"], false) == false)
                        imageindex = TreeData.NODE_INACTIVE;

                    // The two checks use different fallbacks for a null "Actif". This one runs
                    // second, so when both match, 23 replaces NODE_INACTIVE.
                    if (IsNull(_row["Actif"], true) == false)
                        imageindex = 23;
                }
            }
            // Runs whether or not view is set, and after the view rules.
            if (lookup != null)
            {
                if (_row.Table.Columns.Contains(lookup.AccessFieldName) == true)
                {
                    if (Convert.ToInt32(_row[treeList.TypeFieldName]) != NodeType.ParentNode)
                    {
                        if (Utils.StringEquals(_row[lookup.AccessFieldName], Access.FullAccess) == false)
                            imageindex = MenuBarTools.BITMAP_INACTIVE;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new row with dt's schema and copies values from same-named columns of row1.
        /// Columns missing from the source keep their defaults. The returned row is detached, so
        /// the caller must add it to dt.Rows.
        /// </summary>
        public DataRow CopyDataRow(DataTable dt, DataRow row1)
        {
            DataRow rowNew = dt.NewRow();
            foreach (DataColumn col in dt.Columns)
            {
                Type colType = col.DataType;
                var isColumnExist = row1.Table.Columns.Contains(col.ColumnName);
                if (isColumnExist == false)
                    continue;
                if (colType == typeof(bool))
                {
                    // For bool columns, null and DBNull become false. Other values pass through
                    // Int16, so 1 gives true and 0 gives false.
                    if (row1[col.ColumnName] == null || row1[col.ColumnName] == DBNull.Value )
                        rowNew[col.ColumnName] = false;
                    else
                        rowNew[col.ColumnName] = Convert.ToBoolean(Convert.ToInt16(row1[col.ColumnName]));
                }
                else
                    rowNew[col.ColumnName] = row1[col.ColumnName];
            }
            return rowNew;
        }

        #region Sélection de la ligne

        /// <summary>
        /// Compares the key cell text with idSelected, ignoring case; a null cell counts as an
        /// empty string. Every matching row is selected and all others are deselected.
        /// </summary>
        public void SelectRowGrid(PriteVik.branerexDataGridView grid, string idSelected)
        {
            foreach (DataGridViewRow _row in grid.Rows)
            {
                if (IsNull(Convert.ToString(_row.Cells[grid.BranerexFieldKey].Value).ToLower(), string.Empty) == idSelected.ToLower())
                {
                    grid.Rows[_row.Index].Selected = true;
                }
                else
                    grid.Rows[_row.Index].Selected = false;
            }
            grid.Refresh();
        }

        /// <summary>
        /// Returns without changing anything when the grid has no columns. An index matching no row
        /// deselects all rows.
        /// </summary>
        public void SelectRowGrid(PriteVik.branerexDataGridView grid, int index)
        {
            if(grid.Rows.Count != 0)
            {
                if(grid.Columns.Count == 0)
                {
                    return;
                }
                foreach (DataGridViewRow _row in grid.Rows)
                {
                    if (_row.Index == index)
                        grid.Rows[_row.Index].Selected = true;
                    else
                        grid.Rows[_row.Index].Selected = false;
                }
            }
        }

        /// <summary>
        /// First clears the current row's selection, then matches rows as the branerex overload
        /// does, but on an explicitly given key column.
        /// </summary>
        public void SelectRowGrid(System.Windows.Forms.DataGridView grid,string fieldKey,string idSelected)
        {
            if(grid.CurrentRow != null)
                grid.Rows[grid.CurrentRow.Index].Selected = false;
            foreach (DataGridViewRow _row in grid.Rows)
            {
                if (IsNull(Convert.ToString(_row.Cells[fieldKey].Value).ToLower(), string.Empty) == idSelected.ToLower())
                {
                    grid.Rows[_row.Index].Selected = true;
                }
                else
                    grid.Rows[_row.Index].Selected = false;
            }
            grid.Refresh();
        }

        public void SelectRowGrid(System.Windows.Forms.DataGridView grid, int index)
        {
            if (grid.Rows.Count != 0)
            {
                if (grid.Columns.Count == 0)
                {
                    return;
                }
                foreach (DataGridViewRow _row in grid.Rows)
                {
                    if (_row.Index == index)
                        grid.Rows[_row.Index].Selected = true;
                    else
                        grid.Rows[_row.Index].Selected = false;
                }
            }
        }

        #endregion

        #region Cordonnées
        /// <summary>
        /// Offsets only by Intf's location and ignores the control's parent chain.
        /// </summary>
        public System.Drawing.Point GetPositionInFormView(System.Windows.Forms.Control ctrl)
        {
            Point pnt = ctrl.Location;
            pnt.Offset(this.Intf.Location.X, this.Intf.Location.Y);

            return pnt;
        }

        /// <summary>
        /// Sums the control's and each parent's location up to the first Form, then adds the form
        /// location, 35 pixels downward, and Intf's location. Example: a control at (10,20) in a
        /// panel at (5,5), on a form at (100,100) with Intf at (0,0), gives (15,25) and then
        /// (115,160).
        /// </summary>
        public System.Drawing.Point GetPositionInForm(System.Windows.Forms.Control ctrl)
        {
            Point pnt = ctrl.Location;
            Control Parent = ctrl.Parent;
            while(Parent is System.Windows.Forms.Form == false)
            {
                pnt.Offset(Parent.Location.X, Parent.Location.Y);
                Parent = Parent.Parent;
            }

            pnt.Offset(Parent.Location.X, Parent.Location.Y + 35);
            pnt.Offset(this.Intf.Location.X, this.Intf.Location.Y);
            return pnt;
        }

        /// <summary>
        /// Returns the nearest Form ancestor, or null when the parent chain ends without one.
        /// </summary>
        public System.Windows.Forms.Form GetForm(System.Windows.Forms.Control ctrl)
        {
            Point pnt = ctrl.Location;
            Control Parent = ctrl.Parent;
            while (Parent != null && Parent is System.Windows.Forms.Form == false)
            {
                Parent = Parent.Parent;
            }

            return (Form)Parent;
        }


        public System.Drawing.Point GetPositionInForm2(System.Windows.Forms.Control ctrl)
        {
            return GetPositionInForm2(ctrl, 0, 0);
        }

        /// <summary>
        /// x and y are added once per parent level, while the Form's own location is not added. A
        /// fixed (6,29) is added at the end. Example: a control at (10,20) in one panel at (5,5)
        /// with x=2 and y=0 gives (17,25) and then (23,54).
        /// </summary>
        public System.Drawing.Point GetPositionInForm2(System.Windows.Forms.Control ctrl, int x, int y)
        {
            Point pnt = ctrl.Location;
            Control Parent = ctrl.Parent;
            while (Parent is System.Windows.Forms.Form == false)
            {
                pnt.Offset(Parent.Location.X + x, Parent.Location.Y + y);
                Parent = Parent.Parent;
            }

            pnt.Offset(6, 29);
            return pnt;
        }

        /// <summary>
        /// WM_ACTIVATEAPP calls BaseActivate before default handling. Every message, including this
        /// one, still reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case UnsafeNativeMethods.WM_ACTIVATEAPP:
                    BaseActivate();
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Same walk as GetPositionInForm, but with a 29-pixel vertical offset and without Intf's
        /// location.
        /// </summary>
        public System.Drawing.Point GetPositionInFormold(System.Windows.Forms.Control ctrl)
        {
            Point pnt = ctrl.Location;
            Control Parent = ctrl.Parent;
            while (Parent is System.Windows.Forms.Form == false)
            {
                pnt.Offset(Parent.Location.X, Parent.Location.Y);
                Parent = Parent.Parent;
            }

            pnt.Offset(Parent.Location.X, Parent.Location.Y + 29);
            return pnt;
        }

        #endregion

        #region Tools File
        /// <summary>
        /// Missing or empty files count as not in use. Otherwise, an IOException while opening the
        /// file for reading means it is in use, and the stream is closed in finally on every path.
        /// </summary>
        public virtual bool FileInUse(string _file)
        {
            FileInfo fi = new FileInfo(_file);
            // if the file doesn't exist neither is it in use, right?
            if (!File.Exists(_file)) return false;

            // if the file is not completely written yet...
            if (fi.Length <= 0)
            {
                return false;
            }

            FileStream stream1 = null;
            try
            {
                stream1 = fi.Open(FileMode.Open, FileAccess.Read, FileShare.Delete);
            }
            catch (IOException)
            {
                return true;
            }
            finally 
            {
                if (stream1 != null) 
                    stream1.Close(); 
            }
            return false;
        }

        #region testing file

        private void IgnoreEvent(object sender, EventArgs e)
        {
        }

        public bool ValidFile(string pathFile)
        {
            return ValidFile(pathFile,true);
        }
        /// <summary>
        /// Returns true only when the file exists, is non-empty and opens for reading. It pauses
        /// 100 ms before opening and again before closing. When bShowError is set, an open failure
        /// shows the exception text before returning false.
        /// </summary>
        public bool ValidFile(string pathFile,bool bShowError)
        {
            FileStream fs = null;
            if (!File.Exists(pathFile))
                return false;
            FileInfo fi = new FileInfo(pathFile);
            if (fi.Length <= 0)
                return false;
            try
            {
                Thread.Sleep(100);
                try
                {
                    fs = File.Open(pathFile, FileMode.Open, FileAccess.Read);
                }
                catch (System.Exception ex)
                {
                    if (bShowError == true)
                    {
                        DialogResult dlgRes = MessageBox.Show(ex.ToString(), "Erreur");
                    }
                    return false;
                }
            }
            catch (System.IO.IOException ioEx)
            {
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
                return false;
            }
            Thread.Sleep(100);
            if (fs != null)
            {
                fs.Flush();
                fs.Close();
            }
            return true;
        }


        #endregion
        public void ColumnsView(string columnName, string columnNameIntl, int width = 100, ContentAlignment align = ContentAlignment.MiddleLeft, string typeColumn = "default")
        {
            ColumnsView(new DataColumn(columnName), columnNameIntl, width, align, typeColumn);
        }

        /// <summary>
        /// Appends one row with the name, localized name, width, a 1-based display order (current
        /// row count plus one), the alignment and the type. The value order must match the column
        /// order of dtColumnsView.
        /// </summary>
        public void ColumnsView(System.Data.DataColumn column, string columnNameIntl, int width = 100, ContentAlignment align = ContentAlignment.MiddleLeft, string typeColumn = "default")
        {
            var rowColumnView = view.dtColumnsView.Rows;
            rowColumnView.Add(new object[]
            {
                column.ColumnName,
                columnNameIntl,
                width,
                view.dtColumnsView.Rows.Count + 1,
                align,
                typeColumn
            });
        }

        public void FiltersView(string columnName, string columnNameIntl, string description = "",
                                 short filterType = 0,
                                 string defaultValue = "", string typeColumn = "default")
        {
            FiltersView(new DataColumn(columnName), columnNameIntl, description, filterType,
                                 defaultValue, typeColumn);
        }

        /// <summary>
        /// Min and Max filters get " [MIN]" or " [MAX]" plus TypeFilterMin or TypeFilterMax
        /// appended to the displayed label. The default value is stored under the untagged
        /// localized name, together with the column name, type and filter type.
        /// </summary>
        public void FiltersView(System.Data.DataColumn column, string columnIntl, string description = "",
            short filterType = 0,
            string defaultValue = "", string typeColumn = "default")
        {
            var valMinMax = string.Empty;
            if(filterType == FilterType.Min)
                valMinMax = " [MIN]" + TypeFilterMin;
            if (filterType == FilterType.Max)
                valMinMax = " [MAX]" + TypeFilterMax;
            var rowFilterView = view.dtFiltersView.Rows;
            rowFilterView.Add(new object[]
            {
                column.ColumnName,
                columnIntl + valMinMax,
                description,
                filterType,
                typeColumn,
            });
            // Filter to set initial value
            if (!string.IsNullOrEmpty(defaultValue))
            {
                view.cbFiltersParametersView.Add(columnIntl, new object[] { column.ColumnName, defaultValue, typeColumn, filterType });
             }
        }

        public void FiltersViewCombo(string columnName, string columnIntl, string tableName, string columnID, string columnDisplay, object defaultValue = null)
        {
            FiltersViewCombo(new DataColumn(columnName), columnIntl, tableName, columnID, columnDisplay, defaultValue);
        }
#endregion

        #region File

        /// <summary>
        /// Maps each FileInfo to its full path, keeping the input order.
        /// </summary>
        public string[] ConvertFileToArrayString(FileInfo[] fi)
        {
            string[] paths = new string[fi.Length];
            for (int i = 0; i < fi.Length; i++)
                paths[i] = fi[i].FullName;
            return paths;
        }
        /// <summary>
        /// The array holds subdirectories first and then files, so file i lands after all directory
        /// entries.
        /// </summary>
        public string[] ConvertDirectoryToArrayString(DirectoryInfo dir)
        {
            string[] paths = new string[dir.GetDirectories().Length + dir.GetFiles().Length];
            for (int i = 0; i < dir.GetDirectories().Length; i++)
                paths[i] = dir.GetDirectories()[i].FullName;
            for (int i = 0; i < dir.GetFiles().Length; i++)
                paths[dir.GetDirectories().Length + i] = dir.GetFiles()[i].FullName;
            return paths;
        }

        #endregion

        public void DeleteRowGrid(DataTable dtGrid, System.Windows.Forms.DataGridView grid, string keyField, string gridKeyValue)
        {
            // Uses the same column name as the key in both the grid and the DataTable.
            DeleteRowGrid(dtGrid, grid, keyField, keyField, gridKeyValue);
        }

        /// <summary>
        /// Keeps the last grid row whose key cell equals gridKeyValue. That row is removed from the
        /// grid only when the grid has no DataSource. The DataTable row is removed only when the
        /// current cell has no uncommitted edit.
        /// </summary>
        public void DeleteRowGrid(DataTable dtGrid, System.Windows.Forms.DataGridView grid, string keyField, string gridKeyField, string gridKeyValue)
        {
            if (dtGrid == null || grid == null) return;
            DataGridViewRow rowDelete = null;
            foreach (DataGridViewRow _row in grid.Rows)
            {
                if (Utils.StringEquals(_row.Cells[gridKeyField].Value, gridKeyValue) == true)
                    rowDelete = _row;
            }
            // Delet row in grid
            if (rowDelete != null)
            {
                if (grid.DataSource == null)
                    grid.Rows.Remove(rowDelete);
                if (grid.IsCurrentCellDirty == false)
                {
                    // Delet row dataTable
                    DataRow[] rows = dtGrid.Select(string.Format("{0}='{1}'", keyField, (gridKeyValue ?? string.Empty).Replace("'", "''")));
                    if (rows.Length > 0)
                        dtGrid.Rows.Remove(rows[0]);
                }
            }
        }

    }
}
