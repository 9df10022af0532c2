/*
 * A settings form where the user picks a base colour, font, language and help page. Each choice is
 * stored in static fields on Utils, and changes are pushed to the Intf instance given to the
 * constructor. A colour pick repaints four Intf controls right away. A font pick only refreshes
 * the label here. A language change calls Intf.TranslateMenu only when the index actually changes.
 * Closing the form by any route calls Intf.SaveBaseSettings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PriteVik
{
    public partial class FColor : Base
    {
        public FColor(Intf intf)
        {
            InitializeComponent();
            // Every handler dereferences Intf, so it is assigned right after the controls and
            // their event wiring exist.
            Intf = intf;
        }
        
        private void CloseForm_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, so this path also reaches SaveBaseSettings.
            Close();
        }
        private void btnColor_Click(object sender, System.EventArgs e)
        {
            ColorDialog coldlg = new ColorDialog();
            if (coldlg.ShowDialog()==DialogResult.OK)
            {
             // On Cancel the dialog result is not OK, so neither Utils.basecolor nor the four Intf
             // controls change.
             Utils.basecolor = coldlg.Color;
             Intf.pTopIntf.BackColor = Utils.basecolor;
             Intf.pFill.BackColor = Utils.basecolor;
             Intf.tsMeniu.BackColor = Utils.basecolor;
             Intf.tsMenuVertical.BackColor = Utils.basecolor;
            }
        }
        
        private void btnFont_Click(object sender, System.EventArgs e)
        {
            FontDialog f = new FontDialog();
            // Any result other than Cancel accepts the font, not only OK.
            if (f.ShowDialog() != DialogResult.Cancel)
            {
             Utils.basefont = f.Font;
             lblFont.Text=Utils.basefont.FontFamily.ToString()+" "+Utils.basefont.Size.ToString();
            }
        }
        private void btnBrowseHelp_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = @"c:\";
            openFileDialog1.Filter = "html files (*.html)|*.html|All files (*.*)|*.*";
            openFileDialog1.RestoreDirectory = true;
             // Setting edWebView.Text raises TextChanged, which copies the chosen full path into
             // Utils.basehelp.
             if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
                 edWebView.Text = openFileDialog1.FileName;
        }
        private void cbLanguage_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // The old index is kept so that TranslateMenu runs only on a real change. For example,
            // baselng 0 and picking "English" gives 1, which differs and triggers translation.
            // Text matching neither item leaves baselng and the menu unchanged.
            var lng = Utils.baselng;
            if (!string.IsNullOrEmpty(cbLanguage.Text))
            {
                // Trim and ToLower make " Română " and "română" match the same way.
                if (cbLanguage.Text.Trim().ToLower() == "română") Utils.baselng = 0;
                if (cbLanguage.Text.Trim().ToLower() == "english") Utils.baselng = 1;
            }
            if (lng != Utils.baselng) Intf.TranslateMenu();
        }
        private void FColor_FormClosing(object a, System.Windows.Forms.FormClosingEventArgs b)
        {
            Intf.SaveBaseSettings();
        }
        private void btnChangePassword_Click(object sender, System.EventArgs e)
        {
            var f = new FChangePassword(Intf);
            f.Show();
        }
        private void edWebView_Validated(object sender, System.EventArgs e)
        {
            // Stores the text untrimmed, so after the box loses focus, surrounding spaces kept out
            // by TextChanged can reappear in Utils.basehelp.
            Utils.basehelp = edWebView.Text;
        }
        private void cbLanguage_Click(object sender, System.EventArgs e)
        {
            // Opens the list on any click, so the user does not have to hit the arrow.
            cbLanguage.DroppedDown = true;
        }
        private void edWebView_TextChanged(object sender, System.EventArgs e)
        {
            Utils.basehelp = edWebView.Text.Trim();
        }
        protected override void Dispose(bool disposing)
        {
            // components owns the swatch panels created with it, so disposing it releases them
            // too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public TextBox edWebView;
        private System.Windows.Forms.Button btnBrowseHelp;
        private branerexPanel pColor23;
        private branerexPanel pColor20;
        private branerexPanel pColor24;
        private branerexPanel pColor31;
        private branerexPanel pColor21;
        private branerexPanel pColor27;
        private branerexPanel pColor7;
        private branerexPanel pColor28;
        private branerexPanel pColor10;
        private branerexPanel pColor26;
        private branerexPanel pColor18;
        private branerexPanel pColor8;
        private branerexPanel pColor14;
        private branerexPanel pColor16;
        private branerexPanel pColor6;
        private branerexPanel pColor25;
        private branerexPanel pColor22;
        private branerexPanel pColor19;
        private branerexPanel pColor4;
        private branerexPanel pColor12;
        private branerexPanel pColor11;
        private branerexPanel pColor9;
        private branerexPanel pColor3;
        private branerexPanel pColor32;
        private branerexPanel pColor29;
        private branerexPanel pColor30;
        private branerexPanel pColor15;
        private branerexPanel pColor1;
        private branerexPanel pColor5;
        private branerexPanel pColor13;
        private branerexPanel pColor17;
        private branerexPanel pColor2;
        private branerexGroupBox gbHelp;
        private branerexGroupBox gbColors;
        private branerexGroupBox gbFont;
        private branerexGroupBox gbPassword;
        private branerexGroupBox gbLanguage;
        private branerexButton btnFont;
        private branerexButton btnColor;
        private branerexButton btnChangePassword;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The 32 swatches sit in gbColors on a 40-pixel column and 30-pixel row grid. Rows start
        /// at y 20, 50, 80 and 110, with nine per row and five in the last. Layout stays suspended
        /// until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
                this.components = new System.ComponentModel.Container();
                this.btnFont = new branerexButton();
                this.btnColor = new branerexButton();
                this.lblFont = new System.Windows.Forms.Label();
                this.gbFont = new branerexGroupBox();
                this.pColor1 = new branerexPanel(this.components);
                this.pColor2 = new branerexPanel(this.components);
                this.pColor3 = new branerexPanel(this.components);
                this.pColor4 = new branerexPanel(this.components);
                this.pColor5 = new branerexPanel(this.components);
                this.pColor6 = new branerexPanel(this.components);
                this.pColor7 = new branerexPanel(this.components);
                this.pColor8 = new branerexPanel(this.components);
                this.pColor9 = new branerexPanel(this.components);
                this.pColor10 = new branerexPanel(this.components);
                this.pColor11 = new branerexPanel(this.components);
                this.pColor12 = new branerexPanel(this.components);
                this.pColor13 = new branerexPanel(this.components);
                this.pColor14 = new branerexPanel(this.components);
                this.pColor15 = new branerexPanel(this.components);
                this.pColor16 = new branerexPanel(this.components);
                this.pColor17 = new branerexPanel(this.components);
                this.pColor18 = new branerexPanel(this.components);
                this.pColor19 = new branerexPanel(this.components);
                this.pColor20 = new branerexPanel(this.components);
                this.pColor21 = new branerexPanel(this.components);
                this.pColor22 = new branerexPanel(this.components);
                this.pColor23 = new branerexPanel(this.components);
                this.pColor24 = new branerexPanel(this.components);
                this.pColor25 = new branerexPanel(this.components);
                this.pColor26 = new branerexPanel(this.components);
                this.pColor27 = new branerexPanel(this.components);
                this.pColor28 = new branerexPanel(this.components);
                this.pColor29 = new branerexPanel(this.components);
                this.pColor30 = new branerexPanel(this.components);
                this.pColor31 = new branerexPanel(this.components);
                this.pColor32 = new branerexPanel(this.components);
                this.gbColors = new branerexGroupBox();
                this.cbLanguage = new System.Windows.Forms.ComboBox();
                this.gbLanguage = new branerexGroupBox();
                this.btnBrowseHelp = new System.Windows.Forms.Button();
                this.edWebView = new System.Windows.Forms.TextBox();
                this.gbHelp = new branerexGroupBox();
                this.btnChangePassword = new branerexButton();
                this.gbPassword = new branerexGroupBox();
                this.panelAntet.SuspendLayout();
                this.gbFont.SuspendLayout();
                this.gbColors.SuspendLayout();
                this.gbLanguage.SuspendLayout();
                this.gbHelp.SuspendLayout();
                this.gbPassword.SuspendLayout();
                this.SuspendLayout();
// 
// panelAntet
// 
                    this.panelAntet.Controls.Add(this.gbPassword);
                    this.panelAntet.Controls.Add(this.gbHelp);
                    this.panelAntet.Controls.Add(this.gbLanguage);
                    this.panelAntet.Controls.Add(this.gbColors);
                    this.panelAntet.Controls.Add(this.gbFont);
                    this.panelAntet.Controls.Add(this.btnColor);
                    this.panelAntet.Controls.Add(this.btnFont);
                    this.panelAntet.Size = new System.Drawing.Size(700, 450);
// 
// btnFont
// 
                    this.btnFont.Location = new System.Drawing.Point(10, 310);
                    this.btnFont.Name = "btnFont";
                    this.btnFont.BranerexIntl = 0;
                    this.btnFont.Size = new System.Drawing.Size(130, 30);
                    this.btnFont.TabIndex = 131;
                    this.btnFont.Text = "button1";
                    this.btnFont.UseVisualStyleBackColor = false;
                    this.btnFont.Click += new EventHandler(btnFont_Click);
// 
// btnColor
// 
                    this.btnColor.Location = new System.Drawing.Point(150, 310);
                    this.btnColor.Name = "btnColor";
                    this.btnColor.BranerexIntl = 0;
                    this.btnColor.Size = new System.Drawing.Size(130, 30);
                    this.btnColor.TabIndex = 130;
                    this.btnColor.Text = "button1";
                    this.btnColor.UseVisualStyleBackColor = false;
                    this.btnColor.Click += new EventHandler(btnColor_Click);
// 
// lblFont
// 
                    this.lblFont.Location = new System.Drawing.Point(10, 10);
                    this.lblFont.Name = "lblFont";
                    this.lblFont.Size = new System.Drawing.Size(270, 20);
                    this.lblFont.TabIndex = 272;
                    this.lblFont.Text = "label25";
// 
// gbFont
// 
                    this.gbFont.Controls.Add(this.lblFont);
                    this.gbFont.Location = new System.Drawing.Point(10, 340);
                    this.gbFont.Name = "gbFont";
                    this.gbFont.BranerexIntl = 0;
                    this.gbFont.Size = new System.Drawing.Size(290, 40);
                    this.gbFont.TabIndex = 253;
                    this.gbFont.TabStop = false;
                    this.gbFont.Text = "Font";
// 
// pColor1
// 
                    this.pColor1.BackColor = System.Drawing.Color.FromArgb(27, 140, 50);
                    this.pColor1.Location = new System.Drawing.Point(10, 20);
                    this.pColor1.Name = "pColor1";
                    this.pColor1.Size = new System.Drawing.Size(30, 30);
                    this.pColor1.TabIndex = 249;
// 
// pColor2
// 
                    this.pColor2.BackColor = System.Drawing.Color.FromArgb(132, 180, 20);
                    this.pColor2.Location = new System.Drawing.Point(50, 20);
                    this.pColor2.Name = "pColor2";
                    this.pColor2.Size = new System.Drawing.Size(30, 30);
                    this.pColor2.TabIndex = 263;
// 
// pColor3
// 
                    this.pColor3.BackColor = System.Drawing.Color.FromArgb(204, 130, 1);
                    this.pColor3.Location = new System.Drawing.Point(90, 20);
                    this.pColor3.Name = "pColor3";
                    this.pColor3.Size = new System.Drawing.Size(30, 30);
                    this.pColor3.TabIndex = 264;
// 
// pColor4
// 
                    this.pColor4.BackColor = System.Drawing.Color.FromArgb(240, 160, 6);
                    this.pColor4.Location = new System.Drawing.Point(130, 20);
                    this.pColor4.Name = "pColor4";
                    this.pColor4.Size = new System.Drawing.Size(30, 30);
                    this.pColor4.TabIndex = 265;
// 
// pColor5
// 
                    this.pColor5.BackColor = System.Drawing.Color.FromArgb(217, 120, 101);
                    this.pColor5.Location = new System.Drawing.Point(170, 20);
                    this.pColor5.Name = "pColor5";
                    this.pColor5.Size = new System.Drawing.Size(30, 30);
                    this.pColor5.TabIndex = 266;
// 
// pColor6
// 
                    this.pColor6.BackColor = System.Drawing.Color.FromArgb(183, 50, 0);
                    this.pColor6.Location = new System.Drawing.Point(210, 20);
                    this.pColor6.Name = "pColor6";
                    this.pColor6.Size = new System.Drawing.Size(30, 30);
                    this.pColor6.TabIndex = 267;
// 
// pColor7
// 
                    this.pColor7.BackColor = System.Drawing.Color.FromArgb(210, 90, 70);
                    this.pColor7.Location = new System.Drawing.Point(250, 20);
                    this.pColor7.Name = "pColor7";
                    this.pColor7.Size = new System.Drawing.Size(30, 30);
                    this.pColor7.TabIndex = 268;
// 
// pColor8
// 
                    this.pColor8.BackColor = System.Drawing.Color.FromArgb(180, 40, 0);
                    this.pColor8.Location = new System.Drawing.Point(290, 20);
                    this.pColor8.Name = "pColor8";
                    this.pColor8.Size = new System.Drawing.Size(30, 30);
                    this.pColor8.TabIndex = 272;
// 
// pColor9
// 
                    this.pColor9.BackColor = System.Drawing.Color.FromArgb(96, 10, 10);
                    this.pColor9.Location = new System.Drawing.Point(330, 20);
                    this.pColor9.Name = "pColor9";
                    this.pColor9.Size = new System.Drawing.Size(30, 30);
                    this.pColor9.TabIndex = 273;
// 
// pColor10
// 
                    this.pColor10.BackColor = System.Drawing.Color.Teal;
                    this.pColor10.Location = new System.Drawing.Point(10, 50);
                    this.pColor10.Name = "pColor10";
                    this.pColor10.Size = new System.Drawing.Size(30, 30);
                    this.pColor10.TabIndex = 269;
// 
// pColor11
// 
                    this.pColor11.BackColor = System.Drawing.Color.FromArgb(100, 200, 20);
                    this.pColor11.Location = new System.Drawing.Point(50, 50);
                    this.pColor11.Name = "pColor11";
                    this.pColor11.Size = new System.Drawing.Size(30, 30);
                    this.pColor11.TabIndex = 266;
// 
// pColor12
// 
                    this.pColor12.BackColor = System.Drawing.Color.Black;
                    this.pColor12.Location = new System.Drawing.Point(90, 50);
                    this.pColor12.Name = "pColor12";
                    this.pColor12.Size = new System.Drawing.Size(30, 30);
                    this.pColor12.TabIndex = 263;
// 
// pColor13
// 
                    this.pColor13.BackColor = System.Drawing.Color.FromArgb(200, 220, 120);
                    this.pColor13.Location = new System.Drawing.Point(130, 50);
                    this.pColor13.Name = "pColor13";
                    this.pColor13.Size = new System.Drawing.Size(30, 30);
                    this.pColor13.TabIndex = 265;
// 
// pColor14
// 
                    this.pColor14.BackColor = System.Drawing.Color.FromArgb(216, 30, 5);
                    this.pColor14.Location = new System.Drawing.Point(170, 50);
                    this.pColor14.Name = "pColor14";
                    this.pColor14.Size = new System.Drawing.Size(30, 30);
                    this.pColor14.TabIndex = 267;
// 
// pColor15
// 
                    this.pColor15.BackColor = System.Drawing.Color.FromArgb(4, 177, 89);
                    this.pColor15.Location = new System.Drawing.Point(210, 50);
                    this.pColor15.Name = "pColor15";
                    this.pColor15.Size = new System.Drawing.Size(30, 30);
                    this.pColor15.TabIndex = 272;
// 
// pColor16
// 
                    this.pColor16.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
                    this.pColor16.Location = new System.Drawing.Point(250, 50);
                    this.pColor16.Name = "pColor16";
                    this.pColor16.Size = new System.Drawing.Size(30, 30);
                    this.pColor16.TabIndex = 273;
// 
// pColor17
// 
                    this.pColor17.BackColor = System.Drawing.Color.FromArgb(80, 80, 200);
                    this.pColor17.Location = new System.Drawing.Point(290, 50);
                    this.pColor17.Name = "pColor17";
                    this.pColor17.Size = new System.Drawing.Size(30, 30);
                    this.pColor17.TabIndex = 269;
// 
// pColor18
// 
                    this.pColor18.BackColor = System.Drawing.Color.FromArgb(150, 120, 10);
                    this.pColor18.Location = new System.Drawing.Point(330, 50);
                    this.pColor18.Name = "pColor18";
                    this.pColor18.Size = new System.Drawing.Size(30, 30);
                    this.pColor18.TabIndex = 265;
// 
// pColor19
// 
                    this.pColor19.BackColor = System.Drawing.Color.FromArgb(47, 124, 130);
                    this.pColor19.Location = new System.Drawing.Point(10, 80);
                    this.pColor19.Name = "pColor19";
                    this.pColor19.Size = new System.Drawing.Size(30, 30);
                    this.pColor19.TabIndex = 269;
// 
// pColor20
// 
                    this.pColor20.BackColor = System.Drawing.Color.FromArgb(238, 110, 60);
                    this.pColor20.Location = new System.Drawing.Point(50, 80);
                    this.pColor20.Name = "pColor20";
                    this.pColor20.Size = new System.Drawing.Size(30, 30);
                    this.pColor20.TabIndex = 267;
// 
// pColor21
// 
                    this.pColor21.BackColor = System.Drawing.Color.FromArgb(37, 156, 197);
                    this.pColor21.Location = new System.Drawing.Point(90, 80);
                    this.pColor21.Name = "pColor21";
                    this.pColor21.Size = new System.Drawing.Size(30, 30);
                    this.pColor21.TabIndex = 268;
// 
// pColor22
// 
                    this.pColor22.BackColor = System.Drawing.Color.FromArgb(56, 204, 163);
                    this.pColor22.Location = new System.Drawing.Point(130, 80);
                    this.pColor22.Name = "pColor22";
                    this.pColor22.Size = new System.Drawing.Size(30, 30);
                    this.pColor22.TabIndex = 269;
// 
// pColor23
// 
                    this.pColor23.BackColor = System.Drawing.Color.FromArgb(24, 161, 128);
                    this.pColor23.Location = new System.Drawing.Point(170, 80);
                    this.pColor23.Name = "pColor23";
                    this.pColor23.Size = new System.Drawing.Size(30, 30);
                    this.pColor23.TabIndex = 270;
// 
// pColor24
// 
                    this.pColor24.BackColor = System.Drawing.Color.FromArgb(240, 4, 1);
                    this.pColor24.Location = new System.Drawing.Point(210, 80);
                    this.pColor24.Name = "pColor24";
                    this.pColor24.Size = new System.Drawing.Size(30, 30);
                    this.pColor24.TabIndex = 271;
// 
// pColor25
// 
                    this.pColor25.BackColor = System.Drawing.Color.FromArgb(191, 194, 0);
                    this.pColor25.Location = new System.Drawing.Point(250, 80);
                    this.pColor25.Name = "pColor25";
                    this.pColor25.Size = new System.Drawing.Size(30, 30);
                    this.pColor25.TabIndex = 272;
// 
// pColor26
// 
                    this.pColor26.BackColor = System.Drawing.Color.FromArgb(204, 255, 80);
                    this.pColor26.Location = new System.Drawing.Point(290, 80);
                    this.pColor26.Name = "pColor26";
                    this.pColor26.Size = new System.Drawing.Size(30, 30);
                    this.pColor26.TabIndex = 273;
// 
// pColor27
// 
                    this.pColor27.BackColor = System.Drawing.Color.FromArgb(0, 204, 180);
                    this.pColor27.Location = new System.Drawing.Point(330, 80);
                    this.pColor27.Name = "pColor27";
                    this.pColor27.Size = new System.Drawing.Size(30, 30);
                    this.pColor27.TabIndex = 274;
// 
// pColor28
// 
                    this.pColor28.BackColor = System.Drawing.Color.Silver;
                    this.pColor28.Location = new System.Drawing.Point(10, 110);
                    this.pColor28.Name = "pColor28";
                    this.pColor28.Size = new System.Drawing.Size(30, 30);
                    this.pColor28.TabIndex = 274;
// 
// pColor29
// 
                    this.pColor29.BackColor = System.Drawing.Color.FromArgb(206, 108, 55);
                    this.pColor29.Location = new System.Drawing.Point(50, 110);
                    this.pColor29.Name = "pColor29";
                    this.pColor29.Size = new System.Drawing.Size(30, 30);
                    this.pColor29.TabIndex = 275;
// 
// pColor30
// 
                    this.pColor30.BackColor = System.Drawing.Color.FromArgb(203, 110, 45);
                    this.pColor30.Location = new System.Drawing.Point(90, 110);
                    this.pColor30.Name = "pColor30";
                    this.pColor30.Size = new System.Drawing.Size(30, 30);
                    this.pColor30.TabIndex = 276;
// 
// pColor31
// 
                    this.pColor31.BackColor = System.Drawing.Color.FromArgb(207, 10, 4);
                    this.pColor31.Location = new System.Drawing.Point(130, 110);
                    this.pColor31.Name = "pColor31";
                    this.pColor31.Size = new System.Drawing.Size(30, 30);
                    this.pColor31.TabIndex = 277;
// 
// pColor32
// 
                    this.pColor32.BackColor = System.Drawing.Color.FromArgb(216, 190, 10);
                    this.pColor32.Location = new System.Drawing.Point(170, 110);
                    this.pColor32.Name = "pColor32";
                    this.pColor32.Size = new System.Drawing.Size(30, 30);
                    this.pColor32.TabIndex = 278;
// 
// gbColors
// 
                    this.gbColors.Controls.Add(this.pColor32);
                    this.gbColors.Controls.Add(this.pColor31);
                    this.gbColors.Controls.Add(this.pColor30);
                    this.gbColors.Controls.Add(this.pColor29);
                    this.gbColors.Controls.Add(this.pColor28);
                    this.gbColors.Controls.Add(this.pColor27);
                    this.gbColors.Controls.Add(this.pColor26);
                    this.gbColors.Controls.Add(this.pColor25);
                    this.gbColors.Controls.Add(this.pColor24);
                    this.gbColors.Controls.Add(this.pColor23);
                    this.gbColors.Controls.Add(this.pColor22);
                    this.gbColors.Controls.Add(this.pColor21);
                    this.gbColors.Controls.Add(this.pColor20);
                    this.gbColors.Controls.Add(this.pColor19);
                    this.gbColors.Controls.Add(this.pColor18);
                    this.gbColors.Controls.Add(this.pColor17);
                    this.gbColors.Controls.Add(this.pColor16);
                    this.gbColors.Controls.Add(this.pColor15);
                    this.gbColors.Controls.Add(this.pColor14);
                    this.gbColors.Controls.Add(this.pColor13);
                    this.gbColors.Controls.Add(this.pColor12);
                    this.gbColors.Controls.Add(this.pColor11);
                    this.gbColors.Controls.Add(this.pColor10);
                    this.gbColors.Controls.Add(this.pColor9);
                    this.gbColors.Controls.Add(this.pColor8);
                    this.gbColors.Controls.Add(this.pColor7);
                    this.gbColors.Controls.Add(this.pColor6);
                    this.gbColors.Controls.Add(this.pColor5);
                    this.gbColors.Controls.Add(this.pColor4);
                    this.gbColors.Controls.Add(this.pColor3);
                    this.gbColors.Controls.Add(this.pColor2);
                    this.gbColors.Controls.Add(this.pColor1);
                    this.gbColors.Location = new System.Drawing.Point(310, 10);
                    this.gbColors.Name = "gbColors";
                    this.gbColors.BranerexIntl = 0;
                    this.gbColors.Size = new System.Drawing.Size(370, 150);
                    this.gbColors.TabIndex = 250;
                    this.gbColors.TabStop = false;
                    this.gbColors.Text = "Culori";
// 
// cbLanguage
// 
                    this.cbLanguage.FormattingEnabled = true;
                    this.cbLanguage.Items.AddRange(new object[] {
                    "Română",
                    "English"});
                    this.cbLanguage.Location = new System.Drawing.Point(10, 10);
                    this.cbLanguage.Name = "cbLanguage";
                    this.cbLanguage.Size = new System.Drawing.Size(270, 21);
                    this.cbLanguage.TabIndex = 134;
                    this.cbLanguage.SelectedValueChanged += new System.EventHandler(this.cbLanguage_SelectedValueChanged);
                    this.cbLanguage.Click += new EventHandler(cbLanguage_Click);
// 
// gbLanguage
// 
                    this.gbLanguage.Controls.Add(this.cbLanguage);
                    this.gbLanguage.Location = new System.Drawing.Point(10, 110);
                    this.gbLanguage.Name = "gbLanguage";
                    this.gbLanguage.BranerexIntl = 0;
                    this.gbLanguage.Size = new System.Drawing.Size(290, 40);
                    this.gbLanguage.TabIndex = 130;
                    this.gbLanguage.TabStop = false;
                    this.gbLanguage.Text = "Limbă";
// 
// btnBrowseHelp
// 
                    this.btnBrowseHelp.Location = new System.Drawing.Point(190, 10);
                    this.btnBrowseHelp.Name = "btnBrowseHelp";
                    this.btnBrowseHelp.Size = new System.Drawing.Size(90, 20);
                    this.btnBrowseHelp.TabIndex = 132;
                    this.btnBrowseHelp.Text = "button1";
                    this.btnBrowseHelp.UseVisualStyleBackColor = true;
                    this.btnBrowseHelp.Click += new System.EventHandler(this.btnBrowseHelp_Click);
// 
// edWebView
// 
                    this.edWebView.Location = new System.Drawing.Point(10, 10);
                    this.edWebView.Multiline = true;
                    this.edWebView.Name = "edWebView";
                    this.edWebView.Size = new System.Drawing.Size(170, 20);
                    this.edWebView.TabIndex = 133;
                    this.edWebView.TextChanged += new EventHandler(edWebView_TextChanged);
                    this.edWebView.Validated += new EventHandler(edWebView_Validated);
// 
// gbHelp
// 
                    this.gbHelp.Controls.Add(this.edWebView);
                    this.gbHelp.Controls.Add(this.btnBrowseHelp);
                    this.gbHelp.Location = new System.Drawing.Point(310, 170);
                    this.gbHelp.Name = "gbHelp";
                    this.gbHelp.BranerexIntl = 0;
                    this.gbHelp.Size = new System.Drawing.Size(290, 40);
                    this.gbHelp.TabIndex = 273;
                    this.gbHelp.TabStop = false;
                    this.gbHelp.Text = "Pagina de Help";
// 
// btnChangePassword
// 
                    this.btnChangePassword.Location = new System.Drawing.Point(10, 10);
                    this.btnChangePassword.Name = "btnChangePassword";
                    this.btnChangePassword.BranerexIntl = 0;
                    this.btnChangePassword.Size = new System.Drawing.Size(270, 30);
                    this.btnChangePassword.TabIndex = 0;
                    this.btnChangePassword.Text = "Schimbare parolă";
                    this.btnChangePassword.UseVisualStyleBackColor = true;
                    this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
// 
// gbPassword
// 
                    this.gbPassword.Controls.Add(this.btnChangePassword);
                    this.gbPassword.Location = new System.Drawing.Point(10, 170);
                    this.gbPassword.Name = "gbPassword";
                    this.gbPassword.BranerexIntl = 0;
                    this.gbPassword.Size = new System.Drawing.Size(290, 40);
                    this.gbPassword.TabIndex = 131;
                    this.gbPassword.TabStop = false;
                    this.gbPassword.Text = "Schimbare parolă";
// 
// FColor
// 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 10F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                    this.ClientSize = new System.Drawing.Size(713, 464);
                    this.Name = "FColor";
                    this.BranerexIntl = 0;
                    this.Text = "FSettings";
                    this.Load += new System.EventHandler(this.FColor_Load);
                    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FColor_FormClosing);
                    this.panelAntet.ResumeLayout(false);
                    this.gbFont.ResumeLayout(false);
                    this.gbColors.ResumeLayout(false);
                    this.gbLanguage.ResumeLayout(false);
                    this.gbHelp.ResumeLayout(false);
                    this.gbHelp.PerformLayout();
                    this.gbPassword.ResumeLayout(false);
                    this.ResumeLayout(true);

        }
    }
}
