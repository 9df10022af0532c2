using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class View : BaseFiles, IContext
    {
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
                            filterValue = parameter.Value[0].ToString();
                            foreach (DataRow row in view.dtFiltersLeft.Rows)
                            {
                                filterName = row[Utils.FilterColumnName].ToString().Replace("@", "").Replace("_#", "").Trim();
                                if (Utils.StringEquals(filterName, parameter.Key.ToLower()))
                                {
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
                                if (row[Utils.FilterColumnName].ToString().ToLower().Contains(parameter.Key.ToLower()))
                                    row[Utils.FilterColumnValue] = filterValue;
                            }
                        }

                        dtFiltersTop = new DataTable(Utils.FilterTableName);
                        foreach (DataRow row in dtFiltersLeft.Rows)
                            dtFiltersTop.Columns.Add(new DataColumn(row[Utils.FilterColumnName].ToString()));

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
                        filterToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
                        filterToolStrip.Location = new Point(0, 0);
                        filterToolStrip.Size = new Size(339, 34);

                        gridFilters.DataSource = dtFiltersTop;
                    }
                    break;
            }
        }

        private void HandleEditorClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                e.Cancel = true;
        }

        private void CheckPendingEdits()
        {
            var _cManager = view.panelEditor.Enabled;
            if (!_cManager)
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
                        view.bsEditor.DataSource = new DataView(view.BranerexTableList, string.Empty, "", DataViewRowState.CurrentRows);
                        chkModify.Checked = false;
                    }
            }
        }

        private void UpdateEditorPanel(object sender, System.EventArgs e)
        {
            var _cManager = (DesignMode);
            if (!_cManager)
            {
                _cManager = (view.BranerexEditorInView) && (view.BranerexSaveType != SaveType.Entity);
                if (!_cManager)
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

        public virtual void ExportExcel()
        {
        }

        private void OnExportPdfClick(object sender, System.EventArgs e)
        {
            ExportPDF();
        }

        public virtual void ExportPDF()
        {
        }

        private void OnExportHtmlClick(object sender, System.EventArgs e)
        {
            ExportHtml();
        }

        public virtual void ExportHtml()
        {
        }

        private void OnFilesClick(object sender, System.EventArgs e)
        {
            Files();
        }

        public virtual void Files()
        {
        }

        public virtual void CallBackFiles(string id, string branerexFolderID)
        {
        }

        private void OnRefreshClick(object sender, System.EventArgs e)
        {
            RefreshView();
        }

        virtual internal void RefreshView()
        {
        }

        private void OnReloadClick(object sender, System.EventArgs e)
        {
            ReloadView();
        }

        virtual internal void ReloadView()
        {
        }
    }
}
