using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace PriteVik
{
  /// <summary>
  /// This class serves as the parent class for all project forms
  /// </summary>
  public partial class Base : Form
  {

    #region Lookup Rows

    /// <summary>
    /// For DataGridView Additional
    /// </summary>
    public void LookupRow(DataGridView dgv, string _fieldKey, string _id)
    {
      // The current row is deselected first so that only the matched row stays highlighted.
      if (dgv.CurrentRow != null)
      {
        DataGridViewRow row = dgv.Rows[dgv.CurrentRow.Index];
        row.Selected = false;
      }

      // Falls back to row 0 when no key matches. The grid must have at least one row, and every
      // key cell must be non-null.
      int _index = 0;      // Rows[0]
      foreach (DataGridViewRow _row in dgv.Rows)      // match the incoming _id parameter
      {
        // The match ignores case and surrounding spaces.
        if (_row.Cells[_fieldKey].Value.ToString().Trim().ToLower() ==
          _id.Trim().ToLower())
        {
          _index = _row.Index;
          break;
        }
      }
      // When the form first loads the 0 (Rows[_index]) will be the current row
      DataGridViewRow rowNew = dgv.Rows[_index];
      rowNew.Selected = true;
      DataGridViewCell _cell = null;
      // The first visible cell becomes current, which also moves CurrentRow. If no cell is
      // visible, CurrentCell becomes null.
      foreach (DataGridViewCell cell in rowNew.Cells)
      {
        if (cell.Visible == true)
        {
          _cell = cell;
          break;
        }
      }
      dgv.CurrentCell = _cell;
      // Requires lookup to be set, because its table name keys the primary-key record.
      SetCurrentPK(this.lookup.BranerexServerTableName, rowNew.Cells[_fieldKey].Value.ToString());
    }

    #endregion

    #region DataGridview Select Next Row

    /// <summary>
    /// If a view is a gridview, this method will highlight the next row
    /// </summary>
    public void ViewNextRow()
    {
      // view must be a ViewGrid, or the cast throws. On the last row nothing changes.
      if (((ViewGrid)view).gridView.CurrentRow == null)
        return;
      if (((ViewGrid)view).gridView.CurrentRow.Index < ((ViewGrid)view).gridView.Rows.Count - 1)
      {
        DataGridViewRow currrow = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.CurrentRow.Index];
        DataGridViewRow nextrow = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.CurrentRow.Index + 1];
        currrow.Selected = false;
        nextrow.Selected = true;
        DataGridViewCell _cell = null;
        foreach (DataGridViewCell cell in nextrow.Cells)
        {
          if (cell.Visible == true)
          {
            _cell = cell;
            break;
          }
        }
        ((ViewGrid)view).gridView.CurrentCell = _cell;
        this.SetCurrentPK(view.BranerexServerTableName, nextrow.Cells[view.BranerexFieldKey].Value.ToString());
      }
    }

    /// <summary>
    /// Highlight the First Row
    /// </summary>
    public void ViewFirstRow()
    {
      // An empty grid is left untouched. Otherwise the selection and primary key move to row 0.
      if (((ViewGrid)view).gridView.Rows.Count <= 0)
        return;
      if (((ViewGrid)view).gridView.CurrentRow != null)
      {
        DataGridViewRow currrow = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.CurrentRow.Index];
        currrow.Selected = false;

      }
      DataGridViewRow nextrow = ((ViewGrid)view).gridView.Rows[0];
      nextrow.Selected = true;
      foreach (DataGridViewCell cell in nextrow.Cells)
      {
        if (cell.Visible == true)
        {
          ((ViewGrid)view).gridView.CurrentCell = cell;
          break;
        }
      }
      this.SetCurrentPK(view.BranerexServerTableName, nextrow.Cells[view.BranerexFieldKey].Value.ToString());
    }

    /// <summary>
    /// Highlight the first row and show which cell has the focus
    /// </summary>
    public void ViewFirstRow(branerexDataGridView dgv)
    {
      if (dgv.Rows.Count <= 0)
        return;
      if (dgv.CurrentRow != null)
      {
        DataGridViewRow currrow = dgv.Rows[dgv.CurrentRow.Index];
        // The key of the row being left is saved before the move. Unlike the view overload, this
        // one does not call SetCurrentPK.
        dgv.BranerexValueKey = currrow.Cells[dgv.GetFieldKey()].Value.ToString();
        currrow.Selected = false;
        // Clearing CurrentCell first releases the old current row before row 0 takes over.
        dgv.CurrentCell = null;
      }
      DataGridViewRow nextrow = dgv.Rows[0];
      nextrow.Selected = true;
      foreach (DataGridViewCell cell in nextrow.Cells)
      {
        if (cell.Visible == true)
        {
          dgv.CurrentCell = cell;
          break;
        }
      }
    }

    /// <summary>
    /// Highlight the Last Row
    /// </summary>
    public void ViewLastRow()
    {
      if (((ViewGrid)view).gridView.Rows.Count <= 0)
        return;
      if (((ViewGrid)view).gridView.CurrentRow != null)
      {
        DataGridViewRow currrow = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.CurrentRow.Index];
        currrow.Selected = false;

      }
      DataGridViewRow nextrow = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.Rows.Count - 1];
      nextrow.Selected = true;
      DataGridViewCell _cell = null;
      foreach (DataGridViewCell cell in nextrow.Cells)
      {
        if (cell.Visible == true)
        {
          _cell = cell;
          break;
        }
      }
      ((ViewGrid)view).gridView.CurrentCell = _cell;
      SetCurrentPK(view.BranerexServerTableName, nextrow.Cells[view.BranerexFieldKey].Value.ToString());
    }

    #endregion

    #region Form Events - Help / HelpRequested / BaseActivated

    /// <summary>
    /// Activate the base form
    /// </summary>
    void Base_Load(object sender, EventArgs e)
    {
      if (this.Intf == null)
        return;
      BaseActivate();
    }

    /// <summary>
    /// Pressing F1 opens the help page of this form (or the user manual when no help page is set)
    /// either in the external help application or in a help window, and will not exit the form.
    /// </summary>
    void HandleHelpRequested(object sender, HelpEventArgs e)
    {
      string helpnameref = string.Empty;
      if (!string.IsNullOrEmpty(this.HelpPage))
      {
        // Help is served one port below the server port; for example, server_port 8080 gives 8079.
        helpnameref = "http://" + _screen.server_ip.ToString() + ":" +
          (_screen.server_port - 1).ToString() + "/" + this.HelpPage.Trim();
      }
      else
      {
        helpnameref = "http://" + _screen.server_ip.ToString() + ":" +
            (_screen.server_port - 1).ToString() + "/Help/" + "SaTurnsUserManual" + ".htm";      
      }

      // A configured external help application takes precedence over the in-app help window.
      if (!string.IsNullOrEmpty(Utils.basehelp))
      {
        Process.Start(Utils.basehelp, helpnameref);
        return;
      }

      HelpPage helpPage = new HelpPage(helpnameref, this.Intf);
      helpPage.Show();
    }

    #endregion

    #region BranerexMultiCommand

    /// <summary>
    /// This is a development method which will check if two different forms have the same
    /// Keyboard Hot Key defined.
    /// </summary>
    public static void BranerexAddMultiCommand(string _command)
    {
      // Null and empty commands are ignored, and duplicates are added only once.
      if (string.IsNullOrEmpty(_command))
        return;
      if (!branerexCommands.Contains(_command))
        branerexCommands.Add(_command);
    }

    #endregion

    #region NodeName from parentID

    /// <summary>
    /// Make the name of the treenode unique among the rows with the same parent ID
    /// </summary>
    public string GetNameNode(branerexTreeView tv, DataTable dt, string parentID, string nameNode)
    {
      // Prefixes spaces until no non-deleted sibling under parentID has the same display name. For
      // example, "Doc" next to "Doc" and " Doc" becomes "  Doc".
      bool flagChanging = true;
      foreach(DataRow dr in dt.Rows)
      {
        if (dr.RowState == DataRowState.Deleted)
          continue;
        if (Utils.StringEquals(parentID, dr[tv.BranerexParentID]) && Utils.StringEquals(nameNode, dr[tv.BranerexFieldDisplay]))
        {
          nameNode = " " + nameNode;
          flagChanging = true;
        }
      }
      // The loop repeats because adding a space can collide with another sibling's name.
      while(flagChanging == true)
      {
      flagChanging = false;
      foreach(DataRow dr in dt.Rows)
      {
        if (dr.RowState == DataRowState.Deleted)
          continue;
        if (Utils.StringEquals(parentID, dr[tv.BranerexParentID]) && Utils.StringEquals(nameNode, dr[tv.BranerexFieldDisplay]))
        {
          nameNode = " " + nameNode;
          flagChanging = true;
        }
      }
      }
      return nameNode;
    }

    #endregion

    #region TreeView / TreeList Methods

    /// <summary>
    /// This general purpose method is used to sequence through the rows
    /// of the treeview and populate the treeview nodes.  Each nodes datum
    /// is contained in the DataRow[]
    /// </summary>
    void PopulateTreeView(string _parent, DataTable dt)
    {
      // Rows are consumed from a copy, so the caller's table is never changed.
      DataTable copy = dt.Copy();
      DataRow dr = null;
      /// The following loop peels off all the rows under a parent node.
      if (string.IsNullOrEmpty(_parent))
        ((ViewTreeFiles)view).tvView.Nodes.Clear();

      // With no parent given, only rows whose parent id is null, DBNull or empty become top-level
      // nodes.
      if (string.IsNullOrEmpty(_parent))
      {
        for (int i = 0; i < copy.Rows.Count; i++)
        {
          /// Is this row allready in the TreeView
          dr = copy.Rows[i];
          if (dr.RowState == DataRowState.Deleted)
          {
            continue;
          }
          /// We end up here if ParentID == NULL or ParentID <> NULL
          if (dr[((ViewTreeFiles)view).tvView.BranerexParentID] != null &&
            dr[((ViewTreeFiles)view).tvView.BranerexParentID] != DBNull.Value &&
            string.IsNullOrEmpty(
            dr[((ViewTreeFiles)view).tvView.BranerexParentID].ToString()) == false)
            continue;
          /// Fill out the data for the treeview
          ((ViewTreeFiles)view).tvView.Nodes.Add(Convert.ToString(dr[((ViewTreeFiles)view).tvView.BranerexFieldID]),
            Convert.ToString(dr[((ViewTreeFiles)view).tvView.BranerexFieldDisplay]));
          TreeViewDataSource(((ViewTreeFiles)view).tvView, dt);
          dr.Delete();
          // i-- revisits the same index. If Delete removed an Added row, the next row has shifted
          // into that slot; otherwise the row is now Deleted and is skipped.
          i--;
        }
      }
      else
      {
        // Child rows are matched to _parent ignoring case. A top-level node keyed _parent must
        // already exist, or Nodes[_parent] returns null.
        for (int i = 0; i < copy.Rows.Count; i++)
        {
          /// Is this row allready in the TreeView
          dr = copy.Rows[i];
          if (dr.RowState == DataRowState.Deleted)
          {
            continue;
          }
          /// We end up here if ParentID == NULL or ParentID <> NULL
          if (dr[((ViewTreeFiles)view).tvView.BranerexParentID] == null ||
            dr[((ViewTreeFiles)view).tvView.BranerexParentID] == DBNull.Value ||
            dr[((ViewTreeFiles)view).tvView.BranerexParentID].ToString().ToLower() != _parent.ToLower())
            continue;
          /// Fill out the data for the treeview
          ((ViewTreeFiles)view).tvView.Nodes[_parent].Nodes.Add(Convert.ToString(dr[((ViewTreeFiles)view).tvView.BranerexFieldID]),
            Convert.ToString(dr[((ViewTreeFiles)view).tvView.BranerexFieldDisplay]));
          TreeViewDataSource(((ViewTreeFiles)view).tvView, dt);
          dr.Delete();
          i--;
        }
      }
    }

    /// <summary>
    /// This is a Utility method
    /// </summary>
    public void TreeViewRemoveRows(branerexTreeView tv, string _nodeid, ref DataTable dt, ref List<string> _ids)
    {
      // Collects nodeid and all of its descendants into _ids; dt is not changed.
      string nodeid = _nodeid;
      if (string.IsNullOrEmpty(nodeid))
        return;
      _ids.Add(nodeid);
      foreach (DataRow dr in dt.Rows)
      {
        // The lowercased parent id is compared with nodeid exactly, so the first call must pass a
        // lowercase id. A cycle in the parent links would recurse without end.
        if (dr[tv.BranerexParentID].ToString().ToLower() == nodeid)
        {
          TreeViewRemoveRows(tv, dr[tv.BranerexFieldID].ToString().ToLower(), ref dt, ref _ids);
        }
      }
    }

    /// <summary>
    /// This is a utility method
    /// </summary>
    public void TreeListRemoveRows(branerexTreeList tl, string _nodeid, ref DataTable dt, ref List<string> _ids)
    {
      string nodeid = _nodeid;
      if (string.IsNullOrEmpty(nodeid))
        return;
      _ids.Add(nodeid);
      foreach (DataRow dr in dt.Rows)
      {
        if (Utils.StringEquals(dr[tl.BranerexParentID], nodeid))
        {
          TreeListRemoveRows(tl, dr[tl.BranerexFieldID].ToString().ToLower(), ref dt, ref _ids);
        }
      }
    }

    /// <summary>
    /// This is a general purpose method which will set the image index of a treeview node
    /// according to its access level and status
    /// </summary>
    public void NodeInactiv(branerexTreeView treeView, DataRow _row, ref int imageindex)
    {
      // Only parent nodes without full access get the inactive bitmap.
      if (_row.Table.Columns.Contains(Utils.FeatureLevel))
      {
        if (Convert.ToInt32(_row[treeView.BranerexTypeFieldName]) == NodeType.ParentNode)
        {
          if(!Utils.StringEquals(_row[Utils.FeatureLevel], Access.FullAccess))  
            imageindex = MenuBarTools.BITMAP_INACTIVE;
        }
      }

      // The Status checks run last and override the access image. The active check comes after the
      // inactive check, so it wins when both match.
      if (_row.Table.Columns.Contains("Status"))
      {
        if (IsNull(_row["Status"], MenuData.NODE_INACTIVE) == MenuData.NODE_INACTIVE)
          imageindex = TreeData.NODE_INACTIVE;
        if (IsNull(_row["Status"], MenuData.NODE_ACTIVE) == MenuData.NODE_ACTIVE)
          imageindex = TreeData.NODE_ACTIVE;
      }
    }
    #endregion

  }
}
