using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYBEMEX.UDP;

namespace CYBEMEX
{
	/// <summary>
	/// 设备连接页：列出已配置设备的IP、连接状态和设备信息。
	/// </summary>
	public class WWelcomeForm : WWindowBase
	{
		public static bool isExist = false;
		public CFrameManager cFrameManager;
		public CUdp cUdp;
		public WMain wMain;
		private System.Windows.Forms.Label labTitle;
		private System.Windows.Forms.ListView lvDevice;
		private System.Windows.Forms.ColumnHeader chIP;
		private System.Windows.Forms.ColumnHeader chState;
		private System.Windows.Forms.ColumnHeader chVersion;
		private System.Windows.Forms.ColumnHeader chModel;
		private System.Windows.Forms.ColumnHeader chSerial;
		private System.Windows.Forms.ColumnHeader chCTI;
		private System.ComponentModel.Container components = null;

		public WWelcomeForm()
		{
			isExist = true;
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
			this.labTitle = new System.Windows.Forms.Label();
			this.lvDevice = new System.Windows.Forms.ListView();
			this.chIP = new System.Windows.Forms.ColumnHeader();
			this.chState = new System.Windows.Forms.ColumnHeader();
			this.chVersion = new System.Windows.Forms.ColumnHeader();
			this.chModel = new System.Windows.Forms.ColumnHeader();
			this.chSerial = new System.Windows.Forms.ColumnHeader();
			this.chCTI = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// labTitle
			// 
			this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labTitle.Location = new System.Drawing.Point(0, 0);
			this.labTitle.Name = "labTitle";
			this.labTitle.Size = new System.Drawing.Size(728, 32);
			this.labTitle.TabIndex = 0;
			this.labTitle.Text = "设备连接";
			this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lvDevice
			// 
			this.lvDevice.BackColor = System.Drawing.Color.White;
			this.lvDevice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.chIP,
																					this.chState,
																					this.chVersion,
																					this.chModel,
																					this.chSerial,
																					this.chCTI});
			this.lvDevice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvDevice.FullRowSelect = true;
			this.lvDevice.GridLines = true;
			this.lvDevice.Location = new System.Drawing.Point(0, 32);
			this.lvDevice.Name = "lvDevice";
			this.lvDevice.Size = new System.Drawing.Size(728, 352);
			this.lvDevice.TabIndex = 1;
			this.lvDevice.View = System.Windows.Forms.View.Details;
			// 
			// chIP
			// 
			this.chIP.Text = "设备IP";
			this.chIP.Width = 120;
			// 
			// chState
			// 
			this.chState.Text = "连接状态";
			this.chState.Width = 80;
			// 
			// chVersion
			// 
			this.chVersion.Text = "版本";
			this.chVersion.Width = 120;
			// 
			// chModel
			// 
			this.chModel.Text = "型号";
			this.chModel.Width = 120;
			// 
			// chSerial
			// 
			this.chSerial.Text = "序列号";
			this.chSerial.Width = 160;
			// 
			// chCTI
			// 
			this.chCTI.Text = "CTI";
			this.chCTI.Width = 80;
			// 
			// WWelcomeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(728, 384);
			this.ControlBox = false;
			this.Controls.Add(this.lvDevice);
			this.Controls.Add(this.labTitle);
			this.Name = "WWelcomeForm";
			this.Text = "设备连接";
			this.Closed += new System.EventHandler(this.WWelcomeForm_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		public void init()
		{
			lvDevice.Items.Clear();
			for (int i = 0; i < 8; i++)
			{
				if (CStaticManager.strIP[i] == "") continue;
				lvDevice.Items.Add(new ListViewItem(new string[] {
					CStaticManager.strIP[i],
					CFrameManager.isConnect[i] ? "已连接" : "未连接",
					WMain.PBXVersion[i],
					WMain.PBXModelNo[i],
					WMain.PBXSerilNo[i],
					WMain.PBXCTISwitch[i]}));
			}
		}

		private void WWelcomeForm_Closed(object sender, System.EventArgs e)
		{
			isExist = false;
		}
	}
}
