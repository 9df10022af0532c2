/*
 * Carries a form's DialogResult to the closing handler; the value is read-only after construction.
 */
using System;
using System.Windows.Forms;

namespace PriteVik
{
    public class DialogResultArgs : EventArgs
    {
        private DialogResult result;

        public DialogResultArgs(DialogResult result)
        {
            this.result = result;
        }

        public DialogResult Result { get { return result; } }
    }
}
