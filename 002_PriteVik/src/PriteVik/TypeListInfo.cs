namespace PriteVik
{
    /// <summary>
    /// View kinds are plain strings, so a misspelled value still compiles but matches none of
    /// these. Lookup kinds repeat the basic View trees and grid, with no document variants.
    /// </summary>
    public struct TypeListInfo // типы представления
    {
        public const string ViewCustom = "ViewCustom";
        public const string ViewGrid = "ViewGrid"; // таблица стандартная
        public const string ViewGridEdit = "ViewGridEdit"; // таблица с возможностью редактирования
        public const string ViewTree = "ViewTree"; // дерево стандартное
        public const string ViewXTreeList = "ViewXTreeList"; // дерево с экспректами
        public const string ViewTreeList = "ViewTreeList"; // дерево список
        public const string ViewTreeListDocument = "ViewTreeListDocument"; // дерево список с документами
        public const string ViewTreeViewDocument = "ViewTreeViewDocument"; // дерево список с папками и документами
        // классификаторы
        public const string LookupGrid = "LookupGrid"; // таблица стандартная
        public const string LookupTree = "LookupTree"; // дерево стандартное
        public const string LookupXTreeList = "LookupXTreeList"; // дерево с экспректами
        public const string LookupTreeList = "LookupTreeList"; // дерево список
        // нет представления
        public const string NoView = "NoView";
    }
}
