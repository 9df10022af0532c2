/*
 * Holds the session's sign-in data in a static shared by every form, plus the part of Base that
 * places a form in the main window and loads its tables. BranerexStart puts the form either in a
 * new tab keyed by the main window's current tab key or under the main window as an MDI child,
 * then registers it in globalForms. Base_FormClosed removes it from that list again. LoadData
 * reads one table per alias from XML files beside a received file, passes each table to
 * BranerexData, then calls BranerexBind once. Closing reports the dialog result to the single
 * handler set by AddDialogResultHandler.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace PriteVik
{
    /// <summary>
    /// The sign-in data of the session (VFP's _screen properties).
    /// </summary>
    public class BranerexScreen
    {
        public string logincode;
        public string loginname;
        public string loginpass;
        public string server_ip;
        public int server_port;
        public string exid;
        public string usrcode;
    }

    public class Psgcon
    {
    }

    public partial class Base : Form
    {
        /// <summary>
        /// Static, so one instance is shared by every form of the process; Despre reads loginname
        /// and usrcode from it.
        /// </summary>
        public static BranerexScreen _screen = new BranerexScreen();
        public static string Maintenance = BranerexMethods.BranerexStart;
        public static int cmdSleepTime = 3000;
        public static int cmdStep = 100;
        public static string kv;

        /// <summary>
        /// Start of a form: it works with the main window and, opened from the menu, shows in its own tab.
        /// </summary>
        public virtual void BranerexStart()
        {
            // Intf is taken from branerexIntf here, so the checks below always run against the
            // main window.
            Intf = branerexIntf;
            // Skips forms already shown, lookups, modal windows, the main window itself, and any
            // tab key that already has a page. Starting twice therefore adds neither a second tab
            // nor a second globalForms entry.
            if (Visible || this is Lookup || bModalWindow || this == Intf || Intf.listTabPages.ContainsKey(Intf.CurrentTabKey))
                return;
            if (Intf.bTabPage)
            {
                // A form can sit inside a control only when it is not top-level. Borderless and
                // docked to fill, it becomes the tab's content.
                TopLevel = false;
                FormBorderStyle = FormBorderStyle.None;
                Dock = DockStyle.Fill;
                Intf.BranerexTabPage = new TabPage(Intf.CurrentTabKey);
                Intf.BranerexTabPage.Controls.Add(this);
                Intf.tcIntf.TabPages.Add(Intf.BranerexTabPage);
                // Recording the page under its key is what makes the ContainsKey check above stop
                // a second start.
                Intf.listTabPages.Add(Intf.CurrentTabKey, Intf.BranerexTabPage);
                Intf.tcIntf.SelectedTab = Intf.BranerexTabPage;
            }
            else
                MdiParent = Intf;
            Intf.globalForms.Add(this);
            // The new form is last in globalForms, so its index is Count - 1.
            Intf.activeViewIndex = Intf.globalForms.Count - 1;
            Show();
        }

        public virtual void BranerexBind()
        {
        }

        public void BaseActivate()
        {
            if (Intf != null)
                Intf.documentCurent = this;
        }

        /// <summary>
        /// Reads the tables of a received zip (unpacked beside it): for each alias, alias+guid.schema.xml and alias+guid.xml.
        /// </summary>
        public void LoadData(string file)
        {
            // The file name without its extension is the guid. For dir\ab12.zip and alias orders,
            // the files read are dir\ordersab12.xml and dir\ordersab12.schema.xml.
            string guid = Path.GetFileNameWithoutExtension(file);
            // The backslash is appended by hand, so the built paths use Windows separators.
            string path = Path.GetDirectoryName(file) + @"\";
            fileID = guid;
            // ToArray iterates a copy, so a change to aliases during the loop does not break the
            // enumeration.
            foreach (string alias in Intf.aliases.ToArray())
            {
                alias_name = alias;
                serializedDataFile = path + alias + guid + ".xml";
                serializedSchemaFile = path + alias + guid + ".schema.xml";
                DataSet dsTemp = new DataSet();
                // The schema file is optional. Without it, ReadXml infers the columns, and
                // inferred columns are typed as strings.
                if (File.Exists(serializedSchemaFile))
                    dsTemp.ReadXmlSchema(serializedSchemaFile);
                // Unlike the schema file, the data file must exist for every alias, since ReadXml
                // opens it directly.
                dsTemp.ReadXml(serializedDataFile);
                // AcceptChanges marks the loaded rows Unchanged, so they do not count as inserts
                // when changes are collected later.
                dsTemp.AcceptChanges();
                if (dsTemp.Tables.Count > 0)
                {
                    // Only the first table of each file is used. It is left in
                    // BranerexTableServer, so after the loop that field holds the last alias's
                    // table.
                    Intf.BranerexTableServer = dsTemp.Tables[0];
                    SetCurrentPK(Intf.BranerexTableServer.TableName.ToLower(), string.Empty);
                    BranerexData(Intf.BranerexTableServer);
                }
            }
            // Binding runs once, after every alias has been loaded.
            BranerexBind();
        }

        void AdaptWindowSize()
        {
            // Maximizes only when the form is an MDI child of the main window and FillWindow is
            // set.
            if (Intf != null && Intf.IsMdiContainer && MdiParent == Intf && FillWindow)
                WindowState = FormWindowState.Maximized;
        }

        void AddDialogResultHandler(EventHandler<DialogResultArgs> handler)
        {
            // Plain assignment, not +=, so a later handler replaces the earlier one.
            dialogResultHandler = handler;
        }

        void Base_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs while the form is closing, so the handler receives the DialogResult as it was
            // set at that point.
            if (dialogResultHandler != null)
                dialogResultHandler(this, new DialogResultArgs(DialogResult));
        }

        void Base_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the form from the list BranerexStart added it to. The Contains check covers
            // forms that were never started.
            if (Intf != null && Intf.globalForms.Contains(this))
                Intf.globalForms.Remove(this);
        }

        void AddTreeViewNode(branerexTreeView treeView, DataRow row, bool singleEntity)
        {
            // With singleEntity every node uses image 0. Otherwise the type column picks the
            // parent or child image, and NodeInactiv may change it through ref.
            int imageIndex = 0;
            if (!singleEntity)
            {
                imageIndex = Convert.ToInt32(row[treeView.BranerexTypeFieldName]) == NodeType.ParentNode ? NodeType.ParentNode : NodeType.ChildNode;
                NodeInactiv(treeView, row, ref imageIndex);
            }
            TreeNode node = new TreeNode(Convert.ToString(row[treeView.BranerexFieldDisplay]), imageIndex, imageIndex);
            node.Name = Convert.ToString(row[treeView.BranerexFieldKey]);
            // The parent is searched by node Name across the whole tree, and the node goes to the
            // root when none is found. A parent must therefore be added before its children for
            // them to nest.
            TreeNode[] parents = treeView.Nodes.Find(Convert.ToString(row[treeView.BranerexParentID]), true);
            (parents.Length > 0 ? parents[0].Nodes : treeView.Nodes).Add(node);
            // Selecting the node makes the newly added node the current one.
            treeView.SelectedNode = node;
        }
    }
}
