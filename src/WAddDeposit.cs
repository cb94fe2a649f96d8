/*
 * Modal dialog that asks for a deposit amount and whether it adds to or replaces the balance. The
 * caller reads addAmount and isAddPay after an OK result. Init puts fields and controls back to
 * their starting state so one instance can be reused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYBEMEX
{
	/// <summary>
	/// 缴纳押金：输入金额，选择累加充值或清零充值
	/// </summary>
	public class WAddDeposit : WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.RadioButton radAddPay;
		private System.Windows.Forms.RadioButton radNewPay;
		private CustomControlLibrary.ButtonXP btnCancel;
		private CustomControlLibrary.ButtonXP btnOk;

		/// <summary>
		/// 缴纳金额；isAddPay 为 true 时累加到原余额，否则替换原余额。
		/// </summary>
		public decimal addAmount = 0;
		public bool isAddPay = true;

		public WAddDeposit()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.radNewPay = new System.Windows.Forms.RadioButton();
			this.radAddPay = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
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
			this.panel1.Controls.Add(this.radNewPay);
			this.panel1.Controls.Add(this.radAddPay);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txtAmount);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(312, 135);
			this.panel1.TabIndex = 0;
			// 
			// radNewPay
			// 
			this.radNewPay.Location = new System.Drawing.Point(168, 52);
			this.radNewPay.Name = "radNewPay";
			this.radNewPay.Size = new System.Drawing.Size(96, 24);
			this.radNewPay.TabIndex = 2;
			this.radNewPay.Text = "清零充值";
			// 
			// radAddPay
			// 
			this.radAddPay.Checked = true;
			this.radAddPay.Location = new System.Drawing.Point(72, 52);
			this.radAddPay.Name = "radAddPay";
			this.radAddPay.Size = new System.Drawing.Size(96, 24);
			this.radAddPay.TabIndex = 1;
			this.radAddPay.TabStop = true;
			this.radAddPay.Text = "累加充值";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(232, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "元";
			// 
			// txtAmount
			// 
			this.txtAmount.Location = new System.Drawing.Point(72, 16);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(152, 21);
			this.txtAmount.TabIndex = 0;
			this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "缴纳金额";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 87);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(312, 48);
			this.panel2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(171, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(67, 13);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// WAddDeposit
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 135);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WAddDeposit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "缴纳押金";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 恢复初始值；标题由调用者在此之后设置。
		/// </summary>
		public void Init()
		{
			addAmount = 0;
			isAddPay = true;
			txtAmount.Text = "";
			radAddPay.Checked = true;
			this.Text = "缴纳押金";
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Empty or non-numeric text throws, so the dialog stays open and addAmount keeps
				// its previous value.
				addAmount = Decimal.Parse(txtAmount.Text.Trim());
			}
			catch
			{
				MessageBox.Show("请输入正确的金额!");
				return;
			}
			isAddPay = radAddPay.Checked;
			// btnOk has no DialogResult of its own, so the dialog closes only from here, after the
			// amount has parsed.
			this.DialogResult = DialogResult.OK;
		}
	}
}
