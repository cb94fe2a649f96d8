/*
 * Copies the database file named by CDBService.paraFile into a chosen folder as jfbak.mdb, and
 * copies such a file back over it. Two read-only text boxes hold the chosen folders, and each ends
 * in a backslash when set. The backup and restore buttons reject blank text before calling
 * BackupData or RestoreData. A restore releases the database and the UDP link around the copy,
 * then reopens, restarts and records itself in t_userlog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using CYBEMEX.UDP;

namespace CYBEMEX
{
	/// <summary>
	/// 数据备份与恢复窗体。
	/// </summary>
	public class WBackup : WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private CustomControlLibrary.ButtonXP btnClost;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtBackFileName;
		private CustomControlLibrary.ButtonXP btnSelectBack;
		private CustomControlLibrary.ButtonXP buttonXP1;
		private CustomControlLibrary.ButtonXP btnBackup;
		private CustomControlLibrary.ButtonXP btnRestore;
		private System.Windows.Forms.TextBox txtRestoreFileName;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public enum RestoreType
		{
			All =0,
			Para ,
			Data
		}

		/// <summary>
		/// Set to true by the constructor; nothing in this class sets it back.
		/// </summary>
		public static bool isExist = false;
		/// <summary>
		/// This and cFrameManager must be assigned before RestoreData runs, because it calls both
		/// directly.
		/// </summary>
		public CYBEMEX.UDP.CUdp cUdp;
		public CYBEMEX.UDP.CFrameManager cFrameManager;

		public WBackup()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			isExist = true;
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClost = new CustomControlLibrary.ButtonXP();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnRestore = new CustomControlLibrary.ButtonXP();
			this.txtRestoreFileName = new System.Windows.Forms.TextBox();
			this.buttonXP1 = new CustomControlLibrary.ButtonXP();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnBackup = new CustomControlLibrary.ButtonXP();
			this.txtBackFileName = new System.Windows.Forms.TextBox();
			this.btnSelectBack = new CustomControlLibrary.ButtonXP();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClost);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 256);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(530, 40);
			this.panel1.TabIndex = 0;
			// 
			// btnClost
			// 
			this.btnClost.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClost.Location = new System.Drawing.Point(228, 8);
			this.btnClost.Name = "btnClost";
			this.btnClost.Size = new System.Drawing.Size(75, 23);
			this.btnClost.TabIndex = 3;
			this.btnClost.Text = "关 闭";
			this.btnClost.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(530, 256);
			this.panel2.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnRestore);
			this.groupBox2.Controls.Add(this.txtRestoreFileName);
			this.groupBox2.Controls.Add(this.buttonXP1);
			this.groupBox2.ForeColor = System.Drawing.Color.Red;
			this.groupBox2.Location = new System.Drawing.Point(8, 136);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(519, 104);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "数据恢复（恢复操作可能会造成 从备份日至今天之间的话单丢失！）";
			// 
			// btnRestore
			// 
			this.btnRestore.Location = new System.Drawing.Point(222, 75);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(75, 23);
			this.btnRestore.TabIndex = 13;
			this.btnRestore.Text = "恢 复";
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// txtRestoreFileName
			// 
			this.txtRestoreFileName.Location = new System.Drawing.Point(6, 49);
			this.txtRestoreFileName.Name = "txtRestoreFileName";
			this.txtRestoreFileName.ReadOnly = true;
			this.txtRestoreFileName.Size = new System.Drawing.Size(504, 21);
			this.txtRestoreFileName.TabIndex = 10;
			this.txtRestoreFileName.Text = "";
			// 
			// buttonXP1
			// 
			this.buttonXP1.Location = new System.Drawing.Point(6, 20);
			this.buttonXP1.Name = "buttonXP1";
			this.buttonXP1.Size = new System.Drawing.Size(136, 23);
			this.buttonXP1.TabIndex = 11;
			this.buttonXP1.Text = "选择恢复文件所在路径";
			this.buttonXP1.Click += new System.EventHandler(this.btnSelectRestore_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnBackup);
			this.groupBox1.Controls.Add(this.txtBackFileName);
			this.groupBox1.Controls.Add(this.btnSelectBack);
			this.groupBox1.ForeColor = System.Drawing.Color.Blue;
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(519, 104);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "数据备份";
			// 
			// btnBackup
			// 
			this.btnBackup.Location = new System.Drawing.Point(222, 73);
			this.btnBackup.Name = "btnBackup";
			this.btnBackup.Size = new System.Drawing.Size(75, 23);
			this.btnBackup.TabIndex = 8;
			this.btnBackup.Text = "备 份";
			this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
			// 
			// txtBackFileName
			// 
			this.txtBackFileName.Location = new System.Drawing.Point(6, 45);
			this.txtBackFileName.Name = "txtBackFileName";
			this.txtBackFileName.ReadOnly = true;
			this.txtBackFileName.Size = new System.Drawing.Size(504, 21);
			this.txtBackFileName.TabIndex = 5;
			this.txtBackFileName.Text = "";
			// 
			// btnSelectBack
			// 
			this.btnSelectBack.Location = new System.Drawing.Point(6, 20);
			this.btnSelectBack.Name = "btnSelectBack";
			this.btnSelectBack.Size = new System.Drawing.Size(136, 23);
			this.btnSelectBack.TabIndex = 6;
			this.btnSelectBack.Text = "选择备份文件保存路径";
			this.btnSelectBack.Click += new System.EventHandler(this.btnSelectBack_Click);
			// 
			// WBackup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnClost;
			this.ClientSize = new System.Drawing.Size(530, 296);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WBackup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.WBackup_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnSelectRestore_Click(object sender, System.EventArgs e)
		{	
			FolderBrowserDialog filedlg = new FolderBrowserDialog();
			filedlg.RootFolder = Environment.SpecialFolder.MyComputer;
			filedlg.ShowNewFolderButton = true;
			filedlg.SelectedPath = Application.StartupPath; 
			if(filedlg.ShowDialog(this) == DialogResult.OK)
			{
				string folder = filedlg.SelectedPath;
				// Only a folder holding jfbak.mdb is kept, stored with a trailing backslash so
				// RestoreData can append the file name.
				if(System.IO.File.Exists(folder + "\\jfbak.mdb"))
				{
					this.txtRestoreFileName.Text = folder+ "\\";
				}
				else
				{
					CErrorService.ProcessValidationError("此路径不包含备份文件！");
					this.txtRestoreFileName.Text = "";
				}
			}
		}

		private void btnSelectBack_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog filedlg = new FolderBrowserDialog();
			// Uses the same dated default as WBackup_Load and creates it first, so the dialog can
			// open on it.
			string folder = Application.StartupPath + "\\bak"+ DateTime.Now.ToString("yyyyMMdd") + "\\";
			if(!Directory.Exists(folder))
			{
				Directory.CreateDirectory (folder);
			}
			filedlg.RootFolder = Environment.SpecialFolder.MyComputer;
			filedlg.ShowNewFolderButton = true;
			filedlg.SelectedPath = folder; 
			if(filedlg.ShowDialog(this) == DialogResult.OK)
			{
				// Trimming then appending keeps exactly one trailing backslash: C:\Backups becomes
				// C:\Backups\, and D:\ stays D:\.
				this.txtBackFileName.Text = filedlg.SelectedPath.TrimEnd('\\') + "\\";
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		public void BackupData()
		{
			string folder = this.txtBackFileName.Text;
			if(!Directory.Exists(folder))
			{
				Directory.CreateDirectory (folder);
			}
			// Overwrites any earlier jfbak.mdb there; the name is appended directly, relying on
			// the trailing backslash.
			System.IO.File.Copy(CDBService.paraFile,folder + "jfbak.mdb" ,true);
			MessageBox.Show("备份结束！");
		}

		public void RestoreData()
		{
			string folder = this.txtRestoreFileName.Text;
			// Checked again at click time, as the file may have gone since the folder was chosen.
			if(System.IO.File.Exists(folder + "jfbak.mdb"))
			{
				DialogResult res = MessageBox.Show("恢复操作会造成 从备份日至今天之间的话单丢失，继续吗？","重要提示",MessageBoxButtons.YesNo);
				if(res == DialogResult.No)
					return;
				// Releases the database, and stops the UDP link if it has a client, before the
				// copy replaces the file.
				CDBService.CloseDataBase();
				if(cUdp.udpClient != null)
				{
					cUdp.Stop();
				}
				System.Threading.Thread.Sleep(300);
				try
				{
					// If the copy throws, the finally block still runs and the exception then
					// leaves RestoreData, so no log row or message follows.
					System.IO.File.Copy(folder + "jfbak.mdb",CDBService.paraFile ,true);
				}
				finally
				{
					// The database is reopened and the link restarted even when the copy fails.
					// Listening and the frame connection restart only after the restored database is
					// open, so new records go into it.
					CDBService.OpenDataBase();
					cUdp.Start(false);
					cFrameManager.Connect(0);
				}
				// Logged after the reopen, so the row lands in the restored database; each value
				// has its single quotes doubled before going into the SQL text.
				string opermark  = "本数据库恢复自：" + folder + "jfbak.mdb";
				string strSql = "INSERT INTO t_userlog (operid, opername,user_id, opertime, operremark) VALUES ('"+ CDBService.userId.Replace("'", "''")+"', '"+ CDBService.userName.Replace("'", "''")+"','restore', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+ "', '"+ opermark.Replace("'", "''") + "')";
				CDBService.ExecuteNonQuery(strSql);
				MessageBox.Show("恢复结束！");
			}
			else
			{
				CErrorService.ProcessValidationError("请确认文件是否存在！");
			}
		}

		private void WBackup_Load(object sender, System.EventArgs e)
		{
			this.txtBackFileName.Text = Application.StartupPath + "\\bak"+ DateTime.Now.ToString("yyyyMMdd") + "\\";
		}

		private void btnBackup_Click(object sender, System.EventArgs e)
		{
			if(this.txtBackFileName.Text.Trim() == "")
			{
				CErrorService.ProcessValidationError("请选择备份路径！");
			}
			else
				BackupData();
		}

		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			// Blank until a folder holding jfbak.mdb is chosen, and cleared again when a chosen
			// folder lacks it.
			if(txtRestoreFileName.Text.Trim() == "")
			{
				CErrorService.ProcessValidationError("请选择要恢复的文件路径！");
			}
			else
				RestoreData();	
		}

	}
}
