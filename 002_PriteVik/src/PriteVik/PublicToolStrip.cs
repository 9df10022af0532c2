/*
 * A ToolStrip subclass that adds nothing, usable as a type of its own.
 */
using System.Windows.Forms;

namespace PriteVik
{
    public class PublicToolStrip : ToolStrip
    {
    }
}
