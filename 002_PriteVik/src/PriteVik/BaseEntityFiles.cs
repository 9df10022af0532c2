/*
 * A Windows Forms entity editor, built on BaseFiles, with a toolbar for save, cancel, attachment
 * upload, download and removal, and a linked-files dialog. Tables are saved by serializing them to
 * XML under PSGTMP beside the startup path and handing the file to Intf; the replies then come
 * back through Accept. After BeforeSaveEntity sets bSaveWin, SaveTable only queues tables:
 * BranerexSaveEntity sends the first, each "DataTable" ok reply sends the next, and the form
 * closes after the last one. Every send starts a 500 ms timer, and only an "enFile" reply stops it
 * before it warns. Attachment state lives in view.ExtraText4/5/6 and is copied into the document's
 * list row on save or cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;

namespace PriteVik
{
    public class BaseEntityFiles : BaseFiles
    {
        /// <summary>
        /// Starts true and is cleared by BranerexSaveEntity and CancelEntity; while it is true,
        /// FormClosing asks the user to confirm before the form can close.
        /// </summary>
        private bool bLocateWin = true;
        /// <summary>
        /// Set by BeforeSaveEntity. It makes SaveTable queue tables instead of sending them, and
        /// makes Accept chain the queued sends and close the form at the end.
        /// </summary>
        public bool bSaveWin = false;
        /// <summary>
        /// Name of the table or entity most recently sent. The "enFile" branch of Accept builds its
        /// follow-up command from it, and it is passed to the save callback.
        /// </summary>
        public string nameEntity = string.Empty;
        /// <summary>
        /// Parallel to tableServerList: entry i of each list describes the same pending save. Both
        /// are cleared together in BeforeSaveEntity and filled together in SaveTable.
        /// </summary>
        private List<DataTable> tableObjectList = new List<DataTable>();
        private List<string> tableServerList = new List<string>();
        /// <summary>
        /// Index of the next queued table to send. Example with three queued tables:
        /// BranerexSaveEntity sends [0] and sets 1; the first ok reply sends [1] and sets 2; the
        /// next sends [2] and sets 3; on the third ok, 3+1 &lt;= 3 fails, so the form closes.
        /// </summary>
        private int saveListIndex = 0;
        /// <summary>
        /// Value sent as the second field of the SYSTEM_PY_ACTION_7 command. Every save path sets
        /// it to BranerexDelete just before sending.
        /// </summary>
        private int branerexResult = 0;
        #region Constructors
        /// <summary>
        /// Builds the controls only; view stays whatever the base constructor left it.
        /// </summary>
        public BaseEntityFiles() : base()
        {
            this.branerexInitControl();
        }

        /// <summary>
        /// Unlike the other overloads, the view is not passed to the base constructor; it is
        /// assigned after the controls are built.
        /// </summary>
        public BaseEntityFiles(View _view) : base()
        {
            this.branerexInitControl();
            this.view = _view;
        }

        /// <summary>
        /// The remaining overloads hand their view or lookup to the matching base constructor and
        /// then build the same controls.
        /// </summary>
        public BaseEntityFiles(ViewGrid _view) : base(_view)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(ViewTreeFiles _view) : base(_view)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(ViewTreeList _view) : base(_view)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(ViewXTreeList _view) : base(_view)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(LookupGrid _lookup) : base(_lookup)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(LookupTree _lookup) : base(_lookup)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(LookupTreeList _lookup) : base(_lookup)
        {
            this.branerexInitControl();
        }

        public BaseEntityFiles(LookupXTreeList _lookup) : base(_lookup)
        {
            this.branerexInitControl();
        }
        #endregion
        #region Dispose Method
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the timer and the save panels, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void branerexInitControl()
        {
            // The container is created first because the panels and the timer below register with
            // it, so disposing it releases them.
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseEntityFiles));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelTitle = new System.Windows.Forms.ToolStripLabel();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelNr = new System.Windows.Forms.ToolStripLabel();
            this.cmdCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorFirst = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUpload = new System.Windows.Forms.ToolStripButton();
            this.cmdDownload = new System.Windows.Forms.ToolStripButton();
            this.cmdAddDoc = new System.Windows.Forms.ToolStripButton();
            this.cmdRemoveDoc = new System.Windows.Forms.ToolStripButton();
            this.pClient = new System.Windows.Forms.Panel();
            this.pSave = new PriteVik.branerexPanel(this.components);
            this.pSave1 = new PriteVik.branerexPanel(this.components);
            this.pbUpload = new System.Windows.Forms.PictureBox();
            this.lblSave = new PriteVik.branerexLabel();
            this.timerUpload = new System.Windows.Forms.Timer(this.components);
            this.picAttach = new System.Windows.Forms.PictureBox();
            // pUD, plblUD, lblCloseUD, pbUD and panelAntet are configured here but not created, so
            // they must already be non-null when this method runs from a constructor.
            this.pUD.SuspendLayout();
            this.plblUD.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pSave.SuspendLayout();
            this.pSave1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAttach)).BeginInit();
            this.SuspendLayout();
            // 
            // pUD
            // 
            this.pUD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pUD.BackColor = System.Drawing.Color.Gainsboro;
            this.pUD.Location = new System.Drawing.Point(694, 14);
            this.pUD.Size = new System.Drawing.Size(232, 41);
            this.lblCloseUD.Visible = false;
            this.pbUD.Location = new System.Drawing.Point(27, 9);
            this.pbUD.Size = new System.Drawing.Size(166, 22);
            this.plblUD.Visible = false;
            // 
            // panelAntet
            // 
            this.panelAntet.BackColor = System.Drawing.SystemColors.Control;
            this.panelAntet.Location = new System.Drawing.Point(10, 37);
            this.panelAntet.Size = new System.Drawing.Size(966, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            // Toolbar items appear in the order of this array: title, save, number label, cancel,
            // separator, then the four document buttons.
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelTitle,
            this.cmdSave,
            this.toolStripLabelNr,
            this.cmdCancel,
            this.toolStripSeparatorFirst,
            this.cmdUpload,
            this.cmdDownload,
            this.cmdAddDoc,
            this.cmdRemoveDoc});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(990, 34);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabelTitle
            // 
            this.toolStripLabelTitle.Name = "toolStripLabelTitle";
            this.toolStripLabelTitle.Size = new System.Drawing.Size(0, 31);
            this.toolStripLabelTitle.Text = "Fişier";
            // 
            // cmdSave
            // 
            this.cmdSave.BackColor = System.Drawing.Color.Gainsboro;
            // Save, cancel, remove and the attach picture load their images from this form's
            // resource manager; upload, download and add-doc use the project's
            // Properties.Resources.
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(80, 31);
            this.cmdSave.Text = "Salvare";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // toolStripLabelNr
            // 
            this.toolStripLabelNr.Name = "toolStripLabelNr";
            this.toolStripLabelNr.Size = new System.Drawing.Size(0, 31);
            this.toolStripLabelNr.Text = "";
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdCancel.Image = ((System.Drawing.Image)(resources.GetObject("cmdCancel.Image")));
            this.cmdCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(98, 31);
            this.cmdCancel.Text = "Anulare";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // toolStripSeparatorFirst
            // 
            this.toolStripSeparatorFirst.Name = "toolStripSeparatorFirst";
            this.toolStripSeparatorFirst.Size = new System.Drawing.Size(6, 34);
            // 
            // cmdUpload
            // 
            this.cmdUpload.Image = ((System.Drawing.Image)(Properties.Resources.upload));
            this.cmdUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdUpload.Name = "cmdUpload";
            this.cmdUpload.Size = new System.Drawing.Size(91, 31);
            this.cmdUpload.Text = "&Încărcare";
            this.cmdUpload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdUpload.Click += new System.EventHandler(this.cmdUpload_Click);
            // 
            // cmdDownload
            // 
            this.cmdDownload.Image = ((System.Drawing.Image)(Properties.Resources.download));
            this.cmdDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDownload.Name = "cmdDownload";
            this.cmdDownload.Size = new System.Drawing.Size(102, 31);
            this.cmdDownload.Text = "&Descărcare";
            this.cmdDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDownload.Click += new System.EventHandler(this.cmdDownload_Click);
            // 
            // cmdAddDoc
            // 
            this.cmdAddDoc.Image = ((System.Drawing.Image)(Properties.Resources.files));
            this.cmdAddDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddDoc.Name = "cmdAddDoc";
            this.cmdAddDoc.Size = new System.Drawing.Size(64, 31);
            this.cmdAddDoc.Text = "& Doc";
            this.cmdAddDoc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddDoc.Click += new System.EventHandler(this.cmdAddDoc_Click);
            // 
            // cmdRemoveDoc
            // 
            this.cmdRemoveDoc.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemoveDoc.Image")));
            this.cmdRemoveDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRemoveDoc.Name = "cmdRemoveDoc";
            this.cmdRemoveDoc.Size = new System.Drawing.Size(70, 31);
            this.cmdRemoveDoc.Text = "&Ștergere";
            this.cmdRemoveDoc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdRemoveDoc.Click += new System.EventHandler(this.cmdRemoveDoc_Click);
            // 
            // pClient
            // 
            this.pClient.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pClient.Location = new System.Drawing.Point(10, 345);
            this.pClient.Name = "pClient";
            this.pClient.Size = new System.Drawing.Size(966, 8);
            this.pClient.TabIndex = 0;
            // 
            // pSavePanel2
            // 
            this.pSave.BackColor = System.Drawing.Color.Silver;
            this.pSave.Controls.Add(this.pSave1);
            this.pSave.Location = new System.Drawing.Point(296, 110);
            this.pSave.Name = "pSavePanel2";
            this.pSave.Size = new System.Drawing.Size(100, 100);
            this.pSave.TabIndex = 3;
            // The overlay stays hidden until BeforeSaveEntity shows it; timerUpload_Tick hides it
            // again.
            this.pSave.Visible = false;
            // 
            // pSavePanel1
            // 
            this.pSave1.BackColor = System.Drawing.Color.Gainsboro;
            this.pSave1.Controls.Add(this.pbUpload);
            this.pSave1.Controls.Add(this.lblSave);
            this.pSave1.Location = new System.Drawing.Point(10, 10);
            this.pSave1.Name = "pSavePanel1";
            this.pSave1.Size = new System.Drawing.Size(80, 80);
            this.pSave1.TabIndex = 3;
            // 
            // pbUpload
            // 
            this.pbUpload.Location = new System.Drawing.Point(2, 2);
            this.pbUpload.Name = "pbUpload";
            this.pbUpload.Size = new System.Drawing.Size(76, 22);
            this.pbUpload.TabIndex = 0;
            this.pbUpload.TabStop = false;
            // 
            // lblSave
            // 
            this.lblSave.Font = new System.Drawing.Font("Arial Rounded MT Bold", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSave.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSave.Location = new System.Drawing.Point(8, 28);
            this.lblSave.Name = "branerexLabelSave";
            this.lblSave.BranerexIntl = 0;
            this.lblSave.Size = new System.Drawing.Size(69, 24);
            this.lblSave.TabIndex = 1;
            this.lblSave.Text = "Încărcare";
            // 
            // timerUpload
            // 
            this.timerUpload.Interval = 500;
            this.timerUpload.Tick += new System.EventHandler(this.timerUpload_Tick);
            // 
            // picAttach
            // 
            this.picAttach.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picAttach.BackColor = System.Drawing.Color.Gainsboro;
            this.picAttach.ErrorImage = null;
            this.picAttach.Image = ((System.Drawing.Image)(resources.GetObject("picAttach.Image")));
            this.picAttach.Location = new System.Drawing.Point(563, 243);
            this.picAttach.Name = "picWaiting";
            this.picAttach.Size = new System.Drawing.Size(100, 70);
            this.picAttach.TabIndex = 4;
            this.picAttach.TabStop = false;
            // Shown or hidden later by CallBackFiles, by cmdRemoveDoc_Click and after an upload.
            this.picAttach.Visible = false;
            // 
            // BaseEntityFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(990, 353);
            this.Controls.Add(this.picAttach);
            this.Controls.Add(this.pUD);
            this.Controls.Add(this.pSave);
            this.Controls.Add(this.pClient);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BaseEntityFiles";
            this.Text = "Crear fișier";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseEntityFiles_FormClosing);
            // Each control is moved to index 0 in turn, so the last one moved ends up in front.
            // The final front-to-back order is picAttach, pUD, pSave, panelAntet, pClient,
            // toolStrip1.
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.pClient, 0);
            this.Controls.SetChildIndex(this.panelAntet, 0);
            this.Controls.SetChildIndex(this.pSave, 0);
            this.Controls.SetChildIndex(this.pUD, 0);
            this.Controls.SetChildIndex(this.picAttach, 0);
            this.pUD.ResumeLayout(false);
            this.plblUD.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pSave.ResumeLayout(false);
            this.pSave1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAttach)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabelTitle;
        private ToolStripLabel toolStripLabelNr;
        private ToolStripButton cmdSave;
        private ToolStripButton cmdCancel;
        private Panel pClient;
        public branerexPanel pSave;
        private branerexPanel pSave1;
        private PictureBox pbUpload;
        private branerexLabel lblSave;
        private Timer timerUpload;
        private ToolStripSeparator toolStripSeparatorFirst;
        private ToolStripButton cmdUpload;
        private ToolStripButton cmdDownload;
        private ToolStripButton cmdAddDoc;
        public PictureBox picAttach;
        private ToolStripButton cmdRemoveDoc;

        /// <summary>
        /// Calls BranerexSaveEntity directly. Queued tables are sent only if BeforeSaveEntity and
        /// SaveTable filled the queue beforehand; otherwise only the attachment-row update runs.
        /// </summary>
        private void cmdSave_Click(Object sender, EventArgs e)
        {
            BranerexSaveEntity();
        }

        /// <summary>
        /// The attachment-row sync below runs whether or not the user confirmed the cancel, and it
        /// runs after CloseEntity when they did.
        /// </summary>
        private void cmdCancel_Click(Object sender, EventArgs e)
        {
            if (Utils.ConfirmCancel())
                CloseEntity();

            // Turns a resource Image into a byte[] so it can be stored in the row's image column.
            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();

            // Finds every list row whose key matches DocumentID and writes the attachment name
            // (ExtraText4) and full path (ExtraText5) into it. The icon column gets Attach when a
            // name is present and Attach0 when it is empty.
            if (view.BranerexHasAttachement)
            {
                foreach (System.Data.DataRow item in view.BranerexTableList.Rows)
                {
                    if (Utils.StringEquals(item[view.BranerexFieldKey], DocumentID))
                    {
                        item["branerex_Attachement"] = view.ExtraText4;
                        item["branerex_AttachementLong"] = view.ExtraText5;
                        if (!string.IsNullOrEmpty(view.ExtraText4))
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                        else
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                    }
                }
            }

            // Does the same for the linked-files folder ID held in ExtraText6. When both flags are
            // set, this block runs second, so its icon choice overwrites the one made above.
            if (view.BranerexHasFiles)
            {
                foreach (System.Data.DataRow item in view.BranerexTableList.Rows)
                {
                    if (Utils.StringEquals(item[view.BranerexFieldKey], DocumentID))
                    {
                        item["branerex_ID_Files"] = view.ExtraText6;
                        if (!string.IsNullOrEmpty(view.ExtraText6))
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                        else
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                    }
                }
            }
        }
    
        /// <summary>
        /// Replaces the whole contents of BranerexTableClient with a single row built from t, then
        /// runs the common save preparation. With a null view, only the preparation runs.
        /// </summary>
        public virtual void BeforeSaveEntity<T>(T t)
        {
            if (view != null)
            {
                view.BranerexTableClient.Clear();
                view.BranerexTableClient.Rows.Add(ListItemToDataRow(view.BranerexTableClient, t));
            }

            BeforeSaveEntity();
        }

        /// <summary>
        /// Must run before SaveTable for tables to be queued: it sets bSaveWin, empties both
        /// queues, shows the save overlay and sets the wait cursor.
        /// </summary>
        public virtual void BeforeSaveEntity()
        {

            Cursor.Current = Cursors.WaitCursor;
            this.pSave.Visible = true;
            this.bSaveWin = true;
            tableObjectList.Clear();
            tableServerList.Clear();

            // Writes the focused control's current value into its data source, since a pending
            // edit in that control would otherwise be missing from the saved data. For a
            // branerexComboBoxEdit, the inner cbEntity binding is written as well.
            if (ActiveControl != null)
            {
                if (ActiveControl.DataBindings.Count > 0)
                    ActiveControl.DataBindings[0].WriteValue();
                if ((ActiveControl is branerexComboBoxEdit) && ((branerexComboBoxEdit)ActiveControl).cbEntity.DataBindings.Count > 0)
                {
                    ((branerexComboBoxEdit)ActiveControl).cbEntity.DataBindings[0].WriteValue();
                    ((branerexComboBoxEdit)ActiveControl).cbEntity.DataBindings[0].WriteValue();
                }
            }
        }

        /// <summary>
        /// Starts the queued save chain; Accept sends the rest of the queue. Afterwards the
        /// document's list row is updated with the current attachment and files state.
        /// </summary>
        public virtual void BranerexSaveEntity()
        {
            if (tableObjectList.Count > 0)
            {
                // Reads tableServerList[0] at the same index, relying on both lists being filled
                // together by SaveTable.
                SaveDataTable(tableObjectList[0], tableServerList[0]);
                saveListIndex = 1;
            }

            // Clears the flag so the Close() that follows the last save does not ask for
            // confirmation in FormClosing.
            this.bLocateWin = false;
            Base.bCancelEntity = false;

            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();

            if (view.BranerexHasAttachement)
            {
                foreach (System.Data.DataRow item in view.BranerexTableList.Rows)
                {
                    if (Utils.StringEquals(item[view.BranerexFieldKey], DocumentID))
                    {
                        item["branerex_Attachement"] = view.ExtraText4;
                        item["branerex_AttachementLong"] = view.ExtraText5;
                        if (!string.IsNullOrEmpty(view.ExtraText4))
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                        else
                            item["branerex_AttachementImage"] =  (byte[])converter.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                    }
                }
            }

            if (view.BranerexHasFiles)
            {
                foreach (System.Data.DataRow item in view.BranerexTableList.Rows)
                {
                    if (Utils.StringEquals(item[view.BranerexFieldKey], DocumentID))
                    {
                        item["branerex_ID_Files"] = view.ExtraText6;
                        if (!string.IsNullOrEmpty(view.ExtraText6))
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                        else
                            item["branerex_AttachementImage"] = (byte[])converter.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                    }
                }
            }
        }

        /// <summary>
        /// Called with nameEntity after the server acknowledges an immediate (non-queued) table
        /// save.
        /// </summary>
        public delegate void BranerexSaveTableCallBack(string _tableName);
        /// <summary>
        /// Immediate-mode calls through this overload leave no callback set, which replaces any
        /// callback stored by an earlier save.
        /// </summary>
        public void SaveTable(DataTable table, string tableServerName)
        {
            SaveTable(table, tableServerName, null);
        }

        /// <summary>
        /// A single slot, so only the most recent immediate save's callback is kept.
        /// </summary>
        private BranerexSaveTableCallBack branerexSaveTableCallBack = null;
        /// <summary>
        /// In queued mode, the table and its server name are appended and sent later in order.
        /// Otherwise the callback is stored and the table is sent at once.
        /// </summary>
        public void SaveTable(DataTable table, string tableServerName, BranerexSaveTableCallBack _branerexSaveTableCallBack)
        {
            if (this.bSaveWin)
            {
                tableObjectList.Add(table);
                tableServerList.Add(tableServerName);
            }
            else
            {
                branerexSaveTableCallBack = _branerexSaveTableCallBack;
                SaveDataTable(table, tableServerName);
            }
        }

        /// <summary>
        /// Writes the table to ApplicationStartupPath\PSGTMP\&lt;name&gt;&lt;fileID&gt;.xml; for
        /// example, name "Clients" with fileID "_7" gives PSGTMP\Clients_7.xml. It then passes the
        /// full path to Intf and starts the reply timer.
        /// </summary>
        public void SaveDataTable(DataTable _tableObject, String _tableName)
        {
            this.ActiveInterface.ResetPutFile();
            string nameFile = _tableName + fileID + ".xml";
            string path = PriteVik.Intf.ApplicationStartupPath + @"\PSGTMP\" + _tableName + fileID + ".xml";
            this.nameEntity = _tableName;
            // EndEdit commits any rows still being edited, so their proposed values are what gets
            // serialized.
            foreach (DataRow r in _tableObject.Rows)
                r.EndEdit();
            XmlSerializer ser = new XmlSerializer(typeof(DataTable));
            // Creates the PSGTMP folder when it is missing; does nothing when it exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            TextWriter writer = new StreamWriter(path);
            ser.Serialize(writer, _tableObject);
            writer.Close();
            // Loops on the calling thread until ValidFile reports the written file as ready.
            while (!ValidFile(path)) { }
            this.branerexResult = (int)PriteVik.Res.branerexResult.BranerexDelete;
            // The timer starts before the send, so the 500 ms window includes the hand-off to
            // Intf.
            timerUpload.Start();

            // Sets the shared result to the wait marker before sending; the "DataTable" branch of
            // Accept later replaces it with the server's status.
            Intf.cmdResult = ConstantsBase.WaitResult_;
            // The document code is the file name without ".xml", matching the name used for the
            // file.
            Intf.PutFileDocCode = _tableName + fileID;
            Intf.SendPathFile(path, this);
        }

        /// <summary>
        /// Like SaveDataTable, but serializes a whole DataSet using its runtime type, and sends
        /// only the file name through SendFile instead of the full path. objEntity must be a
        /// DataSet or a subclass of it, or the cast in the loop throws.
        /// </summary>
        public void SaveDataSet(string nameEntity, object objEntity)
        {
            this.ActiveInterface.ResetPutFile();
            string nameFile = nameEntity + fileID + ".xml";
            string path = PriteVik.Intf.ApplicationStartupPath + @"\PSGTMP\" + nameEntity + fileID + ".xml";
            this.nameEntity = nameEntity;
            // Commits pending edits in every row of every table before serializing.
            foreach (DataTable r in ((DataSet)objEntity).Tables)
                foreach (DataRow item in r.Rows)
                    item.EndEdit();
            XmlSerializer ser = new XmlSerializer(objEntity.GetType());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            TextWriter writer = new StreamWriter(path);
            ser.Serialize(writer, objEntity);
            writer.Close();
            while (!ValidFile(path)) { }
            this.branerexResult = (int)PriteVik.Res.branerexResult.BranerexDelete;
            timerUpload.Start();

            Intf.cmdResult = ConstantsBase.WaitResult_;
            Intf.SendFile(nameFile, this);
        }

        /// <summary>
        /// Sends a file that already exists at path, without serializing anything. Only its file
        /// name, as returned by Utils.GetFile, is passed to Intf.
        /// </summary>
        public void SaveClass(string nameEntity, object objEntity, string path)
        {
            this.ActiveInterface.ResetPutFile();
            this.nameEntity = nameEntity;

            while (!ValidFile(path)) { }
            this.branerexResult = (int)PriteVik.Res.branerexResult.BranerexDelete;
            timerUpload.Start();
            Intf.cmdResult = ConstantsBase.WaitResult_;
            Intf.SendFile(Utils.GetFile(path), this);
        }

        /// <summary>
        /// Dispatches on field 4 of the comma-separated reply. Appending ",,,," guarantees that
        /// field exists: "a,b" becomes "a,b,,,,", whose field 4 is empty and matches no case.
        /// base.Accept runs for every reply.
        /// </summary>
        public override int Accept(string _result_command)
        {
            switch ((_result_command + ",,,,").Split(',')[4])
            {
                // The file has arrived, so the timeout is cancelled. If an entity name is set, a
                // command is sent with the result code, the name twice, and fileID lowercased on
                // the second copy only.
                case "enFile":
                    timerUpload.Stop();
                    if (!string.IsNullOrEmpty(nameEntity))
                        Intf.send_command("SYSTEM_PY_ACTION_7," + this.branerexResult + "," + nameEntity + "," + nameEntity + fileID.ToLower(), this);
                    break;
                case "DataTable":
                    {
                        // Reads the status from field 6 of the unpadded reply, so this branch
                        // expects at least seven fields.
                        Intf.cmdResult = _result_command.Split(',')[6];
                        if (Intf.cmdResult == "ok")
                        {
                            if (this.bSaveWin)
                            {
                                // Sends the next queued table while any remain. Each ok reply
                                // advances the chain by one until the queue is exhausted.
                                if (saveListIndex + 1 <= tableObjectList.Count)
                                {
                                    SaveDataTable(tableObjectList[saveListIndex], tableServerList[saveListIndex]);
                                    saveListIndex += 1;
                                }
                                else
                                {
                                    // After the last table, restores the cursor and closes. The
                                    // confirm prompt is skipped only if bLocateWin was already
                                    // cleared, as BranerexSaveEntity does.
                                    Cursor.Current = Cursors.Default;
                                    Close();
                                }
                            }
                            else if (branerexSaveTableCallBack != null)
                                branerexSaveTableCallBack(nameEntity);                            
                        }
                        break;
                    }
            }
            return base.Accept(_result_command);
        }

        /// <summary>
        /// Marks the edit as cancelled for FormClosing and clears the confirmation flag so later
        /// closes do not prompt.
        /// </summary>
        public virtual void CancelEntity()
        {
            Base.bCancelEntity = true;
            this.bLocateWin = false;
            this.isDebugMode = false;
        }
       
        public virtual void CloseEntity()
        {
            CancelEntity();
            Close();
        }

        /// <summary>
        /// While bLocateWin is set, a refused confirmation keeps the form open, and an accepted one
        /// runs CancelEntity.
        /// </summary>
        private void BaseEntityFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bLocateWin)
            {
                if (Utils.ConfirmCancel() == false)
                {
                    e.Cancel = true;
                    return;
                }
                else
                    CancelEntity();
            }
            // For a cancelled new document, controls are reset through CancelNotNullControls and
            // this close is cancelled, so the form stays open.
            if (view != null && view.NewDocument && Base.bCancelEntity)
            {
                CancelNotNullControls(this);
                e.Cancel = true;

                // With no MainTable, the new record is deleted on the server by Intf.newID, and in
                // a grid view its placeholder row is removed from the list.
                if (MainTable == null)
                {
                    branerexDelete(view.BranerexServerTableName, Intf.newID, view.BranerexFieldKey);
                    if (view is ViewGrid)
                        view.BranerexTableList.Rows.Remove(view.newRow);
                }
            }
        }

        /// <summary>
        /// Fires only when no "enFile" reply stopped the timer first. Stopping it here makes the
        /// warning appear once, and the save overlay is hidden before the message box is shown.
        /// </summary>
        private void timerUpload_Tick(object sender, EventArgs e)
        {
            timerUpload.Stop();
            this.pSave.Visible = false;
            MessageBox.Show("LT_OPERATIA_NU_SE_POATE_EFECTUA_VEZ_ESTE_DONLOAD_N", "LT_ATENTIE");
        }

        #region method uploaded
        /// <summary>
        /// Stores the chosen local path in ExtraText1 and the document key in ExtraText2;
        /// BranerexAfterUpload reads both back once the transfer ends.
        /// </summary>
        private void cmdUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = @"Desktop\";
            ofd.Filter = "All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ofd.FileName))
                {
                    ExtraText1 = ofd.FileName;
                    ExtraText2 = DocumentID;
                    BranerexUpload(ExtraText1, ExtraText2, null, pUD);
                }
            }
        }

        /// <summary>
        /// Waits one second, then lets the base class finish; nothing else happens on abort.
        /// Otherwise two updates store the file name and the full local path in the document's
        /// server row and are sent together. The view is then updated to match, so the save and
        /// cancel row sync picks the values up.
        /// </summary>
        public override void BranerexAfterUpload(bool abort, List<string> cmds)
        {
            System.Threading.Thread.Sleep(1000);
            base.BranerexAfterUpload(abort, cmds);
            if (abort) return;
            System.IO.FileInfo info = new System.IO.FileInfo(ExtraText1);
            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();

            branerexCommands.Clear();
            branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, ExtraText2, view.BranerexFieldKey, Utils.GetFile(ExtraText1), "branerex_Attachement", "FieldGuid",true));
            branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, ExtraText2, view.BranerexFieldKey, ExtraText1, "branerex_AttachementLong", "FieldGuid",true));
            branerexMultiCommand(ref branerexCommands, this);

            view.ExtraText4 = Utils.GetFile(ExtraText1);
            view.ExtraText5 = ExtraText1;

            cmdDownload.Enabled = cmdRemoveDoc.Enabled = true;
            picAttach.Visible = false;
        }
        #endregion

        /// <summary>
        /// Needs a stored attachment name. The local target is &lt;current directory&gt;\PSGTMP\
        /// plus BranerexGuid lowercased minus its first character, plus the file name; for example,
        /// "Xabc" and "doc.pdf" give PSGTMP\abcdoc.pdf.
        /// </summary>
        private void cmdDownload_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(view.ExtraText4))
            {
                string attachName = Path.GetFileName(view.ExtraText4);
                if (string.IsNullOrEmpty(attachName)) return;
                ExtraText2 = DocumentID;
                ExtraText1 = System.IO.Directory.GetCurrentDirectory() + @"\PSGTMP\" + BranerexGuid.ToLower().Substring(1) + attachName;
                BranerexDownload(ExtraText2, ExtraText1, null, 0, 0);
            }
        }

        /// <summary>
        /// After a download that was not aborted, passes the local path kept in ExtraText1 to
        /// Process.Start to launch the file.
        /// </summary>
        public override void BranerexAfterDownload(bool abort, List<string> cmds)
        {
            base.BranerexAfterDownload(abort, cmds);
            if (abort) return;
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = ExtraText1;

            System.Diagnostics.Process.Start(startInfo);
        }

        /// <summary>
        /// Acts only when an attachment is stored and the user confirms. It blanks both attachment
        /// columns on the server in one batch, and when VerifyCommand("", 'U') returns false it
        /// clears the view's name and path and shows picAttach.
        /// </summary>
        private void cmdRemoveDoc_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(view.ExtraText4)) return;
            if (!Utils.ConfirmDeleteFile()) return;
            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();

            branerexCommands.Clear();
            branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, DocumentID, view.BranerexFieldKey, "", "branerex_Attachement", "FieldGuid",true));
            branerexCommands.Add(branerexUpdate(view.BranerexServerTableName, DocumentID, view.BranerexFieldKey, "", "branerex_AttachementLong", "FieldGuid",true));
            branerexMultiCommand(ref branerexCommands, this);

            if (!VerifyCommand("", 'U'))
            { 
                picAttach.Visible = true;
                view.ExtraText4 = view.ExtraText5 = string.Empty;
                cmdDownload.Enabled = cmdRemoveDoc.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the Files dialog for this document, seeded with the current folder ID from
        /// ExtraText6. The dialog reports its result back through CallBackFiles.
        /// </summary>
        private void cmdAddDoc_Click(object sender, EventArgs e)
        {
            Files AFiles = new Files(this, DocumentID, view.BranerexFieldKey, string.Empty, view.ExtraText6);
            ShowChildDialog(AFiles, null);
            AFiles.BranerexStart();
        }

        /// <summary>
        /// Stores the folder ID where the save and cancel row sync reads it, and shows picAttach
        /// only when the ID is non-empty.
        /// </summary>
        public void CallBackFiles(string id, string branerexFolderID)
        {
            view.ExtraText6 = branerexFolderID;
            picAttach.Visible = !string.IsNullOrEmpty(branerexFolderID);
        }
    }
}
