/*
 * Supplies a DataGridView column whose cells hold DateTime values, display them as day/month/year
 * with a 24-hour time, and edit them in a DateTimeEditor control. The column passes a new cell to
 * its base constructor as the template, so every cell in the column is a branerexDateTimeCell.
 * Each cell turns its stored value into a DateTime the same way for display and for editing. It
 * takes the value's text, replaces 'T' with a space, and parses it with
 * Base.branerexIntf.branerexCultureInfo. Null or empty values show as blank and leave the editor
 * without a date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.TreeNodes;

namespace PriteVik
{
    public class branerexDateTimeColumn : DataGridViewColumn
    {
        private int intl;

        /// <summary>
        /// The cell given to the base constructor becomes the CellTemplate, which is copied for
        /// each new row in this column.
        /// </summary>
        public branerexDateTimeColumn()
            : base(new branerexDateTimeCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
        }

        [Category("BRANEREX")]
        public int BranerexIntl
        {
            get
            {
                return intl;
            }
            set
            {
                intl = value;
            }
        }
    }

    public class branerexDateTimeCell : DataGridViewTextBoxCell
    {
        public branerexDateTimeCell()
        {
            // Day and month have no leading zeros and hours run 0–23, so the fifth day of the
            // third month at 14:07 shows as 5/3/ followed by the year and 14:07.
            this.Style.Format = "d/M/yyyy HH:mm";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DateTimeEditor ctl = base.DataGridView.EditingControl as DateTimeEditor;
            // A missing or blank value clears the editor instead of being parsed, since
            // Convert.ToDateTime cannot parse an empty string.
            if (this.Value == null || string.IsNullOrEmpty(this.Value.ToString()))
            {
                ctl.Value = null;
            }
            else
            {
                // Swapping 'T' for a space lets text with a T between date and time parse under
                // the application culture.
                ctl.Value =Convert.ToDateTime(this.Value.ToString().Replace('T', ' '), Base.branerexIntf.branerexCultureInfo);
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(DateTimeEditor);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return DateTime.Now;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (string.IsNullOrEmpty(Convert.ToString(value))) return null;
            // A cell whose column is not yet in a grid has a negative index, and its value is
            // returned unformatted.
            if (this.OwningColumn.Index < 0) return value;
            if (!string.IsNullOrEmpty(value.ToString()))
            {
                return base.GetFormattedValue(Convert.ToDateTime(value.ToString().Replace('T', ' '), Base.branerexIntf.branerexCultureInfo), rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            return value;
        }
    }

}
