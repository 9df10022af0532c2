using System;
using System.Collections.Generic;

using eLib = PriteVik;

namespace PriteVik
{
    public partial class View : BaseFiles , eLib.IContext
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsMenu = new eLib.PublicToolStrip();
            this.separatorToolbarOne = new System.Windows.Forms.ToolStripSeparator();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnFilterClear = new System.Windows.Forms.ToolStripButton();
            this.btnAddRoot = new System.Windows.Forms.ToolStripButton();
            this.btnAddfolder = new System.Windows.Forms.ToolStripButton();
            this.btnAddfile = new System.Windows.Forms.ToolStripButton();
            this.btnModify = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.separatorUpload = new System.Windows.Forms.ToolStripSeparator();
            this.btnUploadFile = new System.Windows.Forms.ToolStripButton();
            this.btnDownloadFile = new System.Windows.Forms.ToolStripButton();
            this.btnFileExport = new System.Windows.Forms.ToolStripButton();
            this.btnFileRefresh = new System.Windows.Forms.ToolStripButton();
            this.separatorToolbarTwo = new System.Windows.Forms.ToolStripSeparator();
            this.paneltoolbar = new System.Windows.Forms.Panel();
            this.panelFileToolbar = new System.Windows.Forms.Panel();
            this.tsExport = new System.Windows.Forms.ToolStrip();
            this.btnUploadCancel = new System.Windows.Forms.ToolStripButton();
            this.btnFilterSave = new System.Windows.Forms.ToolStripButton();
            this.btnUploadStart = new System.Windows.Forms.ToolStripButton();
            this.scFilter = new System.Windows.Forms.SplitContainer();
            this.tcView = new System.Windows.Forms.TabControl();
            this.tpFilterGrid = new System.Windows.Forms.TabPage();
            this.gridFilters = new System.Windows.Forms.DataGridView();
            this.filterToolStrip = new eLib.PublicToolStrip();
            this.btnFilterApply = new System.Windows.Forms.ToolStripButton();
            this.btnGridReset = new System.Windows.Forms.ToolStripButton();
            this.btnEditorPrint = new System.Windows.Forms.ToolStripButton();
            this.btnEditorRefresh = new System.Windows.Forms.ToolStripButton();
            this.panelFilterHost = new eLib.branerexPanel(this.components);
            this.lblFilterHint = new eLib.branerexLabel();
            this.descriptionLabel = new eLib.branerexLabel();
            this.filterMessageLabel = new eLib.branerexLabel();
            this.filtersTab = new System.Windows.Forms.TabPage();
            this.treeFilters = new eLib.branerexTreeList();
            this.tsEditor = new eLib.PublicToolStrip();
            this.btnEditorSave = new System.Windows.Forms.ToolStripButton();
            this.btnEditorCancel = new System.Windows.Forms.ToolStripButton();
            this.btnEditorNew = new System.Windows.Forms.ToolStripButton();
            this.btnEditorDelete = new System.Windows.Forms.ToolStripButton();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.scFiles = new System.Windows.Forms.SplitContainer();
            this.gridFile = new eLib.branerexDataGridView();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.open = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tsFileActions = new System.Windows.Forms.ToolStrip();
            this.lblFileCaption = new System.Windows.Forms.ToolStripLabel();
            this.btnFileSelectAll = new System.Windows.Forms.ToolStripButton();
            this.btnFileClearSelection = new System.Windows.Forms.ToolStripButton();
            this.scEditor = new System.Windows.Forms.SplitContainer();
            this.panelEditor = new eLib.branerexPanel(this.components);
            this.panelEditorToolbar = new System.Windows.Forms.Panel();
            this.chkModify = new System.Windows.Forms.CheckBox();
            this.tsModify = new System.Windows.Forms.ToolStrip();
            this.lblModifyCaption = new System.Windows.Forms.ToolStripLabel();
            this.tsbModifyEntity = new System.Windows.Forms.ToolStripButton();
            this.btnModifyConfirm = new System.Windows.Forms.ToolStripButton();
            this.lblModifyStatus = new System.Windows.Forms.ToolStripLabel();
            this.btnModifyApply = new System.Windows.Forms.ToolStripButton();
            this.lblUploadCaption = new System.Windows.Forms.ToolStripLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssView = new System.Windows.Forms.StatusStrip();
            this.dtFiltersLeft.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn(Utils.FilterColumnName), new System.Data.DataColumn(Utils.FilterColumnValue), new System.Data.DataColumn(Utils.FilterColumnLabel), new System.Data.DataColumn(Utils.FilterColumnComponent), new System.Data.DataColumn(Utils.FilterParameterValue) });
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.panelAntet.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.paneltoolbar.SuspendLayout();
            this.panelFileToolbar.SuspendLayout();
            this.tsExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
            this.scFilter.Panel1.SuspendLayout();
            this.scFilter.Panel2.SuspendLayout();
            this.scFilter.SuspendLayout();
            this.tcView.SuspendLayout();
            this.tpFilterGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFilters)).BeginInit();
            this.filterToolStrip.SuspendLayout();
            this.panelFilterHost.SuspendLayout();
            this.filtersTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
            this.tsEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).BeginInit();
            this.scFiles.Panel2.SuspendLayout();
            this.scFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).BeginInit();
            this.tsFileActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).BeginInit();
            this.scEditor.Panel1.SuspendLayout();
            this.scEditor.Panel2.SuspendLayout();
            this.scEditor.SuspendLayout();
            this.panelEditorToolbar.SuspendLayout();
            this.tsModify.SuspendLayout();
            this.ssView.SuspendLayout();
            this.SuspendLayout();
            // 
            // pUD
            // 
            this.pUD.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.pUD.Location = new System.Drawing.Point(1155, 4);
            this.pUD.Size = new System.Drawing.Size(118, 44);
            // 
            // lblCloseUD
            // 
            this.lblCloseUD.Visible = false;
            // 
            // pbUD
            // 
            this.pbUD.Location = new System.Drawing.Point(5, 13);
            this.pbUD.Size = new System.Drawing.Size(14, 14);
            // 
            // plblUD
            // 
            this.plblUD.Location = new System.Drawing.Point(24, 15);
            this.plblUD.Size = new System.Drawing.Size(88, 12);
            this.plblUD.Visible = false;
            // 
            // lblUD
            // 
            this.lblUD.Location = new System.Drawing.Point(28, 3);
            // 
            // panelAntet
            // 
            this.panelAntet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAntet.Controls.Add(this.scEditor);
            this.panelAntet.Controls.Add(this.ssView);
            this.panelAntet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAntet.Location = new System.Drawing.Point(0, 23);
            this.panelAntet.Size = new System.Drawing.Size(1277, 477);
            this.panelAntet.Controls.SetChildIndex(this.ssView, 0);
            this.panelAntet.Controls.SetChildIndex(this.scEditor, 0);
            this.panelAntet.Controls.SetChildIndex(this.pUD, 0);
            // 
            // tsMenu
            // 
            this.tsMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.tsMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.separatorToolbarOne,
            this.btnFilter,
            this.toolStripSeparator3,
            this.btnAdd,
            this.btnFilterClear,
            this.btnAddRoot,
            this.btnAddfolder,
            this.btnAddfile,
            this.btnModify,
            this.btnDelete,
            this.separatorUpload,
            this.btnUploadFile,
            this.btnDownloadFile,
            this.btnFileExport,
            this.btnFileRefresh});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(1277, 25);
            this.tsMenu.TabIndex = 0;
            this.tsMenu.Click += new System.EventHandler(this.OnActivateView);
            // 
            // separatorToolbarOne
            // 
            this.separatorToolbarOne.Name = "toolStripSeparator2";
            this.separatorToolbarOne.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFilter
            // 
            this.btnFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnFilter.ForeColor = System.Drawing.Color.Blue;
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(68, 22);
            this.btnFilter.Text = "Filtrare";
            this.btnFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilter.Click += new System.EventHandler(this.OnToggleFiltersClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAdd
            // 
            this.btnAdd.DoubleClickEnabled = true;
            this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 22);
            this.btnAdd.Text = "<adaugare selectiva>";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.Click += new System.EventHandler(this.OnAddViewRowClick);
            // 
            // btnFilterClear
            // 
            this.btnFilterClear.ForeColor = System.Drawing.Color.Black;
            this.btnFilterClear.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSaveAs.Image")));
            this.btnFilterClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFilterClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilterClear.Name = "toolStripBtnSaveAs";
            this.btnFilterClear.Size = new System.Drawing.Size(23, 22);
            this.btnFilterClear.Text = "toolStripBtnSaveAs";
            this.btnFilterClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFilterClear.Visible = false;
            // 
            // btnAddRoot
            // 
            this.btnAddRoot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddRoot.ForeColor = System.Drawing.Color.Black;
            this.btnAddRoot.Image = ((System.Drawing.Image)(resources.GetObject("btnAddRoot.Image")));
            this.btnAddRoot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddRoot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddRoot.Name = "btnAddRoot";
            this.btnAddRoot.Size = new System.Drawing.Size(71, 22);
            this.btnAddRoot.Text = "Rădăcină";
            this.btnAddRoot.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddRoot.Click += new System.EventHandler(this.OnAddRootClick);
            // 
            // btnAddfolder
            // 
            this.btnAddfolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddfolder.ForeColor = System.Drawing.Color.Black;
            this.btnAddfolder.Image = ((System.Drawing.Image)(resources.GetObject("btnAddfolder.Image")));
            this.btnAddfolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddfolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddfolder.Name = "btnAddfolder";
            this.btnAddfolder.Size = new System.Drawing.Size(52, 22);
            this.btnAddfolder.Text = "Folder";
            this.btnAddfolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddfolder.Click += new System.EventHandler(this.OnAddParentClick);
            // 
            // btnAddfile
            // 
            this.btnAddfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnAddfile.ForeColor = System.Drawing.Color.Black;
            this.btnAddfile.Image = ((System.Drawing.Image)(resources.GetObject("btnAddfile.Image")));
            this.btnAddfile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAddfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddfile.Name = "btnAddfile";
            this.btnAddfile.Size = new System.Drawing.Size(44, 22);
            this.btnAddfile.Text = "Fisier";
            this.btnAddfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddfile.Click += new System.EventHandler(this.OnAddChildClick);
            // 
            // btnModify
            // 
            this.btnModify.DoubleClickEnabled = true;
            this.btnModify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnModify.ForeColor = System.Drawing.Color.Black;
            this.btnModify.Image = ((System.Drawing.Image)(resources.GetObject("btnModify.Image")));
            this.btnModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModify.Margin = new System.Windows.Forms.Padding(6, 1, 0, 2);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(61, 22);
            this.btnModify.Text = "Modifica";
            this.btnModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DoubleClickEnabled = true;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 22);
            this.btnDelete.Text = "Șterge";
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // separatorUpload
            // 
            this.separatorUpload.Name = "toolStripSeparator5";
            this.separatorUpload.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUploadFile
            // 
            this.btnUploadFile.Image = ((System.Drawing.Image)(resources.GetObject("btnUploadFile.Image")));
            this.btnUploadFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUploadFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUploadFile.Name = "btnUploadFile";
            this.btnUploadFile.Size = new System.Drawing.Size(83, 22);
            this.btnUploadFile.Text = "Încarcă fișier";
            this.btnUploadFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUploadFile.Visible = false;
            this.btnUploadFile.Click += new System.EventHandler(this.OnUploadClick);
            // 
            // btnDownloadFile
            // 
            this.btnDownloadFile.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadFile.Image")));
            this.btnDownloadFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDownloadFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownloadFile.Name = "btnDownloadFile";
            this.btnDownloadFile.Size = new System.Drawing.Size(83, 22);
            this.btnDownloadFile.Text = "Descarcă fișier";
            this.btnDownloadFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownloadFile.Visible = false;
            this.btnDownloadFile.Click += new System.EventHandler(this.OnDownloadClick);
            // 
            // btnFileExport
            // 
            this.btnFileExport.Image = ((System.Drawing.Image)(resources.GetObject("btnCut.Image")));
            this.btnFileExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFileExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFileExport.Name = "btnCut";
            this.btnFileExport.Size = new System.Drawing.Size(45, 22);
            this.btnFileExport.Text = "Cut";
            this.btnFileExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFileExport.Visible = false;
            this.btnFileExport.Click += new System.EventHandler(this.OnFilesClick);
            // 
            // btnFileRefresh
            // 
            this.btnFileRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
            this.btnFileRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFileRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFileRefresh.Name = "btnPaste";
            this.btnFileRefresh.Size = new System.Drawing.Size(57, 22);
            this.btnFileRefresh.Text = "Șterge";
            this.btnFileRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFileRefresh.Visible = false;
            this.btnFileRefresh.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // separatorToolbarTwo
            // 
            this.separatorToolbarTwo.Name = "toolStripSeparator6";
            this.separatorToolbarTwo.Size = new System.Drawing.Size(6, 25);
            // 
            // paneltoolbar
            // 
            this.paneltoolbar.Controls.Add(this.panelFileToolbar);
            this.paneltoolbar.Controls.Add(this.tsMenu);
            this.paneltoolbar.AutoSize = true;
            this.paneltoolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneltoolbar.Location = new System.Drawing.Point(0, 0);
            this.paneltoolbar.Name = "paneltoolbar";
            this.paneltoolbar.Size = new System.Drawing.Size(1277, 25);
            this.paneltoolbar.TabIndex = 2827;
            // 
            // panelFileToolbar
            // 
            this.panelFileToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFileToolbar.BackColor = System.Drawing.Color.Gainsboro;
            this.panelFileToolbar.Controls.Add(this.tsExport);
            this.panelFileToolbar.Location = new System.Drawing.Point(641, 0);
            this.panelFileToolbar.Name = "panel1";
            this.panelFileToolbar.Size = new System.Drawing.Size(636, 25);
            this.panelFileToolbar.TabIndex = 1;
            this.panelFileToolbar.Visible = false;
            // 
            // tsExport
            // 
            this.tsExport.BackColor = System.Drawing.Color.Transparent;
            this.tsExport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUploadCancel,
            this.btnFilterSave,
            this.btnUploadStart});
            this.tsExport.Location = new System.Drawing.Point(517, 1);
            this.tsExport.Name = "tsExport";
            this.tsExport.Size = new System.Drawing.Size(119, 25);
            this.tsExport.TabIndex = 2827;
            this.tsExport.Text = "toolStrip3";
            // 
            // btnUploadCancel
            // 
            this.btnUploadCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpWord.Image")));
            this.btnUploadCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUploadCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUploadCancel.Name = "tsbExpWord";
            this.btnUploadCancel.Size = new System.Drawing.Size(39, 22);
            this.btnUploadCancel.Text = "Word";
            this.btnUploadCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUploadCancel.Click += new System.EventHandler(this.OnExportHtmlClick);
            // 
            // btnFilterSave
            // 
            this.btnFilterSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpPDF.Image")));
            this.btnFilterSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFilterSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilterSave.Name = "tsbExpPDF";
            this.btnFilterSave.Size = new System.Drawing.Size(36, 22);
            this.btnFilterSave.Text = "PDF";
            this.btnFilterSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFilterSave.Click += new System.EventHandler(this.OnExportPdfClick);
            // 
            // btnUploadStart
            // 
            this.btnUploadStart.Enabled = false;
            this.btnUploadStart.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpExcel.Image")));
            this.btnUploadStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUploadStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUploadStart.Name = "tsbExpExcel";
            this.btnUploadStart.Size = new System.Drawing.Size(43, 22);
            this.btnUploadStart.Text = "Excel";
            this.btnUploadStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUploadStart.Click += new System.EventHandler(this.OnExportExcelClick);
            // 
            // scFilter
            // 
            this.scFilter.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.scFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scFilter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scFilter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.scFilter.Location = new System.Drawing.Point(0, 0);
            this.scFilter.Name = "scFilter";
            // 
            // scFilter.Panel1
            // 
            this.scFilter.Panel1.AutoScroll = true;
            this.scFilter.Panel1.Controls.Add(this.tcView);
            this.scFilter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scFilter.Panel1MinSize = 0;
            // 
            // scFilter.Panel2
            // 
            this.scFilter.Panel2.AutoScroll = true;
            this.scFilter.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.scFilter.Panel2.Controls.Add(this.scFiles);
            this.scFilter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.scFilter.Panel2.Click += new System.EventHandler(this.OnActivateView);
            this.scFilter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.scFilter.Size = new System.Drawing.Size(1277, 450);
            this.scFilter.SplitterDistance = 203;
            this.scFilter.SplitterIncrement = 5;
            this.scFilter.TabIndex = 2827;
            // 
            // tcView
            // 
            this.tcView.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tcView.Controls.Add(this.tpFilterGrid);
            this.tcView.Controls.Add(this.filtersTab);
            this.tcView.Controls.Add(this.tpSettings);
            this.tcView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcView.Location = new System.Drawing.Point(0, 0);
            this.tcView.Name = "tcView";
            this.tcView.SelectedIndex = 0;
            this.tcView.Size = new System.Drawing.Size(199, 446);
            this.tcView.TabIndex = 2828;
            // 
            // tpFilterGrid
            // 
            this.tpFilterGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.tpFilterGrid.Controls.Add(this.gridFilters);
            this.tpFilterGrid.Controls.Add(this.filterToolStrip);
            this.tpFilterGrid.Controls.Add(this.panelFilterHost);
            this.tpFilterGrid.Location = new System.Drawing.Point(23, 4);
            this.tpFilterGrid.Name = "tpFilterGrid";
            this.tpFilterGrid.Padding = new System.Windows.Forms.Padding(3);
            this.tpFilterGrid.Size = new System.Drawing.Size(172, 438);
            this.tpFilterGrid.TabIndex = 0;
            this.tpFilterGrid.Text = "Filtre soft";
            // 
            // gridFilters
            // 
            this.gridFilters.AllowUserToAddRows = false;
            this.gridFilters.AllowUserToDeleteRows = false;
            this.gridFilters.AllowUserToResizeRows = false;
            this.gridFilters.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridFilters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFilters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFilters.Location = new System.Drawing.Point(3, 28);
            this.gridFilters.Name = "gridFilters";
            this.gridFilters.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridFilters.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridFilters.Size = new System.Drawing.Size(166, 310);
            this.gridFilters.TabIndex = 2828;
            this.gridFilters.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ValidateFilterCell);
            // 
            // filterToolStrip
            // 
            this.filterToolStrip.AutoSize = true;
            this.filterToolStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.filterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFilterApply,
            this.btnGridReset,
            this.btnEditorPrint,
            this.btnEditorRefresh});
            this.filterToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.filterToolStrip.Location = new System.Drawing.Point(3, 3);
            this.filterToolStrip.Name = "branerexGridToolStrip1";
            this.filterToolStrip.Size = new System.Drawing.Size(166, 25);
            this.filterToolStrip.TabIndex = 2829;
            this.filterToolStrip.Text = "branerexGridToolStrip1";
            // 
            // btnFilterApply
            // 
            this.btnFilterApply.Image = ((System.Drawing.Image)(resources.GetObject("btnSetFilter.Image")));
            this.btnFilterApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilterApply.Name = "btnSetFilter";
            this.btnFilterApply.Size = new System.Drawing.Size(28, 22);
            this.btnFilterApply.Text = "...";
            this.btnFilterApply.Click += new System.EventHandler(this.OnLookupInViewClick);
            // 
            // btnGridReset
            // 
            this.btnGridReset.Image = ((System.Drawing.Image)(resources.GetObject("btnGridReset.Image")));
            this.btnGridReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGridReset.Name = "btnGridReset";
            this.btnGridReset.Size = new System.Drawing.Size(31, 22);
            this.btnGridReset.Text = "Reset";
            this.btnGridReset.Click += new System.EventHandler(this.OnFilterCommit);
            // 
            // btnEditorPrint
            // 
            this.btnEditorPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnEditorPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnAddGridFilter.Image")));
            this.btnEditorPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditorPrint.Name = "btnAddGridFilter";
            this.btnEditorPrint.Size = new System.Drawing.Size(35, 22);
            this.btnEditorPrint.Text = "Filtre soft";
            this.btnEditorPrint.Visible = false;
            // 
            // btnEditorRefresh
            // 
            this.btnEditorRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnEditorRefresh.Enabled = false;
            this.btnEditorRefresh.Image = ((System.Drawing.Image)(resources.GetObject("particularToolStripButton.Image")));
            this.btnEditorRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditorRefresh.Name = "particularToolStripButton";
            this.btnEditorRefresh.Size = new System.Drawing.Size(71, 22);
            this.btnEditorRefresh.Text = "Particular";
            // 
            // panelFilterHost
            // 
            this.panelFilterHost.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFilterHost.BackColor = System.Drawing.Color.LightGray;
            this.panelFilterHost.Controls.Add(this.lblFilterHint);
            this.panelFilterHost.Controls.Add(this.descriptionLabel);
            this.panelFilterHost.Controls.Add(this.filterMessageLabel);
            this.panelFilterHost.Location = new System.Drawing.Point(6, 368);
            this.panelFilterHost.Name = "branerexPanel1";
            this.panelFilterHost.Size = new System.Drawing.Size(166, 60);
            this.panelFilterHost.TabIndex = 2828;
            // 
            // lblFilterHint
            // 
            this.lblFilterHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFilterHint.Location = new System.Drawing.Point(8, 6);
            this.lblFilterHint.Name = "branerexLabel1";
            this.lblFilterHint.BranerexIntl = null;
            this.lblFilterHint.Size = new System.Drawing.Size(48, 16);
            this.lblFilterHint.TabIndex = 2830;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(56, 6);
            this.descriptionLabel.Name = "lblFilter";
            this.descriptionLabel.BranerexIntl = null;
            this.descriptionLabel.Size = new System.Drawing.Size(0, 13);
            this.descriptionLabel.TabIndex = 2829;
            this.descriptionLabel.Text = "Filtru : ";
            // 
            // filterMessageLabel
            // 
            this.filterMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterMessageLabel.ForeColor = System.Drawing.Color.Firebrick;
            this.filterMessageLabel.Location = new System.Drawing.Point(8, 28);
            this.filterMessageLabel.Name = "lblError";
            this.filterMessageLabel.BranerexIntl = null;
            this.filterMessageLabel.Size = new System.Drawing.Size(374, 20);
            this.filterMessageLabel.TabIndex = 2828;
            // 
            // filtersTab
            // 
            this.filtersTab.BackColor = System.Drawing.Color.Gainsboro;
            this.filtersTab.Controls.Add(this.treeFilters);
            this.filtersTab.Controls.Add(this.tsEditor);
            this.filtersTab.Location = new System.Drawing.Point(23, 4);
            this.filtersTab.Name = "tpFilterTree";
            this.filtersTab.Size = new System.Drawing.Size(172, 438);
            this.filtersTab.TabIndex = 1;
            this.filtersTab.Text = "Filtre strict";
            // 
            // treeFilters
            // 
            this.treeFilters.Admin = false;
            this.treeFilters.BackColor = System.Drawing.Color.Gainsboro;
            this.treeFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.treeFilters.Images = null;
            this.treeFilters.IsList = false;
            this.treeFilters.Location = new System.Drawing.Point(3, 28);
            this.treeFilters.Name = "treeFilters";
            this.treeFilters.BranerexChildFieldID = "";
            this.treeFilters.BranerexChildTableName = "";
            this.treeFilters.BranerexFieldDisplay = null;
            this.treeFilters.BranerexFieldDisplayIntl = null;
            this.treeFilters.BranerexFieldID = null;
            this.treeFilters.BranerexFieldKey = null;
            this.treeFilters.BranerexParentID = null;
            this.treeFilters.BranerexServerTableName = "";
            this.treeFilters.BranerexValueKey = "";
            this.treeFilters.Size = new System.Drawing.Size(166, 407);
            this.treeFilters.TabIndex = 1;
            this.treeFilters.Table = null;
            this.treeFilters.TypeFieldName = null;
            // 
            // tsEditor
            // 
            this.tsEditor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEditorSave,
            this.btnEditorCancel,
            this.btnEditorNew,
            this.btnEditorDelete});
            this.tsEditor.Location = new System.Drawing.Point(3, 3);
            this.tsEditor.Name = "branerexTreeToolStrip2";
            this.tsEditor.Size = new System.Drawing.Size(166, 25);
            this.tsEditor.TabIndex = 2;
            this.tsEditor.Text = "toolStrip1";
            // 
            // btnEditorSave
            // 
            this.btnEditorSave.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeReset.Image")));
            this.btnEditorSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditorSave.Name = "btnTreeReset";
            this.btnEditorSave.Size = new System.Drawing.Size(31, 22);
            this.btnEditorSave.Text = "...";
            // 
            // btnEditorCancel
            // 
            this.btnEditorCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.btnEditorCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditorCancel.Name = "toolStripButton1";
            this.btnEditorCancel.Size = new System.Drawing.Size(23, 22);
            this.btnEditorCancel.Text = "Reset";
            // 
            // btnEditorNew
            // 
            this.btnEditorNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEditorNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.btnEditorNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditorNew.Name = "toolStripButton2";
            this.btnEditorNew.Size = new System.Drawing.Size(23, 23);
            this.btnEditorNew.Text = "toolStripButton2";
            // 
            // btnEditorDelete
            // 
            this.btnEditorDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEditorDelete.Enabled = false;
            this.btnEditorDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.btnEditorDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditorDelete.Name = "toolStripButton3";
            this.btnEditorDelete.Size = new System.Drawing.Size(23, 25);
            this.btnEditorDelete.Text = "toolStripButton3";
            // 
            // tpSettings
            // 
            this.tpSettings.BackColor = System.Drawing.Color.Gainsboro;
            this.tpSettings.Location = new System.Drawing.Point(23, 4);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSettings.Size = new System.Drawing.Size(172, 438);
            this.tpSettings.TabIndex = 2;
            this.tpSettings.Text = "Setari";
            // 
            // scFiles
            // 
            this.scFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scFiles.Location = new System.Drawing.Point(0, 0);
            this.scFiles.Name = "scFiles";
            this.scFiles.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scFiles.Panel2
            // 
            this.scFiles.Panel2.Controls.Add(this.gridFile);
            this.scFiles.Panel2.Controls.Add(this.tsFileActions);
            this.scFiles.Panel2Collapsed = true;
            this.scFiles.Size = new System.Drawing.Size(1070, 446);
            this.scFiles.SplitterDistance = 404;
            this.scFiles.TabIndex = 2828;
            // 
            // gridFile
            // 
            this.gridFile.Admin = false;
            this.gridFile.AllowUserToAddRows = false;
            this.gridFile.AllowUserToDeleteRows = false;
            this.gridFile.AllowUserToOrderColumns = true;
            this.gridFile.AllowUserToResizeColumns = false;
            this.gridFile.AllowUserToResizeRows = false;
            this.gridFile.BackgroundColor = System.Drawing.Color.White;
            this.gridFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFile.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFileName,
            this.colFileSize,
            this.colFileDate,
            this.colFileType,
            this.colFilePath,
            this.open});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFile.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFile.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridFile.GridColor = System.Drawing.Color.LightGray;
            this.gridFile.Location = new System.Drawing.Point(0, 0);
            this.gridFile.Name = "gridFile";
            this.gridFile.BranerexCurrent_Field = "";
            this.gridFile.BranerexCurrent_Value = "";
            this.gridFile.BranerexFieldKey = "FileID";
            this.gridFile.BranerexGridFieldKey = "FileID";
            this.gridFile.BranerexServerTableName = "IPA_EMPLOYEES_SIGN_FILES";
            this.gridFile.BranerexValueKey = "";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFile.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridFile.RowHeadersWidth = 4;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridFile.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridFile.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridFile.Size = new System.Drawing.Size(1066, 442);
            this.gridFile.TabIndex = 0;
            this.gridFile.Table = null;
            // 
            // colFileName
            // 
            this.colFileName.DataPropertyName = "FileID";
            this.colFileName.HeaderText = "FileID";
            this.colFileName.Name = "FileID";
            this.colFileName.Visible = false;
            // 
            // colFileSize
            // 
            this.colFileSize.DataPropertyName = "FileShortName";
            this.colFileSize.HeaderText = "Denumire";
            this.colFileSize.Name = "FileShortName";
            this.colFileSize.ReadOnly = true;
            this.colFileSize.Width = 200;
            // 
            // colFileDate
            // 
            this.colFileDate.DataPropertyName = "FileName";
            this.colFileDate.HeaderText = "Nume fișier";
            this.colFileDate.Name = "FileName";
            this.colFileDate.Visible = false;
            this.colFileDate.Width = 180;
            // 
            // colFileType
            // 
            this.colFileType.DataPropertyName = "FileTypeName";
            this.colFileType.HeaderText = "Tip fișier";
            this.colFileType.Name = "FileTypeName";
            this.colFileType.ReadOnly = true;
            this.colFileType.Width = 80;
            // 
            // colFilePath
            // 
            this.colFilePath.DataPropertyName = "FileMimeName";
            this.colFilePath.HeaderText = "Format memorie";
            this.colFilePath.Name = "FileMimeName";
            this.colFilePath.ReadOnly = true;
            // 
            // open
            // 
            this.open.DataPropertyName = "open";
            this.open.HeaderText = "";
            this.open.Name = "open";
            // 
            // tsFileActions
            // 
            this.tsFileActions.BackColor = System.Drawing.Color.Gainsboro;
            this.tsFileActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsFileActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFileCaption,
            this.btnFileSelectAll,
            this.btnFileClearSelection});
            this.tsFileActions.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsFileActions.Location = new System.Drawing.Point(0, 0);
            this.tsFileActions.Name = "branerexToolStrip1";
            this.tsFileActions.Size = new System.Drawing.Size(100, 25);
            this.tsFileActions.TabIndex = 2828;
            this.tsFileActions.Text = "toolStrip2";
            // 
            // lblFileCaption
            // 
            this.lblFileCaption.Name = "branerexLabel2";
            this.lblFileCaption.Size = new System.Drawing.Size(85, 23);
            this.lblFileCaption.Text = "Selectează :";
            // 
            // btnFileSelectAll
            // 
            this.btnFileSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnOkFile.Image")));
            this.btnFileSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFileSelectAll.Name = "btnOkFile";
            this.btnFileSelectAll.Size = new System.Drawing.Size(83, 22);
            this.btnFileSelectAll.Text = "<adaugare selectiva>";
            this.btnFileSelectAll.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // btnFileClearSelection
            // 
            this.btnFileClearSelection.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelFile.Image")));
            this.btnFileClearSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFileClearSelection.Name = "btnCancelFile";
            this.btnFileClearSelection.Size = new System.Drawing.Size(94, 22);
            this.btnFileClearSelection.Text = "Șterge";
            this.btnFileClearSelection.Click += new System.EventHandler(this.OnReloadClick);
            // 
            // scEditor
            // 
            this.scEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scEditor.Location = new System.Drawing.Point(0, 0);
            this.scEditor.Name = "scEditor";
            this.scEditor.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scEditor.Panel1
            // 
            this.scEditor.Panel1.Controls.Add(this.scFilter);
            // 
            // scEditor.Panel2
            // 
            this.scEditor.Panel2.Controls.Add(this.panelEditor);
            this.scEditor.Panel2.Controls.Add(this.panelEditorToolbar);
            this.scEditor.Panel2Collapsed = true;
            this.scEditor.Size = new System.Drawing.Size(1277, 453);
            this.scEditor.SplitterDistance = 400;
            this.scEditor.TabIndex = 2828;
            // 
            // panelEditor
            // 
            this.panelEditor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditor.Enabled = false;
            this.panelEditor.Location = new System.Drawing.Point(0, 29);
            this.panelEditor.Name = "panelEditor";
            this.panelEditor.Size = new System.Drawing.Size(454, 190);
            this.panelEditor.TabIndex = 1;
            this.panelEditor.Validating += new System.ComponentModel.CancelEventHandler(this.HandleEditorClosing);
            // 
            // panelEditorToolbar
            // 
            this.panelEditorToolbar.BackColor = System.Drawing.Color.LightGray;
            this.panelEditorToolbar.Controls.Add(this.chkModify);
            this.panelEditorToolbar.Controls.Add(this.tsModify);
            this.panelEditorToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEditorToolbar.Location = new System.Drawing.Point(0, 0);
            this.panelEditorToolbar.Name = "panel2";
            this.panelEditorToolbar.Size = new System.Drawing.Size(454, 29);
            this.panelEditorToolbar.TabIndex = 0;
            // 
            // chkModify
            // 
            this.chkModify.AutoSize = true;
            this.chkModify.Location = new System.Drawing.Point(291, 6);
            this.chkModify.Name = "chkModify";
            this.chkModify.Size = new System.Drawing.Size(154, 17);
            this.chkModify.TabIndex = 1;
            this.chkModify.UseVisualStyleBackColor = true;
            // 
            // tsModify
            // 
            this.tsModify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsModify.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsModify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblModifyCaption,
            this.tsbModifyEntity,
            this.btnModifyConfirm,
            this.lblModifyStatus,
            this.btnModifyApply,
            this.lblUploadCaption});
            this.tsModify.Location = new System.Drawing.Point(0, 0);
            this.tsModify.Name = "branerexToolStrip2";
            this.tsModify.Size = new System.Drawing.Size(454, 29);
            this.tsModify.TabIndex = 0;
            this.tsModify.Text = "branerexToolStrip2";
            // 
            // lblModifyCaption
            // 
            this.lblModifyCaption.Name = "branerexLabel3";
            this.lblModifyCaption.Size = new System.Drawing.Size(185, 26);
            this.lblModifyCaption.Text = "Informaţii înregistrare :    ";
            // 
            // tsbModifyEntity
            // 
            this.tsbModifyEntity.ForeColor = System.Drawing.Color.Blue;
            this.tsbModifyEntity.Image = ((System.Drawing.Image)(resources.GetObject("tsbModifyEntity.Image")));
            this.tsbModifyEntity.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModifyEntity.Name = "tsbModifyEntity";
            this.tsbModifyEntity.Size = new System.Drawing.Size(145, 26);
            this.tsbModifyEntity.Text = "Modificare informaţii anterioare";
            this.tsbModifyEntity.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.tsbModifyEntity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // btnModifyConfirm
            // 
            this.btnModifyConfirm.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyConfirm.ForeColor = System.Drawing.Color.Blue;
            this.btnModifyConfirm.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnModifyConfirm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModifyConfirm.Name = "btnOk";
            this.btnModifyConfirm.Size = new System.Drawing.Size(79, 26);
            this.btnModifyConfirm.Text = "Acceptă";
            this.btnModifyConfirm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModifyConfirm.Visible = false;
            // 
            // lblModifyStatus
            // 
            this.lblModifyStatus.Name = "branerexLabel4";
            this.lblModifyStatus.Size = new System.Drawing.Size(0, 26);
            this.lblModifyStatus.Text = "   ";
            // 
            // btnModifyApply
            // 
            this.btnModifyApply.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyApply.ForeColor = System.Drawing.Color.Blue;
            this.btnModifyApply.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnModifyApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModifyApply.Name = "btnCancel";
            this.btnModifyApply.Size = new System.Drawing.Size(87, 26);
            this.btnModifyApply.Text = "Renunţă";
            this.btnModifyApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModifyApply.Visible = false;
            // 
            // lblUploadCaption
            // 
            this.lblUploadCaption.Name = "lblUploadCaption";
            this.lblUploadCaption.Size = new System.Drawing.Size(10, 26);
            this.lblUploadCaption.Text = "  ";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // ssView
            // 
            this.ssView.BackColor = System.Drawing.Color.Silver;
            this.ssView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.ssView.Location = new System.Drawing.Point(0, 453);
            this.ssView.Name = "ssView";
            this.ssView.Size = new System.Drawing.Size(1277, 22);
            this.ssView.TabIndex = 2828;
            this.ssView.Text = "statusStrip1";
            this.ssView.Click += new System.EventHandler(this.OnActivateView);
            // 
            // View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1277, 500);
            this.Controls.Add(this.paneltoolbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "View";
            this.BranerexIntl = 0;
            this.Text = "View";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Activated += new System.EventHandler(this.OnViewShown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnViewFormClosed);
            this.Load += new System.EventHandler(this.UpdateEditorPanel);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnGridScroll);
            this.Click += new System.EventHandler(this.OnActivateView);
            this.Resize += new System.EventHandler(this.OnGridPlaceholder);
            this.Controls.SetChildIndex(this.paneltoolbar, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.paneltoolbar.ResumeLayout(false);
            this.paneltoolbar.PerformLayout();
            this.panelFileToolbar.ResumeLayout(false);
            this.panelFileToolbar.PerformLayout();
            this.tsExport.ResumeLayout(false);
            this.tsExport.PerformLayout();
            this.scFilter.Panel1.ResumeLayout(false);
            this.scFilter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
            this.scFilter.ResumeLayout(false);
            this.tcView.ResumeLayout(false);
            this.tpFilterGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFilters)).EndInit();
            this.filterToolStrip.ResumeLayout(false);
            this.panelFilterHost.ResumeLayout(false);
            this.panelFilterHost.PerformLayout();
            this.filtersTab.ResumeLayout(false);
            this.filtersTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
            this.tsEditor.ResumeLayout(false);
            this.scFiles.Panel2.ResumeLayout(false);
            this.scFiles.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).EndInit();
            this.scFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).EndInit();
            this.tsFileActions.ResumeLayout(false);
            this.tsFileActions.PerformLayout();
            this.scEditor.Panel1.ResumeLayout(false);
            this.scEditor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).EndInit();
            this.scEditor.ResumeLayout(false);
            this.panelEditorToolbar.ResumeLayout(false);
            this.panelEditorToolbar.PerformLayout();
            this.tsModify.ResumeLayout(false);
            this.tsModify.PerformLayout();
            this.ssView.ResumeLayout(false);
            this.ssView.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
