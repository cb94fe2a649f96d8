using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CYBEMEX
{
	/// <summary>
	/// 选择用户：确定后 txtQuery.Tag 为所选 user_id 以 '|' 连接(未选为全部用户 "")，txtQuery.Text 为其用户名
	/// </summary>
	public class WSelectUser : WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListView listView;
		private CustomControlLibrary.ButtonXP btnCancel;
		private CustomControlLibrary.ButtonXP btnOk;

		public System.Windows.Forms.TextBox txtQuery;

		public WSelectUser()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.listView = new System.Windows.Forms.ListView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new CustomControlLibrary.ButtonXP();
			this.btnOk = new CustomControlLibrary.ButtonXP();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.listView);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 320);
			this.panel1.TabIndex = 0;
			// 
			// listView
			// 
			this.listView.BackColor = System.Drawing.Color.White;
			this.listView.CheckBoxes = true;
			this.listView.LabelWrap = false;
			this.listView.Location = new System.Drawing.Point(8, 8);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(464, 256);
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.List;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 272);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(480, 48);
			this.panel2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(275, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(131, 13);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// WSelectUser
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WSelectUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择用户(不选为全部用户)";
			this.Load += new System.EventHandler(this.WSelectUser_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void WSelectUser_Load(object sender, System.EventArgs e)
		{
			string sql = "select user_id, user_name from t_user order by user_name";
			DataTable dtUser = new DataTable();
			if (CDBService.UseDBType == "access")
				new OleDbDataAdapter(sql, CDBService.oleDbConnectionPara).Fill(dtUser);
			else
				new SqlDataAdapter(sql, CDBService.connectString).Fill(dtUser);
			foreach (DataRow dr in dtUser.Rows)
				listView.Items.Add(dr["user_name"].ToString()).Tag = dr["user_id"];
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			List<string> ids = new List<string>(), names = new List<string>();
			foreach (ListViewItem lvi in listView.CheckedItems)
			{
				ids.Add(lvi.Tag.ToString());
				names.Add(lvi.Text);
			}
			txtQuery.Tag = string.Join("|", ids.ToArray());
			txtQuery.Text = string.Join(",", names.ToArray());
			this.DialogResult = DialogResult.OK;
		}
	}
}
