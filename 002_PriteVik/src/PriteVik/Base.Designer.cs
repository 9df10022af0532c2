using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Consts = PriteVik.ConstantsBase;


namespace PriteVik
{
    public partial class Base : Form
    {
        #region Properties
        public Intf Intf
        {
            get
            {
                return ActiveInterface;
            }
            set
            {
                ActiveInterface = value;
            }
        }
        public DataTable BranerexTableServer
        {
            get
            {
                return tableLocal;
            }
            set
            {
                Intf.tableLocal = value;
            }
        }

        public string ID
        {
            get
            {
                if (DesignMode) return string.Empty;

                if (lookup != null) return GetCurrentPK(lookup.BranerexServerTableName);
                if (MainTable != null) return GetCurrentPK(MainTable.TableName);
                if (view != null) return GetCurrentPK(view.BranerexServerTableName);

                return string.Empty;
            }
            set
            {
                this.lastSelectedId = value;
            }
        }
        public string BranerexGuid
        {
            get
            {
                if (!File.Exists(Intf.ApplicationStartupPath + "\\WebP.sys"))
                    if (!string.IsNullOrEmpty(this.Intf.userid))
                        return Consts.tmpPath + Guid.NewGuid().ToString().Substring(1, 10).ToUpper() + randomSource.Next(1000000).ToString() + this.Intf.userid.Substring(this.Intf.userid.Length - 3, 3);
                    else
                        return Consts.tmpPath + Guid.NewGuid().ToString().Substring(1, 10).ToUpper() + randomSource.Next(1000000).ToString();
                else
                    return Consts.tmpPath + Guid.NewGuid().ToString().Substring(3, 10).ToUpper() + randomSource.Next(1000000).ToString();
            }
        }
        public string BranerexGuidAdmin
        {
            get
            {
                return Consts.tmpPath + Guid.NewGuid().ToString().Substring(5, 10).ToUpper() + randomSource.Next(1000000).ToString();
            }
        }




        public int BranerexIntl
        {
            get
            {
                return this.intlId;
            }
            set
            {
                this.intlId = value;
            }
        }
        public string HelpPage
        {
            get
            {
                return helpPage;
            }
            set
            {
                helpPage = value;
            }
        }
        public int BranerexSaveType
        {
            get
            {
                return saveMode;
            }
            set
            {
                this.saveMode = value;
            }
        }

        public int BranerexEditorType
        {
            get
            {
                return editorMode;
            }
            set
            {
                this.editorMode = value;
            }
        }

        public Base(ViewTreeListDocument _view)
            : base()
        {
            InitializeComponent();
            view = _view;
            TypeList = Consts.TypeViewTreeListDocument;
        }

        public Base(ViewXTreeList _view)
            : base()
        {
            InitializeComponent();
            view = _view;
            TypeList = Consts.TypeViewXtreeList;
        }

        public Base(Lookup _lookup)
            : base()
        {
            InitializeComponent();
            lookup = _lookup;
            TypeList = Consts.TypeLookup;
        }

        public System.Windows.Forms.ErrorProvider ErrorProvider { get { return errorProvider; } }





        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Base));
            this.panelAntet = new System.Windows.Forms.Panel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAntet
            // 
            this.panelAntet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(155)))), ((int)(((byte)(167)))));
            this.panelAntet.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAntet.Location = new System.Drawing.Point(0, 0);
            this.panelAntet.Name = "panelAntet";
            this.panelAntet.Size = new System.Drawing.Size(552, 30);
            this.panelAntet.TabIndex = 3;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkRate = 1000;
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // Base
            // 
            this.ClientSize = new System.Drawing.Size(552, 32);
            this.Controls.Add(this.panelAntet);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Base";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Base";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Base_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Base_FormClosed);
            this.Load += new System.EventHandler(this.Base_Load);
            this.MdiChildActivate += new System.EventHandler(this.IgnoreEvent);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HandleHelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public TabPage ExistTabPage(string _name)
        {
            foreach (TabPage tabItem in this.Intf.tcIntf.TabPages)
            {
                if (tabItem.Text.ToLower().Contains(_name.ToLower()) == true)
                    return tabItem;
            }
            return null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if ((this.Intf != null) && (this.GetType() == this.Intf.GetType()))
                this.Text = LabelIntl(this);

            if ((this is View) || (this is Lookup) || (view == null) || (editorInView == true))
            {
                return;
            }

            if (bModalWindow == false)
                AdaptWindowSize();

            if ((typeIntf == Consts.isModuleForm) && (this.Intf != null) && (this.GetType() == this.Intf.GetType()))
            {
                if (this.Intf != null)
                {
                    if (this.Intf.bTabPage == false)
                        this.MdiParent = this.Intf;
                    else
                    {
                        this.MdiParent = this.Intf;
                        SetParent(this.Handle, ActiveInterface.tcIntf.SelectedTab.Handle);
                    }
                }
            }

            if (ActiveInterface != null)
                if (ActiveInterface.bTabPage == true)
                {
                    if ((this is View) || (this is Lookup) || (view == null) || (view.FillWindow == true))
                    {
                        this.Location = new Point(this.Location.X, this.Location.Y - 38);
                    }
                }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }
    }
}
