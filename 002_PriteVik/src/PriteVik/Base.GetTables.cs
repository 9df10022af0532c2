/*
 * Builds server requests as text and loads the tables that come back. SetParameter formats one
 * value by a type code and appends it to CurrentCommand, which RunCommand then sends. GetTables,
 * RunServices and WGetTables close off FromClause, send it through Intf.send_command, start a
 * polling timer when a caller object is given, and clear FromClause. In DevMode the request goes
 * instead to GetTablesDev, which runs a server object by reflection and then reads one XML file
 * per alias into tables. Accept handles "005" replies, tracking stateIsFile to either ask whether
 * a file exists or fetch it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PriteVik
{
    public partial class Base : Form
    {
        /// <summary>
        /// Turns value into a literal chosen by the type code, appends it to CurrentCommand and
        /// returns the literal alone. "O", "G" and unknown codes give an empty literal, but a
        /// separator is still appended.
        /// </summary>
        public string SetParameter(object value, string type = "C")
        {
            string result = string.Empty;
            DateTime d;
            string ds, dt, sep;
            
            switch (type)
            {
                case "C":
                case "L":
                case "M":
                case "D":
                    // These codes become quoted strings after Utils.StrConv.
                    result = "'" + Utils.StrConv(Convert.ToString(value)) + "'";
                    break;
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                    // The numbered codes are passed as trimmed text, without quotes.
                    result = value.ToString().Trim();
                    break;
                case "N":
                case "NC":
                    // The double is formatted in the current culture, and any comma becomes a dot,
                    // so 3.5 written as "3,5" ends up as "3.5".
                    result = Convert.ToDouble(value).ToString().Replace(",", ".");
                    break;
                case "T":
                case "TC":
                    // With no space, the whole value is read as a date. Its '/' characters are
                    // swapped for a resolved character before parsing with branerexCultureInfo.
                    if (!value.ToString().Contains(" "))
                        d = DateTime.Parse(value.ToString().Replace('/', (char)Resources.IntResolver.Resolve(1888)),
                            branerexIntf.branerexCultureInfo);
                    else
                    {
                        // The text before the first space is the date part and the rest is the
                        // time part. The date's '/' and the time's '.' are swapped for resolved
                        // characters before parsing.
                        ds = value.ToString().Substring(0, value.ToString().IndexOf(" ")).Trim();
                        dt = value.ToString().Replace(ds, "").Trim();
                        d = DateTime.Parse(ds.Replace('/', (char)Resources.IntResolver.Resolve(1872)) + " " + dt.Replace('.', (char)Resources.IntResolver.Resolve(1880)),
                            branerexIntf.branerexCultureInfo);
                    }


                    // Builds a CToD(...) call from unpadded parts. For 5 March 2021 9:07:00 the
                    // parts are 2021, 3, 5, 9, 7 and 0, joined by resolved separators and a space
                    // between date and time.
                    result = "CToD" + "('" + d.Year.ToString().Trim()
                                   + Resources.StringResolver.Resolve(916)
                                   + d.Month.ToString().Trim()
                                   + Resources.StringResolver.Resolve(916)
                                   + d.Day.ToString().Trim() + " "
                                   + d.Hour.ToString().Trim()
                                   + Resources.StringResolver.Resolve(919)
                                   + d.Minute.ToString().Trim()
                                   + Resources.StringResolver.Resolve(919)
                                   + d.Second.ToString().Trim()
                                   + "')";

                    break;
                case "O":
                case "G":
                    break;
            }

            // CurrentCommand must already hold at least three characters. If it ends with ", '"
            // the literal follows directly; otherwise a comma goes in first.
            sep = CurrentCommand.Substring(CurrentCommand.Length - 3, 3) == ", '" ? "" : ",";
            CurrentCommand += sep + result;

            return result;
        }

        public void RunCommand(object obj)
        {
            // Sends the accumulated CurrentCommand as it is and leaves it unchanged.
            Intf.send_command(CurrentCommand, obj);
        }

        /// <summary>
        /// Appends CRLF and calls the server method named by BranerexServerRunCommandDev with the
        /// command, BranerexGuid and this form. It then reads two public static fields of the
        /// server for a guid and a path, and loads the result files.
        /// </summary>
        public virtual void GetTablesDev(string cmd)
        {
            cmd += "\r\n";

            MethodInfo mInfo = BranerexServerDev.GetType().GetMethod(BranerexMethods.BranerexServerRunCommandDev);

            if (mInfo != null)
            {
                // If the method cannot be found, an exception is thrown and no files are read.
                mInfo.Invoke(BranerexServerDev, new object[] { cmd, BranerexGuid, this });
            }
            else
                throw new Exception("PriteVik.Base.GetTablesDev- BranerexServerDev é nulo ");

            string guid = BranerexServerDev.GetType().GetField(Resources.StringResolver.Resolve(1153),
                BindingFlags.Public | BindingFlags.Static).GetValue(BranerexServerDev).ToString();

            string pathServer = BranerexServerDev.GetType().GetField(Resources.StringResolver.Resolve(1168),
                BindingFlags.Public | BindingFlags.Static).GetValue(BranerexServerDev).ToString();

            GetTablesBaseDev(guid, cmd, pathServer);
        }

        /// <summary>
        /// Loads, for each alias, the files named alias + guid from pathServer, then binds all of
        /// them. The file paths join pathServer directly to the name, while ApplicationStartupPath
        /// gets a trailing backslash.
        /// </summary>
        public void GetTablesBaseDev(string guid, string cmd, string pathServer)
        {

            string fileName;

            DataSet dsTemp = new DataSet();

            // fileID, alias_name and the two file path fields are shared state. After the loop
            // they hold the values for the last alias.
            fileID = guid;

            Intf.ApplicationStartupPath = pathServer + @"\";

            for (int i = 0; i < this.Intf.aliases.Count; i++)
            {
                fileName = this.Intf.aliases[i]+ guid;
                alias_name = this.Intf.aliases[i];

                serializedDataFile = pathServer + fileName + ".xml";
                serializedSchemaFile = pathServer + fileName + ".schema.xml";

                dsTemp = new DataSet();

                // The schema, when present, is read first so that ReadXml uses its column types
                // instead of inferring them. A missing data file still makes ReadXml fail.
                if (File.Exists(serializedSchemaFile))
                    dsTemp.ReadXmlSchema(serializedSchemaFile);

                dsTemp.ReadXml(serializedDataFile);

                // Only the first table of each file is used, and a file with no tables is skipped.
                if (dsTemp.Tables.Count > 0)
                {
                    Intf.BranerexTableServer = dsTemp.Tables[0];
                    // Registers the table under its lowercased name with an empty key before its
                    // data is handed on.
                    SetCurrentPK(Intf.BranerexTableServer.TableName.ToLower(), string.Empty);
                    BranerexData(Intf.BranerexTableServer);
                }

            }

            // Binding happens once, after every alias has been loaded.
            BranerexBind();
        }

        // Função geral para Abertura de Tabelas
        public void GetTables()
        {
            GetTables(null);
        }

        // Função geral para Abertura de Tabelas
        public void GetTables(object obj, bool bLoading = true)
        {
            BeginRequest();

            string tail;


            // obj must be a Base or null, or the cast throws. In this mode FromClause is sent with
            // one character replaced and without a closing tail.
            if (DevMode)
            {
                coGetData = (Base)obj;
                baseBranerexEntity.GetTablesDev(FromClause.Replace((char)Resources.IntResolver.Resolve(2016), (char)Resources.IntResolver.Resolve(2020)));
            }
            else
            {
                tail = string.Empty;

                if (!string.IsNullOrEmpty(FromClause))
                {
                    tail = FromClause.Substring(FromClause.Length - 3, 3) == "', '" ? "'" : ", '";
                    FromClause += tail;

                    // The static result_command is cleared before sending so the next reply is
                    // collected fresh.
                    Base.result_command = string.Empty;

                    // The same caller object is kept as both the command owner and the data
                    // target.
                    coGetData = (Base)(coCommand = obj);

                    if (bLoading)
                        this.Intf.pLoading.Visible = true;

                    Cursor.Current = Cursors.WaitCursor;

                    // The request is "GetData'", then the closed FromClause, then a resolved
                    // terminator character.
                    this.Intf.send_command("GetData" + "'" + FromClause + (char)Resources.IntResolver.Resolve(2040), obj);

                    FromClause = string.Empty;

                    // Polling starts only when a caller object was given; a null caller sends the
                    // request without waiting.
                    if (coGetData != null)
                    {
                        this.Intf.TimerGetData();
                    }
                }
                
            }

            // Runs in both modes, so FromClause is empty afterwards even on the DevMode path.
            ResetPendingCommand();
        }

                
        // Função geral para Run  de Tabelas
        public void RunServices()
        {
            RunServices(null);
        }


        // Função geral para Run  de Tabelas
        public void RunServices(object obj, bool bLoading = true)
        {
            BeginRequest();

            string tail;


            if (DevMode)
            {
                coGetData = (Base)obj;
                baseBranerexEntity.GetTablesDev(FromClause.Replace((char)Resources.IntResolver.Resolve(2052), (char)Resources.IntResolver.Resolve(2056)));
            }
            else
            {
                tail = string.Empty;

                if (!string.IsNullOrEmpty(FromClause))
                {
                    tail = FromClause.Substring(FromClause.Length - 3, 3) == "', '" ? "'" : ", '";
                    FromClause += tail;

                    Base.result_command = string.Empty;

                    coGetData = (Base)(coCommand = obj);

                    if (bLoading)
                        this.Intf.pLoading.Visible = true;

                    Cursor.Current = Cursors.WaitCursor;

                    this.Intf.send_command("GetData" + "'" + FromClause + (char)Resources.IntResolver.Resolve(2076), obj);

                    FromClause = string.Empty;

                    if (coGetData != null)
                    {
                        this.Intf.TimerGetData();
                    }
                }
                
            }

            ResetPendingCommand();
        }

        /// <summary>
        /// Requests a zipped export. This method has no DevMode branch and shows no loading panel.
        /// </summary>
        public void WGetTables(object obj, string fileZipName)
        {
            BeginRequest();

            // Removes every double backslash from the zip name before it goes into the command.
            fileZipName = fileZipName.Replace(@"\\", "");

            string tail = string.Empty;

            if (!string.IsNullOrEmpty(FromClause))
            {
                tail = FromClause.Substring(FromClause.Length - 3, 3) == "', '" ? "'" : ", '";
                FromClause += tail;

                coGetData = coIsFile = (Base)(coCommand = obj);

                // Sends a resolved prefix, the zip name with "WODJ_Gera.zip", a True flag, a log
                // file name and FromClause, ended by the Escape character.
                this.Intf.send_command(Resources.StringResolver.Resolve(1254) + fileZipName + "WODJ_Gera.zip" + "', " + "True" + ", 'lalog.txt', '" + FromClause + (char)Keys.Escape, obj);

                FromClause = string.Empty;

                if (coGetData != null)
                {
                    // An empty stateIsFile makes Accept treat the first "005" reply as the
                    // file-check step.
                    Intf.stateIsFile = string.Empty;
                    this.Intf.TimerWGetData();
                }
            }

            ResetPendingCommand();
        }

        /// <summary>
        /// Clears the pending FromClause. It is virtual, so subclasses can replace it.
        /// </summary>
        internal virtual void ResetPendingCommand()
        {
            FromClause = string.Empty;
        }

        /// <summary>
        /// Does nothing here. It is called at the start of each request method.
        /// </summary>
        internal virtual void BeginRequest()
        {
        }

        /// <summary>
        /// Only replies whose text before the first '#' is "005" are handled; any other reply
        /// returns 0 with no effect.
        /// </summary>
        public virtual int Accept(string command)
        {
            Utils.WriteLog("\r\nBase.Accept: " + command);

            int branerexAccept = 0;

            switch (command.Split('#')[0])
            {
                case "005":
                    {

                        // Takes the second space-separated token as the result. A reply without a
                        // space throws.
                        Intf.cmdResult = command.Split(' ')[1];
                        // A "false" result while no file check has succeeded waits 100 ms, marks
                        // the state "false" and asks the server whether the file exists. It
                        // returns 0 with no caller and 1 with no file name.
                        if (Intf.cmdResult == "false" && (Intf.stateIsFile == "false" || string.IsNullOrEmpty(Intf.stateIsFile)))
                        {
                            Thread.Sleep(100);

                            Intf.stateIsFile = "false";

                            if (coGetData == null)
                                return 0;

                            if (string.IsNullOrEmpty(coGetData.fileNameVerify))
                                return 1;

                            ActiveInterface.send_command("FileExists '" + coGetData.fileNameVerify + "')", coGetData);

                        }
                        else
                        {
                            // Any other result, or a "false" after the state is already "true",
                            // marks the state "true". It then enables the timer on the UI thread
                            // through Invoke and fetches the file without its double backslashes.
                            Intf.stateIsFile = "true";

                            if (coGetData == null)
                                return 0;

                            if (string.IsNullOrEmpty(coGetData.fileNameVerify))
                                return 1;

                            ActiveInterface.Invoke(ActiveInterface.timerWGetDataEnabled, new object[] { null, null });

                            this.Intf.GetFile("000",
                                coGetData.fileNameVerify.Replace(@"\\", ""));
                        }
                        break;
                    }

            }

            // The handled path returns 0 unless it returned early above.
            return branerexAccept;
        }
    }
}
