/*
 * Partial of the Base form that loads a query result into the form's working DataTable and assigns
 * the document key. It also closes related MDI child windows, sends an insert to the online server
 * and resets a view's column and filter tables. SetMainData copies the first source row into a
 * fresh row, with BeforeSetMainData called before the copy and AfterSetMainData after it.
 * AfterSetMainData then runs SetupDocumentKeys, which either reads the key from the first row or
 * appends a keyed row for an Add editor. The state shared along this path is DocumentID,
 * Intf.newID and CurrentTable. branerexInsertOnline sends its SQL through Intf and polls the reply
 * on a worker thread, which sets coOnline's bOnline and panelAntet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;
using wodHttpDLXComLib;
using Microsoft.CSharp;

namespace PriteVik
{
    public partial class Base : Form
    {
        /// <summary>
        /// Closes every Base child of Intf whose lookup is the given one, but not current itself;
        /// ChildrenClosing is true only while the loop runs.
        /// </summary>
        private void CloseChildrenExcept(Lookup current)
        {
            /// se inchid toate ferestrele care folosesc lookup-ul dat
            ChildrenClosing = true;
            // Walks from the end because MdiChildren is read again on each pass, so a closed child
            // dropping out only shifts entries already visited.
            for (Int32 i = this.Intf.MdiChildren.Length - 1; i >= 0; i--)
            {
                if (this.Intf.MdiChildren[i] is Base && !this.Intf.MdiChildren[i].Equals(current) && ((Base)this.Intf.MdiChildren[i]).lookup != null)
                {
                    if (((Base)this.Intf.MdiChildren[i]).lookup.Equals(current))
                    {
                        this.Intf.MdiChildren[i].Close();
                    }
                }
            }
            ChildrenClosing = false;
        }

        /// <summary>
        /// Same backward walk, but over branerexIntf's children, closing each Lookup whose parent
        /// is owner.
        /// </summary>
        private void CloseLookupsOf(Base owner)
        {
            /// se inchid toate ferestrele popup operate de editori si vizualizari
            for (Int32 i = branerexIntf.MdiChildren.Length - 1; i >= 0; i--)
            {
                if (branerexIntf.MdiChildren[i] is Lookup && ((Lookup)branerexIntf.MdiChildren[i]).parent != null)
                {
                    if ((((Lookup)branerexIntf.MdiChildren[i]).parent.Equals(owner)))
                    {
                        branerexIntf.MdiChildren[i].Close();
                    }
                }
            }
        }

        /// <summary>
        /// Ignores both arguments and forwards null, so the base non-generic overload clears
        /// nothing.
        /// </summary>
        public virtual void BeforeSetMainData<T>(DataTable dt, T t)
        {
            BeforeSetMainData(null);
        }

        /// <summary>
        /// SetMainData calls this on its target table before adding the copied row, so the base
        /// version leaves that row as the only one.
        /// </summary>
        public virtual void BeforeSetMainData(DataTable table)
        {
            if (table != null) { table.Rows.Clear(); }
        }

        private void InsertOnlineRecord(String title, String type)
        {
            // Emptied first so values from an earlier insert are not sent with this one.
            insert_fields = String.Empty;

            AddField("title_product", title, SqlDbType.NVarChar.ToString());
            AddField("type_product", type, SqlDbType.NVarChar.ToString());

            branerexInsertOnline(insert_fields, "oProduct", title, false);
        }

        /// <summary>
        /// Builds "insert into &lt;remote_table&gt; with (HOLDLOCK) values
        /// ('&lt;documentid&gt;',&lt;values&gt;)". The document id goes first and _fieldsValues is
        /// pasted in unchanged, so it must be non-null and already formatted as SQL.
        /// </summary>
        public String branerexInsertOnline(String _fieldsValues, String remote_table, String documentid, Boolean returnSql)
        {
            String sql;
            // A null id becomes empty and single quotes are doubled, so a'b is written as 'a''b'.
            String safeDocumentId = (documentid ?? String.Empty).Replace("'", "''");

            if (_fieldsValues.Length < 2)
            {
                sql = "insert into " + remote_table + " with (HOLDLOCK) values ('" + safeDocumentId + "'," + _fieldsValues + ')';
            }
            else
            {
                sql = "insert into" + ' ' + remote_table + " with (HOLDLOCK) values ('" + safeDocumentId + "'," + _fieldsValues + ')';
            }

            if (returnSql)
            {
                /// nu se apeleaza send_command si nu se urmareste raspunsul serverului
                return sql;
            }
            else
            {
                // The command is sent, then a worker thread waits for the reply; the method
                // returns at once without waiting for it.
                this.Intf.send_command(sql, this);
                ParameterizedThreadStart p = new ParameterizedThreadStart(CheckInsertOnline);
                System.Threading.Thread aThread = new System.Threading.Thread(p);
                aThread.Start(null);

                return string.Empty;
            }
        }

        /// <summary>
        /// Runs on the worker thread, and only when coOnline is set; the _row argument is not read.
        /// </summary>
        public void CheckInsertOnline(Object _row)
        {
            if (coOnline != null)
            {
                hmn_loop = 0;
                // Polls every 100 ms until cmdResult is exactly "\r\nOK\r\n" or "ERROR". The limit
                // is passed only when hmn_loop reaches 10100, so it waits at most 101 sleeps,
                // about 10.1 seconds.
                while (PriteVik.Intf.cmdResult != "\r\nOK\r\n" && PriteVik.Intf.cmdResult != "ERROR" && hmn_loop <= 10000)
                {
                    System.Threading.Thread.Sleep(100);
                    hmn_loop += 100;
                }

                ((Base)coOnline).bOnline = false;
                // bOnline is true only for OK; ERROR and timeout leave it false, and only a
                // timeout shows the message box.
                if (PriteVik.Intf.cmdResult == "\r\nOK\r\n")
                {
                    ((Base)coOnline).bOnline = true;
                }
                else if (PriteVik.Intf.cmdResult == "ERROR")
                {
                    ((Base)coOnline).bOnline = false;
                }
                else
                {
                    DialogResult dr2 = MessageBox.Show("msg_insert_error", GetIntl(ConstantsBase.Attention_));
                }

                // The panel is a UI control, so the change is marshalled through
                // ActiveInterface.Invoke instead of being set from this thread.
                ActiveInterface.Invoke(new MethodInvoker(delegate { ((Base)coOnline).panelAntet.Enabled = ((Base)coOnline).bOnline; }));
            }
        }

        /// <summary>
        /// Deletes the oProduct row whose title_product equals title; type is not passed on.
        /// </summary>
        private void DeleteOnlineRecord(String title, String type)
        {
            branerexDelete("oProduct", title, "title_product", false);
        }

        /// <summary>
        /// After the key row is set up, an Entity-save Add editor gets the same new ID written into
        /// each public property of T whose name matches view.BranerexFieldKey. This path reads view
        /// and so needs it set.
        /// </summary>
        public virtual void AfterSetMainData<T>(DataTable dt, T t)
        {
            SetupDocumentKeys(dt);

            if (view.BranerexSaveType == SaveType.Entity && view.BranerexEditorType == EditorType.Add)
            {
                PropertyInfo[] info = typeof(T).GetProperties();
                for (Int32 i = 0; i < info.Length; ++i)
                {
                    PropertyInfo branerex_property_info = info[i];

                    if (Utils.StringEquals(branerex_property_info.Name, view.BranerexFieldKey))
                    {
                        branerex_property_info.SetValue(t, this.Intf.newID, null);
                    }
                }
            }
        }

        public virtual void AfterSetMainData(DataTable table)
        {
            // In dev mode keys are set up only when the table is empty; VerificareDBNull runs in
            // every case.
            if (!bBranerexDev || table.Rows.Count == 0)
            {
                SetupDocumentKeys(table);
            }
            VerificareDBNull(table);
        }

        /// <summary>
        /// With MainTable set, the key comes from the first row, so the table needs at least one
        /// row. Otherwise lookup and view editors in Add mode append a new row keyed with a freshly
        /// taken ID, which is also stored in Intf.newID.
        /// </summary>
        private void SetupDocumentKeys(DataTable table)
        {
            if (MainTable != null)
            {
                CurrentTable = table;
                SetCurrentPK(MainTable.TableName, table.Rows[0][PrimaryKeyColumn].ToString());

                DocumentID = table.Rows[0][PrimaryKeyColumn].ToString();
            }
            else
            {
                // This block and the view block that follows are not exclusive. With both set and
                // the view in Add mode, two rows are added and the view's ID is left in
                // DocumentID.
                if (lookup != null)
                {
                    lookup.BranerexTableClient = table;
                    this.Intf.newID = DocumentID = BranerexGuid;
                    DataRow dtr = table.NewRow();
                    dtr[lookup.BranerexFieldKey] = DocumentID;
                    table.Rows.Add(dtr);
                    SetCurrentPK(lookup.BranerexServerTableName, DocumentID);
                }

                if (view != null)
                {
                    // Dev mode takes BranerexIDDev instead of BranerexGuid.
                    if (view.BranerexSaveType == SaveType.Entity && view.BranerexEditorType == EditorType.Add)
                    {
                        view.BranerexTableClient = table;
                        if (bBranerexDev)
                        {
                            this.Intf.newID = DocumentID = BranerexIDDev;
                        }
                        else
                        {
                            this.Intf.newID = DocumentID = BranerexGuid;
                        }
                        DataRow dtr = table.NewRow();
                        dtr[view.BranerexFieldKey] = DocumentID;
                        table.Rows.Add(dtr);
                        SetCurrentPK(view.BranerexServerTableName, DocumentID);
                    }
                    else
                    {
                        // A view that is not an Entity-save Add editor reads its key from the
                        // first row, so that row must already exist.
                        if (view != null)
                        {
                            view.BranerexTableClient = table;
                            DocumentID = table.Rows[0][view.BranerexFieldKey].ToString();
                            SetCurrentPK(view.BranerexServerTableName, DocumentID);
                        }
                    }
                }
                else if (BranerexSaveType == SaveType.Entity && BranerexEditorType == EditorType.Add)
                {
                    // Used when the form has neither lookup nor view; the row is keyed by
                    // ConstantsBase.BranerexFieldKey and SetCurrentPK is not called.
                    if (bBranerexDev)
                    {
                        this.Intf.newID = DocumentID = BranerexIDDev;
                    }
                    else
                    {
                        this.Intf.newID = DocumentID = BranerexGuid;
                    }
                    DataRow dtr = table.NewRow();
                    dtr[ConstantsBase.BranerexFieldKey] = DocumentID;
                    table.Rows.Add(dtr);
                }
            }
        }

        /// <summary>
        /// In dev mode nothing happens; otherwise the upload/download timer of Intf is stopped, and
        /// dt is not read.
        /// </summary>
        public virtual void BranerexData(DataTable dt)
        {
            if (bBranerexDev)
            {
                return;
            }

            this.Intf.timerUploadDownload.Stop();
        }

        /// <summary>
        /// Copies only the first row of dt into _table. Any failure, including a bad cast or an
        /// error in a hook, is shown in a message box and null is returned.
        /// </summary>
        public DataTable SetMainData(DataTable dt, Object _table)
        {
            DataTable currentTable;

            try
            {
                currentTable = (DataTable)_table;
                DataRow dtr_n = currentTable.NewRow();

                // An empty source adds a blank row to whatever rows are already there, skipping
                // both hooks, so no key is set up.
                if (dt.Rows.Count == 0)
                {
                    currentTable.Rows.Add(dtr_n);
                    return currentTable;
                }

                DataRow dtr = dt.Rows[0];
                BeforeSetMainData(currentTable);
                // A fresh row is taken after BeforeSetMainData, which may have changed the table;
                // the earlier one is dropped unused.
                dtr_n = currentTable.NewRow();

                // Only String, Int32, DateTime, Decimal and Boolean columns are filled; other
                // types keep their column default. A column missing from dt gets the type's
                // fallback, for example Utils.NullInt32 for an Int32 column.
                foreach (DataColumn d in currentTable.Columns)
                {
                    if (d.DataType.Equals(typeof(String)))
                    {
                        /// daca lipseste din rezultatul SqlDataReader in acest caz (select * from) inseamna ca nu am initializat in BeforeSetMainData
                        /// si atunci nu avem ce sa setam !!!
                        if (dt.Columns.Contains(d.ColumnName))
                            dtr_n[d.ColumnName] = IsNull(dtr[d.ColumnName], string.Empty);
                        else
                            dtr_n[d.ColumnName] = string.Empty;
                        continue;
                    }

                    if (d.DataType.Equals(typeof(Int32)))
                    {
                        if (dt.Columns.Contains(d.ColumnName))
                            dtr_n[d.ColumnName] = IsNull(dtr[d.ColumnName], Utils.NullInt32);
                        else
                            dtr_n[d.ColumnName] = Utils.NullInt32;
                        continue;
                    }

                    if (d.DataType.Equals(typeof(DateTime)))
                    {
                        if (dt.Columns.Contains(d.ColumnName))
                            dtr_n[d.ColumnName] = IsNull(dtr[d.ColumnName], Utils.NullDateTime);
                        else
                            dtr_n[d.ColumnName] = Utils.NullDateTime;
                        continue;
                    }

                    if (d.DataType.Equals(typeof(Decimal)))
                    {
                        if (dt.Columns.Contains(d.ColumnName))
                            dtr_n[d.ColumnName] = IsNull(dtr[d.ColumnName], Utils.NullDecimal);
                        else
                            dtr_n[d.ColumnName] = Utils.NullDecimal;
                        continue;
                    }

                    if (d.DataType.Equals(typeof(Boolean)))
                    {
                        if (dt.Columns.Contains(d.ColumnName))
                            dtr_n[d.ColumnName] = IsNull(dtr[d.ColumnName], false);
                        else
                            dtr_n[d.ColumnName] = false;
                        continue;
                    }
                }

                currentTable.Rows.Add(dtr_n);
                // Calls the non-generic hook, which sets up keys from the row just added.
                AfterSetMainData(currentTable);
                return currentTable;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            currentTable = null;
            return currentTable;
        }

        /// <summary>
        /// Prepares a view for display. The six-column and five-column schemas are built only on
        /// the first call, and the rows of both tables are cleared every time.
        /// </summary>
        public virtual void BranerexView()
        {
            view.bShowMsgSave = false;

            this.Intf = branerexIntf;
            BranerexContext(view);

            if (view.dtColumnsView.Columns.Count == 0)
            {
                view.dtColumnsView.Columns.Add(new DataColumn("Column", Type.GetType("System.Int32")));
                view.dtColumnsView.Columns.Add(new DataColumn("Caption", Type.GetType("System.Int32")));
                view.dtColumnsView.Columns.Add(new DataColumn("ColCompName", Type.GetType("System.String")));
                view.dtColumnsView.Columns.Add(new DataColumn("ColWidth", Type.GetType("System.String")));
                view.dtColumnsView.Columns.Add(new DataColumn("Control", Type.GetType("System.Int32")));
                view.dtColumnsView.Columns.Add(new DataColumn("Control_AddHeight", Type.GetType("System.Int32")));
            }

            if (view.dtFiltersView.Columns.Count == 0)
            {
                view.dtFiltersView.Columns.Add(new DataColumn("Column", Type.GetType("System.Int32")));
                view.dtFiltersView.Columns.Add(new DataColumn("Caption", Type.GetType("System.Int32")));
                view.dtFiltersView.Columns.Add(new DataColumn("Control", Type.GetType("System.Int32")));
                view.dtFiltersView.Columns.Add(new DataColumn("ColValue", Type.GetType("System.DateTime")));
                view.dtFiltersView.Columns.Add(new DataColumn("Control_AddHeight", Type.GetType("System.Int32")));
            }

            // DataTable.Clear removes rows but keeps columns, so later calls skip the schema
            // blocks above.
            view.dtColumnsView.Clear();
            view.dtFiltersView.Clear();
            view.cbFiltersView.Clear();
        }
    }
}
