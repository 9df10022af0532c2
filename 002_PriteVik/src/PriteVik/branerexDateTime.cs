/*
 * A DateTimePicker that can show no date. Null is shown by switching to a custom format of a
 * single space, with the previous format saved for restoring. Value wraps the base value, so null
 * or DBNull clears the picker and any real date ends the null state. A user change or closing the
 * calendar also ends it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PriteVik
{
    public class branerexDateTime : DateTimePicker
    {
        private bool branerexIsNull = false;
        private bool branerexNotNull = false;
        private string branerexFieldName = string.Empty;
        private DateTimePickerFormat branerexFormat;
        private string branerexCustomFormat;

        [Category("BRANEREX")]
        public bool BranerexNotNull { get { return branerexNotNull; } set { branerexNotNull = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldName { get { return branerexFieldName; } set { branerexFieldName = value; } }

        [Browsable(false)]
        public bool isNull
        {
            get { return branerexIsNull; }
            set
            {
                // Returning early when nothing changes keeps the saved format from being
                // overwritten by the blank one.
                if (value == branerexIsNull) return;
                branerexIsNull = value;
                if (value)
                {
                    branerexFormat = Format;
                    branerexCustomFormat = CustomFormat;
                    Format = DateTimePickerFormat.Custom;
                    // A single-space pattern makes the picker show blank.
                    CustomFormat = " ";
                }
                else
                {
                    CustomFormat = branerexCustomFormat;
                    Format = branerexFormat;
                }
            }
        }

        public new object Value
        {
            get { return isNull ? null : (object)base.Value; }
            set
            {
                // DBNull counts as null, so a database cell value can be assigned directly.
                isNull = value == null || value == DBNull.Value;
                // Any other value goes through Convert.ToDateTime, which throws for text that is
                // not a date.
                if (!isNull) base.Value = Convert.ToDateTime(value);
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Any value change, including one made through the setter above, shows the date again.
            isNull = false;
            base.OnValueChanged(e);
        }

        protected override void OnCloseUp(EventArgs e)
        {
            // Closing the calendar ends the null state even when the picked date equals the hidden
            // one, in which case no ValueChanged is raised.
            isNull = false;
            base.OnCloseUp(e);
        }
    }
}
