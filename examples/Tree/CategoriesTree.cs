// Example module: the categories in the framework's ViewTree.
using PriteVik;

namespace Examples
{
    [EditorClass, ViewTree]
    public class CategoriesTree : Categories
    {
        public CategoriesTree()
        {
        }

        public CategoriesTree(View view)
            : base(view)
        {
        }
    }
}
