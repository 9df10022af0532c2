/*
 * Handles the tree's context-menu commands for copy, cut and paste of folders and items, plus
 * rename and delete. Copy or Cut records the selected node, its data row and its icon in shared
 * fields, and bSaveCopy records which of the two it was. A later Paste, into the selection or into
 * the root, reads those fields. A copy builds a fresh row with a new key and sends a batch of
 * server commands that insert it. A cut sends a parent-id update, then moves the existing node and
 * patches the local table. Both paste paths clear the stored node and row afterwards, so every
 * paste needs a new Copy or Cut first.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.CSharp;
using System.CodeDom.Compiler;

namespace PriteVik
{
	public partial class ViewTreeListDocument : View
		{
        /// <summary>
        /// Compares the clicked item against each menu entry in turn, so only the blocks whose item
        /// matches run. The two paste blocks do their own selection checks, and each may return
        /// early.
        /// </summary>
        private void OnTreeMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
            {
            CommonTools.Node clickedNode;
            string parentid;
            if (e.ClickedItem.Equals(this.menuPaste))
                {
                #region New
                // Paste into the tree needs a target, so it stops with a warning when nothing is
                // selected or when the selected node has no key value.
                if (tlView.NodesSelection==null || tlView.NodesSelection.Count==0)
                    {
                    MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                    }
                clickedNode = tlView.NodesSelection[0];
                if (clickedNode[tlView.BranerexFieldKey]==null)
                    {
                    MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                    }
                // Picks the destination folder. A folder node that is expanded or has no children
                // receives the paste itself. A collapsed folder with children, or a plain item,
                // sends the paste to its parent instead. A top-level item yields an empty parent
                // id, which stands for the root.
                if (clickedNode != null && (clickedNode.Expanded || clickedNode.Nodes.Count == 0) && clickedNode.ImageId == NodeType.ParentNode)
                    parentid = clickedNode[tlView.BranerexFieldKey].ToString();
                else if (clickedNode != null && clickedNode.Parent != null)
                    parentid = clickedNode.Parent[tlView.BranerexFieldKey].ToString();
                else
                    parentid = string.Empty;

                // No pending Copy or Cut means there is nothing to paste.
                if(nodeCopy==null||rowCopy==null)
                    return;
                // True after Copy, so a new record is created. False after Cut, so the existing
                // record is moved by the else branch.
                if (bSaveCopy)
                    {
                    // Fills the progress panel with the source name and a full bar, then refreshes
                    // and shows it after a 900 ms pause.
                    lblUploadingView.Text = ConstantsBase.Create_a_new_folder_;
                    lblUploadFileBroswer.Text = nodeCopy[tlView.BranerexFieldDisplayIntl].ToString();
                    pbUploadingView.Value=pbUploadingView.Maximum;
                    System.Threading.Thread.Sleep(900);
                    pUploadOnTree.Refresh();
                    pbUploadingView.Refresh();
                    lblUploadingView.Refresh();
                    pUploadOnTree.BringToFront();
                    pUploadOnTree.Visible=true;
                    // The copy starts from the source row's values in the list table; the key,
                    // parent, creator, name and type are overwritten below.
                    newRow = CopyDataRow(view.BranerexTableList, rowCopy);
                    // The new key comes from BranerexGuid, lowercased and trimmed. It is kept in
                    // Intf.newID because every later command in this batch refers to the copy by
                    // it.
                    this.Intf.newID = BranerexGuid.ToLower().Trim();
                    newRow[view.BranerexFieldKey] = this.Intf.newID;
                    newRow[tlView.BranerexParentID] = parentid;
                    newRow[ConstantsBase.BranerexFieldCreator] = this.Intf.userid;
                    // The name is made unique against the destination parent rather than the
                    // source's parent.
                    newRow[tlView.BranerexFieldDisplay] = FindUniqueDisplayName(parentid, nodeCopy[tlView.BranerexFieldDisplayIntl].ToString());
                    // A source whose type field equals NEW_, whether compared as an object or as a
                    // string, gets ChildNode as the copy's type. Any other source gets ParentNode.
                    if (rowCopy[ConstantsBase.BranerexFieldType].Equals(ConstantsBase.NEW_) || (rowCopy[ConstantsBase.BranerexFieldType].ToString()==ConstantsBase.NEW_))
                        newRow[ConstantsBase.BranerexFieldType] = NodeType.ChildNode;
                    else
                        newRow[ConstantsBase.BranerexFieldType] = NodeType.ParentNode;

                    // Clearing first keeps commands left from earlier operations out of this
                    // batch.
                    Base.branerexCommands.Clear();
                    Base.BranerexAddMultiCommand(branerexInsert(newRow, view.BranerexServerTableName, true, ConstantsBase.InsertRecord_On_The_Server));

                    // Emptied before the AddField calls so that the string handed to
                    // branerexInsertFields below holds only this copy's fields.
                    insert_fields = string.Empty;
                    AddField(ConstantsBase.BranerexFieldBranerexIdP, this.Intf.newID, ConstantsBase.StringType);
                    AddField(ConstantsBase.BranerexFieldKey, this.Intf.newID, ConstantsBase.StringType);
                    AddField(ConstantsBase.BranerexFieldState, ConstantsBase.NEW_, ConstantsBase.TextString);
                    AddField(ConstantsBase.BranerexFieldStatut, ConstantsBase.NEW_, ConstantsBase.TextString);
                    AddField(ConstantsBase.BranerexFieldCreation, DateTime.Now.ToString(), ConstantsBase.DateString);
                    AddField(ConstantsBase.BranerexFieldCreatedBy, this.Intf.userid, ConstantsBase.StringType);
                    AddField(ConstantsBase.BranerexFieldLanguage, newRow[tlView.BranerexFieldDisplay].ToString(), ConstantsBase.StringType);

                    Base.BranerexAddMultiCommand(branerexInsertFields(insert_fields, ConstantsBase.BranerexTableFileIntl, true));

                    // For source key k1 this yields SQL_WHERE("CREA_INTO",k1,"<Copy
                    // operation>",false). The paste line below yields the same form with the new
                    // id and the Paste operation.
                    string[] copyinto = { "SQL_WHERE(\"CREA_INTO\",", rowCopy[ConstantsBase.BranerexFieldKey].ToString(), ",\"", OperationFile.Copy, "\",false)" };
                    Base.BranerexAddMultiCommand(string.Concat(copyinto));

                    string[] pasteinto = { "SQL_WHERE(\"CREA_INTO\",", this.Intf.newID, ",\"", OperationFile.Paste, "\",false)" };
                    Base.BranerexAddMultiCommand(string.Concat(pasteinto));

                    // Links source and copy. For source k1 and new id n1 it yields
                    // SQL_WHERE("CREAD_COPY",k1,"n1",true).
                    string[] info = { "SQL_WHERE(\"CREAD_COPY\",", rowCopy[ConstantsBase.BranerexFieldKey].ToString(), ",\"", this.Intf.newID, "\",true)" };
                    Base.BranerexAddMultiCommand(string.Concat(info));

                    // Sends every queued command as one batch, then clears the shared list so
                    // nothing is sent twice.
                    branerexMultiCommand(ref Base.branerexCommands);
                    Base.branerexCommands.Clear();

                    StartCheckInsert(newRow, ConstantsBase.InsertRecord_On_The_Server);
                    pUploadOnTree.Visible=false;
                    bSaveCopy = true;
                    }
                else
                    {
                    // Cut-paste does not create a row. It changes the source record's parent on
                    // the server to the destination's parent id.
                    Base.KeyClause = Base.GetParameters(rowCopy[tlView.BranerexFieldKey].ToString(), ConstantsBase.StringType);
                    Base.value = Base.GetParameters(parentid, ConstantsBase.StringType);

                    Base.branerexCommands.Clear();
                    // With table T and key field K this becomes SQL_WHERE(T,"K.UPDATE, <key
                    // parameter>,<parent parameter>").
                    string[] update = { "SQL_WHERE(", view.BranerexServerTableName, ",\"", view.BranerexFieldKey, ".UPDATE, ", Base.KeyClause, ",", Base.value, "\")" };
                    Base.branerexCommands.Add(string.Concat(update));
                    string[] cutpaste = { "SQL_WHERE(\"CREA_INTO\",", rowCopy[ConstantsBase.BranerexFieldKey].ToString(), ",\"", OperationFile.CutPaste, "\",false)" };
                    Base.branerexCommands.Add(string.Concat(cutpaste));

                    branerexMultiCommand(ref Base.branerexCommands);

                    // Detaches the node from wherever it sits: its parent's children, or the root
                    // list for a top-level node.
                    if (nodeCopy.Parent != null)
                        nodeCopy.Parent.Nodes.Remove(nodeCopy);
                    else
                        tlView.Nodes.Remove(nodeCopy);
                    // Restores the icon saved at Cut time before the node is reinserted.
                    nodeCopy.ImageId = savedImageId;
                    //move node to new position in the tree
                    if (clickedNode != null && (clickedNode.Expanded || clickedNode.Nodes.Count == 0) && clickedNode.ImageId == NodeType.ParentNode)
                        {
                        // The reinsertion follows the same three cases that chose parentid above,
                        // so the tree matches the parent id sent to the server.
                        clickedNode.Nodes.Add(nodeCopy);
                        }
                    else if (clickedNode != null && clickedNode.Parent != null)
                        {
                        clickedNode.Parent.Nodes.Add(nodeCopy);
                        }
                    else
                        {
                        tlView.Nodes.Add(nodeCopy);
                        }

                    SelectNode(nodeCopy);

                    //Save to dataset
                    if (!string.IsNullOrEmpty(rowCopy[tlView.BranerexFieldKey].ToString()))
                        {
                        // Keeps the local table in step with the server by giving each row with
                        // the moved key the new parent id.
                        foreach (DataRow dr in view.BranerexTableList.Rows)
                            if (Utils.StringEquals(dr[view.BranerexFieldKey], rowCopy[tlView.BranerexFieldKey].ToString()))
                                dr[tlView.BranerexParentID] = parentid;
                        }
                    }
                // Ending the pending operation makes a second paste return at the null check.
                nodeCopy = null;
                rowCopy = null;
                #endregion
                }
            // Pastes at the top level of the tree; no selection is needed.
            if (e.ClickedItem.Equals(this.menuPasteRoot))
                {
                #region Copy
                if (nodeCopy == null || rowCopy == null)
                    return;
                // Only folders may be pasted at the root, so a stored ChildNode row is ignored.
                if (Utils.StringEquals(rowCopy[tlView.TypeFieldName], NodeType.ChildNode))
                    return;
                // An empty parent id places the record at the root, both on the server and in the
                // local table.
                parentid = string.Empty;
                if (bSaveCopy)
                    {
                    lblUploadingView.Text = ConstantsBase.Create_a_new_folder_;
                    lblUploadFileBroswer.Text = nodeCopy[tlView.BranerexFieldDisplayIntl].ToString();
                    pbUploadingView.Value=pbUploadingView.Maximum;
                    System.Threading.Thread.Sleep(900);
                    pUploadOnTree.Refresh();
                    pbUploadingView.Refresh();
                    lblUploadingView.Refresh();
                    pUploadOnTree.BringToFront();
                    pUploadOnTree.Visible=true;
                    newRow = CopyDataRow(view.BranerexTableList, rowCopy);
                    this.Intf.newID = BranerexGuid.ToLower().Trim();
                    newRow[view.BranerexFieldKey] = this.Intf.newID;
                    newRow[tlView.BranerexParentID] = parentid;
                    newRow[ConstantsBase.BranerexFieldCreator] = this.Intf.userid;
                    newRow[tlView.BranerexFieldDisplay] = FindUniqueDisplayName(parentid, nodeCopy[tlView.BranerexFieldDisplayIntl].ToString());
                    if (rowCopy[ConstantsBase.BranerexFieldType].Equals(ConstantsBase.NEW_) || (rowCopy[ConstantsBase.BranerexFieldType].ToString()==ConstantsBase.NEW_))
                        newRow[ConstantsBase.BranerexFieldType] = NodeType.ChildNode;
                    else
                        newRow[ConstantsBase.BranerexFieldType] = NodeType.ParentNode;

                    Base.branerexCommands.Clear();
                    Base.BranerexAddMultiCommand(branerexInsert(newRow, view.BranerexServerTableName, true, ConstantsBase.InsertRecord_On_The_Server));

                    insert_fields = string.Empty;
                    AddField(ConstantsBase.BranerexFieldBranerexIdP, this.Intf.newID, ConstantsBase.StringType);
                    AddField(ConstantsBase.BranerexFieldKey, this.Intf.newID, ConstantsBase.StringType);
                    AddField(ConstantsBase.BranerexFieldState, ConstantsBase.NEW_, ConstantsBase.TextString);
                    AddField(ConstantsBase.BranerexFieldStatut, ConstantsBase.NEW_, ConstantsBase.TextString);
                    AddField(ConstantsBase.BranerexFieldCreation, DateTime.Now.ToString(), ConstantsBase.DateString);
                    AddField(ConstantsBase.BranerexFieldCreatedBy, this.Intf.userid, ConstantsBase.StringType);
                    AddField(ConstantsBase.BranerexFieldLanguage, newRow[tlView.BranerexFieldDisplay].ToString(), ConstantsBase.StringType);

                    Base.BranerexAddMultiCommand(branerexInsertFields(insert_fields, ConstantsBase.BranerexTableFileIntl, true));

                    string[] copyinto = { "SQL_WHERE(\"CREA_INTO\",", rowCopy[ConstantsBase.BranerexFieldKey].ToString(), ",\"", OperationFile.Copy, "\",false)" };
                    Base.BranerexAddMultiCommand(string.Concat(copyinto));

                    string[] pasteinto = { "SQL_WHERE(\"CREA_INTO\",", this.Intf.newID, ",\"", OperationFile.Paste, "\",false)" };
                    Base.BranerexAddMultiCommand(string.Concat(pasteinto));

                    string[] copy = { "SQL_WHERE(\"CREAD_COPY\",", rowCopy[ConstantsBase.BranerexFieldKey].ToString(), ",\"", this.Intf.newID, "\",true)" };
                    Base.BranerexAddMultiCommand(string.Concat(copy));

                    branerexMultiCommand(ref Base.branerexCommands);
                    Base.branerexCommands.Clear();

                    StartCheckInsert(newRow, ConstantsBase.InsertRecord_On_The_Server);
                    pUploadOnTree.Visible=false;
                    bSaveCopy = true;
                    }
                else
                    {
                    // Same server move as the folder paste, but with the empty root parent id.
                    Base.KeyClause = Base.GetParameters(rowCopy[tlView.BranerexFieldKey].ToString(), ConstantsBase.StringType);
                    Base.value = Base.GetParameters(parentid, ConstantsBase.StringType);

                    Base.branerexCommands.Clear();
                    string[] update = { "SQL_WHERE(", view.BranerexServerTableName, ",\"", view.BranerexFieldKey, ".UPDATE, ", Base.KeyClause, ",", Base.value, "\")" };
                    Base.branerexCommands.Add(string.Concat(update));
                    string[] cutpaste = { "SQL_WHERE(\"CREA_INTO\",", rowCopy[ConstantsBase.BranerexFieldKey].ToString(), ",\"", OperationFile.CutPaste, "\",false)" };
                    Base.branerexCommands.Add(string.Concat(cutpaste));

                    branerexMultiCommand(ref Base.branerexCommands);

                    // Remove detaches the node from any parent before it is added to the root
                    // list.
                    nodeCopy.Remove();
                    tlView.Nodes.Add(nodeCopy);
                    SelectNode(nodeCopy);

                    //Save to dataset
                    if (!string.IsNullOrEmpty(rowCopy[tlView.BranerexFieldKey].ToString()))
                        {
                        // Each local row with the moved key gets the empty root parent id.
                        foreach (DataRow dr in view.BranerexTableList.Rows)
                            if (Utils.StringEquals(dr[view.BranerexFieldKey], rowCopy[tlView.BranerexFieldKey].ToString()))
                                dr[tlView.BranerexParentID] = parentid;
                        }
                    }
                nodeCopy = null;
                rowCopy = null;
                #endregion
                }
            // Rename, delete, copy and cut act on the first selected node, so they only run when
            // there is a selection.
            if (tlView.NodesSelection != null && tlView.NodesSelection.Count>0)
                {
                if (e.ClickedItem.Equals(this.menuRename))
                    btnModify_Click(e.ClickedItem,null);
                if (e.ClickedItem.Equals(this.menuDelete))
                    btnDelete_Click(e.ClickedItem,null);
                if (e.ClickedItem.Equals(this.menuCopy))
                    {
                    // Gives back the previously marked node its own icon, so at most one node
                    // shows the copy mark.
                    if (nodeCopy != null)
                        nodeCopy.ImageId = savedImageId;
                    nodeCopy = null;
                    nodeCopy = tlView.NodesSelection[0];
                    // Fetches the node's data row by its key through the table's filter. The first
                    // matching row is taken, so a row with that key must exist.
                    rowCopy = view.BranerexTableList.Select(string.Format(ConstantsBase.KeyFilterDataValue, view.BranerexFieldKey, nodeCopy[tlView.BranerexFieldKey].ToString()))[0];

                    // The original icon is kept so that a later paste, copy or cut can put it
                    // back.
                    savedImageId = nodeCopy.ImageId;
                    // Folders and items get different copy-mark icons while they wait to be
                    // pasted.
                    if (nodeCopy.ImageId == NodeType.ParentNode)
                        nodeCopy.ImageId = ConstantsBase.ImageIdColookCopy;
                    else
                        nodeCopy.ImageId = ConstantsBase.ImageIdUnfolderCopy;

                    bSaveCopy = true;
                    tlView.Refresh();
                    }
                // Cut records the same node, row and saved icon as Copy but leaves the icon
                // unchanged.
                if (e.ClickedItem.Equals(this.menuCut))
                    {
                    if (nodeCopy != null)
                        nodeCopy.ImageId = savedImageId;
                    nodeCopy = null;
                    nodeCopy = tlView.NodesSelection[0];
                    rowCopy = view.BranerexTableList.Select(string.Format(ConstantsBase.KeyFilterDataValue, view.BranerexFieldKey, nodeCopy[tlView.BranerexFieldKey].ToString()))[0];

                    savedImageId = nodeCopy.ImageId;
                    // False makes the next paste move the record instead of duplicating it.
                    bSaveCopy = false;
                    }
                }
            }
		}
}
