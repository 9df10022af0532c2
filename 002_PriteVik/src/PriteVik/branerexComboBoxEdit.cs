/*
 * A WinForms user control that pairs a combo box with a side button and writes the chosen lookup
 * value back to a server table. When the combo is validated or Enter is pressed in it,
 * branerexUpdate builds an "update ... set key=..., field=..." command string and sends it.
 * CheckUpdate then polls the static Intf.cmdResult until it reads OK or a time budget runs out. If
 * it never reads OK, the combo is reverted to initial_value, the value captured when the control
 * was entered. The side button copies the Combo* properties into the static Context, shows a
 * two-item context menu and may download a document and send a shell_execute command for it. The
 * menu items then insert a new record or open the selected one through LoadDocumentComboEdit,
 * relying on the Context values the button just set. State is shared through static Base flags
 * such as bUpdate, bPopulateView and bClosed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using PriteVik;
using System.Threading;
namespace PriteVik
{
    public partial class branerexComboBoxEdit : UserControl
    {
        /// <summary>
        /// Holds designer components such as the context menu strip, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public ComboBox cbEntity;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private branerexButton branerexButton1;
        /// <summary>
        /// Last confirmed value of the combo. It is captured on Enter and on the side button,
        /// restored by CheckUpdate when the server does not answer OK, and refreshed after every
        /// CheckUpdate.
        /// </summary>
        public object initial_value = string.Empty;
        private string _BranerexComboFileName = string.Empty;
        private string _BranerexValueKey = string.Empty;
        private string _BranerexFieldKey = string.Empty;
        private string _BranerexServerTableName = string.Empty;
        private string _BranerexComboFieldKey = string.Empty;
        private string _BranerexComboFieldDisplay = string.Empty;
        private string _BranerexFieldName = string.Empty;
        private string _BranerexComboServerTableName = string.Empty;
        private string _BranerexComboCommand = string.Empty;
        /// <summary>
        /// Defaults to true, so an empty combo text shows the required-field error unless this is
        /// switched off.
        /// </summary>
        private bool _BranerexNotNull = true;
        private DataTable _BranerexComboTable;
        /// <summary>
        /// Milliseconds spent waiting inside CheckUpdate, because Thread.Sleep takes milliseconds
        /// and Base.cmdStep is added after each sleep.
        /// </summary>
        private int i_count;
        /// <summary>
        /// Guard that stops branerexUpdate from sending a second command while one is still being
        /// checked. It is set before sending and cleared at the end of CheckUpdate.
        /// </summary>
        private bool bTextChange = false;

        public branerexComboBoxEdit()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(branerexComboBoxEdit));
            this.cbEntity = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.branerexButton1 = new PriteVik.branerexButton();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbEntity
            // 
            this.cbEntity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEntity.FormattingEnabled = true;
            this.cbEntity.Location = new System.Drawing.Point(0, 0);
            this.cbEntity.Name = "cbEntity";
            this.cbEntity.Size = new System.Drawing.Size(138, 21);
            this.cbEntity.TabIndex = 0;
            this.cbEntity.TextChanged += new System.EventHandler(this.cbEntity_TextChanged);
            this.cbEntity.Click += new System.EventHandler(this.cbEntity_Click);
            this.cbEntity.Enter += new System.EventHandler(this.cbEntity_Enter);
            this.cbEntity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbEntity_KeyPress);
            this.cbEntity.Validating += new System.ComponentModel.CancelEventHandler(this.cbEntity_Validating);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(123, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.toolStripMenuItem1.Text = "Добавить";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(122, 22);
            this.toolStripMenuItem2.Text = "Выбрать";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // branerexButton1
            // 
            this.branerexButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.branerexButton1.BackColor = System.Drawing.Color.MediumAquamarine;
            this.branerexButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("branerexButton1.BackgroundImage")));
            this.branerexButton1.Location = new System.Drawing.Point(140, 0);
            this.branerexButton1.Name = "branerexButton1";
            this.branerexButton1.BranerexIntl = null;
            this.branerexButton1.Size = new System.Drawing.Size(24, 21);
            this.branerexButton1.TabIndex = 0;
            this.branerexButton1.UseVisualStyleBackColor = false;
            this.branerexButton1.Click += new System.EventHandler(this.branerexButton1_Click);
            // 
            // branerexComboBoxEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbEntity);
            this.Controls.Add(this.branerexButton1);
            this.Name = "branerexComboBoxEdit";
            this.Size = new System.Drawing.Size(164, 22);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Branerex properties

        /// <summary>
        /// Passed to Base.GetParameters to format the outgoing value. It must be non-empty,
        /// together with the server table, field key and field name, or Validating and Enter only
        /// show the not-saved warning.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexFieldType
        {
            get
            {
                return this._BranerexFieldType;
            }
            set
            {
                this._BranerexFieldType = value;
            }
        }

        /// <summary>
        /// Unlike the other backing fields this starts as null, which the IsNullOrEmpty checks
        /// treat the same as empty.
        /// </summary>
        private string _BranerexFieldType;

        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public bool BranerexNotNull
        {
            get
            {
                return this._BranerexNotNull;
            }
            set
            {
                this._BranerexNotNull = value;
            }
        }

        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexFieldName
        {
            get
            {
                return this._BranerexFieldName;
            }
            set
            {
                this._BranerexFieldName = value;
            }
        }
        
        /// <summary>
        /// Passed unchanged to LoadDocumentComboEdit by both context menu items.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("BRANEREX"),Browsable(false)]
        public DataTable BranerexComboTable
        {
            get
            {
                return this._BranerexComboTable;
            }
            set
            {
                this._BranerexComboTable = value;
            }
        }

        [System.ComponentModel.Browsable(false), System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexValueKey
        {
            get
            {
                return this._BranerexValueKey;
            }
            set
            {
                this._BranerexValueKey = value;
            }
        }

        /// <summary>
        /// Column written with the current record key in the update command's set clause.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexFieldKey
        {
            get
            {
                return this._BranerexFieldKey;
            }
            set
            {
                this._BranerexFieldKey = value;
            }
        }
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexServerTableName
        {
            get
            {
                return this._BranerexServerTableName;
            }
            set
            {
                this._BranerexServerTableName = value;
            }
        }
        /// <summary>
        /// Key column used when inserting a new combo record and when opening the editor.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexComboFieldKey
        {
            get
            {
                return this._BranerexComboFieldKey;
            }
            set
            {
                this._BranerexComboFieldKey = value;
            }
        }
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexComboFieldDisplay
        {
            get
            {
                return this._BranerexComboFieldDisplay;
            }
            set
            {
                this._BranerexComboFieldDisplay = value;
            }
        }
        /// <summary>
        /// Copied into Context.Command on each button click. It is one of five combo properties
        /// that must all be set before a document lookup is attempted.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexComboCommand
        {
            get
            {
                return this._BranerexComboCommand;
            }
            set
            {
                this._BranerexComboCommand = value;
            }
        }
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexComboServerTableName
        {
            get
            {
                return this._BranerexComboServerTableName;
            }
            set
            {
                this._BranerexComboServerTableName = value;
            }
        }
        [System.ComponentModel.CategoryAttribute("BRANEREX")]
        public string BranerexComboFileName
        {
            get
            {
                return this._BranerexComboFileName;
            }
            set
            {
                this._BranerexComboFileName = value;
            }
        }
        #endregion

        #region Trnsit control methods

        /// <summary>
        /// These members pass straight through to the inner cbEntity combo, so binding is
        /// configured on the inner control.
        /// </summary>
        [Browsable(false)]
        public object DataSource
        {
            get { return cbEntity.DataSource; }
            set { cbEntity.DataSource = value; }
        }
        [Browsable(false)]
        public string DisplayMember
        {
            get { return cbEntity.DisplayMember; }
            set { cbEntity.DisplayMember = value; }
        }

        [Browsable(false)]
        public string ValueMember
        {
            get { return cbEntity.ValueMember; }
            set { cbEntity.ValueMember = value; }
        }
        [Browsable(false)]
        public object SelectedValue
        {
            get { return cbEntity.SelectedValue; }
            set { cbEntity.SelectedValue = value; }
        }
        [Browsable(false)]
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this.cbEntity;
            }
        }
        #endregion

        #region infrostructure methods

        /// <summary>
        /// Context values and initial_value are set, and the menu is shown, before the property
        /// check. The menu therefore appears and the menu items see these Context values even when
        /// the check fails.
        /// </summary>
        private void branerexButton1_Click(object sender, EventArgs e)
        {
            Context.Command = BranerexComboCommand;
            Context.ServerTableName = BranerexComboServerTableName;
            Context.FileName = BranerexComboFileName;
            initial_value = cbEntity.SelectedValue;
            // Places the menu 5 pixels to the right of the button, at the button's top, in form
            // coordinates.
            contextMenuStrip1.Show(new Point(Base.branerexIntf.GetPositionInForm(branerexButton1).X + branerexButton1.Width+5, Base.branerexIntf.GetPositionInForm(branerexButton1).Y));
            // All five Combo* properties must be non-empty. Otherwise only the not-saved warning
            // appears, and the menu stays open.
            if (!string.IsNullOrEmpty(BranerexComboCommand) && !string.IsNullOrEmpty(BranerexComboServerTableName) && !string.IsNullOrEmpty(BranerexComboFieldDisplay) && !string.IsNullOrEmpty(BranerexComboFieldKey) && !string.IsNullOrEmpty(BranerexComboFileName))
            {
                // The bare file name is compared case-insensitively with doc_name, while the full
                // relative path is used for the disk check, the download and the shell command.
                string fileName1 = Utils.GetFileName(BranerexComboFileName);// iso_code.doc 
                string fileName2 = BranerexComboFileName;//50_clearing_companies\iso_code.doc
                foreach (DataRow row in Base.branerexIntf.documents.Rows)
                {
                    if (row["doc_name"].ToString().ToLower() == fileName1.ToLower())
                    {
                        // A download happens when the file is absent or its MD5 differs from the
                        // row's md5. For example, a row with an empty md5 never equals a computed
                        // hash, so it always downloads. A present file with a matching hash falls
                        // through to the next row.
                        if (System.IO.File.Exists(fileName2))// есть ли файл на диске
                        {
                            if (String.IsNullOrEmpty(fileName2) || Utils.MD5File(fileName2) != row["md5"].ToString())// бывает в таблице нет md5 нет фиктического файла
                            {
                                Base.branerexIntf.DownloadDetails(fileName2, row["DocumentServerId"].ToString());
                                // The menu is disabled and handed to Base together with the file
                                // name. Return then ends the loop, so only the first row needing a
                                // download is acted on.
                                contextMenuStrip1.Enabled = false;
                                Base.branerexContextMenu = contextMenuStrip1;
                                Base.branerexContextMenuFileName = BranerexComboFileName;
                                Base.branerexIntf.send_command("shell_execute " + fileName2);
                                Base.bDownloadDoc = false;
                                return;
                            }
                        }
                        else
                        {
                            Base.branerexIntf.DownloadDetails(fileName2, row["DocumentServerId"].ToString());
                            contextMenuStrip1.Enabled = false;
                            Base.branerexContextMenu = contextMenuStrip1;
                            Base.branerexContextMenuFileName = BranerexComboFileName;
                            Base.branerexIntf.send_command("shell_execute " + fileName2);
                            Base.bDownloadDoc = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Base.GetIntl(ConstantsBase.Data_Not_Saved), Base.GetIntl(ConstantsBase.Attention_));
            }
        }

        /// <summary>
        /// Add item: generates a new id from BranerexGuid, lowercased and trimmed, inserts it as
        /// ComboFieldKey into Context.ServerTableName, makes it the current key, then opens the
        /// editor for it.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Base.bPopulateView = false; ;// не обновлять представление на какой записи была курсор
            Base.bClosed = false;// это для того что не закрывать форму
            Base.bUpdateLastControl = false;
            Base.branerexIntf.newID = Base.branerexIntf.BranerexGuid.ToLower().Trim();
            Base.branerexIntf.branerexInsert(Context.ServerTableName, BranerexComboFieldKey, Base.branerexIntf.newID, false, 0);
            Base.branerexIntf.SetCurrentPK(Context.ServerTableName, Base.branerexIntf.newID);// установить текущим новым идентификатором
            Base.branerexIntf.LoadDocumentComboEdit(Context.FileName, Base.Maintenance, Base.branerexIntf.newID, BranerexComboFieldDisplay, BranerexComboFieldKey, BranerexComboTable, this);
        }

        /// <summary>
        /// Choose item: opens the editor for the currently selected value. The three Base flags are
        /// set even when nothing is selected and the method returns early.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            Base.bPopulateView = false; ;// не обновлять представление на какой записи была курсор
            Base.bClosed = false;// это для того что не закрывать форму
            Base.bUpdateLastControl = false;
            // The id is read before the null check, but an empty id is still rejected on the next
            // line.
            string current_id = (cbEntity.SelectedValue == null ? string.Empty : cbEntity.SelectedValue.ToString());
            if (cbEntity.SelectedValue == null || string.IsNullOrEmpty(cbEntity.SelectedValue.ToString())) return;
            Base.branerexIntf.SetCurrentPK(Context.ServerTableName, current_id);// установить текущим идентификатором
            Base.branerexIntf.LoadDocumentComboEdit(Context.FileName, Base.Maintenance, current_id, BranerexComboFieldDisplay, BranerexComboFieldKey, BranerexComboTable,this);
        }        
        
        /// <summary>
        /// Shows or clears the required-field error, then writes the value to the server, but only
        /// inside a BaseEntityFiles form.
        /// </summary>
        private void cbEntity_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(((ComboBox)sender).Text) && this.BranerexNotNull)
                {
                    Base.branerexIntf.ErrorProvider.SetError(this, Base.GetIntl(ConstantsBase.Field_is_required));
                }
                else Base.branerexIntf.ErrorProvider.SetError(this, string.Empty);
            }
            finally
            {
                // In finally so the form is refreshed even if setting the error throws.
                Base.branerexIntf.RefreshForm();
            }// end finally
            if (!(this.FindForm() is BaseEntityFiles)) return;// если не моя форма
            if (String.IsNullOrEmpty(this.BranerexServerTableName) || String.IsNullOrEmpty(this.BranerexFieldKey) || String.IsNullOrEmpty(this.BranerexFieldName) || String.IsNullOrEmpty(this.BranerexFieldType))
            {
                MessageBox.Show(Base.GetIntl(ConstantsBase.Data_Not_Saved), Base.GetIntl(ConstantsBase.Attention_));
            }
            else
            {
                branerexUpdate(sender, Base.branerexIntf.GetCurrentPK(this.BranerexServerTableName));// important
                // An "error" result cancels validation so focus stays in the combo. The result is
                // cleared so it does not cancel the next validation as well.
                if (Intf.cmdResult == "error")
                {
                    e.Cancel = true;
                    Intf.cmdResult = "";
                }
            }
        }

        /// <summary>
        /// Re-marks the required state while typing, but only while Base.bUpdate is true.
        /// </summary>
        private void cbEntity_TextChanged(object sender, EventArgs e)
        {
            if (!Base.bUpdate) return;
            if (this.BranerexNotNull && String.IsNullOrEmpty(((ComboBox)sender).Text))
            {
                Base.branerexIntf.ErrorProvider.SetError(this, Base.GetIntl(ConstantsBase.Field_is_required));
            }
            else Base.branerexIntf.ErrorProvider.SetError(this, string.Empty);
        }

        private void cbEntity_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(this.FindForm() is BaseEntityFiles)) return;//не моя форма
            // Enter saves the value, clears Base.bUpdate and moves focus with a simulated Tab.
            // Handled stops the combo from processing the key itself.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                if (String.IsNullOrEmpty(this.BranerexServerTableName) || String.IsNullOrEmpty(this.BranerexFieldKey) || String.IsNullOrEmpty(this.BranerexFieldName) || String.IsNullOrEmpty(this.BranerexFieldType))
                {
                    MessageBox.Show(Base.GetIntl(ConstantsBase.Data_Not_Saved), Base.GetIntl(ConstantsBase.Attention_));
                }
                else
                {
                    branerexUpdate(sender, Base.branerexIntf.GetCurrentPK(this.BranerexServerTableName));// important
                    Base.bUpdate = false;
                    SendKeys.Send("{TAB}");//предать фокус следующему контролу его свойству TabIndex
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Returns without sending when the form is not a BaseEntityFiles, when a previous update
        /// is still being checked, or when Base.bUpdate is true.
        /// </summary>
        public void branerexUpdate(object sender, string _id)
        {
            if (!(this.FindForm() is BaseEntityFiles)) return;//не моя форма
            if (bTextChange || Base.bUpdate) return;
            bTextChange = true;
            Base.KeyClause = Base.GetParameters(_id, "str"); 
            // The selected value and the user control's own Text, not cbEntity.Text, are passed to
            // IsNull before formatting by field type.
            Base.value = Base.GetParameters(Base.branerexIntf.IsNull(cbEntity.SelectedValue, this.Text), _BranerexFieldType); 
            // With table orders, key id and field client_id this sends "update orders set id=<key
            // clause>, client_id=<value>".
            Base.branerexIntf.send_command("update " + BranerexServerTableName+" set "+BranerexFieldKey+"="+Base.KeyClause+", "+ BranerexFieldName +"="+Base.value);
            CheckUpdate();
        }

        /// <summary>
        /// Polls on the calling thread, which for the shown handlers is the UI thread. For example,
        /// with cmdSleepTime 1000 and cmdStep 100 the loop sleeps up to 11 times (i_count 0 through
        /// 1000), about 1.1 seconds, before giving up.
        /// </summary>
        public void CheckUpdate()
        {
            i_count = 0;
            while (Intf.cmdResult != Constants._OK && i_count <= Base.cmdSleepTime)
            {
                System.Threading.Thread.Sleep(Base.cmdStep);
                i_count += Base.cmdStep;
            }
            if (Intf.cmdResult != Constants._OK)// строка не обновлена
            {
                System.Windows.Forms.MessageBox.Show(Base.GetIntl(ConstantsBase.Server_Busy_Error), Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.YesNo);
                // Reverts through the SelectedValue pass-through, so the combo shows the last
                // confirmed value again.
                SelectedValue = initial_value;
            }
            // Runs on both paths, so after a revert initial_value equals the restored value.
            initial_value = SelectedValue;
            bTextChange = false;
            // Assumes the owning form is a Base. If its view is a grid with an editor binding
            // source, the pending grid edit is committed.
            View getView = ((Base)this.FindForm()).view;
            if (getView is ViewGrid && ((ViewGrid)getView).bsEditor != null) ((ViewGrid)getView).bsEditor.EndEdit();
        }

        /// <summary>
        /// Entering the control hides any open menu, records the starting value for a later revert
        /// and clears Base.bUpdate so updates from this control are allowed.
        /// </summary>
        private void cbEntity_Enter(object sender, EventArgs e)
        {
            contextMenuStrip1.Hide();
            initial_value = SelectedValue;
            Base.bUpdate = false;
        }

        /// <summary>
        /// A single click opens the drop-down list immediately.
        /// </summary>
        private void cbEntity_Click(object sender, EventArgs e)
        {
            ((ComboBox)sender).DroppedDown = true;
        }
        #endregion
    }
}
