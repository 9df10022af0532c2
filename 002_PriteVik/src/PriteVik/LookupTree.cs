/*
 * Shows a lookup as a tree instead of a grid. RunLookup stores the caller's node id and the DLL
 * file, then BranerexStart loads the lookup definition from that DLL, queues its command with the
 * ignore-filter parameter type and requests the tables. When the rows arrive, BranerexData copies
 * the lookup's field and image settings onto the tree view and binds the table to it.
 * Double-clicking a node stores its name as the tree's value key and passes the table, the stored
 * node id and that name to the parent's tree callback, when one is set. Then the lookup closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
    public class LookupTree : Lookup
    {
        private branerexTreeView tvLookup;
        private string currentNodeID;

        public LookupTree(Base _parent, LookupTreeViewCallBackDelegate _method) : base(_parent, _method)
        {
            tvLookup = new branerexTreeView();
            tvLookup.Dock = DockStyle.Fill;
            tvLookup.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.ReturnSelection);
            scFiltre.Panel2.Controls.Add(tvLookup);
            TypeList = "LookupTree";
        }

        public void RunLookup(String currentNodeID, String fileNameDLL)
        {
            this.currentNodeID = currentNodeID;
            fileName = fileNameDLL;
            try
            {
                BranerexStart();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("(Lookup)(branerexStart)" + ex.Message);
                // On a start failure the aliases gathered on Intf are cleared and the loading
                // indicator is hidden, after the error text has been shown.
                Intf.aliases.Clear();
                Intf.pLoading.Visible = false;
            }
        }

        public override void BranerexStart()
        {
            // Lookup's own start shows the form, so the tree is visible, still empty, before the
            // DLL is loaded and the rows come.
            base.BranerexStart();

            this.Intf.LoadDLLLookup(fileName, BranerexMethods.BranerexLookup, this);

            AddTable(this.BranerexCommand, "", BranerexIgnoreFilter);
            GetTables(this, true);
        }

        public override void BranerexData(DataTable dt)
        {
            base.BranerexData(dt);

            tvLookup.BranerexParentID = BranerexParentID;
            tvLookup.BranerexFieldID = BranerexFieldKey;
            tvLookup.BranerexFieldKey = BranerexFieldKey;
            tvLookup.BranerexFieldDisplay = BranerexFieldDisplay;
            tvLookup.BranerexTypeFieldName = BranerexTypeFieldName;
            tvLookup.BranerexServerTableName = BranerexServerTableName;
            tvLookup.ImageList = BranerexImageList;

            BranerexTableList = dt;
            TreeViewDataSource(tvLookup, dt, BranerexSingleEntity);
        }

        private void ReturnSelection(object sender, TreeNodeMouseClickEventArgs e)
        {
            tvLookup.BranerexValueKey = e.Node.Name;
            // With no callback set the double-click only records the key and closes the lookup.
            if (parent.MethodTreeViewCallBack != null)
                parent.MethodTreeViewCallBack(BranerexTableList, currentNodeID, e.Node.Name);
            Close();
        }
    }
}
