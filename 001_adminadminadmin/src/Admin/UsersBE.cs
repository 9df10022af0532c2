/*
 * Table of users with its row class. Eight string columns are followed by active_usr as int and
 * rh_ as string. NewRowFromBuilder makes NewRow create UserRow, and the column properties give
 * typed access to uname, u_lname, u_fname and active_usr.
 */
using System;
using System.Data;

namespace Admin
{
    public class UsersBE : DataSet
    {
        public class UserDataTable : DataTable
        {
            public UserDataTable() : base("User")
            {
                // The order here fixes the argument order of AddUserRow's ItemArray.
                foreach (string column in new[] { "usrcode", "uname", "u_lname", "u_fname", "descr_", "psgpass", "u_cnp", "check_" })
                    Columns.Add(column, typeof(string));
                // An int column: FUser writes 1 for an active user and 0 otherwise.
                Columns.Add("active_usr", typeof(int));
                Columns.Add("rh_", typeof(string));
            }

            public DataColumn unameColumn { get { return Columns["uname"]; } }
            public DataColumn u_lnameColumn { get { return Columns["u_lname"]; } }
            public DataColumn u_fnameColumn { get { return Columns["u_fname"]; } }
            public DataColumn active_usrColumn { get { return Columns["active_usr"]; } }

            public UserRow NewUserRow()
            {
                return (UserRow)NewRow();
            }

            public void AddUserRow(UserRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Ten values by position, with active_usr as the ninth, e.g. AddUserRow(code, name,
            /// last, first, descr, pass, cnp, " ", 1, rh).
            /// </summary>
            public UserRow AddUserRow(string usrcode, string uname, string u_lname, string u_fname, string descr_, string psgpass, string u_cnp, string check_, int active_usr, string rh_)
            {
                UserRow row = NewUserRow();
                row.ItemArray = new object[] { usrcode, uname, u_lname, u_fname, descr_, psgpass, u_cnp, check_, active_usr, rh_ };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(UserRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new UserRow(builder);
            }
        }

        public class UserRow : DataRow
        {
            internal UserRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
