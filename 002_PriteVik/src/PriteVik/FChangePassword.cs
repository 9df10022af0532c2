/*
 * A dialog for changing the password: the user types the current password, which is checked
 * against _screen.loginpass, and only a match enables the confirm and new-password boxes. The
 * Modific button is enabled only when the new and confirm texts are non-empty and equal after
 * trimming. Clicking it sends the Base64 of the trimmed new password through Intf, stores it in
 * _screen.loginpass and closes the form. All handlers share the showmsg flag, which decides
 * whether a wrong current password shows a warning and blocks focus from leaving.
 */
using System;
using System.Windows.Forms;


namespace PriteVik
{
    public partial class FChangePassword : PriteVik.Base
    {
        private branerexLabel lbparol;
        private branerexButton btnmodific;
        private branerexLabel lbconfirmparol;
        private branerexLabel lbvechiparol;
        private branerexButton btnrenunt;
        private TextBox txtconfirmparol;
        private TextBox txtnouparol;
        private TextBox txtvechiparol;
        /// <summary>
        /// True while a wrong current password should be reported; the buttons clear it before
        /// Close so validation on closing neither warns nor cancels.
        /// </summary>
        private bool showmsg;

        public FChangePassword(Intf intf)
        {
            components = null;
            // At run time the warning starts armed; in the designer it stays off.
            showmsg = !DesignMode;
            InitializeComponent();
            this.Intf = intf;
        }


        private void InitializeComponent()
        {
            this.lbparol = new branerexLabel();
            this.btnmodific = new branerexButton();
            this.lbvechiparol = new branerexLabel();
            this.lbconfirmparol = new branerexLabel();
            this.btnrenunt = new branerexButton();
            this.txtvechiparol = new System.Windows.Forms.TextBox();
            this.txtconfirmparol = new System.Windows.Forms.TextBox();
            this.txtnouparol = new System.Windows.Forms.TextBox();
            this.panelAntet.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAntet
            // 
            this.panelAntet.Controls.Add(this.txtnouparol);
            this.panelAntet.Controls.Add(this.txtconfirmparol);
            this.panelAntet.Controls.Add(this.txtvechiparol);
            this.panelAntet.Controls.Add(this.btnrenunt);
            this.panelAntet.Controls.Add(this.lbconfirmparol);
            this.panelAntet.Controls.Add(this.lbvechiparol);
            this.panelAntet.Controls.Add(this.btnmodific);
            this.panelAntet.Controls.Add(this.lbparol);
            this.panelAntet.Size = new System.Drawing.Size(426, 255);
            // 
            // lbparol
            // 
            this.lbparol.Location = new System.Drawing.Point(16, 136);
            this.lbparol.Name = "lbparol";
            this.lbparol.BranerexIntl = false;
            this.lbparol.Size = new System.Drawing.Size(160, 24);
            this.lbparol.TabIndex = 5;
            this.lbparol.Text = "Parola noua";
            // 
            // btnmodific
            // 
            this.btnmodific.Enabled = false;
            this.btnmodific.Location = new System.Drawing.Point(23, 200);
            this.btnmodific.Name = "btnmodific";
            this.btnmodific.BranerexIntl = false;
            this.btnmodific.Size = new System.Drawing.Size(160, 31);
            this.btnmodific.TabIndex = 8;
            this.btnmodific.Text = "Modific";
            this.btnmodific.UseVisualStyleBackColor = false;
            this.btnmodific.Click += new System.EventHandler(this.btnmodific_Click);
            // 
            // lbvechiparol
            // 
            this.lbvechiparol.Location = new System.Drawing.Point(16, 32);
            this.lbvechiparol.Name = "lbvechiparol";
            this.lbvechiparol.BranerexIntl = false;
            this.lbvechiparol.Size = new System.Drawing.Size(160, 27);
            this.lbvechiparol.TabIndex = 6;
            this.lbvechiparol.Text = "Introduceti parola";
            // 
            // lbconfirmparol
            // 
            this.lbconfirmparol.Location = new System.Drawing.Point(16, 88);
            this.lbconfirmparol.Name = "lbconfirmparol";
            this.lbconfirmparol.BranerexIntl = false;
            this.lbconfirmparol.Size = new System.Drawing.Size(160, 24);
            this.lbconfirmparol.TabIndex = 7;
            this.lbconfirmparol.Text = "Confirmare parola";
            // 
            // btnrenunt
            // 
            this.btnrenunt.Location = new System.Drawing.Point(232, 200);
            this.btnrenunt.Name = "btnrenunt";
            this.btnrenunt.BranerexIntl = false;
            this.btnrenunt.Size = new System.Drawing.Size(160, 31);
            this.btnrenunt.TabIndex = 4;
            this.btnrenunt.Text = "Renunt";
            this.btnrenunt.UseVisualStyleBackColor = false;
            this.btnrenunt.Click += new System.EventHandler(this.btnrenunt_Click);
            // 
            // txtvechiparol
            // 
            this.txtvechiparol.Location = new System.Drawing.Point(184, 32);
            this.txtvechiparol.Name = "txtvechiparol";
            this.txtvechiparol.PasswordChar = '*';
            this.txtvechiparol.Size = new System.Drawing.Size(208, 20);
            this.txtvechiparol.TabIndex = 12;
            this.txtvechiparol.TextChanged += new System.EventHandler(this.txtvechiparol_TextChanged);
            this.txtvechiparol.Enter += new System.EventHandler(this.txtvechiparol_Enter);
            this.txtvechiparol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtvechiparol_KeyPress);
            this.txtvechiparol.Validating += new System.ComponentModel.CancelEventHandler(this.txtvechiparol_Validating);
            // 
            // txtconfirmparol
            // 
            this.txtconfirmparol.Enabled = false;
            this.txtconfirmparol.Location = new System.Drawing.Point(184, 90);
            this.txtconfirmparol.Name = "txtconfirmparol";
            this.txtconfirmparol.PasswordChar = '*';
            this.txtconfirmparol.Size = new System.Drawing.Size(208, 20);
            this.txtconfirmparol.TabIndex = 13;
            this.txtconfirmparol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtconfirmparol_KeyPress);
            this.txtconfirmparol.Validated += new System.EventHandler(this.txtconfirmparol_Validated);
            // 
            // txtnouparol
            // 
            this.txtnouparol.Enabled = false;
            this.txtnouparol.Location = new System.Drawing.Point(184, 136);
            this.txtnouparol.Name = "txtnouparol";
            this.txtnouparol.PasswordChar = '*';
            this.txtnouparol.Size = new System.Drawing.Size(208, 20);
            this.txtnouparol.TabIndex = 11;
            this.txtnouparol.TextChanged += new System.EventHandler(this.txtnouparol_TextChanged);
            this.txtnouparol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtnouparol_KeyPress);
            this.txtnouparol.Validated += new System.EventHandler(this.txtnouparol_Validated);
            // 
            // FChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 296);
            this.Name = "FChangePassword";
            this.BranerexIntl = 0;
            this.Text = "FChangePassword";
            this.panelAntet.ResumeLayout(false);
            this.panelAntet.PerformLayout();
            this.ResumeLayout(false);

        }
        // *****************************************************************************************
        private void btnmodific_Click(object sender, EventArgs e)
        {
            // An empty new password does nothing and leaves the form open.
            if (string.IsNullOrEmpty(txtnouparol.Text)) return;
            // Sent as "//UPASSWORD%" + Base64 text + "//"; trimming means surrounding spaces are
            // never part of the stored password.
            Intf.send_command("//UPASSWORD%" + 
                Utils.Base64(txtnouparol.Text.Trim()) + "//");
            // The trimmed value becomes the reference for later current-password checks.
            _screen.loginpass = txtnouparol.Text.Trim();
            showmsg = false;
            Close();
        }

        // *****************************************************************************************
        private void btnrenunt_Click(object sender, EventArgs e)
        {
            showmsg = false;
            Close();
        }

        // *****************************************************************************************
        private void txtvechiparol_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox rch = (TextBox)sender;
            // Validation passes when the warning is off, the box is empty, or the text equals
            // loginpass; only a non-empty passing value unlocks the other two boxes.
            if (!showmsg || string.IsNullOrEmpty(rch.Text) || rch.Text == _screen.loginpass)
            {
                if (!string.IsNullOrEmpty(rch.Text))
                {
                    txtconfirmparol.Enabled = true;
                    txtnouparol.Enabled = true;
                }
                else
                {
                    txtconfirmparol.Enabled = false;
                    txtnouparol.Enabled = false;
                }
                return;
            }

            // Setting Cancel keeps focus in the box until a correct password is typed or the
            // warning is disarmed.
            MessageBox.Show("Parola incorecta!", "Atentie");
            e.Cancel = true;
        }
        // *****************************************************************************************
        private void txtconfirmparol_Validated(object sender, EventArgs e)
        {
            // Leaving the confirm box clears the new password, so it must be retyped to match the
            // confirmation and re-enable the button.
            txtnouparol.Text = string.Empty;
            btnmodific.Enabled = false;
        }


        // *****************************************************************************************
        private void txtvechiparol_Enter(object sender, EventArgs e)
        {
            // Entering the box re-arms the warning that the buttons disarm.
            showmsg = true;
        }

        // *****************************************************************************************
        private void txtvechiparol_TextChanged(object sender, EventArgs e)
        {
            TextBox rch = (TextBox)sender;
            // Any keystroke that makes the text differ from loginpass locks the other boxes again.
            if (!showmsg || string.IsNullOrEmpty(rch.Text) || rch.Text != _screen.loginpass)
            {
                txtnouparol.Enabled = false;
                txtconfirmparol.Enabled = false;
            }
            else
            {
                // A fresh match clears both boxes so earlier entries never carry over.
                txtnouparol.Text = txtconfirmparol.Text = string.Empty;
                txtnouparol.Enabled = true;
                txtconfirmparol.Enabled = true;
            }
        }
        // *****************************************************************************************
        // *****************************************************************************************
        private void txtvechiparol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike Validating, Enter on a wrong password only warns and does not hold focus.
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                TextBox rch = (TextBox)sender;
                if (!showmsg || string.IsNullOrEmpty(rch.Text) || rch.Text != _screen.loginpass)
                {
                    MessageBox.Show("Parola incorecta!", "Atentie");
                    return;
                }
                if (!string.IsNullOrEmpty(rch.Text))
                {
                    txtnouparol.Enabled = true;
                    txtconfirmparol.Enabled = true;
                    // Simulates Tab to move on to the next box.
                    SendKeys.Send("\t");
                    return;
                }
                txtnouparol.Enabled = true;
                txtconfirmparol.Enabled = true;
            }
        }

        // *****************************************************************************************
        private void txtconfirmparol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the confirm box acts as Tab.
            if (!(e.KeyChar == Convert.ToChar(Keys.Enter)))
                return;
            SendKeys.Send("\t");
        }
        // *****************************************************************************************
        private void txtnouparol_TextChanged(object sender, EventArgs e)
        {
            TextBox rch = (TextBox)sender;
            // Comparison is on trimmed text, so "ab " matches "ab" and enables the button.
            if (string.IsNullOrEmpty(rch.Text) || rch.Text.Trim() != txtconfirmparol.Text.Trim())
            {
                btnmodific.Enabled = false;
                return;
            }
            btnmodific.Enabled = true;
        }
        // *****************************************************************************************
        // *****************************************************************************************
        private void txtnouparol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != Convert.ToChar(Keys.Enter)) return;
            TextBox rch = (TextBox)sender;
            // On a mismatch Enter disables the button and tabs away; on a match focus stays and
            // the button is enabled.
            if (string.IsNullOrEmpty(rch.Text) || rch.Text.Trim() != txtconfirmparol.Text.Trim())
            {
                btnmodific.Enabled = false;
                SendKeys.Send("\t");

                return;
            }
            btnmodific.Enabled = true;

        }
        // *****************************************************************************************
        private void txtnouparol_Validated(object sender, EventArgs e)
        {
            TextBox rch = (TextBox)sender;
            // Same rule as the text check, reapplied when focus leaves the box.
            if (string.IsNullOrEmpty(rch.Text) || rch.Text.Trim() != txtconfirmparol.Text.Trim())
            {
                btnmodific.Enabled = false;
                return;
            }
            btnmodific.Enabled = true;
        }

    }
}
