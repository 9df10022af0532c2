/*
 * Filtering and window plumbing for a View form. The list table is narrowed either by copying it
 * and deleting rows that fail a filter expression, or by setting a row filter on the shared
 * table's default view. The filter grid can hold filters as rows (top dock) or as columns of a
 * single row (left dock). Its cells are swapped for date or combo editors according to the column
 * type, checked on validation, and reset on clear or on Delete/Backspace. Other handlers remove
 * the form from the shared views registry on close and publish it as the active view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using App.TreeNodes;

namespace PriteVik
{
    /// <summary>
    /// Class for all usual (not parent) windows of the system.
    /// </summary>
    public partial class View : BaseFiles, IContext 
    {
        /// <summary>
        /// Works on a fresh copy of BranerexTableList, so the source table is never changed. Rows
        /// of the copy that match the filter are kept, and every other row is deleted. For example,
        /// with keys 1–5 and a filter matching 2 and 4, rows 1, 3 and 5 are removed.
        /// </summary>
        public DataTable GetTableFilterOld(string filter)
        { 
            view.BranerexTableListFilter = view.BranerexTableList.Copy();

            var filtered = view.BranerexTableListFilter.Select(filter);
            // With no match, the copy is emptied rather than returned whole.
            if (filtered.Length != 0)
            {
                // удаление тех записей, которые лишние (не по фильтру).
                for (var ii = 0; ii < view.BranerexTableListFilter.Rows.Count; ii++)
                {
                    var del = true;
                    var row = view.BranerexTableListFilter.Rows[ii];
                    foreach (var r in filtered)
                    {
                        // Rows are matched by the key column's value, not by row identity.
                        if (Equals(row[view.BranerexFieldKey], r[view.BranerexFieldKey]))
                        {
                            del = false;
                            break;
                        }
                   }
                   if (del)
                   {
                       view.BranerexTableListFilter.Rows.Remove(row);
                       // Removing a row shifts the later rows down one place, so the index steps
                       // back to avoid skipping the row that moved into this slot.
                       ii--;
                   }
                }
                return view.BranerexTableListFilter;
            }

            // не найдена запись
            view.BranerexTableListFilter.Rows.Clear();
            return view.BranerexTableListFilter;
        }

        /// <summary>
        /// The table itself is returned unfiltered. Only its DefaultView is narrowed, and that view
        /// is what data binding shows. The filter stays on the shared table until it is replaced.
        /// </summary>
        public DataTable GetTableFilter(string filter)
        { 
            view.BranerexTableList.DefaultView.RowFilter = filter;
            return view.BranerexTableList;
        }

        #region ------------------------------------ EVENT  PROCEDURES ------------------------------------

        /// <summary>
        /// Event procedure - checking of the value into cell for filter grid
        /// </summary>
        void ValidateFilterCell(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Column 0 is skipped: in FormatFilterCell it holds the field name used as the lookup
            // key, not a user value.
            if (e.ColumnIndex == 0)
                return;
            if (e.FormattedValue == null)
                return;

            // In top-dock layout each filter is a grid row, so the value type is read from that
            // row's FIELD_TYPE cell.
            if (view.BranerexFiltersDock == ConstantsBase.DOCK_PositionTop)
            // filter - on the Left part of window
            {
                if (!IsValidFilter(e.RowIndex, e.FormattedValue.ToString(), ((DataGridView)sender).Rows[e.RowIndex].Cells[FIELD_TYPE].Value.ToString()))
                {
                    filterMessageLabel.Text = Base.GetIntl(ConstantsBase.Current_filter_is_wrong_fill_);
                    scFilter.Refresh();
                    // Cancelling keeps focus in the cell until the value passes IsValidFilter.
                    e.Cancel = true;
                }
            }
            // In left-dock layout filters are columns of one row, so the type is taken from
            // currentFilterRow by column index.
            if (view.BranerexFiltersDock == ConstantsBase.DOCK_PositionLeft)
            // filter - on the Top part of window
            {
                if (!IsValidFilter(e.RowIndex, e.FormattedValue.ToString(), currentFilterRow[e.ColumnIndex].ToString()))
                {
                    filterMessageLabel.Text = Base.GetIntl(ConstantsBase.Current_filter_is_wrong_fill_);
                    scFilter.Refresh();
                    e.Cancel = true;
                }
            }
        }

        #region ------------------------------------ FILTER PROCEDURES ------------------------------------
        #region ------ Clear filter

        /// <summary>
        /// Clear of Grid Filter (one line only)
        /// </summary>
        public void ClearGridFiltre(DataGridView gridFiltre, ref string userfilter)
        {
            try
            {
                // The caller's filter string is reset before any early return, so it ends up empty
                // even when the grid has no rows or an exception is swallowed.
                userfilter = string.Empty;
                if (gridFiltre.Rows.Count == 0)
                    return;
                if (gridFiltre.Columns.Contains(Utils.FilterColumnValue))
                {
                    if (view.BranerexFiltersDock == ConstantsBase.DOCK_PositionTop)
                    {
                        foreach (DataGridViewRow row in gridFiltre.Rows)
                        {
                            // A new text cell replaces any combo or date cell that
                            // FormatFilterCell put in place, returning the filter to plain text
                            // entry.
                            row.Cells[Utils.FilterColumnValue] = new DataGridViewTextBoxCell();
                            row.Cells[Utils.FilterColumnValue].Value = string.Empty;
                        }
                    }
                }

                if (view.BranerexFiltersDock == ConstantsBase.DOCK_PositionLeft)
                {
                    // In left-dock layout only row 0 carries values, so each column of that row is
                    // reset.
                    foreach (DataGridViewColumn cel in gridFiltre.Columns)
                    {
                        gridFiltre.Rows[0].Cells[cel.Index] = new DataGridViewTextBoxCell();
                        gridFiltre.Rows[0].Cells[cel.Index].Value = string.Empty;
                    }
                }
            }
            catch{}
        }

        #endregion

        /// <summary>
        /// Editing Grid Filter (dataGridViewFilter) - for changing the item type
        /// </summary> 
        void FormatFilterCell(object sender, DataGridViewCellEventArgs e)
        {
            // Skips the header row (index -1) and column 0, the field-name column.
            if (e.ColumnIndex <= 0 || e.RowIndex < 0)
                return;

            string tipCombo;
            if (view.BranerexFiltersDock == ConstantsBase.DOCK_PositionTop)
                tipCombo = gridFilters.CurrentRow.Cells[FIELD_TYPE].Value.ToString();
            else
                tipCombo = currentFilterRow[e.ColumnIndex].ToString();
            gridFilters[e.ColumnIndex, e.RowIndex].ErrorText = string.Empty;
            filterMessageLabel.Text = string.Empty;
            scFilter.Refresh();

            // The type is lowercased before matching, so it is compared with the case constants as
            // lowercase text. Bit and integer types leave the existing cell as it is.
            switch (tipCombo.ToLower())
            {
                case(ConstantsBase.Cols_TYPE_bit):
                {
                    // bool
                    break;
                }
                case(ConstantsBase.Cols_TYPE_tinyint):
                case(ConstantsBase.Cols_TYPE_int):
                {
                    // numeric
                    break;
                }
                case(ConstantsBase.Cols_TYPE_datetime):
                {
                    // date
                    gridFilters[e.ColumnIndex, e.RowIndex] = new branerexDateTimeCell() { Value = null };
                    break;
                }
                case(ConstantsBase.Cols_COBL_CODE):
                case(ConstantsBase.Cols_COBP_CODE):
                {
                    var cell = new DataGridViewComboBoxCell();
                    // Both code types get the same two localized choices.
                    cell.Items.AddRange(new object[] { Base.GetIntl(ConstantsBase.Cols_CobL_Code), Base.GetIntl(ConstantsBase.Cols_CobP_Code) });
                    cell.FlatStyle = FlatStyle.Popup;
                    gridFilters[e.ColumnIndex, e.RowIndex] = cell;
                    break;
                }
                //ideally we would like columns of the type bit_spr_yes_no to be showed as a checkbox column but it is is not possible, so a combo is created.
                case (ConstantsBase.Cols_TYPE_bit_spr_yes_no):
                {
                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                    // The choices come from the field name in column 0 of this row, looked up
                    // through SplitFilterValues. Only the displayed right-hand parts are listed.
                    cell.Items.AddRange(SplitFilterValues(gridFilters[0, e.RowIndex].Value.ToString()));
                    cell.FlatStyle = FlatStyle.Popup;
                    cell.MaxDropDownItems = 10;

                    gridFilters[e.ColumnIndex, e.RowIndex] = cell;
                    // The tag marks this combo cell with TAG_KEEP_EDITING.
                    gridFilters[e.ColumnIndex, e.RowIndex].Tag = TAG_KEEP_EDITING;
                    break;
                }
            }
        }

        /// <summary>
        /// Event procedure of Grid Filter - for selecting of the item within List
        /// </summary>
        void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Delete/Backspace handlers are attached only to date and combo editors, the cell
            // kinds that FormatFilterCell installs.
            var dateBox = e.Control as DateTimeEditor;
            if (dateBox != null)
            {
                dateBox.KeyDown += OnTextBoxKeyDown;
            }
            var comboBox = e.Control as DataGridViewComboBoxEditingControl;
            if (comboBox != null)
            {
                comboBox.KeyDown += OnComboKeyDown;
            }
        }

        /// <summary>
        /// Event procedure - press a Key for selecting of the item within List (COMBO inside the cell)
        /// </summary>
        void OnComboKeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete and Backspace clear the cell; other keys are left to the editor.
            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back)
                return;

            // The combo cell is replaced by an empty text cell, because a combo cannot hold a
            // blank value outside its item list.
            gridFilters[gridFilters.CurrentCell.ColumnIndex, gridFilters.CurrentRow.Index] = new DataGridViewTextBoxCell();
            gridFilters[gridFilters.CurrentCell.ColumnIndex, gridFilters.CurrentRow.Index].Value = string.Empty;
            if (gridFilters.DataBindings.Count > 0)
                gridFilters.DataBindings[0].WriteValue();
            GetFiltersView(FIELD_FILTERS_ALL);
            gridFilters.Refresh();
        }

        /// <summary>
        /// Does the same as OnComboKeyDown for the date editor: Delete/Backspace blanks the cell
        /// and rebuilds the filters.
        /// </summary>
        void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back)
                return;

            gridFilters[gridFilters.CurrentCell.ColumnIndex, gridFilters.CurrentRow.Index] = new DataGridViewTextBoxCell();
            gridFilters[gridFilters.CurrentCell.ColumnIndex, gridFilters.CurrentRow.Index].Value = string.Empty;
            if (gridFilters.DataBindings.Count > 0)
                gridFilters.DataBindings[0].WriteValue();
            GetFiltersView(FIELD_FILTERS_ALL);
            gridFilters.Refresh();
        }

        void OnModifyOkClick(object sender, EventArgs e)
        {
        }

        void OnModifyCancelClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Procedure save/cancel editing of current row within Editor
        /// </summary>
        public virtual void SaveEntity() { }

        /// <summary>
        /// Procedure save/cancel editing of current row within Editor
        /// </summary>
        public virtual void CancelEntity() { }

        #endregion
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        #region ------------------------------------ LINKED Forms procedures ----------------------------------

        /// <summary>
        /// Event procedure FormClosed - deliting of reference within Views list
        /// </summary>
        void OnViewFormClosed (object sender, FormClosedEventArgs e)
        {
            var keyStr = string.Empty;

            // Views not in the registry need no cleanup.
            if (!views.ContainsValue(this))
                return;

            foreach (var pair in views)
            {
                if (!pair.Value.Equals(this))
                    continue;

                // Keeps the last key whose value is this form. The removal is left until after the
                // loop so the collection is not changed while it is being enumerated.
                keyStr = pair.Key;
            }

            if (!string.IsNullOrEmpty(keyStr))
                views.Remove(keyStr);
        }

        /// <summary>
        /// Event procedure Activated - activation of Form under GC
        /// </summary>
        void OnActivateView (object sender, EventArgs e)
        {
            BaseActivate();
        }

        void OnViewScroll(object sender, ScrollEventArgs e)
        {
            // Scrolling is treated as activation. Null arguments are fine because OnActivateView
            // ignores them.
            OnActivateView(null, null);
        }

        #endregion

        void OnViewResize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event procedure  - change activated window (e.g. - Editor window or Filter window)
        /// </summary>
        void OnViewActivated(object sender, EventArgs e)
        {
            // Only windows that do not fill the parent are activated and then sent behind their
            // siblings.
            if (!FillWindow)
                Activate();
            if (!FillWindow)
                SendToBack();

            // The shared Intf.view reference is updated on every activation, whatever FillWindow
            // is.
            Intf.view = this;
        }

        void OnGridResetClick(object sender, EventArgs e)
        {
            // Reset is refused unless the required controls in the editor's second panel are
            // filled.
            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Commits any pending cell edit first, so it cannot write a value back after the grid
            // is cleared.
            gridFilters.EndEdit();
            ClearGridFiltre(gridFilters, ref strFilters);
        }

        /// <summary>
        /// Event procedure - for invoking Document of Processing [e.g. for Delivery of Notification]
        /// </summary>
        void OnNrDocumentsClicked(object sender, EventArgs e)
        { NrDocumentsClick(); }

        /// <summary>
        /// Event procedure NrDocumentsClick
        /// </summary>
        public virtual void NrDocumentsClick() {}

        #endregion

        public virtual void BranerexFilterCombo() {}

        internal string FindFilterValue(string field, string val)
        {
            // Entries of cbFiltersViewValues[field] are "part=value" strings. A match is an entry
            // containing resolved string 1030 followed by val.
            for (var a = 0; a < cbFiltersViewValues[field].Length; a++)
            {
                if (!cbFiltersViewValues[field][a].ToString().Contains(Resources.StringResolver.Resolve(1030) + val))
                    continue;

                // Returns the text between the first and second '='. For example, "A=B" gives "B".
                return cbFiltersViewValues[field][a].ToString().Split('=')[1];
            }
            return string.Empty;
        }


        internal string FindFilterPart(string field, string val)
        {
            for (var a = 0; a < cbFiltersViewValues[field].Length; a++)
            {
                // This is the reverse of FindFilterValue: it searches for val followed by resolved
                // string 1030 and returns the text before the first '='. For example, "A=B" gives
                // "A".
                if (!cbFiltersViewValues[field][a].ToString().Contains(val + Resources.StringResolver.Resolve(1030)))
                    continue;

                return cbFiltersViewValues[field][a].ToString().Split('=')[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a new array in the same order, holding the right-hand part of each entry. For
        /// example, ["x=Yes","y=No"] gives ["Yes","No"]. An entry without '=' makes index [1]
        /// throw.
        /// </summary>
        internal object[] SplitFilterValues(string field)
        {
            var oldvalues = cbFiltersViewValues[field];
            var newvalues = new object[oldvalues.Length];

            for (var a = 0; a < oldvalues.Length; a++)
                newvalues[a] = oldvalues[a].ToString().Split('=')[1];

            return newvalues;
        }
    }
}
