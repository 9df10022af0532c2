/*
 * Builds and searches node hierarchies for the form's tree-list and tree-view controls from a
 * DataTable in which each row names its parent by id. BuildNodeTree makes the node for the row
 * whose key equals the current id. It then scans the table for rows naming that id as parent.
 * HasChildRows decides whether each such row is built by recursion or added directly as a leaf
 * through AddChildNodeTreeList. Rows in the Deleted state are skipped by both loops and by
 * HasChildRows. The FindNode overloads locate a node by id depth-first, and the SelectNode
 * overloads move focus and selection onto a node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CommonTools;
using Utils = PriteVik.Utils;
using System.Resources;


namespace PriteVik
{
    public partial class Base : Form
    {
        #region ## Funciones de TREELIST
        
        /// <summary>
        /// Returns the subtree for the row keyed _currentid, or null when no such non-deleted row
        /// exists. Example: rows A(key 1), B(key 2, parent 1), C(key 3, parent 2) with _currentid
        /// "1". The first loop builds A. The second loop finds B. HasChildRows sees C, so B is
        /// built by recursion with C as its leaf and then attached under A.
        /// </summary>
        private Node BuildNodeTree(string _parentid, branerexTreeList _treeList, string keyField, string parentField, string _currentid, System.Data.DataTable table, bool showAll, string imagenField)
        {
            Node[] nodesArray   = new Node[table.Rows.Count];
            Node nodeToFind     = null;
            Node _node          = null;
            DataRow row         = null;

            int index           = 0;
            int imageindex      = 0;
            int k               = 0;

            // Stops at the first matching row, so a later row with the same key is ignored.
            for (; k < table.Rows.Count; k++)
            {
                row = table.Rows[k];

                if (row.RowState != DataRowState.Deleted)
                {
                    if (Utils.StringEquals(row[keyField], _currentid)) // SI NO es un registro hijo
                    {
                        if (showAll)                        // si se muestran todos los nodos
                            imageindex = Convert.ToInt32(row[imagenField]) == NodeType.ParentNode ? NodeType.ParentNode : NodeType.ChildNode;              // indice de la imagen 0 Grupo o 1 Empleado
                        else
                            NodeInactiv(_treeList, row, ref imageindex);                                // Se determina el indice de la imagen usando el campo 'IsActive'

                        nodeToFind = GenerateNodeTreeList(_treeList, row, imageindex);                // SE GENERA NODO RAIZ

                        break;
                    }
                }

            }

            // Second full pass over the table for direct children; they are attached in table row
            // order.
            for (k = 0; k < table.Rows.Count; k++)    // ENCONTRANDO HIJOS
            {

                row = table.Rows[k];

                if (row.RowState == DataRowState.Deleted)
                    continue;

                if (Utils.StringEquals(row[parentField], _currentid))                  // SI es registro hijo
                {
                    if (showAll)                        // si se muestran todos los nodos
                        imageindex = Convert.ToInt32(row[imagenField]) == NodeType.ParentNode ? NodeType.ParentNode : NodeType.ChildNode;              // indice de la imagen 0 Grupo o 1 Empleado
                    else
                        NodeInactiv(_treeList, row, ref imageindex);                                // Se determina el indice de la imagen usando el campo 'IsActive'

                    // HasChildRows checks the tree list's own BranerexParentID column and skips
                    // rows with empty BranerexFieldDisplay text. A row whose only children have
                    // empty display text is therefore added as a leaf, and those children are
                    // never built.
                    if (!HasChildRows(_treeList, Convert.ToString(row[keyField]), table))  // Si no existe mas padres
                    {
                        AddChildNodeTreeList(_treeList, ref nodeToFind, row, imageindex);
                        nodesArray[index] = _node;
                        index++;
                        continue;
                    }
                    else
                    {
                        // The child's key becomes the new current id. The called instance's first
                        // loop creates the child's node, and its second loop attaches that node's
                        // descendants. Parent links forming a cycle (A under B, B under A) make
                        // this recursion never end.
                        _node = BuildNodeTree(_parentid, _treeList, keyField, parentField, row[keyField].ToString(), table, showAll, imagenField);

                        nodeToFind.Nodes.Add(_node);                                 // LLAMADA RECURSIVA
                        nodesArray[index] = _node;
                        index++;
                    }
                }
            }

            return nodeToFind;
        }

        /// <summary>
        /// The values array has one cell per tree-list column, read from the row by that column's
        /// BranerexFieldName, plus a trailing cell with the key. With 3 columns it has 4 slots, and
        /// index 3 holds the key. The key is also put in Tag. The node is returned unattached for
        /// the caller to add.
        /// </summary>
        public Node GenerateNodeTreeList(branerexTreeList treeList, DataRow _row, int imageindex)                    // Generar un hijo
        {
            object[] _values = null;
            _values = new object[treeList.Columns.Count + 1];

            for (int k = 0; k < treeList.Columns.Count; k++)
                _values[k] = _row[treeList.Columns[k].BranerexFieldName];

            _values[treeList.Columns.Count] = _row[treeList.BranerexFieldKey];

            Node _childNode = new Node(_values);
            _childNode.Tag = _row[treeList.BranerexFieldKey];
            _childNode.ImageId = imageindex;

            return _childNode;
        }

        /// <summary>
        /// Same value layout as GenerateNodeTreeList, but Tag is left unset and the node goes
        /// straight into node.Nodes, so node must not be null.
        /// </summary>
        public void AddChildNodeTreeList(branerexTreeList treeList, ref Node node, DataRow _row, int imageindex)                    // Generar un hijo
        {
            object[] _values = null;
            _values = new object[treeList.Columns.Count + 1];
            for (int k = 0; k < treeList.Columns.Count; k++)
                _values[k] = _row[treeList.Columns[k].BranerexFieldName];

            _values[treeList.Columns.Count] = _row[treeList.BranerexFieldKey];

            Node _childNode = new Node(_values);
            _childNode.ImageId = imageindex;

            node.Nodes.Add(_childNode);
        }

        /// <summary>
        /// Returns true at the first qualifying row whose parent value equals myid after both are
        /// lowercased, so "ABC" and "abc" match. It returns false if no row qualifies.
        /// </summary>
        private bool HasChildRows(branerexTreeList treeList, string myid, DataTable _table)      // Existe  o NO hijos
        {
            bool _nhijos = false;               // Por defecto NO hay hijos
            DataRow _row = null;

            for (int k = 0; k < _table.Rows.Count; k++)
            {
                _row = _table.Rows[k];

                if (_row.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(Convert.ToString(_row[treeList.BranerexFieldDisplay])))
                {
                    continue;
                }

                if (_row[treeList.BranerexParentID].ToString().ToLower() == myid.ToLower())
                {
                    _nhijos = true;
                    break;
                }
            }

            return _nhijos;
        }

        /// <summary>
        /// A node without a parent sits in the control's top-level collection, so it is removed
        /// from there instead.
        /// </summary>
        public void RemoveNode(branerexTreeList treeList, Node node)                                         // Quitar Nodo
        {
            var parent = node.Parent;
            if (parent != null)
                parent.Nodes.Remove(node);
            else
                treeList.Nodes.Remove(node);
        }
        
        /// <summary>
        /// Each node is tested before its children, and the first match in that order is returned.
        /// valueKey is turned into lowercase text first, so a null key throws.
        /// </summary>
        public Node FindNode(branerexTreeList _treeList, Node parent, object valueKey)                                 // Encontrar un nodo
        {
            Node ret = null;
            valueKey = valueKey.ToString().ToLower();
            
            foreach (Node item in parent.Nodes)
            {
                if (Utils.StringEquals(item[_treeList.BranerexFieldID], valueKey))
                    return item;

                if (item.Nodes.Count > 0)
                {
                    ret = FindNode(_treeList, item, valueKey);
                    if (ret != null) return ret;
                }
            }

            return null;
        }
        
        #endregion

        #region ## Funciones de TREELIST CONTROL
        /// <summary>
        /// Writes _name into the node's BranerexFieldDisplayIntl cell, then makes this node the
        /// only selected one, focuses it and scrolls it into view. A null node returns before
        /// anything changes.
        /// </summary>
        public void SelectNode(branerexTreeList _treeList, Node node, string _name)                  // Función para seleccionar un nodo del TreeList
        {
            if (node == null)
                return;

            _treeList.FocusedNode = null;
            node[_treeList.BranerexFieldDisplayIntl] = _name;
            _treeList.NodesSelection.Clear();
            _treeList.FocusedNode = node;
            _treeList.NodesSelection.Add(node);
            node.MakeVisible();
        }

        /// <summary>
        /// Accepts null, in which case focus and selection are just cleared. A non-null node is
        /// focused and made visible but not added to NodesSelection.
        /// </summary>
        public void SelectNode(branerexTreeList _treeList, Node node)                  // Función para seleccionar un nodo del TreeList
        {
            _treeList.FocusedNode = null;
            _treeList.NodesSelection.Clear();
            _treeList.FocusedNode = node;
            if(node!=null)
                node.MakeVisible();
        }

        /// <summary>
        /// Entry point for the search: tests each root, then hands its children to the parent-based
        /// overload.
        /// </summary>
        public Node FindNode(branerexTreeList _treeList, object valueKey)                                 // Encontrar un nodo
        {
            Node ret = null;
            valueKey = valueKey.ToString().ToLower();

            foreach (Node item in _treeList.Nodes)
            {
                if (Utils.StringEquals(item[_treeList.BranerexFieldID], valueKey))
                    return item;

                if (item.Nodes.Count > 0)
                {
                    ret = FindNode(_treeList, item, valueKey);
                    if (ret != null) return ret;
                }
            }

            return null;
        }
        #endregion

        #region ## Funciones de TREEVIEW
        // TREEVIEW
        public TreeNode FindNode(branerexTreeView _treeView, TreeNode parent, object valueKey)                                 // Encontrar un nodo
        {
            TreeNode ret = null;
            valueKey = valueKey.ToString().ToLower();
            // Matches on each TreeNode's Name instead of a column value; the order is the same
            // depth-first walk as the tree-list search.
            foreach (TreeNode item in parent.Nodes)
            {
                if (Utils.StringEquals(item.Name, valueKey))
                    return item;

                if (item.Nodes.Count > 0)
                {
                    ret = FindNode(_treeView, item, valueKey);
                    if (ret != null) return ret;
                }
            }

            return null;
        }
        // TREEVIEW
        public TreeNode FindNode(branerexTreeView _treeView, object valueKey)                                 // Encontrar un nodo
        {
            TreeNode ret = null;
            valueKey = valueKey.ToString().ToLower();
            // Tests the roots in order, searching every descendant of one root before moving to
            // the next.
            foreach (TreeNode item in _treeView.Nodes)
            {
                if (Utils.StringEquals(item.Name, valueKey))
                    return item;

                if (item.Nodes.Count > 0)
                {
                    ret = FindNode(_treeView, item, valueKey);
                    if (ret != null) return ret;
                }
            }

            return null;
        }

        #endregion

        #region ## DELEGATES
        /// <summary>
        /// Lookup callbacks receive a table with the current node id and its lookup id. The grid
        /// callback receives the chosen rows. The private delegates take a control, a row and a
        /// single-entity flag.
        /// </summary>
        public delegate void LookupTreeViewCallBackDelegate(System.Data.DataTable dt, string currentNodeID, string currentNodeLookupID);
        public delegate void LookupTreeListCallBackDelegate(System.Data.DataTable dt, string currentNodeID, string currentNodeLookupID);
        public delegate void LookupGridCallBackDelegate(List<DataRow> rows);
        private delegate void AddNodeDelegate(branerexTreeView treeView, DataRow row, bool singleEntity);
        private delegate void TreeListRowCallback(branerexTreeList treeView, DataRow row, bool singleEntity);
        #endregion
        public void CallTypedMethod(Func<object[]> param) 
        { 
        }
    }
}
