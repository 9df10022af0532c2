/*
 * Lets the nullable date picker act as the editing control of a DataGridView cell. The grid sets
 * the grid and row, reads and writes the value as text, and asks which keys the control should
 * keep. A change of value marks the control as changed and tells the grid the cell is dirty, so
 * the grid commits the edit.
 */
using System;
using System.Windows.Forms;

namespace PriteVik
{
    public class DateTimeEditor : branerexDateTime, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged = false;

        public DataGridView EditingControlDataGridView { get { return dataGridView; } set { dataGridView = value; } }

        public int EditingControlRowIndex { get { return rowIndex; } set { rowIndex = value; } }

        public bool EditingControlValueChanged { get { return valueChanged; } set { valueChanged = value; } }

        public Cursor EditingPanelCursor { get { return base.Cursor; } }

        /// <summary>
        /// The control stays in place when its value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public object EditingControlFormattedValue
        {
            // Null shows as an empty string; any other value uses the current culture's general
            // short date and time pattern.
            get { return isNull ? string.Empty : ((DateTime)Value).ToString("g"); }
            set
            {
                DateTime date;
                // Null and text that does not parse both clear the picker to null instead of
                // raising an error.
                if (value != null && DateTime.TryParse(value.ToString(), out date))
                    Value = date;
                else
                    Value = null;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            CalendarForeColor = dataGridViewCellStyle.ForeColor;
            CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Only the key code is compared, so modifiers such as Shift do not change the choice.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    // Arrow, Home, End and page keys stay with the picker so it can move within
                    // the date.
                    return true;
                default:
                    // Every other key goes to the picker only when the grid does not want it.
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Nothing needs preparing here, and selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // The flag is set before the base call, so ValueChanged handlers already see it.
            valueChanged = true;
            // NotifyCurrentCellDirty makes the grid treat the cell as changed, so it commits the
            // new value.
            if (dataGridView != null)
                dataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
