/*
 * Shows the rows of the view's list table as a tree in tvView, with a search grid below it that
 * starts collapsed. Users can add root, parent and child rows, open a row for editing, delete a
 * leaf, and copy, cut or paste nodes. BranerexStart asks for the data, and BranerexData checks the
 * configuration, copies the key, display and parent field names onto tvView, and builds the nodes.
 * Each selection event stores the chosen node's Name (its key) in tvView.BranerexValueKey and sets
 * the current primary key; the add, delete and menu handlers read that value back. RefreshViewTree
 * writes an edited row into the list table and its node, and the clipboard fields carry one
 * pending copy or cut to the next paste.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PriteVik
{
    public partial class ViewTree : View
    {
        #region controls
        /// <summary>
        /// Holds the components created with this container, such as the context menu and the
        /// branerex panels; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btnSearch;
        public branerexPanel pUploadOnTree;
        public System.Windows.Forms.ProgressBar pbUploadingView;
        private branerexPanel pUploadInfo;
        public branerexLabel lblUploadingProcentView;
        public branerexLabel lblUploadFileBroswer;
        public branerexLabel lblUploadingView;
        public branerexTreeView tvView;
        protected System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem cmCopy;
        private System.Windows.Forms.ToolStripMenuItem cmCut;
        private System.Windows.Forms.ToolStripMenuItem cmPaste;
        private System.Windows.Forms.ToolStripMenuItem cmModify;
        private System.Windows.Forms.ToolStripMenuItem cmDelete;
        private System.Windows.Forms.ToolStripMenuItem cmExtra;
        public System.Windows.Forms.SplitContainer scSearch;
        public System.Windows.Forms.DataGridView gridResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        #endregion controls

        /// <summary>
        /// Set only when BranerexData receives an alias equal to Constants.Files; it then takes
        /// Intf.BranerexTableServer.
        /// </summary>
        private DataTable tableServer = null;
        public int currentUpload;
        public List<string> listFiles = new List<string>();
        public List<string> listParinteID = new List<string>();
        public List<string> listID = new List<string>();
        public List<short> listIsDirectory = new List<short>();
        private TreeNode nodeTarget = null;

        #region constructori
        /// <summary>
        /// Only builds the controls; the view field and TypeList are left as the base class sets
        /// them.
        /// </summary>
        public ViewTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets view to this instance, so the view.* members used throughout the class point to
        /// this tree's own table and settings.
        /// </summary>
        public ViewTree(bool bView)
            : base(bView)
        {
            InitializeComponent();
            view = this;
            TypeList = PriteVik.Constants.Grid;
        }

        /// <summary>
        /// Passes the lookup to the base class and only builds the controls.
        /// </summary>
        public ViewTree(Lookup _lookup)
            : base(_lookup)
        {
            InitializeComponent();
        }
        #endregion constructori

        /// <summary>
        /// Disposes the component container before the base class releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Nesting: the tree sits in scFiles.Panel1, scFiles sits in scSearch.Panel1, and
        /// gridResult fills scSearch.Panel2, which starts collapsed until a search or btnSearch
        /// opens it. pUploadOnTree starts hidden. Every SuspendLayout or BeginInit call here has a
        /// matching ResumeLayout or EndInit at the end, so layout runs once after all properties
        /// are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTree));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.lblUploadFileBroswer = new branerexLabel();
            this.tvView = new branerexTreeView(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmCut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.cmModify = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmExtra = new System.Windows.Forms.ToolStripMenuItem();
            this.lblUploadingView = new branerexLabel();
            this.pbUploadingView = new System.Windows.Forms.ProgressBar();
            this.pUploadOnTree = new branerexPanel(this.components);
            this.pUploadInfo = new branerexPanel(this.components);
            this.lblUploadingProcentView = new branerexLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.scSearch = new System.Windows.Forms.SplitContainer();
            this.gridResult = new System.Windows.Forms.DataGridView();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtColumnsView.Columns.AddRange(new DataColumn[] { new DataColumn("COLUMN_NAME"), new DataColumn("CAPTION"), new DataColumn("WIDTH_COLUMN"), new DataColumn("COLUMN_ORDER"), new DataColumn("TEXT_ALIGN"), new DataColumn("DATA_TYPE") });
            this.dtFiltersView.Columns.AddRange(new DataColumn[] { new DataColumn("COLUMN_NAME"), new DataColumn("CAPTION"), new DataColumn("DESCRIPTION"), new DataColumn("heigthRow"), new DataColumn("DATA_TYPE") });
            this.paneltoolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
            this.scFilter.Panel1.SuspendLayout();
            this.scFilter.Panel2.SuspendLayout();
            this.scFilter.SuspendLayout();
            this.tcView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
            this.tsMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).BeginInit();
            this.scEditor.Panel1.SuspendLayout();
            this.scEditor.Panel2.SuspendLayout();
            this.scEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).BeginInit();
            this.scFiles.Panel1.SuspendLayout();
            this.scFiles.Panel2.SuspendLayout();
            this.scFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).BeginInit();
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.panelAntet.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.pUploadOnTree.SuspendLayout();
            this.pUploadInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scSearch)).BeginInit();
            this.scSearch.Panel1.SuspendLayout();
            this.scSearch.Panel2.SuspendLayout();
            this.scSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).BeginInit();
            this.SuspendLayout();
            // 
            // paneltoolbar
            // 
            this.paneltoolbar.Size = new System.Drawing.Size(800, 40);
            // 
            // scFilter
            // 
            this.scFilter.Panel2.Controls.Add(this.scSearch);
            this.scFilter.Panel2.Controls.Add(this.pUploadOnTree);
            this.scFilter.Size = new System.Drawing.Size(800, 420);
            // 
            // tcView
            // 
            this.tcView.Size = new System.Drawing.Size(200, 420);
            // 
            // tsMenu
            // 
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSearch});
            this.tsMenu.Size = new System.Drawing.Size(800, 40);
            // 
            // tpFilterGrid
            // 
            this.tpFilterGrid.Size = new System.Drawing.Size(192, 394);
            // 
            // scEditor
            // 
            this.scEditor.Size = new System.Drawing.Size(596, 420);
            this.scEditor.SplitterDistance = 300;
            // 
            // scFiles
            // 
            this.scFiles.Panel1.Controls.Add(this.tvView);
            this.scFiles.Panel1.Controls.Add(this.panel2);
            this.scFiles.Panel1.Controls.Add(this.panel1);
            this.scFiles.Size = new System.Drawing.Size(596, 300);
            // 
            // gridFile
            // 
            this.gridFile.AutoGenerateColumns = false;
            this.gridFile.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.gridFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            // 
            // panelAntet
            // 
            this.panelAntet.Size = new System.Drawing.Size(800, 40);
            // 
            // btnSearch
            // 
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(50, 37);
            this.btnSearch.Text = "Search";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblUploadFileBroswer
            // 
            this.lblUploadFileBroswer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUploadFileBroswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUploadFileBroswer.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblUploadFileBroswer.Location = new System.Drawing.Point(3, 25);
            this.lblUploadFileBroswer.Name = "lblUploadFileBroswer";
            this.lblUploadFileBroswer.BranerexIntl = 0;
            this.lblUploadFileBroswer.Size = new System.Drawing.Size(290, 18);
            this.lblUploadFileBroswer.TabIndex = 1;
            this.lblUploadFileBroswer.Text = "File";
            this.lblUploadFileBroswer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tvView
            // 
            this.tvView.Admin = false;
            this.tvView.AllowDrop = true;
            this.tvView.BackColor = System.Drawing.Color.White;
            this.tvView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvView.ContextMenuStrip = this.contextMenu;
            this.tvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tvView.Indent = 19;
            this.tvView.ItemHeight = 20;
            this.tvView.LineColor = System.Drawing.Color.Gray;
            this.tvView.Location = new System.Drawing.Point(5, 5);
            this.tvView.Margin = new System.Windows.Forms.Padding(0);
            this.tvView.Name = "tvView";
            this.tvView.BranerexFieldDisplay = null;
            this.tvView.BranerexFieldID = null;
            this.tvView.BranerexFieldKey = "";
            this.tvView.BranerexParentID = null;
            this.tvView.BranerexServerTableName = "";
            this.tvView.BranerexTypeFieldName = null;
            this.tvView.BranerexValueKey = "";
            this.tvView.Size = new System.Drawing.Size(591, 295);
            this.tvView.TabIndex = 0;
            this.tvView.Table = null;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCopy,
            this.cmCut,
            this.cmPaste,
            this.cmModify,
            this.cmDelete,
            this.cmExtra});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(153, 136);
            this.contextMenu.Opened += new System.EventHandler(this.contextMenu_Opened);
            this.contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            // 
            // cmCopy
            // 
            this.cmCopy.Name = "cmCopy";
            this.cmCopy.Size = new System.Drawing.Size(152, 22);
            this.cmCopy.Text = "Copy";
            // 
            // cmCut
            // 
            this.cmCut.Name = "cmCut";
            this.cmCut.Size = new System.Drawing.Size(152, 22);
            this.cmCut.Text = "Cut";
            // 
            // cmPaste
            // 
            this.cmPaste.Name = "cmPaste";
            this.cmPaste.Size = new System.Drawing.Size(152, 22);
            this.cmPaste.Text = "Paste";
            // 
            // cmModify
            // 
            this.cmModify.Name = "cmModify";
            this.cmModify.Size = new System.Drawing.Size(152, 22);
            this.cmModify.Text = "Modify";
            this.cmModify.Visible = false;
            // 
            // cmDelete
            // 
            this.cmDelete.Name = "cmDelete";
            this.cmDelete.Size = new System.Drawing.Size(152, 22);
            this.cmDelete.Text = "Delete";
            this.cmDelete.Visible = false;
            // 
            // cmExtra
            // 
            this.cmExtra.Name = "cmExtra";
            this.cmExtra.Size = new System.Drawing.Size(152, 22);
            this.cmExtra.Text = "Options";
            // 
            // lblUploadingView
            // 
            this.lblUploadingView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUploadingView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUploadingView.ForeColor = System.Drawing.Color.DarkRed;
            this.lblUploadingView.Location = new System.Drawing.Point(3, 5);
            this.lblUploadingView.Name = "lblUploadingView";
            this.lblUploadingView.BranerexIntl = 0;
            this.lblUploadingView.Size = new System.Drawing.Size(150, 18);
            this.lblUploadingView.TabIndex = 0;
            this.lblUploadingView.Text = "Uploading...";
            // 
            // pbUploadingView
            // 
            this.pbUploadingView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pbUploadingView.Location = new System.Drawing.Point(5, 60);
            this.pbUploadingView.Name = "pbUploadingView";
            this.pbUploadingView.Size = new System.Drawing.Size(296, 18);
            this.pbUploadingView.TabIndex = 1;
            // 
            // pUploadOnTree
            // 
            this.pUploadOnTree.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pUploadOnTree.BackColor = System.Drawing.Color.DarkGray;
            this.pUploadOnTree.Controls.Add(this.pbUploadingView);
            this.pUploadOnTree.Controls.Add(this.pUploadInfo);
            this.pUploadOnTree.Location = new System.Drawing.Point(145, 160);
            this.pUploadOnTree.Name = "pUploadOnTree";
            this.pUploadOnTree.Size = new System.Drawing.Size(306, 84);
            this.pUploadOnTree.TabIndex = 1;
            this.pUploadOnTree.Visible = false;
            // 
            // pUploadInfo
            // 
            this.pUploadInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pUploadInfo.BackColor = System.Drawing.Color.LightGray;
            this.pUploadInfo.Controls.Add(this.lblUploadingProcentView);
            this.pUploadInfo.Controls.Add(this.lblUploadFileBroswer);
            this.pUploadInfo.Controls.Add(this.lblUploadingView);
            this.pUploadInfo.Location = new System.Drawing.Point(5, 5);
            this.pUploadInfo.Name = "pUploadInfo";
            this.pUploadInfo.Size = new System.Drawing.Size(296, 50);
            this.pUploadInfo.TabIndex = 0;
            // 
            // lblUploadingProcentView
            // 
            this.lblUploadingProcentView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUploadingProcentView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUploadingProcentView.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblUploadingProcentView.Location = new System.Drawing.Point(230, 5);
            this.lblUploadingProcentView.Name = "lblUploadingProcentView";
            this.lblUploadingProcentView.BranerexIntl = 0;
            this.lblUploadingProcentView.Size = new System.Drawing.Size(60, 18);
            this.lblUploadingProcentView.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 295);
            this.panel2.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(596, 5);
            this.panel1.TabIndex = 1;
            // 
            // scSearch
            // 
            this.scSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSearch.Location = new System.Drawing.Point(0, 0);
            this.scSearch.Name = "scSearch";
            this.scSearch.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scSearch.Panel1
            // 
            this.scSearch.Panel1.Controls.Add(this.scFiles);
            // 
            // scSearch.Panel2
            // 
            this.scSearch.Panel2.Controls.Add(this.gridResult);
            this.scSearch.Panel2Collapsed = true;
            this.scSearch.Size = new System.Drawing.Size(596, 420);
            this.scSearch.SplitterDistance = 300;
            this.scSearch.SplitterWidth = 2;
            this.scSearch.TabIndex = 2;
            // 
            // gridResult
            // 
            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.AllowUserToDeleteRows = false;
            this.gridResult.AllowUserToOrderColumns = true;
            this.gridResult.AllowUserToResizeColumns = false;
            this.gridResult.AllowUserToResizeRows = false;
            this.gridResult.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridResult.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResult.Location = new System.Drawing.Point(0, 0);
            this.gridResult.Name = "gridResult";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridResult.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridResult.Size = new System.Drawing.Size(596, 116);
            this.gridResult.TabIndex = 0;
            this.gridResult.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridResult_SelectNode);
            // 
            // colID
            // 
            this.colID.HeaderText = "ID";
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Visible = false;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 400;
            // 
            // ViewTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = PriteVik.Constants.Grid;
            this.Text = "Tree view";
            this.Controls.SetChildIndex(this.paneltoolbar, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.paneltoolbar.ResumeLayout(false);
            this.paneltoolbar.PerformLayout();
            this.scFilter.Panel1.ResumeLayout(false);
            this.scFilter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
            this.scFilter.ResumeLayout(false);
            this.tcView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.scEditor.Panel1.ResumeLayout(false);
            this.scEditor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditor)).EndInit();
            this.scEditor.ResumeLayout(false);
            this.scFiles.Panel1.ResumeLayout(false);
            this.scFiles.Panel2.ResumeLayout(false);
            this.scFiles.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scFiles)).EndInit();
            this.scFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).EndInit();
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.pUploadOnTree.ResumeLayout(false);
            this.pUploadInfo.ResumeLayout(false);
            this.scSearch.Panel1.ResumeLayout(false);
            this.scSearch.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSearch)).EndInit();
            this.scSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region CheckFields
        /// <summary>
        /// Runs at the start of every BranerexData call, so a view that is missing settings throws
        /// before any data is applied.
        /// </summary>
        private void CheckCommandFields()
        {
            // Each check throws at the first empty setting; the message is the localized prefix
            // followed by the setting's constant name.
            if (string.IsNullOrEmpty(view.BranerexFieldKey)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexFieldKey);
            if (string.IsNullOrEmpty(view.BranerexFieldDisplay)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexFieldDisplay);
            if (string.IsNullOrEmpty(view.BranerexCommand)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexCommand);
            if (string.IsNullOrEmpty(view.BranerexServerTableName)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexServerTableName);
            if (string.IsNullOrEmpty(view.BranerexParentID)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexParentID);
            if (string.IsNullOrEmpty(view.BranerexAddParentCaption)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexAddChildCaption);
            // When a child caption is set, the code sets BranerexSingleEntity to true and requires
            // a type field name, which it copies onto tvView for later type checks. When no child
            // caption is set, the flag is false.
            if (!string.IsNullOrEmpty(view.BranerexAddChildCaption))
            {
                view.BranerexSingleEntity = true;
                if (string.IsNullOrEmpty(view.BranerexTypeFieldName)) throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + Constants.BranerexTypeFieldName);
                tvView.BranerexTypeFieldName = view.BranerexTypeFieldName;
            }
            else
                view.BranerexSingleEntity = false;
        }
        #endregion CheckFields

        #region Properties group
        /// <summary>
        /// Always brings the form to the front, even when GetLoadFlag returns false and nothing is
        /// loaded.
        /// </summary>
        public override void BranerexStart()
        {
            base.BranerexStart();
            this.BringToFront();

            if (!view.GetLoadFlag())
                return;
            // Registers the command as a table with a null filter and then asks for the tables;
            // the rows arrive later through BranerexData.
            AddTableView(BranerexCommand, Utils.Null);
            GetTables(this, false);
        }

        /// <summary>
        /// Applies a loaded table to the tree. It ignores any table whose alias differs from
        /// BranerexCommand, so data meant for another view is not mixed in.
        /// </summary>
        public override void BranerexData(DataTable dt)
        {
            CheckCommandFields();

            if (!Utils.StringEquals(alias_name, BranerexCommand))
                return;
            // The base class receives null here, not dt; the rows used below come from
            // Intf.BranerexTableServer.
            base.BranerexData(null);
            switch (alias_name.ToUpper())
            {
                case Constants.Files:
                    tableServer = Intf.BranerexTableServer;
                    break;
            }

            // RefreshViewTree, DeleteViewRow and the paste handler read these tvView field names.
            // tvView.BranerexFieldID and BranerexFieldKey both receive the same key column.
            tvView.BranerexParentID = BranerexParentID;
            tvView.BranerexFieldID = BranerexFieldKey;
            tvView.BranerexFieldKey = BranerexFieldKey;
            tvView.BranerexFieldDisplay = BranerexFieldDisplay;
            tvView.BranerexServerTableName = BranerexServerTableName;
            // The image list is assigned only once, so a later reload keeps the list already set.
            if (tvView.ImageList == null)
                tvView.ImageList = this.BranerexImageList;

            fileName = Intf.fileName;
            document = Intf.document;
            modul = Intf.modul;
            categorie = Intf.categorie;
            BranerexTableList = Intf.BranerexTableServer;

            // The tree is rebuilt from the list table each time matching data arrives.
            TreeViewDataSource(tvView, view.BranerexTableList, singleEntity);
            dtColumnsView.Clear();

            // Filter rows are seeded only while dtFiltersLeft is empty, so a reload keeps the
            // filters the user has typed.
            if (dtFiltersLeft.Rows.Count == 0)
            {
                dtFiltersLeft.Clear();
                gridFilters.DataSource = dtFiltersLeft;

                // Each dtFiltersView row becomes one filter row holding its caption, an empty
                // value, the Like operator, the column name and a short filter type.
                DataTable dtTmp = dtFiltersView.Copy();
                foreach (DataRow r in dtTmp.Rows)
                    dtFiltersLeft.Rows.Add(new object[] { r[Constants.FieldCaption].ToString(), string.Empty, ConstantsBase.Like, r[Constants.ColumnName].ToString(), Convert.ToInt16(r[Constants.FilterType]) });
                SetFilters(view.BranerexFiltersDock, view.BranerexFiltersType);
           }
            lblStatus.Text = string.Empty;

            this.Refresh();
        }
        #endregion proprietati
        #region CRUD GROUP
        /// <summary>
        /// Builds a row with no parent value, which makes it a root. The key is a new lower-cased,
        /// trimmed GUID, also kept in Intf.newID. The row is typed ParentNode unless the view is
        /// single-entity, and the loading panel is hidden after the insert.
        /// </summary>
        public override void AddRoot()
        {
            Base.bPopulateView = true;
            newRow = view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            if (!singleEntity)
                newRow[tvView.BranerexTypeFieldName] = NodeType.ParentNode;
            InsertView(view.fileName, newRow, BranerexServerTableName);
            Intf.pLoading.Visible = false;
        }

        /// <summary>
        /// With no selected key this falls back to AddRoot. Otherwise it adds a parent-type row
        /// under the selected row, but returns without inserting when the selected row is a child
        /// node or lacks full access.
        /// </summary>
        public override void AddParent()
        {
            string ID = tvView.BranerexValueKey;
            if (string.IsNullOrEmpty(ID))
            {
                AddRoot();
            }
            else
            {
                // The key value is placed inside quotes in a DataTable filter; for example, key
                // column "id" and key "ab" give the filter id='ab'.
                DataRow[] rwx = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, tvView.BranerexValueKey));
                if (!singleEntity)
                    if (rwx != null && rwx.Length > 0 && Convert.ToInt32(rwx[0][tvView.BranerexTypeFieldName]) == NodeType.ChildNode)
                        return;
                if (view.BranerexTableList.Columns.Contains(Constants.SecurityAccessRight))
                    if (!Utils.StringEquals(rwx[0][Constants.SecurityAccessRight], Access.FullAccess))
                        return;

                Base.bPopulateView = true;
                newRow = view.BranerexTableList.NewRow();
                Intf.newID = BranerexGuid.ToLower().Trim();
                newRow[view.BranerexFieldKey] = Intf.newID;
                newRow[BranerexParentID] = ID;
                if (!singleEntity)
                    newRow[tvView.BranerexTypeFieldName] = NodeType.ParentNode;
                InsertView(view.fileName, newRow, tvView.BranerexServerTableName);
                Intf.pLoading.Visible = false;
            }
        }

        /// <summary>
        /// Reads tvView.SelectedNode.Name directly, so a node must be selected. In
        /// non-single-entity mode it returns when no row in the list table has that key. Otherwise
        /// it sets the current key and index and opens the document view.
        /// </summary>
        public override void Modify()
        {
            base.Modify();
            string ID = tvView.SelectedNode.Name;
            DataRow[] rwx;
            if (!singleEntity)
            {
                rwx = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, ID));
                if (!singleEntity)
                    if (rwx == null || rwx.Length == 0)
                        return;
            }
            Intf.SetCurrentPK(view.BranerexServerTableName, ID);
            Base.indexView = tvView.SelectedNode.Index;
            Intf.RunDocumentView(view);
        }

        /// <summary>
        /// Adds a child-type row with an empty display value under the selected key. In
        /// non-single-entity mode the selected row must exist and must not be a child.
        /// </summary>
        public override void AddChild()
        {
            DataRow[] rwx = null;

            rwx = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, tvView.BranerexValueKey));
            if (!view.singleEntity)
                if (rwx == null || rwx.Length == 0 || Convert.ToInt32(rwx[0][tvView.BranerexTypeFieldName]) == NodeType.ChildNode)
                    return;

            if (view.BranerexTableList.Columns.Contains(Constants.SecurityAccessRight))
                if (!Utils.StringEquals(rwx[0][Constants.SecurityAccessRight], Access.FullAccess))
                    return;

            Base.bPopulateView = true;
            newRow = view.BranerexTableList.NewRow();
            Intf.newID = BranerexGuid.ToLower().Trim();
            newRow[view.BranerexFieldKey] = Intf.newID;
            newRow[BranerexParentID] = tvView.BranerexValueKey;
            newRow[BranerexFieldDisplay] = string.Empty;
            if (!singleEntity)
                newRow[tvView.BranerexTypeFieldName] = NodeType.ChildNode;
            // When libraryChildEntity is set, the row is built but not inserted; the loading panel
            // is still hidden.
            if (!libraryChildEntity)
                InsertView(view.fileName, newRow, tvView.BranerexServerTableName);

            Intf.pLoading.Visible = false;
        }

        /// <summary>
        /// Deletes only a selected leaf node; a node with children in the tree returns at once.
        /// </summary>
        public override void DeleteViewRow(List<string> othersRows)
        {
            if (tvView.SelectedNode == null || tvView.SelectedNode.Nodes.Count != 0)
                return;

            DataRow[] rwx;
            rwx = null;

            // Counts rows whose parent is the selected key and whose display is not null. For
            // example, two such rows under key "a" make the method return without deleting.
            rwx = view.BranerexTableList.Select(string.Format("{0}='{1}' and {2} is not null", tvView.BranerexParentID, tvView.BranerexValueKey, tvView.BranerexFieldDisplay));
            if (rwx == null || rwx.Length > 1)
                return;
            // The selected row itself must exist with a non-null display, and it also supplies the
            // access right checked next.
            rwx = view.BranerexTableList.Select(string.Format("{0}='{1}' and {2} is not null", tvView.BranerexFieldID, tvView.BranerexValueKey, tvView.BranerexFieldDisplay));
            if (rwx == null || rwx.Length == 0)
                return;

            if (view.BranerexTableList.Columns.Contains(Constants.SecurityAccessRight))
                if (!Utils.StringEquals(rwx[0][Constants.SecurityAccessRight], Access.FullAccess))
                    return;

            if (!Utils.ConfirmDelete())
                return;
            // The command list is cleared before and after the batch, so commands left from
            // another operation don't run here and these don't leak out. The batch deletes the row
            // and the file rows of the same document, then StartCheckDelete runs.
            Intf.deleteIDs.Clear();
            string PrimaryKeyValue =tvView.SelectedNode.Name;
            Base.branerexCommands.Clear();
            Base.BranerexAddMultiCommand(branerexDelete(view.BranerexServerTableName, PrimaryKeyValue, view.BranerexFieldKey, true));
            Base.BranerexAddMultiCommand("DELETE FROM branerexFiles WHERE psgfiles.document=" + Base.GetParameters(PrimaryKeyValue, Constants.NumeType) + "");
            branerexMultiCommand(ref Base.branerexCommands);
            Base.branerexCommands.Clear();
            StartCheckDelete();
            
            // Clears the stored selection so later add or menu actions do not target the deleted
            // key.
            tvView.BranerexValueKey = string.Empty;
        }

        #endregion CRUD GROUP
        /// <summary>
        /// Clears earlier results and builds strFilters with the Like operator. An empty filter
        /// leaves the grid empty and the results panel as it was.
        /// </summary>
        public override void LookupInView()
        {
            base.LookupInView();
            gridResult.Rows.Clear();
            GetFiltersView(Constants.FilterLike);
            if (string.IsNullOrEmpty(strFilters))
            {
            }
            else
            {
                tvView.Focus();
                DataRow[] rwx = view.BranerexTableList.Select(strFilters);
                if (rwx == null || rwx.Length == 0)
                    return;

                // Each match adds its key to the hidden colID and its display to colName;
                // gridResult_SelectNode later reads the key to find the node.
                for (int i = 0; i < rwx.Length; i++)
                    gridResult.Rows.Add(new object[] { rwx[i][BranerexFieldKey], rwx[i][BranerexFieldDisplay] });
                scSearch.Panel2Collapsed = false;
            }
        }

        #region events
        /// <summary>
        /// In the designer the base OnLoad and the handler wiring are skipped. At run time the tree
        /// events are hooked here rather than in InitializeComponent.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.DesignMode)
            {
            }
            else
            {
                base.OnLoad(e);

                tvView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(tvView_BeforeSelect);
                tvView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(tvView_AfterSelect);

                tvView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvView_NodeMouseClick);
                tvView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(tvView_NodeMouseDoubleClick);
                tvView.KeyUp += new System.Windows.Forms.KeyEventHandler(tvView_KeyUp);

                btnAdd.Visible = false;
                // Single-entity views hide the file button. Otherwise both add buttons take the
                // configured captions, wrapped in newlines.
                if (singleEntity)
                    btnAddfile.Visible = false;
                else
                {
                    btnAddfolder.Text = "\n" + BranerexAddParentCaption + "\n";
                    btnAddfile.Text = "\n" + BranerexAddChildCaption + "\n";
                }
            }
        }

        /// <summary>
        /// Casts view to ViewGrid and works on its gridView. It sets an ascending sort glyph when
        /// no column is sorted and numbers the row headers from 1.
        /// </summary>
        void gridResult_BindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (((ViewGrid)view).gridView.Columns.Count > 0)
            {
                if (((ViewGrid)view).gridView.SortedColumn == null)
                {
                    if (!string.IsNullOrEmpty(BranerexColumnSort))
                        ((ViewGrid)view).gridView.Columns[BranerexColumnSort].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    if (!string.IsNullOrEmpty(BranerexFieldDisplay))
                        ((ViewGrid)view).gridView.Columns[BranerexFieldDisplay].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
            }

            foreach (DataGridViewRow r in ((ViewGrid)view).gridView.Rows)
                r.HeaderCell.Value = (r.Index + 1).ToString().Trim();
            if (((ViewGrid)view).gridView.Rows.Count > 0)
            {
                // Header width comes from the last row's number plus an extra '0' and 8 pixels;
                // with 125 rows, "1250" is measured.
                string h = ((ViewGrid)view).gridView.Rows[((ViewGrid)view).gridView.Rows.Count - 1].HeaderCell.Value.ToString();
                Graphics g = this.CreateGraphics();
                ((ViewGrid)view).gridView.RowHeadersWidth = (int)g.MeasureString(h + '0', this.Font).Width + 8;
                g.Dispose();
            }
            ((ViewGrid)view).gridView.Refresh();
        }

        private void gridResult_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            lblStatus.Text = string.Empty;
        }

        /// <summary>
        /// Keeps Base.indexView equal to the current row of the ViewGrid's gridView.
        /// </summary>
        void gridResult_CurrentCellChanged(object sender, EventArgs e)
        {
            if (((ViewGrid)view).gridView != null && ((ViewGrid)view).gridView.CurrentRow != null)
                Base.indexView = ((ViewGrid)view).gridView.CurrentRow.Index;
        }

        private delegate void TextCallback(string s);
        /// <summary>
        /// Enables or disables the add and delete buttons for the row with key ID. When the row is
        /// missing or the table has no SecurityAccessRight column, the buttons keep their state.
        /// </summary>
        private void UpdateAccessButtons(string ID)
        {
            DataRow[] rws = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, ID));
            if (rws == null || rws.Length == 0)
                return;

            if (view.BranerexTableList.Columns.Contains(Constants.SecurityAccessRight))
                if (!Utils.StringEquals(rws[0][Constants.SecurityAccessRight], Access.FullAccess))
                {
                    // Without full access, both add buttons and delete are disabled together.
                    btnAddfolder.Enabled = btnAddfile.Enabled = btnDelete.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                    // With full access, delete is enabled, and adding is allowed only under rows
                    // that are not child nodes.
                    if (Convert.ToInt32(rws[0][tvView.BranerexTypeFieldName]) == NodeType.ChildNode)
                    {
                        btnAddfolder.Enabled = btnAddfile.Enabled = false;
                    }
                    else
                    {
                        btnAddfolder.Enabled = btnAddfile.Enabled = true;
                    }
                }
        }

        /// <summary>
        /// Records the clicked node's index and key, sets the current key under both the local
        /// table name and the server table name, and refreshes the buttons.
        /// </summary>
        private void tvView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                Base.indexView = e.Node.Index;
                tvView.BranerexValueKey = e.Node.Name;
                Intf.SetCurrentPK(view.BranerexTableList.TableName, tvView.BranerexValueKey);
                Intf.SetCurrentPK(view.BranerexServerTableName, tvView.BranerexValueKey);
                UpdateAccessButtons(tvView.BranerexValueKey);
            }
        }

        /// <summary>
        /// Opens only leaf nodes for editing; a node with children returns so it can expand or
        /// collapse.
        /// </summary>
        void tvView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null || e.Node.Nodes.Count > 0)
                return;

            if (e.Node != null)
            {
                Base.indexView = e.Node.Index;
                tvView.BranerexValueKey = e.Node.Name;
                Intf.SetCurrentPK(view.BranerexTableList.TableName, tvView.BranerexValueKey);
                Intf.SetCurrentPK(view.BranerexServerTableName, tvView.BranerexValueKey);
            }
            view.BranerexEditorType = EditorType.Modify;
            Intf.RunDocumentView(view);
        }

        /// <summary>
        /// Setting SelectedNode in code also raises AfterSelect, so selection by keyboard, paste,
        /// search or RefreshViewTree updates the stored key, ID and buttons here.
        /// </summary>
        private void tvView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                Base.indexView = e.Node.Index;
                tvView.BranerexValueKey = e.Node.Name;
                ID = e.Node.Name;
                Intf.SetCurrentPK(view.BranerexServerTableName, ID);
                UpdateAccessButtons(tvView.BranerexValueKey);
            }
        }

        private void tvView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// The Delete key runs the same path as the delete button, with null arguments, but only
        /// while a node is selected.
        /// </summary>
        private void tvView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                if (tvView.SelectedNode != null)
                    btnDelete_Click(null, null);
        }

        /// <summary>
        /// rowClipboard and nodeClipboard hold the list row and the tree node taken by Copy or Cut.
        /// bCutNode decides whether a paste moves the node or copies the row.
        /// </summary>
        DataRow rowClipboard = null;
        TreeNode nodeClipboard = null;
        bool bCutNode = false;

        /// <summary>
        /// Paste is handled first. Its target is the selected node, or the tree root when nothing
        /// is selected, in which case strID is empty. The other items below need a selected node.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Equals(cmPaste))
            {
                string strID;
                TreeNode nodePaste = tvView.SelectedNode;
                strID = nodePaste == null ? string.Empty : nodePaste.Name;
                if (nodeClipboard == null || rowClipboard == null)
                    return;

                // Copy-paste builds a new row from the clipboard row with a new GUID key and the
                // target as parent. GetNameNode prefixes the name until no sibling has the same
                // name.
                if (!bCutNode)
                {
                    newRow = CopyDataRow(view.BranerexTableList, rowClipboard);
                    Intf.newID = BranerexGuid.ToLower().Trim();
                    newRow[view.BranerexFieldKey] = Intf.newID;
                    newRow[tvView.BranerexParentID] = strID;
                    newRow[tvView.BranerexFieldDisplay] = GetNameNode(strID, nodeClipboard.Text);

                    // When the server table name contains Constants.Files, the row insert and a
                    // linked file record run together as one batch. The batch also sets docid to
                    // the clipboard row's parent value on file rows of the new document.
                    if (BranerexServerTableName.ToLower().Contains(Constants.Files))
                    {
                        Base.branerexCommands.Clear();
                        Base.BranerexAddMultiCommand(branerexInsert(newRow, view.BranerexServerTableName, true, 0));
                        insert_fields = string.Empty;
                        AddField(Constants.Document, Intf.newID, Constants.NumeType);
                        AddField(BranerexParentID, Intf.newID, Constants.NumeType);
                        AddField(Constants.Modul, Constants.Document, Constants.TextType);
                        AddField(Constants.Categorie, Constants.Document, Constants.TextType);
                        AddField(Constants.DataInsert, DateTime.Now.ToString(), Constants.DateType);
                        AddField(Constants.UserIntID, Intf.userid, Constants.NumeType);
                        AddField(Constants.Categorie, Constants.Document, Constants.TextType);
                        Base.BranerexAddMultiCommand(branerexInsertFields(insert_fields, Constants.BranerexFiles, true));
                        Base.BranerexAddMultiCommand("UPDATE branerexFiles SET psgfiles.docid=" + Base.GetParameters(rowClipboard[BranerexParentID].ToString(), Constants.NumeType) + " WHERE psgfiles.document=" + Base.GetParameters(Intf.newID, Constants.NumeType) + "");
                        branerexMultiCommand(ref Base.branerexCommands);
                        Base.branerexCommands.Clear();
                        StartCheckInsert(newRow, 0);
                    }
                    else
                    {
                        branerexInsert(newRow, view.BranerexServerTableName, false, 0);
                    }
                    bCutNode = true;
                }
                else
                {
                    // Cut-paste only changes the parent column on the server and moves the
                    // existing node under the target, or to the root, then selects it.
                    Base.KeyClause = Base.GetParameters(nodeClipboard.Name, Constants.NumeType);
                    Base.value = Base.GetParameters(strID, Constants.NumeType);
                    Intf.send_command("UPDATE " + view.BranerexServerTableName + " SET parinte=" + Base.value + " WHERE " + view.BranerexFieldKey + "=" + Base.KeyClause);
                    
                    if (nodePaste != null)
                        nodePaste.Nodes.Add(nodeClipboard);
                    else
                        tvView.Nodes.Add(nodeClipboard);
                    tvView.SelectedNode = nodeClipboard;
                }
                // The clipboard is emptied after any paste, so each Copy or Cut allows one paste.
                nodeClipboard = null;
                rowClipboard = null;

            }
            if (tvView.SelectedNode == null)
                return;

            if (e.ClickedItem.Equals(cmModify))
                btnModify_Click(e.ClickedItem, null);
            if (e.ClickedItem.Equals(cmDelete))
                btnDelete_Click(e.ClickedItem, null);
            if (e.ClickedItem.Equals(cmCut))
            {
                // Cut removes the node from the tree at once, but its row stays in the list table
                // until the paste moves it. The row is found by key and the first match is taken.
                nodeClipboard = tvView.SelectedNode;
                nodeClipboard.Remove();
                rowClipboard = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, nodeClipboard.Name))[0];
                bCutNode = true;
            }
            if (e.ClickedItem.Equals(cmCopy))
            {
                nodeClipboard = tvView.SelectedNode;
                rowClipboard = view.BranerexTableList.Select(string.Format("{0}='{1}'", view.BranerexFieldKey, nodeClipboard.Name))[0];
                bCutNode = false;
            }
        }

        /// <summary>
        /// Sets bPopulateView before its guards. When there is no selection, or the key is not in
        /// the table, the items keep the state they had the last time.
        /// </summary>
        private void contextMenu_Opened(object sender, EventArgs e)
        {
            Base.bPopulateView = true;
            if (string.IsNullOrEmpty(tvView.BranerexValueKey) || tvView.SelectedNode == null)
                return;

            DataRow[] rw = view.BranerexTableList.Select(view.BranerexFieldKey + "='" + tvView.BranerexValueKey + "'");
            if (rw == null || rw.Length == 0)
                return;
            cmDelete.Enabled = true;
            cmCopy.Enabled = true;
            cmCut.Enabled = true;
            cmPaste.Enabled = true;
            // Paste is enabled only while the clipboard holds a node, and Cut is disabled then, so
            // a second cut cannot replace a pending one.
            if (nodeClipboard == null)
                cmPaste.Enabled = false;
            else
                cmCut.Enabled = false;
            // The node's ImageIndex is compared with NodeType.ParentNode, so parent-type nodes
            // cannot be opened with Modify in non-single-entity mode.
            if (!singleEntity && tvView.SelectedNode.ImageIndex == NodeType.ParentNode)
                cmModify.Enabled = false;
            // Nodes that have children cannot be deleted or copied from the menu.
            if (tvView.SelectedNode.Nodes.Count > 0)
            {
                cmDelete.Enabled = false;
                cmCopy.Enabled = false;
            }
        }

        /// <summary>
        /// Shows or hides the search results under the tree.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            scSearch.Panel2Collapsed = !scSearch.Panel2Collapsed;
        }

        /// <summary>
        /// Runs on CellEnter and ignores calls made while the grid doesn't have focus. Column 0
        /// holds the hidden key, which is used to find and select the matching tree node.
        /// </summary>
        private void gridResult_SelectNode(object sender, DataGridViewCellEventArgs e)
        {
            if (!gridResult.Focused)
                return;
            if (gridResult.CurrentRow != null)
                gridResult.CurrentRow.Selected = true;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            TreeNode node = FindNode(tvView, gridResult[0, e.RowIndex].Value);
            if (node != null)
                tvView.SelectedNode = node;
        }
        #endregion events

        /// <summary>
        /// Writes an edited row back into the tree. It stops with a message when the key or display
        /// field name on tvView is missing, and returns when the row is null or its display is
        /// empty.
        /// </summary>
        public virtual void RefreshViewTree(DataRow rowDoc, ViewTree view)
        {
            DataRow newRowRefresh = null;
            if (string.IsNullOrEmpty(tvView.BranerexFieldID))
            {
                MessageBox.Show("Nu ati completat numele campului cheie in proprietatile unitatii ViewTree(tvView.BranerexFieldID)");
                return;
            }
            if (string.IsNullOrEmpty(tvView.BranerexFieldDisplay))
            {
                MessageBox.Show("Nu ati completat numele campului display in proprietatile unitatii ViewTree(tvView.BranerexFieldDisplay)");
                return;
            }
            if (rowDoc == null) return;
            tvView.Focus();
            string id = rowDoc[tvView.BranerexFieldID].ToString();
            string name = rowDoc[tvView.BranerexFieldDisplay].ToString();
            if (string.IsNullOrEmpty(name)) return;
            // Nodes are searched in the tree of the view passed in, while rows are read from and
            // added to this.view's list table.
            TreeNode[] nodes = view.tvView.Nodes.Find(id, true);
            // When no node with the key exists, a copy of the row is inserted at index 0 of the
            // list table. It gets full access when the access column exists, the current keys are
            // set to the lower-cased id, a node is added, and the search runs again.
            if (nodes == null || nodes.Length == 0)
            {
                newRowRefresh = CopyDataRow(this.view.BranerexTableList, rowDoc);
                if (this.view.BranerexTableList.Columns.Contains(Constants.SecurityAccessRight))
                    newRowRefresh[Constants.SecurityAccessRight] = Access.FullAccess;
                this.view.BranerexTableList.Rows.InsertAt(newRowRefresh, 0);
                
                SetCurrentPK(this.view.BranerexTableList.TableName, id.ToLower());
                SetCurrentPK(this.view.BranerexServerTableName, id.ToLower());
                AddNewNodeXView(tvView, newRowRefresh, singleEntity);

                nodes = view.tvView.Nodes.Find(id, true);
            }
            // The first row whose key equals the edited row's key takes every column that the
            // edited row also has; null values are written as DBNull.
            foreach (DataRow r in this.view.BranerexTableList.Rows)
            {
                if (Utils.StringEquals(r[this.view.BranerexFieldKey], rowDoc[this.view.BranerexFieldKey]))
                {
                    foreach (DataColumn dc in this.view.BranerexTableList.Columns)
                    {
                        if (!rowDoc.Table.Columns.Contains(dc.ColumnName))
                            continue;
                        // A column whose DataType.Name equals Constants.DataInsert and whose value
                        // equals Utils.NullDateTime is stored as DBNull instead of that value.
                        if (Utils.StringEquals(dc.DataType.Name, Constants.DataInsert))
                        {
                            if (Convert.ToDateTime(rowDoc[dc.ColumnName]) == Utils.NullDateTime)
                            {
                                r[dc] = DBNull.Value;
                                continue;
                            }
                        }
                        if (rowDoc[dc.ColumnName] != null && rowDoc[dc.ColumnName] != DBNull.Value)
                            r[dc.ColumnName] = rowDoc[dc.ColumnName];
                        else
                            r[dc.ColumnName] = DBNull.Value;
                    }
                    Base.bPopulateView = true;
                    break;
                }
            }

            // The node is renamed and selected, and the filter grid is cleared, so the edited row
            // is not hidden by an old filter.
            nodes[0].Text = name;
            view.tvView.SelectedNode = nodes[0];
            ClearGridFiltre(gridFilters, ref strFilters);
            tvView.Refresh();
            tvView.Focus();
            tvView.Select();
        }

        #region pozitie nodul curent
        /// <summary>
        /// Returns a display name for a new row under parentID that no sibling already uses. Each
        /// pass scans all rows and adds Constants.Character in front of the name for every clash,
        /// then repeats until a pass finds none. For example, if siblings "a" and
        /// Constants.Character + "a" exist, two passes return the name with two prefixes.
        /// </summary>
        public string GetNameNode(string parentID, string file)
        {
            bool n;
            do
            {
                n = false;
                foreach (DataRow r in view.BranerexTableList.Rows)
                {
                    // Deleted rows are skipped because reading their current field values throws.
                    if (r.RowState == DataRowState.Deleted)
                        continue;
                    if (Utils.StringEquals(parentID, r[tvView.BranerexParentID]) && Utils.StringEquals(file, r[tvView.BranerexFieldDisplay]))
                    {
                        file = Constants.Character + file;
                        n = true;
                    }
                }
            }
            while (n);

            return file;
        }
        #endregion pozitie nodul curent
    }
}
