/*
 * Provides a tree-list control over hierarchical data rows and a group box whose caption is
 * translated when read. The tree list attaches its own expand and collapse context menu to a node
 * the user clicks on. It fills "Count" and "AllCount" cells the base data leaves empty and
 * translates column captions through Base.GetIntl. It deletes nodes by having Base.branerexIntf
 * pick rows, queueing one delete command per removed row in the shared Base.branerexCommands list,
 * sending the queue as one batch and then moving focus off the removed node. DeleteNodes keeps
 * that list open across several DeleteNode calls and sends it once at the end.
 */
namespace PriteVik
{
	using CommonTools;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// </summary>
	[System.ComponentModel.Designer(typeof(System.Windows.Forms.Design.ControlDesigner))]
	public class branerexTreeList : TreeListView
	{
		/// <summary>
		/// Built once in the constructor and attached by BeforeShowContextMenu only when the click
		/// hits a node and no ContextMenuStrip is set.
		/// </summary>
		private System.Windows.Forms.ContextMenu popupMenu = null;
		public String initial_value = String.Empty;		

		/// <summary>
		/// </summary>
		private string branerexValueKey;

		/// <summary>
		/// </summary>
		private string branerexFieldKey;

		/// <summary>
		/// </summary>
		private string branerexFieldDisplayKey;
	
		/// <summary>
		/// </summary>
		private string branerexFieldDisplayIntl;

		/// <summary>
		/// </summary>
		private string branerexFieldKeyID;

		/// <summary>
		/// </summary>
		private string branerexFieldParentKeyID;
	
		/// <summary>
		/// </summary>
		private string branerexServerTableName = string.Empty;

		/// <summary>
		/// </summary>
		private string branerexChildTableName = string.Empty;
	
		/// <summary>
		/// </summary>
		private string branerexChildTableFieldID = string.Empty;

		/// <summary>
		/// </summary>
		private DataTable branerexTable;

		/// <summary>
		/// </summary>
		private bool branerexAdmin = false;

		/// <summary>
		/// </summary>
		private bool branerexIsList = false;

		private System.ComponentModel.IContainer components = null;
	
		/// <summary>
		/// </summary>
		public branerexTreeList()
		{
			// The item texts are passed exactly as written, and each handler works on the focused
			// node and any multi-selection.
			popupMenu = new System.Windows.Forms.ContextMenu();
			popupMenu.MenuItems.Add(new MenuItem("menu_expand_selection", new System.EventHandler(this.OnExpandSelectionClick)));
			popupMenu.MenuItems.Add(new MenuItem("menu_expand_all", new System.EventHandler(this.OnExpandFocusedAllClick)));
			popupMenu.MenuItems.Add(new MenuItem("menu_collapse_all", new System.EventHandler(this.OnCollapseAllClick)));
			// Runs after the menu is built; it sets the font and hooks AfterSelect to
			// OnTreeViewAfterSelect.
			InitializeComponent();
		}

		/// <summary>
		/// </summary>
		private string branerexTypeFieldName;

		/// <summary>
		/// </summary>
		public string TypeFieldName {
			get {
				return branerexTypeFieldName;
			}
			set {
				branerexTypeFieldName = value;
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Admin 
		{
			get 
			{
				return branerexAdmin;
			}
			set 
			{
				branerexAdmin = value;
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool IsList 
		{
			get 
			{
				return branerexIsList;
			}
			set 
			{
				branerexIsList = value;
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public System.Data.DataTable Table
		{
			get 
			{
				return branerexTable;
			}
			set 
			{
				branerexTable = value;
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexValueKey 
		{
			get 
			{
				// The getter reads the focused node's BranerexFieldKey cell and returns an empty
				// string when nothing is focused or that cell is null, while the setter only
				// stores branerexValueKey.
				if(FocusedNode == null)
					return string.Empty;
				else
					if(FocusedNode[BranerexFieldKey] == null)
						return string.Empty;
					else
						return FocusedNode[BranerexFieldKey].ToString();
			} 
			set 
			{
				branerexValueKey = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexFieldKey 
		{
			get 
			{
				return branerexFieldKey; 
			}
			set 
			{
				branerexFieldKey = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexFieldDisplay 
		{
			get 
			{
				return branerexFieldDisplayKey; 
			}
			set 
			{
				branerexFieldDisplayKey = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexFieldDisplayIntl 
		{
			get 
			{
				return branerexFieldDisplayIntl;
			}
			set 
			{
				branerexFieldDisplayIntl = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexFieldID 
		{
			get 
			{
				return branerexFieldKeyID; 
			}
			set 
			{
				branerexFieldKeyID = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexParentID 
		{
			get 
			{
				return branerexFieldParentKeyID;
			}
			set 
			{
				branerexFieldParentKeyID = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexServerTableName 
		{
			get { return branerexServerTableName; }
			set { branerexServerTableName = value; }
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexChildTableName 
		{
			get 
			{
				return branerexChildTableName;
			}
			set 
			{
				branerexChildTableName = value; 
			}
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public string BranerexChildFieldID 
		{
			get 
			{
				return branerexChildTableFieldID;
			}
			set 
			{
				branerexChildTableFieldID = value; 
			}
		}

		/// <summary>
		/// </summary>
		public void ExpandAllNodes()
		{
			foreach(Node branerexNode in Nodes)
			{
				ExpandAllNodes(branerexNode);
			}
		}
		
		/// <summary>
		/// </summary>
		/// <param name="parent"></param>
		public void ExpandAllNodes(Node parent)
		{
			// Only leaf nodes get MakeVisible; a node with children is handled by recursing into
			// it, so it is never passed to MakeVisible itself.
			foreach(Node branerexNode in parent.Nodes)
			{
				if(branerexNode.Nodes.Count > 0)
				{
					ExpandAllNodes(branerexNode);
					continue;
				}
				branerexNode.MakeVisible();
			}
		}

		/// <summary>
		/// </summary>
		public void CollapseAllNodes()
		{
			// Each root is collapsed after all its descendants, so the whole tree closes from the
			// bottom up.
			foreach(Node branerexNode in Nodes)
			{
				CollapseAllNodes(branerexNode);
				branerexNode.Collapse();
			}
		}
		
		/// <summary>
		/// </summary>
		/// <param name="parent"></param>
		public void CollapseAllNodes(Node parent)
		{
			// Depth first: a node's children are collapsed before the node itself.
			foreach(Node branerexNode in parent.Nodes)
			{
				if(branerexNode.Nodes.Count > 0)
				{	
					CollapseAllNodes(branerexNode);
				}
				branerexNode.Collapse();
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnExpandSelectionClick(object sender, System.EventArgs e)
		{
			BeginUpdate();

			// Multi seleção
			if((MultiSelect) && (NodesSelection.Count > 0))
			{
				foreach (Node selectednode in NodesSelection)
				{
					foreach (Node childnode in selectednode.Nodes)
					{
						childnode.MakeVisible();
					}
				}
				NodesSelection.Clear();
			}

			if(FocusedNode != null && FocusedNode.HasChildren)
			{
				foreach (Node childnode in FocusedNode.Nodes)
				{
					childnode.MakeVisible();
				}
			}
			
			EndUpdate();
		}

		/// <summary>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnExpandFocusedAllClick(object sender, System.EventArgs e)
		{
			BeginUpdate();
			// Multi seleção
			if((MultiSelect) && (NodesSelection.Count > 0))
			{
				foreach(Node node in NodesSelection)
				{
					node.ExpandAll();
				}
				NodesSelection.Clear();
			}

			if(FocusedNode != null)
				FocusedNode.ExpandAll();

			EndUpdate();
		}

		/// <summary>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnCollapseAllClick(object sender, System.EventArgs e)
		{
			BeginUpdate();
			Node branerexFocused = FocusedNode;
			// Only a focused node that has an Owner is handled. The next focus target is looked up
			// before the descendants collapse, trying argument 0 and then 1 if that gives null,
			// and it may still be null when focus is set.
			if(branerexFocused != null && branerexFocused.Owner != null)
			{
				branerexFocused.Collapse();
				Node branerexNext = NodeCollection.GetNextNode(branerexFocused, 0);
				if(branerexNext == null)
					branerexNext = NodeCollection.GetNextNode(branerexFocused, 1);
				CollapseAllNodes(branerexFocused);
				FocusedNode = branerexNext;
			}
			EndUpdate();
		}

		/// <summary>
		/// </summary>
		protected override void BeforeShowContextMenu()
		{
			// A click on empty space removes the menu. A click on a node uses popupMenu unless a
			// ContextMenuStrip exists, and in that case ContextMenu is left as it was.
			if(GetHitNode() == null)
				ContextMenu = null;
			else if(ContextMenuStrip == null)
				ContextMenu = popupMenu;
		}

		/// <summary>
		/// </summary>
		/// <param name="node"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		protected override object GetData(Node node, TreeListColumn column)
		{
			// Any non-null base value wins. Only a null cell falls through to the computed
			// columns, and every other column then shows an empty string.
			Object value = base.GetData(node, column);
			if(value != null)
				return value;
			else
			{
				// "Count" gives a parent its direct child count as an int and a leaf the string
				// "1". A parent with 3 children shows 3 even if those children have children of
				// their own.
				if(column.Fieldname == "Count")
				{
					if(node.HasChildren)
						return node.Nodes.Count;
					else
						return "1";
				}
				else
				{
					// "AllCount" uses the node's VisibleNodeCount for parents and the same "1" for
					// leaves.
					if(column.Fieldname == "AllCount")
					{
						if(node.HasChildren)
							return node.VisibleNodeCount;
						else
							return "1";
					}
					else
						return string.Empty;
				}
			}
		}
		
		/// <summary>
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		private string GetCaptionLangOfColumn(TreeListColumn column)
		{
			// The designer and an absent or empty Base.tableIntl both keep the caption as it is.
			// Otherwise GetIntl gets the column's BranerexIntl number and the current caption.
			if(this.DesignMode)
				return column.Caption;
			else
			{
				if(Base.tableIntl == null || Base.tableIntl.Rows.Count == 0)
					return column.Caption;
				return Base.GetIntl(column.BranerexIntl, column.Caption);
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="tl"></param>
		public void BranerexTreeListIntl(branerexTreeList tl)
		{
			// The columns of the tree list passed in are changed, but design mode is checked on
			// this control.
			foreach (TreeListColumn column in tl.Columns)
			{

				// The caption is overwritten, so calling this twice passes the already translated
				// and reformatted text to GetIntl.
				column.Caption = GetCaptionLangOfColumn(column);

				column.Caption = Utils.ToUpperFirstLetter(column.Caption);
				// The caption's first letter is raised and any null character is turned into a
				// space.
				column.Caption = column.Caption.Replace("\0", " ");
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="listIDs"></param>
		/// <param name="columnSort"></param>
		public void DeleteNodes(System.Data.DataTable dt, List<String> listIDs, string columnSort)
		{	
		// An empty list returns before the shared command list is touched.
		if(listIDs.Count == 0)
			return;

			// Each row deletion runs with multi set to true, so DeleteNode only appends commands
			// and a single batch is sent here. No delete confirmation is asked on this path.
			Base.branerexCommands.Clear();
			for(int i = 0; i < listIDs.Count; i += 1)
				DeleteNode(dt, listIDs[i], columnSort, true);
			Base.branerexIntf.branerexMultiCommand(ref Base.branerexCommands);
			Base.branerexCommands.Clear();
		}

		/// <summary>
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="columnSort"></param>
		public void DeleteCurrentNode(System.Data.DataTable dt, string columnSort)
		{
			// Confirmation is asked before the focused node is checked, so the prompt can appear
			// even when nothing is focused.
			if (!Utils.ConfirmDelete())
				return;

			if (FocusedNode == null)
				return;
			// The key comes from the focused node's BranerexFieldKey cell and is an empty string
			// when that cell is null.
			DeleteNode(dt, BranerexValueKey, columnSort, false);
		}

		/// <summary>
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="nodeIDDelete"></param>
		/// <param name="columnSort"></param>
		public void DeleteNode(System.Data.DataTable dt, string nodeIDDelete, string columnSort)
		{
			if (!Utils.ConfirmDelete())
				return;

			DeleteNode(dt, nodeIDDelete, columnSort, false);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="nodeIDDelete"></param>
		/// <param name="nodeSort"></param>
		/// <param name="multi"></param>
		private void DeleteNode(DataTable dt, string nodeIDDelete, string nodeSort, bool multi)
		{
			if ((dt == null) || (this == null))
				return;

			if (nodeIDDelete == null)
				return;

			// In single mode this call owns Base.branerexCommands: it clears the list first and
			// sends and clears it at the end.
			if(!multi)
				Base.branerexCommands.Clear();			
		
			List<String> list_childs = new List<String>();
			// TreeListRemoveRows fills list_childs. The loop then removes from dt every row whose
			// BranerexFieldID value is not in that list.
			Base.branerexIntf.TreeListRemoveRows(this, nodeIDDelete, ref dt, ref list_childs);
			string nodeID = string.Empty;

			for(int row = 0; row < dt.Rows.Count; row ++)
			{
				nodeID = dt.Rows[row][branerexFieldKeyID].ToString();
				if(!list_childs.Contains(nodeID))
				{
					// Each removal also queues a delete against dt.TableName keyed by
					// BranerexFieldKey. Stepping row back by one makes the row that slid into this
					// index get checked: after removing index 0 of A,B,C, row goes to -1 and then
					// 0, which is now B.
					dt.Rows.Remove(dt.Rows[row]);
					Base.branerexCommands.Add(Base.branerexIntf.branerexDelete(dt.TableName, nodeID, BranerexFieldKey, false));
					row -= 1;
				}
			}

			if(!multi)
			{
				Base.branerexIntf.branerexMultiCommand(ref Base.branerexCommands);
				Base.branerexCommands.Clear();
			}

			Node tmpNode = Base.branerexIntf.FindNode(this, nodeIDDelete);
			Node parent = tmpNode.Parent;

			// Focus moves before the node leaves its parent, choosing the previous sibling first,
			// then the next sibling, then the parent.
			if(parent != null)
			{
				if(tmpNode.PrevSibling != null)
					FocusedNode = tmpNode.PrevSibling;
				else
				{
					if(tmpNode.NextSibling != null)
						FocusedNode = tmpNode.NextSibling;
					else
						FocusedNode = parent;
				}
				parent.Nodes.Remove(tmpNode);
			}
			else
			{
				// For a root node, a previous sibling takes focus. Otherwise, with a next sibling,
				// the whole tree is rebuilt from dt and the first root is selected, and with no
				// siblings all nodes are cleared.
				if(tmpNode.PrevSibling != null)
					FocusedNode = tmpNode.PrevSibling;
				else
				{
				
					if(tmpNode.NextSibling != null)
					{
						Base.branerexIntf.TreeListDataSource(this, dt, "", false, nodeSort);
						if(Nodes.Count > 0)
							Base.branerexIntf.SelectNode(this, Nodes[0]);
					}
					else
						Nodes.Clear();
				}
				tmpNode.Remove();
			}

			// When the tree ends up empty, the selection and focus are reset so no stale node
			// stays referenced.
			if(Nodes.Count == 0)
			{
				NodesSelection.Clear();
				FocusedNode = null;
				Nodes.Clear();
			}
		}	

		/// <summary>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTreeViewAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Both branches write BranerexValueKey, so when e.Node is set its Name is the value
			// stored last. SetCurrentPK is called only when a server table name is configured.
			if(FocusedNode != null)
			{
				BranerexValueKey = FocusedNode[BranerexFieldKey].ToString();

				if(!string.IsNullOrEmpty(branerexServerTableName))
					Base.branerexIntf.SetCurrentPK(branerexServerTableName, BranerexValueKey);
			}

			if(e.Node != null)
			{
				BranerexValueKey = e.Node.Name;
			
				if(!string.IsNullOrEmpty(branerexServerTableName))
					Base.branerexIntf.SetCurrentPK(branerexServerTableName, e.Node.Name);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// </summary>
	public class branerexGroupBox : System.Windows.Forms.GroupBox
	{

		/// <summary>
		/// The number that LabelIntl passes to Base.GetIntl.
		/// </summary>
		private int branerex_int_language;
		private string branerexIntlCaption = string.Empty;
 
		/// <summary>
		/// </summary>
		public branerexGroupBox()
		{
		}

		/// <summary>
		/// </summary>
		[System.ComponentModel.Category("BRANEREX")]
		public int BranerexIntl 
		{
			get 
			{
				return branerex_int_language;
			}
			set 
			{
				branerex_int_language = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// </summary>
		public override String Text
		{
			// The setter keeps only the untranslated caption, and the getter returns it through
			// LabelIntl, so reading Text back can differ from the value assigned.
			get {return LabelIntl;}
			set
			{
			   branerexIntlCaption = value;
			}
		}

		/// <summary>
		/// </summary>
		public String LabelIntl
		{
			get 
			{
				// The designer and an absent or empty Base.tableIntl both show the stored caption
				// as it is. Otherwise GetIntl gets BranerexIntl and that caption.
				if(this.DesignMode)
					return branerexIntlCaption;
				else
				{
					if(Base.tableIntl == null || Base.tableIntl.Rows.Count == 0)
						return branerexIntlCaption;
					return Base.GetIntl(BranerexIntl, branerexIntlCaption);
				}
			}
		}
	}
} /* branerexControl */
