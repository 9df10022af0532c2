/*
 * A TreeView that carries the names of the columns a data-driven tree uses (display text, key,
 * parent key, node type and an id) plus a source table and a server table name.
 * Base.AddTreeViewNode reads the display, key, parent and type names from it to build nodes. It
 * names each node by its key so that a child can find its parent with Nodes.Find.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
    public class branerexTreeView : TreeView
    {
        private bool branerexAdmin = false;
        private DataTable branerexTable;
        private string branerexFieldDisplay;
        private string branerexFieldID;
        private string branerexFieldKey;
        private string branerexParentID;
        /// <summary>
        /// Only the server table name starts empty; the other names stay null until set.
        /// </summary>
        private string branerexServerTableName = string.Empty;
        private string branerexTypeFieldName;
        private string branerexValueKey;

        public branerexTreeView()
        {
        }

        public branerexTreeView(IContainer container)
        {
            // Adding the tree to the container lets it be disposed together with the container's
            // components.
            container.Add(this);
        }

        [Browsable(false)]
        public bool Admin { get { return branerexAdmin; } set { branerexAdmin = value; } }

        [Browsable(false)]
        public DataTable Table { get { return branerexTable; } set { branerexTable = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldDisplay { get { return branerexFieldDisplay; } set { branerexFieldDisplay = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldID { get { return branerexFieldID; } set { branerexFieldID = value; } }

        [Category("BRANEREX")]
        public string BranerexFieldKey { get { return branerexFieldKey; } set { branerexFieldKey = value; } }

        [Category("BRANEREX")]
        public string BranerexParentID { get { return branerexParentID; } set { branerexParentID = value; } }

        [Category("BRANEREX")]
        public string BranerexServerTableName { get { return branerexServerTableName; } set { branerexServerTableName = value; } }

        [Category("BRANEREX")]
        public string BranerexTypeFieldName { get { return branerexTypeFieldName; } set { branerexTypeFieldName = value; } }

        [Category("BRANEREX")]
        public string BranerexValueKey { get { return branerexValueKey; } set { branerexValueKey = value; } }
    }
}
