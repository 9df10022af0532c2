// Example module: the products table of the server stand-in in the framework's grid view (ViewGrid) and its row editor.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PriteVik;

namespace Examples
{
    /// <summary>
    /// Gives the grid view its context (BranerexContext, BranerexView) and edits the view's current row:
    /// each field is saved on Enter, Save sends the whole row.
    /// </summary>
    [EditorClass, ViewGrid]
    public class Products : BaseEntityFiles
    {
        const string Table = "products";
        const string Key = "productid";
        int top = 80;

        public Products()
        {
        }

        public Products(ViewGrid view)
            : base(view)
        {
            Text = "Product";
            ClientSize = new Size(420, 260);
            Field("Name", new branerexTextBox { BranerexServerTableName = Table, BranerexFieldKey = Key, BranerexFieldName = "name", BranerexFieldType = branerexTypes.VARCHAR }, "Text", "name");
            branerexComboBoxEdit unit = new branerexComboBoxEdit { BranerexServerTableName = Table, BranerexFieldKey = Key, BranerexFieldName = "unit", BranerexFieldType = branerexTypes.VARCHAR };
            unit.DataSource = new[] { "kg", "pcs", "l" };
            Field("Unit", unit, "Text", "unit");
            Field("Quantity", new branerexTextBox { BranerexServerTableName = Table, BranerexFieldKey = Key, BranerexFieldName = "quantity", BranerexFieldType = branerexTypes.INTEGER, BranerexNumeric = true }, "Text", "quantity");
            Field("Created", new branerexTextBox { BranerexServerTableName = Table, BranerexFieldKey = Key, BranerexFieldName = "created", BranerexFieldType = branerexTypes.DATE }, "Text", "created");
            DataTable yesNo = new DataTable("yesno");
            yesNo.Columns.Add("Key", typeof(bool));
            yesNo.Columns.Add("Value");
            yesNo.Rows.Add(true, "Yes");
            yesNo.Rows.Add(false, "No");
            branerexComboBox active = new branerexComboBox { BranerexServerTableName = Table, BranerexFieldKey = Key, BranerexFieldName = "active", BranerexFieldType = branerexTypes.VARCHAR, DropDownStyle = ComboBoxStyle.DropDownList };
            Field("Active", active, "SelectedValue", "active");
            active.DataSource = yesNo;
            active.DisplayMember = "Value";
            active.ValueMember = "Key";
        }

        /// <summary>A caption and its control, bound to the field of the view's current row.</summary>
        void Field(string caption, Control control, string property, string field)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, top + 3), AutoSize = true });
            control.Location = new Point(100, top);
            control.Width = 200;
            Controls.Add(control);
            top += 30;
            Binding binding = (control is branerexComboBoxEdit ? ((branerexComboBoxEdit)control).cbEntity : control).DataBindings.Add(property, view.bsEditor, field, true, DataSourceUpdateMode.OnValidation);
            // an empty field is no value (Mono refuses to close a form while an empty box bound to a number or a date fails to parse)
            binding.Parse += (sender, e) => { if ("".Equals(e.Value)) e.Value = System.DBNull.Value; };
        }

        public override void BranerexContext(IContext context)
        {
            context.BranerexFieldKey = Key;
            context.BranerexFieldDisplay = "name";
            context.BranerexCommand = Table;
            context.BranerexServerTableName = Table;
            context.BranerexSaveType = SaveType.Field;
            context.BranerexFiltersType = 2;
            context.BranerexFiltersDock = ConstantsBase.DOCK_PositionTop;
            context.BranerexHasAttachement = true;
            context.BranerexHasFiles = true;
            context.BranerexHasExport = true;
        }

        public override void BranerexView()
        {
            base.BranerexView();
            ColumnsView("name", "Name", 160);
            ColumnsView("unit", "Unit", 50);
            ColumnsView("quantity", "Quantity", 70, ContentAlignment.MiddleRight, branerexTypes.INTEGER);
            ColumnsView("created", "Created", 130, ContentAlignment.MiddleLeft, branerexTypes.DATE);
            ColumnsView("active", "Active", 50, ContentAlignment.MiddleCenter, ConstantsBase.Cols_TYPE_bit);
            FiltersView("name", "Name");
            FiltersView("quantity", "Quantity", "", FilterType.Min, "", branerexTypes.INTEGER);
            FiltersView("created", "Created", "", FilterType.Normal, "", branerexTypes.DATE);
            FiltersView("active", "Active", "", FilterType.Normal, "", ConstantsBase.Cols_TYPE_bit);
        }

        /// <summary>Opens the editor on the view's current row.</summary>
        public override void BranerexStart()
        {
            Intf = branerexIntf;
            DocumentID = Intf.GetCurrentPK(Table);
            view.ShowChildDialog(this, null);
        }

        /// <summary>Sends the edited row as one table.</summary>
        public override void BranerexSaveEntity()
        {
            BeforeSaveEntity();
            view.bsEditor.EndEdit();
            SaveTable(((DataView)view.bsEditor.List).ToTable(), Table);
            base.BranerexSaveEntity();
        }
    }
}
