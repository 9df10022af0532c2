/*
 * Part of the Base form that handles lookup set-up, data binding, validation of required fields
 * and building insert field strings. BranerexLookup gives the shared lookup tables their columns
 * once and empties their rows on each call. BranerexBind points the command and data sources at a
 * given form before rebinding. ValidNotNullControls walks the control tree and marks required
 * fields that are left empty, and CancelNotNullControls clears those marks. The start methods wire
 * up Intf, the view and dev mode. The AddField overloads append name and value pairs to a
 * delimited string whose format depends on DevMode.
 */
#region Using
using System;
using System.Data;
using System.Windows.Forms;
#endregion
namespace PriteVik
{
    public partial class Base : Form
    {
        #region Public methods
        /// <summary>
        /// BranerexContext runs before the schema checks, so an override sees lookup with whatever
        /// columns and rows it had before.
        /// </summary>
        public virtual void BranerexLookup()
        {
            lookup.bShowMsgSave = false;
            Intf = branerexIntf;
            this.BranerexContext(lookup);
            // Columns are added only while the table has none, so repeated calls keep the schema
            // and do not hit duplicate column names.
            if (lookup.dtColumnsLookup.Columns.Count == 0)
            {
                lookup.dtColumnsLookup.Columns.Add(new DataColumn(ConstantsBase.COL_NAME, Type.GetType(ConstantsBase.FieldTypeString)));
                lookup.dtColumnsLookup.Columns.Add(new DataColumn(ConstantsBase.CAPTION_NAME, Type.GetType(ConstantsBase.FieldTypeString)));
                lookup.dtColumnsLookup.Columns.Add(new DataColumn(ConstantsBase.TYPE_NAME, Type.GetType(ConstantsBase.FieldTypeInt)));
                lookup.dtColumnsLookup.Columns.Add(new DataColumn(ConstantsBase.LENGTH_NAME, Type.GetType(ConstantsBase.FieldTypeInt)));
                lookup.dtColumnsLookup.Columns.Add(new DataColumn(ConstantsBase.ISKEY_NAME, Type.GetType(ConstantsBase.FieldTypeString)));
            }
            if (lookup.dtFiltersLookup.Columns.Count == 0)
            {
                lookup.dtFiltersLookup.Columns.Add(new DataColumn(ConstantsBase.COL_NAME, Type.GetType(ConstantsBase.FieldTypeString)));
                lookup.dtFiltersLookup.Columns.Add(new DataColumn(ConstantsBase.OPERATOR, Type.GetType(ConstantsBase.FieldTypeString)));
                lookup.dtFiltersLookup.Columns.Add(new DataColumn(ConstantsBase.VALUE, Type.GetType(ConstantsBase.FieldTypeString)));
                lookup.dtFiltersLookup.Columns.Add(new DataColumn(ConstantsBase.TYPEFILTRU, Type.GetType(ConstantsBase.FieldTypeInt)));
                lookup.dtFiltersLookup.Columns.Add(new DataColumn(ConstantsBase.ISKEY_NAME, Type.GetType(ConstantsBase.FieldTypeString)));
            }

            // Only rows are cleared here; the columns built above stay, so each call starts with
            // an empty table of the same shape.
            lookup.dtColumnsLookup.Clear();
            lookup.dtFiltersLookup.Clear();
        }
        /// <summary>
        /// Resets the wait cursor and hides the loading panel, then makes the given form both the
        /// command and data source before running the parameterless BranerexBind.
        /// </summary>
        public void BranerexBind(Base form)
        {
            Cursor.Current = Cursors.Default;
            Intf.pLoading.Visible = false;

            coCommand = form;
            coGetData = form;
            BranerexBind();
        }
        public virtual void BranerexBind(BindingSource dt)
        {

        }
        /// <summary>
        /// Call an event that refresh all controls
        /// </summary>
        public void RefreshForm()
        {
            this.panelAntet.Refresh();
            this.Refresh();
        }
        /// <summary>
        /// Returns true when Intf is null or this form's type differs from Intf's type. Otherwise
        /// it stops at the first child that already has an error or is a required field left empty,
        /// and returns false. Valid fields get their error text cleared as it goes.
        /// </summary>
        public bool ValidNotNullControls(Control parentCtrl)
        {
            if (Intf != null)
            {
                if (GetType() == Intf.GetType())
                {
                    foreach (Control c in parentCtrl.Controls)
                    {
                        if (!string.IsNullOrEmpty(Intf.ErrorProvider.GetError(c))) return false;
                        // Tab controls, pages, group boxes and panels are searched recursively, so
                        // required fields nested at any depth are checked.
                        if (c is branerexTabControl || c is TabControl || c is TabPage || c is branerexGroupBox || c is GroupBox ||
                            c is branerexPanel || c is Panel)
                        {
                            if (!ValidNotNullControls(c)) return false;
                        }
                        if (c is branerexTextBox)
                        {
                            if (((branerexTextBox)c).BranerexNotNull && string.IsNullOrEmpty(((branerexTextBox)c).Text)) 
                            {
                                Intf.ErrorProvider.SetError(c, GetIntl(ConstantsBase.Field_is_required));
                                return false; 
                            }
                            Intf.ErrorProvider.SetError(c, string.Empty);
                        }
                        if (c is branerexComboBox)
                        {
                            if (((branerexComboBox)c).BranerexNotNull && string.IsNullOrEmpty(((branerexComboBox)c).Text)) 
                            {
                                Intf.ErrorProvider.SetError(c, GetIntl(ConstantsBase.Field_is_required));
                                return false;
                            }
                            Intf.ErrorProvider.SetError(c, string.Empty);
                        }
                        if (c is branerexComboBoxEdit)
                        {
                            // For this control the text is read from its first child control, not
                            // from the control itself.
                            if (((branerexComboBoxEdit)c).BranerexNotNull && string.IsNullOrEmpty(c.Controls[0].Text))
                            {
                                Intf.ErrorProvider.SetError(c, GetIntl(ConstantsBase.Field_is_required));
                                return false;
                            }
                            Intf.ErrorProvider.SetError(c, string.Empty);
                        }
                        // Each date control checked here has its isNull flag reset to false before
                        // the required check.
                        if (c is branerexDateTime)
                        {
                            ((branerexDateTime)c).isNull = false;
                            if (((branerexDateTime)c).BranerexNotNull && ((branerexDateTime)c).Value == null)
                            {
                                Intf.ErrorProvider.SetError(c, GetIntl(ConstantsBase.Field_is_required));
                                return false;
                            }
                            Intf.ErrorProvider.SetError(c, string.Empty);
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The parentCtrl argument is not read; when the type check passes, every error on
        /// ActiveInterface's provider is cleared.
        /// </summary>
        public void CancelNotNullControls(Control parentCtrl)
        {
            if (Intf != null)
            {
                if (GetType() == Intf.GetType())
                {
                    ActiveInterface.ErrorProvider.Clear();
                }
            }
        }
        /// <summary>
        /// Returns null only when Intf is null; when the type check fails, the row comes back
        /// unchanged.
        /// </summary>
        private DataRow ClearNullDateFields(DataRow rowInsert)
        {
            if (Intf != null)
            {
                if (GetType() == Intf.GetType())
                {
                    foreach (Control c in panelAntet.Controls)
                    {
                        // Date controls are found by a case-insensitive match on the type's full
                        // name, not by the is operator.
                        if (c.GetType().FullName.ToString().ToLower().Contains("pub.psgdatetime"))
                        {
                            if (((branerexDateTime)c).isNull == true)
                            {
                                // The column is the part after the first dot of the field name, so
                                // "Orders.DueDate" sets the DueDate column to DBNull.
                                rowInsert[((branerexDateTime)c).BranerexFieldName.Split('.')[1]] = DBNull.Value;
                            }
                        }
                    }
                }
                return rowInsert;
            }
            return null;
        }
        /// <summary>
        /// To save access data context 
        /// </summary>
        public virtual void BranerexContext(IContext context)
        {

        }
       
        /// <summary>
        /// Builds a new Intf that points to itself, stores it in branerexIntf and attaches a
        /// ViewGrid to it. Forms that are not BaseEntityFiles get the Entity save type and Add
        /// editor mode.
        /// </summary>
        public void BranerexStartDevIntern()
        {
            baseBranerexEntity = this;
            DocumentID = BranerexIDDev;
            Intf = new Intf();
            branerexIntf = Intf;
            Intf.Intf = Intf;
            view = new ViewGrid(true);
            view.Intf = Intf;
            Intf.pLoading = new branerexPanel(components);
            // Path.Combine with a single argument returns that path, so fileName holds the running
            // assembly's location.
            Intf.fileName = System.IO.Path.Combine(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (this is BaseEntityFiles == false)
            {
                view.BranerexSaveType = SaveType.Entity;
                view.BranerexEditorType = EditorType.Add;
            }
        }
        //developing work
        public virtual void BranerexStartDev(object branerexServer)
        {
            // DevMode is set before BranerexStart, so AddField calls made during start-up already
            // use the dev format.
            DevMode = true;
            BranerexServerDev = branerexServer;
            BranerexStart();
        }

        /// <summary>
        /// Restores Intf from branerexIntf before inserting, because lookups and other paths
        /// reassign it.
        /// </summary>
        public virtual void BranerexStartInsert(DataRow rowInsert, string serverTableName)
        {
            Intf = branerexIntf;
            branerexInsert(rowInsert, serverTableName, true, 1);
        }
        public virtual void BranerexLookupInsert(DataRow rowInsert, string serverTableName)
        {
            Intf = branerexIntf;
        }
        
        //To add fields
        public void AddFieldDateTime(string field_ss, DateTime value_ss)
        {
            // Appends to the insert_fields member; the ref overload lets callers build a separate
            // string.
            AddFieldDateTime(field_ss, value_ss, ref insert_fields);
        }
        public void AddFieldDateTime(string field_ss, DateTime value_ss, ref string strFields)
        {
            string parameters = string.Empty;
            parameters = GetParametersDateTime(value_ss);
            // Each entry is the field name, a separator character, the parameter text and a
            // closing character, so entries can be added one after another.
            strFields += field_ss + (char)62208 + parameters + (char)62212;
        }
        public void AddField(string field_ss, string value_ss, string fieldType)
        {
            AddField(field_ss, value_ss, fieldType, ref insert_fields);
        }
        public void AddField(string field_ss, string value_ss, string fieldType, ref string strFields)
        {
            string parameters = string.Empty;
            parameters = GetParameters(value_ss, fieldType);
            // Outside dev mode the value goes through GetParameters. In dev mode the raw value is
            // written between a different pair of separator characters, so the two formats can be
            // told apart.
            if(!DevMode)
                strFields += field_ss + (char)62208 + parameters + (char)62212;
            else
                strFields += field_ss + (char)62216 + value_ss + (char)62220;
        }
        #endregion
    }
}
