/*
 * Borderless login dialog in which the user picks one of three role names, types a password, and
 * OK looks for a t_loginuser row with that user_level and pass_word. On a match, the level is
 * stored in CDBService's static user fields and the dialog closes with DialogResult.OK. The
 * constructor chooses the branding picture or label from CStaticManager.TitleName. Pressing the
 * mouse on the background panel lets the window be dragged, because the form has no title bar. The
 * change-password button appears only when CDBService.userLevel is already set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using System.Runtime.InteropServices;


namespace CYBEMEX
{
	public class WCheckUser : WWindowBase
	{
		/// <summary>
		/// SC_MOVE plus HTCAPTION gives 0xF012, which makes WM_SYSCOMMAND start a move as if the
		/// caption were dragged.
		/// </summary>
		public const int WM_SYSCOMMAND = 0x0112;
		public const int SC_MOVE = 0xF010;
		public const int HTCAPTION = 0x0002;
		/// <summary>
		/// Releasing mouse capture first lets the system move loop started by SendMessage take over
		/// the mouse.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		[DllImport("user32.dll")]
		public static extern bool SendMessage(
			IntPtr hwnd,
			int wMsg,
			int wParam,
			int lParam
			);

		public WMain wMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPass;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbUser;
		private CustomControlLibrary.ButtonXP btnClose;
		private CustomControlLibrary.ButtonXP btnOk;
		private CustomControlLibrary.ButtonXP btnPass;
		private Label labOEMInfo;
		private PictureBox picOEMInfo;
		private Panel panel1;
		private Label labRight;
		private PictureBox pictureAL;
		private PictureBox pictureBox1;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WCheckUser()
		{
			// 该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
			// Each of three known TitleName values shows its own picture, and the first also shows
			// labRight. Any other title hides every picture and shows the title text in
			// labOEMInfo.
			if (CStaticManager.TitleName == "ixvotec")
			{
				this.picOEMInfo.Visible = true;
				this.labRight.Visible = true;
				this.labOEMInfo.Visible = false;
				this.pictureBox1.Visible = false;
				this.pictureAL.Visible = false;
			}else  if (CStaticManager.TitleName == "数字智能网络语音系统")
				   {
					 this.picOEMInfo.Visible = false;
					 this.labOEMInfo.Visible = false;
					 this.pictureBox1.Visible = true;
					this.pictureAL.Visible = false;
					this.labRight.Visible = false;
				   }
			else if (CStaticManager.TitleName == "AL2008数字程控商务语音呼叫系统")
			{
				this.picOEMInfo.Visible = false;
				this.labOEMInfo.Visible = false;
				this.pictureBox1.Visible = false;
				this.pictureAL.Visible = true;
				this.labRight.Visible = false;
			}
			else
			{
				this.pictureBox1.Visible = false;
				this.pictureAL.Visible = false;
				this.picOEMInfo.Visible = false;
				this.labRight.Visible = false;
				this.labOEMInfo.Visible = true;
				this.labOEMInfo.Text = CStaticManager.TitleName;
			} 
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WCheckUser));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbUser = new System.Windows.Forms.ComboBox();
			this.btnClose = new CustomControlLibrary.ButtonXP();
			this.btnOk = new CustomControlLibrary.ButtonXP();
			this.btnPass = new CustomControlLibrary.ButtonXP();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labRight = new System.Windows.Forms.Label();
			this.labOEMInfo = new System.Windows.Forms.Label();
			this.picOEMInfo = new System.Windows.Forms.PictureBox();
			this.pictureAL = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picOEMInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureAL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label1.Location = new System.Drawing.Point(400, 197);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 14);
			this.label1.TabIndex = 18;
			this.label1.Text = "用户";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label2.Location = new System.Drawing.Point(400, 238);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 14);
			this.label2.TabIndex = 19;
			this.label2.Text = "密码";
			// 
			// txtPass
			// 
			this.txtPass.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtPass.Location = new System.Drawing.Point(441, 231);
			this.txtPass.Name = "txtPass";
			this.txtPass.PasswordChar = '*';
			this.txtPass.Size = new System.Drawing.Size(117, 23);
			this.txtPass.TabIndex = 20;
			this.txtPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPass_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label3.Location = new System.Drawing.Point(560, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 21);
			this.label3.TabIndex = 21;
			this.label3.Text = "V1.0";
			// 
			// cmbUser
			// 
			this.cmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUser.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.cmbUser.Items.AddRange(new object[] {
															"操作员",
															"管理员",
															"维护员"});
			this.cmbUser.Location = new System.Drawing.Point(441, 193);
			this.cmbUser.Name = "cmbUser";
			this.cmbUser.Size = new System.Drawing.Size(117, 22);
			this.cmbUser.TabIndex = 22;
			this.cmbUser.SelectedIndexChanged += new System.EventHandler(this.cmbUser_SelectedIndexChanged);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnClose.Location = new System.Drawing.Point(533, 282);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(74, 28);
			this.btnClose.TabIndex = 24;
			this.btnClose.Text = "关 闭";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.Transparent;
			this.btnOk.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnOk.Location = new System.Drawing.Point(373, 282);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(74, 28);
			this.btnOk.TabIndex = 23;
			this.btnOk.Text = "确 定";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnPass
			// 
			this.btnPass.BackColor = System.Drawing.Color.Transparent;
			this.btnPass.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnPass.Location = new System.Drawing.Point(453, 282);
			this.btnPass.Name = "btnPass";
			this.btnPass.Size = new System.Drawing.Size(74, 28);
			this.btnPass.TabIndex = 25;
			this.btnPass.Text = "修改密码";
			this.btnPass.UseVisualStyleBackColor = false;
			this.btnPass.Click += new System.EventHandler(this.btnPass_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.pictureAL);
			this.panel1.Controls.Add(this.labRight);
			this.panel1.Controls.Add(this.labOEMInfo);
			this.panel1.Controls.Add(this.picOEMInfo);
			this.panel1.Controls.Add(this.btnPass);
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.cmbUser);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.txtPass);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(652, 363);
			this.panel1.TabIndex = 0;
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			// 
			// labRight
			// 
			this.labRight.AutoSize = true;
			this.labRight.BackColor = System.Drawing.Color.Transparent;
			this.labRight.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labRight.Location = new System.Drawing.Point(420, 323);
			this.labRight.Name = "labRight";
			this.labRight.Size = new System.Drawing.Size(212, 20);
			this.labRight.TabIndex = 28;
			this.labRight.Text = "版权所有: 温州迈为科技有限公司";
			this.labRight.Visible = false;
			// 
			// labOEMInfo
			// 
			this.labOEMInfo.BackColor = System.Drawing.Color.Transparent;
			this.labOEMInfo.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labOEMInfo.ForeColor = System.Drawing.Color.White;
			this.labOEMInfo.Location = new System.Drawing.Point(3, 23);
			this.labOEMInfo.Name = "labOEMInfo";
			this.labOEMInfo.Size = new System.Drawing.Size(376, 42);
			this.labOEMInfo.TabIndex = 27;
			this.labOEMInfo.Text = "OEMInfo";
			this.labOEMInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// picOEMInfo
			// 
			this.picOEMInfo.BackColor = System.Drawing.Color.Transparent;
			this.picOEMInfo.Image = ((System.Drawing.Image)(resources.GetObject("picOEMInfo.Image")));
			this.picOEMInfo.InitialImage = null;
			this.picOEMInfo.Location = new System.Drawing.Point(6, 8);
			this.picOEMInfo.Name = "picOEMInfo";
			this.picOEMInfo.Size = new System.Drawing.Size(373, 59);
			this.picOEMInfo.TabIndex = 26;
			this.picOEMInfo.TabStop = false;
			// 
			// pictureAL
			// 
			this.pictureAL.BackColor = System.Drawing.Color.Transparent;
			this.pictureAL.Image = ((System.Drawing.Image)(resources.GetObject("pictureAL.Image")));
			this.pictureAL.Location = new System.Drawing.Point(10, 12);
			this.pictureAL.Name = "pictureAL";
			this.pictureAL.Size = new System.Drawing.Size(226, 50);
			this.pictureAL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureAL.TabIndex = 76;
			this.pictureAL.TabStop = false;
			this.pictureAL.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(10, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(226, 50);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 77;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// WCheckUser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(652, 363);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "WCheckUser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "欢迎使用 计费系统 请先登录";
			this.Load += new System.EventHandler(this.WCheckUser_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picOEMInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureAL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The lookup matches the combo text against user_level, so the role name serves as the
		/// login name; quotes are doubled in both values. A wrong password shows a validation error
		/// and leaves the dialog open, and any exception is shown in a message box.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string strSQL;
			string userName = this.cmbUser.Text;
			
			string pass = txtPass.Text ;
			if(pass == null)pass = "";

			try
			{
				OleDbDataReader oReader; 
				
					// 按登录员查找
					strSQL = "Select user_level From t_loginuser Where user_level = '"+
						userName.Replace("'","''")+"' and pass_word = '"+pass.Replace("'","''")+"'";
					oReader = CDBService.ExecuteReader(strSQL);
					if(oReader.Read())
					{
						// All three fields receive the same level string read from column 0; the
						// typed password is kept in userpass.
						CDBService.userId = oReader.GetString(0);
						CDBService.userName = oReader.GetString(0);
						CDBService.userLevel = oReader.GetString(0);
						CDBService.userpass = pass ;
						oReader.Close();
						// Setting DialogResult before Close is what the caller of ShowDialog
						// receives.
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
					else
					{
						oReader.Close();
						CErrorService.ProcessValidationError("密码输入不正确");
						return ;
					}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
				return ;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// An empty userLevel selects the third role and hides change-password; otherwise the
		/// current level is preselected. Any exception here is swallowed, so the form keeps its
		/// designer defaults.
		/// </summary>
		private void WCheckUser_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(CDBService.userLevel == "")
				{
					cmbUser.SelectedIndex = 2;
					btnPass.Visible = false;
				}
				else
				{
					cmbUser.Text = CDBService.userLevel;
					btnPass.Visible = true;
				}
			}
			catch
			{}
		}

		private void btnPass_Click(object sender, System.EventArgs e)
		{
			// Repeats the Load rule, so the password form never opens when no level is set.
			if(CDBService.userLevel == "")return;
			WPass wpass = new WPass();
			wpass.ShowDialog(this);
		}

		private void txtPass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the password box acts like the OK button.
			if(e.KeyCode == Keys.Return)
				btnOk_Click(this,	new EventArgs());
		}

		private void cmbUser_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// After a role is chosen, focus moves straight to the password.
			txtPass.Focus();
		}

		private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ReleaseCapture();
			SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE+HTCAPTION, 0);
		}

	}
}
