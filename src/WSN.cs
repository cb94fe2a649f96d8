using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYBEMEX.UDP;

namespace CYBEMEX
{
	/// <summary>
	/// 等待设备返回序列号：期间定时签到，收到后开放菜单并关闭。
	/// </summary>
	public class WSN : WWindowBase
	{
		public CFrameManager cFrameManager;
		public WMain wMain;
		private System.Windows.Forms.Label labInfo;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public WSN()
		{
			InitializeComponent();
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
			this.components = new System.ComponentModel.Container();
			this.labInfo = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labInfo
			// 
			this.labInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labInfo.Location = new System.Drawing.Point(0, 0);
			this.labInfo.Name = "labInfo";
			this.labInfo.Size = new System.Drawing.Size(320, 80);
			this.labInfo.TabIndex = 0;
			this.labInfo.Text = "正在连接设备，等待设备序列号...";
			this.labInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 2000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// WSN
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(320, 80);
			this.ControlBox = false;
			this.Controls.Add(this.labInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WSN";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "设备连接";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (CStaticManager.NoSeeMenu)
			{
				for (int i = 0; i < 8; i++)
				{
					if (CStaticManager.strIP[i] != "") cFrameManager.Connect(i);
				}
				return;
			}
			timer1.Enabled = false;
			wMain.SetRight();
			wMain.tBPBXRed.Enabled = true;
			wMain.tBPBXClose.Enabled = true;
			wMain.CurrentFormChange("pbxinfo");
			this.Close();
		}
	}
}
