/*
 * Provides a tool strip tied to a branerexDataGridView. It inserts and deletes rows in the grid's
 * table and sends matching commands through Base.branerexIntf. GridControl must be set before
 * either operation. After sending, a background thread polls the shared Intf.cmdResult until it
 * equals Constants._OK or about ten seconds pass. That thread then uses Invoke to show a message
 * box or refresh the grid on the UI thread. Inserts go at the top of the table. A delete removes
 * every selected row and sends one batch of commands. It then sends one more delete keyed by
 * BranerexGridKeyField and BranerexGridKeyValue.
 */
namespace PriteVik
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using Microsoft.CSharp;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;


    public class branerexToolStripCustom : ToolStrip
    {
        // Methods
        public branerexToolStripCustom()
        {
            this.InitializeComponent();
        }

        public branerexToolStripCustom(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        // Properties
        [Browsable(false)]
        public branerexDataGridView GridControl
        {
            get
            {
                return this.gridControl;
            }
            set
            {
                this.gridControl = value;
            }
        }

        [Category("BRANEREX")]
        public string BranerexGridKeyField
        {
            get
            {
                return this.gridKeyField;
            }
            set
            {
                this.gridKeyField = value;
            }
        }

        [Category("BRANEREX")]
        public string BranerexGridKeyValue
        {
            get
            {
                return this.gridKeyValue;
            }
            set
            {
                this.gridKeyValue = value;
            }
        }

        // Methods
        public void branerexInsert(DataRow _row)
        {
            // The row's own Table is the target, so the row must already be linked to the table it
            // should join, for example through that table's NewRow.
            DataTable dt = _row.Table;
            this.branerexInsert(ref dt, _row);
        }

        public void branerexInsert(ref DataTable dt, DataRow _row)
        {
            // Putting the row at position 0 pairs with selecting grid row 0 on the next line.
            dt.Rows.InsertAt(_row, 0);
            Base.branerexIntf.SelectRowGrid(this.gridControl, 0);
            // Any nonzero BranerexLanguageEnabled counts as true.
            string str = Base.branerexIntf.branerexInsert(_row, this.gridControl.BranerexServerTableName, this.gridControl.BranerexLanguageEnabled != 0, this.gridControl.BranerexLanguageCurs);
            // The wait runs on its own thread so the UI thread stays free while the result is
            // polled.
            ThreadStart start = new ThreadStart(this.CheckInsert);
            Thread thread = new Thread(start);
            thread.Priority = ThreadPriority.Highest;
            thread.Start();
        }

        public void CheckInsert()
        {
            // The counter runs from 0 to 1000 inclusive, so at most 1001 sleeps of 10 ms, about 10
            // seconds, pass before the result is judged.
            for (this.waitCounter = 0; (Intf.cmdResult != Constants._OK) && (this.waitCounter <= 1000); this.waitCounter++)
            {
                Thread.Sleep(10);
            }
            DataTable dataSource = (DataTable)this.gridControl.DataSource;
            if (Intf.cmdResult != Constants._OK)
            {
                // This code runs off the UI thread, so the message box and the refresh are sent
                // through the grid's Invoke to the thread that owns the control.
                this.gridControl.Invoke(new Action(() => MessageBox.Show(Utils.bMsg, Utils.bTitle, MessageBoxButtons.OK)));
            }
            else
            {
                this.gridControl.Invoke(new Action(() => this.gridControl.Refresh()));
            }
        }

        public void branerexDelete()
        {
            // Nothing is removed or sent unless the user confirms.
            if (Utils.ConfirmDelete())
            {
                List<string> comms = new List<string>();
                string branerexKeyValue = string.Empty;
                foreach (DataGridViewRow row in this.gridControl.SelectedRows)
                {
                    // The key is read from the column named by GetFieldKey and trimmed before it
                    // is used for the local removal and the server command.
                    branerexKeyValue = row.Cells[this.gridControl.GetFieldKey()].Value.ToString().Trim();
                    Base.branerexIntf.DeleteRowGrid((DataTable)this.gridControl.DataSource, this.gridControl, this.gridControl.BranerexFieldKey, this.gridControl.GetFieldKey(), branerexKeyValue);
                    comms.Add(Base.branerexIntf.branerexDelete(this.gridControl.BranerexServerTableName, branerexKeyValue, this.gridControl.GetFieldKey(), this.gridControl.BranerexLanguageEnabled != 0));
                }
                // Per-row delete commands are gathered in the loop and sent together in one call
                // after every selected row is handled.
                Base.branerexIntf.branerexMultiCommand(ref comms);
                // This delete uses the key field and value set on the strip itself, not the grid's
                // rows.
                string str2 = Base.branerexIntf.branerexDelete(this.gridControl.BranerexServerTableName, this.BranerexGridKeyValue, this.BranerexGridKeyField, this.gridControl.BranerexLanguageEnabled != 0);
                ThreadStart start = new ThreadStart(this.CheckDelete);
                Thread thread = new Thread(start);
                thread.Priority = ThreadPriority.Highest;
                thread.Start();
            }
        }

        public void CheckDelete()
        {
            // Uses the same wait limit and result handling as CheckInsert.
            for (this.waitCounter = 0; (Intf.cmdResult != Constants._OK) && (this.waitCounter <= 1000); this.waitCounter++)
            {
                Thread.Sleep(10);
            }
            DataTable dataSource = (DataTable)this.gridControl.DataSource;
            if (Intf.cmdResult != Constants._OK)
            {
                this.gridControl.Invoke(new Action(() => MessageBox.Show(Utils.bMsg, Utils.bTitle, MessageBoxButtons.OK)));
            }
            else
            {
                this.gridControl.Invoke(new Action(() => this.gridControl.Refresh()));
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
        /// Builds two image-only buttons from the class resources, each 23 by 20, and docks the
        /// strip on the left with a silver background.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(branerexToolStripCustom));
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.SuspendLayout();
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = (Image)manager.GetObject("toolStripButton2.Image");
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(0x17, 20);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = (Image)manager.GetObject("toolStripButton3.Image");
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(0x17, 20);
            this.toolStripButton3.Text = "toolStripButton3";
            this.BackColor = Color.Silver;
            this.Dock = DockStyle.Left;
            this.Items.AddRange(new ToolStripItem[] { this.toolStripButton2, this.toolStripButton3 });
            this.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ResumeLayout(false);
        }

        // Fields
        private branerexDataGridView gridControl;
        private string gridKeyValue;
        private string gridKeyField;
        /// <summary>
        /// Both check methods use this counter, so each check thread resets it to 0 when it starts.
        /// </summary>
        private int waitCounter;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private IContainer components = null;
    }
}
