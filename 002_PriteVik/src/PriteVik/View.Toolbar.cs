/*
 * Lays out the View's filter grid, keeps the user in the editor while edits are pending, sends
 * toolbar clicks to virtual hooks and exports the view's grid. Each export runs the same way:
 * ExportFile asks for a target path, ExportRows takes a snapshot of the grid as text, the format
 * method writes that snapshot, and Process.Start is handed the path. The file, folder and upload
 * hooks are empty virtual methods for derived classes to override. CheckPendingEdits and
 * OnEditorValidating share the EventsEnabled flag: the first sets it and the second reads it
 * straight after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PriteVik
{
    public partial class View : BaseFiles, IContext
    {
        /// <summary>
        /// Only the Top and Left docks are handled, and each acts only when
        /// view.BranerexFiltersType is Standard; any other dock or type leaves the filters
        /// untouched. Top shows one row per filter, while Left turns the filters into a single wide
        /// row placed beside the view.
        /// </summary>
        public void SetFilters(int _FiltersDock, int _FiltersType)
        {
            string filterValue, filterName;
            branerexPanel filterPanel;
            switch (_FiltersDock)
            {
                case (int)DockStyle.Top:
                    if (view.BranerexFiltersType == (int)View.Type.Standard)
                    {
                        scFilter.Orientation = Orientation.Horizontal;
                        foreach (KeyValuePair<string, object[]> parameter in cbFiltersParametersView)
                        {
                            // Value[0] of each parameter holds the value and Value[1] a marker
                            // that is checked below.
                            filterValue = parameter.Value[0].ToString();
                            foreach (DataRow row in view.dtFiltersLeft.Rows)
                            {
                                // The stored name loses every "@" and "_#" before it is compared
                                // with the lowercased key, so a row named "@Customer_#" becomes
                                // "Customer" and is compared with "customer".
                                filterName = row[Utils.FilterColumnName].ToString().Replace("@", "").Replace("_#", "").Trim();
                                if (Utils.StringEquals(filterName, parameter.Key.ToLower()))
                                {
                                    // For the "_#1" marker the cell gets the result of
                                    // FindFilterPart rather than the raw value, and the raw value
                                    // becomes view.entityID.
                                    if (Utils.StringEquals(parameter.Value[1].ToString(), "_#1"))
                                    {
                                        row[Utils.FilterColumnValue] = FindFilterPart(parameter.Key, filterValue);
                                        view.entityID = filterValue;
                                    }
                                    else
                                        row[Utils.FilterColumnValue] = filterValue;
                                }
                            }
                        }

                        gridFilters.DataSource = dtFiltersLeft;
                        // The value column is tinted only when there is at least one filter row.
                        if (dtFiltersLeft.Rows.Count > 0)
                            gridFilters.Columns[Utils.FilterColumnValue].DefaultCellStyle.BackColor = Color.FromArgb(229, 239, 254);
                    }
                    break;
                case (int)DockStyle.Left:
                    if (view.BranerexFiltersType == (int)View.Type.Standard)
                    {
                        scFilter.Orientation = Orientation.Vertical;
                        foreach (KeyValuePair<string, object[]> parameter in cbFiltersParametersView)
                        {
                            filterValue = parameter.Value[0].ToString();
                            foreach (DataRow row in view.dtFiltersLeft.Rows)
                            {
                                // A substring match is used here rather than the exact match of
                                // the Top branch, so a key "id" matches every filter whose name
                                // contains "id", such as "ParentID". The "_#1" marker is not
                                // handled in this branch.
                                if (row[Utils.FilterColumnName].ToString().ToLower().Contains(parameter.Key.ToLower()))
                                    row[Utils.FilterColumnValue] = filterValue;
                            }
                        }

                        // The filter list is pivoted into one column per filter name. With filters
                        // A and B, dtFiltersTop gets columns A and B. A repeated filter name would
                        // make Columns.Add throw DuplicateNameException.
                        dtFiltersTop = new DataTable(Utils.FilterTableName);
                        foreach (DataRow row in dtFiltersLeft.Rows)
                            dtFiltersTop.Columns.Add(new DataColumn(row[Utils.FilterColumnName].ToString()));

                        // All four rows share the schema of dtFiltersTop, but only rowFilterLeft
                        // is added to it. The other three stay detached and hold each filter's
                        // label, component and parameter value, keyed by the filter name.
                        rowFilterLeft = dtFiltersTop.NewRow();
                        currentFilterRow = dtFiltersTop.NewRow();
                        rowFolderCurrent = dtFiltersTop.NewRow();
                        rowFileCurrent = dtFiltersTop.NewRow();

                        foreach (DataRow row in dtFiltersLeft.Rows)
                        {
                            rowFilterLeft[row[Utils.FilterColumnName].ToString()] = row[Utils.FilterColumnValue];
                            currentFilterRow[row[Utils.FilterColumnName].ToString()] = row[Utils.FilterColumnLabel];
                            rowFolderCurrent[row[Utils.FilterColumnName].ToString()] = row[Utils.FilterColumnComponent];
                            rowFileCurrent[row[Utils.FilterColumnName].ToString()] = row[Utils.FilterParameterValue];
                        }

                        dtFiltersTop.Rows.Add(rowFilterLeft);

                        // The tool strip and filter grid are moved out of tpFilterGrid into a new
                        // panel docked at the top of scFilter.Panel1, and tcView is taken out of
                        // that panel. In WinForms, z-order decides the order in which docked
                        // controls are laid out, which is why BringToFront is called after the Add
                        // calls.
                        filterPanel = new branerexPanel();
                        filterPanel.Dock = DockStyle.Top;
                        tpFilterGrid.Controls.Remove(filterToolStrip);
                        tpFilterGrid.Controls.Remove(gridFilters);
                        scFilter.Panel1.Controls.Remove(tcView);
                        filterPanel.Controls.Add(filterToolStrip);
                        filterPanel.Controls.Add(gridFilters);
                        scFilter.Panel1.Controls.Add(filterPanel);
                        gridFilters.BringToFront();

                        scFilter.SplitterDistance = 200;

                        btnFilterApply.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        btnGridReset.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        filterToolStrip.Dock = DockStyle.Top;
                        filterToolStrip.GripStyle = ToolStripGripStyle.Hidden;
                        // With Flow layout the text-only buttons can wrap inside the 339-pixel
                        // strip instead of overflowing.
                        filterToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
                        filterToolStrip.Location = new Point(0, 0);
                        filterToolStrip.Size = new Size(339, 34);

                        gridFilters.DataSource = dtFiltersTop;
                    }
                    break;
            }
        }

        /// <summary>
        /// Cancelling validation keeps focus in the editor whenever CheckPendingEdits has left
        /// EventsEnabled false.
        /// </summary>
        private void OnEditorValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                e.Cancel = true;
        }

        /// <summary>
        /// An enabled panelEditor is taken to mean an edit is under way. When it is enabled,
        /// EventsEnabled stays false even after the user confirms the cancel, so that validation is
        /// still cancelled.
        /// </summary>
        private void CheckPendingEdits()
        {
            if (!view.panelEditor.Enabled)
            {
                EventsEnabled = true;
            }
            else
            {
                EventsEnabled = false;
                if (view.BranerexSaveType != SaveType.Entity)
                    if (Utils.ConfirmCancel())
                    {
                        CancelEntity();
                        // After CancelEntity, the editor is rebound to a fresh DataView of
                        // BranerexTableList with no filter or sort that shows only current rows.
                        view.bsEditor.DataSource = new DataView(view.BranerexTableList, string.Empty, "", DataViewRowState.CurrentRows);
                        chkModify.Checked = false;
                    }
            }
        }

        /// <summary>
        /// At run time this method collapses the editor half of scEditor unless the editor is shown
        /// in the view and the save type is not Entity; it never expands it.
        /// </summary>
        private void UpdateEditorPanel(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                if (!(view.BranerexEditorInView && view.BranerexSaveType != SaveType.Entity))
                {
                    scEditor.Panel2Collapsed = true;
                    return;
                }
            }
        }

        private void OnUploadClick(object sender, System.EventArgs e)
        {
            UploadFile();
        }
        public delegate List<string> AddViewRowDelegate();

        public delegate List<string> DeleteViewRowDelegate();

        public virtual void UploadFile()
        {
        }

        private void OnDownloadClick(object sender, System.EventArgs e)
        {
            DownloadFile();
        }

        public virtual void DownloadFile()
        {
        }

        private void OnDeleteClick(object sender, System.EventArgs e)
        {
            DeleteFile();
        }

        public virtual void DeleteFile()
        {
        }

        private void OnExportExcelClick(object sender, System.EventArgs e)
        {
            ExportExcel();
        }

        /// <summary>
        /// Converts a 1-based column number to bijective base 26. For 28, the offset is 27 % 26 =
        /// 1, giving "B" with remaining (28 - 1) / 26 = 1; then the offset is 0, giving "A", so the
        /// result is "AB". For 26, the result is "Z". Zero or a negative number returns an empty
        /// string.
        /// </summary>
        static internal string ColumnIndexToLetters(int columnNumber)
        {
            int remaining = columnNumber;
            string letters = string.Empty;
            while (remaining > 0)
            {
                int offset = (remaining - 1) % 26;
                letters = Convert.ToChar(65 + offset).ToString() + letters;
                remaining = (remaining - offset) / 26;
            }
            return letters;
        }

        /// <summary>
        /// The rows of the view in a workbook (xlsx: one sheet, each cell by its reference, A1, B1, ...).
        /// </summary>
        public virtual void ExportExcel()
        {
            // A cancelled dialog returns before any file is created or overwritten.
            string file = ExportFile("Excel (*.xlsx)|*.xlsx");
            if (file == null)
                return;
            List<string[]> rows = ExportRows();
            // Each cell is written as an inline string, so no shared-strings part is needed and
            // every value, numbers included, arrives in Excel as text. HtmlEncode escapes the
            // characters that would break the XML.
            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Count; r++)
            {
                sheet.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Append("<c r=\"" + ColumnIndexToLetters(c + 1) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + WebUtility.HtmlEncode(rows[r][c]) + "</t></is></c>");
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            string relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // File.Create overwrites an existing file. The package holds the five parts a minimal
            // workbook needs: the content types, the root relationships, the workbook, its
            // relationships and the sheet. The sheet name is BranerexCommand with each of []:*?/\
            // replaced by "_" and cut to 31 characters. Each StreamWriter is disposed before the
            // next entry is created, which flushes that entry; a ZipArchive in Create mode allows
            // only one open entry at a time.
            using (ZipArchive zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
                foreach (string[] part in new[] {
                    new[] { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                    new[] { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + relationships + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                    new[] { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + relationships + "\"><sheets><sheet name=\"" + WebUtility.HtmlEncode(new string(view.BranerexCommand.Select(c => "[]:*?/\\".IndexOf(c) < 0 ? c : '_').Take(31).ToArray())) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                    new[] { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + relationships + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                    new[] { "xl/worksheets/sheet1.xml", sheet.ToString() } })
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(part[0]).Open()))
                        writer.Write(part[1]);
            Process.Start(file);
        }

        private void OnExportPdfClick(object sender, System.EventArgs e)
        {
            ExportPDF();
        }

        /// <summary>
        /// The rows of the view in a PDF table, the header repeated on each page.
        /// </summary>
        public virtual void ExportPDF()
        {
            string file = ExportFile("PDF (*.pdf)|*.pdf");
            if (file == null)
                return;
            List<string[]> rows = ExportRows();
            // A4 is rotated to landscape so that wide grids fit.
            iTextSharp.text.Document document = new iTextSharp.text.Document(PageSize.A4.Rotate());
            using (FileStream stream = File.Create(file))
            {
                PdfWriter.GetInstance(document, stream);
                document.Open();
                // The column count comes from the header row, which ExportRows always puts first.
                // Cells are added row by row, and PdfPTable starts a new row after every N cells.
                // HeaderRows = 1 makes that first row repeat on each page.
                PdfPTable table = new PdfPTable(rows[0].Length) { WidthPercentage = 100, HeaderRows = 1 };
                foreach (string[] row in rows)
                    foreach (string cell in row)
                        table.AddCell(new Phrase(cell));
                document.Add(table);
                // Closing the document writes the end of the PDF; this must happen while the
                // stream is still open, that is, before the using block disposes it.
                document.Close();
            }
            Process.Start(file);
        }

        private void OnExportHtmlClick(object sender, System.EventArgs e)
        {
            ExportHtml();
        }

        /// <summary>
        /// The rows of the view in an HTML table (which Word opens too).
        /// </summary>
        public virtual void ExportHtml()
        {
            string file = ExportFile("HTML (*.html)|*.html");
            if (file == null)
                return;
            // The page title is the form's Text, encoded in the same way as the cells.
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(Text) + "</title></head><body><table border=\"1\">");
            List<string[]> rows = ExportRows();
            for (int r = 0; r < rows.Count; r++)
                html.Append("<tr>" + string.Concat(rows[r].Select(cell => (r == 0 ? "<th>" : "<td>") + WebUtility.HtmlEncode(cell) + (r == 0 ? "</th>" : "</td>"))) + "</tr>");
            File.WriteAllText(file, html.Append("</table></body></html>").ToString(), Encoding.UTF8);
            Process.Start(file);
        }

        /// <summary>
        /// Where the user saves an export; null when he gives it up.
        /// </summary>
        string ExportFile(string filter)
        {
            // The view's command is offered as the default file name.
            SaveFileDialog dialog = new SaveFileDialog { Filter = filter, FileName = view.BranerexCommand };
            return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>
        /// The view's grid as shown: the headers of its visible columns, then its rows (those the filter keeps), in the grid's column order.
        /// </summary>
        List<string[]> ExportRows()
        {
            // The grid is found by name anywhere under the form; if no control named gridView
            // exists, the [0] index throws.
            DataGridView grid = (DataGridView)Controls.Find("gridView", true)[0];
            // Image columns are dropped because their values are not text. Sorting by DisplayIndex
            // follows the on-screen order, even after the user has moved columns.
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewImageColumn)).OrderBy(c => c.DisplayIndex).ToList();
            List<string[]> rows = new List<string[]> { columns.Select(c => c.HeaderText).ToArray() };
            foreach (DataGridViewRow row in grid.Rows)
                if (!row.IsNewRow)
                    rows.Add(columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray());
            return rows;
        }

        private void OnFilesClick(object sender, System.EventArgs e)
        {
            Files();
        }

        public virtual void Files()
        {
        }

        /// <summary>
        /// An empty hook that receives an id and a folder id; derived classes can override it.
        /// </summary>
        public virtual void CallBackFiles(string id, string branerexFolderID)
        {
        }

        private void OnAddFolderFileClick(object sender, System.EventArgs e)
        {
            AddFolderFile();
        }

        /// <summary>
        /// Like DeleteFolderFile, this is an internal virtual hook that stays empty unless a
        /// derived class overrides it.
        /// </summary>
        virtual internal void AddFolderFile()
        {
        }

        private void OnDeleteFolderFileClick(object sender, System.EventArgs e)
        {
            DeleteFolderFile();
        }

        virtual internal void DeleteFolderFile()
        {
        }
    }
}
