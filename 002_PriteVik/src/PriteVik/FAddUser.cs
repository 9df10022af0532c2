/*
 * Small form that lets the user pick one user from a server list and hands the choice to a parent
 * form as a new row. The constructor stores the parent, interface, row, document id and target
 * table name. BranerexStart then requests "vuser_select" through GetTables. BranerexData binds the
 * result to the combo, showing "nume" and keeping "idusr" as the value. Clicking Adauga fills the
 * stored row, passes it to the parent's branerexInsert for the stored table, and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PriteVik.Controls;

namespace PriteVik
{
	public class FAddUser:Base
	{
		#region "Declaratii variabile"
		Base parinte = null;
		DataTable dttemp = null;
		public string documentid = string.Empty;
		string table_name;
		private System.ComponentModel.IContainer components = null;
		private branerexLabel labelUser;
		private System.Windows.Forms.Button btnInchide;
		private System.Windows.Forms.Button btnAdauga;
		private System.Windows.Forms.ComboBox comboUserName;
		#endregion
		public FAddUser(Base _parinte, Intf _intf, DataRow _newRow, string _documentid, string _tableName)
		{
			InitializeComponent();
			parinte = _parinte;
			this.Intf = _intf;
			newRow = _newRow;
			documentid = _documentid;
			table_name = _tableName;
			this.Visible = false;
		}
		#region "BRANEREX-Interface"
		/// <summary>
		/// Static, so constructing another FAddUser replaces the row that every open instance
		/// writes into.
		/// </summary>
		public static DataRow newRow = null;
		public override void BranerexStart()
		{
			base.BranerexStart();
			
			AddTable("vuser_select");
			GetTables(this, false);
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		public override void BranerexData(DataTable dt)
		{
			base.BranerexData(dt);
			switch (alias_name.ToUpper())
			{
				case "VUSER_SELECT":
					// The combo is bound to the table held in Intf.BranerexTableServer rather than
					// to the dt argument.
					dttemp = this.Intf.BranerexTableServer;
					comboUserName.DataSource = dttemp;
					comboUserName.DisplayMember = "nume";
					comboUserName.ValueMember = "idusr";
					break;
			}
		}
		#endregion
		#region "functii butoane"
		void cmdAdaugaCorespondent(object sender, EventArgs e)
		{
			// Nothing is inserted and the form stays open while no user is selected, for example
			// before the data arrives or when the list is empty.
			if (comboUserName.SelectedValue == null)
				return;
			// recno gets BranerexGuid in lower case. Both comboUserName.SelectedValue and its Text
			// are stored, so the row keeps the id and the displayed name.
			newRow["recno"] = BranerexGuid.ToLower();
			newRow["idusr"] = comboUserName.SelectedValue.ToString();
			newRow["utilizator"] = comboUserName.Text;
			newRow["documentid"] = documentid;
			parinte.branerexInsert(newRow, table_name, false);
			this.Close();
		}
		void cmdInchide(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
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
			this.labelUser = new branerexLabel();
			this.btnInchide = new System.Windows.Forms.Button();
			this.btnAdauga = new System.Windows.Forms.Button();
			this.comboUserName = new System.Windows.Forms.ComboBox();
			this.panelAntet.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelAntet
			// 
			this.panelAntet.Controls.Add(this.labelUser);
			this.panelAntet.Controls.Add(this.btnInchide);
			this.panelAntet.Controls.Add(this.btnAdauga);
			this.panelAntet.Controls.Add(this.comboUserName);
			this.panelAntet.Size = new System.Drawing.Size(384, 90);
			// 
			// labelUser
			// 
			this.labelUser.BranerexIntl = 0;
			this.labelUser.Location = new System.Drawing.Point(12, 15);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(60, 13);
			this.labelUser.TabIndex = 0;
			this.labelUser.Text = "Utilizator";
			// 
			// btnInchide
			// 
			this.btnInchide.Location = new System.Drawing.Point(297, 50);
			this.btnInchide.Name = "btnInchide";
			this.btnInchide.Size = new System.Drawing.Size(75, 23);
			this.btnInchide.TabIndex = 3;
			this.btnInchide.Text = "Inchide";
			this.btnInchide.UseVisualStyleBackColor = true;
			this.btnInchide.Click += new System.EventHandler(this.cmdInchide);
			// 
			// btnAdauga
			// 
			this.btnAdauga.Location = new System.Drawing.Point(216, 50);
			this.btnAdauga.Name = "btnAdauga";
			this.btnAdauga.Size = new System.Drawing.Size(75, 23);
			this.btnAdauga.TabIndex = 2;
			this.btnAdauga.Text = "Adauga";
			this.btnAdauga.UseVisualStyleBackColor = true;
			this.btnAdauga.Click += new System.EventHandler(this.cmdAdaugaCorespondent);
			// 
			// comboUserName
			// 
			this.comboUserName.FormattingEnabled = true;
			this.comboUserName.Location = new System.Drawing.Point(80, 12);
			this.comboUserName.Name = "comboUserName";
			this.comboUserName.Size = new System.Drawing.Size(292, 21);
			this.comboUserName.TabIndex = 1;
			// 
			// FAddUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 90);
			this.BranerexIntl = 0;
			this.Name = "FAddUser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FAddUser";
			this.panelAntet.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
