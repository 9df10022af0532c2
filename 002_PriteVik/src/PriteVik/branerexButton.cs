/*
 * A button whose displayed text comes from a translation id and a fallback caption. Setting either
 * the id or Text recomputes the displayed text through branerexLabel.IntlText, while the designer
 * shows the raw caption.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PriteVik
{
    public class branerexButton : Button
    {
        public enum INTL { NONE }

        private object branerexIntl;
        private string branerexIntlCaption = string.Empty;

        [Category("BRANEREX")]
        public object BranerexIntl
        {
            get { return branerexIntl; }
            set
            {
                branerexIntl = value;
                base.Text = LabelIntl;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                // The set caption is kept as the fallback, and base.Text may then hold a
                // translation. Text can therefore read back differently from what was set.
                branerexIntlCaption = value;
                base.Text = LabelIntl;
            }
        }

        public string LabelIntl
        {
            get { return DesignMode ? branerexIntlCaption : branerexLabel.IntlText(branerexIntl, branerexIntlCaption); }
        }
    }
}
