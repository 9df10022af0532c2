// Example module: the products table of the server stand-in in the framework's editable grid (ViewGridEditEntity).
using System.Data;
using System.Windows.Forms;
using PriteVik;

namespace Examples
{
    /// <summary>
    /// Gives the editable grid its context (BranerexContext, BranerexView): the key, the columns of the grid and its filters.
    /// </summary>
    [EditorClass, ViewGridEdit]
    public class ProductsGridEdit : Base
    {
        /// <summary>
        /// Used both as the command and as the server table name of the context.
        /// </summary>
        const string Table = "products";

        public ProductsGridEdit()
        {
        }

        public ProductsGridEdit(ViewGridEditEntity view)
            : base(view)
        {
        }

        public override void BranerexContext(IContext context)
        {
            // productid is also the name of the hidden grid column added in BranerexView.
            context.BranerexFieldKey = "productid";
            context.BranerexFieldDisplay = "name";
            context.BranerexCommand = Table;
            context.BranerexServerTableName = Table;
            context.BranerexEditorInView = true;
            context.BranerexFiltersType = 2;
            context.BranerexFiltersDock = ConstantsBase.DOCK_PositionTop;
        }

        public override void BranerexView()
        {
            // The base call runs first, and the grid is taken from the view afterwards.
            base.BranerexView();
            DataGridView grid = ((ViewGridEditEntity)view).gridView;
            // Columns are added only when the grid has none, so a repeated call does not duplicate
            // them.
            if (grid.Columns.Count == 0)
            {
                // DataPropertyName ties each column to the table column of the same name; the key
                // column stays hidden.
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "productid", DataPropertyName = "productid", Visible = false });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "name", DataPropertyName = "name", HeaderText = "Name", Width = 160 });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "unit", DataPropertyName = "unit", HeaderText = "Unit", Width = 50 });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "quantity", DataPropertyName = "quantity", HeaderText = "Quantity", Width = 70 });
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "created", DataPropertyName = "created", HeaderText = "Created", Width = 130 });
                grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "active", DataPropertyName = "active", HeaderText = "Active", Width = 50 });
            }
            FiltersView("name", "Name");
            // FilterType.Min makes this a strict lower bound through FilterCondition, so 10 gives
            // [quantity] > 10.
            FiltersView("quantity", "Quantity", "", FilterType.Min);
            FiltersView("active", "Active");
        }
    }

    /// <summary>
    /// The editable grid of the products: Save sends the grid's table (rows added, changed and deleted).
    /// </summary>
    [ViewClass]
    public class ProductsGridEditView : ViewGridEditEntity
    {
        public ProductsGridEditView(bool bView)
            : base(bView)
        {
        }

        public override void BranerexSaveEntity()
        {
            // The steps run in this order: BeforeSaveEntity, then EndEdit, then sending the table,
            // then the base save.
            BeforeSaveEntity();
            // EndEdit moves the value still in an open cell editor into the table, so that value
            // is included in what is sent.
            gridView.EndEdit();
            // The grid's data source must be a DataTable, because the cast throws otherwise.
            SaveTable((DataTable)gridView.DataSource, BranerexServerTableName);
            base.BranerexSaveEntity();
        }
    }
}
