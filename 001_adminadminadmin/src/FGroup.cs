/*
 * Dialog for a new group. It takes a code and a name, both required and trimmed, writes them into
 * a new Group row kept in admin.rowGroup, and passes the row to admin.branerexAdminInsert with
 * gridGroups' server table name before closing with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriteVik;

namespace dorledex
{
    public class FGroup : Base
    {
        Admin admin;
        TextBox txtGroupId, txtGroupName;
        Button btnOk, btnCancel;

        public FGroup(Admin _admin)
        {
            admin = _admin;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtGroupId = new TextBox { Location = new Point(130, 12), Size = new Size(210, 20) };
            txtGroupName = new TextBox { Location = new Point(130, 40), Size = new Size(210, 20) };
            btnOk = new Button { Text = "OK", Location = new Point(130, 72), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnCancel = new Button { Text = "Cancel", Location = new Point(240, 72), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            panelAntet.Controls.AddRange(new Control[] {
                new Label { Text = "Code", Location = new Point(12, 15), Size = new Size(110, 20), ForeColor = Color.White },
                new Label { Text = "Group", Location = new Point(12, 43), Size = new Size(110, 20), ForeColor = Color.White },
                txtGroupId, txtGroupName, btnOk, btnCancel });
            panelAntet.Size = new Size(356, 114);
            ClientSize = new Size(356, 114);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FGroup";
            Text = "Group";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A field of only spaces counts as blank, so "  " is refused like "".
            if (txtGroupId.Text.Trim() == string.Empty || txtGroupName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(GetIntl(ConstantsBase.You_have_blank_fields_group_rights), GetIntl(ConstantsBase.Attention_));
                return;
            }

            admin.rowGroup = admin.groups.NewGroupRow();
            // Trimmed text is stored, so " G1 " is saved as "G1".
            admin.rowGroup["group_id"] = txtGroupId.Text.Trim();
            admin.rowGroup["group_name"] = txtGroupName.Text.Trim();
            admin.branerexAdminInsert(admin.rowGroup, admin.gridGroups.BranerexServerTableName, false);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
