using System;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
	public partial class ViewTreeListDocument : View
	{

		/// <summary>
		/// Callback shape for a status text handed across threads.
		/// </summary>
		private delegate void StatusCallback(string s);

		/// <summary>
		/// A new row of this node type, a root or under the selected node (under its parent when that is a child node),
		/// handed to the module's editor (InsertView), as ViewTreeList adds its rows.
		/// </summary>
		void InsertNode(bool root, int type)
		{
			// Builds the new row locally and hands it to InsertView. The node only appears once
			// the insert comes back through insertlocal.
			newRow = view.BranerexTableList.NewRow();
			// Intf.newID and the key column get the same lower-case, trimmed key.
			this.Intf.newID = BranerexGuid.ToLower().Trim();
			newRow[view.BranerexFieldKey] = this.Intf.newID;
			// A root skips the lookup, so the parent column keeps whatever NewRow gave it.
			DataRow[] selected = root ? new DataRow[0] : view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, tlView.BranerexValueKey));
			// A child node does not take children. Under a child the new row goes to that child's
			// parent and becomes a sibling; under a parent node it goes inside.
			if (selected.Length > 0)
				newRow[BranerexParentID] = Convert.ToInt32(selected[0][tlView.TypeFieldName]) == NodeType.ChildNode ? selected[0][BranerexParentID] : selected[0][view.BranerexFieldKey];
			// In single entity mode the type column is not written.
			if (!singleEntity)
				newRow[tlView.TypeFieldName] = type;
			InsertView(view.fileName, newRow, BranerexServerTableName);
		}

		/// <summary>Called when the server has taken an insert of the view (an uploaded file): shows its node.</summary>
		public override void insertlocal(DataRow rowInsert)
		{
			// This only forwards. All the tree work happens in RefreshViewTreeListDocument.
			RefreshViewTreeListDocument(rowInsert, this);
		}

		/// <summary>Removes a row the server has deleted, and its node.</summary>
		void RemoveNode(string id)
		{
			// The node is found by searching the tree, and the rows by searching the table, so
			// each side is removed even if the other is missing.
			CommonTools.Node node = FindNode(id);
			if (node != null)
				node.Remove();
			// Every row with this key is removed, duplicates included.
			foreach (DataRow row in view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, id)))
				view.BranerexTableList.Rows.Remove(row);
		}
	}
}
