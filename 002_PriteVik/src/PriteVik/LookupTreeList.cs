/*
 * A lookup that shows its choices in a tree list filling the lower panel of the filter splitter,
 * and records LookupTreeList as its type name.
 */
using System.Windows.Forms;

namespace PriteVik
{
    public class LookupTreeList : Lookup
    {
        public branerexTreeList tlLookup;

        public LookupTreeList(Base _parent, LookupTreeListCallBackDelegate _method) : base(_parent, _method)
        {
            tlLookup = new branerexTreeList();
            tlLookup.Dock = DockStyle.Fill;
            scFiltre.Panel2.Controls.Add(tlLookup);
            TypeList = "LookupTreeList";
        }
    }
}
