/*
 * A WinForms window that lists the files attached to one entity, uploads new files, deletes the
 * selected one and downloads and opens a file when its link cell is clicked. The constructor
 * stores the entity id, the key field and the folder id given by whichever parent opened it.
 * BranerexStart then requests three tables filtered by that folder id, and BranerexData keeps each
 * one as it arrives, binding only BranerexFiles to the grid. Attaching and removing both queue
 * statements in the shared Base.branerexCommands list and send them as one batch. On close, the
 * folder id, or an empty string if the grid is empty, is reported back to the parent.
 */
#region  ---- USING -----
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Windows.Forms;
#endregion

namespace PriteVik
{
    [EditorClass]
    [NoView]
    public class Files : BaseFiles
    {
        //*****************************************
        public View parentView;
        /// <summary>
        /// Each constructor sets exactly one of parentView and parentBaseEntityFiles. Later code
        /// resolves the owning View with parentView ?? parentBaseEntityFiles.view.
        /// </summary>
        public BaseEntityFiles parentBaseEntityFiles;
        //***********************************
        string pPriteVikFileName;
        /// <summary>
        /// The stored key of the file being transferred. pPriteVikFileName holds the matching local
        /// path. Both are set just before an upload or download and read back in the after-transfer
        /// callbacks.
        /// </summary>
        string pBranerexFileName;
        string pBranerexCommand;
        string pBranerexName;
        string pBranerexServerTableName;
        string pBranerexIDEntity;
        string pBranerexFieldKeyEntity;
        /// <summary>
        /// The folder id that ties PriteVikFiles rows to a PriteVikFilesLinks row.
        /// BranerexAfterUpload replaces it with a new id when no link row exists yet.
        /// </summary>
        string pBranerexBranerexFolderID;
        //***********************************
        DataTable dtPriteVikFiles;
        /// <summary>
        /// These tables are assigned in BranerexData when their data arrives, so they stay null
        /// until then.
        /// </summary>
        DataTable dtPriteVikFilesLink;
        DataTable dtBranerexFiles;

        //***********************************
        #region ---Create---

        public Files(View _parent, string _idEntity, string _name, string _branerexFolderID)
        {
            InitializeComponent();
            parentView = _parent;
            pBranerexName = _name;
            pBranerexCommand = parentView.BranerexCommand;
            pBranerexIDEntity = _idEntity;
            pBranerexFieldKeyEntity = parentView.BranerexFieldKey;
            pBranerexServerTableName = parentView.BranerexServerTableName;
            pBranerexBranerexFolderID = _branerexFolderID;
            // Turning off auto-generation means only the designer columns are shown, each filled
            // through its DataPropertyName.
            branerexDataGridView1.AutoGenerateColumns = false;
        }
        /// <summary>
        /// Used when a BaseEntityFiles opens the window. The key field comes from the caller, while
        /// name, command and server table stay empty, so the title shows only its fixed prefix and
        /// arrow.
        /// </summary>
        public Files(BaseEntityFiles _parent, string _idEntity, string _fieldIDEntity, string _name, string _branerexFolderID)
        {
            InitializeComponent();
            parentBaseEntityFiles = _parent;
            pBranerexName = string.Empty;
            pBranerexCommand = string.Empty;
            pBranerexIDEntity = _idEntity;
            pBranerexFieldKeyEntity = _fieldIDEntity;
            pBranerexServerTableName = string.Empty;
            pBranerexBranerexFolderID = _branerexFolderID;
            branerexDataGridView1.AutoGenerateColumns = false;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region ---- GENERATED FORM CODE ----
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Files));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnAttachFile = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRemove = new System.Windows.Forms.ToolStripButton();
            this.branerexDataGridView1 = new PriteVik.branerexDataGridView();
            this.branerexKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branerexDisplayText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branerexValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branerexFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branerexDateCreate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branerexLinkFile = new System.Windows.Forms.DataGridViewLinkColumn();
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.panelAntet.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.branerexDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pUD
            // 
            this.pUD.BackColor = System.Drawing.Color.Gainsboro;
            this.pUD.Location = new System.Drawing.Point(200, 82);
            this.pUD.Size = new System.Drawing.Size(458, 178);
            // 
            // lblCloseUD
            // 
            this.lblCloseUD.Visible = false;
            // 
            // pbUD
            // 
            this.pbUD.Location = new System.Drawing.Point(125, 100);
            this.pbUD.Size = new System.Drawing.Size(219, 16);
            // 
            // plblUD
            // 
            this.plblUD.Size = new System.Drawing.Size(519, 27);
            this.plblUD.Visible = false;
            // 
            // panelAntet
            // 
            this.panelAntet.Controls.Add(this.branerexDataGridView1);
            this.panelAntet.Controls.Add(this.toolStrip1);
            this.panelAntet.Size = new System.Drawing.Size(786, 315);
            this.panelAntet.Controls.SetChildIndex(this.toolStrip1, 0);
            this.panelAntet.Controls.SetChildIndex(this.branerexDataGridView1, 1);
            this.panelAntet.Controls.SetChildIndex(this.pUD, 0);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbtnAttachFile,
            this.tsbtnRemove});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(786, 32);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "Attachements";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(92, 29);
            this.toolStripLabel1.Text = "VISUALIZE FILES";
            // 
            // tsbtnAttachFile
            // 
            this.tsbtnAttachFile.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAttachFile.Image")));
            this.tsbtnAttachFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAttachFile.Name = "tsbtnAttachFile";
            this.tsbtnAttachFile.Size = new System.Drawing.Size(73, 29);
            this.tsbtnAttachFile.Text = "ATTACH";
            this.tsbtnAttachFile.Click += new System.EventHandler(this.tsbtnAttachFile_Click);
            // 
            // tsbtnRemove
            // 
            this.tsbtnRemove.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRemove.Image")));
            this.tsbtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRemove.Name = "tsbtnRemove";
            this.tsbtnRemove.Size = new System.Drawing.Size(72, 29);
            this.tsbtnRemove.Text = "REMOVE";
            this.tsbtnRemove.Click += new System.EventHandler(this.tsbtnRemove_Click);
            // 
            // branerexDataGridView1
            // 
            this.branerexDataGridView1.Admin = false;
            this.branerexDataGridView1.AllowUserToAddRows = false;
            this.branerexDataGridView1.AllowUserToDeleteRows = false;
            this.branerexDataGridView1.AllowUserToOrderColumns = true;
            this.branerexDataGridView1.AllowUserToResizeColumns = false;
            this.branerexDataGridView1.AllowUserToResizeRows = false;
            this.branerexDataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.branerexDataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.branerexDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.branerexDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.branerexKey,
            this.branerexDisplayText,
            this.branerexValue,
            this.branerexFormat,
            this.branerexDateCreate,
            this.branerexLinkFile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.branerexDataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.branerexDataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.branerexDataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.branerexDataGridView1.GridColor = System.Drawing.Color.LightGray;
            this.branerexDataGridView1.Location = new System.Drawing.Point(0, 32);
            this.branerexDataGridView1.Name = "branerexDataGridView1";
            this.branerexDataGridView1.BranerexCurrent_Field = "";
            this.branerexDataGridView1.BranerexCurrent_Value = "";
            this.branerexDataGridView1.BranerexFieldKey = "branerexKey";
            this.branerexDataGridView1.BranerexGridFieldKey = "branerexKey";
            this.branerexDataGridView1.BranerexServerTableName = "BranerexFiles";
            this.branerexDataGridView1.BranerexValueKey = "";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.branerexDataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.branerexDataGridView1.RowHeadersWidth = 30;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.branerexDataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.branerexDataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.branerexDataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.branerexDataGridView1.Size = new System.Drawing.Size(786, 283);
            this.branerexDataGridView1.TabIndex = 8;
            this.branerexDataGridView1.Table = null;
            this.branerexDataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.branerexDataGridView1_CellContentClick);
            // 
            // branerexKey
            // 
            this.branerexKey.DataPropertyName = "branerexKey";
            this.branerexKey.HeaderText = "branerexKey";
            this.branerexKey.Name = "branerexKey";
            this.branerexKey.Visible = false;
            // 
            // branerexDisplayText
            // 
            this.branerexDisplayText.DataPropertyName = "DisplayText";
            this.branerexDisplayText.HeaderText = "Display Text";
            this.branerexDisplayText.Name = "DisplayText";
            this.branerexDisplayText.ReadOnly = true;
            // 
            // branerexValue
            // 
            this.branerexValue.DataPropertyName = "Value";
            this.branerexValue.HeaderText = "Value";
            this.branerexValue.Name = "Value";
            // 
            // branerexFormat
            // 
            this.branerexFormat.DataPropertyName = "Format";
            this.branerexFormat.HeaderText = "Format";
            this.branerexFormat.Name = "Format";
            this.branerexFormat.ReadOnly = true;
            this.branerexFormat.Width = 150;
            // 
            // branerexDateCreate
            // 
            this.branerexDateCreate.DataPropertyName = "DateCreate";
            this.branerexDateCreate.HeaderText = "Date Create";
            this.branerexDateCreate.Name = "DateCreate";
            this.branerexDateCreate.ReadOnly = true;
            // 
            // branerexLinkFile
            // 
            this.branerexLinkFile.DataPropertyName = "LinkFile";
            this.branerexLinkFile.HeaderText = "";
            this.branerexLinkFile.Name = "LinkFile";
            this.branerexLinkFile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.branerexLinkFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Files
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 384);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Files";
            this.Text = "Files";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Files_FormClosed);
            this.Load += new System.EventHandler(this.Files_Load);
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.branerexDataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnAttachFile;
        private System.Windows.Forms.ToolStripButton tsbtnRemove;
        private branerexDataGridView branerexDataGridView1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn branerexKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn branerexDisplayText;
        private System.Windows.Forms.DataGridViewTextBoxColumn branerexValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn branerexFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn branerexDateCreate;
        private System.Windows.Forms.DataGridViewLinkColumn branerexLinkFile;
        #endregion

        #region BRANEREX BIND PROPERTY FORM START

        #region Client Manager Callbacks

        /// <summary>
        /// Fixes the key, display field, command and server table of the context to
        /// PriteVikFilesLinks after the base setup.
        /// </summary>
        public override void BranerexContext(IContext context)
        {
            base.BranerexContext(context);
            context.BranerexFieldKey = "branerexKey";
            context.BranerexFieldDisplay = "Name";
            context.BranerexCommand = "PriteVikFilesLinks";
            context.BranerexServerTableName = "PriteVikFilesLinks";
        }
        public override void BranerexStart()
        {
            base.BranerexStart();
            // All three tables are requested with the folder id and fetched together by GetTables.
            // BranerexData tells them apart by alias, so their arrival order does not matter.
            AddTable("PriteVikFilesLinks", pBranerexBranerexFolderID);
            AddTable("PriteVikFiles", pBranerexBranerexFolderID);
            AddTable("BranerexFiles", pBranerexBranerexFolderID);
            GetTables(this, true);
        }
        public override void BranerexData(DataTable dt)
        {
            base.BranerexData(dt);
            // The alias is compared in upper case, so its case does not matter.
            if (alias_name.ToUpper() == "PRITEVIKFILESLINKS") dtPriteVikFilesLink = dt;
            else if (alias_name.ToUpper() == "PRITEVIKFILES") dtPriteVikFiles = dt;
            else if (alias_name.ToUpper() == "BRANEREXFILES") 
            {
                 // Only this table drives the grid. The other two tables are kept only for
                 // building commands.
                 dtBranerexFiles = dt;
                 branerexDataGridView1.DataSource = dtBranerexFiles;  
            }
        }
        public override void BranerexBind()
        {
            base.BranerexBind();
        }
        #endregion

        #endregion

        #region ---BRANEREX Manual---

        private void tsbtnAttachFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgR = new OpenFileDialog();
            dlgR.InitialDirectory = "c:\\";
            dlgR.Filter = "All files (*.*)|*.*";
            dlgR.FilterIndex = 1;
            dlgR.RestoreDirectory = true;
            if (dlgR.ShowDialog() == DialogResult.OK)
            {
               if (!string.IsNullOrEmpty(dlgR.FileName))
                {
                    // The local path is kept for BranerexAfterUpload, which needs it for the
                    // display text and the Format column.
                    pPriteVikFileName = dlgR.FileName;
                    pBranerexFileName = BranerexGuid;
                    // The transfer reports progress on pUD, and its result comes back through
                    // BranerexAfterUpload.
                    BranerexUpload(pPriteVikFileName, pBranerexFileName, null, pUD);
                  }
            }
        }

        public override void BranerexAfterUpload(bool abort, List<string> cmds)
        {
            Thread.Sleep(100);
            base.BranerexAfterUpload(abort, cmds);
            // An aborted upload queues nothing and adds no rows.
            if (abort) return;
            FileInfo fi = new FileInfo(pPriteVikFileName);
            // Clearing the list first keeps statements from earlier actions out of this batch.
            Base.branerexCommands.Clear();
            // An empty link table means the entity has no folder yet. This branch creates a link
            // row and writes its key into the owner's branerex_ID_Files field. It also copies the
            // key into owner.ExtraText6, where removal later finds it.
            if (dtPriteVikFilesLink.Rows.Count == 0)
            {
                DataRow rowFiles = dtPriteVikFilesLink.NewRow();

                pBranerexBranerexFolderID = BranerexGuid;
                rowFiles["branerexKey"] = pBranerexBranerexFolderID;
                rowFiles["Name"] = pBranerexName;
                rowFiles["Description"] = "";
                rowFiles["Note"] = "";
                rowFiles["DateCreate"] = DateTime.Now.Date;
                Base.branerexCommands.Add(branerexInsert(rowFiles, "PriteVikFilesLinks"));
                View owner = parentView ?? parentBaseEntityFiles.view;
                Base.branerexCommands.Add(branerexUpdate(owner.BranerexServerTableName, pBranerexIDEntity, pBranerexFieldKeyEntity, rowFiles["branerexKey"].ToString(), "branerex_ID_Files", "str", false));
                owner.ExtraText6 = pBranerexBranerexFolderID;
                dtPriteVikFilesLink.Rows.Add(rowFiles);
            }
            // Each upload adds one PriteVikFiles row that joins the stored file name to the
            // current folder id.
            DataRow r = dtPriteVikFiles.NewRow();
            r["branerexKey"] = BranerexGuid;
            r["priteVikFilesLink"] = pBranerexFileName;
            r["branerexBranerexFolderID"] = pBranerexBranerexFolderID;
            Base.branerexCommands.Add(branerexInsert(r, "PriteVikFiles"));
            dtPriteVikFiles.Rows.Add(r);

            // The grid row is keyed by the stored name. DisplayText comes from Utils.GetFile on
            // the local path, and Format holds the full local path. LinkFile shows the fixed text
            // "BIN" in the link column.
            DataRow rowi = dtBranerexFiles.NewRow();
            rowi["branerexKey"] = pBranerexFileName;
            rowi["DisplayText"] = Utils.GetFile(pPriteVikFileName);
            rowi["Format"] = pPriteVikFileName; 
            rowi["DateCreate"] = DateTime.Now.Date;
            rowi["LinkFile"] = "BIN";
            Base.branerexCommands.Add(branerexInsert(rowi, "BranerexFiles"));
            branerexDataGridView1.EndEdit();
            dtBranerexFiles.Rows.Add(rowi);
            branerexDataGridView1.DataSource = dtBranerexFiles;
            // The link row, owner update and file rows queued above are all sent in this one call.
            branerexMultiCommand(ref Base.branerexCommands, this);
            branerexDataGridView1.Enabled = true;
        }

        private void tsbtnRemove_Click(object sender, EventArgs e)
        {
            // The statements below act only after the user confirms.
            if (!Utils.ConfirmDelete()) return;
            Base.branerexCommands.Clear();

           //Delete branerexDataGridView1.BranerexValueKey FROM dtPriteVikFiles AND POST
           for (int i = 0; i < dtPriteVikFiles.Rows.Count; i++)
            {
                // Rows already marked Deleted are skipped, because reading their fields would
                // throw.
                if (dtPriteVikFiles.Rows[i].RowState == DataRowState.Deleted) continue;
                // Matches file rows against the grid's BranerexValueKey, the key of the selected
                // file.
                if (Utils.StringEquals(dtPriteVikFiles.Rows[i]["priteVikFilesLink"], branerexDataGridView1.BranerexValueKey))
                {
                    Base.branerexCommands.Add(branerexDelete("PriteVikFiles", dtPriteVikFiles.Rows[i]["branerexKey"].ToString(), "branerexKey"));
                    // Removing the row shrinks the collection while i keeps counting up.
                    dtPriteVikFiles.Rows.Remove(dtPriteVikFiles.Rows[i]);
                 }
            }
           //Delete branerexDataGridView1.BranerexValueKey FROM dtBranerexFiles AND POST
            DataRow[] rp = dtBranerexFiles.Select("branerexKey='" + branerexDataGridView1.BranerexValueKey + "'");
            // A key with no row in the grid table queues no delete for BranerexFiles.
            if (rp != null && rp.Length > 0)
            {
                Base.branerexCommands.Add(branerexDelete("BranerexFiles", branerexDataGridView1.BranerexValueKey, "branerexKey"));
                dtBranerexFiles.Rows.Remove(rp[0]);
             }
            branerexDataGridView1.EndEdit();
            branerexDataGridView1.DataSource = dtBranerexFiles;

            // Once the last file is gone, the owner's branerex_ID_Files is reset to an empty
            // string. The link row named by owner.ExtraText6 is then deleted, if this window holds
            // it.
            if (branerexDataGridView1.Rows.Count == 0)
            {
                View owner = parentView ?? parentBaseEntityFiles.view;
                Base.branerexCommands.Add(branerexUpdate(owner.BranerexServerTableName, pBranerexIDEntity, owner.BranerexFieldKey, "", "branerex_ID_Files", "str"));
                DataRow[] rowD = dtPriteVikFilesLink.Select("branerexKey='" + owner.ExtraText6 + "'");
                if (rowD != null && rowD.Length > 0)
                {
                    Base.branerexCommands.Add(branerexDelete("PriteVikFilesLinks", owner.ExtraText6, "branerexKey"));
                    dtPriteVikFilesLink.Rows.Remove(rowD[0]);
                }
            }
            // Sends every delete and update queued above in a single batch.
            branerexMultiCommand(ref Base.branerexCommands, this);
        }
        #endregion
        private void Files_Load(object sender, EventArgs e)
        {
         // For example, command "X" and name "Y" give the title "BRANEREXX -> Y".
         this.Text = "BRANEREX" + pBranerexCommand + @" -> " + pBranerexName;
        }

        private void branerexDataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The checks below skip header cells, clicks without a current row or cell, and every
            // column except LinkFile.
            if (!branerexDataGridView1.Focused) return;
            if (branerexDataGridView1.CurrentRow == null || branerexDataGridView1.CurrentCell == null) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!Utils.StringEquals(branerexDataGridView1.Columns[branerexDataGridView1.CurrentCell.ColumnIndex].Name, branerexLinkFile.Name)) return;
            // The grid's key column holds the stored name, which the download uses as its source.
            pBranerexFileName = branerexDataGridView1.CurrentRow.Cells[branerexDataGridView1.BranerexFieldKey].Value.ToString();
            // The file is saved in the current working directory under its display name, so two
            // files with the same name land on the same path.
            pPriteVikFileName = Directory.GetCurrentDirectory() + "\\" + branerexDataGridView1.CurrentRow.Cells["DisplayText"].Value.ToString();
            BranerexDownload(pBranerexFileName, pPriteVikFileName);
          }

        /// <summary>
        /// After a download that was not aborted, the saved path is passed to Process.Start.
        /// </summary>
        public override void BranerexAfterDownload(bool abort, List<string> cmds)
        {
            base.BranerexAfterDownload(abort, cmds);
            if (abort) return;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = pPriteVikFileName;
            Process.Start(startInfo);
        }

        /// <summary>
        /// EndEdit commits any pending cell edit before the row count is read.
        /// </summary>
        private void Files_FormClosed(object sender, FormClosedEventArgs e)
        {
            branerexDataGridView1.EndEdit();
            if (parentView != null)
            {
                // A non-empty grid reports the current folder id, and an empty one reports an
                // empty string, so the parent can clear its reference.
                if (branerexDataGridView1.Rows.Count > 0)
                    parentView.CallBackFiles(pBranerexIDEntity, pBranerexBranerexFolderID);
                else
                    parentView.CallBackFiles(pBranerexIDEntity, string.Empty);
             }

            // Both checks run on their own, but each constructor sets only one parent, so only one
            // callback fires.
            if (parentBaseEntityFiles != null)
            {
                if (branerexDataGridView1.Rows.Count > 0)
                    parentBaseEntityFiles.CallBackFiles(pBranerexIDEntity, pBranerexBranerexFolderID);
                else
                    parentBaseEntityFiles.CallBackFiles(pBranerexIDEntity, string.Empty);
            }
        }
    }
}
