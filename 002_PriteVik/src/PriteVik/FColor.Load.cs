using System;

namespace PriteVik
{
    public partial class FColor
    {
        /// <summary>
        /// Shows the current settings: colour, font, language and help page.
        /// </summary>
        private void FColor_Load(object sender, EventArgs e)
        {
            btnColor.BackColor = Utils.basecolor;
            // With no stored font, the label keeps its designer text.
            if (Utils.basefont != null)
                lblFont.Text = Utils.basefont.FontFamily.ToString() + " " + Utils.basefont.Size.ToString();
            // An index outside the list would throw, so it is skipped and nothing is selected.
            if (Utils.baselng >= 0 && Utils.baselng < cbLanguage.Items.Count)
                cbLanguage.SelectedIndex = Utils.baselng;
            edWebView.Text = Utils.basehelp;
        }
    }
}
