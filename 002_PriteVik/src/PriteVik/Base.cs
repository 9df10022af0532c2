using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace PriteVik
{
  public partial class Base : Form
  {
    void ReadBindings(Base owner)
    {
      foreach (Control ctrl in panelAntet.Controls)
      {
        if (ctrl.DataBindings.Count > 0)
        {
          ctrl.DataBindings[0].ReadValue();
          // Only textbox controls get their Text overwritten, from the first row of a DataTable
          // source. With an empty table they keep what ReadValue left.
          if (ctrl.GetType().FullName.ToString().ToLower().Contains("textbox"))
              if ((ctrl.DataBindings[0].DataSource is DataTable) && ((DataTable)ctrl.DataBindings[0].DataSource).Rows.Count > 0)
                  ctrl.Text = Convert.ToString(((DataTable)ctrl.DataBindings[0].DataSource).Rows[0][ctrl.DataBindings[0].BindingMemberInfo.BindingField]);
        }
      }
    }

    void EmptyHook()
    { 
    }


    /// <summary>
    /// An empty table name is ignored. A null or empty id is stored as an empty string, and an
    /// existing entry is overwritten.
    /// </summary>
    public void SetCurrentPK(string tableName, string _id)        //現時資料中IDS
    {                                        
      if (string.IsNullOrEmpty(tableName))
          return;

      if (string.IsNullOrEmpty(_id))
          _id = string.Empty;

      // Keys are lowercased here and in GetCurrentPK, so lookups ignore case.
      tableName = tableName.ToLower();
      if (!Intf.tableKeyValue.ContainsKey(tableName))
          Intf.tableKeyValue.Add(tableName, _id);
      else
          Intf.tableKeyValue[tableName] = _id;
    }

    /// <summary>
    /// An empty string comes back for a null map, an empty name or an unknown table, so callers
    /// can't tell these apart from a stored empty id.
    /// </summary>
    public string GetCurrentPK(string tableName)        //現時資料中IDS
    {                                        
      if (Intf.tableKeyValue == null)
          return string.Empty;

      if (string.IsNullOrEmpty(tableName))
          return string.Empty;

      tableName = tableName.ToLower();
      if (Intf.tableKeyValue.ContainsKey(tableName))
          return Intf.tableKeyValue[tableName];

      return string.Empty;
    }

    public void SetCurrentView(string _document, Base _view)        //換表單
    {                                        
      if (string.IsNullOrEmpty(_document))
          return;

      // A null view is added only when the key is new. An existing entry is replaced only by a
      // non-null view.
      if (!Base.views.ContainsKey(_document.ToLower()))
          Base.views.Add(_document.ToLower(), _view);
      else if(_view!=null)
          Base.views[_document.ToLower()] = _view;
    }

    /// <summary>
    /// 遠端執行 sql 並等待結果, maxCommandTime 秒後為 timeout
    /// </summary>
    /// <param name="_mc">MultiCommand</param>
    /// <param name="maxCommandTime">最高延遲等待時間, 單位為秒</param>
    public void branerexMultiCommand(ref List<string> _mc)
    {
      branerexMultiCommand(ref _mc, null);
    }
    public void branerexMultiCommand(ref List<string> _mc, object obj)
    {
      // Multi-commands wait 60 seconds by default; the insert overloads default to 6.
      branerexMultiCommand(ref _mc, obj, 60);
    }
    public void branerexMultiCommand(ref List<string> _mc, object obj, int maxCommandTime)
    {
      Intf.send_command("CHI<intfMC>" + Utils.Base64(Utils.GetMultiCommand(_mc)) + "</intfMC>CHI", obj);
      // The caller's list is cleared after sending, so the same list can be refilled for the next
      // batch.
      _mc.Clear();
      StartCheckMultiCommand(maxCommandTime);
    }

    /// <summary>
    /// 遠端 Update Table 內某行某欄的值
    /// </summary>
    /// <param name="Table名稱"></param>
    /// <param name="執行條件的值"></param>
    /// <param name="更新欄位"></param>
    /// <param name="更新數值"></param>
    /// <param name="returnSql">不走 server 回傳 sql</param>
    /// <returns>回傳執行的 sql string</returns>
    public string branerexAdminUpdate(string remote_table, string valueKey, string fieldKey, string value, string field, string fieldType, bool returnSql)
    {
      KeyClause = GetParameters(valueKey, "str");
      Base.value = GetParameters(value, fieldType);
      string sql = "update " + remote_table + " set " + field + "=" + Base.value + " where " + fieldKey + "=" + KeyClause;

      if (returnSql)
          return sql;

      Intf.send_command(sql, this);
      StartCheckUpdate();

      return string.Empty;
    }

    /// <summary>
    /// 遠端 Admin Insert Table 執行完畢 Loading Data 不開始計時
    /// </summary>
    /// <param name="Table名稱"></param>
    /// <param name="主key的值"></param>
    public void branerexAdminInsert(string remote_table, string prim_key)
    {
      // insertMode is put in front of the command text, so it must be set before the call and
      // reset after it.
      insertMode = "Admin";
      branerexInsert(null, remote_table, string.Empty, prim_key, false);
      insertMode = string.Empty;
    }

    public void branerexAdminInsert(DataRow row, string remote_table, bool returnSql)
    {
      insertMode = "Admin";
      branerexInsert(row, remote_table, string.Empty, string.Empty, returnSql);
      insertMode = string.Empty;
    }

    /// <summary>
    /// 遠端 Admin Delete Table 執行完畢 Loading Data 不開始計時
    /// </summary>
    /// <param name="Table名稱"></param>
    /// <param name="主key的值"></param>
    /// <param name="主key的名稱"></param>
    public void branerexAdminDelete(string remote_table, string valueKey, string fieldKey)
    {
      dbMode = "Admin";
      // valueKey must be non-null because it is upper-cased.
      branerexDelete(remote_table, valueKey.ToUpper(), fieldKey, false);
      dbMode = string.Empty;
    }

    public string branerexInsertFields(string _fieldsValues, string remote_table, bool returnSql)
    {
      string tmpComm;
      // A fields attribute is written only when the string has more than one character. An empty
      // or one-character value sends a bare insert.
      if (_fieldsValues.Length > 1)
          tmpComm = insertMode + "<intfInsert table='" + remote_table + "' fields='" + _fieldsValues + "'></intfInsert>";
      else
          tmpComm = insertMode + "<intfInsert table='" + remote_table + "'></intfInsert>";

      if (returnSql)
          return tmpComm;

      Intf.send_command(tmpComm, this);
      StartCheckInsert(null);
      return string.Empty;
    }

    /// <summary>
    /// <p>遠端 Insert 資料至 database [可使用 branerexAdminInsert 作為同質性操作, 配合 data update 功能做資料庫控管]</p>
    /// </summary>
    /// <param name="row">  Insert 的內容 </param>
    /// <param name="remote_table">Insert 的 Table 名稱 </param>
    /// <param name="returnSql">為正式進行直接 insert 為 false; returnSql 為 true 可將執行 sql 回傳 </param>
    public string branerexInsert(DataRow row, string remote_table, bool returnSql = false, int maxCommandTime = 6)
    {
      return branerexInsert(row, remote_table, string.Empty, string.Empty, returnSql, maxCommandTime);
    }

    /// <summary>
    /// <p>遠端 Insert 資料至 database 指定欄為值 </p>[可使用 branerexAdminInsert 作為同質性操作, 配合 data update 功能做資料庫控管]</p>
    /// </summary>
    /// <param name="remote_table">Insert 的 Table 名稱 </param>
    /// <param name="fieldKey">Insert 的 Table 的 Primary key Field </param>
    /// <param name="returnSql">為正式進行直接 insert 為 false; returnSql 為 true 可將執行 sql 回傳 </param>
    public string branerexInsert(string remote_table, string fieldKey, bool returnSql, int maxCommandTime = 6)
    {
      return branerexInsert(null, remote_table, fieldKey, string.Empty, returnSql, maxCommandTime);
    }

    /// <summary>
    /// <p>遠端 Insert 資料至 database 指定欄為值or new guid值</p>
    /// </summary>
    /// <param name="remote_table">Insert 的 Table 名稱 </param>
    /// <param name="field_valuePare">Insert 的 Table 的 fields 及所對應的值 </param>
    /// <param name="returnSql">為正式進行直接 insert 為 false; returnSql 為 true 可將執行 sql 回傳 </param>
    public string branerexInsert(string remote_table, string fieldKey, string valueKey, bool returnSql, int maxCommandTime = 6)
    {
      return branerexInsert(null, remote_table, fieldKey, valueKey, returnSql, maxCommandTime);
    }

    public string branerexInsert(DataRow row, string remote_table, string fieldKey, string valueKey, bool returnSql, int maxCommandTime = 6)
    {
      string tmpComm = string.Empty;

      // Reset on every call; it is read after the column loop.
      insert_fields = "";
      string fieldType = string.Empty;
      string kv = string.Empty;

      if (row != null)
      {
        foreach (DataColumn dc in row.Table.Columns)
        {
          // Null and DBNull columns are left out of the insert.
          if (row[dc.ColumnName] == null || row[dc.ColumnName] == DBNull.Value)
              continue;

          // Column types not listed here are skipped without notice. Booleans go out as ints, for
          // example true becomes "1", and doubles go out as decimal.
          switch (dc.DataType.Name.ToLower())
          {
            case "boolean": fieldType = "int"; AddField(dc.ColumnName, Convert.ToString(Convert.ToInt32(Convert.ToBoolean(row[dc.ColumnName]))), fieldType); break;
            case "string": fieldType = "str"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "int32": fieldType = "int"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "int": fieldType = "int"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "int64": fieldType = "int"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "int16": fieldType = "int"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "decimal": fieldType = "decimal"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "double": fieldType = "decimal"; AddField(dc.ColumnName, Convert.ToString(row[dc.ColumnName]), fieldType); break;
            case "datetime": fieldType = "datetime"; AddFieldDateTime(dc.ColumnName, Convert.ToDateTime(row[dc.ColumnName])); break;
          }
        }
      }

      // A row, a key field or a key value selects the admin insert. The id is valueKey when given,
      // otherwise BranerexGuid.
      if (row != null || !string.IsNullOrEmpty(fieldKey) || !string.IsNullOrEmpty(valueKey))
      {
        Intf.newID = string.IsNullOrEmpty(valueKey) ? BranerexGuid : valueKey;
        kv = GetParameters(Intf.newID.Trim(), "str");

        // Dev mode sends the trimmed raw id rather than the GetParameters form. It returns the dev
        // send result at once, bypassing returnSql and StartCheckInsert.
        if (DevMode)
          return Intf.send_command_dev(insertMode + "<intfAdmInsert table='" + remote_table + "' fields='" + fieldKey + "' values='" + Intf.newID.Trim() + "'>" + insert_fields + "</intfAdmInsert>", this);
        else
          tmpComm = insertMode + "<intfAdmInsert table='" + remote_table + "' fields='" + fieldKey + "' values='" + kv + "'>" + insert_fields + "</intfAdmInsert>";
      }
      else
      {
        if (DevMode)
          return Intf.send_command_dev(insertMode + "<intfInsert table='" + remote_table + "' fields='" + insert_fields + "'></intfInsert>", this);

        if (insert_fields.Length > 1)
            tmpComm = insertMode + "<intfInsert table='" + remote_table + "' fields='" + insert_fields + "'></intfInsert>";
        else
            tmpComm = insertMode + "<intfInsert table='" + remote_table + "'></intfInsert>";
      }

      if (returnSql)
          return tmpComm;

      Intf.send_command( tmpComm, this);
      StartCheckInsert(row, maxCommandTime);

      return string.Empty;
    }
  }
}
