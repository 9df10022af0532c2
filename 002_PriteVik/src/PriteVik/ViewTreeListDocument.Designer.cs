using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.CSharp;

namespace PriteVik
{
  public partial class ViewTreeListDocument : View
  {
    private void InitializeComponent ()
		{
      this.components = new System.ComponentModel.Container();
			this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPasteRoot = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPasteFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRename = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.pUploadOnTree = new branerexPanel(this.components);
			this.lblCancelUpload = new System.Windows.Forms.Label();
			this.pbUploadingView = new System.Windows.Forms.ProgressBar();
			this.pUploadOnTreeTitle = new branerexPanel(this.components);
			this.lblUploadingProcentView = new branerexLabel();
			this.lblUploadFileBroswer = new branerexLabel();
			this.lblUploadingView = new branerexLabel();
		    this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLink = new System.Windows.Forms.DataGridViewLinkColumn();

			this.edResults = new System.Windows.Forms.TextBox();
			this.tcFlow = new System.Windows.Forms.TabControl();
			this.tpArchive = new System.Windows.Forms.TabPage();
			this.tlView = new branerexTreeList();
			this.tpFlow = new System.Windows.Forms.TabPage();
			this.dtColumnsView.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn("FieldName"), new System.Data.DataColumn("ColumnName"), new System.Data.DataColumn("Width"), new System.Data.DataColumn("Order"), new System.Data.DataColumn("Align"), new System.Data.DataColumn("mimetype") });
			this.dtFiltersView.Columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn("FieldName"), new System.Data.DataColumn("ColumnName"), new System.Data.DataColumn("Description"), new System.Data.DataColumn("FilterType"), new System.Data.DataColumn("mimetype"), new System.Data.DataColumn("FieldCaption", typeof(string), "FieldName") });
			this.paneltoolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scFilter)).BeginInit();
			this.scFilter.Panel1.SuspendLayout();
			this.scFilter.Panel2.SuspendLayout();
			this.scFilter.SuspendLayout();
			this.tcView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeFilters)).BeginInit();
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
			this.treeContextMenu.SuspendLayout();
			this.pUploadOnTree.SuspendLayout();
			this.pUploadOnTreeTitle.SuspendLayout();
			this.tcFlow.SuspendLayout();
			this.tpArchive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tlView)).BeginInit();
			this.SuspendLayout();

			this.paneltoolbar.Size = new System.Drawing.Size(335, 39); 
			this.scFilter.Panel2.BackColor = Color.White;
			this.scFilter.Panel2.Controls.Add(this.pUploadOnTree);
			this.scFilter.Size = new System.Drawing.Size(335, 648);
			this.tcView.Size = new System.Drawing.Size(335, 514);
			this.tsMenu.Size = new System.Drawing.Size(335, 98);
			this.tpFilterGrid.Size = new System.Drawing.Size(327, 488);			
			this.scEditor.Size = new System.Drawing.Size(335, 610);
			this.scEditor.SplitterDistance = 200;
			this.scFiles.Panel1.Controls.Add(this.tcFlow);
			this.scFiles.Size = new System.Drawing.Size(1271, 644);
			this.gridFile.AutoGenerateColumns = false;
			this.gridFile.RowTemplate.DefaultCellStyle.Font = new Font("Tahoma", 11);
			this.gridFile.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(82, 159, 250);
			this.panelAntet.Size = new System.Drawing.Size(1271, 30);

			// 
			// contextMenuStrip1
			// 
			this.treeContextMenu.Items.AddRange(new[] { 
            this.menuCut, this.menuCopy, this.menuPaste,
            this.menuPasteRoot, this.menuPasteFiles, this.menuDelete,
            this.menuOpenFolder,  this.menuExpandAll, this.menuCollapseAll,
            this.menuRename                
            });
			this.treeContextMenu.Name = "contextMenuStrip1";
			this.treeContextMenu.Size = new System.Drawing.Size(175, 220);
			this.treeContextMenu.Opened += new System.EventHandler(this.OnTreeMenuOpened);
			this.treeContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.OnTreeMenuItemClicked);

			// 
			// toolStripMenuItem1
			// 
			this.menuCut.Name = "toolStripMenuItem1";
			this.menuCut.Size = new System.Drawing.Size(174, 22);
			this.menuCut.Text = "Новый элемент";
			// 
			// toolStripMenuItem2
			// 
			this.menuCopy.Name = "toolStripMenuItem2";
			this.menuCopy.Size = new System.Drawing.Size(174, 22);
			this.menuCopy.Text = "Редактировать";
			// 
			// toolStripMenuItem3
			// 
			this.menuPaste.Name = "toolStripMenuItem3";
			this.menuPaste.Size = new System.Drawing.Size(174, 22);
			this.menuPaste.Text = "Удалить элемент";

			// 
			// toolStripMenuItem4
			// 
			this.menuPasteRoot.Name = "toolStripMenuItem4";
			this.menuPasteRoot.Size = new System.Drawing.Size(174, 22);
			this.menuPasteRoot.Text = "Обновить";
			this.menuPasteRoot.Visible = false;

			// 
			// menuRename
			// 
            this.menuRename.Name = "menuRename";
			this.menuRename.Size = new System.Drawing.Size(174, 22);
			this.menuRename.Text = "Искать в файле";

			// 
			// toolStripMenuItem6
			// 
			this.menuDelete.Name = "toolStripMenuItem6";
			this.menuDelete.Size = new System.Drawing.Size(174, 22);
			this.menuDelete.Text = "Смотреть аудит";
			this.menuDelete.Visible = false;


			// 
			// toolStripMenuItem9
			// 
			this.menuOpenFolder.Name = "toolStripMenuItem9";
			this.menuOpenFolder.Size = new System.Drawing.Size(174, 22);
			this.menuOpenFolder.Text = "Установить файл";
			this.menuOpenFolder.Click += new System.EventHandler(this.OnOpenFolderClick);
			// 
			// toolStripMenuItem10
			// 
			this.menuExpandAll.Name = "toolStripMenuItem10";
			this.menuExpandAll.Size = new System.Drawing.Size(174, 22);
			this.menuExpandAll.Text = "Выгрузить в папку...";
			this.menuExpandAll.Visible = false;
			this.menuExpandAll.Click += new System.EventHandler(this.ExpandAllClick);
			// 
			// toolStripMenuItem11
			// 
			this.menuCollapseAll.Name = "toolStripMenuItem11";
			this.menuCollapseAll.Size = new System.Drawing.Size(174, 22);
			this.menuCollapseAll.Text = "Выгрузить в папку...";
			this.menuCollapseAll.Visible = false;
			this.menuCollapseAll.Click += new System.EventHandler(this.CollapseAllClick);

            // 
            // menuPasteFiles
            // 
            this.menuPasteFiles.Name = "menuProperties";
            this.menuPasteFiles.Size = new System.Drawing.Size(174, 22);
            this.menuPasteFiles.Text = "Архивировать";
            this.menuPasteFiles.Click += new System.EventHandler(this.OnPasteFromClipboard);


            //
            // pUploadOnTree
            //
            pUploadOnTree.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
			this.pUploadOnTree.BackColor = System.Drawing.Color.DarkGray;
			this.pUploadOnTree.Controls.Add(this.lblCancelUpload);
			this.pUploadOnTree.Controls.Add(this.pbUploadingView);
			this.pUploadOnTree.Controls.Add(this.pUploadOnTreeTitle);
			this.pUploadOnTree.Location = new System.Drawing.Point(271, 158);
			this.pUploadOnTree.Name = "pUploadOnTree";
			this.pUploadOnTree.Size = new System.Drawing.Size(294, 131);
			this.pUploadOnTree.TabIndex = 5;
			this.pUploadOnTree.Visible = false;
			this.pUploadOnTree.VisibleChanged += new System.EventHandler(this.UpdateControlsEnabled);
			// 
			// lblUploadingViewOnTree
			// 
			this.lblCancelUpload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblCancelUpload.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCancelUpload.ForeColor = System.Drawing.Color.Firebrick;
			this.lblCancelUpload.Location = new System.Drawing.Point(5, 98);
			this.lblCancelUpload.Name = "lblUploadingViewOnTree";
			this.lblCancelUpload.Size = new System.Drawing.Size(284, 29);
			this.lblCancelUpload.TabIndex = 2;
			this.lblCancelUpload.Text = "ANULEAZA";
			this.lblCancelUpload.Click += new System.EventHandler(this.CancelUploadClick);
			// 
			// pbUploadingViewOnTree
			// 
            this.pbUploadingView.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)
                                                                                       | AnchorStyles.Right)));
			this.pbUploadingView.Location = new System.Drawing.Point(5, 51);
			this.pbUploadingView.Name = "pbUploadingViewOnTree";
			this.pbUploadingView.Size = new System.Drawing.Size(283, 45);
			this.pbUploadingView.TabIndex = 3;
			// 
			// pUploadOnTreeTitle
			// 
			this.pUploadOnTreeTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                                   | AnchorStyles.Left)
                                                                   | AnchorStyles.Right)));
			this.pUploadOnTreeTitle.BackColor = System.Drawing.Color.LightGray;
			this.pUploadOnTreeTitle.Controls.Add(this.lblUploadingProcentView);
			this.pUploadOnTreeTitle.Controls.Add(this.lblUploadFileBroswer);
			this.pUploadOnTreeTitle.Controls.Add(this.lblUploadingView);
			this.pUploadOnTreeTitle.Location = new System.Drawing.Point(2, 4);
			this.pUploadOnTreeTitle.Name = "pUploadOnTreeTitle";
			this.pUploadOnTreeTitle.Size = new System.Drawing.Size(290, 41);
			this.pUploadOnTreeTitle.TabIndex = 1;
			// 
			// lblUploadingProcentView
			// 
            this.lblUploadingProcentView.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.lblUploadingProcentView.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUploadingProcentView.ForeColor = System.Drawing.Color.SeaGreen;
			this.lblUploadingProcentView.Location = new System.Drawing.Point(243, 3);
			this.lblUploadingProcentView.Name = "lblUploadingProcentView";
			this.lblUploadingProcentView.BranerexIntl = 0;
            this.lblUploadingProcentView.Size = new System.Drawing.Size(45, 32);
			this.lblUploadingProcentView.TabIndex = 0;
			// 
			// lblUploadFileBroswer
			// 
            this.lblUploadFileBroswer.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Left | AnchorStyles.Top)
                                                                   | AnchorStyles.Right))));
			this.lblUploadFileBroswer.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUploadFileBroswer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(192)))));
			this.lblUploadFileBroswer.Location = new System.Drawing.Point(3, 3);
			this.lblUploadFileBroswer.Name = "lblUploadFileBroswer";
			this.lblUploadFileBroswer.BranerexIntl = 0;
            this.lblUploadFileBroswer.Size = new System.Drawing.Size(287, 16);
			this.lblUploadFileBroswer.TabIndex = 0;
			this.lblUploadFileBroswer.Text = "label1";
			this.lblUploadFileBroswer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUploadingView
			// 
            this.lblUploadingView.Anchor = ((System.Windows.Forms.AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.lblUploadingView.Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUploadingView.ForeColor = System.Drawing.Color.DarkRed;
			this.lblUploadingView.Location = new System.Drawing.Point(3, 19);
			this.lblUploadingView.Name = "lblUploadingView";
			this.lblUploadingView.BranerexIntl = 0;
            this.lblUploadingView.Size = new System.Drawing.Size(234, 16);
			this.lblUploadingView.TabIndex = 0;
			this.lblUploadingView.Text = "label1";
			// 
			// colName
			// 
			this.colName.HeaderText = "Id";
			this.colName.Name = "Id";
			this.colName.Visible = false;
			// 
			// colLink
			// 
			this.colLink.HeaderText = "Link";
			((System.Windows.Forms.DataGridViewLinkCell)this.colLink.CellTemplate).LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.colLink.Name = "Link";
			this.colLink.Width = 5;
			// 
			// edResults
			// 
			this.edResults.BackColor = System.Drawing.Color.White;
			this.edResults.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.edResults.Location = new System.Drawing.Point(0, 768);
			this.edResults.Multiline = true;
			this.edResults.Name = "edResults";
			this.edResults.Size = new System.Drawing.Size(1271, 124);
			this.edResults.TabIndex = 2;
			// 
			// tabFlow
			// 
			this.tcFlow.Controls.Add(this.tpArchive);
			this.tcFlow.Controls.Add(this.tpFlow);
			this.tcFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcFlow.Location = new System.Drawing.Point(0, 0);
			this.tcFlow.Name = "tabFlow";
			this.tcFlow.SelectedIndex = 0;
			this.tcFlow.Size = new System.Drawing.Size(935, 637);
			this.tcFlow.TabIndex = 0;
			// 
			// tpArchive
			// 
			this.tpArchive.Controls.Add(this.tlView);
			this.tpArchive.Location = new System.Drawing.Point(4, 22);
			this.tpArchive.Name = "tpArchive";
			this.tpArchive.Padding = new System.Windows.Forms.Padding(3);
			this.tpArchive.Size = new System.Drawing.Size(927, 611);
			this.tpArchive.TabIndex = 0;
			this.tpArchive.Text = "Archive";
			this.tpArchive.UseVisualStyleBackColor = true;
			// 
			// tlView
			// 
            this.tlView.Admin = true;
            this.tlView.AllowDrop = true;
			this.tlView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(205)))));
            this.tlView.ColumnsOptions.HeaderHeight = 0;            
            this.tlView.ColumnsOptions.LeftMargin = 0;
			this.tlView.ContextMenuStrip = this.treeContextMenu;
			this.tlView.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.tlView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlView.Font = new System.Drawing.Font("Tahoma", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(163)));
			this.tlView.ForeColor = System.Drawing.Color.Gray;
			this.tlView.Images = null;
			this.tlView.IsList = false;
			this.tlView.Location = new System.Drawing.Point(0, 0);
			this.tlView.Margin = new System.Windows.Forms.Padding(0);
			this.tlView.Name = "tlView";
			this.tlView.BranerexChildFieldID = "";
			this.tlView.BranerexChildTableName = "";
			this.tlView.BranerexFieldDisplay = null;
			this.tlView.BranerexFieldDisplayIntl = null;
			this.tlView.BranerexFieldID = null;
			this.tlView.BranerexFieldKey = "";
			this.tlView.BranerexParentID = null;
			this.tlView.BranerexServerTableName = "";
			this.tlView.BranerexValueKey = "";
			this.tlView.RowOptions.HeaderWidth = 20;
			this.tlView.RowOptions.ItemHeight = 16;
			this.tlView.RowOptions.ShowHeader = false;
            this.tlView.Size = new System.Drawing.Size(930, 611);
			this.tlView.TabIndex = 0;
			this.tlView.Table = null;
			this.tlView.TypeFieldName = null; 
			// 
			// tpFlow
			// 
			this.tpFlow.Location = new System.Drawing.Point(4, 22);
			this.tpFlow.Name = "tpFlow";
			this.tpFlow.Padding = new System.Windows.Forms.Padding(3);
			this.tpFlow.Size = new System.Drawing.Size(927, 611);
			this.tpFlow.TabIndex = 1;
			this.tpFlow.Text = "Попытки";
			this.tpFlow.UseVisualStyleBackColor = true; 
			// 
			// ViewTreeListDocument
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1271, 892);
			this.Name = "ViewArchive";
			this.Text = "ViewArchive";
			this.Load += new System.EventHandler(this.InitializeStatusCallback);
			this.Controls.SetChildIndex(this.paneltoolbar, 1);
            this.Controls.SetChildIndex(this.panelAntet, 0);
			this.paneltoolbar.ResumeLayout(false);
			this.paneltoolbar.PerformLayout();
			this.scFilter.Panel1.ResumeLayout(false);
			this.scFilter.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scFilter)).EndInit();
			this.scFilter.ResumeLayout(false);
			this.tcView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeFilters)).EndInit();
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
            this.treeContextMenu.ResumeLayout(false);
			this.pUploadOnTree.ResumeLayout(false);
			this.pUploadOnTreeTitle.ResumeLayout(false);
			this.tcFlow.ResumeLayout(false);
			this.tpArchive.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tlView)).EndInit();
			this.ResumeLayout(false);

		}
  }
}
