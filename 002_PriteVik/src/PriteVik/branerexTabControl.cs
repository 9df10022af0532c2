/*
 * A tab control that adds nothing to WinForms' TabControl.
 */
using System.Windows.Forms;

namespace PriteVik
{
    public class branerexTabControl : TabControl
    {
    }
}
