/*
 * Empty designer component whose only state is a private container, which it disposes with itself;
 * the ToolboxItemFilter attribute makes it show only in designers that require the "BRANEREX"
 * filter.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using PriteVik.Controls;

namespace PriteVik.Controls.WPFDevexpress
{
    [ToolboxItemFilter("BRANEREX", ToolboxItemFilterType.Require)]
    public class psgxWpfEdit : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components = null;
        public psgxWpfEdit()
        {
            InitializeComponent();
        }
        public psgxWpfEdit(System.ComponentModel.IContainer container)
        {
            // Registering with the host container before InitializeComponent lets that container
            // dispose this component along with its other members.
            container.Add(this);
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
