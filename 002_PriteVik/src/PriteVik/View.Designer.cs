using System;
using System.Collections.Generic;

namespace PriteVik
{
    public partial class View : BaseFiles , IContext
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
            this.tsMenu = new PublicToolStrip();
            this.separatorToolbarOne = new System.Windows.Forms.ToolStripSeparator();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAs = new System.Windows.Forms.ToolStripButton();
            this.btnAddRoot = new System.Windows.Forms.ToolStripButton();
            this.btnAddfolder = new System.Windows.Forms.ToolStripButton();
            this.btnAddfile = new System.Windows.Forms.ToolStripButton();
            this.btnModify = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.separatorUpload = new System.Windows.Forms.ToolStripSeparator();
            this.btnUploadFile = new System.Windows.Forms.ToolStripButton();
            this.btnDownloadFile = new System.Windows.Forms.ToolStripButton();
            this.btnFiles = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteFile = new System.Windows.Forms.ToolStripButton();
            this.separatorToolbarTwo = new System.Windows.Forms.ToolStripSeparator();
            this.paneltoolbar = new System.Windows.Forms.Panel();
            this.panelExport = new System.Windows.Forms.Panel();
            this.tsExport = new System.Windows.Forms.ToolStrip();
            this.tsbExpWord = new System.Windows.Forms.ToolStripButton();
            this.tsbExpPDF = new System.Windows.Forms.ToolStripButton();
            this.tsbExpExcel = new System.Windows.Forms.ToolStripButton();
            this.scFilter = new System.Windows.Forms.SplitContainer();
            this.tcView = new System.Windows.Forms.TabControl();
            this.tpFilterGrid = new System.Windows.Forms.TabPage();
            this.gridFilters = new System.Windows.Forms.DataGridView();
            this.filterToolStrip = new PublicToolStrip();
            this.btnFilterApply = new System.Windows.Forms.ToolStripButton();
            this.btnGridReset = new System.Windows.Forms.ToolStripButton();
            this.btnAddGridFilter = new System.Windows.Forms.ToolStripButton();
            this.btnParticular = new System.Windows.Forms.ToolStripButton();
            this.panelFilterHost = new branerexPanel(this.components);
            this.lblFilterHint = new branerexLabel();
            this.descriptionLabel = new branerexLabel();
            this.filterMessageLabel = new branerexLabel();
            this.tpFilterTree = new System.Windows.Forms.TabPage();
            this.treeFilters = new branerexTreeList();
            this.tsTreeFilters = new PublicToolStrip();
            this.btnTreeFilterApply = new System.Windows.Forms.ToolStripButton();
            this.btnTreeFilterReset = new System.Windows.Forms.ToolStripButton();
            this.btnEditorNew = new System.Windows.Forms.ToolStripButton();
            this.btnEditorDelete = new System.Windows.Forms.ToolStripButton();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.scFiles = new System.Windows.Forms.SplitContainer();
            this.gridFile = new branerexDataGridView();
            this.colFileID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFileMimeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.open = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tsFileActions = new System.Windows.Forms.ToolStrip();
            this.lblFileCaption = new System.Windows.Forms.ToolStripLabel();
            this.btnAddFolderFile = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteFolderFile = new System.Windows.Forms.ToolStripButton();
            this.scEditor = new System.Windows.Forms.SplitContainer();
            this.panelEditor = new branerexPanel(this.components);
            this.panelEditorToolbar = new System.Windows.Forms.Panel();
            this.chkModify = new System.Windows.Forms.CheckBox();
            this.tsModify = new System.Windows.Forms.ToolStrip();
            this.lblModifyCaption = new System.Windows.Forms.ToolStripLabel();
            this.tsbModifyEntity = new System.Windows.Forms.ToolStripButton();
            this.btnModifyOk = new System.Windows.Forms.ToolStripButton();
            this.lblModifyStatus = new System.Windows.Forms.ToolStripLabel();
            this.btnModifyCancel = new System.Windows.Forms.ToolStripButton();
            this.lblUploadCaption = new System.Windows.Forms.ToolStripLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ssView = new System.Windows.Forms.StatusStrip();
            this.dtFiltersLeft.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn(Utils.FilterColumnName), new System.Data.DataColumn(Utils.FilterColumnValue), new System.Data.DataColumn(Utils.FilterColumnLabel), new System.Data.DataColumn(Utils.FilterColumnComponent), new System.Data.DataColumn(Utils.FilterParameterValue) });
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.panelAntet.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.paneltoolbar.SuspendLayout();
            this.panelExport.SuspendLayout();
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
            this.tpFilterTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
            this.tsTreeFilters.SuspendLayout();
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
            this.btnSaveAs,
            this.btnAddRoot,
            this.btnAddfolder,
            this.btnAddfile,
            this.btnModify,
            this.btnDelete,
            this.separatorUpload,
            this.btnUploadFile,
            this.btnDownloadFile,
            this.btnFiles,
            this.btnDeleteFile});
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
            // btnSaveAs
            // 
            this.btnSaveAs.ForeColor = System.Drawing.Color.Black;
            this.btnSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSaveAs.Image")));
            this.btnSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAs.Name = "toolStripBtnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(23, 22);
            this.btnSaveAs.Text = "toolStripBtnSaveAs";
            this.btnSaveAs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSaveAs.Visible = false;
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
            // btnFiles
            // 
            this.btnFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnCut.Image")));
            this.btnFiles.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFiles.Name = "btnCut";
            this.btnFiles.Size = new System.Drawing.Size(45, 22);
            this.btnFiles.Text = "Cut";
            this.btnFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFiles.Visible = false;
            this.btnFiles.Click += new System.EventHandler(this.OnFilesClick);
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
            this.btnDeleteFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteFile.Name = "btnPaste";
            this.btnDeleteFile.Size = new System.Drawing.Size(57, 22);
            this.btnDeleteFile.Text = "Șterge";
            this.btnDeleteFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteFile.Visible = false;
            this.btnDeleteFile.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // separatorToolbarTwo
            // 
            this.separatorToolbarTwo.Name = "toolStripSeparator6";
            this.separatorToolbarTwo.Size = new System.Drawing.Size(6, 25);
            // 
            // paneltoolbar
            // 
            this.paneltoolbar.Controls.Add(this.panelExport);
            this.paneltoolbar.Controls.Add(this.tsMenu);
            this.paneltoolbar.AutoSize = true;
            this.paneltoolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneltoolbar.Location = new System.Drawing.Point(0, 0);
            this.paneltoolbar.Name = "paneltoolbar";
            this.paneltoolbar.Size = new System.Drawing.Size(1277, 25);
            this.paneltoolbar.TabIndex = 2827;
            // 
            // panelExport
            // 
            this.panelExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExport.BackColor = System.Drawing.Color.Gainsboro;
            this.panelExport.Controls.Add(this.tsExport);
            this.panelExport.Location = new System.Drawing.Point(641, 0);
            this.panelExport.Name = "panel1";
            this.panelExport.Size = new System.Drawing.Size(636, 25);
            this.panelExport.TabIndex = 1;
            this.panelExport.Visible = false;
            // 
            // tsExport
            // 
            this.tsExport.BackColor = System.Drawing.Color.Transparent;
            this.tsExport.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsExport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExpWord,
            this.tsbExpPDF,
            this.tsbExpExcel});
            this.tsExport.Location = new System.Drawing.Point(517, 1);
            this.tsExport.Name = "tsExport";
            this.tsExport.Size = new System.Drawing.Size(119, 25);
            this.tsExport.TabIndex = 2827;
            this.tsExport.Text = "toolStrip3";
            // 
            // tsbExpWord
            // 
            this.tsbExpWord.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpWord.Image")));
            this.tsbExpWord.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExpWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExpWord.Name = "tsbExpWord";
            this.tsbExpWord.Size = new System.Drawing.Size(39, 22);
            this.tsbExpWord.Text = "Word";
            this.tsbExpWord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsbExpWord.Click += new System.EventHandler(this.OnExportHtmlClick);
            // 
            // tsbExpPDF
            // 
            this.tsbExpPDF.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpPDF.Image")));
            this.tsbExpPDF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExpPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExpPDF.Name = "tsbExpPDF";
            this.tsbExpPDF.Size = new System.Drawing.Size(36, 22);
            this.tsbExpPDF.Text = "PDF";
            this.tsbExpPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsbExpPDF.Click += new System.EventHandler(this.OnExportPdfClick);
            // 
            // tsbExpExcel
            // 
            this.tsbExpExcel.Enabled = false;
            this.tsbExpExcel.Image = ((System.Drawing.Image)(resources.GetObject("tsbExpExcel.Image")));
            this.tsbExpExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbExpExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExpExcel.Name = "tsbExpExcel";
            this.tsbExpExcel.Size = new System.Drawing.Size(43, 22);
            this.tsbExpExcel.Text = "Excel";
            this.tsbExpExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tsbExpExcel.Click += new System.EventHandler(this.OnExportExcelClick);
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
            this.tcView.Controls.Add(this.tpFilterTree);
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
            this.btnAddGridFilter,
            this.btnParticular});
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
            this.btnGridReset.Click += new System.EventHandler(this.OnGridResetClick);
            // 
            // btnAddGridFilter
            // 
            this.btnAddGridFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddGridFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnAddGridFilter.Image")));
            this.btnAddGridFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddGridFilter.Name = "btnAddGridFilter";
            this.btnAddGridFilter.Size = new System.Drawing.Size(35, 22);
            this.btnAddGridFilter.Text = "Filtre soft";
            this.btnAddGridFilter.Visible = false;
            // 
            // btnParticular
            // 
            this.btnParticular.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnParticular.Enabled = false;
            this.btnParticular.Image = ((System.Drawing.Image)(resources.GetObject("particularToolStripButton.Image")));
            this.btnParticular.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnParticular.Name = "particularToolStripButton";
            this.btnParticular.Size = new System.Drawing.Size(71, 22);
            this.btnParticular.Text = "Particular";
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
            // tpFilterTree
            // 
            this.tpFilterTree.BackColor = System.Drawing.Color.Gainsboro;
            this.tpFilterTree.Controls.Add(this.treeFilters);
            this.tpFilterTree.Controls.Add(this.tsTreeFilters);
            this.tpFilterTree.Location = new System.Drawing.Point(23, 4);
            this.tpFilterTree.Name = "tpFilterTree";
            this.tpFilterTree.Size = new System.Drawing.Size(172, 438);
            this.tpFilterTree.TabIndex = 1;
            this.tpFilterTree.Text = "Filtre strict";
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
            // tsTreeFilters
            // 
            this.tsTreeFilters.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tsTreeFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTreeFilterApply,
            this.btnTreeFilterReset,
            this.btnEditorNew,
            this.btnEditorDelete});
            this.tsTreeFilters.Location = new System.Drawing.Point(3, 3);
            this.tsTreeFilters.Name = "branerexTreeToolStrip2";
            this.tsTreeFilters.Size = new System.Drawing.Size(166, 25);
            this.tsTreeFilters.TabIndex = 2;
            this.tsTreeFilters.Text = "toolStrip1";
            // 
            // btnTreeFilterApply
            // 
            this.btnTreeFilterApply.Image = ((System.Drawing.Image)(resources.GetObject("btnTreeReset.Image")));
            this.btnTreeFilterApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeFilterApply.Name = "btnTreeReset";
            this.btnTreeFilterApply.Size = new System.Drawing.Size(31, 22);
            this.btnTreeFilterApply.Text = "...";
            // 
            // btnTreeFilterReset
            // 
            this.btnTreeFilterReset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.btnTreeFilterReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTreeFilterReset.Name = "toolStripButton1";
            this.btnTreeFilterReset.Size = new System.Drawing.Size(23, 22);
            this.btnTreeFilterReset.Text = "Reset";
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
            this.colFileID,
            this.colFileShortName,
            this.colFileName,
            this.colFileType,
            this.colFileMimeName,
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
            // colFileID
            // 
            this.colFileID.DataPropertyName = "FileID";
            this.colFileID.HeaderText = "FileID";
            this.colFileID.Name = "FileID";
            this.colFileID.Visible = false;
            // 
            // colFileShortName
            // 
            this.colFileShortName.DataPropertyName = "FileShortName";
            this.colFileShortName.HeaderText = "Denumire";
            this.colFileShortName.Name = "FileShortName";
            this.colFileShortName.ReadOnly = true;
            this.colFileShortName.Width = 200;
            // 
            // colFileName
            // 
            this.colFileName.DataPropertyName = "FileName";
            this.colFileName.HeaderText = "Nume fișier";
            this.colFileName.Name = "FileName";
            this.colFileName.Visible = false;
            this.colFileName.Width = 180;
            // 
            // colFileType
            // 
            this.colFileType.DataPropertyName = "FileTypeName";
            this.colFileType.HeaderText = "Tip fișier";
            this.colFileType.Name = "FileTypeName";
            this.colFileType.ReadOnly = true;
            this.colFileType.Width = 80;
            // 
            // colFileMimeName
            // 
            this.colFileMimeName.DataPropertyName = "FileMimeName";
            this.colFileMimeName.HeaderText = "Format memorie";
            this.colFileMimeName.Name = "FileMimeName";
            this.colFileMimeName.ReadOnly = true;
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
            this.btnAddFolderFile,
            this.btnDeleteFolderFile});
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
            // btnAddFolderFile
            // 
            this.btnAddFolderFile.Image = ((System.Drawing.Image)(resources.GetObject("btnOkFile.Image")));
            this.btnAddFolderFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddFolderFile.Name = "btnOkFile";
            this.btnAddFolderFile.Size = new System.Drawing.Size(83, 22);
            this.btnAddFolderFile.Text = "<adaugare selectiva>";
            this.btnAddFolderFile.Click += new System.EventHandler(this.OnAddFolderFileClick);
            // 
            // btnDeleteFolderFile
            // 
            this.btnDeleteFolderFile.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelFile.Image")));
            this.btnDeleteFolderFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteFolderFile.Name = "btnCancelFile";
            this.btnDeleteFolderFile.Size = new System.Drawing.Size(94, 22);
            this.btnDeleteFolderFile.Text = "Șterge";
            this.btnDeleteFolderFile.Click += new System.EventHandler(this.OnDeleteFolderFileClick);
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
            this.panelEditor.Validating += new System.ComponentModel.CancelEventHandler(this.OnEditorValidating);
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
            this.btnModifyOk,
            this.lblModifyStatus,
            this.btnModifyCancel,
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
            // btnModifyOk
            // 
            this.btnModifyOk.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyOk.ForeColor = System.Drawing.Color.Blue;
            this.btnModifyOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnModifyOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModifyOk.Name = "btnOk";
            this.btnModifyOk.Size = new System.Drawing.Size(79, 26);
            this.btnModifyOk.Text = "Acceptă";
            this.btnModifyOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModifyOk.Visible = false;
            // 
            // lblModifyStatus
            // 
            this.lblModifyStatus.Name = "branerexLabel4";
            this.lblModifyStatus.Size = new System.Drawing.Size(0, 26);
            this.lblModifyStatus.Text = "   ";
            // 
            // btnModifyCancel
            // 
            this.btnModifyCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnModifyCancel.ForeColor = System.Drawing.Color.Blue;
            this.btnModifyCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnModifyCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModifyCancel.Name = "btnCancel";
            this.btnModifyCancel.Size = new System.Drawing.Size(87, 26);
            this.btnModifyCancel.Text = "Renunţă";
            this.btnModifyCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModifyCancel.Visible = false;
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
            this.Activated += new System.EventHandler(this.OnViewActivated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnViewFormClosed);
            this.Load += new System.EventHandler(this.UpdateEditorPanel);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnViewScroll);
            this.Click += new System.EventHandler(this.OnActivateView);
            this.Resize += new System.EventHandler(this.OnViewResize);
            this.Controls.SetChildIndex(this.paneltoolbar, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.paneltoolbar.ResumeLayout(false);
            this.paneltoolbar.PerformLayout();
            this.panelExport.ResumeLayout(false);
            this.panelExport.PerformLayout();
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
            this.tpFilterTree.ResumeLayout(false);
            this.tpFilterTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
            this.tsTreeFilters.ResumeLayout(false);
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
