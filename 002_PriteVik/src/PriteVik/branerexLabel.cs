/*
 * A label whose text is looked up by a numeric id in the shared translation table, falling back to
 * the caption given as Text. Setting the id or Text recomputes the displayed text, and IntlText is
 * also used by branerexButton.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PriteVik
{
    public class branerexLabel : Label
    {
        public enum INTL { NONE, ROMANIAN_NO_DIACRITICS }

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
                // The set text becomes the fallback, and base.Text may then hold its translation
                // instead.
                branerexIntlCaption = value;
                base.Text = LabelIntl;
            }
        }

        public string LabelIntl
        {
            get { return DesignMode ? branerexIntlCaption : IntlText(branerexIntl, branerexIntlCaption); }
        }

        /// <summary>The caption, or the text of tableIntl when BranerexIntl is a text id.</summary>
        internal static string IntlText(object intl, string caption)
        {
            // The caption is kept when the id is not an int, is 0, or no translation table is
            // loaded. A boxed INTL enum value is not an int, so it also keeps the caption.
            if (!(intl is int) || (int)intl == 0 || Base.tableIntl == null || Base.tableIntl.Rows.Count == 0)
                return caption;
            return Base.GetIntl((int)intl, caption);
        }
    }
}
