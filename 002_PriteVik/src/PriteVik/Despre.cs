/*
 * Builds a fixed About dialog in code. Each AddRow places a translated label and its value side by
 * side and moves the next row 24 pixels down. The OK button and the window size are then set from
 * the final row position, and the current user line comes from the shared session data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriteVik
{
    public class Despre : Base
    {
        /// <summary>
        /// Top of the next row in pixels. It starts at 10 and grows by 24 per row, so six rows
        /// leave it at 154.
        /// </summary>
        private int rowTop = 10;

        public Despre(Intf intf)
        {
            Intf = intf;
            Text = Base.GetIntl(ConstantsBase.About, "About");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AddRow(ConstantsBase.Registered_to_, "Registered to:", string.Empty);
            AddRow(ConstantsBase.Current_user_name_, "Current user name:", Base._screen.loginname + " (" + Base._screen.usrcode + ")");
            AddRow(ConstantsBase.Copyright_, "Copyright:", string.Empty);
            AddRow(ConstantsBase.Support_website_, "Support website:", string.Empty);
            AddRow(ConstantsBase.Support_email_, "Support email:", string.Empty);
            AddRow(ConstantsBase.Date, "Date", DateTime.Now.ToShortDateString());

            branerexButton btnOk = new branerexButton();
            btnOk.BranerexIntl = ConstantsBase.Ok;
            btnOk.Text = "Ok";
            // Placed 10 pixels below the next row position, which puts it at y 164 after six rows.
            btnOk.Location = new Point(330, rowTop + 10);
            btnOk.Size = new Size(80, 24);
            btnOk.Click += delegate { Close(); };
            panelAntet.Controls.Add(btnOk);
            // The height is the next row position plus 44, leaving room for the 24-pixel-high
            // button and margins; that is 198 after six rows.
            panelAntet.Size = new Size(420, rowTop + 44);
            ClientSize = new Size(420, rowTop + 44);
            // Pressing Enter clicks OK and closes the dialog.
            AcceptButton = btnOk;
        }

        /// <summary>
        /// intl is the text id used to translate the label; the value label is plain and is never
        /// translated.
        /// </summary>
        private void AddRow(int intl, string text, string value)
        {
            branerexLabel label = new branerexLabel();
            label.BranerexIntl = intl;
            label.Text = text;
            label.Location = new Point(10, rowTop);
            label.AutoSize = true;
            Label labelValue = new Label();
            labelValue.Text = value;
            labelValue.Location = new Point(160, rowTop);
            labelValue.Size = new Size(250, 20);
            panelAntet.Controls.Add(label);
            panelAntet.Controls.Add(labelValue);
            rowTop += 24;
        }
    }
}
