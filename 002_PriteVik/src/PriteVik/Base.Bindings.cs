/*
 * Connects Windows Forms controls to data and prepares data for saving. The BindEdit, BindChecked,
 * BindCombo and BindData helpers pick the bound control property from a BindUI constant. They may
 * first adjust the control, for example text box length, cleared combo selection or an emptied
 * date picker. They then call the Bind overloads, which add a formatting-enabled binding to
 * control.DataBindings. The VerificareDBNull family rewrites sentinel values from Utils in newly
 * added rows into DBNull or defaults. GetIntl reads display texts from the shared tableIntl table,
 * and the IsNull overloads turn possibly-null database values into typed results with fallbacks.
 */
using System;
using System.Windows.Forms;
using System.Data;
using wodHttpDLXComLib;
using System.Net.NetworkInformation;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;

namespace PriteVik
{
    public partial class Base : Form
    {

        /// <summary>
        /// In DevMode the table is not consulted and defaultText comes back as is. If tableIntl is
        /// not loaded yet, the result is an empty string rather than the default. For id 42 the
        /// filter is "iDItem = 42"; zero or several matching rows fall back to defaultText. The
        /// matches are kept in the shared rowsIntl field, so it holds the most recent lookup.
        /// </summary>
        public static string GetIntl(int id, string defaultText)
        {
            if (DevMode)
                return defaultText;
            if (tableIntl == null)
                return string.Empty;
            rowsIntl = tableIntl.Select(string.Format("iDItem = {0}", id));
            if (rowsIntl.Length != 1)
                return defaultText;
            return rowsIntl[0]["Text"].ToString().Trim();
        }

        /// <summary>
        /// With no default, a missing or duplicated entry yields an empty string.
        /// </summary>
        public static string GetIntl(int id)
        {
            return GetIntl(id, string.Empty);
        }

        /// <summary>
        /// Only rows whose RowState is Added are changed; loaded or modified rows are left
        /// untouched. The table is edited in place, and the same instance is returned.
        /// </summary>
        public DataTable VerificareDBNull(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Added)
                    continue;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dr[dc] == null || dr[dc] == DBNull.Value)
                        continue;
                    // Type.Name is lowercased before matching, so a System.Int32 column gives
                    // "int32". Only the int32 and decimal branches change anything.
                    switch (dc.DataType.Name.ToLower())
                    {
                        case ("string"):
                            break;
                        case ("int32"):
                            // A value equal to the sentinel becomes DBNull if the column allows
                            // nulls, otherwise 0. Any other number is kept.
                            if (Convert.ToInt32(dr[dc]) == Utils.NullInt32)
                            {
                                if (dc.AllowDBNull)
                                    dr[dc] = DBNull.Value;
                                else
                                    dr[dc] = 0;
                            }
                            break;
                        case ("bool"):
                            break;
                        case ("datetime"):
                            break;
                        case ("decimal"):
                            if (Convert.ToDecimal(dr[dc]) == Utils.NullDecimal)
                            {
                                if (dc.AllowDBNull)
                                    dr[dc] = DBNull.Value;
                                else
                                    dr[dc] = 0;
                            }
                            break;
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Works on the view's underlying table, so added rows hidden by the view's filter are
        /// changed too. DBNull in string columns becomes an empty string. A fresh DataView over the
        /// table is returned, without the original view's sort or filter.
        /// </summary>
        public DataView VerificareDBNull(DataView dv)
        {
            DataTable dt = dv.Table;

            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Added)
                    continue;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dr[dc] == DBNull.Value && dc.DataType == typeof(string))
                        dr[dc] = string.Empty;
                }
            }
            return new DataView(dt);
        }

        /// <summary>
        /// Unlike the numeric cleanup, a DateTime equal to Utils.NullDateTime is always set to
        /// DBNull, whatever the column's AllowDBNull says.
        /// </summary>
        public DataTable VerificareDateDBNull(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Added)
                    continue;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dr[dc] == null || dr[dc] == DBNull.Value)
                        continue;
                    if (Utils.StringEquals(dc.DataType.Name, "DateTime"))
                    {
                        if (Convert.ToDateTime(dr[dc]) == Utils.NullDateTime)
                            dr[dc] = DBNull.Value;
                    }
                }
            }
            return dt;
        }

        public void BindEdit<T>(Control control, T obj, string propertyName)
        {
            Bind(control, BindUI.Edit, obj, propertyName);
        }

        public void BindEdit(Control control, BindingSource bs, string column)
        {
            Bind(control, BindUI.Edit, bs, column);
        }

        public void BindEdit(Control control, DataRow dr, string column)
        {
            Bind(control, BindUI.Edit, dr, column);
        }

        public void BindEdit(Control control, DataView dv, string column)
        {
            Bind(control, BindUI.Edit, dv, column);
        }

        public void BindEdit(Control control, DataTable dt, string column)
        {
            Bind(control, BindUI.Edit, dt, column);
        }

        /// <summary>
        /// MaxLength is copied only when it lies between 1 and 8191. The DataColumn default of -1,
        /// or a length of 8192 and above, leaves the text box limit unchanged. Text boxes typed
        /// "decimal" or "int" have BranerexNumeric switched off before binding.
        /// </summary>
        public void BindEdit(Control control, DataColumn column)
        {
            if (control is branerexTextBox)
            {
                if (column.MaxLength > 0 && column.MaxLength < 8192)
                    ((branerexTextBox)control).MaxLength = column.MaxLength;
                if (((branerexTextBox)control).BranerexFieldType.ToLower() == "decimal" || ((branerexTextBox)control).BranerexFieldType.ToLower() == "int")
                    ((branerexTextBox)control).BranerexNumeric = false;
            }
            Bind(control, BindUI.Edit, column);
        }

        public void BindChecked<T>(Control control, T obj, string propertyName)
        {
            Bind(control, BindUI.Checked, obj, propertyName);
        }

        public void BindChecked(Control control, DataColumn column)
        {
            Bind(control, BindUI.Checked, column);
        }

        public void BindCombo<T>(Control control, T obj, string propertyName)
        {
            Bind(control, BindUI.Combo, obj, propertyName);
        }

        /// <summary>
        /// After binding, the selection is cleared so the combo starts empty. For a
        /// branerexComboBoxEdit the clear goes to its inner cbEntity. Any other control is cast to
        /// ComboBox, so a control of another type throws InvalidCastException.
        /// </summary>
        public void BindCombo(Control control, BindingSource bs, string columnValue)
        {
            if (control is branerexComboBoxEdit)
            {
                Bind(control, BindUI.Combo, bs, columnValue);
                ((branerexComboBoxEdit)control).cbEntity.SelectedItem = null;
            }
            else
            {
                Bind(control, BindUI.Combo, bs, columnValue);
                ((ComboBox)control).SelectedItem = null;
            }
        }

        public void BindCombo(Control control, BindingSource bs, string columnText, string columnValue)
        {
            // The text column and the value column are bound to two different properties of the
            // same control. Binding the same property twice on one control throws
            // ArgumentException.
            Bind(control, BindUI.Edit, bs, columnText);
            Bind(control, BindUI.Combo, bs, columnValue);
            if (control is branerexComboBoxEdit)
            {
                ((branerexComboBoxEdit)control).cbEntity.SelectedItem = null;
            }
            else
            {
                ((ComboBox)control).SelectedItem = null;
            }
        }

        public void BindCombo(Control control, DataColumn columnValue)
        {
            if (control is branerexComboBoxEdit)
            {
                Bind(control, BindUI.Combo, columnValue);
                ((branerexComboBoxEdit)control).cbEntity.SelectedItem = null;
            }
            else
            {
                Bind(control, BindUI.Combo, columnValue);
                ((ComboBox)control).SelectedItem = null;
            }
        }

        /// <summary>
        /// For the wrapper control, both bindings go on its inner Control member while the
        /// selection reset targets cbEntity. The BindingSource overload above binds the wrapper
        /// itself instead.
        /// </summary>
        public void BindCombo(Control control, DataColumn columnText, DataColumn columnValue)
        {
            if (control is branerexComboBoxEdit)
            {
                Bind(((branerexComboBoxEdit)control).Control, BindUI.Edit, columnText);
                Bind(((branerexComboBoxEdit)control).Control, BindUI.Combo, columnValue);
                ((branerexComboBoxEdit)control).cbEntity.SelectedItem = null;
            }
            else
            {
                Bind(control, BindUI.Edit, columnText);
                Bind(control, BindUI.Combo, columnValue);
                ((ComboBox)control).SelectedItem = null;
            }
        }

        public void BindData<T>(Control control, T obj, string propertyName)
        {
            Bind(control, BindUI.Data, obj, propertyName);
        }

        /// <summary>
        /// A branerexDateTime is first given today's date and then null, so it is empty when the
        /// binding attaches.
        /// </summary>
        public void BindData(Control control, BindingSource bs, string column)
        {
            if (control is branerexDateTime)
            {
                ((branerexDateTime)control).Value = DateTime.Now.Date;
                ((branerexDateTime)control).Value = null;
            }
            Bind(control, BindUI.Data, bs, column);
        }

        public void BindData(Control control, DataColumn column)
        {
            if (control is branerexDateTime)
            {
                ((branerexDateTime)control).Value = DateTime.Now.Date;
                ((branerexDateTime)control).Value = null;
            }
            Bind(control, BindUI.Data, column);
        }

        public void Bind<T>(Control control, string property, T obj, string propertyName)
        {
            // formattingEnabled is true in every Bind overload, so values pass through the
            // binding's Format and Parse handling, including its DBNull conversion.
            control.DataBindings.Add(property, obj, propertyName, true);
        }

        public void Bind(Control control, string property, DataRow dr, string columnName)
        {
            control.DataBindings.Add(property, dr, columnName, true);
        }

        public void Bind(Control control, string property, DataView ds, string columnName)
        {
            control.DataBindings.Add(property, ds, columnName, true);
        }

        public void Bind(Control control, string property, DataTable dt, string columnName)
        {
            control.DataBindings.Add(property, dt, columnName, true);
        }

        public void Bind(Control control, string property, BindingSource bs, string columnName)
        {
            control.DataBindings.Add(new Binding(property, bs, columnName, true));
        }

        public void Bind(Control control, string property, DataColumn column)
        {
            // Binds to the table that owns the column, by column name. The column must therefore
            // already belong to a DataTable.
            control.DataBindings.Add(property, column.Table, column.ColumnName, true);
        }

        /// <summary>
        /// Null or DBNull gives vdefault, but an empty string gives 0, not the default. For
        /// example, "15" yields 15, while "abc" throws FormatException from Convert.ToInt32.
        /// </summary>
        public int IsNull(object values, int vdefault)
        {
            if (values == null || values == DBNull.Value)
                return vdefault;
            if (string.IsNullOrEmpty(values.ToString()))
                values = 0;
            return Convert.ToInt32(values);
        }

        public string IsNull(object values, string vdefault)
        {
            if (values == null || values == DBNull.Value)
                return vdefault;
            return Convert.ToString(values);
        }

        /// <summary>
        /// A non-null value must be convertible to DateTime; a string that is not a date throws
        /// FormatException.
        /// </summary>
        public DateTime IsNull(object values, DateTime vdefault)
        {
            if (values == null || values == DBNull.Value)
                return vdefault;
            if (Convert.ToDateTime(values) <= DateTime.MinValue)
                return DateTime.MinValue;
            return Convert.ToDateTime(values);
        }

        public bool IsNull(object values, bool vdefault)
        {
            if (values == null || values == DBNull.Value)
                return vdefault;
            // The value is read as a 16-bit number: 0 gives false, and any other value in range
            // gives true, so 5 yields true. Text such as "true", or numbers outside the Int16
            // range, throw during Convert.ToInt16.
            return Convert.ToBoolean(Convert.ToInt16(values) == 0 ?0:1);
        }

        /// <summary>
        /// Null or DBNull gives vdefault; anything else goes through Convert.ToDecimal, so text
        /// that is not a number throws.
        /// </summary>
        public decimal IsNull(object values, decimal vdefault)
        {
            if (values == null || values == DBNull.Value)
                return vdefault;
            return Convert.ToDecimal(values);
        }
    }
}
