// Stand-in for the application server that PriteVik talks to, written from the client's code: tables in a DataSet saved as XML, files on disk.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;

namespace BranerexServer
{
    public class Server
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        readonly int port;
        readonly string dataDir, modulesDir, baseDir = AppDomain.CurrentDomain.BaseDirectory;
        readonly HttpListener listener = new HttpListener();
        public readonly DataSet Data = new DataSet();
        public readonly Dictionary<string, string[]> Sessions = new Dictionary<string, string[]>();
        Thread thread;

        public Server(int port, string dataDir, string modulesDir)
        {
            this.port = port;
            this.dataDir = dataDir;
            this.modulesDir = modulesDir;
        }

        public void Start()
        {
            Directory.CreateDirectory(dataDir);
            string file = Path.Combine(dataDir, "data.xml");
            if (File.Exists(file))
                Data.ReadXml(file, XmlReadMode.ReadSchema);
            else
            {
                foreach (string seed in Directory.GetFiles(Path.Combine(baseDir, "seed"), "*.xml"))
                    Data.ReadXml(seed, XmlReadMode.ReadSchema);
                Save();
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://127.0.0.1:" + (port - 1) + "/");
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
            thread.Join();
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    Reply(context, 500, "RESULT|error");
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
            if (request.LocalEndPoint.Port == port - 1)
            {
                SendFile(context, Path.Combine(baseDir, "help", path), "text/html");
                return;
            }
            string[] user = Credentials(request);
            string body = request.HttpMethod == "POST" ? new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd() : null;
            int slash = body == null ? -1 : body.IndexOf('/');
            if (user == null || !SignedIn(user[0], user[1], slash < 0 ? null : body.Substring(0, slash)))
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"PriteVik\"");
                Reply(context, 401, "RESULT|error");
                return;
            }
            if (request.HttpMethod == "PUT")
            {
                Directory.CreateDirectory(Path.Combine(dataDir, "files"));
                using (FileStream file = File.Create(Path.Combine(dataDir, "files", path)))
                    request.InputStream.CopyTo(file);
                Reply(context, 200, "putfile " + path + "," + request.ContentLength64 + "," + path + ",ok,enFile");
            }
            else if (request.HttpMethod == "GET")
            {
                string folder = path.Split('/')[0], name = path.Substring(folder.Length).TrimStart('/');
                if (folder == "data")
                {
                    SendFile(context, Path.Combine(dataDir, "data", name), "application/octet-stream");
                    File.Delete(Path.Combine(dataDir, "data", name));
                }
                else if (folder == "PSGSDLD")
                    SendFile(context, Path.Combine(modulesDir, name), "application/octet-stream");
                else if (folder == "download")
                    SendFile(context, Path.Combine(dataDir, "files", name), "application/octet-stream");
                else
                    Reply(context, 404, "RESULT|error");
            }
            else
            {
                if (slash < 0)
                {
                    Sessions.Remove(body.Trim());
                    Console.WriteLine(user[0] + ": logout " + body.Trim());
                    Reply(context, 200, "RESULT|ok");
                    return;
                }
                Sessions[body.Substring(0, slash)] = user;
                Reply(context, 200, path == "GetCMPDOCSA" ? "RESULT|ok" : Run(body.Substring(slash + 1), user[0]));
            }
        }

        static string[] Credentials(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic "))
                return null;
            string text = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
            int colon = text.IndexOf(':');
            return colon < 0 ? null : new[] { text.Substring(0, colon), text.Substring(colon + 1) };
        }

        /// <summary>The password of psgusr, or the one a running session signed in with (for its own commands, and for files).</summary>
        bool SignedIn(string uname, string password, string logincode)
        {
            return Rows(Data.Tables["psgusr"], "uname", uname).Any(row => row["psgpass"].ToString() == password) ||
                Sessions.Any(session => session.Value[0] == uname && session.Value[1] == password && (logincode == null || session.Key == logincode));
        }

        string Run(string command, string uname)
        {
            string cmd = command.Trim().TrimEnd((char)27);
            Console.WriteLine(uname + ": " + cmd);
            Match m;
            if (cmd.StartsWith("GetData'", StringComparison.OrdinalIgnoreCase))
                return GetData(cmd.Substring(8));
            if ((m = Regex.Match(cmd, @"^StartDownloader_(.*)_$", Options)).Success)
            {
                string file = Path.Combine(modulesDir, m.Groups[1].Value);
                if (!File.Exists(file))
                    return "RESULT|error";
                return "StartDownloader#" + Md5(file) + "#" + Md5(file) + "#ok#RESULT";
            }
            if ((m = Regex.Match(cmd, @"^verexst(:| )(.*?)(?:_Upload)?:$", Options)).Success)
                return Verexst(m.Groups[1].Value == ":", m.Groups[2].Value);
            if ((m = Regex.Match(cmd, @"^(?:Admin)?<intfAdmInsert table='(.*?)' fields='(.*?)' values='(.*?)'>(.*)</intfAdmInsert>$", Options)).Success)
                return Insert(m.Groups[1].Value, m.Groups[4].Value, m.Groups[2].Value, m.Groups[3].Value);
            if ((m = Regex.Match(cmd, @"^(?:Admin)?<intfInsert table='(.*?)'(?: fields='(.*)')?></intfInsert>$", Options)).Success)
                return Insert(m.Groups[1].Value, m.Groups[2].Value, null, null);
            if ((m = Regex.Match(cmd, @"/N/DELETELIST/LIST\s+(\S+)\s+(\S+)\s+(.*?)\s*/L#$", Options)).Success)
            {
                string key = m.Groups[3].Value;
                return Delete(m.Groups[1].Value, m.Groups[2].Value, key.StartsWith("[") && key.EndsWith("]") ? key.Substring(1, key.Length - 2) : key);
            }
            if ((m = Regex.Match(cmd, @"^delete\s+from\s+(\S+)\s+where\s+(\S+?)\s*=\s*(.*)$", Options)).Success)
                return Delete(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
            if ((m = Regex.Match(cmd, @"/N/DB_YON\s+(\S+)\s+(\S+)\s+(\S*)\s+(\S+)(?:\s+(.*?))?(?:\s+/L#)?$", Options)).Success)
                return Update(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value, m.Groups[5].Value);
            if ((m = Regex.Match(cmd, @"^updatememo\s+'(.*?)','(.*?)',(.*?),'(.*?)'\[(.*)\]$", Options)).Success)
                return Update(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value, Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[5].Value)));
            if ((m = Regex.Match(cmd, @"^SELECT\s+fast_upsert_ext\('.*?',\s*'(.*?)',\s*'(.*?)',\s*(.*?),\s*'(.*?)',\s*(.*?)\)$", Options)).Success)
                return Upsert(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value, m.Groups[5].Value);
            if ((m = Regex.Match(cmd, @"^update\s+'(.*?)','(.*?)',(.*?),'(.*?)',(.*)$", Options)).Success)
                return Update(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value, m.Groups[5].Value);
            if ((m = Regex.Match(cmd, @"^update\s+(\S+)\s+set\s+(.*?)(?:\s+where\s+(.*))?$", Options)).Success)
            {
                string[] set = m.Groups[3].Success ? new[] { m.Groups[3].Value, m.Groups[2].Value } : m.Groups[2].Value.Split(new[] { ", " }, 2, StringSplitOptions.None);
                string[] key = set[0].Split(new[] { '=' }, 2), field = set.Last().Split(new[] { '=' }, 2);
                return Update(m.Groups[1].Value, key[0], key.Last(), field[0], field.Last());
            }
            if (cmd.StartsWith("PSGCMDTFSPARENTID#", StringComparison.OrdinalIgnoreCase))
            {
                string[] f = cmd.Split('#');
                return Update(f[1], f[3], f[4], f[6], f[7]);
            }
            if ((m = Regex.Match(cmd, @"^SQL_WHERE\((\S+?),""(\S+?)\.UPDATE, (.*?),(.*)""\)$", Options)).Success && Data.Tables[m.Groups[1].Value] != null)
                return Update(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, Data.Tables[m.Groups[1].Value].Columns.Cast<DataColumn>()
                    .Select(c => c.ColumnName).FirstOrDefault(c => Regex.IsMatch(c, "parent|parinte", RegexOptions.IgnoreCase)) ?? "", m.Groups[4].Value);
            if ((m = Regex.Match(cmd, @"^CHI<intfMC>(.*)</intfMC>CHI$", Options)).Success)
            {
                foreach (string line in Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                    Run(line, uname);
                return "MULTICOMMAND|ok";
            }
            if ((m = Regex.Match(cmd, @"^SYSTEM_PY_ACTION_7,(.*?),(.*?),(.*)$", Options)).Success)
            {
                string csv = cmd + ",DataTable," + m.Groups[2].Value + "," + ReceiveTable(m.Groups[2].Value, m.Groups[3].Value);
                return string.Join("#", csv.Split(',').Take(4)) + "#" + csv;
            }
            if ((m = Regex.Match(cmd, @"^setreceivedtable\s+table=(\S*)\s+(\S+)\s+(\S+)$", Options)).Success)
                return "getreceivedtable table=" + m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value + " " +
                    ReceiveTable(m.Groups[2].Value, m.Groups[3].Value) + " #" + m.Groups[1].Value + "#" + m.Groups[2].Value + "#" + m.Groups[3].Value + "#TABLE";
            if ((m = Regex.Match(cmd, @"^//UPASSWORD%(.*)//$", Options)).Success)
            {
                foreach (DataRow row in Rows(Data.Tables["psgusr"], "uname", uname))
                    row["psgpass"] = Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value));
                Save();
                return "RESULT|ok";
            }
            return "ACCEPTED|" + cmd.Split(' ')[0];
        }

        string GetData(string list)
        {
            if (list.EndsWith(", '"))
                list = list.Substring(0, list.Length - 3);
            List<string[]> tables = new List<string[]>();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                if (i < list.Length && list[i] == '\'')
                    quoted = !quoted;
                if (i < list.Length && (list[i] != ',' || quoted))
                    continue;
                string token = list.Substring(start, i - start).Trim();
                start = i + 1;
                if (token.StartsWith("'") && tables.Count > 0 && tables.Last()[1] == null)
                    tables.Last()[1] = token.Trim('\'').Replace("''", "'");
                else if (token.Length > 0 && !token.StartsWith("'"))
                    tables.Add(new[] { token, null });
            }
            string guid = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(dataDir, "data"));
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dataDir, "data", guid + ".zip"), ZipArchiveMode.Create))
                foreach (string[] t in tables)
                {
                    DataTable table = Select(t[0], t[1]);
                    using (Stream stream = zip.CreateEntry(t[0] + guid + ".xml").Open())
                        table.WriteXml(stream);
                    using (Stream stream = zip.CreateEntry(t[0] + guid + ".schema.xml").Open())
                        table.WriteXmlSchema(stream);
                }
            return "GetData#ok#data" + (char)1 + guid + ".zip|local|company#ok#GETFILE";
        }

        DataTable Select(string name, string parameter)
        {
            bool intl = name.Equals("tableIntl", StringComparison.OrdinalIgnoreCase);
            DataTable source = intl ? Data.Tables[parameter == "0" || parameter == "40" ? "tableIntl_ro" : "tableIntl_en"] : Data.Tables[name];
            if (name.Equals("vuser_select", StringComparison.OrdinalIgnoreCase))
            {
                DataTable users = new DataTable(name);
                users.Columns.Add("idusr");
                users.Columns.Add("nume");
                foreach (DataRow user in Data.Tables["psgusr"].Rows)
                    users.Rows.Add(user["usrcode"], user["u_fname"] + " " + user["u_lname"]);
                return users;
            }
            if (source == null)
                return new DataTable(name);
            DataTable table = source.Clone();
            table.TableName = name;
            List<DataColumn> keys = source.Columns.Cast<DataColumn>().Where(c => source.PrimaryKey.Contains(c) ||
                (source.PrimaryKey.Length == 0 && c.Ordinal == 0) || Regex.IsMatch(c.ColumnName, "parent|parinte|folder|documentid", RegexOptions.IgnoreCase)).ToList();
            bool filter = !intl && (parameter != null && Regex.IsMatch(name, "^(PriteVikFilesLinks|PriteVikFiles|BranerexFiles)$", RegexOptions.IgnoreCase) || !string.IsNullOrEmpty(parameter) && parameter != "NULL");
            List<string> inFolder = name.Equals("BranerexFiles", StringComparison.OrdinalIgnoreCase) ? Rows(Data.Tables["PriteVikFiles"], "branerexBranerexFolderID", parameter ?? "").Select(r => r["priteVikFilesLink"].ToString()).ToList() : null;
            foreach (DataRow row in source.Rows)
                if (!filter || (inFolder == null ? keys.Any(c => Same(row[c], parameter)) : inFolder.Any(code => Same(row["branerexKey"], code))))
                    table.ImportRow(row);
            if (name.Equals("documents", StringComparison.OrdinalIgnoreCase))
                foreach (DataRow row in table.Rows)
                {
                    string dll = Path.Combine(modulesDir, row["categorie"] + ".dll");
                    if (File.Exists(dll))
                        row["filemd5"] = row["md5"] = Md5(dll);
                }
            return table;
        }

        string Insert(string tableName, string fields, string keyField, string keyValue)
        {
            DataTable table = Data.Tables[tableName];
            if (table == null)
                return "INSERT|ok";
            DataRow row = table.NewRow();
            if (keyValue != null)
            {
                DataColumn key = keyField.Length > 0 ? Column(table, keyField) : table.PrimaryKey.FirstOrDefault();
                if (key != null)
                    row[key] = Value(keyValue, key);
            }
            foreach (string field in fields.Split((char)0xF304, (char)0xF30C))
            {
                int i = field.IndexOfAny(new[] { (char)0xF300, (char)0xF308 });
                DataColumn column = i < 0 ? null : Column(table, field.Substring(0, i));
                if (column != null)
                    row[column] = Value(field.Substring(i + 1), column);
            }
            table.Rows.Add(row);
            Save();
            return "INSERT|ok";
        }

        string Delete(string tableName, string keyField, string key)
        {
            foreach (DataRow row in Rows(Data.Tables[tableName], keyField, key))
                row.Table.Rows.Remove(row);
            if (tableName.Equals("BranerexFiles", StringComparison.OrdinalIgnoreCase))
                DeleteFile(key);
            Save();
            return "DELETE|ok";
        }

        string Update(string tableName, string keyField, string key, string field, string value)
        {
            DataTable table = Data.Tables[tableName];
            DataColumn column = table == null ? null : Column(table, field);
            if (column != null)
                foreach (DataRow row in Rows(table, keyField, key))
                    row[column] = Value(value, column);
            if (column != null && column.ColumnName == "branerex_Attachement" && Unquote(value).Length == 0)
                DeleteFile(key);
            Save();
            return "RESULT|ok";
        }

        string Upsert(string tableName, string keyField, string key, string field, string value)
        {
            DataTable table = Data.Tables[tableName];
            DataColumn column = table == null ? null : Column(table, keyField);
            if (column != null && Rows(table, keyField, key).Count == 0)
            {
                DataRow row = table.NewRow();
                row[column] = Value(key, column);
                table.Rows.Add(row);
            }
            return Update(tableName, keyField, key, field, value);
        }

        /// <summary>
        /// Applies a table the client sent by PUT (XmlSerializer of a DataTable) to the stored table: its rows by the key, deleted rows removed.
        /// </summary>
        string ReceiveTable(string tableName, string file)
        {
            DataTable table = Data.Tables[tableName];
            string path = Directory.Exists(Path.Combine(dataDir, "files")) ? Directory.GetFiles(Path.Combine(dataDir, "files"))
                .FirstOrDefault(f => Path.GetFileName(f).Equals(file, StringComparison.OrdinalIgnoreCase)) : null;
            if (table == null || path == null)
                return "error";
            DataTable received;
            using (FileStream stream = File.OpenRead(path))
                received = (DataTable)new XmlSerializer(typeof(DataTable)).Deserialize(stream);
            DataColumn key = table.PrimaryKey.FirstOrDefault() ?? table.Columns[0];
            foreach (DataRow row in received.Rows)
            {
                bool deleted = row.RowState == DataRowState.Deleted;
                List<DataRow> stored = Rows(table, key.ColumnName, Convert.ToString(row[key.ColumnName, deleted ? DataRowVersion.Original : DataRowVersion.Current]));
                if (deleted)
                {
                    stored.ForEach(old => table.Rows.Remove(old));
                    continue;
                }
                DataRow target = stored.FirstOrDefault() ?? table.NewRow();
                foreach (DataColumn column in received.Columns)
                    if (table.Columns.Contains(column.ColumnName))
                        target[column.ColumnName] = row[column];
                if (target.RowState == DataRowState.Detached)
                    table.Rows.Add(target);
            }
            File.Delete(path);
            Save();
            return "ok";
        }

        /// <summary>
        /// The client's download dialect (BaseFiles.Accept): "verexst CODE:" asks whether the file is kept (responder:ok, else responder:error),
        /// "verexst:CODE_Upload:" whether it is ready to fetch (any answer but ok: the client then GETs /download/CODE). Five '#' fields hand the reply to Accept.
        /// </summary>
        string Verexst(bool ready, string code)
        {
            string file = Path.Combine(dataDir, "files", code);
            string state = File.Exists(file) ? "ok" : "error";
            return (ready ? "verexst:" + code + "_Upload" : "responder:" + state) + ":#" + code + "#" + (state == "ok" ? new FileInfo(file).Length : 0) + "#" + state + "#VEREXST";
        }

        /// <summary>A file kept under this code goes with the record that held it (the attachment cleared, the BranerexFiles row deleted).</summary>
        void DeleteFile(string code)
        {
            string file = Path.Combine(dataDir, "files", Unquote(code));
            if (File.Exists(file))
                File.Delete(file);
        }

        static List<DataRow> Rows(DataTable table, string keyField, string key)
        {
            DataColumn column = table == null ? null : Column(table, keyField);
            if (column == null)
                return new List<DataRow>();
            return table.Rows.Cast<DataRow>().Where(row => Same(row[column], Unquote(key))).ToList();
        }

        static DataColumn Column(DataTable table, string name)
        {
            return table.Columns[name.Substring(name.LastIndexOf('.') + 1).Trim()];
        }

        static bool Same(object value, string text)
        {
            return string.Equals(Convert.ToString(value).Trim(), text.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static string Unquote(string text)
        {
            text = text.Trim();
            if (text.Length > 1 && text[0] == '\'' && text[1] != '\'' && text.EndsWith("'"))
                text = text.Substring(1, text.Length - 2);
            else if (text.StartsWith("{^") && text.EndsWith("}"))
                text = text.Substring(2, text.Length - 3);
            return text.Replace("''", "'");
        }

        static object Value(string text, DataColumn column)
        {
            if (text.Trim() == "NULL")
                return DBNull.Value;
            text = Unquote(text);
            if (column.DataType == typeof(string))
                return text;
            if (text.Length == 0)
                return DBNull.Value;
            if (column.DataType == typeof(bool))
                return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (column.DataType == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture);
            return Convert.ChangeType(text.Replace(',', '.'), column.DataType, CultureInfo.InvariantCulture);
        }

        static string Md5(string file)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLower();
        }

        void Save()
        {
            Data.WriteXml(Path.Combine(dataDir, "data.xml"), XmlWriteMode.WriteSchema);
        }

        static void SendFile(HttpListenerContext context, string file, string type)
        {
            if (!File.Exists(file))
            {
                Reply(context, 404, "RESULT|error");
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
