/*
 * Runs the main MDI window of a billing program and drives its link to up to eight devices. Main
 * starts one copy guarded by a named mutex. WMain_Load then reads the provider XML, opens the
 * database, loads per-device IPs and saved bill signs, requires a login and creates the shared
 * CUdp and CFrameManager before connecting each slot. Every toolbar button goes through
 * tBPBXRed_Click to CurrentFormChange, which creates or reuses the child form for that button.
 * timer polls bills from connected devices, and timer1 reconnects devices, purges old bills and
 * sets device clocks once a day.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Net;
using System.Xml;
using System.Net.Sockets;
using System.IO;
using System.Reflection;

using Microsoft.Win32;

using CYBEMEX.Feature;
using CYBEMEX.Utility;
using CYBEMEX.UDP;

namespace CYBEMEX
{
	/// <summary>
	/// Summary description for WMain.
	/// </summary>
	public class WMain : WWindowBase
	{
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem m_restor;
		private System.Windows.Forms.MenuItem m_exit;

		/// <summary>
		/// Passed to ShowWindowAsync as the show command; 3 is the Win32 value for showing a window
		/// maximized.
		/// </summary>
		private const int WS_SHOWMAXIMIZE = 3;
		[DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
		[DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		public long[] iTick = new long[8];
		private WFee             wFee;
		private WUser            wUser;
		private WQuery           wQuery;
		private Form             wCurrentForm           = null;
		private WWelcomeForm      wWelcomeForm;
		private WBillImme         wBillImme;

		public System.Windows.Forms.Timer timer;
		public System.Windows.Forms.Timer timer1;
		public UDP.CUdp cUdp = null;
		public DSQuery dsQuery;
		private System.Windows.Forms.ToolStrip toolStrip1;
		/// <summary>
		/// Filled in the constructor. WMain_Load disables index 0 and 7 and hides the rest, and
		/// SetRight makes six of them visible again according to the user level.
		/// </summary>
		private ToolStripButton[] MainToolbarButtons = new ToolStripButton[8];
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ImageList imageList1;
		public System.Windows.Forms.ToolStripButton tBPBXRed;
		public System.Windows.Forms.ToolStripButton tBPBXGreen;
		public System.Windows.Forms.ToolStripButton tBPBXBillMonitor;
		public System.Windows.Forms.ToolStripButton tBPBXFee;
		public System.Windows.Forms.ToolStripButton tBPBXUser;
		public System.Windows.Forms.ToolStripButton tBPBXBillQuery;
		public System.Windows.Forms.ToolStripButton tBPBXLogin;
		public System.Windows.Forms.ToolStripButton tBPBXBack;
		public System.Windows.Forms.ToolStripButton tBPBXClose;
		/// <summary>
		/// Per-device count of timer ticks spent while MyBillSign is -1 and stopbill is set;
		/// timer_Tick clears stopbill once the count passes 20.
		/// </summary>
		private int[] WaitMyBillSingCount = new int[8] {0,0,0,0,0,0,0,0};
		/// <summary>
		/// Set while the bill purge in timer1_Tick runs, so that a later tick cannot start a second
		/// purge.
		/// </summary>
		private bool ProcessAutoDel = false;


		
		public UDP.CFrameManager cFrameManager;
		public static CFeeManager cFeeManager;

		/// <summary>
		/// Per-device strings indexed 0 to 7 and written by SetPBXInfo; WMain_Load blanks them at
		/// startup.
		/// </summary>
		public static string[] PBXVersion = new string[8];
		public static string[] PBXModelNo = new string[8];
		public static string[] PBXSerilNo = new string[8];
		public static string[] PBXCTISwitch = new string[8];

		public static byte[,] PBXLicense = new byte[32,8];

		public static string[] PBXConnetd = new string[8];

		private System.ComponentModel.IContainer components;
		public WMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// tBPBXGreen is left out, so this order differs from the toolbar: 0 Red, 1
			// BillMonitor, 2 Fee, 3 User, 4 BillQuery, 5 Login, 6 Back, 7 Close.
			MainToolbarButtons[0] = tBPBXRed;
			MainToolbarButtons[1] = tBPBXBillMonitor;
			MainToolbarButtons[2] = tBPBXFee;
			MainToolbarButtons[3] = tBPBXUser;
			MainToolbarButtons[4] = tBPBXBillQuery;
			MainToolbarButtons[5] = tBPBXLogin;
			MainToolbarButtons[6] = tBPBXBack;
			MainToolbarButtons[7] = tBPBXClose;
			wCurrentForm = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WMain));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tBPBXRed = new System.Windows.Forms.ToolStripButton();
			this.tBPBXGreen = new System.Windows.Forms.ToolStripButton();
			this.tBPBXBillMonitor = new System.Windows.Forms.ToolStripButton();
			this.tBPBXFee = new System.Windows.Forms.ToolStripButton();
			this.tBPBXUser = new System.Windows.Forms.ToolStripButton();
			this.tBPBXBillQuery = new System.Windows.Forms.ToolStripButton();
			this.tBPBXLogin = new System.Windows.Forms.ToolStripButton();
			this.tBPBXBack = new System.Windows.Forms.ToolStripButton();
			this.tBPBXClose = new System.Windows.Forms.ToolStripButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.m_restor = new System.Windows.Forms.MenuItem();
			this.m_exit = new System.Windows.Forms.MenuItem();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.dsQuery = new CYBEMEX.DSQuery();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(159,205,247);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBPBXRed,
            this.tBPBXGreen,
            this.tBPBXBillMonitor,
            this.tBPBXFee,
            this.tBPBXUser,
            this.tBPBXBillQuery,
            this.tBPBXLogin,
            this.tBPBXBack,
            this.tBPBXClose});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(936, 75);
			this.toolStrip1.TabIndex = 13;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tBPBXRed
			// 
			this.tBPBXRed.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXRed.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXRed.Image")));
			this.tBPBXRed.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXRed.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXRed.Name = "tBPBXRed";
			this.tBPBXRed.Size = new System.Drawing.Size(69, 72);
			this.tBPBXRed.Text = "设备连接";
			this.tBPBXRed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXRed.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXGreen
			// 
			this.tBPBXGreen.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXGreen.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXGreen.Image")));
			this.tBPBXGreen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXGreen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXGreen.Name = "tBPBXGreen";
			this.tBPBXGreen.Size = new System.Drawing.Size(69, 72);
			this.tBPBXGreen.Text = "设备连接";
			this.tBPBXGreen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXGreen.Visible = false;
			this.tBPBXGreen.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXBillMonitor
			// 
			this.tBPBXBillMonitor.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXBillMonitor.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXBillMonitor.Image")));
			this.tBPBXBillMonitor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXBillMonitor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXBillMonitor.Name = "tBPBXBillMonitor";
			this.tBPBXBillMonitor.Size = new System.Drawing.Size(69, 72);
			this.tBPBXBillMonitor.Text = "话单监控";
			this.tBPBXBillMonitor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXBillMonitor.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXFee
			// 
			this.tBPBXFee.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXFee.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXFee.Image")));
			this.tBPBXFee.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXFee.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXFee.Name = "tBPBXFee";
			this.tBPBXFee.Size = new System.Drawing.Size(69, 72);
			this.tBPBXFee.Text = "费率参数";
			this.tBPBXFee.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXFee.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXUser
			// 
			this.tBPBXUser.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXUser.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXUser.Image")));
			this.tBPBXUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXUser.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXUser.Name = "tBPBXUser";
			this.tBPBXUser.Size = new System.Drawing.Size(69, 72);
			this.tBPBXUser.Text = "用户设置";
			this.tBPBXUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXUser.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXBillQuery
			// 
			this.tBPBXBillQuery.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXBillQuery.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXBillQuery.Image")));
			this.tBPBXBillQuery.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXBillQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXBillQuery.Name = "tBPBXBillQuery";
			this.tBPBXBillQuery.Size = new System.Drawing.Size(69, 72);
			this.tBPBXBillQuery.Text = "话单查询";
			this.tBPBXBillQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXBillQuery.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXLogin
			// 
			this.tBPBXLogin.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXLogin.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXLogin.Image")));
			this.tBPBXLogin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXLogin.Name = "tBPBXLogin";
			this.tBPBXLogin.Size = new System.Drawing.Size(69, 72);
			this.tBPBXLogin.Text = "切换登录";
			this.tBPBXLogin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXLogin.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXBack
			// 
			this.tBPBXBack.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXBack.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXBack.Image")));
			this.tBPBXBack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXBack.Name = "tBPBXBack";
			this.tBPBXBack.Size = new System.Drawing.Size(75, 72);
			this.tBPBXBack.Text = "备份/恢复";
			this.tBPBXBack.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXBack.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// tBPBXClose
			// 
			this.tBPBXClose.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tBPBXClose.Image = ((System.Drawing.Image)(resources.GetObject("tBPBXClose.Image")));
			this.tBPBXClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tBPBXClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBPBXClose.Name = "tBPBXClose";
			this.tBPBXClose.Size = new System.Drawing.Size(69, 72);
			this.tBPBXClose.Text = "退出系统";
			this.tBPBXClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBPBXClose.Click += new System.EventHandler(this.tBPBXRed_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			this.imageList.Images.SetKeyName(8, "");
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenu = this.contextMenu;
			this.notifyIcon.Text = "notifyIcon";
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.m_restor,
																						this.m_exit});
			// 
			// m_restor
			// 
			this.m_restor.Index = 0;
			this.m_restor.Text = "还原";
			this.m_restor.Click += new System.EventHandler(this.m_restor_Click);
			// 
			// m_exit
			// 
			this.m_exit.Index = 1;
			this.m_exit.Text = "退出";
			this.m_exit.Click += new System.EventHandler(this.m_exit_Click);
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// timer1
			// 
			this.timer1.Interval = 10000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// dsQuery
			// 
			this.dsQuery.DataSetName = "DSQuery";
			this.dsQuery.Locale = new System.Globalization.CultureInfo("zh-CN");
			this.dsQuery.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// WMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(936, 429);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Name = "WMain";
			this.Text = "示例科技--计费系统";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.WMain_Load);
			this.Closed += new System.EventHandler(this.WMain_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.WMain_Closing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		 [STAThread]
		static void Main ()
		{
			bool createdNew;
			// createdNew is true only when this call created the named mutex. Otherwise another copy is
			// taken as running and this one does not start.
			Mutex mutex = new Mutex(true, "MWJF", out createdNew);
			if (createdNew)
			{
				// Ownership is released at once, but the handle stays open, so a later start still
				// finds the name already created.
				mutex.ReleaseMutex();
				Application.Run (new WMain ());
				// Keeps the mutex from being collected, and so closed, while the program runs.
				GC.KeepAlive(mutex);
			}
			else
			{
				MessageBox.Show("您已经运行了一个计费程序了。");
			}

		}


	
		
		

		private void MainToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			CurrentFormChange(e.Button.Tag.ToString());
		}


		/// <summary>
		/// Accepts either a short tag such as "fee" or a toolbar button name. The login case runs
		/// before the switch, so "login" only shows the dialog and reapplies rights. An unknown tag
		/// only makes the window visible.
		/// </summary>
		public void CurrentFormChange(string tag)
		{
			this.Visible = true;

			// 登录
			if (tag == "login" || tag == "tBPBXLogin") 
			{
					WCheckUser wUser = new WCheckUser();
					wUser.Text = "切换用户";
					wUser.ShowDialog(this);
					SetRight();
			}

			switch (tag)
			{
				case "pbxinfo":			// 主页
				case "tBPBXRed":
				case "tBPBXGreen":

					// Each child form is reused while its static isExist reports a live instance.
					// Its links and init() are applied again on every call, so the form always
					// gets the current cFrameManager and cUdp.
					if (!WWelcomeForm.isExist || wWelcomeForm == null)
					{
						wWelcomeForm = new WWelcomeForm();
						wWelcomeForm.cFrameManager = cFrameManager;
						wWelcomeForm.MdiParent = this;
					}
					wWelcomeForm.cFrameManager = cFrameManager;
					wWelcomeForm.cUdp = cUdp;
					wWelcomeForm.wMain = this;
					wWelcomeForm.init();
					wWelcomeForm.Visible = true;
					wWelcomeForm.BringToFront();
					wWelcomeForm.Dock = DockStyle.Fill; 
					break;
				
				case "fee":				// 费率
				case "tBPBXFee":
					if (!WFee.isExist)
					{
						wFee = new WFee(); 
						wFee.MdiParent = this;
					}
					wCurrentForm = wFee;
					wFee.Visible = true;
					wFee.BringToFront();
					wFee.Dock = DockStyle.Fill; 
					break;
				
				case "user":			// 用户
				case "tBPBXUser":
					if (!WUser.isExist) 
					{
						 wUser = new WUser(); 
						wUser.MdiParent = this;
					}
					wCurrentForm = wUser;
					wUser.Visible = true;
					wUser.BringToFront();
					wUser.cFrameManager = cFrameManager;
					wUser.Dock = DockStyle.Fill; 
					break;
			
				case "query":			// 查询
				case "tBPBXBillQuery":
					if (!WQuery.isExist) 
					{
						 wQuery = new WQuery(); 
						wQuery.MdiParent = this;
					}
					wCurrentForm = wQuery;
					wQuery.cFrameManager = cFrameManager;
					wQuery.Visible = true;
					wQuery.BringToFront();
					wQuery.Dock = DockStyle.Fill; 
					break;

				case "billontime":				// 话单监控
				case "tBPBXBillMonitor":
					// Init(dsQuery) runs on every switch, handing the monitor the shared dataset
					// whether or not the form was just created.
					if (!WBillImme.isExist || wBillImme == null)
					{
						wBillImme = new WBillImme(); 
					}
					wBillImme.Init(dsQuery);
					wBillImme.MdiParent = this;
					wBillImme.Visible = true;
					wBillImme.BringToFront();
					wBillImme.Dock = DockStyle.Fill; 
					break;
				case "backup":			// 备份
				case "tBPBXBack":
					// The backup dialog is new on each call and modal, so it blocks the main
					// window until closed.
					WBackup wBackupDlg = new WBackup();
					wBackupDlg.cUdp = cUdp;
					wBackupDlg.cFrameManager = cFrameManager;
					wBackupDlg.ShowDialog(this);
					break;
					
				case "close":		// 关闭
				case "tBPBXClose":
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the string is not a valid address; the catch also
		/// covers null input.
		/// </summary>
		public static IPAddress GetIPAddress(string ipAdd)
		{
			IPAddress ip;
			try
			{
				ip = IPAddress.Parse(ipAdd);
			}
			catch
			{
				ip = null;
			}
			return ip;
		}

		/// <summary>
		/// Order matters here. The database type is read before the database is opened, tables are
		/// built before options are read, strIP is loaded before the per-device reset uses it, and
		/// login happens before UDP starts.
		/// </summary>
		private void WMain_Load(object sender, System.EventArgs e)
		{
			string FileName = Application.StartupPath +@"\MWParaProvider.xml";
			XmlNode xmlnode;
			if (File.Exists(FileName))
			{
				
				 xmlnode = XMLHelper.GetXmlNodeByXpath(FileName,@"db//engine");
				if (xmlnode!=null)
				{
					// The value "64" switches the connection string to the ACE OLEDB 12 provider
					// over CDBService.paraFile.
					if (xmlnode.InnerText == "64")
					{
						CDBService.paraString = "Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + CDBService.paraFile + ";"+"User Id=admin;Password=;";
						CDBService.DBProvider = "64";
					}
				}

				xmlnode = XMLHelper.GetXmlNodeByXpath(FileName, @"db//type");
				if (xmlnode != null)
				{
					// Any type other than "sql" selects Access. A missing node leaves UseDBType
					// unchanged.
					if(xmlnode.InnerText.ToLower() == "sql")
						CDBService.UseDBType = "sql";
					else 
						CDBService.UseDBType = "access";
				}
			
			}

			this.Visible = false;
			SetMyTitle();

			if (CDBService.UseDBType == "access")
			{
				CDBService.CompactAccessDB();
				CDBService.OpenDataBase();
			}
			else
			{
				CDBService.GetConnectString();  // 先获取连接字符串
				int openResult = CDBService.OpenDataBase();
				// A result below 1 counts as failure. The user gets one WConnect dialog to fix the
				// settings; if opening fails again, the process exits.
				if (openResult < 1)
				{
					WConnect wConnect = new WConnect();
					wConnect.ShowDialog(this);
					openResult = CDBService.OpenDataBase();
				}
				if (openResult < 1)
				{
					MessageBox.Show("无法连接数据库,程序即将退出.请确认您安装了SQL Server并附加了数据库 mwJF ");
					System.Environment.Exit(0);
				}
			}
			
			CDBService.CompleteTable();  // 建表

			CSystemOptionManager.GetSystemOption();	// 读IP配置等


			// Stays true only when all eight strIP entries are empty.
			bool BlankIP = true;
			for (int i = 0; i < 8 ; i++)
			{
				PBXVersion[i] = "";
				PBXCTISwitch[i] = "";
				PBXModelNo[i] = "";
				PBXSerilNo[i] = "";
				PBXVersion[i] = "";
				CFrameManager.isConnect[i] = false ;
                CFrameManager.stopbill[i] = false ;
                CFrameManager.isForbidden[i] = false;
                CUdp.GotVersionStr[i] = false ;
				CUdp.GetVerProssing[i] = false ;
				WaitMyBillSingCount[i] = 0;
				CStaticManager.MyBillSign[i] = -1;  
				if (CStaticManager.strIP[i] != "") BlankIP = false;
			}

			

			
			// 读注册表中的上次所处步骤。
			RegistryKey localMachine = Registry.LocalMachine;
			// Holds one value per device IP, named IP plus "JF", with the last bill sign; the key
			// is created on first run.
			RegistryKey billKey = localMachine.OpenSubKey("SOFTWARE\\MWBill");
			if (billKey == null)
			{
				billKey = localMachine.CreateSubKey("SOFTWARE\\MWBill");
				billKey.Flush();
			}

			CStaticManager.PBXCount = 0;
			// With no IP configured, slot 0 gets a default address and PBXCount is 1. Otherwise
			// PBXCount counts the non-empty slots; for example, IPs in slots 0 and 3 give 2.
			if (BlankIP)
			{
				CStaticManager.strIP[0] = "192.168.1.218";
				CStaticManager.PBXCount = 1;
			}
			else
			{
				for (int i = 0; i < 8 ; i++)
				{
					if (CStaticManager.strIP[i] != "") CStaticManager.PBXCount ++;
				}
			}

			// If rejf.txt exists, every sign is reset to -1 and the file is deleted, so the reset
			// happens only once. Otherwise signs come from the registry, with "-1" when a value is
			// missing.
			if (File.Exists(Application.StartupPath +@"\rejf.txt"))
			{
				for (int i = 0; i < 8 ; i++) CStaticManager.MyBillSign[i] = -1;
				File.Delete(Application.StartupPath +@"\rejf.txt");
			}
			else
			{
				for (int i = 0; i < 8 ; i++)
				{		
					if (CStaticManager.strIP[i] != "")
						CStaticManager.MyBillSign[i] = Convert.ToInt32(billKey.GetValue(CStaticManager.strIP[i] +"JF", "-1"));

				}
			}
			billKey.Close();


			WCheckUser wCheckUser = new WCheckUser();
			DialogResult dResult = wCheckUser.ShowDialog(this);
			// Cancelling the login ends the process before any UDP work starts.
			if (dResult == DialogResult.Cancel) 
			{
				Application.Exit();
				System.Environment.Exit(0);
			}

			for (int i = 0; i < MainToolbarButtons.Length ; i ++)
			{
				if (i == 0 || i == 7)
					MainToolbarButtons[i].Enabled = false;
				else
					MainToolbarButtons[i].Visible = false;
			}
			
			
			// start udp
			cUdp = new CYBEMEX.UDP.CUdp();
			cUdp.wMain = this;
			cFrameManager = new CYBEMEX.UDP.CFrameManager ();
			cFrameManager.cUdp = cUdp;
			cUdp.cFrameManager = cFrameManager;
			// All eight slots are set, including those with an empty IP string.
			for (int i = 0; i < 8 ; i++)
				cUdp.ipArrayAddr[i] = CFrameManager.GetIPAddress(CStaticManager.strIP[i]);
				
			cUdp.LocalPort = CStaticManager.clientPort;
			cUdp.RemotePort = CStaticManager.serverPort;
			
			cFrameManager = new CYBEMEX.UDP.CFrameManager ();
			cFrameManager.cUdp = cUdp;
			cUdp.cFrameManager = cFrameManager;
			// Started only after ports and both cross-references are set.
			cUdp.Start(false);

			

			cFeeManager = new CFeeManager();

			cFeeManager.LoadFee();


			// Connect is tried for all eight slots here, while timer1_Tick later retries only
			// slots with an IP.
			for (int i = 0; i < 8 ; i++)
			{
				cFrameManager.Connect(i);
			}		

			this.Visible = true;
			timer.Enabled = true;
			timer1.Enabled = true;
			// Shown modeless, with links back to this window and the frame manager.
			WSN wSN = new WSN();
			wSN.cFrameManager = cFrameManager;
			wSN.wMain = this;
			wSN.Show();

			CurrentFormChange("pbxinfo");
		}

		public void SetMyTitle()
		{
			this.Text = CStaticManager.TitleName +  " 计费系统  当前用户:" +CDBService.userName +"  软件版本:1.0";
			if (CDBService.UseDBType == "sql")
				this.Text += "  当前使用SQL Server数据库";
		}

		/// <summary>
		/// Stores what one device reported. Once version, model and serial are all non-empty and
		/// ConnectByWelcome is false, NoSeeMenu is cleared; both timers do their device work only
		/// after that.
		/// </summary>
		public void SetPBXInfo(string strVersion, string strModel, string strSerial, string strCTI, int DeviceID)
		{
			PBXVersion[DeviceID] = strVersion;
			PBXCTISwitch[DeviceID] = strCTI;
			PBXModelNo[DeviceID] = strModel;
			PBXSerilNo[DeviceID] = strSerial;
			if (!CFrameManager.ConnectByWelcome && PBXVersion[DeviceID] != "" && PBXModelNo[DeviceID] != "" && PBXSerilNo[DeviceID] != ""
				&&  CStaticManager.NoSeeMenu)
			{
				CStaticManager.NoSeeMenu = false;
	
			}
		}

		/// <summary>
		/// Toggles between a maximized visible window and a hidden one with only the tray icon
		/// showing.
		/// </summary>
		private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
		{
			if( WindowState == FormWindowState.Minimized )
			{
				this.Visible = true;
				this.WindowState = FormWindowState.Maximized;
				this.Activate();
				notifyIcon.Visible = false;
			}
			else
			{
				this.WindowState = FormWindowState.Minimized;
				this.Visible = false;
				notifyIcon.Visible = true;
			}
		}

		private void m_exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void m_restor_Click(object sender, System.EventArgs e)
		{
			// A Normal window is also restored to maximized, not only a minimized one.
			if( WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Normal)
			{
				this.Visible = true;

				this.WindowState = FormWindowState.Maximized;
				
				this.Activate();
				notifyIcon.Visible = false;
			}
			else 
			{
				this.WindowState = FormWindowState.Minimized;
				this.Visible = false;
				notifyIcon.Visible = true;
			}
		}

		// 避免同一程序的多次运行
		public static Process RunningInstance() 
		{
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(current.ProcessName);

			foreach (Process process in processes)
			{
				if (process.Id != current.Id)	
				{
					if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName) 
					{
						return process;
					}
				}
			}
			return null;
		}
		//handle the renmaining instance if it existsed
		public static void HandleRunningInstance(Process instance) 
		{
			// Maximizes the other copy's main window and brings it to the front.
			ShowWindowAsync(instance.MainWindowHandle, WS_SHOWMAXIMIZE);
			SetForegroundWindow(instance.MainWindowHandle);
		}

		private void WMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DialogResult dResult = MessageBox.Show("是否退出本系统?", "", MessageBoxButtons.YesNo);
			// Answering No cancels the close, so the program keeps running.
			if (dResult == DialogResult.No) 
			{
				e.Cancel = true;
			}
			else e.Cancel = false;
		}

		private void WMain_Closed(object sender, System.EventArgs e)
		{
			// The timers stop before UDP and the database close, so no tick uses them after
			// shutdown; the process is then ended outright.
			timer.Stop();
			timer1.Stop();
			cUdp.Stop();
			
			CDBService.CloseDataBase();
			Application.DoEvents();
			Application.Exit();
			System.Environment.Exit(0);
		}

		/// <summary>
		/// Interval is not set, so it keeps the Timer default of 100 ms. Bills are requested from
		/// each connected device on every tick, and stopbill is cleared after 21 waiting ticks.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			if (!CStaticManager.NoSeeMenu)
			{
				for (int i = 0; i < 8 ; i ++)
				{
					if (CFrameManager.isConnect[i])
					{
						cFrameManager.GetBillWithSign(i);
						if (CStaticManager.MyBillSign[i] == -1 && CFrameManager.stopbill[i])
						{
							WaitMyBillSingCount[i] ++;
							if (WaitMyBillSingCount[i] > 20)
							{
								CFrameManager.stopbill[i] = false;
								WaitMyBillSingCount[i] = 0;
							}
						}
					}
				}
			}
		}

		public void SetRight()
		{
			// All six buttons are shown first and then hidden by level. 管理员 loses fee and backup,
			// and 操作员 also loses user. Any other level keeps all six.
			tBPBXBillMonitor.Visible = true;
			tBPBXFee.Visible = true;
			tBPBXBillQuery.Visible = true;
			tBPBXUser.Visible = true;
			tBPBXLogin.Visible = true;
			tBPBXBack.Visible = true;

			if (CDBService.userLevel == "管理员")
			{
				tBPBXFee.Visible = false;
				tBPBXBack.Visible = false;
			}

			if (CDBService.userLevel == "操作员")
			{
				
				
				tBPBXFee.Visible = false;
				tBPBXBack.Visible = false;
				tBPBXUser.Visible = false;
			}
			SetMyTitle();
	
		}

		// 10 seconds
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Reconnects only slots that have an IP, and only after SetPBXInfo has cleared
			// NoSeeMenu.
			if (!CStaticManager.NoSeeMenu)
			{
				for (int i = 0; i < 8; i ++)
				{
					if (CStaticManager.strIP[i] != "") cFrameManager.Connect(i);
				}
			}

			// 删除过期话单
			if (CStaticManager.SaveBillTime > 0 && !ProcessAutoDel)
			{
				// SaveBillTime is a number of months. For example, a value of 3 moves today back
				// three months and keeps only that date at 00:00:00 as the cutoff. Access needs
				// #…# date literals, while SQL Server takes a quoted string.
				if (DateTime.Now > CStaticManager.SaveBillTimeDate)
				{
					ProcessAutoDel = true;
					
					try
					{
						DateTime cutoff = DateTime.Now;	
						cutoff = cutoff.AddMonths(  CStaticManager.SaveBillTime * -1);
						string cutoffDate = cutoff.ToString("yyyy-MM-dd") + " 00:00:00";
						string LogInfo = "";
						int deletedRows = 0 ; 

						if  (CDBService.UseDBType == "access") 
							deletedRows = CDBService.ExecuteNonQuery("DELETE FROM t_bill WHERE send_date<#" + cutoffDate + "#"); 
						else
							deletedRows = CDBService.ExecuteNonQuery("DELETE FROM t_bill WHERE send_date<'" + cutoffDate + "'" );
						// Zero deleted rows is logged as Fail, even when there was nothing old to
						// delete.
						if (deletedRows > 0)  LogInfo = "清除呼出话单表-OK";
						else LogInfo = "清除呼出话单表-Fail";

						if  (CDBService.UseDBType == "access") 
							deletedRows = CDBService.ExecuteNonQuery("DELETE FROM t_billrecv WHERE send_date<#" + cutoffDate + "#"); 
						else
							deletedRows = CDBService.ExecuteNonQuery("DELETE FROM t_billrecv WHERE send_date<'" + cutoffDate + "'");
						if (deletedRows > 0)  LogInfo += "|清除呼入话单表-OK";
						else LogInfo += "|清除呼入话单表-Fail";

						string strSQL = "INSERT INTO t_userlog (operid, opername,user_id, opertime, operremark) VALUES ('sys','auto', 'clear', '" +
							DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + LogInfo + "')" ;
						CDBService.ExecuteNonQuery(strSQL);

						// The next purge date moves to the end of today, so the purge runs at most
						// once a day; the failure path does the same.
						CStaticManager.SaveBillTimeDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
						CSystemOptionManager.SetValue("SaveBillTimeDate", CStaticManager.SaveBillTimeDate.ToString("yyyy-MM-dd"));
						ProcessAutoDel = false;
					}
					catch (Exception ex)
					{
						// The failure is logged and the purge waits for the end of today instead of
						// retrying on every tick.
						CErrorService.ProcessDBError("清除过期话单--" + ex.ToString());
						CStaticManager.SaveBillTimeDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
						ProcessAutoDel = false;
					}

				}
			}

			// 设备时间自动校正
			if (CStaticManager.UserAutoDownDate == "Y")
			{
				string today = DateTime.Now.ToString("yyyy-MM-dd");
				// Runs once a day, after DownDateTime has passed. LastDownTime is updated only on
				// success, so a failure inside the try is retried on the next tick.
				if (today != CStaticManager.LastDownTime)
				{
					DateTime adjustTime = DateTime.Parse(today + " " + CStaticManager.DownDateTime);
					if (DateTime.Now > adjustTime)
					{
						try
						{
							// The frame goes to all eight slots, whether or not a device is
							// connected.
							for (int i = 0; i < 8 ; i ++)
								AdjustDeviceTimeToNow(i);

							string LogInfo = "校正设备时间为当前时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							string strSQL = "INSERT INTO t_userlog (operid, opername,user_id, opertime, operremark) VALUES ('sys','auto', 'adjust', '" +
								DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + LogInfo + "')" ;
							CDBService.ExecuteNonQuery(strSQL);
							CStaticManager.LastDownTime = today;
							CSystemOptionManager.SetValue("LastDownTime", today);
						}
						catch
						{

						}

					}
				}
			}

		
		}

		public void AdjustDeviceTimeToNow(int DeviceID)
		{
			// Builds a 20-byte frame. Bytes 11 to 17 hold the year minus 2000, month, day, weekday
			// (Sunday is 0), hour, minute and second in BCD. Byte 8 stays 0, and byte 19 is a
			// checksum.
			byte [] sendFrame = new byte[20] ;
	
			sendFrame[0] = 0x7a;  // 帧头
			sendFrame[1] = 0x12;

			sendFrame[2] = 0;        
			sendFrame[3] = 0;

			sendFrame[4] = 2;
			sendFrame[5] = 1;

			sendFrame[6] = 0xfe;
			sendFrame[7] = 1;

			sendFrame[9]  = 0x01;
			sendFrame[10] = 0x07;

			DateTime dt = DateTime.Now;
			
			sendFrame[11] = IntToBcd(dt.Year - 2000);
			sendFrame[12] = IntToBcd(dt.Month);
			sendFrame[13] = IntToBcd(dt.Day);
			sendFrame[14] = IntToBcd( (int)dt.DayOfWeek );
	
			sendFrame[15] = IntToBcd(dt.Hour);
			sendFrame[16] = IntToBcd(dt.Minute);
			sendFrame[17] = IntToBcd(dt.Second);
			
			sendFrame[18] = 0;
			
			
			// Adds bytes 0 to 17; %256 keeps the low byte. For example, a sum of 700 gives 700 -
			// 512 = 188.
			int sum = 0;
			for(int i = 0; i < 18; i++)
			{
				sum += sendFrame[i];
			}
			
			sendFrame[19] = (byte)(sum%256);
		
			cUdp.send(sendFrame, DeviceID);

			
		}


		/// <summary>
		/// Packs two decimal digits into one byte; for example, 47 gives 4*16 + 7 = 0x47. Inputs of
		/// 255 or more return 255.
		/// </summary>
		public byte IntToBcd(int data)
		{
			if (data >= 255)  return 255;	
			byte highNibble;
			byte lowNibble;

			highNibble = (byte) ((data/10)*16);
			lowNibble = (byte) (data % 10);

			return (byte)(highNibble+lowNibble);			
		}

		/// <summary>
		/// Every toolbar button's Click is wired here, and the button's Name serves as the tag for
		/// CurrentFormChange.
		/// </summary>
		private void tBPBXRed_Click(object sender, System.EventArgs e)
		{
			ToolStripButton button = (ToolStripButton) sender;
			CurrentFormChange(button.Name);
		}

	}
}
