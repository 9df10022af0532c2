/*
 * Uploads files and folders that are dropped or pasted onto the tree list, and copies a document
 * row into the current flow row. The drop and paste handlers both require a selected row whose
 * access is not Access.Read, and both pick a parent ID. They then fill four parallel lists (path,
 * parent ID, ID, directory flag) through CollectUploadFiles and start UploadDocuments on entry 0.
 * These lists and currentUpload are shared with UploadDocuments, so they are cleared before
 * collecting and currentUpload is reset afterwards.
 */
namespace PriteVik
{
   using System;
	using System.Data;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;
	using CommonTools;

	public partial class ViewTreeListDocument : View
	{
		private void OnTreeDragEnter(object sender, DragEventArgs e)
		{
			// Only file-list payloads get the Copy effect, so dropping text or other data is
			// refused.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void OnTreeDragDrop(object sender, DragEventArgs e)
		{
			Base.bPopulateView = false;
			Base.bCancelEntity = false;
			string sIDParente = string.Empty;

			// Without a selected node the user is prompted and nothing is collected.
			bool bOk = !(tlView.NodesSelection == null || tlView.NodesSelection.Count == 0 || tlView.NodesSelection[0] == null);
			if (!bOk)
			{
				MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else
			{
				try
				{
					String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
					bOk = !(files == null || files.Length == 0);
					if (!bOk)
						return;

					// The selected row is looked up by building a filter expression from the key
					// field and key value; if no row matches, the method returns without a
					// message.
					DataRow[] rowsSelection = BranerexTableList.Select(string.Format("{0}='{1}'", tlView.BranerexFieldKey, tlView.BranerexValueKey));
					bOk = !(rowsSelection == null || rowsSelection.Length == 0);
					if (!bOk)
						return;

					// A row whose access equals Access.Read is refused with the same
					// select-a-folder message.
					bool bOk1 = !Utils.StringEquals(rowsSelection[0][Command._Access], Access.Read);
					if (!bOk1)
					{
						DialogResult dReturn = MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

					// In single-entity views, or when the row is a child node, files go beside it
					// under its parent ID; otherwise the row itself becomes their parent.
					if (view.singleEntity || (Convert.ToInt32(rowsSelection[0][tlView.TypeFieldName]) == NodeType.ChildNode))
						sIDParente = rowsSelection[0][tlView.BranerexParentID].ToString();
					else
						sIDParente = rowsSelection[0][tlView.BranerexFieldKey].ToString();

					// CollectUploadFiles only appends, so entries left from an earlier upload
					// would be sent again without this clearing.
					listFiles.Clear();
					listParinteID.Clear();
					listID.Clear();
					listIsDirectory.Clear();

					CollectUploadFiles(sIDParente, files);
					// Collection leaves currentUpload at the last added index, so it is set back
					// to 0 to start with the first path.
					currentUpload = 0;
					Base.coUpload = this;

					Cursor.Current = Cursors.WaitCursor;
					pUploadOnTree.BringToFront();
					pUploadOnTree.Visible = true;

					Intf.abortUpload = false;
					// Only entry 0 is started here; dropping folder A that holds x.txt yields the
					// paths [A, A\x.txt], and A is sent first.
					if (listFiles != null && currentUpload < listFiles.Count)
						UploadDocuments(listFiles[currentUpload], listID[currentUpload], listParinteID[currentUpload], listIsDirectory[currentUpload]);
				}
				catch (Exception ex)
				{
					// Any failure, such as a payload that is not a string array, is only written
					// to trace output.
					Trace.WriteLine("tlView_DragDrop" + ex.Message);
				}
			}
		}

		private void InitializeStatusCallback(object sender, EventArgs e)
		{
			// HandleStatus has an empty body, so status results passed through this callback are
			// discarded.
			statusCallback = new StatusCallback(HandleStatus);
		}

		private void HandleStatus(string result)
		{
		}

		/// <summary>
		/// Prefixes Environment.NewLine to display once for each non-deleted row of
		/// view.BranerexTableList that has the same parent and display text, so the result differs
		/// visibly only by leading line breaks.
		/// </summary>
		private string FindUniqueDisplayName(string parentID, string display)
		{
			bool bContinue = false;

			foreach (DataRow row in view.BranerexTableList.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
					continue;
				if (Utils.StringEquals(parentID, row[tlView.BranerexParentID]) && Utils.StringEquals(display, row[tlView.BranerexFieldDisplay]))
				{
					display = Environment.NewLine + display;
					bContinue = true;
				}
			}
			// A full rescan is needed because a newly prefixed name can match a row that the
			// earlier pass had already gone by; the loop ends after a pass with no match.
			while (bContinue)
			{
				bContinue = false;
				foreach (DataRow row in view.BranerexTableList.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
						continue;
					if (Utils.StringEquals(parentID, row[tlView.BranerexParentID]) && Utils.StringEquals(display, row[tlView.BranerexFieldDisplay]))
					{
						display = Environment.NewLine + display;
						bContinue = true;
					}
				}
			}

			return display;
		}

		private void OnPasteFromClipboard(object sender, EventArgs e)
		{
			string sIDParente = string.Empty;
			Base.bCancelEntity = false;
			bool bOk = !(tlView.NodesSelection == null || tlView.NodesSelection.Count == 0 || tlView.NodesSelection[0] == null);
			if (!bOk)
			{
				MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else
			{
				DataRow[] rowsSelection = BranerexTableList.Select(string.Format("{0}='{1}'", tlView.BranerexFieldKey, tlView.BranerexValueKey));
				bOk = !(rowsSelection == null || rowsSelection.Length == 0);
				if (!bOk)
					return;

				bool bOk1 = !Utils.StringEquals(rowsSelection[0][Command._Access], Access.Read);
				if (!bOk1)
				{
					MessageBox.Show(Base.GetIntl(ConstantsBase.Select_a_folder_in_the_list), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}

				CommonTools.Node nSelected = tlView.NodesSelection[0];

				// An expanded or childless node whose image is ParentNode receives the files.
				// Otherwise they go under the node's parent, and a top-level non-folder node gives
				// an empty parent ID.
				if (nSelected != null && (nSelected.Expanded || nSelected.Nodes.Count == 0) && (nSelected.ImageId == NodeType.ParentNode))
				{
					// ParenteNode
					sIDParente = nSelected[tlView.BranerexFieldKey].ToString();
				}
				else if (nSelected != null && nSelected.Parent != null)
				{
					sIDParente = nSelected.Parent[tlView.BranerexFieldKey].ToString();
				}
				else
				{
					sIDParente = string.Empty;
				}

				try
				{
					// objeto deve ser guardado na clipboard com copiar.
					string[] files = (String[])Clipboard.GetData(DataFormats.FileDrop);
					bOk = !(files == null || files.Length == 0);
					if (!bOk)
						return;

					listFiles.Clear();
					listParinteID.Clear();
					listID.Clear();
					listIsDirectory.Clear();

					CollectUploadFiles(sIDParente, files);
					currentUpload = 0;
					Base.coUpload = this;

					Cursor.Current = Cursors.WaitCursor;
					pUploadOnTree.BringToFront();
					pUploadOnTree.Visible = true;

					Intf.abortUpload = false;
					if (listFiles != null && currentUpload < listFiles.Count)
						UploadDocuments(listFiles[currentUpload], listID[currentUpload], listParinteID[currentUpload], listIsDirectory[currentUpload]);
				}
				catch (Exception ex)
				{
					Trace.WriteLine("tlView_DragDrop" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Adiciona os arquivos corrente dentro do diretorio.
		/// </summary>
		private void CollectUploadFiles(string sIDParente, string[] files)
		{
			// Each path is stored with the given parent ID and the lowercased BranerexGuid value
			// as its ID. A directory is flagged 1 and its contents are recursed with the
			// directory's ID as their parent, so children follow their folder in depth-first
			// order.
			foreach (string d in files)
			{
				listFiles.Add(d);
				listParinteID.Add(sIDParente);
				listID.Add(BranerexGuid.ToLower());
				listIsDirectory.Add(0);
				// The index of the entry just added must be captured here, because the recursion
				// below appends further entries.
				currentUpload = listFiles.Count - 1;
				if (Directory.Exists(d))
				{
					// Directory.
					listIsDirectory[currentUpload] = 1;
					DirectoryInfo fileInfoDir_ = new DirectoryInfo(d);
					CollectUploadFiles(listID[currentUpload], ConvertDirectoryToArrayString(fileInfoDir_));
				}
			}
		}

		/// <summary>
		/// Copies the values of the document row into the current flow row.
		/// </summary>
		public virtual void RefreshViewTreeListDocumentFlow(DataRow rowDoc, ViewTreeListDocument view)
		{
			// Without a current flow row there is nothing to fill.
			if (dtRowFlow == null)
				return;
			Cursor.Current = Cursors.WaitCursor;

			// When the entity edit was cancelled, no values are copied; only the grid row is
			// reselected.
			if (!Base.bCancelEntity)
			{
				// Save current changes.
				foreach (DataColumn dcol in dtRowFlow.Table.Columns)
				{
					// Columns missing from the document row are skipped, and null or DBNull values
					// clear the target.
					if (!rowDoc.Table.Columns.Contains(dcol.ColumnName))
					{
						continue;
					}
					if (rowDoc[dcol.ColumnName] == null || rowDoc[dcol.ColumnName] == DBNull.Value)
					{
						dtRowFlow[dcol.ColumnName] = DBNull.Value;
						continue;
					}

					// A non-null key is not copied, so the flow row keeps its identity. Text equal
					// to Constants.NOT or YES, ignoring case, becomes 0 or 1. DateTime columns get
					// DBNull for Utils.NullDateTime and otherwise the date only, so a value at
					// 14:30 is stored at midnight of the same day.
					if (Utils.StringEquals(dcol.ColumnName, BranerexFieldKey))
						continue;
					else if (rowDoc[dcol.ColumnName].ToString().ToLower() == Constants.NOT)
					{
						dtRowFlow[dcol.ColumnName] = 0;
						continue;
					}
					else if (rowDoc[dcol.ColumnName].ToString().ToLower() == Constants.YES)
					{
						dtRowFlow[dcol.ColumnName] = 1;
						continue;
					}
					else if (dcol.DataType.Name.ToLower() == Constants.DateTimeName && Convert.ToDateTime(rowDoc[dcol.ColumnName]) == Utils.NullDateTime)
					{
						dtRowFlow[dcol.ColumnName] = DBNull.Value;
						continue;
					}
					else if (dcol.DataType.Name.ToLower() == Constants.DateTimeName)
					{
						dtRowFlow[dcol.ColumnName] = Convert.ToDateTime(rowDoc[dcol.ColumnName]).Date;
						continue;
					}
					else
					{
						dtRowFlow[dcol.ColumnName] = rowDoc[dcol.ColumnName];
					}
				}
			}

			if (gridFlow.CurrentRow != null)
			{
				// The grid's current row is marked selected again after the update.
				var dgvr = gridFlow.Rows[gridFlow.CurrentRow.Index];
				dgvr.Selected = true;
			}

			Cursor.Current = Cursors.Default;
		}
	}
}
