/*
 * Dialog that adds one user, chosen from a copy of admin.users, to admin.currentGroup. OK checks
 * the choice and the group, fills a psgucon row kept in admin.rowPsgucon, hands it to
 * admin.branerexAdminInsert with gridgroupusers' server table name and closes with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriteVik;

namespace dorledex
{
    public class AddGroupUsers : Base
    {
        Admin admin;
        ComboBox cbUsers;
        Button btnOk, btnCancel;

        public AddGroupUsers(Admin _admin)
        {
            admin = _admin;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            cbUsers = new ComboBox { Location = new Point(130, 40), Size = new Size(210, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbUsers.DisplayMember = "uname";
            cbUsers.ValueMember = "usrcode";
            cbUsers.DataSource = admin.users.Copy();
            btnOk = new Button { Text = "OK", Location = new Point(130, 72), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnCancel = new Button { Text = "Cancel", Location = new Point(240, 72), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            panelAntet.Controls.AddRange(new Control[] {
                new Label { Text = "Group", Location = new Point(12, 15), Size = new Size(110, 20), ForeColor = Color.White },
                new Label { Text = admin.currentGroup, Location = new Point(130, 15), Size = new Size(210, 20), ForeColor = Color.White },
                new Label { Text = "User", Location = new Point(12, 43), Size = new Size(110, 20), ForeColor = Color.White },
                cbUsers, btnOk, btnCancel });
            panelAntet.Size = new Size(356, 114);
            ClientSize = new Size(356, 114);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddGroupUsers";
            Text = "Group users";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A group code of only spaces is refused as well as no selected user.
            if (cbUsers.SelectedValue == null || admin.currentGroup.Trim() == string.Empty)
            {
                MessageBox.Show(GetIntl(ConstantsBase.You_have_blank_fields_group_rights), GetIntl(ConstantsBase.Attention_));
                return;
            }

            admin.rowPsgucon = admin.psgucon.NewpsguconRow();
            admin.rowPsgucon["recid"] = admin.BranerexGuid;
            admin.rowPsgucon["usrcode"] = cbUsers.SelectedValue;
            admin.rowPsgucon["group_id"] = admin.currentGroup;
            admin.rowPsgucon["check_"] = "1";
            // The chosen user's display name goes into the row next to its usrcode.
            admin.rowPsgucon["uname"] = cbUsers.Text;
            admin.branerexAdminInsert(admin.rowPsgucon, admin.gridgroupusers.BranerexServerTableName, false);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
