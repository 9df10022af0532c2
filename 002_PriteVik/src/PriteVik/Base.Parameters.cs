/*
 * Turns values into text for query literals according to a field-type name, copies data between
 * typed objects and DataTable rows by matching property names to column names, and moves the
 * selection in a DataGridView while reporting the chosen row's key through SetCurrentPK.
 * GetParameters picks a branch by type. Its date branches parse the value with
 * branerexIntf.branerexCultureInfo and build the same DATE_OPEN … DATE_CLOSE text that
 * GetParametersDateTime builds from a DateTime. The grid-navigation methods rely on the shared
 * view and lookup members for their default key field and table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using wodHttpDLXComLib;
using System.Net.NetworkInformation;
using BranerexConsts = PriteVik.ConstantsBase;

namespace PriteVik
{
    public partial class Base : Form
    {
        /// <summary>
        /// Unrecognised field types fall into the default branch and are handled as text. A null
        /// value becomes an empty string through Convert.ToString before StrConv is applied.
        /// </summary>
        public static String GetParameters(Object value_ss, String fieldType = branerexTypes.VARCHAR)
        {
            String res = String.Empty;
            switch (fieldType)
            {
                case branerexTypes.CHAR:
                case branerexTypes.VARCHAR:
                case branerexTypes.VARCHAR2:
                case branerexTypes.CLOB:
                default:
                    res = Utils.StrConv(Convert.ToString(value_ss).Trim());
                    break;
                case branerexTypes.INTEGER:
                case branerexTypes.SMALLINT:
                case branerexTypes.LIST_CODES:
                case branerexTypes.BMP_FROM_STND:
                case branerexTypes.SERIAL:
                case branerexTypes.BIGINT:
                    // A null or empty value gives NULL_MAIUSC. Otherwise the value goes through
                    // Convert.ToInt64, so a value of 42 gives QUOTATION + "42" + QUOTATION. A
                    // string that is not an integer throws FormatException.
                    if (!String.IsNullOrEmpty(Convert.ToString(value_ss)))
                        res = BranerexConsts.QUOTATION + Convert.ToInt64(value_ss).ToString().Trim() + BranerexConsts.QUOTATION;
                    else
                        res = BranerexConsts.NULL_MAIUSC;
                    break;
                case branerexTypes.SMALLMONEY:
                case branerexTypes.MONEY:
                case branerexTypes.SMALLFLOAT:
                case branerexTypes.FLOAT:
                    // The double is formatted with the current culture, and then each POINT in the
                    // result is replaced by COMMA.
                    if (!String.IsNullOrEmpty(Convert.ToString(value_ss)))
                        res = (Convert.ToDouble(value_ss)).ToString().Replace(BranerexConsts.POINT, BranerexConsts.COMMA);
                    else
                        res = BranerexConsts.NULL_MAIUSC;
                    break;
                case branerexTypes.SMALLDATE:
                case branerexTypes.DATE:
                    // A null or empty date gives the NULL_DATE text through
                    // GetParametersDateTimeNull.
                    if (String.IsNullOrEmpty(Convert.ToString(value_ss)))
                        res = GetParametersDateTimeNull();
                    else if (value_ss.ToString().Contains(BranerexConsts.WHITE_SPACE))
                    {
                        // The value is split at the first WHITE_SPACE into a date part and the
                        // remainder, which is taken as the time part.
                        String vdate = value_ss.ToString().Substring(0, value_ss.ToString().IndexOf(BranerexConsts.WHITE_SPACE)).Trim();
                        String vtime = value_ss.ToString().Replace(vdate, "").Trim();
                        // CHAR_DOTE has a different meaning in each part: it becomes CHAR_BAR in
                        // the date part and CHAR_COLON in the time part before parsing. Text the
                        // culture cannot parse makes DateTime.Parse throw.
                        DateTime vdt = DateTime.Parse(vdate.Replace(BranerexConsts.CHAR_DOTE, BranerexConsts.CHAR_BAR) +
                            BranerexConsts.WHITE_SPACE + vtime.Replace(BranerexConsts.CHAR_DOTE, BranerexConsts.CHAR_COLON),
                            branerexIntf.branerexCultureInfo);

                        // The components are not zero-padded. Month 3, day 5 and hour 9 are
                        // written as 3, 5 and 9.
                        res = BranerexConsts.DATE_OPEN +
                         vdt.Year.ToString().Trim() +
                         BranerexConsts.CHAR_MINUS +
                         vdt.Month.ToString().Trim() +
                         BranerexConsts.CHAR_MINUS +
                         vdt.Day.ToString().Trim() +
                         BranerexConsts.WHITE_SPACE +
                         vdt.Hour.ToString().Trim() +
                         BranerexConsts.CHAR_COLON +
                         vdt.Minute.ToString().Trim() +
                         BranerexConsts.CHAR_COLON +
                         vdt.Second.ToString().Trim() +
                         BranerexConsts.DATE_CLOSE;
                    }
                    else
                    {
                        // With no space there is no time part, so the parsed value is at midnight
                        // and hour, minute and second are each written as 0.
                        DateTime vdt = DateTime.Parse(value_ss.ToString().Replace(BranerexConsts.CHAR_DOTE, BranerexConsts.CHAR_BAR), branerexIntf.branerexCultureInfo);

                        res = BranerexConsts.DATE_OPEN +
                         vdt.Year.ToString().Trim() +
                         BranerexConsts.CHAR_MINUS +
                         vdt.Month.ToString().Trim() +
                         BranerexConsts.CHAR_MINUS +
                         vdt.Day.ToString().Trim() +
                         BranerexConsts.WHITE_SPACE +
                         vdt.Hour.ToString().Trim() +
                         BranerexConsts.CHAR_COLON +
                         vdt.Minute.ToString().Trim() +
                         BranerexConsts.CHAR_COLON +
                         vdt.Second.ToString().Trim() +
                         BranerexConsts.DATE_CLOSE;
                    }
                    break;
            }
            return res;
        }

        public static String GetParametersDateTimeNull()
        {
            return BranerexConsts.NULL_DATE;
        }

        /// <summary>
        /// Builds the same layout as the date branches of GetParameters, using an existing DateTime
        /// and no parsing.
        /// </summary>
        public static String GetParametersDateTime(DateTime vdt)
        {
            return BranerexConsts.DATE_OPEN +
                         vdt.Year.ToString().Trim() +
                         BranerexConsts.CHAR_MINUS +
                         vdt.Month.ToString().Trim() +
                         BranerexConsts.CHAR_MINUS +
                         vdt.Day.ToString().Trim() +
                         BranerexConsts.WHITE_SPACE +
                         vdt.Hour.ToString().Trim() +
                         BranerexConsts.CHAR_COLON +
                         vdt.Minute.ToString().Trim() +
                         BranerexConsts.CHAR_COLON +
                         vdt.Second.ToString().Trim() +
                         BranerexConsts.DATE_CLOSE;
        }

        /// <summary>
        /// Returns a row only when the table holds exactly one row. A null table, an empty table or
        /// a table with several rows gives null.
        /// </summary>
        public static DataRow ResultOfForm(DataTable t)
        {
            if (t != null && t.Rows.Count == 1)
                return t.Rows[0];
            else
                return null;
        }

        /// <summary>
        /// Focus is requested first, so calling this check moves focus to the grid. Header cells
        /// report index -1 and are rejected.
        /// </summary>
        public bool ValidGridRowEnter(DataGridView dgv, DataGridViewCellEventArgs e)
        {
            if (!dgv.Focus())
                return false;

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return false;

            return true;
        }

        /// <summary>
        /// When rowDirty is true the dirtiness test is skipped. When it is false, the current row
        /// must have uncommitted edits. Only the row index is checked, not the column index.
        /// </summary>
        public bool ValidGridCellEnter(DataGridView dgv, DataGridViewCellEventArgs e, bool rowDirty = true)
        {
            if (!dgv.Focus() || dgv.CurrentRow == null)
                return false;

            if (!rowDirty && !dgv.IsCurrentRowDirty)
                return false;

            if (e.RowIndex < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Makes one column per public property of T, typed with that property's type. Then it adds
        /// one row per list element, filled with the element's property values.
        /// </summary>
        public DataTable ListToDataTable<T>(List<T> list)
        {
            DataTable dt = new DataTable();

            foreach (var info in typeof(T).GetProperties())
            {
                dt.Columns.Add(new DataColumn(info.Name, info.PropertyType));
            }

            foreach (T t in list)
            {
                DataRow row = dt.NewRow();

                var attributes = typeof(T).GetProperties();
                int size = attributes.Length;
                for (int i = 0; i < size; i++)
                {
                    var info = attributes[i];
                    row[info.Name] = info.GetValue(t, null);
                }

                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Copies only the properties whose names match existing columns. The new row is never
        /// added to dt. The row returned is whatever CopyDataRow builds from it.
        /// </summary>
        public DataRow ListItemToDataRow<T>(DataTable dt, T item)
        {
            DataRow row = dt.NewRow();

            var attributes = typeof(T).GetProperties();
            int size = attributes.Length;
            for (int i = 0; i < size; i++)
            {
                var info = attributes[i];
                if (dt.Columns.Contains(info.Name))
                    row[info.Name] = info.GetValue(item, null);
            }

            return CopyDataRow(dt, row);
        }

        /// <summary>
        /// Assigns each property whose name matches a column, skipping null and DBNull cells.
        /// Properties with no match or no value keep the values item already had. SetValue throws
        /// when a cell's type does not match the property's type.
        /// </summary>
        public T DataRowToListItem<T>(DataRow row, T item)
        {
            DataTable dt = row.Table;
            foreach (DataColumn info in dt.Columns)
            {
                var attributes = typeof(T).GetProperties();
                int size = attributes.Length;
                for (int i = 0; i < size; i++)
                {
                    var attribute = attributes[i];
                    if (dt.Columns.Contains(attribute.Name))
                    {
                        if (row[attribute.Name] != null && row[attribute.Name] != DBNull.Value)
                            attribute.SetValue(item, row[attribute.Name], null);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Returns the untranslated Text in the designer, when BranerexIntl equals NUMBER_INT_ZERO,
        /// or when tableIntl is null or empty. In all other cases the text is looked up through
        /// GetIntl.
        /// </summary>
        public string LabelIntl(Base form)
        {
            if (this.DesignMode)
                return this.Text;

            if (BranerexIntl == BranerexConsts.NUMBER_INT_ZERO)
                return this.Text;

            if (tableIntl == null || (tableIntl.Rows.Count == 0))
                return this.Text;

            return GetIntl(BranerexIntl, this.Text);
        }

        private void HandleFormEventOne(object sender, EventArgs e)
        {
        }

        private void HandleFormEventTwo(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves the selection in the ViewGrid's grid up by one row. It does nothing when there is
        /// no current row or when the current row is the first one.
        /// </summary>
        public void ViewPreviousRow()
        {
            if (((ViewGrid)view).gridView.CurrentRow == null)
                return;

            if (((ViewGrid)view).gridView.CurrentRow.Index == 0)
                return;

            DataGridViewRow rowselected = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.CurrentRow.Index];
            DataGridViewRow rowprev = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.CurrentRow.Index - 1];
            rowselected.Selected = false;
            rowprev.Selected = true;
            DataGridViewCell cell = null;
            // The current cell becomes the first visible cell of the new row. If no cell in that
            // row is visible, CurrentCell is set to null.
            foreach (DataGridViewCell c in rowprev.Cells)
            {
                if (c.Visible == true)
                {
                    cell = c;
                    break;
                }
            }
            ((ViewGrid)view).gridView.CurrentCell = cell;

            // Records the key of the newly selected row for the view's server table. A null value
            // in the key cell makes ToString throw.
            SetCurrentPK(view.BranerexServerTableName, rowprev.Cells[view.BranerexFieldKey].Value.ToString());
        }

        /// <summary>
        /// Uses view.BranerexFieldKey as the key column.
        /// </summary>
        public void ViewRow(DataGridView dgv, String _id)
        {
            ViewRow(dgv, view.BranerexFieldKey, _id);
        }

        public void ViewRow(DataGridView dgv, String _fieldKey, String _id)
        {
            if (dgv.Rows.Count == 0)
                return;

            // The old current row is deselected before the matching row is selected.
            if (dgv.CurrentRow != null)
            {
                DataGridViewRow rowselected = dgv.Rows[dgv.CurrentRow.Index];
                rowselected.Selected = false;
            }

            // If no row's key matches _id, selectedline stays 0 and the first row is selected. For
            // example, searching for an id that is absent selects row 0.
            int selectedline = 0;
            foreach (DataGridViewRow r in dgv.Rows)
            {
                if (Utils.StringEquals(r.Cells[_fieldKey].Value, _id) == true)
                {
                    selectedline = r.Index;
                    break;
                }
            }
            DataGridViewRow rowprev = dgv.Rows[selectedline];
            rowprev.Selected = true;
            DataGridViewCell cell = null;
            foreach (DataGridViewCell c in rowprev.Cells)
            {
                if (c.Visible == true)
                {
                    cell = c;
                    break;
                }
            }
            dgv.CurrentCell = cell;

            // The key is recorded against view.BranerexServerTableName whichever grid is passed
            // in.
            SetCurrentPK(view.BranerexServerTableName, rowprev.Cells[_fieldKey].Value.ToString());
        }

        /// <summary>
        /// Uses lookup.BranerexFieldKey as the default key column.
        /// </summary>
        public void LookupRow(DataGridView dgv, String _id)
        {
            LookupRow(dgv, lookup.BranerexFieldKey, _id);
        }
    }
}
