/*
 * Same lookup as LookupTreeList, differing only in the type name it records.
 */
namespace PriteVik
{
    public class LookupXTreeList : LookupTreeList
    {
        public LookupXTreeList(Base _parent, LookupTreeListCallBackDelegate _method) : base(_parent, _method)
        {
            TypeList = "LookupXTreeList";
        }
    }
}
