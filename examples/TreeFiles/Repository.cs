// Example module: the uploaded files of the server stand-in's repository table in the framework's file trees.
using PriteVik;

namespace Examples
{
    /// <summary>
    /// Gives a file tree view its context (BranerexContext, BranerexView); the view itself is the module's [ViewClass].
    /// Each view kind has its own DLL: the loader keeps one [ViewClass] of a DLL.
    /// </summary>
    [EditorClass, ViewTreeList]
    public class Repository : BaseEntityFiles
    {
        const string Table = "repository";
        const string Key = "fileid";
        const string Display = "name";

        public Repository()
        {
        }

        public Repository(View view)
            : base(view)
        {
        }

        public override void BranerexContext(IContext context)
        {
            context.BranerexFieldKey = Key;
            context.BranerexFieldDisplay = Display;
            context.BranerexCommand = Table;
            context.BranerexServerTableName = Table;
            context.BranerexParentID = "parinte";
            context.BranerexTypeFieldName = "nodetype";
            context.BranerexAddParentCaption = "Add folder";
            context.BranerexAddChildCaption = "Add file";
            context.BranerexSaveType = SaveType.Field;
            context.BranerexFiltersType = 2;
            context.BranerexFiltersDock = ConstantsBase.DOCK_PositionTop;
        }

        public override void BranerexView()
        {
            base.BranerexView();
            ColumnsView(Display, "Name", 200);
            ColumnsView("size", "Size (MB)", 80);
            FiltersView(Display, "Name");
        }
    }
}
