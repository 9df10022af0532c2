// Example module: orders in the framework's grid view; an order's editor (BaseDetails) adds and deletes its lines, adds lines from
// a products lookup (LookupGrid), sets the order's category from a tree lookup (LookupTree) and adds users to the order (FAddUser).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PriteVik;

namespace Examples
{
    /// <summary>
    /// Gives its context to the orders' grid view and to the two lookups the editor opens on this same DLL (the loaders take its one class),
    /// and edits one order: its lines in the details grid, its category and its users.
    /// </summary>
    [EditorClass, ViewGrid]
    public class Orders : BaseDetails
    {
        /// <summary>
        /// Table and Key name the orders table and its key column; Key also links each line and
        /// user row to its order.
        /// </summary>
        const string Table = "orders";
        const string Key = "documentid";
        const string Lines = "orderlines";
        /// <summary>
        /// Lines and Users are both the server tables that BranerexStart loads and the alias names
        /// that BranerexData switches on.
        /// </summary>
        const string Users = "orderusers";
        readonly Label lblCategory = new Label { Name = "lblCategory", Location = new Point(12, 4), AutoSize = true };
        readonly Label lblUsers = new Label { Name = "lblUsers", Location = new Point(12, 22), AutoSize = true };
        /// <summary>
        /// The order's row in the view's list, set in BranerexStart; SetCategory writes the new
        /// category into it, so later reads agree with the server.
        /// </summary>
        DataRow order;
        /// <summary>
        /// Both are filled by BranerexData and read by BranerexBind and ShowUsers, so they stay
        /// null until the tables are loaded.
        /// </summary>
        DataTable users, categories;

        public Orders()
        {
        }

        public Orders(ViewGrid view)
            : base(view)
        {
            Text = "Order";
            // The details grid's rows are keyed by lineid in the orderlines table, the same key
            // that AddLines gives new lines.
            gridDetails.BranerexFieldKey = "lineid";
            gridDetails.BranerexServerTableName = Lines;
            panelAntet.Controls.Add(lblCategory);
            panelAntet.Controls.Add(lblUsers);
            // Each button opens one editing path: a products lookup, a category tree lookup, or
            // the add-user form.
            tsDetalii.Items.Add(new ToolStripButton("Products...", null, PickProducts) { Name = "tsbProducts" });
            tsDetalii.Items.Add(new ToolStripButton("Category...", null, PickCategory) { Name = "tsbCategory" });
            tsDetalii.Items.Add(new ToolStripButton("Add user...", null, AddUser) { Name = "tsbAddUser" });
        }

        public Orders(LookupGrid lookup)
            : base(lookup)
        {
        }

        public Orders(LookupTree lookup)
            : base(lookup)
        {
        }

        public override void BranerexContext(IContext context)
        {
            // The context's kind picks the table: the products lookup from PickProducts, the
            // categories tree from PickCategory, and otherwise the orders grid view itself.
            if (context is LookupGrid)
            {
                context.BranerexFieldKey = "productid";
                context.BranerexFieldDisplay = "name";
                // The chained assignment gives the command and the server table the same name.
                context.BranerexCommand = context.BranerexServerTableName = "products";
            }
            else if (context is LookupTree)
            {
                context.BranerexFieldKey = "categoryid";
                context.BranerexFieldDisplay = "name";
                context.BranerexCommand = context.BranerexServerTableName = "categories";
                // The tree lookup builds its hierarchy from the parinte column and tells groups
                // from leaves by nodetype.
                context.BranerexParentID = "parinte";
                context.BranerexTypeFieldName = "nodetype";
            }
            else
            {
                context.BranerexFieldKey = Key;
                context.BranerexFieldDisplay = "number";
                context.BranerexCommand = context.BranerexServerTableName = Table;
                context.BranerexFiltersType = 2;
                context.BranerexFiltersDock = ConstantsBase.DOCK_PositionTop;
            }
        }

        public override void BranerexView()
        {
            base.BranerexView();
            ColumnsView("number", "Number", 80);
            ColumnsView("customer", "Customer", 200);
            FiltersView("customer", "Customer");
        }

        public override void BranerexLookup()
        {
            base.BranerexLookup();
            // Only the products lookup gets columns and a filter here; the tree lookup keeps what
            // the base sets.
            if (lookup is LookupGrid)
            {
                ColumnsLookup("name", "Name", 160);
                ColumnsLookup("unit", "Unit", 60);
                ColumnsLookup("quantity", "Quantity", 70);
                FiltersLookup("name", "Name");
            }
        }

        /// <summary>Opens the editor on the view's current order: its lines and users, and the categories that name its category.</summary>
        public override void BranerexStart()
        {
            Intf = branerexIntf;
            DocumentID = Intf.GetCurrentPK(Table);
            // The current key is matched in the view's list; if no row matches, [0] throws
            // IndexOutOfRangeException.
            order = view.BranerexTableList.Select(Key + " = '" + DocumentID + "'")[0];
            // Lines and users are loaded for this order's DocumentID, and categories are loaded
            // whole. GetTables then returns each table through BranerexData, so all AddTable calls
            // must come before it.
            AddTable(Lines, DocumentID);
            AddTable(Users, DocumentID);
            AddTable("categories");
            GetTables(this, true);
            view.ShowChildDialog(this, null);
        }

        public override void BranerexData(DataTable dt)
        {
            base.BranerexData(dt);
            // Lines and users are told apart by alias; any other table, here only categories,
            // lands in the default case.
            switch (alias_name)
            {
                case Lines:
                    // tableDServer is the table AddLines adds new lines to.
                    tableDServer = dt;
                    gridDetails.DataSource = dt;
                    // Both key columns are hidden; lineid is a generated GUID and documentid is
                    // the same for every line.
                    gridDetails.Columns["lineid"].Visible = gridDetails.Columns[Key].Visible = false;
                    gridDetails.Columns["productid"].HeaderText = "Product";
                    gridDetails.Columns["name"].HeaderText = "Name";
                    gridDetails.Columns["quantity"].HeaderText = "Quantity";
                    break;
                case Users:
                    users = dt;
                    break;
                default:
                    categories = dt;
                    break;
            }
        }

        public override void BranerexBind()
        {
            base.BranerexBind();
            // If the order has no category, Convert.ToString turns DBNull into "", which matches
            // no row, so the label reads "Category: ".
            ShowCategory(categories, Convert.ToString(order["categoryid"]));
            ShowUsers();
        }

        void ShowCategory(DataTable categories, string categoryID)
        {
            // Single quotes are doubled for the filter string: O'Neil becomes 'O''Neil'.
            DataRow[] category = categories.Select("categoryid = '" + categoryID.Replace("'", "''") + "'");
            lblCategory.Text = "Category: " + (category.Length > 0 ? category[0]["name"] : "");
        }

        void ShowUsers()
        {
            List<string> names = new List<string>();
            // The names come from the utilizator column: users a and b give "Users: a, b", and no
            // users give "Users: ".
            foreach (DataRow user in users.Rows)
                names.Add(Convert.ToString(user["utilizator"]));
            lblUsers.Text = "Users: " + string.Join(", ", names.ToArray());
        }

        void PickProducts(object sender, EventArgs e)
        {
            // LookupGrid calls AddLines with the product rows that were picked.
            new LookupGrid(this, AddLines).RunLookup(view.fileName);
        }

        /// <summary>The products picked in the lookup become lines of the order.</summary>
        void AddLines(List<DataRow> products)
        {
            foreach (DataRow product in products)
            {
                DataRow line = tableDServer.NewRow();
                // Each line gets a new lowercase GUID string as its key.
                line["lineid"] = BranerexGuid.ToLower();
                line[Key] = DocumentID;
                line["productid"] = product["productid"];
                line["name"] = product["name"];
                // A line added from the lookup starts with quantity 1.
                line["quantity"] = 1;
                branerexInsert(line, Lines, "lineid", line["lineid"].ToString(), false);
                // The line is inserted on the server first; it joins the grid's table only when
                // VerifyCommand("", false) returns false.
                if (!VerifyCommand("", false))
                    tableDServer.Rows.Add(line);
            }
        }

        void PickCategory(object sender, EventArgs e)
        {
            // DocumentID is passed in and comes back as orderID in SetCategory.
            new LookupTree(this, SetCategory).RunLookup(DocumentID, view.fileName);
        }

        /// <summary>The category picked in the tree lookup becomes the order's.</summary>
        void SetCategory(DataTable categories, string orderID, string categoryID)
        {
            // Only the order's categoryid field is updated on the server, as VARCHAR.
            branerexUpdate(Table, orderID, Key, categoryID, "categoryid", branerexTypes.VARCHAR);
            order["categoryid"] = categoryID;
            // The label is looked up in the categories table the lookup passed, not in the one
            // loaded at start.
            ShowCategory(categories, categoryID);
        }

        void AddUser(object sender, EventArgs e)
        {
            // The row comes from users.NewRow(), so its Table is users, which is the test
            // insertlocal uses to recognise it.
            FAddUser add = new FAddUser(this, Intf, users.NewRow(), DocumentID, Users);
            ShowChildDialog(add, null);
            // BranerexStart is called after the form is shown.
            add.BranerexStart();
        }

        /// <summary>A user that FAddUser added to the order shows among its users.</summary>
        public override void insertlocal(DataRow rowInsert)
        {
            base.insertlocal(rowInsert);
            // Rows of other tables only pass through the base; a row of users is added locally and
            // the label is rebuilt.
            if (rowInsert != null && rowInsert.Table == users)
            {
                users.Rows.Add(rowInsert);
                ShowUsers();
            }
        }
    }
}
