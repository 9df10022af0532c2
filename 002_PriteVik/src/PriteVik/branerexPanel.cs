/*
 * Provides a panel that works as a colour swatch. A click stores the panel's background colour in
 * Utils.basecolor. If the panel's third ancestor is an FColor with a non-null Intf, the click also
 * paints that interface's top panel, fill panel and menu strip in the same colour.
 */
namespace PriteVik
{
    using Microsoft.CSharp;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    public class branerexPanel : Panel
    {
        // Methods
        public branerexPanel()
        {
            this.InitializeComponent();
        }

        public branerexPanel(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        private void branerexPanel_Click(object sender, EventArgs e)
        {
            // The colour is recorded even when no FColor ancestor is found, so later readers of
            // Utils.basecolor see the last clicked swatch.
            Utils.basecolor = base.BackColor;
            // Each Parent is checked before stepping one level higher. This walks exactly three
            // levels up from the panel.
            if (((base.Parent != null) && (base.Parent.Parent != null)) && ((base.Parent.Parent.Parent != null) && (base.Parent.Parent.Parent is FColor)))
            {
                FColor fColor = (FColor)base.Parent.Parent.Parent;
                if (fColor.Intf != null)
                {
                    fColor.Intf.pTopIntf.BackColor = base.BackColor;
                    fColor.Intf.pFill.BackColor = base.BackColor;
                    fColor.Intf.tsMeniu.BackColor = base.BackColor;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both constructors run this method, so every instance gets the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.Click += new EventHandler(this.branerexPanel_Click);
            base.ResumeLayout(false);
        }

        // Fields
        private IContainer components = null;
    }
}
