/*
 * A DataGridView that carries the framework's binding settings (table, key field names, server
 * table name and language settings) and tracks the key value of the current row. Whenever the
 * current cell moves, the key column chosen by GetFieldKey is read from the current row into
 * BranerexValueKey. When the handle is created, column settings made beforehand are saved and then
 * restored around the base call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PriteVik
{
    public class branerexDataGridView : DataGridView
    {
        /// <summary>
        /// These are plain backing fields. The grid itself reads only the two key names and writes
        /// only the value key.
        /// </summary>
        private bool branerexAdmin = false;
        private DataTable branerexTable;
        private string branerexCurrentField = string.Empty;
        private string branerexCurrentValue = string.Empty;
        private string branerexFieldKey = string.Empty;
        private string branerexGridFieldKey = string.Empty;
        private string branerexServerTableName = string.Empty;
        private string branerexValueKey = string.Empty;
        private int branerexLanguageEnabled;
        private int branerexLanguageCurs;

        [Browsable(false)]
        public bool Admin { get { return branerexAdmin; } set { branerexAdmin = value; } }

        [Browsable(false)]
        public DataTable Table { get { return branerexTable; } set { branerexTable = value; } }

        [Category("BRANEREX")]
        public string BranerexCurrent_Field { get { return branerexCurrentField; } set { branerexCurrentField = value; } }

        [Category("BRANEREX")]
        public string BranerexCurrent_Value { get { return branerexCurrentValue; } set { branerexCurrentValue = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldKey { get { return branerexFieldKey; } set { branerexFieldKey = value; } }

        [Category("BRANEREX")]
        public string BranerexGridFieldKey { get { return branerexGridFieldKey; } set { branerexGridFieldKey = value; } }

        [Category("BRANEREX")]
        public string BranerexServerTableName { get { return branerexServerTableName; } set { branerexServerTableName = value; } }

        /// <summary>
        /// Hidden from the designer because it is set at run time from the current row.
        /// </summary>
        [Category("BRANEREX"), Browsable(false)]
        public string BranerexValueKey { get { return branerexValueKey; } set { branerexValueKey = value; } }

        [Category("BRANEREX")]
        public int BranerexLanguageEnabled { get { return branerexLanguageEnabled; } set { branerexLanguageEnabled = value; } }

        [Category("BRANEREX")]
        public int BranerexLanguageCurs { get { return branerexLanguageCurs; } set { branerexLanguageCurs = value; } }

        public string GetFieldKey()
        {
            // The grid-specific key wins when it is set. With FieldKey productid and an empty
            // GridFieldKey, productid is used.
            return string.IsNullOrEmpty(branerexGridFieldKey) ? branerexFieldKey : branerexGridFieldKey;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // The base call runs first, so CurrentRow already reflects the new cell.
            base.OnCurrentCellChanged(e);
            string key = GetFieldKey();
            // Skipped when no row is current, no key is set, or the grid has no column of that
            // name; the previous value then stays.
            if (CurrentRow != null && !string.IsNullOrEmpty(key) && Columns.Contains(key))
                branerexValueKey = Convert.ToString(CurrentRow.Cells[key].Value);
        }

        /// <summary>
        /// Mono binds the data source again when the handle is created (a grid on a tab shown later): keep the headers, widths and visibility set before.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The snapshot is taken before the base call, which may rebind and replace the
            // columns. ToList forces it now rather than lazily afterwards.
            var kept = Columns.Cast<DataGridViewColumn>().Select(c => new { c.Name, c.Visible, c.HeaderText, c.Width }).ToList();
            base.OnHandleCreated(e);
            // Only columns whose names still exist are restored. New columns keep their defaults,
            // and missing ones are ignored.
            foreach (var column in kept.Where(k => Columns.Contains(k.Name)))
            {
                Columns[column.Name].Visible = column.Visible;
                Columns[column.Name].HeaderText = column.HeaderText;
                Columns[column.Name].Width = column.Width;
            }
        }
    }
}
