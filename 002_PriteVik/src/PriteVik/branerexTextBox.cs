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
        public string initial_value;

        private string _BranerexValueKey;
        private string _BranerexFieldKey;
        private string _BranerexFieldName;
        private string _BranerexServerTableName;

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
            _BranerexNotNull = Resources.IntResolver.Get(21496) != 0;
            _BranerexRegEx = string.Empty;
            _BranerexNumeric = Resources.IntResolver.Get(21500) != 0;
            InitializeComponent();
            DataBindings.DefaultDataSourceUpdateMode = (DataSourceUpdateMode)Resources.IntResolver.Get(21504);
        }

        public void InitializeComponent()
        {
            SuspendLayout();
            ScrollBars = (ScrollBars)Resources.IntResolver.Get(21236);
            TextChanged += base_TextChanged;
            Validated += base_Validated;
            KeyPress += base_KeyPress;
            Enter += base_Enter;
            Validating += base_Validating;
            ResumeLayout(Resources.IntResolver.Get(21240) != 0);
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

        [Category("BRANEREX"), Browsable(false)]
        public string BranerexValueKey { get { return _BranerexValueKey; } set { _BranerexValueKey = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldKey { get { return _BranerexFieldKey; } set { _BranerexFieldKey = value; } }

        [Category("BRANEREX")]
        public string BranerexServerTableName { get { return _BranerexServerTableName; } set { _BranerexServerTableName = value; } }

        public bool branerexUpdate(object sender, string _id)
        {
            bool Result;

            if (!Utils.IsSameText(Text, initial_value))
            {
                Base.KeyClause = Base.GetParameters(_id, Resources.StringResolver.Get(352));
                Base.value = Base.GetParameters(Text.Trim(), _BranerexFieldType);
                if ((Base.value.Length < Resources.IntResolver.Get(21328) ? 1 : 0) != Resources.IntResolver.Get(21332))
                {
                    Base.branerexIntf.send_command(Resources.StringResolver.Get(1630) +
                        BranerexServerTableName + Resources.StringResolver.Get(1473) + BranerexFieldKey + Resources.StringResolver.Get(1480) +
                        Base.KeyClause + Resources.StringResolver.Get(1485) + BranerexFieldName + Resources.StringResolver.Get(1480) + Base.value);
                }
                else
                {
                    string value2 = (char)Resources.IntResolver.Get(21380) + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Text.Trim())) + (char)Resources.IntResolver.Get(21384);
                    Base.branerexIntf.send_command(Resources.StringResolver.Get(12234) +
                        BranerexServerTableName + Resources.StringResolver.Get(1473) + BranerexFieldKey + Resources.StringResolver.Get(1480) +
                        Base.KeyClause + Resources.StringResolver.Get(1485) + BranerexFieldName + Resources.StringResolver.Get(328) + value2);
                }
                Result = Resources.IntResolver.Get(21432) != 0;
            }
            else
                Result = Resources.IntResolver.Get(21436) != 0;

            return Result;
        }

        private void base_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == Convert.ToChar(Resources.IntResolver.Get(21440)) ? 1 : 0) != Resources.IntResolver.Get(21444))
            {
                base_Validating(sender, null);
                if (!Multiline)
                {
                    SendKeys.Send(Resources.StringResolver.Get(10099));
                    e.Handled = Resources.IntResolver.Get(21448) != 0;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if ((BranerexNumeric ? 1 : 0) == Resources.IntResolver.Get(21452))
                return;

            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string decSep = nfi.NumberDecimalSeparator;
            string groupSep = nfi.NumberGroupSeparator;
            string negativeSep = nfi.NegativeSign;
            string keyInput = e.KeyChar.ToString();

            if ((Char.IsDigit(e.KeyChar) ? 1 : 0) != Resources.IntResolver.Get(21456))
            {
                // Digits are OK

            }
            else if (keyInput.Equals(decSep) ? Resources.IntResolver.Get(21464) == 0 : (keyInput.Equals(negativeSep) ? 1 : 0) != Resources.IntResolver.Get(21460))
            {
                // Decimal separator or minus sign are OK

            }
            else if ((e.KeyChar == Resources.IntResolver.Get(21468) ? 1 : 0) == Resources.IntResolver.Get(21472))
            {
                // Consume this invalid key and beep
                e.Handled = Resources.IntResolver.Get(21476) != 0;
                SystemSounds.Beep.Play();
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if ((string.IsNullOrEmpty(Text) ? 1 : 0) != Resources.IntResolver.Get(21480))
                Text = Resources.StringResolver.Get(2844);
        }

        private void base_Enter(object sender, EventArgs e)
        {
            initial_value = Text;
        }

        private void base_TextChanged(object sender, EventArgs e)
        {
            if ((DesignMode ? 1 : 0) != Resources.IntResolver.Get(21484)) return;

            bool valid = !BranerexNotNull
                ? Resources.IntResolver.Get(21492) != 0
                : (string.IsNullOrEmpty(Text) ? 1 : 0) == Resources.IntResolver.Get(21488);
            Base.branerexIntf.ErrorProvider.SetError(this, valid
                ? string.Empty : Base.GetIntl(ConstantsBase.Field_is_required));
        }

        private void base_Validated(object sender, EventArgs e)
        {
        }

    }
}
