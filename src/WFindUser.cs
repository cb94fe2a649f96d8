using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYBEMEX
{
	/// <summary>
	/// 按用户名或电话号码查找用户
	/// </summary>
	public class WFindUser : WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radUser;
		private System.Windows.Forms.RadioButton radTel;
		private System.Windows.Forms.TextBox txtFindName;
		private CustomControlLibrary.ButtonXP btnCancel;
		private CustomControlLibrary.ButtonXP btnOk;

		/// <summary>
		/// 输入的用户名或号码；isUser 为 true 时按用户名(user_name)查找，否则按号码(tel1)查找。
		/// </summary>
		public string findName = "";
		public bool isUser = true;

		public WFindUser()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtFindName = new System.Windows.Forms.TextBox();
			this.radTel = new System.Windows.Forms.RadioButton();
			this.radUser = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new CustomControlLibrary.ButtonXP();
			this.btnOk = new CustomControlLibrary.ButtonXP();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtFindName);
			this.panel1.Controls.Add(this.radTel);
			this.panel1.Controls.Add(this.radUser);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(272, 127);
			this.panel1.TabIndex = 0;
			// 
			// txtFindName
			// 
			this.txtFindName.Location = new System.Drawing.Point(40, 46);
			this.txtFindName.Name = "txtFindName";
			this.txtFindName.Size = new System.Drawing.Size(192, 21);
			this.txtFindName.TabIndex = 0;
			// 
			// radTel
			// 
			this.radTel.Location = new System.Drawing.Point(136, 14);
			this.radTel.Name = "radTel";
			this.radTel.Size = new System.Drawing.Size(96, 24);
			this.radTel.TabIndex = 2;
			this.radTel.Text = "电话号码";
			// 
			// radUser
			// 
			this.radUser.Checked = true;
			this.radUser.Location = new System.Drawing.Point(40, 14);
			this.radUser.Name = "radUser";
			this.radUser.Size = new System.Drawing.Size(88, 24);
			this.radUser.TabIndex = 1;
			this.radUser.TabStop = true;
			this.radUser.Text = "用户名";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 79);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(272, 48);
			this.panel2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(147, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(51, 13);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// WFindUser
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 127);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WFindUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "查找用户";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			findName = txtFindName.Text.Trim();
			isUser = radUser.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
