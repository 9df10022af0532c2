/*
 * Table of groups, each with a string group_id and group_name, and its row class. Its
 * NewRowFromBuilder override makes NewRow create GroupRow, which NewGroupRow and both AddGroupRow
 * overloads rely on for their casts.
 */
using System;
using System.Data;

namespace Admin
{
    public class GroupsBE : DataSet
    {
        public class GroupDataTable : DataTable
        {
            public GroupDataTable() : base("Group")
            {
                Columns.Add("group_id", typeof(string));
                Columns.Add("group_name", typeof(string));
            }

            public DataColumn group_nameColumn { get { return Columns["group_name"]; } }

            /// <summary>
            /// Returns a detached row; FGroup fills one of these for admin.rowGroup.
            /// </summary>
            public GroupRow NewGroupRow()
            {
                return (GroupRow)NewRow();
            }

            public void AddGroupRow(GroupRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// group_id comes first and group_name second, as in the constructor.
            /// </summary>
            public GroupRow AddGroupRow(string group_id, string group_name)
            {
                GroupRow row = NewGroupRow();
                row.ItemArray = new object[] { group_id, group_name };
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType()
            {
                return typeof(GroupRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new GroupRow(builder);
            }
        }

        public class GroupRow : DataRow
        {
            internal GroupRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
