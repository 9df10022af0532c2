/*
 * A Windows Forms view that lists the rows of a server table in an editable grid, filters them and
 * saves edits by writing tables to XML files under the temp folder and sending them through Intf.
 * BranerexStart requests the data, and BranerexData copies the returned server table into the
 * list, filter and client tables, binds the grid and builds the filter panel once from
 * dtFiltersView. Saving is driven by server replies: BeforeSaveEntity clears a queue, SaveTable
 * fills it while bSaveWin is false, SaveView sends the first table, and Accept sends each
 * following one when the server answers ok. After the last table the grid's changes are accepted
 * and the grid goes back to read-only. A one-minute timer started on each send shows a message if
 * it elapses first, and CellBackColor paints changed rows pink.
 */
namespace PriteVik
{
    #region usings
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    #endregion
    /// <summary>
    /// Grid-based view built on View; editing, saving and row sync with the document editor all go
    /// through gridView and the inherited Intf.
    /// </summary>
    public class ViewGridEditEntity : View
    {   
        private System.ComponentModel.IContainer components = null;
        public branerexDataGridView gridView;
        private System.Windows.Forms.Timer timerSaveFailure;
        public System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        public System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        public System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        public branerexPanel pSave;
        private branerexPanel pOptionsSave;
        private System.Windows.Forms.PictureBox pictureBoxWaiting;
        private branerexLabel branerexLabel1;

        /// <summary>
        /// Reset to false after a queued save starts and on CancelEntity.
        /// </summary>
        private bool bCancelEntity = false;
        /// <summary>
        /// Chooses the save mode: false queues tables in SaveTable for a sequential save, true
        /// sends a table at once and reports completion through the callback.
        /// </summary>
        public bool bSaveWin = false;
        /// <summary>
        /// Name of the table most recently written, reused by Accept to build the setreceivedtable
        /// command and passed to the callback.
        /// </summary>
        public string nameEntity = string.Empty;
        /// <summary>
        /// Sent as the table= value of setreceivedtable; reset to 0 before every send.
        /// </summary>
        private int increment = 0;
        /// <summary>
        /// Parallel to tablesServerNameList: entry i holds the data and entry i the server table
        /// name for the i-th queued save.
        /// </summary>
        private List<DataTable> tablesList = new List<DataTable>();
        private List<string> tablesServerNameList = new List<string>();
        /// <summary>
        /// Index of the next queued table to send; BranerexSaveEntity sets it to 1 after sending
        /// entry 0 and Accept advances it.
        /// </summary>
        private int counterSaveTable = 0; 
        
        public delegate void BranerexSaveTableCallBack(string _tableName);
        /// <summary>
        /// Set by the three-argument SaveTable when bSaveWin is true and invoked by Accept with
        /// nameEntity once that table is answered ok.
        /// </summary>
        private BranerexSaveTableCallBack _branerexSaveTableCallBack = null;
        #region Constructors

        /// <summary>
        /// Builds only the controls; no grid events are wired and view is not set, unlike the bool
        /// constructor.
        /// </summary>
        public ViewGridEditEntity()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Full runtime constructor: makes this instance the active view, turns off column
        /// auto-generation so only defined columns show, and wires the grid events. CellClick and
        /// CellContentClick share one handler, so any cell click updates the current key.
        /// </summary>
        public ViewGridEditEntity(bool bView):
            base(bView)
        {
            InitializeComponent();     
            view = this;
            TypeList = "121";
            gridView.AutoGenerateColumns = false;
            gridView.CellClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            gridView.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            gridView.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            gridView.CurrentCellChanged += new EventHandler(dataGridView1_CurrentCellChanged);
            gridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dataGridView1_DataBindingComplete);
            gridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(dataGridView1_RowsRemoved);
            gridView.KeyUp += new KeyEventHandler(dataGridView1_KeyUp);
        }

        /// <summary>
        /// Builds only the controls for lookup use; no grid handlers are attached.
        /// </summary>
        public ViewGridEditEntity(Lookup _lookup):
            base(_lookup)
        {
            InitializeComponent();
        }

        #endregion

        #region
        /// <summary>
        /// Disposes the component container, which owns timerSaveFailure and the two panels, before
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: places pSave over gridView in scFiles.Panel1, styles the grid read-only
        /// with edit-on-enter, sets the timer to 60000 ms and hooks both save buttons to savelocal.
        /// It also adds the dtFiltersView columns, where id_filter_tipo is an expression column
        /// that always mirrors alias.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewGridEditEntity));
            this.gridView = new PriteVik.branerexDataGridView();
            this.timerSaveFailure = new System.Windows.Forms.Timer(this.components);
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.pSave = new PriteVik.branerexPanel(this.components);
            this.pOptionsSave = new PriteVik.branerexPanel(this.components);
            this.pictureBoxWaiting = new System.Windows.Forms.PictureBox();
            this.branerexLabel1 = new PriteVik.branerexLabel();
            this.dtFiltersView.Columns.AddRange(new DataColumn[] { new DataColumn("alias"), new DataColumn("caption"), new DataColumn("description"), new DataColumn("order"), new DataColumn("type"), new DataColumn("id_filter_tipo", typeof(string), "alias") });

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
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).BeginInit();
            this.panelAntet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();

            this.pSave.SuspendLayout();
            this.pOptionsSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaiting)).BeginInit();
            this.SuspendLayout();
            // 
            // paneltoolbar
            // 
            this.paneltoolbar.Size = new System.Drawing.Size(200, 192);
            // 
            // scFilter
            // 
            this.scFiles.Panel1.Controls.Add(this.pSave);
            this.scFiles.Panel1.Controls.Add(this.gridView);
            this.scFilter.Size = new System.Drawing.Size(204, 196);
            // 
            // tcView
            // 
            this.tcView.Size = new System.Drawing.Size(227, 224);
            // 
            // tsMenu
            // 
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButton1 });

            this.tsMenu.Size = new System.Drawing.Size(199, 27);
            // 
            // tpFilterGrid
            // 
            this.tpFilterGrid.Size = new System.Drawing.Size(219, 198);
            // 
            // scEditor
            // 
            this.scEditor.Size = new System.Drawing.Size(203, 196);
            this.scEditor.SplitterDistance = 76;
            // 
            // panelAntet
            // 
            this.panelAntet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAntet.Size = new System.Drawing.Size(201, 118);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToOrderColumns = true;
            this.gridView.AllowUserToResizeColumns = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.Color.White;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeight = 30;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridView.GridColor = System.Drawing.Color.Silver;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.Name = "gridView";
            this.gridView.BranerexFieldKey = "";
            this.gridView.BranerexServerTableName = "";
            this.gridView.BranerexValueKey = "";
            this.gridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridView.RowHeadersWidth = 30;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            this.gridView.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridView.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(182)))), ((int)(((byte)(205)))));
            this.gridView.Size = new System.Drawing.Size(204, 196);
            this.gridView.TabIndex = 0;
            this.gridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            // 
            // timerSaveFailure
            // 
            this.timerSaveFailure.Interval = 60000;
            this.timerSaveFailure.Tick += new System.EventHandler(timerSaveFailure_Tick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = ((System.Drawing.Image)(resources.GetObject("edit.Image")));
            this.tsbEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "edit";
            this.tsbEdit.Size = new System.Drawing.Size(82, 24);
            this.tsbEdit.Text = "Modificar";
            this.tsbEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbSave
            // 
            this.tsbSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tsbSave.ForeColor = System.Drawing.Color.Black;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "save";
            this.tsbSave.Size = new System.Drawing.Size(56, 24);
            this.tsbSave.Text = "Aceptar";
            this.tsbSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSave.Click += new EventHandler(savelocal);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbCancel
            // 
            this.tsbCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tsbCancel.Image = ((System.Drawing.Image)(resources.GetObject("cancel.Image")));
            this.tsbCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancel.Name = "cancel";
            this.tsbCancel.Size = new System.Drawing.Size(60, 24);
            this.tsbCancel.Text = "Cancel";
            this.tsbCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "tsbtnSubir";
            this.toolStripButton1.Size = new System.Drawing.Size(56, 24);
            this.toolStripButton1.Text = "Aceptar";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(savelocal);
            // 
            // pSave
            // 
            this.pSave.BackColor = System.Drawing.Color.LightGray;
            this.pSave.Controls.Add(this.pOptionsSave);
            this.pSave.Location = new System.Drawing.Point(13, 29);
            this.pSave.Name = "pSave";
            this.pSave.Size = new System.Drawing.Size(220, 33);
            this.pSave.TabIndex = 1;
            this.pSave.Visible = false;
            // 
            // pOptionsSave
            // 
            this.pOptionsSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pOptionsSave.Controls.Add(this.pictureBoxWaiting);
            this.pOptionsSave.Controls.Add(this.branerexLabel1);
            this.pOptionsSave.Location = new System.Drawing.Point(5, 4);
            this.pOptionsSave.Name = "pOptionsSave";
            this.pOptionsSave.Size = new System.Drawing.Size(212, 25);
            this.pOptionsSave.TabIndex = 0;
            // 
            // pictureBoxWaiting
            // 
            this.pictureBoxWaiting.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWaiting.Image")));
            this.pictureBoxWaiting.Location = new System.Drawing.Point(4, 4);
            this.pictureBoxWaiting.Name = "pictureBoxWaiting";
            this.pictureBoxWaiting.Size = new System.Drawing.Size(74, 16);
            this.pictureBoxWaiting.TabIndex = 3;
            this.pictureBoxWaiting.TabStop = false;
            // 
            // branerexLabel1
            // 
            this.branerexLabel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.branerexLabel1.ForeColor = System.Drawing.Color.DarkRed;
            this.branerexLabel1.Location = new System.Drawing.Point(88, 5);
            this.branerexLabel1.Name = "branerexLabel1";
            this.branerexLabel1.BranerexIntl = 24125;
            this.branerexLabel1.Size = new System.Drawing.Size(119, 15);
            this.branerexLabel1.TabIndex = 2;
            this.branerexLabel1.Text = "La Saving Data!";
            // 
            // ViewGridEditEntity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(500, 258);
            this.Name = "ViewGridEditEntity";
            this.Text = "ViewGridEditEntity";
            this.Load += new System.EventHandler(this.ViewGridEditEntity_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtColumnsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFiltersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEditor)).EndInit();
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.pSave.ResumeLayout(false);
            this.pOptionsSave.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaiting)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Skipped in the designer because it reads view, which is only set by the runtime
        /// constructor; a null BranerexTableList reports 0 records.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode) return;
            this.btnModify.CheckOnClick = true;
            btnAddfolder.Visible = btnAddfile.Visible = btnAddRoot.Visible = true; 
            lblStatus.Text = string.Format(Base.GetIntl(ConstantsBase.Found__0__records_), view.BranerexTableList == null ? 0 : view.BranerexTableList.Rows.Count);
        }

        /// <summary>
        /// For each filter combo entry, whose value is a comma-separated list, registers the first
        /// field as an alias and extends FromClause. The first entry starts the clause with "WHERE
        /// ", and later ones append "AND ", adding a space only when the clause does not already
        /// end in one.
        /// </summary>
        public override void BranerexFilterCombo()
        {
            base.BranerexFilterCombo();
            foreach (KeyValuePair<string, string> item in cbFiltersView)
            {
                this.Intf.aliases.Add(item.Value.Split(new char[] { ',' })[0]);
                if (string.IsNullOrEmpty(FromClause))
                {
                    FromClause = "WHERE" + ' ';
                }
                else
                {
                    FromClause += (FromClause.Substring(FromClause.Length - 1, 1) == " " ? "" : " ") + "AND ";
                }
                AddParameter(item.Value.Split(new char[] { ',' })[1], "'");
                AddParameter(item.Value.Split(new char[] { ',' })[1], "'");
            }
        }
                
        /// <summary>
        /// Brings the view forward and prepares filter aliases before any request, so BranerexData
        /// can match replies; data is requested only when the load flag is set.
        /// </summary>
        public override void BranerexStart()
        {
            base.BranerexStart();
            BringToFront();
            BranerexFilterCombo();            
            if (view.GetLoadFlag())
            {
                AddTableView(BranerexCommand, PriteVik.Utils.Null);
                GetTables(this , bLoading: true);
            }
        } 

        /// <summary>
        /// Throws when any of the four settings the grid depends on is empty, naming the missing
        /// setting after the localized prefix.
        /// </summary>
        private void VerificarParametrosBranerex()
        {
            if (string.IsNullOrEmpty(view.BranerexFieldKey)) 
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "FieldKey");
            if (string.IsNullOrEmpty(view.BranerexFieldDisplay)) 
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "FieldDisplay");
            if (string.IsNullOrEmpty(view.BranerexCommand)) 
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexCommand");
            if (string.IsNullOrEmpty(view.BranerexServerTableName)) 
                throw new Exception(Base.GetIntl(ConstantsBase.You_have_not_completed_context) + "BranerexServerTableName");
        }

        /// <summary>
        /// Handles each returned table. First, any filter entry whose third comma field names this
        /// table gets one display string per row, built as "first field / second field"; for
        /// example, values 7 and Red give "7 / Red". Only the reply matching BranerexCommand goes
        /// on to fill the grid.
        /// </summary>
        public override void BranerexData(DataTable dt)
        {
            VerificarParametrosBranerex();
            foreach (KeyValuePair<string, string> item in cbFiltersView)
            {
                if (Utils.StringEquals(dt.TableName, item.Value.Split(new char[] { ',' })[2]))
                {
                    object[] values = new object[dt.Rows.Count];
                    for (int i = 0; i < dt.Rows.Count; i++)
                        values[i] = dt.Rows[i][item.Value.Split(new char[] { ',' })[0]].ToString() + " / " + dt.Rows[i][item.Value.Split(new char[] { ',' })[1]].ToString();

                    cbFiltersViewValues.Add(item.Key, values);
                }
            }
            if (!Utils.StringEquals(alias_name, BranerexCommand)) return;
            base.BranerexData(dt);
            // Document details are copied from Intf only while the view is hidden.
            if (!view.Visible)
            {
                view.fileName = this.Intf.fileName;
                view.document = this.Intf.document;
                view.modul = this.Intf.modul;
                view.categorie = this.Intf.categorie;
            } 
            // The server table is copied three times, giving the list, its filtered copy and the
            // client table separate data.
            view.BranerexTableList = this.Intf.BranerexTableServer.Copy();
            view.BranerexTableListFilter = BranerexTableList.Copy();
            view.BranerexTableClient = this.Intf.BranerexTableServer.Copy();
            // Both key and display columns must exist in the returned data, or the grid cannot be
            // bound.
            if(!BranerexTableList.Columns.Contains(view.BranerexFieldKey))
                throw new System.Exception(Base.GetIntl(ConstantsBase.Column_not_found) + ": " + view.BranerexFieldKey);
            if (!BranerexTableList.Columns.Contains(view.BranerexFieldDisplay))
                throw new System.Exception(Base.GetIntl(ConstantsBase.Column_not_found) + ": " + view.BranerexFieldDisplay);
            gridView.DataSource = view.BranerexTableList;
            // The filter panel is filled only once; later reloads keep the existing filter rows.
            if (dtFiltersLeft.Rows.Count == 0)
            {
                dtFiltersLeft.Clear();
                gridFilters.DataSource = dtFiltersLeft;
                DataTable dt1 = dtFiltersView.Copy();

                // Each filter definition becomes a row only if a grid column has the same name.
                // Its type cell takes the column's value type name, or String when none is set,
                // while the download alias stores the alias itself there instead.
                foreach (DataRow item in dt1.Rows)
                {
                    foreach (DataGridViewColumn col in gridView.Columns)
                        if (Utils.StringEquals(item["alias"], col.Name))
                        {
                            if (!Utils.StringEquals(item["alias"], "download"))
                                dtFiltersLeft.Rows.Add(new object[] 
                                            { item["caption"].ToString(), 
                                              "", 
                                              col.ValueType == null ? typeof(string).Name : col.ValueType.Name, 
                                              item["id_filter_tipo"].ToString(), 
                                              Convert.ToInt16(item["order"]) });
                            else dtFiltersLeft.Rows.Add(new object[] 
                                            { item["caption"].ToString(), 
                                              "", 
                                              item["alias"].ToString(), 
                                              item["id_filter_tipo"].ToString(), 
                                              Convert.ToInt16(item["order"])  });
                            break;
                        }

                    }

                // Applies dock and type settings after the filter rows exist.
                SetFilters(view.BranerexFiltersDock, view.BranerexFiltersType);
            }
            lblStatus.Text = string.Empty;
            Refresh();
        }
                
        /// <summary>
        /// Removes locally every row whose key is pending in deleteIDs from both the list and
        /// filtered tables, then empties the list and clears the current key. It does nothing when
        /// ActiveInterface has no pending IDs.
        /// </summary>
        public override void deletelocal()
        {
            if (ActiveInterface.deleteIDs.Count == 0) return;
            base.deletelocal();
            gridView.ClearSelection();
            foreach (var item in this.Intf.deleteIDs)
            {
                DeleteRowGrid(view.BranerexTableList, gridView, view.BranerexFieldKey, item);
                DeleteRowGrid(view.BranerexTableListFilter, gridView, view.BranerexFieldKey, item);
            }
            this.Intf.deleteIDs.Clear();
            this.Intf.SetCurrentPK(view.BranerexServerTableName, "");
            AppStatus(gridView.Rows.Count);
        }

        /// <summary>
        /// Toggles between read-only and editable grid and repaints, so unchanged rows switch
        /// between WhiteSmoke and White.
        /// </summary>
        public override void Modify()
        {
            base.Modify();
            gridView.ReadOnly = !(gridView.ReadOnly);
            CellBackColor();
        }

        /// <summary>
        /// Shows the saving panel, which stays up until Accept handles the final ok reply, then
        /// starts the queued save.
        /// </summary>
        public void SaveView()
        {            
            pSave.Visible = true;
            BranerexSaveEntity();
        }

        #region 
        /// <summary>
        /// Must run before the SaveTable calls of a save: it empties the queue and sets bSaveWin to
        /// false so those calls are queued rather than sent.
        /// </summary>
        public void BeforeSaveEntity()
        {
            Cursor.Current = Cursors.WaitCursor;
            bSaveWin = false;
            tablesList.Clear();
            tablesServerNameList.Clear();
        }

        /// <summary>
        /// Sends only the first queued table; the rest are sent one at a time from Accept as each
        /// ok reply arrives. With an empty queue nothing is sent.
        /// </summary>
        public virtual void BranerexSaveEntity()
        {
            if (tablesList.Count > 0)
            {
                SaveDataTable(tablesList[0], tablesServerNameList[0]);
                counterSaveTable = 1;
            }

            bCancelEntity = false;
            Base.bCancelEntity = false;
        }

        public void SaveTable(DataTable table, string tableServerName)
        {
            SaveTable(table, tableServerName, null);
        }

        /// <summary>
        /// In queue mode the table is only recorded and the callback is not stored; in direct mode
        /// the callback is kept for Accept and the table is sent at once.
        /// </summary>
        public void SaveTable(DataTable table, string tableServerName, BranerexSaveTableCallBack _branerexSaveTableCallBack)
        {
            if (!bSaveWin)
            {
                tablesList.Add(table);
                tablesServerNameList.Add(tableServerName);
                return;
            }
            this._branerexSaveTableCallBack = _branerexSaveTableCallBack;
            
            SaveDataTable(table, tableServerName);
        }

        /// <summary>
        /// Ends pending row edits so the serialized table holds the current values, writes it to
        /// temp as name + fileID + ".xml", and waits until ValidFile accepts the file. It then
        /// starts the failure timer, clears the previous result and sends the path, with
        /// PutFileDocCode set so the reply can be tied to this table.
        /// </summary>
        public void SaveDataTable(DataTable _tableObject, string _tableName)
        {
            ActiveInterface.ResetPutFile();
            string _fileName = _tableName + fileID + ".xml"; 
            string strPath = PriteVik.Intf.ApplicationStartupPath + @"\temp\" + _tableName + fileID + ".xml";
            nameEntity = _tableName;
            foreach (DataRow rowTemp in _tableObject.Rows)
            {
                rowTemp.EndEdit();
            }
            XmlSerializer tablaxml = new XmlSerializer(typeof(DataTable));
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            TextWriter textTablaWriter = new StreamWriter(strPath);
            tablaxml.Serialize(textTablaWriter, _tableObject);
            textTablaWriter.Close();
           
            // Busy-waits on the UI thread until the file is reported valid.
            while (!ValidFile(strPath))
            {
            }

            increment = 0;
            timerSaveFailure.Start();
            PriteVik.Intf.cmdResult = "";
            this.Intf.PutFileDocCode = _tableName + fileID;
            this.Intf.SendPathFile(strPath, this);
        }

        /// <summary>
        /// Same write-and-send sequence as SaveDataTable, but for a DataSet, which is cast without
        /// a check. It ends edits in every table, serializes with the object's runtime type and
        /// sends the file name through SendFile.
        /// </summary>
        public void SaveDataSet(string nameEntity, object objEntity)
        {
            ActiveInterface.ResetPutFile();
            string _fileName = nameEntity + fileID + ".xml";
            string strPath = PriteVik.Intf.ApplicationStartupPath + @"\temp\" + nameEntity + fileID + ".xml";
            this.nameEntity = nameEntity;

            foreach (DataTable table in ((DataSet)objEntity).Tables)
            {
                foreach (DataRow rowTemp in table.Rows)
                {
                    rowTemp.EndEdit();
                }
            }
            XmlSerializer tablaxml = new XmlSerializer(objEntity.GetType());
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            TextWriter textTablaWriter = new StreamWriter(strPath);
            tablaxml.Serialize(textTablaWriter, objEntity);
            textTablaWriter.Close();
            while (!ValidFile(strPath))
            {
            }
            increment = 0;
            timerSaveFailure.Start();
            PriteVik.Intf.cmdResult = "";
            this.Intf.SendFile(_fileName, this);
        }
        #endregion

        /// <summary>
        /// Server reply handler; the first space-separated word selects the case. A putfile reply
        /// asks the server to receive the uploaded table, and a getreceivedtable reply carries the
        /// result as its fifth word. Every reply is also passed to the base class.
        /// </summary>
        public override int Accept(string _result_command)
        {
            switch (_result_command.Split(new char[] { ' ' })[0])
            {
                case "putfile":
                    // Nothing is requested when no table name was recorded.
                    if (!string.IsNullOrEmpty(nameEntity))
                    {
                        Intf.send_command(@"setreceivedtable table=" + increment + " " + nameEntity + " " + nameEntity + fileID.ToLower(), this);
                    }
                    break;
                   
                case "getreceivedtable":
                    PriteVik.Intf.cmdResult = _result_command.Split(new char[] { ' ' })[4];

                    if (PriteVik.Intf.cmdResult == "ok"){
                        if (!bSaveWin)
                        {
                            // Worked sequence with three queued tables: the first is sent and
                            // counter is 1. Each ok then sends entry 1 (counter 2) and entry 2
                            // (counter 3). The next ok finds 4 <= 3 false and finishes.
                            if (counterSaveTable + 1 <= tablesList.Count)
                            {
                                SaveDataTable(tablesList[counterSaveTable], tablesServerNameList[counterSaveTable]);
                                counterSaveTable += 1;
                            }
                            else
                            {
                                // Finish: accepting changes clears the Added and Modified states,
                                // so CellBackColor paints every row back to normal, and the grid
                                // leaves edit mode.
                                Cursor.Current = Cursors.Default;
                                timerSaveFailure.Stop();
                                ((DataTable)gridView.DataSource).AcceptChanges();
                                gridView.ReadOnly = true;
                                CellBackColor();
                                pSave.Visible = false;
                                btnModify.Checked = false;
                            }
                        }
                        else
                        {
                            timerSaveFailure.Stop();
                            if (_branerexSaveTableCallBack != null) _branerexSaveTableCallBack(nameEntity);
                        }
                    }
                    break;
            }
            return base.Accept(_result_command);
        }

        /// <summary>
        /// The caller's row is kept in view.newRow; the local variable is then replaced by a fresh
        /// row from the grid's table, keyed with BranerexGuid and inserted at the top. Errors are
        /// shown in a message box, bBlockActivity is cleared in every case, and the rows are
        /// recolored after.
        /// </summary>
        public override void AddViewRow(DataRow newRow, List<string> othersRows)
        {
            view.newRow = newRow;
            try            
            {
                gridView.EndEdit();
                DataTable dt = (DataTable)gridView.DataSource;
                newRow = dt.NewRow();
                newRow[fieldKey] = BranerexGuid;
                dt.Rows.InsertAt(newRow, 0);
                SetCurrentPK(view.BranerexServerTableName, this.Intf.newID);
                ViewRow(gridView, this.Intf.newID); 
                ClearGridFiltre(gridFilters, ref strFilters);
                AppStatus(gridView.Rows.Count);
                view.insertlocal(newRow);
            }
            catch (Exception err)
            {
               MessageBox.Show(err.Message);
            }
            finally
            {
                bBlockActivity = false;
            }
            CellBackColor();
        }

        /// <summary>
        /// Runs only with rows present, at least one selected and the deletion confirmed.
        /// </summary>
        public override void DeleteViewRow(List<string> othersRows)
        {
            if (gridView.Rows.Count == 0) return;
            if (gridView.SelectedRows.Count == 0) return;
            if (!Utils.ConfirmDelete()) return;
            base.DeleteViewRow(othersRows);
            Base.bPopulateView = false;
            this.Intf.deleteIDs.Clear();
            // Each selected row is removed from both local tables and a delete command is added to
            // othersRows; all commands are sent together afterwards. A negative index is skipped.
            foreach (DataGridViewRow rowView in gridView.SelectedRows)
            {
                if (rowView.Index < 0) continue;
                string curPK = rowView.Cells[view.BranerexFieldKey].Value.ToString();
                DeleteRowGrid(view.BranerexTableList, gridView, view.BranerexFieldKey, curPK);
                DeleteRowGrid(view.BranerexTableListFilter, gridView, view.BranerexFieldKey, curPK);
                othersRows.Add(branerexDelete(view.BranerexServerTableName, curPK, view.BranerexFieldKey, false));
            }
            branerexMultiCommand(ref othersRows, this);
            // When the command check fails, the current ID is cleared and the editor panel is
            // disabled.
            if (!VerifyCommand())
            {
                ID = string.Empty;
                AppStatus(gridView.Rows.Count);
                panelEditor.Enabled = false;
            }
            if (!view.BranerexEditorInView) chkModify.Checked = false;
        }

        /// <summary>
        /// A filter of "1=1" means no condition, so the grid keeps its current source. Otherwise
        /// the filtered table is bound, and its first row and first visible cell become current so
        /// later key lookups start there.
        /// </summary>
        public override void LookupInView()
        {
            base.LookupInView(); 
            GetFiltersView("branerex_table_view_id");
            if (strFilters == "1=1")
            {
                return;
            } 
            view.BranerexTableListFilter = GetTableFilter(strFilters);
            gridView.DataSource = view.BranerexTableListFilter;            
            if (gridView.Rows.Count > 0)
            {
                gridView.ClearSelection(); 
                gridView.Rows[0].Selected = true;
                foreach (DataGridViewCell cell in gridView.Rows[0].Cells)
                    if (cell.Visible == true)
                    {
                        gridView.CurrentCell = cell;
                        break;
                    }
            }
            AppStatus(gridView.Rows.Count);
        }

        /// <summary>
        /// Clears both cancel flags and debug mode after the base cancel.
        /// </summary>
        public override void CancelEntity()
        {
            base.CancelEntity();
            Base.bCancelEntity = false;
            bCancelEntity = false;
            isDebugMode = false;
        }

        /// <summary>
        /// Deselecting and reselecting the current row around the key update keeps that row
        /// highlighted after any click.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridView.CurrentRow != null)
            {
                gridView.CurrentRow.Selected = false;
                string pk = gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString();
                this.Intf.SetCurrentPK(view.BranerexServerTableName, pk);
                gridView.CurrentRow.Selected = true;
            }
        }

        /// <summary>
        /// The current row's key, index and row are recorded only when saving is not per field and
        /// the editor is not in Modify mode; the document view opens in every case.
        /// </summary>
        private void OpenEditor()
        {
            if (view.BranerexSaveType != SaveType.Field && view.BranerexEditorType != EditorType.Modify)
            {
                if (gridView.CurrentRow != null)
                {
                    this.Intf.SetCurrentPK(view.BranerexServerTableName, gridView.CurrentRow.Cells[view.BranerexFieldKey].Value.ToString());
                    Base.indexView = gridView.CurrentRow.Index;
                    currentGridRow = gridView.CurrentRow; 
                }
            }
            this.Intf.RunDocumentView(view);
        }

        /// <summary>
        /// Skips the refresh when removal left no current row or cell.
        /// </summary>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (gridView.CurrentRow == null||
                gridView.CurrentCell == null) return;
            Refresh();
        }

        /// <summary>
        /// Numbers row headers from 1 and replaces cells of columns whose name starts with "chk",
        /// case-insensitively, with checkbox cells; names under three characters are skipped. The
        /// header width fits the last label plus one extra digit: with 120 rows, "1208" is measured
        /// and 4 pixels added.
        /// </summary>
        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow item in gridView.Rows)
            {
                item.HeaderCell.Value = (item.Index + 1).ToString().Trim();
                foreach (DataGridViewColumn col in gridView.Columns)
                {
                    string columnPrefix = col.Name.Length < 3 ? string.Empty : col.Name.ToLower().Substring(0, 3);
                    if (columnPrefix == "chk")
                    {
                        gridView[col.Index, item.Index] = new DataGridViewCheckBoxCell();
                    }
                }
            }
            if (gridView.Rows.Count > 0)
            {
                string _w = gridView.Rows[gridView.Rows.Count - 1].HeaderCell.Value.ToString();
                using (Graphics graphics = CreateGraphics())
                { gridView.RowHeadersWidth = (int)(graphics.MeasureString(_w + '8', Font)).Width + 4; }
            }
            gridView.Refresh();
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            lblStatus.Text = string.Empty;
        }

        /// <summary>
        /// Keeps Base.indexView on the current row and highlights the whole row.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            if (gridView == null || gridView.CurrentRow == null) return;
            Base.indexView = gridView.CurrentRow.Index;
            gridView.CurrentRow.Selected = true;
        }

        /// <summary>
        /// Applies saved document values to the grid. Nothing happens while bPopulateView is false.
        /// The view parameter shadows the field, so the body reaches the field through this.view.
        /// </summary>
        public void RefreshViewGrid(DataRow rowDoc, View view, string _keyField)
        {
            if (!Base.bPopulateView) return;
            // For an entity save in Add mode that was not cancelled, a row keyed with newID is
            // first inserted at the top and becomes the row to update.
            if ((!Base.bCancelEntity && (this.view.BranerexSaveType == SaveType.Entity)) && (this.view.BranerexEditorType == EditorType.Add))
            {
                newRow = this.view.BranerexTableList.NewRow();
                newRow[this.view.BranerexFieldKey] = this.Intf.newID;
                this.view.BranerexTableList.Rows.InsertAt(newRow, 0);
                SetCurrentPK(this.view.BranerexServerTableName, this.Intf.newID);
                ViewRow(gridView, this.Intf.newID);
                ClearGridFiltre(gridFilters, ref strFilters);
                AppStatus(gridView.Rows.Count);
                Base.indexView = gridView.CurrentRow.Index;
                currentGridRow = gridView.CurrentRow;
            }
            if (currentGridRow == null || currentGridRow.Index < 0) return;
            Cursor.Current = Cursors.WaitCursor;
            if (!Base.bCancelEntity)
            {
                DataRow data_row = null;

                // Finds the list row whose key equals the document's key, so the table and the
                // grid cell are updated together.
                foreach (DataRow row in this.view.BranerexTableList.Rows)
                    if (Utils.StringEquals(rowDoc[BranerexFieldKey], row[BranerexFieldKey]))
                    {
                        data_row = row;
                        break;
                    }
                
                // Copies each column the document also has, except a non-empty key. Text "true" or
                // "false" becomes 1 or 0, a DateTime equal to Utils.NullDateTime becomes DBNull,
                // other DateTimes are converted, and null or DBNull values clear the cell.
                foreach (DataColumn column in this.view.BranerexTableList.Columns)
                {
                    if (!rowDoc.Table.Columns.Contains(column.ColumnName)) continue;
                    if (!(rowDoc[column.ColumnName] == null || (rowDoc[column.ColumnName] == DBNull.Value)))
                    {
                        if (Utils.StringEquals(column.ColumnName, BranerexFieldKey)) continue;
                        if (rowDoc[column.ColumnName].ToString().ToLower() == "true")
                        {
                            currentGridRow.Cells[column.ColumnName].Value = 1;
                            data_row[column.ColumnName] = 1;
                        }
                        else if (rowDoc[column.ColumnName].ToString().ToLower() == "false")
                        {
                            currentGridRow.Cells[column.ColumnName].Value = 0;
                            data_row[column.ColumnName] = 0;
                        }
                        else if ((column.DataType.Equals(typeof(DateTime))) && (Convert.ToDateTime(rowDoc[column.ColumnName]) == Utils.NullDateTime))
                        {
                            currentGridRow.Cells[column.ColumnName].Value = DBNull.Value;
                            data_row[column.ColumnName] = DBNull.Value;
                        }
                        else if (column.DataType.Equals(typeof(DateTime)))
                        {
                            currentGridRow.Cells[column.ColumnName].Value = Convert.ToDateTime(rowDoc[column.ColumnName]);
                            data_row[column.ColumnName] = Convert.ToDateTime(rowDoc[column.ColumnName]);
                        }
                        else
                        {
                            currentGridRow.Cells[column.ColumnName].Value = rowDoc[column.ColumnName];
                            data_row[column.ColumnName] = rowDoc[column.ColumnName];
                        }
                    }
                    else
                    {
                        currentGridRow.Cells[column.ColumnName].Value = DBNull.Value;
                        data_row[column.ColumnName] = DBNull.Value;
                    }
                }
                // Re-sorts by the existing column and direction so the edited row moves to its
                // sorted position.
                if (gridView.SortOrder == SortOrder.Ascending) gridView.Sort(gridView.SortedColumn, ListSortDirection.Ascending);
                if (gridView.SortOrder == SortOrder.Descending) gridView.Sort(gridView.SortedColumn, ListSortDirection.Descending);
            }

            // Reselects the document's row by key, as sorting may have moved it.
            ViewRow(gridView, rowDoc[_keyField].ToString());
            gridView.EndEdit();
            Cursor.Current = Cursors.Default;
        }

        private void AppStatus(int recordCount)
        {
            lblStatus.Text = string.Format(Base.GetIntl(ConstantsBase.Found__0__records_), recordCount);
            ssView.Refresh();
        }

        private void ViewGridEditEntity_Load(object sender, EventArgs e)
        {
            gridView.Refresh();
        }

        /// <summary>
        /// Delete key acts like the delete button whenever a row is current.
        /// </summary>
        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (gridView.CurrentRow != null) btnDelete_Click(null, null);
            }
        }

        /// <summary>
        /// Fires when 60 seconds pass after a send without Accept stopping the timer; it stops
        /// itself so the message appears once.
        /// </summary>
        private void timerSaveFailure_Tick(Object sender, EventArgs e)
        {
            timerSaveFailure.Stop();
            MessageBox.Show("The operation did not execute correctly", "Branerex System");
        }

        /// <summary>
        /// Ignored while the loading panel is visible, while more than one alias is registered or
        /// while activity is blocked.
        /// </summary>
        private void savelocal(object sender, EventArgs e)
        {
            BaseActivate();
            if (this.Intf.pLoading.Visible || this.Intf.aliases.Count > 1 || bBlockActivity) return;
            bBlockActivity = false;
            PriteVik.Intf.bViewLoading = false;
            SaveView();
            bBlockActivity = false;
        }

        /// <summary>
        /// Reports whether a row with this key has unsaved Added or Modified state. Deleted rows
        /// are skipped first because reading a deleted row's values throws.
        /// </summary>
        private bool check(string strId)
        {
            DataTable dts = (DataTable)gridView.DataSource;
            foreach (DataRow dtr in dts.Rows)
            {
                if (dtr.RowState == DataRowState.Deleted) continue;
                if (Utils.StringEquals(strId , dtr[BranerexFieldKey]) && (dtr.RowState == DataRowState.Added || dtr.RowState == DataRowState.Modified))
                    return true; 
            }
            return false;
        }

        /// <summary>
        /// Pink marks unsaved rows; other rows are White when editable and WhiteSmoke when
        /// read-only.
        /// </summary>
        private void CellBackColor()
        {
            foreach (DataGridViewRow grid in gridView.Rows)
            {
                if (!check(Convert.ToString(grid.Cells[BranerexFieldKey].Value)))
                {
                    if (!gridView.ReadOnly) grid.DefaultCellStyle.BackColor = Color.White;
                    else grid.DefaultCellStyle.BackColor = Color.WhiteSmoke;
                }
                else
                {
                    grid.DefaultCellStyle.BackColor = Color.Pink;
                }   
            }
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            CellBackColor();
        }
    }
}
