// Example module: the categories in the framework's ViewTreeList.
using PriteVik;

namespace Examples
{
    [EditorClass, ViewTreeList]
    public class CategoriesTreeList : Categories
    {
        public CategoriesTreeList()
        {
        }

        public CategoriesTreeList(View view)
            : base(view)
        {
        }
    }
}
