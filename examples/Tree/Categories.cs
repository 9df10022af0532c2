// Example module: the categories tree of the server stand-in in the framework's tree views, and its node editor.
using System.Data;
using System.Drawing;
using PriteVik;

namespace Examples
{
    /// <summary>
    /// Gives a tree view its context (BranerexContext, BranerexView) and edits one node: its name is saved on Enter;
    /// Save inserts a node the view added (InsertView) and shows the node in the view.
    /// Each view kind has its own DLL, with an editor class that only adds the attributes the loaders read.
    /// </summary>
    public class Categories : BaseEntityFiles
    {
        const string Table = "categories";
        const string Key = "categoryid";
        const string Display = "name";
        readonly branerexTextBox name = new branerexTextBox { Name = "edName", BranerexServerTableName = Table, BranerexFieldKey = Key, BranerexFieldName = Display, BranerexFieldType = branerexTypes.VARCHAR, Location = new Point(100, 80), Width = 220 };
        DataRow row;
        bool inserting;

        public Categories()
        {
        }

        public Categories(View view)
            : base(view)
        {
            Text = "Category";
            ClientSize = new Size(360, 130);
            Controls.Add(new branerexLabel { Text = "Name", Location = new Point(12, 83), AutoSize = true });
            Controls.Add(name);
        }

        public override void BranerexContext(IContext context)
        {
            context.BranerexFieldKey = Key;
            context.BranerexFieldDisplay = Display;
            context.BranerexFieldDisplayIntl = Display;
            context.BranerexCommand = Table;
            context.BranerexServerTableName = Table;
            context.BranerexParentID = "parinte";
            context.BranerexTypeFieldName = "nodetype";
            context.BranerexAddParentCaption = "Add group";
            context.BranerexAddChildCaption = "Add category";
            context.BranerexSaveType = SaveType.Field;
            context.BranerexFiltersType = 2;
            context.BranerexFiltersDock = ConstantsBase.DOCK_PositionTop;
        }

        public override void BranerexView()
        {
            base.BranerexView();
            ColumnsView(Display, "Name", 200);
            ColumnsView(Key, "Code", 80);
            FiltersView(Display, "Name");
        }

        /// <summary>Opens the editor on the view's current node.</summary>
        public override void BranerexStart()
        {
            Intf = branerexIntf;
            Edit(view.BranerexTableList.Select(Key + " = '" + Intf.GetCurrentPK(Table) + "'")[0], false);
        }

        /// <summary>Opens the editor on the row the view made for a new node; a node of the plain tree (ViewTree) is a group.</summary>
        public override void BranerexStartInsert(DataRow rowInsert, string serverTableName)
        {
            Intf = branerexIntf;
            if (rowInsert.IsNull("nodetype"))
                rowInsert["nodetype"] = NodeType.ParentNode;
            Edit(rowInsert, true);
        }

        void Edit(DataRow row, bool inserting)
        {
            this.row = row;
            this.inserting = inserting;
            DocumentID = row[Key].ToString();
            Intf.SetCurrentPK(Table, DocumentID);
            name.Text = name.initial_value = row[Display].ToString();
            Base.bPopulateView = true;
            view.ShowChildDialog(this, null);
        }

        public override void BranerexSaveEntity()
        {
            row[Display] = name.Text.Trim();
            if (inserting)
                branerexInsert(row, Table, Key, DocumentID, false);
            else
                name.branerexUpdate(name, DocumentID);
            name.initial_value = name.Text;
            if (view is ViewTree)
                ((ViewTree)view).RefreshViewTree(row, (ViewTree)view);
            else if (view is ViewTreeList)
                ((ViewTreeList)view).RefreshViewTreeList(row, (ViewTreeList)view);
            else
                ((ViewTreeListDocument)view).RefreshViewTreeListDocument(row, (ViewTreeListDocument)view);
            base.BranerexSaveEntity();
            Close();
        }
    }
}
