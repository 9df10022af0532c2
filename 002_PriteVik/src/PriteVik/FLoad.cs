/*
 * A small, borderless, light gray window showing Loading in bold dark red. It is centered on its
 * parent and kept out of the taskbar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PriteVik
{
    public class FLoad : Form
    {
        public FLoad()
        {
            branerexLabel labelLoading = new branerexLabel();
            labelLoading.Dock = DockStyle.Fill;
            labelLoading.TextAlign = ContentAlignment.MiddleCenter;
            // The bold font is derived from the form's own font.
            labelLoading.Font = new Font(Font, FontStyle.Bold);
            labelLoading.ForeColor = Color.DarkRed;
            labelLoading.Text = "Loading";
            Controls.Add(labelLoading);
            BackColor = Color.LightGray;
            ClientSize = new Size(256, 46);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
