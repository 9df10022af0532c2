/*
 * Builds a comma-separated text in the shared FromClause field, in which table or service names
 * alternate with parameter values formatted as literals. AddTable and AddService append a name and
 * record it in Intf.aliases. AddParameter then formats a value by a type code and appends it after
 * that name, so every composite method here adds its name before any parameter. The view variants
 * can also append the filter text from view and then clear its filter values. SetCommand sets the
 * CurrentCommand prefix, and SetParameter maps a CLR type to a type code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using wodHttpDLXComLib;
using PriteVik;

namespace PriteVik
{
    public partial class Base:Form
    {
        /// <summary>
        /// Formats the value by type code and appends it to FromClause. It reads the last character
        /// of FromClause, so FromClause must not be empty, which holds for every caller in this
        /// file because each adds a name first. An unknown code or "Image" leaves the parameter
        /// empty, but a separator may still be appended.
        /// </summary>
        public string AddParameter(object value, string type="C")
        {
            string parameter = string.Empty;
            DateTime vdt;
            string vdate, vtime, join_Char;

            switch (type)
            {
                // The value is quoted as it is, without the StrConv step that "S" and "C" use.
                case "boolean":
                    parameter = "'" + value + "'";
                    break;
                case "S":
                    parameter = "'" + Utils.StrConv(Convert.ToString(value)) + "'";
                    break;
                case "C":
                    parameter = "'" + Utils.StrConv(Convert.ToString(value)) + "'";
                    break;
                case "N":
                    parameter = value.ToString().Trim();
                    break;
                case "E":
                    parameter = value.ToString().Trim();
                    break;
                case "D":
                    parameter = value.ToString().Trim();
                    break;
                case "F":
                    parameter = value.ToString().Trim();
                    break;
                case "L":
                    parameter = value.ToString().Trim();
                    break;
                case "I":
                    parameter = value.ToString().Trim();
                    break;
                case "R":
                    parameter = value.ToString().Trim();
                    break;
                case "M":
                    parameter = value.ToString().Trim();
                    break;
                case "Q":
                    parameter = value.ToString().Trim();
                    break;
                case "O":
                    parameter = Convert.ToDouble(value).ToString().Replace(",", ".");
                    break;
                case "B":
                    parameter = Convert.ToDouble(value).ToString().Replace(",", ".");
                    break;
                case "DateTime":
                    // Splits "date time" at the first space. The date's slashes become hyphens and
                    // the time's commas become dots before parsing with branerexCultureInfo.
                    if (value.ToString().Contains(" "))
                    {
                        vdate = value.ToString().Substring(0, value.ToString().IndexOf(" ")).Trim();
                        // Replace removes every occurrence of the date text, not just the leading
                        // one.
                        vtime = value.ToString().Replace(vdate, "").Trim();
                        vdt = DateTime.Parse(vdate.Replace("/", "-") + " " + vtime.Replace(",", "."), Base.branerexIntf.branerexCultureInfo);
                    }
                    else
                    {
                        vdt = DateTime.Parse(value.ToString().Replace(",", "."), Base.branerexIntf.branerexCultureInfo);
                    }
                    // The parts are not zero-padded, so month 3 gives "3" and not "03".
                    parameter = "'" + vdt.Year.ToString().Trim() + "-"
                        + vdt.Month.ToString().Trim() + "-"
                        + vdt.Day.ToString().Trim() + " "
                        + vdt.Hour.ToString().Trim() + ":"
                        + vdt.Minute.ToString().Trim() + ":"
                        + vdt.Second.ToString().Trim() + "'";
                    break;
                case "Image":
                    break;
            }

            // Adds no separator when FromClause already ends with a comma from AddTable. For
            // example, "X," plus a value of 5 gives "X,5", and a second value of 7 then gives
            // "X,5,7".
            switch (FromClause.Substring(FromClause.Length - 1, 1))
            {
                case ",":
                    join_Char = "";
                    break;
                default:
                    join_Char = ",";
                    break;
            }
            FromClause = FromClause + join_Char + parameter;
            return parameter;
        }


        public void AddTables(params string[] strArray)
         {
             foreach (var item in strArray)
             {
                 AddTable(item);
             }
         }
        public void AddTable(string tableName, int parameter)
        {
            AddTable(tableName, parameter.ToString());
        }
        public void AddTable(string tableName, string parameter)
        {
            AddTable(tableName, parameter, "C");
        }

        public void AddTableView(string tableName)
        {
            // In lookup mode the view's database filter text follows as an extra parameter. The
            // combo's filter values are then cleared.
            if (view.BranerexLookupDatabase)
            {
                AddTable(tableName);
                AddParameter(view.GetFiltersDatabase());
                view.cbFiltersViewValues.Clear();
            }
            else {
                AddTable(tableName);
            }
        }

        public void AddTableView(string tableName, string parameter)
        {
            if (view.BranerexLookupDatabase)
            {
                AddTable(tableName);
                AddParameter(parameter);
                AddParameter(view.GetFiltersDatabase());
                view.cbFiltersViewValues.Clear();
            }
            else
            {
                AddTable(tableName);
                AddParameter(parameter);
            }
        }

        public void AddTableEditor(string tableName, string parameter)
        {
            AddTable(tableName);
            AddParameter(parameter);
            // Appends a second, empty value, which the default "C" code turns into a quoted
            // literal.
            AddParameter("");
        }
        /// <param name="tableName">Table name.</param>
        public void AddTable(string tableName, string parameter, string type)
        {
            // SetCurrentPK runs before the name and parameter are appended.
            SetCurrentPK(tableName, parameter);
                AddTable(tableName);
                AddParameter(parameter, type);
        }
        /// <summary>
        /// Every name ends with a trailing comma that the next AddParameter relies on. For example,
        /// "A,5" followed by AddTable("B") gives "A,5,B,".
        /// </summary>
        public void AddTable(string tableName)
        {
            Intf.aliases.Add(tableName);
            if (string.IsNullOrEmpty(FromClause))
                FromClause = (tableName + ",");
            else
            {
                // Inserts a comma only when the text does not already end in one.
                var comma = (FromClause.Substring(FromClause.Length - 1, 1) == "," ? "" : ",");
                var command = comma + tableName + ",";
                FromClause = (FromClause + command);
            }
        }

        public void AddServices(params string[] strArray)
         {
             foreach (var item in strArray)
             {
                 AddService(item);
             }
         }
        public void AddService(string tableName, int parameter)
        {
            AddService(tableName, parameter.ToString());
        }
        public void AddService(string tableName, string parameter)
        {
            AddService(tableName, parameter, "C");
        }

        public void AddServiceView(string tableName)
        {
            if (view.BranerexLookupDatabase)
            {
                AddService(tableName);
                AddParameter(view.GetFiltersDatabase());
                view.cbFiltersViewValues.Clear();
            }
            else
            {
                AddTable(tableName);
            }
        }

        public void AddServiceView(string tableName, string parameter)
        {
            if (view.BranerexLookupDatabase)
            {
                AddService(tableName);
                AddParameter(parameter);
                AddParameter(view.GetFiltersDatabase());
                view.cbFiltersViewValues.Clear();
            }
            else
            {
                AddService(tableName);
                AddParameter(parameter);
            }
        }

        public void AddServiceMain(string tableName, string parameter)
        {
            // Stores the parameter in BranerexIDDev before appending it. AddServiceEditor does the
            // same and then adds an empty value.
            BranerexIDDev = parameter;
            AddService(tableName);
            AddParameter(parameter);
        }
        public void AddServiceEditor(string tableName, string parameter)
        {
            BranerexIDDev = parameter;
            AddService(tableName);
            AddParameter(parameter);
            AddParameter("");
        }
        /// <param name="tableName">Table name.</param>
        public void AddService(string tableName, string parameter, string type)
        {
            SetCurrentPK(tableName, parameter);
            AddService(tableName);
            AddParameter(parameter, type);
        }
        /// <summary>
        /// Works like AddTable(string), except that a first service name ends with a space. The
        /// next AddParameter then sees no trailing comma and adds one, so "S" followed by 5 gives
        /// "S ,5".
        /// </summary>
        public void AddService(string tableName)
        {
            Intf.aliases.Add(tableName);
            if (string.IsNullOrEmpty(FromClause))
                FromClause = (tableName + " ");
            else
            {
                var comma = (FromClause.Substring(FromClause.Length - 1, 1) == "," ? "" : ",");
                var command = comma + tableName + ",";
                FromClause = (FromClause + command);
            }
        }

        /// <summary>
        /// Command inicial de uma query
        /// </summary>
        public void SetCommand(string commandName)
        {
            // The colon is appended here, so callers pass only the bare name.
            CurrentCommand = commandName + ":";
        }
        public string SetParameter(object value, Type type)
        {
            // Matches on the lower-cased CLR type name. Boolean, string and any unmatched name
            // fall through to "C", DateTime maps to "F", and Decimal maps to "O".
            switch (type.Name.ToLower())
            {
                case "boolean":
                    return SetParameter(value, "C");
                case "datetime":
                    return SetParameter(value, "F");
                case "int":
                    return SetParameter(value, "N");
                case "decimal":
                    return SetParameter(value, "O");
                case "string":
                    return SetParameter(value, "C");
            }
            return SetParameter(value, "C");
        }
    }
}
