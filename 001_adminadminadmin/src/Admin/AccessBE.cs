/*
 * Data tables with fixed column lists for documents (psgdoc), group members (psgucon) and document
 * rights (psgudoc). Each table overrides GetRowType and NewRowFromBuilder, so NewRow creates the
 * matching row class and the casts in the New and Add methods hold. The Add overloads with values
 * fill ItemArray by position, so their arguments must follow the column order set in each
 * constructor. Tables and rows are created separately from the AccessBE dataset.
 */
using System;
using System.Data;

namespace Admin
{
    public class AccessBE : DataSet
    {
        /// <summary>
        /// Column order: id_code, doc_code, cat_id, doc_name as strings, then act_type and rpt as
        /// int and crc as string.
        /// </summary>
        public class psgdocDataTable : DataTable
        {
            public psgdocDataTable() : base("psgdoc")
            {
                foreach (string column in new[] { "id_code", "doc_code", "cat_id", "doc_name" })
                    Columns.Add(column, typeof(string));
                Columns.Add("act_type", typeof(int));
                Columns.Add("rpt", typeof(int));
                Columns.Add("crc", typeof(string));
            }

            /// <summary>
            /// The seven values land by position: act_type is the fifth value and rpt the sixth.
            /// The table has no NewpsgdocRow, so this overload is the only way it offers to add a
            /// row.
            /// </summary>
            public psgdocRow AddpsgdocRow(string id_code, string doc_code, string cat_id, string doc_name, int act_type, int rpt, string crc)
            {
                // NewRow goes through NewRowFromBuilder, so the cast to psgdocRow always succeeds.
                psgdocRow row = (psgdocRow)NewRow();
                row.ItemArray = new object[] { id_code, doc_code, cat_id, doc_name, act_type, rpt, crc };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Tells DataTable which class to use when it builds arrays of rows, for example in
            /// Select.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(psgdocRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new psgdocRow(builder);
            }
        }

        public class psgdocRow : DataRow
        {
            /// <summary>
            /// The constructor is internal; rows are created through the table's NewRow, not
            /// directly.
            /// </summary>
            internal psgdocRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class psguconDataTable : DataTable
        {
            public psguconDataTable() : base("psgucon")
            {
                // Columns recid, usrcode, group_id, check_ and uname, all strings; AddGroupUsers
                // sets these five by name.
                foreach (string column in new[] { "recid", "usrcode", "group_id", "check_", "uname" })
                    Columns.Add(column, typeof(string));
            }

            public DataColumn unameColumn { get { return Columns["uname"]; } }

            /// <summary>
            /// The row is detached: it belongs to no table until it is passed to AddpsguconRow.
            /// </summary>
            public psguconRow NewpsguconRow()
            {
                return (psguconRow)NewRow();
            }

            /// <summary>
            /// Rows.Add throws if the row already belongs to a table, so adding the same row twice
            /// fails.
            /// </summary>
            public void AddpsguconRow(psguconRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Values follow column order: recid, usrcode, group_id, check_, uname.
            /// </summary>
            public psguconRow AddpsguconRow(string recid, string usrcode, string group_id, string check_, string uname)
            {
                psguconRow row = NewpsguconRow();
                row.ItemArray = new object[] { recid, usrcode, group_id, check_, uname };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(psguconRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new psguconRow(builder);
            }
        }

        public class psguconRow : DataRow
        {
            internal psguconRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class psgudocDataTable : DataTable
        {
            public psgudocDataTable() : base("psgudoc")
            {
                // Columns recid, usrcode, doc_code, rh_ and doc_name, all strings; AddDoc sets
                // these five by name.
                foreach (string column in new[] { "recid", "usrcode", "doc_code", "rh_", "doc_name" })
                    Columns.Add(column, typeof(string));
            }

            public DataColumn doc_nameColumn { get { return Columns["doc_name"]; } }

            /// <summary>
            /// Detached row: it joins the table only through AddpsgudocRow.
            /// </summary>
            public psgudocRow NewpsgudocRow()
            {
                return (psgudocRow)NewRow();
            }

            public void AddpsgudocRow(psgudocRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Values follow column order: recid, usrcode, doc_code, rh_, doc_name.
            /// </summary>
            public psgudocRow AddpsgudocRow(string recid, string usrcode, string doc_code, string rh_, string doc_name)
            {
                psgudocRow row = NewpsgudocRow();
                row.ItemArray = new object[] { recid, usrcode, doc_code, rh_, doc_name };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(psgudocRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new psgudocRow(builder);
            }
        }

        public class psgudocRow : DataRow
        {
            internal psgudocRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
