/*
 * A text box tied to one field of a server table, where the BRANEREX properties give the table,
 * key field, field name and field type. Entering the control stores its text in initial_value.
 * branerexUpdate later compares the text against that value and sends an update command through
 * Base.branerexIntf only when they differ. Key handling can trigger validation and, when
 * BranerexNumeric is set, filters keystrokes by the current culture's number symbols. TextChanged
 * sets or clears a required-field error on the shared ErrorProvider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Media;
using System.Globalization;
using PriteVik;

namespace PriteVik
{
    public partial class branerexTextBox : TextBox
    {
        /// <summary>
        /// This holds the text captured on Enter. It starts empty, so before the first Enter any
        /// non-empty Text counts as changed in branerexUpdate.
        /// </summary>
        public string initial_value;

        private string _BranerexValueKey;
        private string _BranerexFieldKey;
        private string _BranerexFieldName;
        private string _BranerexServerTableName;

        /// <summary>
        /// Unlike the other string fields, this one is not set in the constructor, so it stays null
        /// until BranerexFieldType is assigned; branerexUpdate passes it to Base.GetParameters.
        /// </summary>
        private string _BranerexFieldType;

        private bool _BranerexNotNull;

        private int _BranerexLength;

        private string _BranerexRegEx;

        private bool _BranerexNumeric;

        public branerexTextBox()
        {
            initial_value = string.Empty;
            _BranerexValueKey = string.Empty;
            _BranerexFieldKey = string.Empty;
            _BranerexFieldName = string.Empty;
            _BranerexServerTableName = string.Empty;
            _BranerexNotNull = Resources.IntResolver.Resolve(21496) != 0;
            _BranerexRegEx = string.Empty;
            _BranerexNumeric = Resources.IntResolver.Resolve(21500) != 0;
            InitializeComponent();
            // Bindings added later without an explicit update mode take this default.
            DataBindings.DefaultDataSourceUpdateMode = (DataSourceUpdateMode)Resources.IntResolver.Resolve(21504);
        }

        public void InitializeComponent()
        {
            SuspendLayout();
            ScrollBars = (ScrollBars)Resources.IntResolver.Resolve(21236);
            TextChanged += branerexTextBox_TextChanged;
            Validated += branerexTextBox_Validated;
            KeyPress += branerexTextBox_KeyPress;
            Enter += branerexTextBox_Enter;
            Validating += branerexTextBox_Validating;
            ResumeLayout(Resources.IntResolver.Resolve(21240) != 0);
        }

        [Category("BRANEREX")]
        public bool BranerexNumeric
        {
            get { return _BranerexNumeric; } set { _BranerexNumeric = value; }
        }

        [Category("BRANEREX")]
        public string BranerexFieldType { get { return _BranerexFieldType; } set { _BranerexFieldType = value; } }

        [Category("BRANEREX")]
        public bool BranerexNotNull { get { return _BranerexNotNull; } set { _BranerexNotNull = value; } }

        [Category("BRANEREX")]
        public string BranerexRegEx { get { return _BranerexRegEx; } set { _BranerexRegEx = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldName { get { return _BranerexFieldName; } set { _BranerexFieldName = value; } }

        /// <summary>
        /// Browsable(false) hides this property from the designer's property grid while keeping it
        /// settable in code.
        /// </summary>
        [Category("BRANEREX"), Browsable(false)]
        public string BranerexValueKey { get { return _BranerexValueKey; } set { _BranerexValueKey = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldKey { get { return _BranerexFieldKey; } set { _BranerexFieldKey = value; } }

        [Category("BRANEREX")]
        public string BranerexServerTableName { get { return _BranerexServerTableName; } set { _BranerexServerTableName = value; } }

        /// <summary>
        /// The _id value becomes the key clause for the row to update. The sender argument is not
        /// read. The method writes Base.KeyClause and Base.value, which are shared state, before
        /// sending.
        /// </summary>
        public bool branerexUpdate(object sender, string _id)
        {
            bool Result;

            if (!Utils.IsSameText(Text, initial_value))
            {
                Base.KeyClause = Base.GetParameters(_id, Resources.StringResolver.Resolve(352));
                Base.value = Base.GetParameters(Text.Trim(), _BranerexFieldType);
                // The length of the formatted value decides which of two command forms is used,
                // comparing it against a resolved threshold.
                if ((Base.value.Length < Resources.IntResolver.Resolve(21328) ? 1 : 0) != Resources.IntResolver.Resolve(21332))
                {
                    Base.branerexIntf.send_command(Resources.StringResolver.Resolve(1630) +
                        BranerexServerTableName + Resources.StringResolver.Resolve(1473) + BranerexFieldKey + Resources.StringResolver.Resolve(1480) +
                        Base.KeyClause + Resources.StringResolver.Resolve(1485) + BranerexFieldName + Resources.StringResolver.Resolve(1480) + Base.value);
                }
                else
                {
                    // The trimmed text is sent as Base64 of its UTF-8 bytes, wrapped between two
                    // delimiter characters. For example, "ab" gives bytes 0x61 0x62, which encode
                    // as "YWI=".
                    string value2 = (char)Resources.IntResolver.Resolve(21380) + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Text.Trim())) + (char)Resources.IntResolver.Resolve(21384);
                    Base.branerexIntf.send_command(Resources.StringResolver.Resolve(12234) +
                        BranerexServerTableName + Resources.StringResolver.Resolve(1473) + BranerexFieldKey + Resources.StringResolver.Resolve(1480) +
                        Base.KeyClause + Resources.StringResolver.Resolve(1485) + BranerexFieldName + Resources.StringResolver.Resolve(328) + value2);
                }
                // The two return values differ, so callers can tell whether a command was sent.
                Result = Resources.IntResolver.Resolve(21432) != 0;
            }
            else
                Result = Resources.IntResolver.Resolve(21436) != 0;

            return Result;
        }

        private void branerexTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == Convert.ToChar(Resources.IntResolver.Resolve(21440)) ? 1 : 0) != Resources.IntResolver.Resolve(21444))
            {
                // This runs the validation handler directly, passing null as the event arguments.
                branerexTextBox_Validating(sender, null);
                if (!Multiline)
                {
                    // For a single-line box, this sends a key sequence and marks the key as
                    // handled, so the triggering key is not processed further.
                    SendKeys.Send(Resources.StringResolver.Resolve(10099));
                    e.Handled = Resources.IntResolver.Resolve(21448) != 0;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if ((BranerexNumeric ? 1 : 0) == Resources.IntResolver.Resolve(21452))
                return;

            // The separators come from the current culture, so the accepted decimal key varies:
            // '.' in a culture that uses a point and ',' in one that uses a comma.
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string decSep = nfi.NumberDecimalSeparator;
            string groupSep = nfi.NumberGroupSeparator;
            string negativeSep = nfi.NegativeSign;
            string keyInput = e.KeyChar.ToString();

            if ((Char.IsDigit(e.KeyChar) ? 1 : 0) != Resources.IntResolver.Resolve(21456))
            {
                // Digits are OK

            }
            else if (keyInput.Equals(decSep) ? Resources.IntResolver.Resolve(21464) == 0 : (keyInput.Equals(negativeSep) ? 1 : 0) != Resources.IntResolver.Resolve(21460))
            {
                // Decimal separator or minus sign are OK

            }
            else if ((e.KeyChar == Resources.IntResolver.Resolve(21468) ? 1 : 0) == Resources.IntResolver.Resolve(21472))
            {
                // Consume this invalid key and beep
                e.Handled = Resources.IntResolver.Resolve(21476) != 0;
                // The beep only plays in the branch that consumes the key.
                SystemSounds.Beep.Play();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Depending on whether the text is empty, this replaces it with a resolved string.
            // Setting Text here also raises TextChanged.
            if ((string.IsNullOrEmpty(Text) ? 1 : 0) != Resources.IntResolver.Resolve(21480))
                Text = Resources.StringResolver.Resolve(2844);
        }

        private void branerexTextBox_Enter(object sender, EventArgs e)
        {
            initial_value = Text;
        }

        private void branerexTextBox_TextChanged(object sender, EventArgs e)
        {
            // This exits early depending on DesignMode, so the error provider is not touched under
            // one of the two modes.
            if ((DesignMode ? 1 : 0) != Resources.IntResolver.Resolve(21484)) return;

            // When BranerexNotNull is false, the result comes from a resolved constant; otherwise
            // it depends only on whether Text is empty.
            bool valid = !BranerexNotNull
                ? Resources.IntResolver.Resolve(21492) != 0
                : (string.IsNullOrEmpty(Text) ? 1 : 0) == Resources.IntResolver.Resolve(21488);
            // An empty message clears the error icon, and any other message shows the localized
            // required-field text next to this control.
            Base.branerexIntf.ErrorProvider.SetError(this, valid
                ? string.Empty : Base.GetIntl(ConstantsBase.Field_is_required));
        }

        private void branerexTextBox_Validated(object sender, EventArgs e)
        {
        }

    }
}
