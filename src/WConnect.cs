/*
 * Dialog for SQL Server connection settings, prefilled from the static values CDBService holds. On
 * OK it writes the four entries under HKLM\SOFTWARE\MWJF and then calls
 * CDBService.GetConnectString. The OK button's DialogResult closes the dialog after the handler
 * returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CYBEMEX
{
	/// <summary>
	/// SQL Server 连接设置
	/// </summary>
	public class WConnect : WWindowBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.TextBox txtDB;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPass;
		private CustomControlLibrary.ButtonXP btnOk;
		private CustomControlLibrary.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public WConnect()
		{
			InitializeComponent();
			txtServer.Text = CDBService.server;
			txtDB.Text = CDBService.db;
			txtUser.Text = CDBService.user;
			txtPass.Text = CDBService.pass;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.txtDB = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.btnOk = new CustomControlLibrary.ButtonXP();
			this.btnCancel = new CustomControlLibrary.ButtonXP();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "服务器:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "数据库:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 17);
			this.label3.TabIndex = 4;
			this.label3.Text = "用户名:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 109);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 17);
			this.label4.TabIndex = 6;
			this.label4.Text = "密码:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(96, 16);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(150, 21);
			this.txtServer.TabIndex = 1;
			// 
			// txtDB
			// 
			this.txtDB.Location = new System.Drawing.Point(96, 46);
			this.txtDB.Name = "txtDB";
			this.txtDB.Size = new System.Drawing.Size(150, 21);
			this.txtDB.TabIndex = 3;
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(96, 76);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(150, 21);
			this.txtUser.TabIndex = 5;
			// 
			// txtPass
			// 
			this.txtPass.Location = new System.Drawing.Point(96, 106);
			this.txtPass.Name = "txtPass";
			this.txtPass.PasswordChar = '*';
			this.txtPass.Size = new System.Drawing.Size(150, 21);
			this.txtPass.TabIndex = 7;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(56, 144);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 8;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(152, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消";
			// 
			// WConnect
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 184);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtPass);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.txtDB);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WConnect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "连接SQL Server数据库";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// CreateSubKey opens the key if it already exists and creates it otherwise. Writing
			// under LocalMachine needs write access to that hive.
			RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\MWJF");
			key.SetValue("Server", txtServer.Text);
			key.SetValue("DataBase", txtDB.Text);
			key.SetValue("User", txtUser.Text);
			key.SetValue("Pass", txtPass.Text);
			// Flush commits the four values to the registry before CDBService.GetConnectString
			// runs.
			key.Flush();
			CDBService.GetConnectString();
		}
	}
}
