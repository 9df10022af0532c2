/*
 * A ComboBox that saves its edited value to a server table when focus leaves it or the user
 * presses Enter. Enter records the current text as the baseline. Both Validating and the Enter key
 * call branerexUpdate, but only when all four table and field properties are set. branerexUpdate
 * matches the text to an exact list item and sends a formatted SELECT command through
 * Base.branerexIntf only when the text differs from the baseline. Validating then polls the shared
 * Intf.cmdResult for about a second and either reverts and cancels, or writes the data bindings
 * and ends the grid editor's edit.
 */
using System;


using System.ComponentModel;

using System.Data;


using System.Windows.Forms;



namespace PriteVik

{
    public class branerexComboBox : ComboBox

    {

        /// <summary>
        /// Baseline text, captured on Enter and after a confirmed save; branerexUpdate skips
        /// unchanged values by comparing against it, and a failed save restores it.
        /// </summary>
        public String initial_value = String.Empty;

        private String _BranerexValueKey = String.Empty;

        private String _BranerexFieldKey = String.Empty;

        private String _BranerexFieldName = String.Empty;

        private String _BranerexServerTableName = String.Empty;

        private String _BranerexFieldType;

        private Boolean _BranerexNotNull = false;

        public DataTable table;

        /// <summary>
        /// Number of 10 ms sleeps Validating has spent waiting for the command result.
        /// </summary>
        private int _waitCounter;

        public branerexComboBox()

            : base()

        {

            this.InitializeComponent();

            // Bindings push the bound property to the data source as soon as it changes, rather
            // than waiting for validation.
            this.DataBindings.DefaultDataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;

        }



        /// <summary>
        /// Subscribes the four handlers, so a second call would make every handler run twice per
        /// event.
        /// </summary>
        public void InitializeComponent()

        {

            this.SuspendLayout();

            this.Click += new System.EventHandler(this.branerexComboBox_Click);

            this.Enter += new System.EventHandler(this.branerexComboBox_Enter);

            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.branerexComboBox_KeyPress);

            this.Validating += new System.ComponentModel.CancelEventHandler(this.branerexComboBox_Validating);

            this.ResumeLayout(false);

        }





        [Category("BRANEREX")]

        public String BranerexFieldType { get { return _BranerexFieldType; } set { _BranerexFieldType = value; } }

        [Category("BRANEREX")]

        public Boolean BranerexNotNull { get { return _BranerexNotNull; } set { _BranerexNotNull = value; } }



        [Category("BRANEREX")]

        public String BranerexFieldName { get { return _BranerexFieldName; } set { _BranerexFieldName = value; } }

        [Browsable(false)]

        public DataTable Table { get { return table; } set { table = value; } }

        [Category("BRANEREX"), Browsable(false)]

        public String BranerexValueKey { get { return _BranerexValueKey; } set { _BranerexValueKey = value; } }

        [Category("BRANEREX")]

        public String BranerexFieldKey { get { return _BranerexFieldKey; } set { _BranerexFieldKey = value; } }

        [Category("BRANEREX")]

        public String BranerexServerTableName { get { return _BranerexServerTableName; } set { _BranerexServerTableName = value; } }



        private void branerexComboBox_Validating(object sender, CancelEventArgs e)

        {

            if (!String.IsNullOrEmpty(_BranerexServerTableName) &&

                !String.IsNullOrEmpty(_BranerexFieldKey) &&

                !String.IsNullOrEmpty(_BranerexFieldName) &&

                !(String.IsNullOrEmpty(_BranerexFieldType)))

            {

                // Setting cmdResult to _ERR first means the wait below ends only when cmdResult
                // becomes _OK again after this update.
                Intf.cmdResult = Constants._ERR;

                if (branerexUpdate(sender, Base.branerexIntf.GetCurrentPK(_BranerexServerTableName)))
                {
                    _waitCounter = 0;

                    // At most 101 checks spaced 10 ms apart, so the UI thread blocks for up to
                    // about one second.
                    while (Intf.cmdResult != Constants._OK && _waitCounter <= 100)
                    {
                        System.Threading.Thread.Sleep(10);
                        _waitCounter += 1;
                    }

                    // Timeout path: restores the baseline text, resets cmdResult to _OK for later
                    // callers, and cancels validation so focus stays here.
                    if (Intf.cmdResult != Constants._OK)
                    {
                        MessageBox.Show("Ошибка при сохранении значения", Base.GetIntl(ConstantsBase.Attention_), MessageBoxButtons.OK);
                        this.Text = initial_value;
                        Intf.cmdResult = Constants._OK;
                        if (e != null) e.Cancel = true;
                    }
                    else
                    {
                        initial_value = this.Text;
                        View v = ((Base)this.FindForm()).view;

                        if (v != null && v is ViewGrid && ((ViewGrid)v).bsEditor != null)
                        {
                            // Only one or two bindings are written explicitly; with three or more,
                            // neither branch runs and only EndEdit follows.
                            if (this.DataBindings.Count == 1)
                                this.DataBindings[0].WriteValue();

                            if (this.DataBindings.Count == 2)
                            {
                                this.DataBindings[0].WriteValue();
                                this.DataBindings[1].WriteValue();
                            }

                            ((ViewGrid)v).bsEditor.EndEdit();
                        }
                    }
                }

            }

            else
            {
                // If any of the four properties is empty, nothing is saved and validation is not
                // cancelled.
                MessageBox.Show("Ошибка, соедитесь с разработчиком", "Изминение ID");
            }

        }





        /// <summary>
        /// Returns true once the command has been sent and false when the text is unchanged; it
        /// does not wait for the result.
        /// </summary>
        public Boolean branerexUpdate(object sender, String _id)

        {

            if (!string.IsNullOrEmpty(this.Text))
            {
                // FindStringExact gives -1 when no item matches, for example typed text absent
                // from the list, which clears the text below.
                this.SelectedIndex = this.FindStringExact(this.Text);
            }

            if (this.SelectedIndex == -1)
            {
                this.Text = String.Empty;
                SelectedText = String.Empty;
                this.SelectedValue = String.Empty;
            }
            // A cleared text still differs from a non-empty baseline, so clearing an invalid entry
            // also sends an update.
            if (!Utils.StringEquals(this.Text, this.initial_value))
            {
                Base.kv = Base.GetParameters(_id, "str");

                Base.value = Base.GetParameters(Base.branerexIntf.IsNull(this.SelectedValue, this.Text),
                  _BranerexFieldType);                

                // The command is built from the table name, key field, the id parameters, the
                // field name and the value.
                Base.branerexIntf.send_command(
                   String.Format("SELECT fast_upsert_ext('doki', '{0}', '{1}', {2}, '{3}', {4})",
                   _BranerexServerTableName, BranerexFieldKey, Base.kv, BranerexFieldName, Base.value));

                return true;
            }
            return false;
            
        }



        private void branerexComboBox_KeyPress(object sender, KeyPressEventArgs e)

        {

            if (e.KeyChar == Convert.ToChar(Keys.Enter))

            {

                if (!String.IsNullOrEmpty(_BranerexServerTableName) &&

                !String.IsNullOrEmpty(_BranerexFieldKey) &&

                !String.IsNullOrEmpty(_BranerexFieldName) &&

                !(String.IsNullOrEmpty(_BranerexFieldType)))

                {

                    branerexUpdate(sender, Base.branerexIntf.GetCurrentPK(_BranerexServerTableName));



                    // Set even when branerexUpdate returned false because nothing changed.
                    Base.bUpdate = true;

                    // Moving focus to the next control also raises Validating on this control.
                    SendKeys.Send("{TAB}");

                    e.Handled = true;

                }



                else
                {

                    MessageBox.Show("Ошибка, соедитесь с разработчиком", "Изминение ID");

                }

            }         



        }

        private void branerexComboBox_Enter(object sender, EventArgs e)
        {
            if (this.FindForm() != null)
            {
                View v = ((Base)this.FindForm()).view;
                // For a ViewGrid without an editor binding source, the baseline is kept from
                // earlier.
                if (v != null && v is ViewGrid && ((ViewGrid)v).bsEditor == null)
                    return;
                else
                    initial_value = this.Text;
            }
        }

        private void branerexComboBox_Click(object sender, EventArgs e)
        {
            // Any click opens the drop-down list.
            this.DroppedDown = true;
        }
    }

}
