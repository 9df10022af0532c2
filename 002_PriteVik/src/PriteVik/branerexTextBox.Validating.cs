/*
 * Marks an empty required box, then saves its value only on a BaseEntityFiles form; a server error
 * cancels validation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class branerexTextBox
    {
        /// <summary>
        /// Checks a required field and saves the field on the server (called with e == null by the Enter key), as BranerexComboBoxEdit does.
        /// </summary>
        private void branerexTextBox_Validating(object sender, CancelEventArgs e)
        {
            // An empty string clears a mark left by an earlier check.
            Base.branerexIntf.ErrorProvider.SetError(this, BranerexNotNull && string.IsNullOrEmpty(Text)
                ? Base.GetIntl(ConstantsBase.Field_is_required) : string.Empty);
            if (!(FindForm() is BaseEntityFiles))
                return;
            if (string.IsNullOrEmpty(BranerexServerTableName) || string.IsNullOrEmpty(BranerexFieldKey) || string.IsNullOrEmpty(BranerexFieldName) || string.IsNullOrEmpty(BranerexFieldType))
            {
                MessageBox.Show(Base.GetIntl(ConstantsBase.Data_Not_Saved), Base.GetIntl(ConstantsBase.Attention_));
                return;
            }
            // The baseline moves to the saved text only on success.
            if (branerexUpdate(sender, Base.branerexIntf.GetCurrentPK(BranerexServerTableName)))
                initial_value = Text;
            // Without event arguments (Enter key) there is nothing to cancel; cmdResult is reset
            // so a later check does not see this error.
            if (Intf.cmdResult == "error" && e != null)
            {
                e.Cancel = true;
                Intf.cmdResult = "";
            }
        }
    }
}
