/*
 * Dialog for a department name. A non-null deptName set before showing switches it to edit mode,
 * and after OK deptName holds the trimmed input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYBEMEX
{
	/// <summary>
	/// 添加或修改部门名称
	/// </summary>
	public class WAddDept : WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDeptName;
		private CustomControlLibrary.ButtonXP btnCancel;
		private CustomControlLibrary.ButtonXP btnOk;

		/// <summary>
		/// 修改时由调用者预先设置；确定后为输入的部门名称。
		/// </summary>
		public string deptName;

		public WAddDept()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtDeptName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new CustomControlLibrary.ButtonXP();
			this.btnOk = new CustomControlLibrary.ButtonXP();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtDeptName);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(272, 111);
			this.panel1.TabIndex = 0;
			// 
			// txtDeptName
			// 
			this.txtDeptName.Location = new System.Drawing.Point(88, 16);
			this.txtDeptName.MaxLength = 50;
			this.txtDeptName.Name = "txtDeptName";
			this.txtDeptName.Size = new System.Drawing.Size(160, 21);
			this.txtDeptName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "部门名称:";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 63);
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
			// WAddDept
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 111);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WAddDept";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "添加部门";
			this.Load += new System.EventHandler(this.WAddDept_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void WAddDept_Load(object sender, System.EventArgs e)
		{
			// This runs on Load, so deptName must be assigned before the dialog is shown. If it is
			// null, the form keeps the "添加部门" title.
			if(deptName != null)
			{
				this.Text = "修改部门";
				txtDeptName.Text = deptName;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if(txtDeptName.Text.Trim() == "")
			{
				MessageBox.Show("请输入部门名称!");
				return;
			}
			deptName = txtDeptName.Text.Trim();
			this.DialogResult = DialogResult.OK;
		}
	}
}
