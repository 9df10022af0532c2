/*
 * Turns one user-entered filter value into a condition on a bracketed column. The parsing is
 * picked by the lowercased type name and the operator by the filter kind. Numbers and dates are
 * written in invariant form, so the condition text reads the same whatever the user's culture is.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class Base : Form
    {
        /// <summary>
        /// Condition of one filter value on a column, for a DataView RowFilter and for the server's filter:
        /// text by like, yes/no, numbers and dates compared (FilterType.Min and Max as bounds, as GetFiltersDatabase does).
        /// Null when the value does not fit the type of the column.
        /// </summary>
        public string FilterCondition(string column, string value, string type, short filterType)
        {
            // Input is parsed with the application culture but written out in invariant culture.
            // If that culture uses a comma as its decimal separator, 3,5 appears in the condition
            // as 3.5.
            CultureInfo culture = branerexIntf.branerexCultureInfo;
            // Min gives a strict greater-than and Max a strict less-than, so both bounds are
            // exclusive. Every other kind compares for equality.
            string comparison = filterType == FilterType.Min ? " > " : filterType == FilterType.Max ? " < " : " = ";
            long integer;
            decimal number;
            DateTime date;
            bool flag;
            // The brackets let column names that contain spaces or reserved words stand in the
            // expression.
            column = "[" + column + "]";
            // Type names are compared in lower case, so database type names and .NET type names
            // such as boolean, int32 and double share the same branches.
            switch (Convert.ToString(type).ToLower())
            {
                case ConstantsBase.Cols_TYPE_bit:
                case "boolean":
                    // 1 and 0 become True and False first, because bool.TryParse accepts only the
                    // words. The filter kind is ignored for yes/no columns.
                    if (value == "1" || value == "0")
                        value = (value == "1").ToString();
                    return bool.TryParse(value, out flag) ? column + " = '" + flag + "'" : null;
                case ConstantsBase.Cols_TYPE_tinyint:
                case ConstantsBase.Cols_TYPE_int:
                case branerexTypes.SMALLINT:
                case branerexTypes.BIGINT:
                case "byte":
                case "int16":
                case "int32":
                case "int64":
                    // Integers keep the chosen operator. For example, Min with 10 on quantity
                    // gives [quantity] > 10.
                    return long.TryParse(value, NumberStyles.Integer, culture, out integer) ? column + comparison + integer : null;
                case branerexTypes.MONEY:
                case branerexTypes.SMALLMONEY:
                case branerexTypes.SMALLFLOAT:
                case branerexTypes.FLOAT:
                case "single":
                case "double":
                    return decimal.TryParse(value, NumberStyles.Number, culture, out number) ? column + comparison + number.ToString(CultureInfo.InvariantCulture) : null;
                case ConstantsBase.Cols_TYPE_datetime:
                case branerexTypes.SMALLDATE:
                    // Dots are turned into slashes so that day.month.year input parses like the
                    // slash form under the culture.
                    if (!DateTime.TryParse(value.Replace('.', '/'), culture, DateTimeStyles.None, out date))
                        return null;
                    // A plain date filter covers the whole day: from midnight of that day up to,
                    // but not including, midnight of the next day.
                    if (filterType == FilterType.Normal)
                        return column + " >= '" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "' and " + column + " < '" + date.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
                    return column + comparison + "'" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
                default:
                    // Any other type falls back to a contains match, with Utils.StrConv applied to
                    // the value first.
                    return column + " like '%" + Utils.StrConv(value) + "%'";
            }
        }
    }
}
