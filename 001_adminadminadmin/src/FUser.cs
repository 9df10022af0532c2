/*
 * Dialog for a new user. A local helper stacks seven labelled text boxes, followed by an Active
 * check box and the buttons. OK requires code, name and password, fills a new User row kept in
 * admin.rowUser, and hands it to admin.branerexAdminInsert with gridUsers' server table name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriteVik;

namespace dorledex
{
    public class FUser : Base
    {
        Admin admin;
        TextBox txtUsrcode, txtUname, txtLname, txtFname, txtDescr, txtPass, txtCnp;
        CheckBox chkActive;
        Button btnOk, btnCancel;

        public FUser(Admin _admin)
        {
            admin = _admin;
            InitializeComponent();
        }

        /// <summary>
        /// The field helper moves top down 28 pixels per box. From 12, seven fields leave top at
        /// 208: the check box sits at 208, the buttons at 240, and the height becomes 208 + 74 =
        /// 282.
        /// </summary>
        private void InitializeComponent()
        {
            int top = 12;
            Func<string, TextBox> field = text =>
            {
                panelAntet.Controls.Add(new Label { Text = text, Location = new Point(12, top + 3), Size = new Size(110, 20), ForeColor = Color.White });
                TextBox box = new TextBox { Location = new Point(130, top), Size = new Size(210, 20) };
                panelAntet.Controls.Add(box);
                top += 28;
                return box;
            };
            txtUsrcode = field("Code");
            txtUname = field("User");
            txtLname = field("Last name");
            txtFname = field("First name");
            txtDescr = field("Description");
            txtPass = field("Password");
            txtPass.PasswordChar = '*';
            txtCnp = field("CNP");
            chkActive = new CheckBox { Text = "Active", Checked = true, Location = new Point(130, top), Size = new Size(210, 20), ForeColor = Color.White };
            btnOk = new Button { Text = "OK", Location = new Point(130, top + 32), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnCancel = new Button { Text = "Cancel", Location = new Point(240, top + 32), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            panelAntet.Controls.AddRange(new Control[] { chkActive, btnOk, btnCancel });
            panelAntet.Size = new Size(356, top + 74);
            ClientSize = new Size(356, top + 74);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FUser";
            Text = "User";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only code, user name and password are required; the other fields may stay empty.
            if (txtUsrcode.Text.Trim() == string.Empty || txtUname.Text.Trim() == string.Empty || txtPass.Text.Trim() == string.Empty)
            {
                MessageBox.Show(GetIntl(ConstantsBase.You_have_blank_fields_user_rights), GetIntl(ConstantsBase.Attention_));
                return;
            }

            admin.rowUser = admin.users.NewUserRow();
            admin.rowUser["usrcode"] = txtUsrcode.Text.Trim();
            admin.rowUser["uname"] = txtUname.Text.Trim();
            admin.rowUser["u_lname"] = txtLname.Text.Trim();
            admin.rowUser["u_fname"] = txtFname.Text.Trim();
            admin.rowUser["descr_"] = txtDescr.Text.Trim();
            admin.rowUser["psgpass"] = txtPass.Text.Trim();
            admin.rowUser["u_cnp"] = txtCnp.Text.Trim();
            // check_ and rh_ get fixed values here instead of coming from the form.
            admin.rowUser["check_"] = " ";
            // The check box maps to the int column: checked gives 1, unchecked gives 0.
            admin.rowUser["active_usr"] = chkActive.Checked ? 1 : 0;
            admin.rowUser["rh_"] = "AAW";
            admin.branerexAdminInsert(admin.rowUser, admin.gridUsers.BranerexServerTableName, false);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
