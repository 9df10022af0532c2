/*
 * Shared helpers for the forms. They compare texts while ignoring null, DBNull and blanks at
 * either end, ask yes/no questions with localized texts, and append to a log file beside the
 * executable. They also take the file part of a path, hash a file, convert text, and find a row by
 * a case-insensitive column match, as the lookup filters do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PriteVik
{
    public static class Utils
    {
        public static Color basecolor;
        public static Font basefont;
        public static int baselng;
        public static string basehelp;
        public static string NumberDecimalSeparator;

        public const string branerexSepCol = "*|";
        public const string Null = "NULL";
        public static readonly DateTime NullDateTime = DateTime.MinValue;
        public const int NullInt32 = int.MinValue;
        public const decimal NullDecimal = decimal.MinValue;

        public static string FilterColumnName = "Filter";
        public static string FilterColumnValue = "Value";
        public const string FilterColumnLabel = "Type";
        public const string FilterColumnComponent = "Column";
        public const string FilterParameterValue = "FilterType";
        public const string FilterTableName = "DataFilters";
        public const string FeatureLevel = "Access";

        /// <summary>
        /// Both texts are looked up again on each access; nothing is cached here.
        /// </summary>
        public static string bMsg { get { return Base.GetIntl(ConstantsBase.Server_Busy_Error); } }
        public static string bTitle { get { return Base.GetIntl(ConstantsBase.Attention_); } }

        /// <summary>
        /// One lock for all callers, so appends from several threads do not interleave in the
        /// shared log file.
        /// </summary>
        private static readonly object logLock = new object();

        private static string CleanText(object value)
        {
            // Null and DBNull both become empty: StringEquals(null, DBNull.Value) is true, and so
            // is StringEquals(" a ", "A").
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }

        public static bool StringEquals(object first, object second)
        {
            return string.Equals(CleanText(first), CleanText(second), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSameText(string first, string second)
        {
            // This trims but keeps case: "Ab " equals "Ab", but does not equal "ab".
            return CleanText(first) == CleanText(second);
        }

        public static bool Confirm(string text)
        {
            return MessageBox.Show(text, Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static bool ConfirmDelete() { return Confirm(Base.GetIntl(ConstantsBase.Do_you_want_to_delete_)); }

        public static bool ConfirmDeleteFile() { return Confirm(Base.GetIntl(ConstantsBase.Do_you_want_to_delete_file_)); }

        public static bool ConfirmCancel() { return Confirm(Base.GetIntl(ConstantsBase.Do_you_want_to_cancel_)); }

        public static bool ConfirmInsert() { return Confirm(Base.GetIntl(ConstantsBase.Do_you_want_to_insert_)); }

        public static bool ConfirmClose() { return Confirm(Base.GetIntl(ConstantsBase.Do_you_want_to_close_)); }

        public static void WriteLog(string text)
        {
            // Each entry starts with the local time to the millisecond; AppendAllText creates the
            // file on the first write.
            lock (logLock)
                File.AppendAllText(Path.Combine(Application.StartupPath, "PriteVik.log"),
                    DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss.fff ") + text + Environment.NewLine);
        }

        public static string GetFile(string path)
        {
            // With no separator LastIndexOfAny returns -1, so the whole string comes back:
            // "C:\a\b.txt" gives "b.txt", and "b.txt" stays "b.txt".
            return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        public static string GetFileName(string path)
        {
            return GetFile(path);
        }

        public static string MD5File(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
        }

        public static string Base64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string StrConv(string text)
        {
            // Doubles each single quote so the text can sit inside a quoted literal: it's becomes
            // it''s.
            return text.Replace("'", "''");
        }

        public static string GetMultiCommand(List<string> commands)
        {
            return string.Join("\r\n", commands);
        }

        public static DataRow TableContains(DataTable table, string column, string value)
        {
            // Returns the first row whose value matches by StringEquals, or null when no row
            // matches or the table is empty.
            foreach (DataRow row in table.Rows)
                if (StringEquals(row[column], value))
                    return row;
            return null;
        }

        public static string ToUpperFirstLetter(string text)
        {
            // Only the first character is raised; the rest is kept as it is. Null and empty text
            // are returned unchanged.
            return string.IsNullOrEmpty(text) ? text : char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
