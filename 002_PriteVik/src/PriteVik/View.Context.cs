/*
 * The partial View class exposes its stored settings through read/write properties for the
 * IContext interface, starts the view, marks attachment icons in list rows and filters keyboard
 * input in the filter grid. BranerexStart moves pending document arguments from Intf to this view
 * and clears the filter parameters. It then builds the view either by loading it through Intf or
 * by calling BranerexView directly, runs the base start, and shows or hides the edit, attachment
 * and export controls from the flags. The row methods scan tableList for rows whose key column
 * matches an entity ID and write one of two image resources, as bytes, into a resolved column. The
 * filter handlers let only digits, the culture's decimal separator, its negative sign and
 * backspace into cells typed int, single or money; the column that supplies the type depends on
 * the BranerexFiltersDock value.
 */
namespace PriteVik
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class View : BaseFiles, IContext
    {
        /// <summary>
        /// The properties from here to BranerexEditorInView only store or return a private field.
        /// Setting one has no immediate effect; it matters only when BranerexStart, the row methods
        /// or the handlers below read it later.
        /// </summary>
        public bool BranerexLookupDatabase
        {
            get { return this.lookupDatabase; }
            set { this.lookupDatabase = value; }
        }

        public bool BranerexHasAttachement
        {
            get { return this.hasAttachement; }
            set { this.hasAttachement = value; }
        }

        public bool BranerexHasFiles
        {
            get { return this.hasFiles; }
            set { this.hasFiles = value; }
        }

        public bool BranerexHasExport
        {
            get { return this.hasExport; }
            set { this.hasExport = value; }
        }

        public int BranerexFiltersDock
        {
            get { return this.filtersDock; }
            set { this.filtersDock = value; }
        }

        public int BranerexFiltersType
        {
            get { return this.filtersType; }
            set { this.filtersType = value; }
        }

        /// <summary>
        /// Backed by imgListLarge, a different field from the imageList behind BranerexImageList.
        /// </summary>
        public ImageList BranerexViewImageList
        {
            get { return this.imgListLarge; }
            set { this.imgListLarge = value; }
        }

        public string BranerexFieldKey
        {
            get { return this.fieldKey; }
            set { this.fieldKey = value; }
        }

        public string BranerexFieldDisplay
        {
            get { return this.fieldDisplay; }
            set { this.fieldDisplay = value; }
        }

        public string BranerexCommand
        {
            get { return this.command; }
            set { this.command = value; }
        }

        public string BranerexColumnSort
        {
            get { return this.columnSort; }
            set { this.columnSort = value; }
        }

        public SortOrder BranerexSortOrder
        {
            get { return this.sortOrder; }
            set { this.sortOrder = value; }
        }

        public string BranerexServerTableName
        {
            get { return this.serverTableName; }
            set { this.serverTableName = value; }
        }

        public string BranerexParentID
        {
            get { return this.parentID; }
            set { this.parentID = value; }
        }

        public DataTable BranerexTableClient
        {
            get { return this.clientTable; }
            set { this.clientTable = value; }
        }

        public DataTable BranerexTableList
        {
            get { return this.tableList; }
            set { this.tableList = value; }
        }

        public DataTable BranerexTableListFilter
        {
            get { return this.tableListFilter; }
            set { this.tableListFilter = value; }
        }

        public string BranerexChildTableName
        {
            get { return this.childTableName; }
            set { this.childTableName = value; }
        }

        public string BranerexChildFieldID
        {
            get { return this.childFieldID; }
            set { this.childFieldID = value; }
        }

        public string BranerexChildFileName
        {
            get { return this.childFileName; }
            set { this.childFileName = value; }
        }

        public string BranerexTypeFieldName
        {
            get { return this.typeFieldName; }
            set { this.typeFieldName = value; }
        }

        public string BranerexFieldDisplayIntl
        {
            get { return this.fieldDisplayIntl; }
            set { this.fieldDisplayIntl = value; }
        }

        public string BranerexAddParentCaption
        {
            get { return this.addParentCaption; }
            set { this.addParentCaption = value; }
        }

        public string BranerexAddChildCaption
        {
            get { return this.addChildCaption; }
            set { this.addChildCaption = value; }
        }

        public ImageList BranerexImageList
        {
            get { return this.imageList; }
            set { this.imageList = value; }
        }

        public bool BranerexSingleEntity
        {
            get { return this.singleEntity; }
            set { this.singleEntity = value; }
        }

        public bool BranerexEditorInView
        {
            get { return this.editorInView; }
            set { this.editorInView = value; }
        }

        /// <summary>
        /// loadFlag is reached only through these two internal methods. BranerexStart reads it to
        /// choose between loading the view through Intf and calling BranerexView on this instance.
        /// </summary>
        internal bool GetLoadFlag()
        {
            return this.loadFlag;
        }

        internal void SetLoadFlag(bool value)
        {
            this.loadFlag = value;
        }

        public bool LibraryChildEntity
        {
            get { return this.libraryChildEntity; }
            set { this.libraryChildEntity = value; }
        }

        /// <summary>
        /// Setup order matters: the view must be populated before base.BranerexStart runs and
        /// before the visibility flags are applied.
        /// </summary>
        public override void BranerexStart()
        {
            // Assigned first, because every later step reads its settings through base.view and
            // must act on this instance.
            base.view = this;
            // The arguments are moved rather than shared: Intf.argsDocument is set to null once
            // handed over, so a later start does not receive them again. A null or empty array is
            // left where it is.
            if (Intf.argsDocument != null && Intf.argsDocument.Length > 0)
            {
                base.view.argsDocument = Intf.argsDocument;
                Intf.argsDocument = null;
            }
            // Cleared before the view is built so that filter parameters from an earlier start do
            // not carry over.
            base.view.cbFiltersParametersView.Clear();
            if (base.view.GetLoadFlag())
            {
                // With the load flag set, DevMode calls BranerexView on Base.baseBranerexEntity.
                // Otherwise LoadDLLView receives this view's fileName, or Intf.fileName when that
                // is null or empty.
                if (Base.DevMode)
                {
                    Base.baseBranerexEntity.BranerexView();
                }
                else if (string.IsNullOrEmpty(base.view.fileName))
                {
                    base.Intf.LoadDLLView(base.Intf.fileName, this);
                }
                else
                {
                    base.Intf.LoadDLLView(base.view.fileName, this);
                }
            }
            else
            {
                // Without the load flag, the view configures itself through its own BranerexView.
                this.BranerexView();
            }
            // Runs after the view's settings are filled in, so the visibility checks below read
            // the values just set.
            base.BranerexStart();
            if (!base.view.BranerexEditorInView)
            {
                // The button is only ever hidden here; when BranerexEditorInView is true, its
                // visibility is left as it was.
                this.btnModify.Visible = false;
            }
            // Upload, download and delete share the attachment flag, so they appear or disappear
            // together.
            this.btnUploadFile.Visible = this.btnDownloadFile.Visible = this.btnDeleteFile.Visible = base.view.BranerexHasAttachement;
            this.panelExport.Visible = this.tsbExpExcel.Enabled = base.view.BranerexHasExport;
        }

        /// <summary>
        /// Returns at once when neither attachments nor files are enabled. For each tableList row
        /// whose key column matches capturedEntityID, it stores the Attach image as bytes in the
        /// resolved column and copies the upload ID, upload source and files ID into ExtraText4 to
        /// ExtraText6. If several rows match, the last one's values remain; if none matches, the
        /// ExtraText values are left unchanged.
        /// </summary>
        internal void ResetRowAttachments(string capturedEntityID)
        {
            if (!base.view.BranerexHasAttachement && !base.view.BranerexHasFiles)
                return;
            // ImageConverter turns the Image resource into a byte array so it can be stored in the
            // DataTable cell.
            ImageConverter converter = new ImageConverter();
            foreach (DataRow row in base.view.tableList.Rows)
            {
                if (!Utils.StringEquals(row[base.view.fieldKey], capturedEntityID))
                {
                    continue;
                }
                row[Resources.StringResolver.Resolve(7981)] = (byte[])converter.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                // Each ExtraText is set to null when its flag is off. For example, with
                // HasAttachement true and HasFiles false, ExtraText4 and ExtraText5 come from the
                // row and ExtraText6 becomes null.
                base.view.ExtraText4 = base.view.BranerexHasAttachement ? Convert.ToString(row[ConstantsBase.BRANEREX_UPLOAD_ID]) : null;
                base.view.ExtraText5 = base.view.BranerexHasAttachement ? Convert.ToString(row[ConstantsBase.BRANEREX_UPLOAD_SRC]) : null;
                base.view.ExtraText6 = base.view.BranerexHasFiles ? Convert.ToString(row["branerex_ID_Files"]) : null;
            }
        }

        /// <summary>
        /// Unlike ResetRowAttachments, this has no early return on the attachment flags. It sets
        /// the icon of every matching row: Attach0 when capturedChildEntityID is null or empty,
        /// Attach otherwise.
        /// </summary>
        internal void UpdateRowAttachment(string capturedEntityID, string capturedChildEntityID)
        {
            ImageConverter converter = new ImageConverter();
            foreach (DataRow row in base.view.tableList.Rows)
            {
                if (!Utils.StringEquals(row[base.view.fieldKey], capturedEntityID))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(capturedChildEntityID))
                {
                    row[Resources.StringResolver.Resolve(7981)] = (byte[])converter.ConvertTo(Properties.Resources.Attach0, typeof(byte[]));
                }
                else
                {
                    row[Resources.StringResolver.Resolve(7981)] = (byte[])converter.ConvertTo(Properties.Resources.Attach, typeof(byte[]));
                }
            }
        }

        private void HandleViewIdle(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Header and row-header clicks have a negative index and are ignored. Only cells whose Tag
        /// equals TAG_KEEP_EDITING set entityID, which is found from the values in columns 0 and 2
        /// of the clicked row.
        /// </summary>
        private void HandleFilterCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (((e.RowIndex >= 0) && (e.ColumnIndex >= 0)) && Utils.StringEquals(this.gridFilters[e.ColumnIndex, e.RowIndex].Tag, TAG_KEEP_EDITING))
            {
                base.view.entityID = this.FindFilterValue(this.gridFilters[0, e.RowIndex].Value.ToString(), this.gridFilters[2, e.RowIndex].Value.ToString());
            }
        }

        /// <summary>
        /// Only TextBox editing controls get the key filter; other editor types accept any key.
        /// </summary>
        private void HandleEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is TextBox)
            {
                TextBox edit = e.Control as TextBox;
                edit.KeyPress += new KeyPressEventHandler(this.HandleFilterKeyPress);
            }
        }

        /// <summary>
        /// Returns when there is no current row or cell. Two checks follow, each gated on a
        /// different resolved BranerexFiltersDock value. One reads the type from a resolved column
        /// of the current row; the other reads it from currentFilterRow at the current column
        /// index. Type names are lowercased first, so "Money" also matches. A rejected key is
        /// marked handled and beeps. For example, where the decimal separator is a comma, ','
        /// passes and '.' is rejected.
        /// </summary>
        private void HandleFilterKeyPress(object sender, KeyPressEventArgs e)
        {
            if ((this.gridFilters.CurrentRow == null) || (this.gridFilters.CurrentCell == null))
            {
                return;
            }
            if ((base.view.BranerexFiltersDock == Resources.IntResolver.Resolve(11224)) && (((this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2741)].Value.ToString().ToLower() == "int") || (this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2741)].Value.ToString().ToLower() == "single")) || (this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2741)].Value.ToString().ToLower() == "money")))
            {
                string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                string negativeSign = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
                string text = e.KeyChar.ToString();
                if (!char.IsDigit(e.KeyChar))
                {
                    // The separator and sign are compared with a single typed character, so a
                    // culture whose separator has more than one character never matches it.
                    if ((!text.Equals(decimalSeparator) && !text.Equals(negativeSign)) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
            }
            if ((base.view.BranerexFiltersDock == Resources.IntResolver.Resolve(11264)) && (((this.currentFilterRow[this.gridFilters.CurrentCell.ColumnIndex].ToString().ToLower() == "int") || (this.currentFilterRow[this.gridFilters.CurrentCell.ColumnIndex].ToString().ToLower() == "single")) || (this.currentFilterRow[this.gridFilters.CurrentCell.ColumnIndex].ToString().ToLower() == "money")))
            {
                string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                string negativeSign = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
                string text = e.KeyChar.ToString();
                if (!char.IsDigit(e.KeyChar))
                {
                    if ((!text.Equals(decimalSeparator) && !text.Equals(negativeSign)) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only for one resolved dock value. A non-empty hint in the resolved column shows the
        /// Description caption and the hint text; an empty hint clears both labels. When there is
        /// no current row, the labels are refreshed but keep their previous text.
        /// </summary>
        private void HandleFilterRowChanged(object sender, EventArgs e)
        {
            if (base.view.BranerexFiltersDock == Resources.IntResolver.Resolve(11304))
            {
                if (this.gridFilters.CurrentRow != null)
                {
                    if (!string.IsNullOrEmpty(this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2750)].Value.ToString()))
                    {
                        this.descriptionLabel.Text = Base.GetIntl(ConstantsBase.Description);
                        this.lblFilterHint.Text = this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2750)].Value.ToString();
                    }
                    else
                    {
                        this.descriptionLabel.Text = string.Empty;
                        this.lblFilterHint.Text = string.Empty;
                    }
                }
                this.descriptionLabel.Refresh();
                this.lblFilterHint.Refresh();
            }
        }

        private void HandleCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Applies the same numeric rule as HandleFilterKeyPress, but only when the current cell is
        /// in column 0, and it does not beep.
        /// </summary>
        private void HandleNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.gridFilters.CurrentCell.ColumnIndex == 0)
            {
                if ((base.view.BranerexFiltersDock == Resources.IntResolver.Resolve(11316)) && (((this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2741)].Value.ToString().ToLower() == "int") || (this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2741)].Value.ToString().ToLower() == "single")) || (this.gridFilters.CurrentRow.Cells[Resources.StringResolver.Resolve(2741)].Value.ToString().ToLower() == "money")))
                {
                    string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    string negativeSign = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
                    string text = e.KeyChar.ToString();
                    if (!char.IsDigit(e.KeyChar) && !text.Equals(decimalSeparator) && !text.Equals(negativeSign) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                }
                if ((base.view.BranerexFiltersDock == Resources.IntResolver.Resolve(11336)) && (((this.currentFilterRow[this.gridFilters.CurrentCell.ColumnIndex].ToString().ToLower() == "int") || (this.currentFilterRow[this.gridFilters.CurrentCell.ColumnIndex].ToString().ToLower() == "single")) || (this.currentFilterRow[this.gridFilters.CurrentCell.ColumnIndex].ToString().ToLower() == "money")))
                {
                    string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    string negativeSign = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
                    string text = e.KeyChar.ToString();
                    if (!char.IsDigit(e.KeyChar) && !text.Equals(decimalSeparator) && !text.Equals(negativeSign) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// In column 0, when the key code equals either of two resolved values, the cell is
        /// replaced by a new DataGridViewTextBoxCell with an empty value. Whatever cell type was
        /// there becomes plain text.
        /// </summary>
        private void HandleFilterKeyDown(object sender, KeyEventArgs e)
        {
            if (this.gridFilters.CurrentCell.ColumnIndex == 0)
            {
                if (((int)e.KeyCode == Resources.IntResolver.Resolve(11360)) || ((int)e.KeyCode == Resources.IntResolver.Resolve(11364)))
                {
                    this.gridFilters[this.gridFilters.CurrentCell.ColumnIndex, this.gridFilters.CurrentCell.RowIndex] = new DataGridViewTextBoxCell();
                    this.gridFilters[this.gridFilters.CurrentCell.ColumnIndex, this.gridFilters.CurrentCell.RowIndex].Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Skipped at design time. Each button caption is wrapped on both sides by the same
        /// resolved string around its localized text.
        /// </summary>
        private void ApplyLocalizedText(object sender, EventArgs e)
        {
            if (!base.DesignMode)
            {
                this.tpFilterGrid.Text = Base.GetIntl(ConstantsBase.Filters);
                this.tpFilterTree.Text = Base.GetIntl(ConstantsBase.Filters);
                this.tpSettings.Text = Base.GetIntl(ConstantsBase.Settings);
                this.btnFilter.Text = Resources.StringResolver.Resolve(910) + Base.GetIntl(ConstantsBase.Show_filters__settings, this.btnFilter.Text) + Resources.StringResolver.Resolve(910);
                this.btnFilterApply.Text = Resources.StringResolver.Resolve(910) + Base.GetIntl(ConstantsBase.Lookup, this.btnFilterApply.Text) + Resources.StringResolver.Resolve(910);
                this.btnTreeFilterApply.Text = Resources.StringResolver.Resolve(910) + Base.GetIntl(ConstantsBase.Lookup, this.btnFilterApply.Text) + Resources.StringResolver.Resolve(910);
                this.descriptionLabel.Text = Base.GetIntl(ConstantsBase.Description, this.descriptionLabel.Text);
                // Tab selection by type: 1 keeps only the tree tab, 2 keeps only the grid tab, and
                // any other value, such as 0, removes both filter tabs.
                if (base.view.BranerexFiltersType != 1)
                {
                    this.tcView.TabPages.Remove(this.tpFilterTree);
                }
                if (base.view.BranerexFiltersType != 2)
                {
                    this.tcView.TabPages.Remove(this.tpFilterGrid);
                }
            }
        }
    }
}
