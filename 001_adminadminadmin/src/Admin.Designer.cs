namespace dorledex
{
    partial class Admin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Admin));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpUtilizatori = new System.Windows.Forms.TabPage();
            this.tsUser = new System.Windows.Forms.ToolStrip();
            this.tsbAddUser = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteUser = new System.Windows.Forms.ToolStripButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.griduserdocs = new PriteVik.branerexDataGridView();
            this.tsUserDocs = new System.Windows.Forms.ToolStrip();
            this.tsbAddDocument = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteDocument = new System.Windows.Forms.ToolStripButton();
            this.gridUsers = new PriteVik.branerexDataGridView();
            this.tpGrupuriUtilizatori = new System.Windows.Forms.TabPage();
            this.tsGroups = new System.Windows.Forms.ToolStrip();
            this.tsbAddGroups = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteGroups = new System.Windows.Forms.ToolStripButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tsGroupUsers = new System.Windows.Forms.ToolStrip();
            this.tsbAddGroupUsers = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteGroupUsers = new System.Windows.Forms.ToolStripButton();
            this.gridgroupusers = new PriteVik.branerexDataGridView();
            this.gridGroups = new PriteVik.branerexDataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tsGroupDocs = new System.Windows.Forms.ToolStrip();
            this.tsbAddDoc = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteDoc = new System.Windows.Forms.ToolStripButton();
            this.gridgroupdocs = new PriteVik.branerexDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new PriteVik.branerexLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tabControl1.SuspendLayout();
            this.tpUtilizatori.SuspendLayout();
            this.tsUser.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griduserdocs)).BeginInit();
            this.tsUserDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsers)).BeginInit();
            this.tpGrupuriUtilizatori.SuspendLayout();
            this.tsGroups.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tsGroupUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridgroupusers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tsGroupDocs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridgroupdocs)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAntet
            // 
            this.panelAntet.Location = new System.Drawing.Point(0, 10);
            this.panelAntet.Size = new System.Drawing.Size(499, 533);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpUtilizatori);
            this.tabControl1.Controls.Add(this.tpGrupuriUtilizatori);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabControl1.Location = new System.Drawing.Point(0, 10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(499, 533);
            this.tabControl1.TabIndex = 0;
            // 
            // tpUtilizatori
            // 
            this.tpUtilizatori.Controls.Add(this.tsUser);
            this.tpUtilizatori.Controls.Add(this.groupBox4);
            this.tpUtilizatori.Controls.Add(this.gridUsers);
            this.tpUtilizatori.Location = new System.Drawing.Point(4, 25);
            this.tpUtilizatori.Name = "tpUtilizatori";
            this.tpUtilizatori.Padding = new System.Windows.Forms.Padding(3);
            this.tpUtilizatori.Size = new System.Drawing.Size(491, 504);
            this.tpUtilizatori.TabIndex = 1;
            this.tpUtilizatori.Text = "    Users    ";
            this.tpUtilizatori.UseVisualStyleBackColor = true;
            // 
            // tsUser
            // 
            this.tsUser.BackColor = System.Drawing.Color.Silver;
            this.tsUser.Dock = System.Windows.Forms.DockStyle.None;
            this.tsUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddUser,
            this.tsbDeleteUser});
            this.tsUser.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsUser.Location = new System.Drawing.Point(460, 17);
            this.tsUser.Name = "tsUser";
            this.tsUser.Size = new System.Drawing.Size(24, 57);
            this.tsUser.TabIndex = 42;
            this.tsUser.Text = "toolStrip1";
            this.tsUser.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // tsbAddUser
            // 
            this.tsbAddUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddUser.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddUser.Image")));
            this.tsbAddUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddUser.Name = "tsbAddUser";
            this.tsbAddUser.Size = new System.Drawing.Size(22, 20);
            this.tsbAddUser.Text = "toolStripButton1";
            this.tsbAddUser.Click += new System.EventHandler(this.AddUser);
            // 
            // tsbDeleteUser
            // 
            this.tsbDeleteUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteUser.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteUser.Image")));
            this.tsbDeleteUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteUser.Name = "tsbDeleteUser";
            this.tsbDeleteUser.Size = new System.Drawing.Size(22, 20);
            this.tsbDeleteUser.Text = "toolStripButton2";
            this.tsbDeleteUser.Click += new System.EventHandler(this.DeleteUser);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.griduserdocs);
            this.groupBox4.Controls.Add(this.tsUserDocs);
            this.groupBox4.Location = new System.Drawing.Point(8, 239);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(475, 257);
            this.groupBox4.TabIndex = 41;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "User documents";
            // 
            // griduserdocs
            // 
            this.griduserdocs.Admin = false;
            this.griduserdocs.AllowUserToAddRows = false;
            this.griduserdocs.AllowUserToDeleteRows = false;
            this.griduserdocs.AllowUserToOrderColumns = true;
            this.griduserdocs.AllowUserToResizeColumns = false;
            this.griduserdocs.AllowUserToResizeRows = false;
            this.griduserdocs.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.griduserdocs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.griduserdocs.ColumnHeadersHeight = 21;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.griduserdocs.DefaultCellStyle = dataGridViewCellStyle1;
            this.griduserdocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.griduserdocs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.griduserdocs.Location = new System.Drawing.Point(3, 44);
            this.griduserdocs.MultiSelect = false;
            this.griduserdocs.Name = "griduserdocs";
            this.griduserdocs.BranerexCurrent_Field = "";
            this.griduserdocs.BranerexCurrent_Value = "";
            this.griduserdocs.BranerexFieldKey = "recid";
            this.griduserdocs.BranerexGridFieldKey = "";
            this.griduserdocs.BranerexServerTableName = "psgudoc";
            this.griduserdocs.BranerexValueKey = "";
            this.griduserdocs.ReadOnly = true;
            this.griduserdocs.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.griduserdocs.RowHeadersWidth = 25;
            this.griduserdocs.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.griduserdocs.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.griduserdocs.Size = new System.Drawing.Size(469, 210);
            this.griduserdocs.TabIndex = 43;
            this.griduserdocs.Table = null;
            // 
            // tsUserDocs
            // 
            this.tsUserDocs.BackColor = System.Drawing.Color.Silver;
            this.tsUserDocs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddDocument,
            this.tsbDeleteDocument});
            this.tsUserDocs.Location = new System.Drawing.Point(3, 19);
            this.tsUserDocs.Name = "tsUserDocs";
            this.tsUserDocs.Size = new System.Drawing.Size(469, 25);
            this.tsUserDocs.TabIndex = 29;
            this.tsUserDocs.Text = "toolStrip1";
            // 
            // tsbAddDocument
            // 
            this.tsbAddDocument.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddDocument.Image")));
            this.tsbAddDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddDocument.Name = "tsbAddDocument";
            this.tsbAddDocument.Size = new System.Drawing.Size(107, 22);
            this.tsbAddDocument.Text = "Add document";
            this.tsbAddDocument.Click += new System.EventHandler(this.AddDoc);
            // 
            // tsbDeleteDocument
            // 
            this.tsbDeleteDocument.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteDocument.Image")));
            this.tsbDeleteDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteDocument.Name = "tsbDeleteDocument";
            this.tsbDeleteDocument.Size = new System.Drawing.Size(118, 22);
            this.tsbDeleteDocument.Text = "Delete document";
            this.tsbDeleteDocument.Click += new System.EventHandler(this.DeleteDoc);
            // 
            // gridUsers
            // 
            this.gridUsers.Admin = false;
            this.gridUsers.AllowUserToAddRows = false;
            this.gridUsers.AllowUserToDeleteRows = false;
            this.gridUsers.AllowUserToOrderColumns = true;
            this.gridUsers.AllowUserToResizeColumns = false;
            this.gridUsers.AllowUserToResizeRows = false;
            this.gridUsers.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridUsers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridUsers.ColumnHeadersHeight = 21;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridUsers.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridUsers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridUsers.Location = new System.Drawing.Point(8, 17);
            this.gridUsers.MultiSelect = false;
            this.gridUsers.Name = "gridUsers";
            this.gridUsers.BranerexCurrent_Field = "";
            this.gridUsers.BranerexCurrent_Value = "";
            this.gridUsers.BranerexFieldKey = "usrcode";
            this.gridUsers.BranerexGridFieldKey = "";
            this.gridUsers.BranerexServerTableName = "psgusr";
            this.gridUsers.BranerexValueKey = "";
            this.gridUsers.ReadOnly = true;
            this.gridUsers.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.gridUsers.RowHeadersWidth = 25;
            this.gridUsers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridUsers.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.gridUsers.Size = new System.Drawing.Size(449, 204);
            this.gridUsers.TabIndex = 39;
            this.gridUsers.Table = null;
            this.gridUsers.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridUsers_CellEnter);
            // 
            // tpGrupuriUtilizatori
            // 
            this.tpGrupuriUtilizatori.Controls.Add(this.tsGroups);
            this.tpGrupuriUtilizatori.Controls.Add(this.groupBox5);
            this.tpGrupuriUtilizatori.Controls.Add(this.gridGroups);
            this.tpGrupuriUtilizatori.Controls.Add(this.groupBox3);
            this.tpGrupuriUtilizatori.Location = new System.Drawing.Point(4, 25);
            this.tpGrupuriUtilizatori.Name = "tpGrupuriUtilizatori";
            this.tpGrupuriUtilizatori.Padding = new System.Windows.Forms.Padding(3);
            this.tpGrupuriUtilizatori.Size = new System.Drawing.Size(491, 504);
            this.tpGrupuriUtilizatori.TabIndex = 2;
            this.tpGrupuriUtilizatori.Text = "    Groups    ";
            this.tpGrupuriUtilizatori.UseVisualStyleBackColor = true;
            // 
            // tsGroups
            // 
            this.tsGroups.BackColor = System.Drawing.Color.Silver;
            this.tsGroups.Dock = System.Windows.Forms.DockStyle.None;
            this.tsGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddGroups,
            this.tsbDeleteGroups});
            this.tsGroups.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsGroups.Location = new System.Drawing.Point(461, 16);
            this.tsGroups.Name = "tsGroups";
            this.tsGroups.Size = new System.Drawing.Size(24, 57);
            this.tsGroups.TabIndex = 44;
            this.tsGroups.Text = "toolStrip2";
            // 
            // tsbAddGroups
            // 
            this.tsbAddGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddGroups.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddGroups.Image")));
            this.tsbAddGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGroups.Name = "tsbAddGroups";
            this.tsbAddGroups.Size = new System.Drawing.Size(22, 20);
            this.tsbAddGroups.Text = "toolStripButton1";
            this.tsbAddGroups.Click += new System.EventHandler(this.AddGroup);
            // 
            // tsbDeleteGroups
            // 
            this.tsbDeleteGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteGroups.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteGroups.Image")));
            this.tsbDeleteGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteGroups.Name = "tsbDeleteGroups";
            this.tsbDeleteGroups.Size = new System.Drawing.Size(22, 20);
            this.tsbDeleteGroups.Text = "toolStripButton2";
            this.tsbDeleteGroups.Click += new System.EventHandler(this.DeleteGroup);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tsGroupUsers);
            this.groupBox5.Controls.Add(this.gridgroupusers);
            this.groupBox5.Location = new System.Drawing.Point(8, 231);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(218, 265);
            this.groupBox5.TabIndex = 43;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Group users";
            // 
            // tsGroupUsers
            // 
            this.tsGroupUsers.BackColor = System.Drawing.Color.Silver;
            this.tsGroupUsers.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddGroupUsers,
            this.tsbDeleteGroupUsers});
            this.tsGroupUsers.Location = new System.Drawing.Point(3, 19);
            this.tsGroupUsers.Name = "tsGroupUsers";
            this.tsGroupUsers.Size = new System.Drawing.Size(212, 25);
            this.tsGroupUsers.TabIndex = 29;
            this.tsGroupUsers.Text = "toolStrip1";
            // 
            // tsbAddGroupUsers
            // 
            this.tsbAddGroupUsers.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.tsbAddGroupUsers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGroupUsers.Name = "toolStripButton1";
            this.tsbAddGroupUsers.Size = new System.Drawing.Size(74, 22);
            this.tsbAddGroupUsers.Text = "Add user";
            this.tsbAddGroupUsers.Click += new System.EventHandler(this.AddGroupUsers);
            // 
            // tsbDeleteGroupUsers
            // 
            this.tsbDeleteGroupUsers.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.tsbDeleteGroupUsers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteGroupUsers.Name = "toolStripButton2";
            this.tsbDeleteGroupUsers.Size = new System.Drawing.Size(85, 22);
            this.tsbDeleteGroupUsers.Text = "Delete user";
            this.tsbDeleteGroupUsers.Click += new System.EventHandler(this.DeleteGroupUsers);
            // 
            // gridgroupusers
            // 
            this.gridgroupusers.Admin = true;
            this.gridgroupusers.AllowUserToAddRows = false;
            this.gridgroupusers.AllowUserToDeleteRows = false;
            this.gridgroupusers.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridgroupusers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridgroupusers.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridgroupusers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridgroupusers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridgroupusers.Location = new System.Drawing.Point(3, 19);
            this.gridgroupusers.MultiSelect = false;
            this.gridgroupusers.Name = "gridgroupusers";
            this.gridgroupusers.BranerexCurrent_Field = "";
            this.gridgroupusers.BranerexCurrent_Value = "";
            this.gridgroupusers.BranerexFieldKey = "recid";
            this.gridgroupusers.BranerexGridFieldKey = "";
            this.gridgroupusers.BranerexServerTableName = "psgucon";
            this.gridgroupusers.BranerexValueKey = "";
            this.gridgroupusers.ReadOnly = true;
            this.gridgroupusers.RowHeadersWidth = 25;
            this.gridgroupusers.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.gridgroupusers.Size = new System.Drawing.Size(212, 243);
            this.gridgroupusers.TabIndex = 28;
            this.gridgroupusers.Table = null;
            // 
            // gridGroups
            // 
            this.gridGroups.Admin = true;
            this.gridGroups.AllowUserToAddRows = false;
            this.gridGroups.AllowUserToDeleteRows = false;
            this.gridGroups.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridGroups.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridGroups.DefaultCellStyle = dataGridViewCellStyle4;
            this.gridGroups.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridGroups.Location = new System.Drawing.Point(8, 16);
            this.gridGroups.MultiSelect = false;
            this.gridGroups.Name = "gridGroups";
            this.gridGroups.BranerexCurrent_Field = "";
            this.gridGroups.BranerexCurrent_Value = "";
            this.gridGroups.BranerexFieldKey = "group_id";
            this.gridGroups.BranerexGridFieldKey = "";
            this.gridGroups.BranerexServerTableName = "psgugr";
            this.gridGroups.BranerexValueKey = "";
            this.gridGroups.ReadOnly = true;
            this.gridGroups.RowHeadersWidth = 25;
            this.gridGroups.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.gridGroups.Size = new System.Drawing.Size(449, 204);
            this.gridGroups.TabIndex = 9;
            this.gridGroups.Table = null;
            this.gridGroups.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridGroups_CellEnter);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tsGroupDocs);
            this.groupBox3.Controls.Add(this.gridgroupdocs);
            this.groupBox3.Location = new System.Drawing.Point(232, 231);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(254, 262);
            this.groupBox3.TabIndex = 42;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Group documents";
            // 
            // tsGroupDocs
            // 
            this.tsGroupDocs.BackColor = System.Drawing.Color.Silver;
            this.tsGroupDocs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddDoc,
            this.tsbDeleteDoc});
            this.tsGroupDocs.Location = new System.Drawing.Point(3, 19);
            this.tsGroupDocs.Name = "tsGroupDocs";
            this.tsGroupDocs.Size = new System.Drawing.Size(248, 25);
            this.tsGroupDocs.TabIndex = 27;
            this.tsGroupDocs.Text = "toolStrip2";
            // 
            // tsbAddDoc
            // 
            this.tsbAddDoc.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddDoc.Image")));
            this.tsbAddDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddDoc.Name = "tsbAddDoc";
            this.tsbAddDoc.Size = new System.Drawing.Size(107, 22);
            this.tsbAddDoc.Text = "Add document";
            this.tsbAddDoc.Click += new System.EventHandler(this.AddDoc);
            // 
            // tsbDeleteDoc
            // 
            this.tsbDeleteDoc.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeleteDoc.Image")));
            this.tsbDeleteDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteDoc.Name = "tsbDeleteDoc";
            this.tsbDeleteDoc.Size = new System.Drawing.Size(118, 22);
            this.tsbDeleteDoc.Text = "Delete document";
            this.tsbDeleteDoc.Click += new System.EventHandler(this.DeleteDoc);
            // 
            // gridgroupdocs
            // 
            this.gridgroupdocs.Admin = true;
            this.gridgroupdocs.AllowUserToAddRows = false;
            this.gridgroupdocs.AllowUserToDeleteRows = false;
            this.gridgroupdocs.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.gridgroupdocs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridgroupdocs.DefaultCellStyle = dataGridViewCellStyle5;
            this.gridgroupdocs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridgroupdocs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridgroupdocs.Location = new System.Drawing.Point(3, 19);
            this.gridgroupdocs.MultiSelect = false;
            this.gridgroupdocs.Name = "gridgroupdocs";
            this.gridgroupdocs.BranerexCurrent_Field = "";
            this.gridgroupdocs.BranerexCurrent_Value = "";
            this.gridgroupdocs.BranerexFieldKey = "recid";
            this.gridgroupdocs.BranerexGridFieldKey = "";
            this.gridgroupdocs.BranerexServerTableName = "psgudoc";
            this.gridgroupdocs.BranerexValueKey = "";
            this.gridgroupdocs.ReadOnly = true;
            this.gridgroupdocs.RowHeadersWidth = 25;
            this.gridgroupdocs.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.gridgroupdocs.Size = new System.Drawing.Size(248, 240);
            this.gridgroupdocs.TabIndex = 26;
            this.gridgroupdocs.Table = null;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 10);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.SaddleBrown;
            this.label2.Location = new System.Drawing.Point(223, 4);
            this.label2.Name = "label2";
            this.label2.BranerexIntl = 2008;
            this.label2.Size = new System.Drawing.Size(156, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "- Operational users - ";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DoubleClickEnabled = true;
            this.toolStripButton9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9.Image")));
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton9.Text = " Add";
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.DoubleClickEnabled = true;
            this.toolStripButton10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripButton10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton10.Image")));
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton10.Text = " Delete";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // Admin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 543);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "Admin";
            this.BranerexIntl = 114;
            this.Text = "Admin";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tabControl1.ResumeLayout(false);
            this.tpUtilizatori.ResumeLayout(false);
            this.tpUtilizatori.PerformLayout();
            this.tsUser.ResumeLayout(false);
            this.tsUser.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griduserdocs)).EndInit();
            this.tsUserDocs.ResumeLayout(false);
            this.tsUserDocs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsers)).EndInit();
            this.tpGrupuriUtilizatori.ResumeLayout(false);
            this.tpGrupuriUtilizatori.PerformLayout();
            this.tsGroups.ResumeLayout(false);
            this.tsGroups.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tsGroupUsers.ResumeLayout(false);
            this.tsGroupUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridgroupusers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tsGroupDocs.ResumeLayout(false);
            this.tsGroupDocs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridgroupdocs)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpUtilizatori;
        private System.Windows.Forms.Panel panel1;
        private PriteVik.branerexLabel label2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.TabPage tpGrupuriUtilizatori;
        public PriteVik.branerexDataGridView gridGroups;
        public PriteVik.branerexDataGridView gridUsers;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        public PriteVik.branerexDataGridView gridgroupusers;
        private System.Windows.Forms.GroupBox groupBox3;
        public PriteVik.branerexDataGridView gridgroupdocs;
        private System.Windows.Forms.ToolStrip tsUser;
        private System.Windows.Forms.ToolStripButton tsbAddUser;
        private System.Windows.Forms.ToolStripButton tsbDeleteUser;
        private System.Windows.Forms.ToolStrip tsUserDocs;
        private System.Windows.Forms.ToolStripButton tsbAddDocument;
        private System.Windows.Forms.ToolStripButton tsbDeleteDocument;
        private System.Windows.Forms.ToolStrip tsGroups;
        private System.Windows.Forms.ToolStripButton tsbAddGroups;
        private System.Windows.Forms.ToolStripButton tsbDeleteGroups;
        private System.Windows.Forms.ToolStrip tsGroupDocs;
        private System.Windows.Forms.ToolStripButton tsbAddDoc;
        private System.Windows.Forms.ToolStripButton tsbDeleteDoc;
        public PriteVik.branerexDataGridView griduserdocs;
        private System.Windows.Forms.ToolStrip tsGroupUsers;
        private System.Windows.Forms.ToolStripButton tsbAddGroupUsers;
        private System.Windows.Forms.ToolStripButton tsbDeleteGroupUsers;
    }
}
