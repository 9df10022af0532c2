namespace PriteVik
{
    partial class Intf
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Intf));
            this.pollTimer = new System.Timers.Timer();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.mnHorizontal = new System.Windows.Forms.MenuStrip();
            this.ColorsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CascadeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TileHorizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TileVerticalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorHorizTwo = new System.Windows.Forms.ToolStripSeparator();
            this.MinimizeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MaximizeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorHorizOne = new System.Windows.Forms.ToolStripSeparator();
            this.CloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpContentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorHorizThree = new System.Windows.Forms.ToolStripSeparator();
            this.ReportsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHorizontalItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMeniu = new System.Windows.Forms.Panel();
            this.progressBarMain = new System.Windows.Forms.ProgressBar();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.DataPollTimer = new System.Timers.Timer();
            this.DownloadCheckTimer = new System.Timers.Timer();
            this.ReloadTimer = new System.Timers.Timer();
            this.CommandRepeatTimer = new System.Timers.Timer();
            this.FileVerifyTimer = new System.Timers.Timer();
            this.pDownloading = new branerexPanel(this.components);
            this.pDownloadingLabel = new branerexPanel(this.components);
            this.labelLoading = new branerexLabel();
            this.pLoading = new branerexPanel(this.components);
            this.panelLoadingBack = new branerexPanel(this.components);
            this.pictureBoxLoading = new System.Windows.Forms.PictureBox();
            this.labelLoadingText = new branerexLabel();
            this.tcIntf = new System.Windows.Forms.TabControl();
            this.tpMain = new System.Windows.Forms.TabPage();
            this.imageListIntf = new System.Windows.Forms.ImageList(this.components);
            this.SubtitleLabel = new System.Windows.Forms.Label();
            this.pFill = new branerexPanel(this.components);
            this.pTopIntf = new branerexPanel(this.components);
            this.TopTitleLabel = new System.Windows.Forms.Label();
            this.TopSubtitleLabel = new System.Windows.Forms.Label();
            this.timerFillContent = new System.Timers.Timer();
            this.pTV = new System.Windows.Forms.Panel();
            this.MenuTree = new branerexTreeView(this.components);
            this.panelVertHost = new System.Windows.Forms.Panel();
            this.panelSideHost = new System.Windows.Forms.Panel();
            this.tsMenuVertical = new System.Windows.Forms.ToolStrip();
            this.tsbLogout = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tstbFind = new System.Windows.Forms.ToolStripTextBox();
            this.tsbFind = new System.Windows.Forms.ToolStripButton();
            this.timerUploadDownload = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.pollTimer)).BeginInit();
            this.mnHorizontal.SuspendLayout();
            this.tsMeniu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataPollTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadCheckTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReloadTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandRepeatTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileVerifyTimer)).BeginInit();
            this.pDownloading.SuspendLayout();
            this.pDownloadingLabel.SuspendLayout();
            this.pLoading.SuspendLayout();
            this.panelLoadingBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).BeginInit();
            this.tcIntf.SuspendLayout();
            this.pFill.SuspendLayout();
            this.pTopIntf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerFillContent)).BeginInit();
            this.pTV.SuspendLayout();
            this.panelSideHost.SuspendLayout();
            this.tsMenuVertical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerUploadDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAntet
            // 
            this.panelAntet.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAntet.Size = new System.Drawing.Size(1008, 44);
            // 
            // pollTimer
            // 
            this.pollTimer.Interval = 14400000;
            this.pollTimer.SynchronizingObject = this;
            this.pollTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnVerifyTimerElapsed);
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain.Images.SetKeyName(0, "wod.ico");
            this.imageListMain.Images.SetKeyName(1, "Database_MSSqlServer.png");
            this.imageListMain.Images.SetKeyName(2, "Database_FireBird.png");
            this.imageListMain.Images.SetKeyName(3, "Logo.png");
            // 
            // mnHorizontal
            // 
            this.mnHorizontal.Font = new System.Drawing.Font("Open Sans Extended", 8.25F);
            this.mnHorizontal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ColorsMenuItem,
            this.WindowMenuItem,
            this.HelpMenuItem,
            this.ExitMenuItem});
            this.mnHorizontal.Location = new System.Drawing.Point(0, 44);
            this.mnHorizontal.Name = "mnHorizonatl";
            this.mnHorizontal.Size = new System.Drawing.Size(1008, 24);
            this.mnHorizontal.TabIndex = 3;
            this.mnHorizontal.Text = "Menu";
            this.mnHorizontal.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // ColorsMenuItem
            // 
            this.ColorsMenuItem.Name = "ReportMenuItem01";
            this.ColorsMenuItem.Size = new System.Drawing.Size(57, 20);
            this.ColorsMenuItem.Text = "Colors";
            this.ColorsMenuItem.Click += new System.EventHandler(this.OnShowColorFormClicked);
            // 
            // WindowMenuItem
            // 
            this.WindowMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CascadeMenuItem,
            this.TileHorizontalMenuItem,
            this.TileVerticalMenuItem,
            this.separatorHorizTwo,
            this.MinimizeAllMenuItem,
            this.MaximizeAllMenuItem,
            this.separatorHorizOne,
            this.CloseMenuItem,
            this.CloseAllMenuItem});
            this.WindowMenuItem.Name = "ReportMenuItem06";
            this.WindowMenuItem.Size = new System.Drawing.Size(63, 20);
            this.WindowMenuItem.Text = "Window";
            // 
            // CascadeMenuItem
            // 
            this.CascadeMenuItem.Name = "CascadeMenuItem";
            this.CascadeMenuItem.Size = new System.Drawing.Size(180, 22);
            this.CascadeMenuItem.Text = "Cascade";
            this.CascadeMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // TileHorizontalMenuItem
            // 
            this.TileHorizontalMenuItem.Name = "ReportMenuItem08";
            this.TileHorizontalMenuItem.Size = new System.Drawing.Size(180, 22);
            this.TileHorizontalMenuItem.Text = "Tile Horizontal";
            this.TileHorizontalMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // TileVerticalMenuItem
            // 
            this.TileVerticalMenuItem.Name = "ReportMenuItem09";
            this.TileVerticalMenuItem.Size = new System.Drawing.Size(180, 22);
            this.TileVerticalMenuItem.Text = "Tile Vertical";
            this.TileVerticalMenuItem.Click += new System.EventHandler(this.OnTileVerticalClicked);
            // 
            // separatorHorizTwo
            // 
            this.separatorHorizTwo.Name = "separatorHorizTwo";
            this.separatorHorizTwo.Size = new System.Drawing.Size(177, 6);
            // 
            // MinimizeAllMenuItem
            // 
            this.MinimizeAllMenuItem.Name = "MinimizeAllMenuItem";
            this.MinimizeAllMenuItem.Size = new System.Drawing.Size(180, 22);
            this.MinimizeAllMenuItem.Text = "Minimize All";
            this.MinimizeAllMenuItem.Click += new System.EventHandler(this.MinimizeAllToolStripMenuItem_Click);
            // 
            // MaximizeAllMenuItem
            // 
            this.MaximizeAllMenuItem.Name = "MaximizeAllMenuItem";
            this.MaximizeAllMenuItem.Size = new System.Drawing.Size(180, 22);
            this.MaximizeAllMenuItem.Text = "Maximize All";
            this.MaximizeAllMenuItem.Click += new System.EventHandler(this.MaximizeAllToolStripMenuItem_Click);
            // 
            // separatorHorizOne
            // 
            this.separatorHorizOne.Name = "separatorHorizOne";
            this.separatorHorizOne.Size = new System.Drawing.Size(177, 6);
            // 
            // CloseMenuItem
            // 
            this.CloseMenuItem.Name = "CloseMenuItem";
            this.CloseMenuItem.Size = new System.Drawing.Size(180, 22);
            this.CloseMenuItem.Text = "Close";
            this.CloseMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // CloseAllMenuItem
            // 
            this.CloseAllMenuItem.Name = "CloseAllMenuItem";
            this.CloseAllMenuItem.Size = new System.Drawing.Size(180, 22);
            this.CloseAllMenuItem.Text = "Close All";
            this.CloseAllMenuItem.Click += new System.EventHandler(this.CloseAllToolStripMenuItem_Click);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpContentsMenuItem,
            this.AboutMenuItem,
            this.separatorHorizThree,
            this.ReportsMenuItem,
            this.MenuHorizontalItem});
            this.HelpMenuItem.Name = "mnHelp";
            this.HelpMenuItem.Size = new System.Drawing.Size(44, 20);
            this.HelpMenuItem.Text = "Help";
            // 
            // HelpContentsMenuItem
            // 
            this.HelpContentsMenuItem.Name = "HelpContentsMenuItem";
            this.HelpContentsMenuItem.Size = new System.Drawing.Size(160, 22);
            this.HelpContentsMenuItem.Text = "Help";
            this.HelpContentsMenuItem.Click += new System.EventHandler(this.OnShowHelpClicked);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "mnAbout";
            this.AboutMenuItem.Size = new System.Drawing.Size(160, 22);
            this.AboutMenuItem.Text = "About";
            this.AboutMenuItem.Click += new System.EventHandler(this.OnShowAboutClicked);
            // 
            // separatorHorizThree
            // 
            this.separatorHorizThree.Name = "separatorHorizThree";
            this.separatorHorizThree.Size = new System.Drawing.Size(157, 6);
            // 
            // ReportsMenuItem
            // 
            this.ReportsMenuItem.Name = "ReportMenuItem15";
            this.ReportsMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ReportsMenuItem.Text = "Reports";
            this.ReportsMenuItem.Click += new System.EventHandler(this.OnReportsClicked);
            // 
            // MenuHorizontalItem
            // 
            this.MenuHorizontalItem.Name = "MenuHorizontalItem";
            this.MenuHorizontalItem.Size = new System.Drawing.Size(160, 22);
            this.MenuHorizontalItem.Text = "Horizontal menu";
            this.MenuHorizontalItem.Click += new System.EventHandler(this.ServiceMenuToolStripMenuItem_Click);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "mnExit";
            this.ExitMenuItem.Size = new System.Drawing.Size(40, 20);
            this.ExitMenuItem.Text = "Exit";
            this.ExitMenuItem.Click += new System.EventHandler(this.OnCloseClicked);
            // 
            // tsMeniu
            // 
            this.tsMeniu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tsMeniu.Controls.Add(this.progressBarMain);
            this.tsMeniu.Controls.Add(this.TitleLabel);
            this.tsMeniu.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsMeniu.Location = new System.Drawing.Point(0, 0);
            this.tsMeniu.Name = "tsMeniu";
            this.tsMeniu.Size = new System.Drawing.Size(38, 568);
            this.tsMeniu.TabIndex = 6;
            // 
            // progressBarMain
            // 
            this.progressBarMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarMain.Location = new System.Drawing.Point(3, 545);
            this.progressBarMain.Name = "progressBarMain";
            this.progressBarMain.Size = new System.Drawing.Size(32, 16);
            this.progressBarMain.TabIndex = 1;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.White;
            this.TitleLabel.Location = new System.Drawing.Point(3, 3);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(32, 20);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Title";
            // 
            // DataPollTimer
            // 
            this.DataPollTimer.Interval = 1000D;
            this.DataPollTimer.SynchronizingObject = this;
            this.DataPollTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnCommandTimer);
            // 
            // DownloadCheckTimer
            // 
            this.DownloadCheckTimer.Interval = 1000D;
            this.DownloadCheckTimer.SynchronizingObject = this;
            this.DownloadCheckTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.ExtractDownloadedData);
            // 
            // ReloadTimer
            // 
            this.ReloadTimer.Interval = 500D;
            this.ReloadTimer.SynchronizingObject = this;
            this.ReloadTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnLoadDataTimer);
            // 
            // CommandRepeatTimer
            // 
            this.CommandRepeatTimer.Interval = 1000D;
            this.CommandRepeatTimer.SynchronizingObject = this;
            this.CommandRepeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.ResendLastCommand);
            // 
            // FileVerifyTimer
            // 
            this.FileVerifyTimer.Interval = 1000D;
            this.FileVerifyTimer.SynchronizingObject = this;
            this.FileVerifyTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.VerifyFileTimerElapsed);
            // 
            // pDownloading
            // 
            this.pDownloading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pDownloading.BackColor = System.Drawing.Color.Silver;
            this.pDownloading.Controls.Add(this.pDownloadingLabel);
            this.pDownloading.Location = new System.Drawing.Point(268, 143);
            this.pDownloading.Name = "pDownloading";
            this.pDownloading.Size = new System.Drawing.Size(526, 308);
            this.pDownloading.TabIndex = 9;
            this.pDownloading.Visible = false;
            // 
            // pDownloadingLabel
            // 
            this.pDownloadingLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pDownloadingLabel.BackColor = System.Drawing.Color.LightGray;
            this.pDownloadingLabel.Controls.Add(this.labelLoading);
            this.pDownloadingLabel.Location = new System.Drawing.Point(22, 132);
            this.pDownloadingLabel.Name = "pDownloadingLabel";
            this.pDownloadingLabel.Size = new System.Drawing.Size(80, 23);
            this.pDownloadingLabel.TabIndex = 0;
            // 
            // labelLoading
            // 
            this.labelLoading.Font = new System.Drawing.Font("Open Sans Extended", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(1)));
            this.labelLoading.ForeColor = System.Drawing.Color.DarkRed;
            this.labelLoading.Location = new System.Drawing.Point(10, 5);
            this.labelLoading.Name = "branerexLabel1";
            this.labelLoading.BranerexIntl = 0;
            this.labelLoading.Size = new System.Drawing.Size(59, 15);
            this.labelLoading.TabIndex = 0;
            this.labelLoading.Text = "Downloading";
            // 
            // pLoading
            // 
            this.pLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pLoading.BackColor = System.Drawing.Color.Silver;
            this.pLoading.Controls.Add(this.panelLoadingBack);
            this.pLoading.Location = new System.Drawing.Point(256, 131);
            this.pLoading.Name = "pLoading";
            this.pLoading.Size = new System.Drawing.Size(510, 330);
            this.pLoading.TabIndex = 11;
            this.pLoading.Visible = false;
            // 
            // panelLoadingBack
            // 
            this.panelLoadingBack.BackColor = System.Drawing.Color.LightGray;
            this.panelLoadingBack.Controls.Add(this.pictureBoxLoading);
            this.panelLoadingBack.Controls.Add(this.labelLoadingText);
            this.panelLoadingBack.Location = new System.Drawing.Point(127, 164);
            this.panelLoadingBack.Name = "pLogo";
            this.panelLoadingBack.Size = new System.Drawing.Size(256, 46);
            this.panelLoadingBack.TabIndex = 1;
            // 
            // pictureBoxLoading
            // 
            this.pictureBoxLoading.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBoxLoading.Location = new System.Drawing.Point(6, 5);
            this.pictureBoxLoading.Name = "pictureBox1";
            this.pictureBoxLoading.Size = new System.Drawing.Size(38, 38);
            this.pictureBoxLoading.TabIndex = 2;
            this.pictureBoxLoading.TabStop = false;
            // 
            // labelLoadingText
            // 
            this.labelLoadingText.AutoSize = true;
            this.labelLoadingText.Font = new System.Drawing.Font("Open Sans Extended", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(1)));
            this.labelLoadingText.ForeColor = System.Drawing.Color.DarkRed;
            this.labelLoadingText.Location = new System.Drawing.Point(50, 17);
            this.labelLoadingText.Name = "lLogo";
            this.labelLoadingText.BranerexIntl = 0;
            this.labelLoadingText.Size = new System.Drawing.Size(184, 15);
            this.labelLoadingText.TabIndex = 1;
            this.labelLoadingText.Text = "ToolBox";
            // 
            // tcIntf
            // 
            this.tcIntf.Controls.Add(this.tpMain);
            this.tcIntf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcIntf.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tcIntf.HotTrack = true;
            this.tcIntf.ImageList = this.imageListIntf;
            this.tcIntf.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tcIntf.Location = new System.Drawing.Point(0, 101);
            this.tcIntf.Name = "tcIntf";
            this.tcIntf.SelectedIndex = 0;
            this.tcIntf.Size = new System.Drawing.Size(967, 467);
            this.tcIntf.TabIndex = 4;
            // 
            // tpMain
            // 
            this.tpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tpMain.Location = new System.Drawing.Point(4, 50);
            this.tpMain.Name = "tpMain";
            this.tpMain.Padding = new System.Windows.Forms.Padding(3);
            this.tpMain.Size = new System.Drawing.Size(1068, 582);
            this.tpMain.TabIndex = 0;
            this.tpMain.Text = "Window";
            // 
            // imageListIntf
            // 
            this.imageListIntf.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIntf.ImageStream")));
            this.imageListIntf.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIntf.Images.SetKeyName(0, "Edt.ico");
            // 
            // SubtitleLabel
            // 
            this.SubtitleLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SubtitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SubtitleLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.SubtitleLabel.Location = new System.Drawing.Point(300, 230);
            this.SubtitleLabel.Name = "SubtitleLabel";
            this.SubtitleLabel.Size = new System.Drawing.Size(370, 20);
            this.SubtitleLabel.TabIndex = 5;
            this.SubtitleLabel.Text = "Subtitle";
            this.SubtitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pFill
            // 
            this.pFill.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pFill.Controls.Add(this.SubtitleLabel);
            this.pFill.Controls.Add(this.tcIntf);
            this.pFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pFill.Location = new System.Drawing.Point(38, 44);
            this.pFill.Name = "pMainFill";
            this.pFill.Size = new System.Drawing.Size(970, 568);
            this.pFill.TabIndex = 7;
            // 
            // pTopIntf
            // 
            this.pTopIntf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pTopIntf.Controls.Add(this.TopTitleLabel);
            this.pTopIntf.Controls.Add(this.TopSubtitleLabel);
            this.pTopIntf.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTopIntf.Location = new System.Drawing.Point(0, 68);
            this.pTopIntf.Name = "pTopIntf";
            this.pTopIntf.Size = new System.Drawing.Size(1008, 33);
            this.pTopIntf.TabIndex = 10;
            // 
            // TopTitleLabel
            // 
            this.TopTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopTitleLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.TopTitleLabel.Location = new System.Drawing.Point(732, 10);
            this.TopTitleLabel.Name = "lRecordsInfo";
            this.TopTitleLabel.Size = new System.Drawing.Size(264, 15);
            this.TopTitleLabel.TabIndex = 1;
            this.TopTitleLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TopSubtitleLabel
            // 
            this.TopSubtitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.TopSubtitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopSubtitleLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.TopSubtitleLabel.Location = new System.Drawing.Point(10, 9);
            this.TopSubtitleLabel.Name = "lMainTitle";
            this.TopSubtitleLabel.Size = new System.Drawing.Size(500, 17);
            this.TopSubtitleLabel.TabIndex = 0;
            this.TopSubtitleLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // timerFillContent
            // 
            this.timerFillContent.Interval = 1000;
            this.timerFillContent.SynchronizingObject = this;
            this.timerFillContent.Elapsed += new System.Timers.ElapsedEventHandler(this.timerFillContent_Elapsed);
            // 
            // pTV
            // 
            this.pTV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pTV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pTV.Controls.Add(this.MenuTree);
            this.pTV.Controls.Add(this.panelVertHost);
            this.pTV.Controls.Add(this.panelSideHost);
            this.pTV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pTV.Location = new System.Drawing.Point(0, 101);
            this.pTV.Name = "pTV";
            this.pTV.Size = new System.Drawing.Size(323, 467);
            this.pTV.TabIndex = 8;
            // 
            // MenuTree
            // 
            this.MenuTree.Admin = true;
            this.MenuTree.BackColor = System.Drawing.Color.White;
            this.MenuTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MenuTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.MenuTree.Font = new System.Drawing.Font("Open Sans Extended", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MenuTree.Indent = 20;
            this.MenuTree.ItemHeight = 21;
            this.MenuTree.Location = new System.Drawing.Point(0, 0);
            this.MenuTree.Name = "branerexTreeView1";
            this.MenuTree.BranerexFieldDisplay = null;
            this.MenuTree.BranerexFieldID = null;
            this.MenuTree.BranerexFieldKey = null;
            this.MenuTree.BranerexParentID = null;
            this.MenuTree.BranerexServerTableName = "";
            this.MenuTree.BranerexTypeFieldName = null;
            this.MenuTree.BranerexValueKey = null;
            this.MenuTree.Size = new System.Drawing.Size(297, 456);
            this.MenuTree.TabIndex = 0;
            this.MenuTree.Table = null;
            // 
            // panelVertHost
            // 
            this.panelVertHost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelVertHost.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelVertHost.Location = new System.Drawing.Point(0, 0);
            this.panelVertHost.Name = "panelVertHost";
            this.panelVertHost.Size = new System.Drawing.Size(6, 465);
            this.panelVertHost.TabIndex = 1;
            // 
            // panelSideHost
            // 
            this.panelSideHost.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelSideHost.Controls.Add(this.tsMenuVertical);
            this.panelSideHost.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSideHost.Location = new System.Drawing.Point(30, 101);
            this.panelSideHost.Name = "pFront";
            this.panelSideHost.Size = new System.Drawing.Size(18, 467);
            this.panelSideHost.TabIndex = 12;
            // 
            // tsMenuVertical
            // 
            this.tsMenuVertical.BackColor = System.Drawing.Color.SteelBlue;
            this.tsMenuVertical.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbLogout,
            this.tsbSave,
            this.tstbFind,
            this.tsbFind});
            this.tsMenuVertical.Location = new System.Drawing.Point(0, 0);
            this.tsMenuVertical.Name = "tsMenuVertical";
            this.tsMenuVertical.Size = new System.Drawing.Size(38, 291);
            this.tsMenuVertical.TabIndex = 2;
            this.tsMenuVertical.Text = "toolStrip1";
            // 
            // tsbLogout
            // 
            this.tsbLogout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLogout.Image = ((System.Drawing.Image)(resources.GetObject("tsbLogout.Image")));
            this.tsbLogout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbLogout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLogout.Name = "tsbLogout";
            this.tsbLogout.Size = new System.Drawing.Size(35, 35);
            this.tsbLogout.Text = "toolStripButton1";
            this.tsbLogout.Click += new System.EventHandler(this.OnCloseClicked);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(35, 35);
            this.tsbSave.Text = "toolStripButton1";
            this.tsbSave.Click += new System.EventHandler(this.SaveRecord);
            // 
            // tstbFind
            // 
            this.tstbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tstbFind.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.tstbFind.Name = "tstbFind";
            this.tstbFind.Size = new System.Drawing.Size(35, 25);
            // 
            // tsbFind
            // 
            this.tsbFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFind.Image = ((System.Drawing.Image)(resources.GetObject("tsbFind.Image")));
            this.tsbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFind.Name = "tsbFind";
            this.tsbFind.Size = new System.Drawing.Size(35, 35);
            this.tsbFind.Text = "toolStripButton1";
            this.tsbFind.Click += new System.EventHandler(this.tsbFind_Click);
            // 
            // timerUploadDownload
            // 
            this.timerUploadDownload.Interval = 14400000;
            this.timerUploadDownload.SynchronizingObject = this;
            this.timerUploadDownload.Elapsed += new System.Timers.ElapsedEventHandler(this.OnUploadTimerElapsed);
            // 
            // Intf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(1008, 568);
            this.Controls.Add(this.pLoading);
            this.Controls.Add(this.pFill);
            this.Controls.Add(this.pTV);
            this.Controls.Add(this.tsMeniu);
            this.Controls.Add(this.pTopIntf);
            this.Controls.Add(this.mnHorizontal);
            this.Controls.Add(this.pDownloading);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "Intf";
            this.BranerexIntl = 1;
            this.Text = "Intf";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Intf_FormClosing);
            this.Load += new System.EventHandler(this.ApplyLayout);
            this.Controls.SetChildIndex(this.pDownloading, 0);
            this.Controls.SetChildIndex(this.mnHorizontal, 0);
            this.Controls.SetChildIndex(this.pTopIntf, 0);
            this.Controls.SetChildIndex(this.tsMeniu, 0);
            this.Controls.SetChildIndex(this.pTV, 0);
            this.Controls.SetChildIndex(this.pFill, 0);
            this.Controls.SetChildIndex(this.pLoading, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pollTimer)).EndInit();
            this.mnHorizontal.ResumeLayout(false);
            this.mnHorizontal.PerformLayout();
            this.tsMeniu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataPollTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadCheckTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReloadTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandRepeatTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileVerifyTimer)).EndInit();
            this.pDownloading.ResumeLayout(false);
            this.pDownloadingLabel.ResumeLayout(false);
            this.pLoading.ResumeLayout(false);
            this.panelLoadingBack.ResumeLayout(false);
            this.panelLoadingBack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoading)).EndInit();
            this.tcIntf.ResumeLayout(false);
            this.pFill.ResumeLayout(false);
            this.pTopIntf.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timerFillContent)).EndInit();
            this.pTV.ResumeLayout(false);
            this.panelSideHost.ResumeLayout(false);
            this.panelSideHost.PerformLayout();
            this.tsMenuVertical.ResumeLayout(false);
            this.tsMenuVertical.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerUploadDownload)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
