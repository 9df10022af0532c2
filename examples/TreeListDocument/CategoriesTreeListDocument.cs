// Example module: the categories in the framework's ViewTreeListDocument.
using PriteVik;

namespace Examples
{
    [EditorClass, ViewTreeListDocument]
    public class CategoriesTreeListDocument : Categories
    {
        public CategoriesTreeListDocument()
        {
        }

        public CategoriesTreeListDocument(View view)
            : base(view)
        {
        }
    }
}
