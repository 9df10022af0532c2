// Example module: the categories in the framework's ViewXTreeList.
using PriteVik;

namespace Examples
{
    [EditorClass, ViewXTreeList]
    public class CategoriesXTreeList : Categories
    {
        public CategoriesXTreeList()
        {
        }

        public CategoriesXTreeList(View view)
            : base(view)
        {
        }
    }
}
