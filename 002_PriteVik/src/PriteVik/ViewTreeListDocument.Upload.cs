/*
 * Adds document rows to the tree list and uploads files into it. UploadDocuments stores the
 * pending path, key, parent and type in fields. For a file it calls BranerexUpload, which shows
 * the progress panel, disables the tree and starts RunUploadThread. That thread copies the file to
 * data\files\<key>.upl and passes it to Intf.SendFile. For a directory it goes straight to
 * BranerexAfterUpload. BranerexAfterUpload re-enables the UI and, unless Intf.abortUpload or its
 * own abort flag is set, builds a list row plus server insert commands from the pending fields.
 */
#pragma warning disable 0219
#pragma warning disable 1570
#pragma warning disable 1573
#pragma warning disable 1591
#pragma warning disable 1587
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using PriteVik;
using CommonTools;
namespace PriteVik {
public partial class ViewTreeListDocument : View {
/// <summary>
/// Does nothing to the rows while Base.bCancelEntity is set. It also returns early, skipping the
/// filter clearing and expansion below, when the row's display value is empty. An ID with no node
/// adds a new row and node; an existing ID updates its row and node cells in place.
/// </summary>
public virtual void RefreshViewTreeListDocument(DataRow rowDoc, ViewTreeListDocument view)
{
DataRow dataRow= null;
tlView.Focus();
string strID = string.Empty;
Node nodePar = null;
if (!Base.bCancelEntity)
{
tlView.Focus();
strID = rowDoc[tlView.BranerexFieldID].ToString();
string strDisplay = rowDoc[tlView.BranerexFieldDisplay].ToString();
if (string.IsNullOrEmpty(strDisplay))
return;
nodePar = FindNode(strID);
if (nodePar == null)
{
// The copied row goes in at index 0 and is marked with full access when the list has a psgpk
// column.
dataRow = CopyDataRow(this.view.BranerexTableList, rowDoc);
if (this.view.BranerexTableList.Columns.Contains("psgpk"))
dataRow["psgpk"] = Access.FullAccess;
this.view.BranerexTableList.Rows.InsertAt(dataRow, 0);
SetCurrentPK(this.view.BranerexTableList.TableName, strID.ToLower());
SetCurrentPK(this.view.BranerexServerTableName, strID.ToLower());
// An empty parent ID puts the node at the tree root; otherwise it is added under the node found
// for that parent ID.
if (string.IsNullOrEmpty(Convert.ToString(rowDoc[this.view.BranerexParentID])))
{
tlView.Nodes.Add(GenerateNodeTreeList(tlView, dataRow, Convert.ToInt32(rowDoc[this.view.BranerexTypeFieldName])));
}
else
{
Node nodeRoot = FindNode(Convert.ToString(rowDoc[this.view.BranerexParentID]));
nodeRoot.Nodes.Add(GenerateNodeTreeList(tlView, dataRow, Convert.ToInt32(rowDoc[this.view.BranerexTypeFieldName])));
}
// Looked up again so nodePar points at the freshly generated node for the selection below.
nodePar = FindNode(strID);
}
else
{
foreach (DataRow xrow in this.view.BranerexTableList.Rows)
{
if (Utils.StringEquals(xrow[this.view.BranerexFieldKey], rowDoc[this.view.BranerexFieldKey]))
{
foreach (DataColumn col in this.view.BranerexTableList.Columns)
{
if (!rowDoc.Table.Columns.Contains(col.ColumnName))
continue;
if (Utils.StringEquals(col.ColumnName, BranerexFieldKey))
continue;
// A DateTime equal to Utils.NullDateTime is stored as DBNull rather than the sentinel value.
if (Utils.StringEquals(col.DataType.Name, "DateTime"))
{
if (rowDoc[col.ColumnName] != null && rowDoc[col.ColumnName] != DBNull.Value && Convert.ToDateTime(rowDoc[col.ColumnName]) == Utils.NullDateTime)
{
xrow[col] = DBNull.Value;
continue;
}
}
if (rowDoc[col.ColumnName] != null && rowDoc[col.ColumnName] != DBNull.Value)
xrow[col.ColumnName] = rowDoc[col.ColumnName];
else
xrow[col.ColumnName] = DBNull.Value;
// Mirrors the new value into each tree column bound to this field, addressing the node cell by its
// trimmed caption.
foreach (CommonTools.TreeListColumn treeListCol in tlView.Columns)
{
if (Utils.StringEquals(treeListCol.BranerexFieldName, col.ColumnName))
nodePar[treeListCol.Caption.Trim()] = xrow[col.ColumnName];
}
}
Base.bPopulateView = false;
// Only the first row with a matching key is updated.
break;
}
}
}
OnTreeMouseClick(null, null);
// move or select node in the tree :
SelectNode(nodePar, strDisplay);
}
// clear destination grid search data
ClearGridFiltre(gridFilters, ref strFilters);
// The first root is always expanded, and it is also focused when it has no children.
if (tlView.Nodes.Count > 0 && tlView.Nodes[0].Nodes.Count == 0)
{
tlView.FocusedNode = tlView.Nodes[0];
tlView.Nodes[0].ExpandAll();
}
if (tlView.Nodes.Count > 0 && tlView.Nodes[0].Nodes.Count > 0)
tlView.Nodes[0].ExpandAll();
tlView.Refresh();
tlView.Focus();
tlView.Select();
}
/// <summary>
/// Clears focus and selection before focusing, but adds nothing to NodesSelection and does not
/// check for null.
/// </summary>
public void SelectNode (Node node)
{
tlView.FocusedNode = null;
tlView.NodesSelection.Clear();
tlView.FocusedNode = node;
node.MakeVisible();
tlView.EnsureVisible(node);
}
/// <summary>
/// Writes the display text into the node before making it the single selected, focused and visible
/// node.
/// </summary>
public void SelectNode(Node node, string _name)
{
if (node == null)
return;
tlView.FocusedNode = null;
node[tlView.BranerexFieldDisplayIntl] = _name;
tlView.NodesSelection.Clear();
tlView.FocusedNode = node;
tlView.NodesSelection.Add(node);
node.MakeVisible();
tlView.EnsureVisible(node);
}
void OnTreeKeyUp(object sender, KeyEventArgs e)
{
if (e.KeyCode == Keys.Delete)
if (tlView.NodesSelection != null && tlView.NodesSelection.Count > 0)
btnDelete_Click(null, null);
}
/// <summary>
/// Sleeps one second on the UI thread after the label change. Setting Intf.abortUpload makes
/// BranerexAfterUpload return before building any insert commands.
/// </summary>
private void CancelUploadClick(object sender, EventArgs e)
{
if (!Utils.ConfirmCancel())
return;
lblUploadingView.Text = "Cancelando envio";
System.Threading.Thread.Sleep(1000);
pUploadOnTree.Refresh();
pbUploadingView.Refresh();
lblUploadingView.Refresh();
Intf.abortUpload = true;
pUploadOnTree.Visible = false;
Base.branerexIntf.StopUpload();
}
private void SendCommand(string cmd)
{
Intf.send_command("comunica.exe -cancel " + cmd);
}
public virtual void BranerexAfterDownload(bool abort)
{
System.Threading.Thread.Sleep(250);
}
/// <summary>
/// Stores the control and panel so BranerexAfterUpload can re-enable and hide them when the upload
/// ends.
/// </summary>
public void BranerexUpload(string path, string nameDestFile, Control control, branerexPanel panelUpload)
{
uploadControl = control;
uploadPanel = panelUpload;
panelUpload.Location = GetPositionInForm2(control);
panelUpload.BringToFront();
panelUpload.Visible = true;
control.Enabled = false;
Intf.abortUpload = false;
BranerexUpload(path, nameDestFile);
}
public void BranerexUpload(string path, string nameDestFile)
{
Base.coCommand = this;
Base.bUploading = true;
lblUploadingView.Text = "Enviando: ";
// The Refresh calls repaint the label and progress controls before the worker thread starts.
System.Threading.Thread.Sleep(10);
pUploadOnTree.Refresh();
pbUploadingView.Refresh();
lblUploadingView.Refresh();
Intf.ResetPutFile();
ParameterizedThreadStart pThreadUpload = new ParameterizedThreadStart(RunUploadThread);
Intf.threadUpload = new System.Threading.Thread(pThreadUpload);
// Array order must match RunUploadThread: destination key first, source path second.
Intf.threadUpload.Start(new string[] { nameDestFile, path });
}
private void RunUploadThread(object oparams)
{
try
{
string[] par = (string[])oparams;
string nameDestFile = par[0];
string path = par[1];
Base.coUpload = this;
Directory.CreateDirectory(PriteVik.Intf.ApplicationStartupPath + @"\data\files");
File.Copy(path, PriteVik.Intf.ApplicationStartupPath + @"\data\files\" + nameDestFile + ".upl", true);
// Spins with no delay until ValidFile accepts the copied .upl file.
while (!ValidFile(PriteVik.Intf.ApplicationStartupPath + @"\data\files\" + nameDestFile + ".upl")) { }
// Runs on the worker thread, so label changes go through BeginInvoke.
BeginInvoke(new MethodInvoker(() => lblUploadingView.Text = "Enviando archivo"));
Intf.PutFileDocCode = nameDestFile;
Intf.PutFilePath = path;
Intf.SendFile(@"data\files\" + nameDestFile + ".upl"); // only file name
} catch (Exception ex) when (!(ex is ThreadAbortException)) {
BeginInvoke(new MethodInvoker(() => { MessageBox.Show(ex.Message, Base.GetIntl(ConstantsBase.Attention_)); BranerexAfterUpload(true, null); }));
}
}
public override void BranerexAfterUpload(bool abort, List<string> cmds)
{
// The directory path passes null, so an empty command list is created here.
if (cmds == null) cmds = new List<string>();
System.Threading.Thread.Sleep(750);
Cursor.Current = Cursors.Default;
Base.bUploading = false;
if (uploadControl != null) uploadControl.Enabled = true;
if (uploadPanel != null) uploadPanel.Visible = false;
if (abort || Intf.abortUpload)
return;
FileInfo info = new FileInfo(pendingPath);
DataRow newRow = view.BranerexTableList.NewRow();
Intf.newID = pendingKey;
newRow[view.BranerexFieldKey] = pendingKey;
newRow[this.BranerexFieldFullName] = pendingPath;
if (info.Exists)
{
// Size in megabytes rounded to two decimals: 1,572,864 bytes gives 1536 KB, then 1.50.
newRow["size"] = decimal.Round(decimal.Divide(decimal.Divide(info.Length, 1024), 1024), 2);
}
// Both display fields receive a name derived from the file name, made unique under the pending
// parent.
newRow[tlView.BranerexFieldDisplay] = newRow[this.BranerexFieldDisplayIntl] = FindUniqueDisplayName(pendingParentID, Utils.GetFile(pendingPath));
newRow[tlView.BranerexParentID] = pendingParentID;
newRow["FECACT"] = DateTime.Now;
newRow["SYNCH"] = 0;
newRow["USUACT"] = Intf.userid;
// The type column is only written when the view is not a single-entity view.
if (!singleEntity)
newRow[tlView.TypeFieldName] = pendingIsDirectory;
newRow["CHUNKINS"] = string.Empty;
cmds.Add(view.branerexInsert(newRow, view.BranerexServerTableName, false, 0));
// AddField accumulates into insert_fields, so it is reset before building the attachment insert.
insert_fields = "";
AddField("FIELID", pendingKey, Intf.StringField);
AddField("FIELKEY", pendingKey, Intf.StringField);
AddField("FIELNAME", pendingPath, Intf.CharField);
AddField("FIELFILE", pendingPath, Intf.CharField);
// Upload date as yyyyMMdd, for example 20240315.
AddField("FIELUPLO", DateTime.Now.ToString("yyyyMMdd"), Intf.CharField);
AddField("FIELUSER", Intf.userid, Intf.StringField);
AddField("FIELDESC", newRow[tlView.BranerexFieldDisplay].ToString(), Intf.StringField);
cmds.Add(branerexInsertFields(insert_fields, "ADMI_ADJUNTOS", false));
// The third command calls CREATE_CHUNK with the key, the Add operation and the converted path.
cmds.Add("declare aux integer; call CREATE_CHUNK('" + pendingKey + "','" + OperationFile.Add + "','" + Utils.StrConv(pendingPath) + "',aux);");
base.BranerexAfterUploadCommands(cmds);
StartCheckInsertThread(newRow, 0);
}
/// <summary>
/// A nonzero isDirectory skips the file transfer and creates the row at once.
/// </summary>
public void UploadDocuments(string path, string _id, string _parinteID, short isDirectory)
{
BaseActivate();
pendingPath = path;
pendingKey = _id;
pendingParentID = _parinteID;
pendingIsDirectory = isDirectory;
lblUploadFileBroswer.Text = Utils.GetFile(path);
lblUploadingProcentView.Text = string.Empty;
pbUploadingView.Value = 0;
if (!Convert.ToBoolean(isDirectory))
BranerexUpload(path, _id, tlView, pUploadOnTree);
else
BranerexAfterUpload(false, null);
}
/// <summary>
/// Blocks the menu, filter panel and tree, and sets Intf.bBlock, exactly while the upload panel is
/// visible.
/// </summary>
private void UpdateControlsEnabled(object sender, EventArgs e)
{
if (pUploadOnTree.Visible == false)
{
PriteVik.Intf.bBlock = false;
tsMenu.Enabled = scFilter.Panel1.Enabled = tlView.Enabled = true;
}
else
{
PriteVik.Intf.bBlock = true;
tsMenu.Enabled = scFilter.Panel1.Enabled = tlView.Enabled = false;
}
}
private void CollapseAllClick(object sender, EventArgs e)
{
tlView.CollapseAllNodes();
}
private void ExpandAllClick(object sender, EventArgs e)
{
tlView.ExpandAllNodes();
}
/// <summary>
/// Clean up any resources being used.
/// </summary>
/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
protected override void Dispose( bool disposing )
{
// Managed components are released only on an explicit dispose, not from a finalizer.
if( disposing ) {
if (components != null) {
components.Dispose();
}
}
base.Dispose( disposing );
}
}
}
