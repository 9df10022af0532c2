/*
 * Dialog that links one document to the user or group selected in admin. Code picks currentUser or
 * currentGroup by admin.userORgroup, and the combo lists a copy of admin.psgdoc. OK checks both
 * values, fills a new psgudoc row in admin.rowPsgudoc and passes it to admin.branerexAdminInsert
 * with griduserdocs' server table name, then closes with DialogResult.OK. Cancel closes without
 * setting it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriteVik;

namespace dorledex
{
    public class AddDoc : Base
    {
        Admin admin;
        ComboBox cbDocs;
        Button btnOk, btnCancel;

        public AddDoc(Admin _admin)
        {
            admin = _admin;
            InitializeComponent();
        }

        /// <summary>
        /// Any userORgroup other than Users, such as Groups, selects the group code.
        /// </summary>
        private string Code
        {
            get { return admin.userORgroup == UserORGroup.Users ? admin.currentUser : admin.currentGroup; }
        }

        /// <summary>
        /// The combo binds to a Copy() of psgdoc, so choosing a document in this dialog never
        /// touches admin.psgdoc's own rows.
        /// </summary>
        private void InitializeComponent()
        {
            bool users = admin.userORgroup == UserORGroup.Users;
            cbDocs = new ComboBox { Location = new Point(130, 40), Size = new Size(210, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            cbDocs.DisplayMember = "doc_name";
            cbDocs.ValueMember = "doc_code";
            cbDocs.DataSource = admin.psgdoc.Copy();
            btnOk = new Button { Text = "OK", Location = new Point(130, 72), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnCancel = new Button { Text = "Cancel", Location = new Point(240, 72), Size = new Size(100, 28), BackColor = SystemColors.Control };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            panelAntet.Controls.AddRange(new Control[] {
                new Label { Text = users ? "User" : "Group", Location = new Point(12, 15), Size = new Size(110, 20), ForeColor = Color.White },
                new Label { Text = Code, Location = new Point(130, 15), Size = new Size(210, 20), ForeColor = Color.White },
                new Label { Text = "Document", Location = new Point(12, 43), Size = new Size(110, 20), ForeColor = Color.White },
                cbDocs, btnOk, btnCancel });
            panelAntet.Size = new Size(356, 114);
            ClientSize = new Size(356, 114);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddDoc";
            Text = users ? "User documents" : "Group documents";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty document list leaves SelectedValue null, and a code of only spaces counts
            // as blank.
            if (cbDocs.SelectedValue == null || Code.Trim() == string.Empty)
            {
                MessageBox.Show(GetIntl(admin.userORgroup == UserORGroup.Users ? ConstantsBase.You_have_blank_fields_user_rights : ConstantsBase.You_have_blank_fields_group_rights), GetIntl(ConstantsBase.Attention_));
                return;
            }

            admin.rowPsgudoc = admin.psgudoc.NewpsgudocRow();
            admin.rowPsgudoc["recid"] = admin.BranerexGuid;
            admin.rowPsgudoc["usrcode"] = Code;
            admin.rowPsgudoc["doc_code"] = cbDocs.SelectedValue;
            admin.rowPsgudoc["rh_"] = "1";
            // The row carries the shown document name as well as its code.
            admin.rowPsgudoc["doc_name"] = cbDocs.Text;
            admin.branerexAdminInsert(admin.rowPsgudoc, admin.griduserdocs.BranerexServerTableName, false);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
