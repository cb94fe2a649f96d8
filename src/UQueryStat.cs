/*
 * Computes billing settlements for users or departments over a chosen time range and shows them in
 * fgBill, which Init binds to dsQuery.t_billstat. The radios and ListUser, or the department
 * query, fill listView with items whose Tag is a CUserInfo or a department id. btnPay_Click checks
 * the settle day and the range, then calls QueryPay or QueryPayDept. These split each user's range
 * into periods and call a QueryPayUser overload once per period; each call appends one row to
 * t_billstat. btnPayBill_Click reads the selected grid rows, can zero deposits, writes
 * last_paydate and deletes those rows. The dsQuery tables, dtDept, arrayDept and isOpen are shared
 * by these methods.
 */
using System;

using System.Drawing;

using System.Collections;

using System.ComponentModel;

using System.Windows.Forms;

using System.Data;

using System.Data.SqlClient;

using System.Data.OleDb;



namespace CYBEMEX

{

	/// <summary>

	/// UQueryBillSend 的摘要说明。

	/// </summary>

	public class UQueryStat : System.Windows.Forms.UserControl

	{



		private System.Windows.Forms.Panel panel1;

		private System.Windows.Forms.Panel panel2;

		private System.Windows.Forms.GroupBox groupBox1;

		private System.Windows.Forms.Panel panel4;

		private System.Windows.Forms.RadioButton radDept;

		private System.Windows.Forms.RadioButton radUser;

		private System.Windows.Forms.Panel panel3;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label label4;

		private C1.Win.C1Input.C1NumericEdit numPayDate;

		private System.Windows.Forms.GroupBox groupBox2;

		private System.Windows.Forms.GroupBox groupBox3;

		private CustomControlLibrary.ButtonXP btnPay;

		private CustomControlLibrary.ButtonXP btnPayBill;

		private CustomControlLibrary.ButtonXP btnSaveAs;

		private CustomControlLibrary.ButtonXP btnPrint;

		private CustomControlLibrary.ButtonXP btnClose;

		/// <summary>
		/// Public and set from outside. btnPayBill_Click calls DedustUserLevel on it when clearing
		/// deposits, so it must be assigned before that path runs.
		/// </summary>
		public CYBEMEX.UDP.CFrameManager cFrameManager;

		private CustomControlLibrary.ButtonXP btnHelp;

		private System.Windows.Forms.CheckBox chkNow;

		private System.Windows.Forms.CheckBox chkLastPayDate;

		private C1.Win.C1Input.C1DateEdit deEndTime;

		private C1.Win.C1Input.C1DateEdit deStartTime;

		private System.Windows.Forms.DateTimePicker dptEndDate;

		private System.Windows.Forms.DateTimePicker dptStartDate;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.CheckBox chkIP;

		private System.Windows.Forms.CheckBox chkYD;

		private System.Windows.Forms.CheckBox chkXX;

		private System.Windows.Forms.CheckBox chkJX;

		private System.Windows.Forms.CheckBox chkSH;

		private System.Windows.Forms.CheckBox chkGN;

		private System.Windows.Forms.CheckBox chkGJ;

		private System.Windows.Forms.GroupBox groupBox4;

		private System.Windows.Forms.CheckBox chkForce;

		private System.Windows.Forms.RadioButton radMonth;

		private System.Windows.Forms.RadioButton radDeposit;

		private System.Windows.Forms.CheckBox chkClear;

		/// <summary>
		/// Init binds it to t_billstat and Retrieve rebinds it to t_bill. btnPayBill_Click reads
		/// cells by index: column 1 is the user id, 2 the name and 5 the end date.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid fgBill;

		private System.Windows.Forms.ListView listView;

		private System.Windows.Forms.CheckBox chkAll;

		/// <summary>
		/// t_billstat holds the result rows. t_billquery is scratch space that each QueryPayUser
		/// call refills. t_bill is filled only by Retrieve.
		/// </summary>
		public CYBEMEX.DSQuery dsQuery;

		private System.Windows.Forms.CheckBox chkHR;

		private System.Windows.Forms.CheckBox chkBJ;

		private System.Windows.Forms.CheckBox chkGAT;

		private System.Windows.Forms.RadioButton radImme;

		private System.Windows.Forms.GroupBox groupBox5;

		private System.Windows.Forms.RadioButton radList;

		private System.Windows.Forms.RadioButton radNote;

		/// <summary>
		/// Built and filled by radDept_CheckedChanged and null until department mode is chosen.
		/// CheckChildDepts and QueryDeptTree select from it by parent_dept.
		/// </summary>
		private System.Data.DataTable dtDept;



		/// <summary>

		///  必需的设计器变量。

		/// </summary>

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays true while Init sets numPayDate, so numPayDate_TextChanged does not write the
		/// loaded value straight back to the options.
		/// </summary>
		public bool isOpen=true;



		/// <summary>
		/// Only builds the controls. The grid is bound, the captions set and the lists filled by
		/// Init, which this constructor does not call.
		/// </summary>
		public UQueryStat()

		{

			//

			// Windows 窗体设计器支持所必需的

			//

			InitializeComponent();

			

		}



		/// <summary>

		/// 清理所有正在使用的资源。

		/// </summary>

		protected override void Dispose( bool disposing )

		{

			if(disposing)

			{

				if(components != null)

				{

					components.Dispose();

				}

			}

			base.Dispose( disposing );

		}



		#region 组件设计器生成的代码

		/// <summary> 

		/// 设计器支持所需的方法 - 不要使用代码编辑器修改

		/// 此方法的内容。

		/// </summary>

		private void InitializeComponent()

		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UQueryStat));

			this.panel1 = new System.Windows.Forms.Panel();

			this.groupBox1 = new System.Windows.Forms.GroupBox();

			this.groupBox5 = new System.Windows.Forms.GroupBox();

			this.radList = new System.Windows.Forms.RadioButton();

			this.radNote = new System.Windows.Forms.RadioButton();

			this.chkAll = new System.Windows.Forms.CheckBox();

			this.listView = new System.Windows.Forms.ListView();

			this.chkClear = new System.Windows.Forms.CheckBox();

			this.chkForce = new System.Windows.Forms.CheckBox();

			this.groupBox4 = new System.Windows.Forms.GroupBox();

			this.radImme = new System.Windows.Forms.RadioButton();

			this.radMonth = new System.Windows.Forms.RadioButton();

			this.radDeposit = new System.Windows.Forms.RadioButton();

			this.groupBox2 = new System.Windows.Forms.GroupBox();

			this.chkGAT = new System.Windows.Forms.CheckBox();

			this.chkBJ = new System.Windows.Forms.CheckBox();

			this.chkHR = new System.Windows.Forms.CheckBox();

			this.chkIP = new System.Windows.Forms.CheckBox();

			this.chkYD = new System.Windows.Forms.CheckBox();

			this.chkXX = new System.Windows.Forms.CheckBox();

			this.chkJX = new System.Windows.Forms.CheckBox();

			this.chkSH = new System.Windows.Forms.CheckBox();

			this.chkGN = new System.Windows.Forms.CheckBox();

			this.chkGJ = new System.Windows.Forms.CheckBox();

			this.numPayDate = new C1.Win.C1Input.C1NumericEdit();

			this.label4 = new System.Windows.Forms.Label();

			this.label1 = new System.Windows.Forms.Label();

			this.radDept = new System.Windows.Forms.RadioButton();

			this.radUser = new System.Windows.Forms.RadioButton();

			this.groupBox3 = new System.Windows.Forms.GroupBox();

			this.chkNow = new System.Windows.Forms.CheckBox();

			this.chkLastPayDate = new System.Windows.Forms.CheckBox();

			this.deEndTime = new C1.Win.C1Input.C1DateEdit();

			this.deStartTime = new C1.Win.C1Input.C1DateEdit();

			this.dptEndDate = new System.Windows.Forms.DateTimePicker();

			this.dptStartDate = new System.Windows.Forms.DateTimePicker();

			this.label2 = new System.Windows.Forms.Label();

			this.label3 = new System.Windows.Forms.Label();

			this.panel2 = new System.Windows.Forms.Panel();

			this.panel4 = new System.Windows.Forms.Panel();

			this.fgBill = new C1.Win.C1FlexGrid.C1FlexGrid();

			this.panel3 = new System.Windows.Forms.Panel();

			this.btnHelp = new CustomControlLibrary.ButtonXP();

			this.btnClose = new CustomControlLibrary.ButtonXP();

			this.btnPrint = new CustomControlLibrary.ButtonXP();

			this.btnSaveAs = new CustomControlLibrary.ButtonXP();

			this.btnPayBill = new CustomControlLibrary.ButtonXP();

			this.btnPay = new CustomControlLibrary.ButtonXP();

			this.dsQuery = new CYBEMEX.DSQuery();

			this.panel1.SuspendLayout();

			this.groupBox1.SuspendLayout();

			this.groupBox5.SuspendLayout();

			this.groupBox4.SuspendLayout();

			this.groupBox2.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.numPayDate)).BeginInit();

			this.groupBox3.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.deEndTime)).BeginInit();

			((System.ComponentModel.ISupportInitialize)(this.deStartTime)).BeginInit();

			this.panel2.SuspendLayout();

			this.panel4.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.fgBill)).BeginInit();

			this.panel3.SuspendLayout();

			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).BeginInit();

			this.SuspendLayout();

			// 

			// panel1

			// 

			this.panel1.Controls.Add(this.groupBox1);

			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;

			this.panel1.Location = new System.Drawing.Point(0, 0);

			this.panel1.Name = "panel1";

			this.panel1.Size = new System.Drawing.Size(824, 328);

			this.panel1.TabIndex = 0;

			// 

			// groupBox1

			// 

			this.groupBox1.Controls.Add(this.groupBox5);

			this.groupBox1.Controls.Add(this.chkAll);

			this.groupBox1.Controls.Add(this.listView);

			this.groupBox1.Controls.Add(this.chkClear);

			this.groupBox1.Controls.Add(this.chkForce);

			this.groupBox1.Controls.Add(this.groupBox4);

			this.groupBox1.Controls.Add(this.groupBox2);

			this.groupBox1.Controls.Add(this.numPayDate);

			this.groupBox1.Controls.Add(this.label4);

			this.groupBox1.Controls.Add(this.label1);

			this.groupBox1.Controls.Add(this.radDept);

			this.groupBox1.Controls.Add(this.radUser);

			this.groupBox1.Controls.Add(this.groupBox3);

			this.groupBox1.Location = new System.Drawing.Point(8, 8);

			this.groupBox1.Name = "groupBox1";

			this.groupBox1.Size = new System.Drawing.Size(808, 312);

			this.groupBox1.TabIndex = 0;

			this.groupBox1.TabStop = false;

			this.groupBox1.Text = "结算条件";

			// 

			// groupBox5

			// 

			this.groupBox5.Controls.Add(this.radList);

			this.groupBox5.Controls.Add(this.radNote);

			this.groupBox5.Location = new System.Drawing.Point(320, 264);

			this.groupBox5.Name = "groupBox5";

			this.groupBox5.Size = new System.Drawing.Size(168, 48);

			this.groupBox5.TabIndex = 45;

			this.groupBox5.TabStop = false;

			this.groupBox5.Text = "打印格式";

			this.groupBox5.Visible = false;

			// 

			// radList

			// 

			this.radList.Checked = true;

			this.radList.Location = new System.Drawing.Point(88, 16);

			this.radList.Name = "radList";

			this.radList.Size = new System.Drawing.Size(72, 24);

			this.radList.TabIndex = 1;

			this.radList.TabStop = true;

			this.radList.Text = "列表";

			this.radList.CheckedChanged += new System.EventHandler(this.radList_CheckedChanged);

			// 

			// radNote

			// 

			this.radNote.Location = new System.Drawing.Point(16, 16);

			this.radNote.Name = "radNote";

			this.radNote.Size = new System.Drawing.Size(72, 24);

			this.radNote.TabIndex = 0;

			this.radNote.Text = "单据";

			this.radNote.CheckedChanged += new System.EventHandler(this.radNote_CheckedChanged);

			// 

			// chkAll

			// 

			this.chkAll.Location = new System.Drawing.Point(544, 16);

			this.chkAll.Name = "chkAll";

			this.chkAll.Size = new System.Drawing.Size(80, 24);

			this.chkAll.TabIndex = 6;

			this.chkAll.Text = "全部用户";

			this.chkAll.Click += new System.EventHandler(this.chkAll_CheckedChanged);

			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);

			// 

			// listView

			// 

			this.listView.AutoArrange = false;

			this.listView.BackColor = System.Drawing.Color.White;

			this.listView.CheckBoxes = true;

			this.listView.LabelWrap = false;

			this.listView.Location = new System.Drawing.Point(8, 136);

			this.listView.Name = "listView";

			this.listView.Size = new System.Drawing.Size(792, 120);

			this.listView.TabIndex = 41;

			this.listView.UseCompatibleStateImageBehavior = false;

			this.listView.View = System.Windows.Forms.View.List;

			this.listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);

			// 

			// chkClear

			// 

			this.chkClear.Location = new System.Drawing.Point(632, 272);

			this.chkClear.Name = "chkClear";

			this.chkClear.Size = new System.Drawing.Size(160, 24);

			this.chkClear.TabIndex = 44;

			this.chkClear.Text = "押金用户付讫后押金清零";

			this.chkClear.Click += new System.EventHandler(this.chkClear_CheckedChanged);

			this.chkClear.CheckedChanged += new System.EventHandler(this.chkClear_CheckedChanged);

			// 

			// chkForce

			// 

			this.chkForce.Checked = true;

			this.chkForce.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkForce.Location = new System.Drawing.Point(8, 272);

			this.chkForce.Name = "chkForce";

			this.chkForce.Size = new System.Drawing.Size(88, 24);

			this.chkForce.TabIndex = 42;

			this.chkForce.Text = "强制结算";

			this.chkForce.Visible = false;

			// 

			// groupBox4

			// 

			this.groupBox4.Controls.Add(this.radImme);

			this.groupBox4.Controls.Add(this.radMonth);

			this.groupBox4.Controls.Add(this.radDeposit);

			this.groupBox4.Location = new System.Drawing.Point(192, 8);

			this.groupBox4.Name = "groupBox4";

			this.groupBox4.Size = new System.Drawing.Size(344, 40);

			this.groupBox4.TabIndex = 38;

			this.groupBox4.TabStop = false;

			// 

			// radImme

			// 

			this.radImme.Location = new System.Drawing.Point(232, 8);

			this.radImme.Name = "radImme";

			this.radImme.Size = new System.Drawing.Size(104, 24);

			this.radImme.TabIndex = 5;

			this.radImme.Text = "随时结算用户";

			this.radImme.CheckedChanged += new System.EventHandler(this.radImme_CheckedChanged);

			// 

			// radMonth

			// 

			this.radMonth.Location = new System.Drawing.Point(120, 8);

			this.radMonth.Name = "radMonth";

			this.radMonth.Size = new System.Drawing.Size(104, 24);

			this.radMonth.TabIndex = 4;

			this.radMonth.Text = "按月结算用户";

			this.radMonth.CheckedChanged += new System.EventHandler(this.radMonth_CheckedChanged);

			// 

			// radDeposit

			// 

			this.radDeposit.Checked = true;

			this.radDeposit.Location = new System.Drawing.Point(8, 8);

			this.radDeposit.Name = "radDeposit";

			this.radDeposit.Size = new System.Drawing.Size(104, 24);

			this.radDeposit.TabIndex = 3;

			this.radDeposit.TabStop = true;

			this.radDeposit.Text = "押金结算用户";

			this.radDeposit.CheckedChanged += new System.EventHandler(this.radDeposit_CheckedChanged);

			// 

			// groupBox2

			// 

			this.groupBox2.Controls.Add(this.chkGAT);

			this.groupBox2.Controls.Add(this.chkBJ);

			this.groupBox2.Controls.Add(this.chkHR);

			this.groupBox2.Controls.Add(this.chkIP);

			this.groupBox2.Controls.Add(this.chkYD);

			this.groupBox2.Controls.Add(this.chkXX);

			this.groupBox2.Controls.Add(this.chkJX);

			this.groupBox2.Controls.Add(this.chkSH);

			this.groupBox2.Controls.Add(this.chkGN);

			this.groupBox2.Controls.Add(this.chkGJ);

			this.groupBox2.Location = new System.Drawing.Point(424, 56);

			this.groupBox2.Name = "groupBox2";

			this.groupBox2.Size = new System.Drawing.Size(384, 72);

			this.groupBox2.TabIndex = 36;

			this.groupBox2.TabStop = false;

			this.groupBox2.Text = "话单结算类型";

			// 

			// chkGAT

			// 

			this.chkGAT.Checked = true;

			this.chkGAT.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkGAT.Location = new System.Drawing.Point(181, 12);

			this.chkGAT.Name = "chkGAT";

			this.chkGAT.Size = new System.Drawing.Size(67, 24);

			this.chkGAT.TabIndex = 17;

			this.chkGAT.Text = "港澳台";

			// 

			// chkBJ

			// 

			this.chkBJ.Location = new System.Drawing.Point(248, 36);

			this.chkBJ.Name = "chkBJ";

			this.chkBJ.Size = new System.Drawing.Size(56, 24);

			this.chkBJ.TabIndex = 23;

			this.chkBJ.Text = "本局";

			// 

			// chkHR

			// 

			this.chkHR.Location = new System.Drawing.Point(320, 36);

			this.chkHR.Name = "chkHR";

			this.chkHR.Size = new System.Drawing.Size(57, 24);

			this.chkHR.TabIndex = 24;

			this.chkHR.Text = "被叫";

			this.chkHR.CheckedChanged += new System.EventHandler(this.chkHR_CheckedChanged);

			// 

			// chkIP

			// 

			this.chkIP.Checked = true;

			this.chkIP.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkIP.Location = new System.Drawing.Point(181, 36);

			this.chkIP.Name = "chkIP";

			this.chkIP.Size = new System.Drawing.Size(80, 24);

			this.chkIP.TabIndex = 22;

			this.chkIP.Text = "IP";

			// 

			// chkYD

			// 

			this.chkYD.Checked = true;

			this.chkYD.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkYD.Location = new System.Drawing.Point(96, 36);

			this.chkYD.Name = "chkYD";

			this.chkYD.Size = new System.Drawing.Size(80, 24);

			this.chkYD.TabIndex = 21;

			this.chkYD.Text = "移动";

			// 

			// chkXX

			// 

			this.chkXX.Checked = true;

			this.chkXX.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkXX.Location = new System.Drawing.Point(17, 36);

			this.chkXX.Name = "chkXX";

			this.chkXX.Size = new System.Drawing.Size(80, 24);

			this.chkXX.TabIndex = 20;

			this.chkXX.Text = "信息台";

			// 

			// chkJX

			// 

			this.chkJX.Checked = true;

			this.chkJX.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkJX.Location = new System.Drawing.Point(320, 12);

			this.chkJX.Name = "chkJX";

			this.chkJX.Size = new System.Drawing.Size(48, 24);

			this.chkJX.TabIndex = 19;

			this.chkJX.Text = "郊县";

			// 

			// chkSH

			// 

			this.chkSH.Checked = true;

			this.chkSH.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkSH.Location = new System.Drawing.Point(248, 12);

			this.chkSH.Name = "chkSH";

			this.chkSH.Size = new System.Drawing.Size(80, 24);

			this.chkSH.TabIndex = 18;

			this.chkSH.Text = "市话";

			// 

			// chkGN

			// 

			this.chkGN.Checked = true;

			this.chkGN.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkGN.Location = new System.Drawing.Point(96, 16);

			this.chkGN.Name = "chkGN";

			this.chkGN.Size = new System.Drawing.Size(80, 20);

			this.chkGN.TabIndex = 15;

			this.chkGN.Text = "国内长途";

			// 

			// chkGJ

			// 

			this.chkGJ.Checked = true;

			this.chkGJ.CheckState = System.Windows.Forms.CheckState.Checked;

			this.chkGJ.Location = new System.Drawing.Point(17, 12);

			this.chkGJ.Name = "chkGJ";

			this.chkGJ.Size = new System.Drawing.Size(80, 24);

			this.chkGJ.TabIndex = 14;

			this.chkGJ.Text = "国际长途";

			// 

			// numPayDate

			// 

			this.numPayDate.BackColor = System.Drawing.Color.White;

			this.numPayDate.Location = new System.Drawing.Point(760, 19);

			this.numPayDate.Name = "numPayDate";

			this.numPayDate.Size = new System.Drawing.Size(32, 21);

			this.numPayDate.TabIndex = 7;

			this.numPayDate.Tag = null;

			this.numPayDate.Value = new decimal(new int[] {

            1,

            0,

            0,

            0});

			this.numPayDate.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;

			this.numPayDate.TextChanged += new System.EventHandler(this.numPayDate_TextChanged);

			// 

			// label4

			// 

			this.label4.AutoSize = true;

			this.label4.Location = new System.Drawing.Point(680, 23);

			this.label4.Name = "label4";

			this.label4.Size = new System.Drawing.Size(71, 12);

			this.label4.TabIndex = 32;

			this.label4.Text = "每月结算日:";

			// 

			// label1

			// 

			this.label1.AutoSize = true;

			this.label1.Location = new System.Drawing.Point(16, 24);

			this.label1.Name = "label1";

			this.label1.Size = new System.Drawing.Size(53, 12);

			this.label1.TabIndex = 31;

			this.label1.Text = "结算对象";

			// 

			// radDept

			// 

			this.radDept.Location = new System.Drawing.Point(80, 16);

			this.radDept.Name = "radDept";

			this.radDept.Size = new System.Drawing.Size(48, 24);

			this.radDept.TabIndex = 1;

			this.radDept.Text = "部门";

			this.radDept.CheckedChanged += new System.EventHandler(this.radDept_CheckedChanged);

			// 

			// radUser

			// 

			this.radUser.Checked = true;

			this.radUser.Location = new System.Drawing.Point(136, 16);

			this.radUser.Name = "radUser";

			this.radUser.Size = new System.Drawing.Size(56, 24);

			this.radUser.TabIndex = 2;

			this.radUser.TabStop = true;

			this.radUser.Text = "用户";

			this.radUser.CheckedChanged += new System.EventHandler(this.radUser_CheckedChanged);

			// 

			// groupBox3

			// 

			this.groupBox3.Controls.Add(this.chkNow);

			this.groupBox3.Controls.Add(this.chkLastPayDate);

			this.groupBox3.Controls.Add(this.deEndTime);

			this.groupBox3.Controls.Add(this.deStartTime);

			this.groupBox3.Controls.Add(this.dptEndDate);

			this.groupBox3.Controls.Add(this.dptStartDate);

			this.groupBox3.Controls.Add(this.label2);

			this.groupBox3.Controls.Add(this.label3);

			this.groupBox3.Location = new System.Drawing.Point(0, 56);

			this.groupBox3.Name = "groupBox3";

			this.groupBox3.Size = new System.Drawing.Size(432, 72);

			this.groupBox3.TabIndex = 37;

			this.groupBox3.TabStop = false;

			this.groupBox3.Text = "结算起止时间";

			// 

			// chkNow

			// 

			this.chkNow.Location = new System.Drawing.Point(280, 36);

			this.chkNow.Name = "chkNow";

			this.chkNow.Size = new System.Drawing.Size(128, 24);

			this.chkNow.TabIndex = 13;

			this.chkNow.Text = "使用当前时间";

			this.chkNow.Click += new System.EventHandler(this.chkNow_CheckedChanged);

			this.chkNow.CheckedChanged += new System.EventHandler(this.chkNow_CheckedChanged);

			// 

			// chkLastPayDate

			// 

			this.chkLastPayDate.Location = new System.Drawing.Point(280, 12);

			this.chkLastPayDate.Name = "chkLastPayDate";

			this.chkLastPayDate.Size = new System.Drawing.Size(128, 24);

			this.chkLastPayDate.TabIndex = 10;

			this.chkLastPayDate.Text = "使用上次结算时间";

			this.chkLastPayDate.Click += new System.EventHandler(this.chkLastPayDate_CheckedChanged);

			this.chkLastPayDate.CheckedChanged += new System.EventHandler(this.chkLastPayDate_CheckedChanged);

			// 

			// deEndTime

			// 

			this.deEndTime.BackColor = System.Drawing.Color.White;

			this.deEndTime.CustomFormat = "HH:mm:ss";

			this.deEndTime.FormatType = C1.Win.C1Input.FormatTypeEnum.LongTime;

			this.deEndTime.Location = new System.Drawing.Point(192, 39);

			this.deEndTime.Name = "deEndTime";

			this.deEndTime.Size = new System.Drawing.Size(80, 21);

			this.deEndTime.TabIndex = 12;

			this.deEndTime.Tag = null;

			this.deEndTime.Value = new System.DateTime(2005, 6, 22, 23, 59, 59, 0);

			this.deEndTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;

			// 

			// deStartTime

			// 

			this.deStartTime.BackColor = System.Drawing.Color.White;

			this.deStartTime.CustomFormat = "HH:mm:ss";

			this.deStartTime.FormatType = C1.Win.C1Input.FormatTypeEnum.LongTime;

			this.deStartTime.Location = new System.Drawing.Point(192, 15);

			this.deStartTime.Name = "deStartTime";

			this.deStartTime.Size = new System.Drawing.Size(80, 21);

			this.deStartTime.TabIndex = 9;

			this.deStartTime.Tag = null;

			this.deStartTime.Value = new System.DateTime(2005, 6, 22, 0, 0, 0, 0);

			this.deStartTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;

			// 

			// dptEndDate

			// 

			this.dptEndDate.CalendarMonthBackground = System.Drawing.Color.White;

			this.dptEndDate.CustomFormat = "yyyy-MM-dd";

			this.dptEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;

			this.dptEndDate.Location = new System.Drawing.Point(96, 39);

			this.dptEndDate.Name = "dptEndDate";

			this.dptEndDate.Size = new System.Drawing.Size(88, 21);

			this.dptEndDate.TabIndex = 11;

			// 

			// dptStartDate

			// 

			this.dptStartDate.CalendarMonthBackground = System.Drawing.Color.White;

			this.dptStartDate.CustomFormat = "yyyy-MM-dd";

			this.dptStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;

			this.dptStartDate.Location = new System.Drawing.Point(96, 15);

			this.dptStartDate.Name = "dptStartDate";

			this.dptStartDate.Size = new System.Drawing.Size(88, 21);

			this.dptStartDate.TabIndex = 8;

			// 

			// label2

			// 

			this.label2.AutoSize = true;

			this.label2.Location = new System.Drawing.Point(32, 40);

			this.label2.Name = "label2";

			this.label2.Size = new System.Drawing.Size(53, 12);

			this.label2.TabIndex = 37;

			this.label2.Text = "结束时间";

			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 

			// label3

			// 

			this.label3.AutoSize = true;

			this.label3.Location = new System.Drawing.Point(32, 19);

			this.label3.Name = "label3";

			this.label3.Size = new System.Drawing.Size(53, 12);

			this.label3.TabIndex = 36;

			this.label3.Text = "起始时间";

			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 

			// panel2

			// 

			this.panel2.Controls.Add(this.panel4);

			this.panel2.Controls.Add(this.panel3);

			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;

			this.panel2.Location = new System.Drawing.Point(0, 328);

			this.panel2.Name = "panel2";

			this.panel2.Size = new System.Drawing.Size(824, 256);

			this.panel2.TabIndex = 1;

			// 

			// panel4

			// 

			this.panel4.Controls.Add(this.fgBill);

			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;

			this.panel4.Location = new System.Drawing.Point(0, 0);

			this.panel4.Name = "panel4";

			this.panel4.Size = new System.Drawing.Size(824, 216);

			this.panel4.TabIndex = 1;

			// 

			// fgBill

			// 

			this.fgBill.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;

			this.fgBill.AllowEditing = false;

			this.fgBill.ColumnInfo = "10,1,0,0,0,0,Columns:";

			this.fgBill.Dock = System.Windows.Forms.DockStyle.Fill;

			this.fgBill.Location = new System.Drawing.Point(0, 0);

			this.fgBill.Name = "fgBill";

			this.fgBill.Size = new System.Drawing.Size(824, 216);

			this.fgBill.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgBill.Styles"));

			this.fgBill.TabIndex = 40;

			// 

			// panel3

			// 

			this.panel3.Controls.Add(this.btnHelp);

			this.panel3.Controls.Add(this.btnClose);

			this.panel3.Controls.Add(this.btnPrint);

			this.panel3.Controls.Add(this.btnSaveAs);

			this.panel3.Controls.Add(this.btnPayBill);

			this.panel3.Controls.Add(this.btnPay);

			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;

			this.panel3.Location = new System.Drawing.Point(0, 216);

			this.panel3.Name = "panel3";

			this.panel3.Size = new System.Drawing.Size(824, 40);

			this.panel3.TabIndex = 0;

			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);

			// 

			// btnHelp

			// 

			this.btnHelp.Location = new System.Drawing.Point(504, 8);

			this.btnHelp.Name = "btnHelp";

			this.btnHelp.Size = new System.Drawing.Size(75, 23);

			this.btnHelp.TabIndex = 46;

			this.btnHelp.Text = "帮助";

			this.btnHelp.Visible = false;

			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);

			// 

			// btnClose

			// 

			this.btnClose.Location = new System.Drawing.Point(384, 10);

			this.btnClose.Name = "btnClose";

			this.btnClose.Size = new System.Drawing.Size(75, 23);

			this.btnClose.TabIndex = 49;

			this.btnClose.Text = "关闭";

			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			// 

			// btnPrint

			// 

			this.btnPrint.Location = new System.Drawing.Point(174, 10);

			this.btnPrint.Name = "btnPrint";

			this.btnPrint.Size = new System.Drawing.Size(75, 23);

			this.btnPrint.TabIndex = 47;

			this.btnPrint.Text = "打印";

			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);

			// 

			// btnSaveAs

			// 

			this.btnSaveAs.Location = new System.Drawing.Point(253, 10);

			this.btnSaveAs.Name = "btnSaveAs";

			this.btnSaveAs.Size = new System.Drawing.Size(125, 23);

			this.btnSaveAs.TabIndex = 48;

			this.btnSaveAs.Text = "结算单另存为Excel";

			this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);

			// 

			// btnPayBill

			// 

			this.btnPayBill.Enabled = false;

			this.btnPayBill.Location = new System.Drawing.Point(95, 10);

			this.btnPayBill.Name = "btnPayBill";

			this.btnPayBill.Size = new System.Drawing.Size(75, 23);

			this.btnPayBill.TabIndex = 46;

			this.btnPayBill.Text = "结算";

			this.btnPayBill.Click += new System.EventHandler(this.btnPayBill_Click);

			// 

			// btnPay

			// 

			this.btnPay.Location = new System.Drawing.Point(16, 10);

			this.btnPay.Name = "btnPay";

			this.btnPay.Size = new System.Drawing.Size(75, 23);

			this.btnPay.TabIndex = 45;

			this.btnPay.Text = "查询";

			this.btnPay.Click += new System.EventHandler(this.btnPay_Click);

			// 

			// dsQuery

			// 

			this.dsQuery.DataSetName = "DSQuery";

			this.dsQuery.Locale = new System.Globalization.CultureInfo("zh-CN");

			this.dsQuery.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

			// 

			// UQueryStat

			// 

			this.Controls.Add(this.panel2);

			this.Controls.Add(this.panel1);

			this.Name = "UQueryStat";

			this.Size = new System.Drawing.Size(824, 584);

			this.panel1.ResumeLayout(false);

			this.groupBox1.ResumeLayout(false);

			this.groupBox1.PerformLayout();

			this.groupBox5.ResumeLayout(false);

			this.groupBox4.ResumeLayout(false);

			this.groupBox2.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(this.numPayDate)).EndInit();

			this.groupBox3.ResumeLayout(false);

			this.groupBox3.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(this.deEndTime)).EndInit();

			((System.ComponentModel.ISupportInitialize)(this.deStartTime)).EndInit();

			this.panel2.ResumeLayout(false);

			this.panel4.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(this.fgBill)).EndInit();

			this.panel3.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).EndInit();

			this.ResumeLayout(false);

		}

		#endregion



		#region 方法

		/// <summary>

		/// 初始化

		/// </summary>

		public void Init()

		{

			// Offsets used to find grid columns. nBias moves every column after the name right by
			// one, which puts the phone at 3. nIPGTColBeginIndex moves the call-type columns past
			// the two extra rent columns. For example, 7+1+2 puts the first call-type column at
			// 10, the HR column lands at 19 and dep_id at 20.
			int nBias = 1;

			int nIPGTColBeginIndex = 2;



			// Default range runs from the first day of the current month to now.
			dptStartDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

			dptEndDate.Value = DateTime.Now;

			deEndTime.Value = DateTime.Now;

			

			// The grid is bound before any caption is set, because the column indexes below follow
			// the column order of t_billstat and not the designer's ColumnInfo.
			fgBill.DataSource = dsQuery.t_billstat;

			fgBill.Cols[0].WidthDisplay = 20;

			fgBill.Cols[1].Caption = "用户ID";

			fgBill.Cols[1].Visible = false;

			fgBill.Cols[2].Caption = "用户名称";

			fgBill.Cols[2].WidthDisplay = 90;

			fgBill.Cols[2+nBias].Caption = "用户号码";

			fgBill.Cols[2+nBias].WidthDisplay = 90;

			fgBill.Cols[3+nBias].Caption = "起始日期";

			fgBill.Cols[4+nBias].Caption = "结束日期";

			fgBill.Cols[5+nBias].Caption = "总话费";

			fgBill.Cols[5+nBias].Format = "0.00";

			fgBill.Cols[6+nBias].Caption = "月租费";

			fgBill.Cols[6+nBias].Format = "0.00";

			fgBill.Cols[7+nBias].Caption = "彩铃费";

			fgBill.Cols[7+nBias].Format = "0.00";

			fgBill.Cols[8+nBias].Caption = "来电显示费";

			fgBill.Cols[8+nBias].Format = "0.00";

			fgBill.Cols[7+nBias+nIPGTColBeginIndex].Caption = "市话";

			fgBill.Cols[7+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[8+nBias+nIPGTColBeginIndex].Caption = "郊县";

			fgBill.Cols[8+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[9+nBias+nIPGTColBeginIndex].Caption = "信息台";

			fgBill.Cols[9+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[10+nBias+nIPGTColBeginIndex].Caption = "移动";

			fgBill.Cols[10+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[11+nBias+nIPGTColBeginIndex].Caption = "国际长途";

			fgBill.Cols[11+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[12+nBias+nIPGTColBeginIndex].Caption = "国内长途";

			fgBill.Cols[12+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[13+nBias+nIPGTColBeginIndex].Caption = "港澳台";

			fgBill.Cols[13+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[14+nBias+nIPGTColBeginIndex].Caption = "IP电话";

			fgBill.Cols[14+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[15+nBias+nIPGTColBeginIndex].Caption = "本局";

			fgBill.Cols[15+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[15+nBias+nIPGTColBeginIndex].WidthDisplay = 50;

			fgBill.Cols[16+nBias+nIPGTColBeginIndex].Caption = "被叫";

			fgBill.Cols[16+nBias+nIPGTColBeginIndex].Format = "0.00";

			fgBill.Cols[16+nBias+nIPGTColBeginIndex].Visible = false;

			fgBill.Cols[2].WidthDisplay = 90;

			fgBill.Cols[2+nBias].WidthDisplay = 90;

			fgBill.Cols[3+nBias].WidthDisplay = 120;

			fgBill.Cols[4+nBias].WidthDisplay = 120;

			// Sets a width of 52 on columns 6 to 17, from the total fee through the call-type
			// columns. BJ at 18 keeps its own width of 50.
			for(int i = 6; i < 15+nBias+nIPGTColBeginIndex; i++)

			{

				fgBill.Cols[i].WidthDisplay = 52;

			}

			// Column 20 holds dep_id. QueryPaySingleDept selects on it, and it stays hidden.
			fgBill.Cols[17+nBias+nIPGTColBeginIndex].Caption = "depid";

			fgBill.Cols[17+nBias+nIPGTColBeginIndex].Visible = false;





			// btnPay_Click sets the same alternate colour again after each query.
			fgBill.Styles.Alternate.BackColor = Color.FromArgb(197, 204, 102);

			fgBill.Styles.EmptyArea.BackColor = CStaticManager.colorBackground;





			// The handler is called directly. It checks radDeposit and lists deposit users before
			// the stored options are read.
			this.radUser_CheckedChanged(this, new EventArgs());



			// A missing or empty option falls back to 1. The value is set while isOpen is still
			// true, so the TextChanged handler does not save it again.
			string settleDay = CYBEMEX.Utility.CSystemOptionManager.GetValue("每月结算日");

			if (settleDay == null || settleDay=="") 

				numPayDate.Value = 1;

			else

				numPayDate.Value = settleDay;



			// From here on, every edit of numPayDate is written to the options by
			// numPayDate_TextChanged.
			isOpen = false;


			//读用户列表

			ListUser(0);



			// Each assignment that changes the box fires chkClear_CheckedChanged, which stores the
			// option again. The box and the stored value still agree at the end.
			chkClear.Checked=false;

			if (CYBEMEX.Utility.CSystemOptionManager.GetValue("付讫清零")=="1")

			{

				chkClear.Checked=true;

			}



			//读打印类型

			if (CYBEMEX.Utility.CSystemOptionManager.GetValue("打印单据")=="1")

			{

				radNote.Checked=true;

				radList.Checked=false;

			}

			else

			{

				radNote.Checked=false;

				radList.Checked=true;

			}



			

		}





		/// <summary>

		/// 读结算用户

		/// </summary>

		/// <param name="type"></param>

		public void ListUser(int type)

		{

			//no check 

			chkAll.Checked=false;



			// type 0 lists deposit users, 1 monthly users and 2 immediate users. chkForce is
			// enabled only for the non-deposit lists. Clearing chkAll first fires its handler,
			// which unchecks every item before the list is emptied.
			if (type==0)

			{

				this.chkForce.Checked=false;

				chkForce.Enabled=false;

			}

			else

			{

				this.chkForce.Checked=false;

				chkForce.Enabled=true;

			}



			listView.Items.Clear();



			// Any type other than 1 or 2 falls back to the deposit pay type.
			string strType = "押金结算";

			if (type==1)

				strType = "按月结算";

			else if(type==2)

				strType = "随时结算";

			

			// Columns are read by position below: 0 id, 1 name, 2 last_paydate, 3 pay_type, 4
			// rent, 5 tel1, 6 new_rent, 7 lx_rent, 8 tel2.
			string strSql="select user_id, user_name, last_paydate, pay_type, rent,tel1,new_rent,lx_rent,tel2 from t_user where pay_type = '"

				+ strType + "' order by user_name";

			// CDBService.UseDBType chooses between an OleDb path for Access and a SqlClient path.
			// The two branches repeat the same field mapping and must change together.
			if (CDBService.UseDBType=="access")

			{

				OleDbDataReader reader;

				reader = CDBService.ExecuteReader(strSql);

				// A null reader leaves the list empty and shows no message.
				if (reader!=null)

				{

					ListViewItem item;

					CUserInfo userInfo;
					string userTel;


					try

					{

						while (reader.Read())

						{

							userInfo = new CUserInfo();					

							userInfo.userId = reader.GetInt32(0);

							userInfo.userName = reader.GetString(1);

							// GetString throws on a DB null or a non-text value. The catch turns
							// either case into an empty last pay date, which QueryPay reads as no
							// previous settlement.
							try

							{

								userInfo.lastPaydate = reader.GetString(2);

							}

							catch

							{

								userInfo.lastPaydate = "";

							}

							userInfo.payType= reader.GetString(3);

							try

							{

								// A DB null gives an empty string, which double.Parse rejects, so
								// any missing or unparsable rent becomes 0. new_rent and lx_rent
								// below are handled the same way.
								userInfo.rent = double.Parse(reader.GetValue(4).ToString());

							}

							catch

							{

								userInfo.rent = 0;

							}

                            try

                            {

                                userInfo.newrent = double.Parse(reader.GetValue(6).ToString());

                            }

                            catch

                            {

                                userInfo.newrent = 0;

                            }
                            try
                            {

                                userInfo.lxrent = double.Parse(reader.GetValue(7).ToString());

                            }

                            catch

                            {

                                userInfo.lxrent = 0;

                            }


                            userTel = System.Convert.ToString(reader.GetValue(8));

                        // Convert.ToString turns DBNull into an empty string. When tel2 is present,
                        // the phone becomes "tel1,tel2", and that text is used as user_phone and, split
                        // at the comma, as the recv_code list.
                        if (userTel != "")

                            userInfo.usertel = reader.GetString(5) + "," + userTel;

                        else

                            userInfo.usertel = reader.GetString(5);

							item = new ListViewItem();

							// The Tag carries the whole CUserInfo. QueryPay reads it back with an
							// "as" cast.
							item.Tag = userInfo;

							item.Text = userInfo.userName;

							listView.Items.Add(item);

						}

					}

					finally

					{

						// The reader is closed even when a required column throws, for example a
						// null name or tel1 in GetString.
						reader.Close();

					}

				}

			}

			else

			{

				// SqlClient version of the Access branch above, with the same column positions and
				// fallbacks.
				SqlDataReader reader;

				reader = CDBService.ExecuteReaderSQL(strSql);

				if (reader!=null)

				{

					ListViewItem item;

					CUserInfo userInfo;
					string userTel;


					try

					{

						while (reader.Read())

						{

							userInfo = new CUserInfo();					

							userInfo.userId = reader.GetInt32(0);

							userInfo.userName = reader.GetString(1);

							try

							{

								userInfo.lastPaydate = reader.GetString(2);

							}

							catch

							{

								userInfo.lastPaydate = "";

							}

							userInfo.payType= reader.GetString(3);

							try

							{

								userInfo.rent = double.Parse(reader.GetValue(4).ToString());

							}

							catch

							{

								userInfo.rent = 0;

							}
                            try
                            {

                                userInfo.newrent = double.Parse(reader.GetValue(6).ToString());

                            }

                            catch

                            {

                                userInfo.newrent = 0;

                            }


                            try

                            {

                                userInfo.lxrent = double.Parse(reader.GetValue(7).ToString());

                            }

                            catch

                            {

                                userInfo.lxrent = 0;

                            }


                             userTel = System.Convert.ToString(reader.GetValue(8));

                        if (userTel != "")

                            userInfo.usertel = reader.GetString(5) + "," + userTel;

                        else

                            userInfo.usertel = reader.GetString(5);


							item = new ListViewItem();

							item.Tag = userInfo;

							item.Text = userInfo.userName;

							listView.Items.Add(item);

						}

					}

					finally

					{

						reader.Close();

					}

				}



			}

			



		}


		#endregion



		#region 事件响应

		/// <summary>

		/// 选择结算对象为用户

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void radUser_CheckedChanged(object sender, System.EventArgs e)

		{

			// The handler does not test radUser.Checked, so it also runs when the radio is being
			// cleared. Checking radDeposit can fire the pay-type handlers, but the ListUser(0)
			// call at the end decides the final list.
			radMonth.Enabled = true;

			radDeposit.Enabled = true;

			radDeposit.Checked = true;

			

			chkForce.Checked=false;

			chkForce.Enabled=false;



			chkAll.Checked=false;

			chkAll.Enabled=true;



			ListUser(0);

		}

		

		/// <summary>

		/// 选择结算对象为部门

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void radDept_CheckedChanged(object sender, System.EventArgs e)

		{

			// radImme stays enabled in department mode, and chkForce becomes available. chkAll is
			// disabled because item checks here spread to child departments.
			radDeposit.Enabled = false;

			radMonth.Enabled = false;

			chkForce.Checked=false;

			chkForce.Enabled=true;



			chkAll.Checked=false;

			chkAll.Enabled=false;



			listView.Items.Clear();



			string strSql = "select dept_id, dept_name, parent_dept from t_dept order by dept_name";



			// dtDept is kept for CheckChildDepts and QueryDeptTree. The typed Int32 columns make item
			// Tags hold ints and make Select on parent_dept compare numbers.
			dtDept = new DataTable();

			dtDept.Columns.Add(new DataColumn("dept_id", Type.GetType("System.Int32")));

			dtDept.Columns.Add(new DataColumn("dept_name", Type.GetType("System.String")));

			dtDept.Columns.Add(new DataColumn("parent_dept", Type.GetType("System.Int32")));



			// Either adapter opens and closes its own connection during Fill. The query runs each
			// time department mode is entered, so the list always reflects the current table.
			if (CDBService.UseDBType=="access")

			{

				OleDbDataAdapter da = new OleDbDataAdapter(strSql, CDBService.oleDbConnectionPara);

				da.Fill(dtDept);

			}

			else

			{

				SqlDataAdapter da = new SqlDataAdapter(strSql, CDBService.connectString);

				da.Fill(dtDept);

			}



			// Each item's Tag is the boxed Int32 dept_id. listView_ItemCheck and QueryPayDept
			// parse it back through ToString.
			for(int i = 0; i < dtDept.Rows.Count; i++)

			{

				ListViewItem item = new ListViewItem();

				item.Tag = dtDept.Rows[i]["dept_id"];

				item.Text = dtDept.Rows[i]["dept_name"].ToString();

				listView.Items.Add(item);

			}

		}



		/// <summary>

		/// 结算对象为用户

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void radDeposit_CheckedChanged(object sender, System.EventArgs e)

		{

			// CheckedChanged also fires on the radio being cleared, so switching between pay types
			// can reload the list more than once. The last handler to run decides what is shown.
			ListUser(0);

		}



		/// <summary>

		/// 结算对象为用户

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void radMonth_CheckedChanged(object sender, System.EventArgs e)

		{

			ListUser(1);

		}



		/// <summary>

		/// 结算对象为用户

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void radImme_CheckedChanged(object sender, System.EventArgs e)

		{

			ListUser(2);

		}





		/// <summary>

		/// 查询指定用户的话单

		/// </summary>

		/// <param name="userId"></param>

		/// <param name="strUserName"></param>

		/// <param name="dtStart"></param>

		/// <param name="dtEnd"></param>

		public void QueryPayUser(int userId, string strUserName, DateTime dtStart, DateTime dtEnd, double rent, string Usertel,double newrent,double lxrent)

		{



			// The category checkboxes are read once per call. An unchecked kind is left out of
			// both its own column and the total.
			bool isGJ = chkGJ.Checked;

			bool isGN = chkGN.Checked;

			bool isSH = chkSH.Checked;

			bool isXX = chkXX.Checked;

			bool isYD = chkYD.Checked;

			bool isGAT = chkGAT.Checked;

			bool isIP = chkIP.Checked;

			bool isJX = chkJX.Checked;

			bool isBJ = chkBJ.Checked;

			bool isHR = chkHR.Checked;

			



			//	ref:年份，month月份、day天数、hour小时、minute分钟、second秒钟

			string strSql="select  bill_kind, total_fee from t_bill";

			// Sums fees from t_billRecv whose recv_code is one of the user's numbers. It is run
			// only when chkHR is checked and fills the HR column.
			string strSqlRecv="select  sum(total_fee) from t_billRecv";

			string strWhere="";

			string strWhereRecv="";

			// Only the scratch table is cleared. Result rows are appended to t_billstat, so
			// repeated calls for several users or periods add up.
			dsQuery.t_billquery.Clear();



			try

			{

				if (CDBService.UseDBType=="access")

				{

					// Access takes date literals between # marks, while the other path quotes
					// them. Both bounds are inclusive, so a bill at exactly dtEnd counts.
					strWhere=" where (send_Date >= #" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "#  and ";

					strWhere=strWhere + "send_Date <= #" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") + "#)";

					

					// The receive filter is built before user_id is appended, so it matches on
					// phone number and time only. Quotes are doubled and commas become separators,
					// so Usertel "123,456" gives recv_code in ('123','456'). Appending "" turns a
					// null Usertel into in ('').
					strWhereRecv=strWhere + " and recv_code in ('"+(Usertel + "").Replace("'", "''").Replace(",", "','")+"')";

					strWhere =strWhere + " and user_id = " + userId;



					OleDbDataAdapter da = new OleDbDataAdapter(strSql + strWhere, CDBService.oleDbConnectionPara);

					da.Fill(dsQuery.t_billquery);

				}

				else

				{

					strWhere=" where (send_Date >='" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "'  and ";

					strWhere=strWhere + "send_Date <= '" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") + "')";

					strWhereRecv=strWhere + " and recv_code in ('"+(Usertel + "").Replace("'", "''").Replace(",", "','")+"')";
					strWhere =strWhere + " and user_id = " + userId;



					SqlDataAdapter da = new SqlDataAdapter(strSql + strWhere, CDBService.connectString);

					da.Fill(dsQuery.t_billquery);

				}



			}

			catch (Exception e)

			{

				// On a failed fill the error is shown and this period gets no row.
				MessageBox.Show(e.ToString());

				return;

			}



			double fGJ = 0;			//国际

			double fGN = 0;			//国内

			double fSH = 0;			//市话

			double fJX = 0;			//郊县

			double fXX = 0;			//信息台

			double fYD = 0;         //移动

			double fGAT = 0;		//港澳台

			double fIP = 0;			//IP

			double fBJ = 0;			//本局

			double fHR = 0;			//被叫

			double fTotal = 0;



			// bill_kind maps 0 to GJ, 1 to GN, 2 to JX, 3 to XX, 4 to SH, 5 to YD, 6 to GAT, 7 to
			// IP and 8 to BJ. Any other kind is skipped and left out of fTotal. A null kind or fee
			// makes Parse throw here, outside the try.
			for(int i=0; i<dsQuery.t_billquery.Count; i++)

			{

				int iKind = int.Parse(dsQuery.t_billquery[i]["bill_kind"].ToString());

				double fFee = double.Parse(dsQuery.t_billquery[i]["total_fee"].ToString());



				switch(iKind)

				{

					case 0:

						if (isGJ)

						{

							fGJ += fFee;

							fTotal += fFee;

						}												

						break;

					case 1:

						if (isGN)

						{

							fGN += fFee;

							fTotal += fFee;

						}

						break;

					case 2:

						if (isJX)

						{

							fJX += fFee;

							fTotal += fFee;

						}

						break;

					case 3:

						if (isXX)

						{

							fXX += fFee;

							fTotal += fFee;

						}

						break;

					case 4:

						if (isSH)

						{

							fSH += fFee;

							fTotal += fFee;

						}

						break;

					case 5:

						if (isYD)

						{

							fYD += fFee;

							fTotal += fFee;

						}

						break;

					case 6:

						if (isGAT)

						{

							fGAT += fFee;

							fTotal += fFee;

						}

						break;

					case 7:

						if (isIP)

						{

							fIP += fFee;

							fTotal += fFee;

						}

						break;

					case 8:

						if (isBJ)

						{

							fBJ += fFee;

							fTotal += fFee;

						}

						break;

				}

			}



			// SUM over no rows returns a DB null, whose ToString is empty, so fHR stays 0.
			if(isHR)

			{

				//HR

				object objValue = CDBService.ExecuteScalar(strSqlRecv + strWhereRecv);

				if(objValue.ToString() != "")

				{

					fHR = double.Parse(objValue.ToString());

					fTotal += fHR;

				}

			}

			// total_fee is the counted call fees plus the three rents. For example, fees of 12.5
			// with rent 20, newrent 5 and lxrent 3 give 40.5. Deposit and immediate callers pass 0
			// rents, so their total is the call fees alone. This overload leaves dep_id unset.
			DataRow dr = dsQuery.t_billstat.NewRow();

			dr["user_id"] = userId;

			dr["user_name"] = strUserName;

			dr["user_phone"] = Usertel;

			dr["start_date"] = dtStart.ToString("yyyy-MM-dd HH:mm:ss");

			dr["end_date"] = dtEnd.ToString("yyyy-MM-dd HH:mm:ss");

			dr["total_fee"] = fTotal + rent + newrent + lxrent;

			dr["rent"] = rent;

            dr["new_rent"] = newrent;

            dr["lx_rent"] = lxrent;


			dr["SH"] = fSH;

			dr["JX"] = fJX;

			dr["XX"] = fXX;

			dr["YD"] = fYD;

			dr["GJ"] = fGJ;

			dr["GN"] = fGN;

			dr["GAT"] = fGAT;

			dr["IP"] = fIP;

			dr["BJ"] = fBJ;

			dr["HR"] = fHR;			

			dsQuery.t_billstat.Rows.Add(dr);

		}



        /// <summary>
        /// Same calculation as the overload above, but the row is tagged with dep_id so
        /// QueryPaySingleDept can select its own rows when summing. Here the date clause is built
        /// once, outside the try.
        /// </summary>
        public void QueryPayUser(int dep_id,int userId, string strUserName, DateTime dtStart, DateTime dtEnd, double rent, string Usertel, double newrent, double lxrent)
        {



            bool isGJ = chkGJ.Checked;

            bool isGN = chkGN.Checked;

            bool isSH = chkSH.Checked;

            bool isXX = chkXX.Checked;

            bool isYD = chkYD.Checked;

            bool isGAT = chkGAT.Checked;

            bool isIP = chkIP.Checked;

            bool isJX = chkJX.Checked;

            bool isBJ = chkBJ.Checked;

            bool isHR = chkHR.Checked;





            //	ref:年份，month月份、day天数、hour小时、minute分钟、second秒钟

            string strSql = "select  bill_kind, total_fee from t_bill ";

            string strSqlRecv = "select  sum(total_fee) from t_billRecv ";

            string strWhere = "";

            if (CDBService.UseDBType == "access")
            {
                strWhere = " where (send_Date >= #" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "#  and ";
                strWhere = strWhere + "send_Date <= #" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") + "#)";

            }
            else
            {
                strWhere = " where (send_Date >= '" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "'  and ";
                strWhere = strWhere + "send_Date <= '" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            }



            // Built from the date clause before user_id is added, with the same quoting and comma
            // splitting as the other overload.
            string strWhereRecv = strWhere + " and recv_code in ('" + (Usertel + "").Replace("'", "''").Replace(",", "','") + "')";

            strWhere = strWhere + " and user_id = " + userId;



            dsQuery.t_billquery.Clear();



            try
            {
                if (CDBService.UseDBType == "access")
                {
                    OleDbDataAdapter da = new OleDbDataAdapter(strSql + strWhere, CDBService.oleDbConnectionPara);
                    da.Fill(dsQuery.t_billquery);
                }
                else
                {
                    SqlDataAdapter da = new SqlDataAdapter(strSql + strWhere, CDBService.connectString);
                    da.Fill(dsQuery.t_billquery);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return;
            }



            double fGJ = 0;			//国际

            double fGN = 0;			//国内

            double fSH = 0;			//市话

            double fJX = 0;			//郊县

            double fXX = 0;			//信息台

            double fYD = 0;         //移动

            double fGAT = 0;		//港澳台

            double fIP = 0;			//IP

            double fBJ = 0;			//本局

            double fHR = 0;			//被叫

            double fTotal = 0;



            for (int i = 0; i < dsQuery.t_billquery.Count; i++)
            {
                int iKind = int.Parse(dsQuery.t_billquery[i]["bill_kind"].ToString());
                double fFee = double.Parse(dsQuery.t_billquery[i]["total_fee"].ToString());



                switch (iKind)
                {
                    case 0:
                        if (isGJ)
                        {
                            fGJ += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 1:
                        if (isGN)
                        {
                            fGN += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 2:
                        if (isJX)
                        {
                            fJX += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 3:
                        if (isXX)
                        {
                            fXX += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 4:
                        if (isSH)
                        {
                            fSH += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 5:
                        if (isYD)
                        {
                            fYD += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 6:
                        if (isGAT)
                        {
                            fGAT += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 7:
                        if (isIP)
                        {
                            fIP += fFee;
                            fTotal += fFee;
                        }
                        break;
                    case 8:
                        if (isBJ)
                        {
                            fBJ += fFee;
                            fTotal += fFee;
                        }
                        break;

                }
            }



            if (isHR)
            {
                //HR
                object objValue = CDBService.ExecuteScalar(strSqlRecv + strWhereRecv);
                if (objValue.ToString() != "")
                {
                    fHR = double.Parse(objValue.ToString());
                    fTotal += fHR;
                }
            }

            DataRow dr = dsQuery.t_billstat.NewRow();
            dr["dep_id"] = dep_id;
            dr["user_id"] = userId;
            dr["user_name"] = strUserName;
            dr["user_phone"] = Usertel;
            dr["start_date"] = dtStart.ToString("yyyy-MM-dd HH:mm:ss");
            dr["end_date"] = dtEnd.ToString("yyyy-MM-dd HH:mm:ss");
            dr["total_fee"] = fTotal + rent + newrent + lxrent;
            dr["rent"] = rent;
            dr["new_rent"] = newrent;
            dr["lx_rent"] = lxrent;

            dr["SH"] = fSH;

            dr["JX"] = fJX;

            dr["XX"] = fXX;

            dr["YD"] = fYD;

            dr["GJ"] = fGJ;

            dr["GN"] = fGN;

            dr["GAT"] = fGAT;

            dr["IP"] = fIP;

            dr["BJ"] = fBJ;

            dr["HR"] = fHR;

            dsQuery.t_billstat.Rows.Add(dr);
        }


        /// <summary>

		///结算话单

		/// </summary>

		public void QueryPay()

		{

			// Results are cleared first, so each query replaces the grid contents. Only checked
			// items are settled.
			dsQuery.t_billstat.Clear();

            

			

			bool isLastPayDate = chkLastPayDate.Checked;

			// btnPay_Click has already checked that this is within 1 to 28.
			int settleDay = int.Parse(numPayDate.Value.ToString());

			DateTime dtLastSettleDay;



          
			// The date comes from the picker and the time of day from the separate time editor.
			DateTime dtStart = DateTime.Parse(dptStartDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deStartTime.Value).ToString("HH:mm:ss"));

			DateTime dtEnd = DateTime.Parse(dptEndDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deEndTime.Value).ToString("HH:mm:ss"));

            // dtLastSettleDay is midnight on the settle day in the month of the picker end date. It is
            // computed before chkNow replaces dtEnd. For example, an end on the 20th with settle
            // day 5 gives the 5th of that month at 00:00.
            dtLastSettleDay = new DateTime(dtEnd.Year, dtEnd.Month, settleDay);

			

			if (chkNow.Checked)

			{

				dtEnd = DateTime.Now;

			}



			// Runs only in user mode. btnPay_Click sends department mode to QueryPayDept.
			if (radUser.Checked)

			{

				for(int i =0; i < listView.Items.Count; i++)

				{

					if (!listView.Items[i].Checked)

						continue;

                    CUserInfo userInfo = listView.Items[i].Tag as CUserInfo;

                    

				// The pay type is compared with the same strings ListUser used to load the users.
				if (userInfo.payType == "押金结算")

				{

					// dtStart is shared across the loop. With isLastPayDate off, every user starts
					// at the picker start. With it on, each user's stored date replaces it. A
					// missing date falls back to the fixed start in code.
					if (isLastPayDate)

					{

						string strSql = "select last_paydate from t_user where user_id = " + userInfo.userId;

						object lastPaydate = CDBService.ExecuteScalar(strSql);

						if (lastPaydate == null || lastPaydate.ToString()=="")

						{

							dtStart = DateTime.Parse("2005-01-01 00:00:00");

						}

						else

						{

							// last_paydate holds the end_date text that btnPayBill_Click writes
							// back, in the form yyyy-MM-dd HH:mm:ss.
							dtStart = DateTime.Parse(lastPaydate.ToString());

						}

					}

					// Deposit users get one row for the whole range and no rent.
					QueryPayUser(userInfo.userId, userInfo.userName, dtStart, dtEnd, 0, userInfo.usertel,0,0);

				}

				else if (userInfo.payType == "按月结算")

				{

					if (isLastPayDate)

					{

						string strSql = "select last_paydate from t_user where user_id = " + userInfo.userId;

						object lastPaydate = CDBService.ExecuteScalar(strSql);

						if (lastPaydate == null || lastPaydate.ToString()=="")

						{

							dtStart = DateTime.Parse("2005-01-01 00:00:00");

						}

						else

						{

							dtStart = DateTime.Parse(lastPaydate.ToString());

						}

					}



					// The first period ends one second before midnight on the settle day of the
					// month after dtStart; as in QueryPaySingleDept, this keeps neighbouring periods
					// from sharing a second, since both query bounds are inclusive. Take a start on
					// the 10th, settle day 5, and an end on the 20th two months later. The loop below
					// adds 10th→4th 23:59:59 and 5th→4th 23:59:59, each with full rent. Only with
					// chkForce is 5th→20th added as well. If no whole period fits before dtLastSettleDay and
					// chkForce is off, the user gets no row.
					DateTime dtNextMonth = dtStart.AddMonths(1);

					// new DateTime with settleDay relies on the 1 to 28 check so that it does not
					// throw for short months.
					DateTime dtPeriodEnd = new DateTime(dtNextMonth.Year, dtNextMonth.Month, settleDay,0,0,0);

					dtPeriodEnd = dtPeriodEnd.AddSeconds(-1.0);

					DateTime dtPeriodStart = dtStart;

					// With chkForce on, a period whose end passes dtEnd is cut off at dtEnd. A
					// trailing partial period from dtPeriodStart to dtEnd is added only when dtEnd
					// lies past dtLastSettleDay, and it also carries full rent.
					if (chkForce.Checked)

					{

						while (dtPeriodEnd <= dtLastSettleDay)

						{

							if (dtPeriodEnd >= dtEnd)

							{

								QueryPayUser(userInfo.userId, userInfo.userName, dtPeriodStart, dtEnd, userInfo.rent, userInfo.usertel,userInfo.newrent,userInfo.lxrent);

							}

							else

							{

								QueryPayUser(userInfo.userId, userInfo.userName, dtPeriodStart, dtPeriodEnd, userInfo.rent, userInfo.usertel, userInfo.newrent, userInfo.lxrent);

							}

							// The next period starts one second after the last one ends and lasts
							// one month less one second. A period starting on the 5th at 00:00:00
							// therefore ends on the 4th of the next month at 23:59:59.
							dtPeriodStart = dtPeriodEnd.AddSeconds(1.0); 

							dtPeriodEnd = dtPeriodStart.AddMonths(1);

							dtPeriodEnd = dtPeriodEnd.AddSeconds(-1.0);

						}



						if (dtEnd > dtLastSettleDay)

							QueryPayUser(userInfo.userId, userInfo.userName, dtPeriodStart, dtEnd, userInfo.rent, userInfo.usertel, userInfo.newrent, userInfo.lxrent);

					}

					else

					{

						// Without chkForce, only whole periods ending on or before dtLastSettleDay
						// are added, and they are never cut off at dtEnd.
						while (dtPeriodEnd <= dtLastSettleDay)

						{

							QueryPayUser(userInfo.userId, userInfo.userName, dtPeriodStart, dtPeriodEnd, userInfo.rent, userInfo.usertel, userInfo.newrent, userInfo.lxrent);

							dtPeriodStart = dtPeriodEnd.AddSeconds(1.0); 

							dtPeriodEnd = dtPeriodStart.AddMonths(1);

							dtPeriodEnd = dtPeriodEnd.AddSeconds(-1.0);

						}

					}

				}

				else

				{

					// Covers immediate users and any other pay type: one row over the range with
					// no rent, as for deposit users.
					if (isLastPayDate)

					{

						string strSql = "select last_paydate from t_user where user_id = " + userInfo.userId;

						object lastPaydate = CDBService.ExecuteScalar(strSql);

						if (lastPaydate == null || lastPaydate.ToString()=="")

						{

							dtStart = DateTime.Parse("2005-01-01 00:00:00");

						}

						else

						{

							dtStart = DateTime.Parse(lastPaydate.ToString());

						}

					}

					QueryPayUser(userInfo.userId, userInfo.userName, dtStart, dtEnd, 0, userInfo.usertel, 0, 0);

				}

					

				}

			}

		}
        /// <summary>

		/// 按指定部门结算话单

		/// </summary>

		/// <param name="deptId"></param>

		public void QueryPaySingleDept(int deptId)

		{

			

			// Loads every user of the department, whatever the pay type and list checks, into
			// arrayUser. It then adds rows tagged with deptId and ends with one summary row for
			// the department.
			ArrayList arrayUser = new ArrayList();

			// Same column order as in ListUser, so the positional reads below match.
			string strSql = "select user_id, user_name, last_paydate, pay_type, rent,tel1,new_rent,lx_rent,tel2 from t_user where dept_id = " 

				+ deptId + " order by user_name";



			if (CDBService.UseDBType=="access")

			{

				OleDbDataReader reader;

				reader = CDBService.ExecuteReader(strSql);

				if (reader!=null)

				{

					CUserInfo userInfo;

					while (reader.Read())

					{

						userInfo = new CUserInfo();					

						userInfo.userId = reader.GetInt32(0);

						userInfo.userName = reader.GetString(1);

						try

						{

							userInfo.lastPaydate = reader.GetString(2);

						}

						catch

						{

							userInfo.lastPaydate = "";

						}



						userInfo.payType= reader.GetString(3);

						try

						{

							userInfo.rent = double.Parse(reader.GetValue(4).ToString());

						}

						catch

						{

							userInfo.rent = 0;

						}
                        try
                        {
                            userInfo.newrent = double.Parse(reader.GetValue(6).ToString());
                        }
                        catch
                        {
                            userInfo.newrent = 0;
                        }
                        try
                        {
                            userInfo.lxrent = double.Parse(reader.GetValue(7).ToString());
                        }
                        catch
                        {
                            userInfo.lxrent = 0;
                        }
                        // Builds the same "tel1" or "tel1,tel2" value that ListUser uses. An empty
                        // or null tel2 adds nothing.
                        userInfo.usertel = reader.GetString(5) + (System.Convert.ToString(reader.GetValue(8)) != "" ? "," + reader.GetValue(8) : "");





						arrayUser.Add(userInfo);

					}

					reader.Close();

				}

			}

			else

			{

				SqlDataReader reader;

				reader = CDBService.ExecuteReaderSQL(strSql);

				if (reader!=null)

				{

					CUserInfo userInfo;

					while (reader.Read())

					{

						userInfo = new CUserInfo();					

						userInfo.userId = reader.GetInt32(0);

						userInfo.userName = reader.GetString(1);

						try

						{

							userInfo.lastPaydate = reader.GetString(2);

						}

						catch

						{

							userInfo.lastPaydate = "";

						}



						userInfo.payType= reader.GetString(3);

						try

						{

							userInfo.rent = double.Parse(reader.GetValue(4).ToString());

						}

						catch

						{

							userInfo.rent = 0;

						}
                        try
                        {
                            userInfo.newrent = double.Parse(reader.GetValue(6).ToString());
                        }
                        catch
                        {
                            userInfo.newrent = 0;
                        }
                        try
                        {
                            userInfo.lxrent = double.Parse(reader.GetValue(7).ToString());
                        }
                        catch
                        {
                            userInfo.lxrent = 0;
                        }
                        userInfo.usertel = reader.GetString(5) + (System.Convert.ToString(reader.GetValue(8)) != "" ? "," + reader.GetValue(8) : "");


						arrayUser.Add(userInfo);

					}

					reader.Close();

				}

			}

			

			// Settle day, start and end are read the same way as in QueryPay. dtLastSettleDay is
			// only used by the path without chkForce.
			bool isLastPayDate = chkLastPayDate.Checked;

			int settleDay = int.Parse(numPayDate.Value.ToString());

			DateTime dtLastSettleDay; 

			// Here dtLastSettleDay uses today's month, not the month of the end date as in QueryPay.
			dtLastSettleDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, settleDay);
			DateTime dtStart = DateTime.Parse(dptStartDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deStartTime.Value).ToString("HH:mm:ss"));

			DateTime dtEnd = DateTime.Parse(dptEndDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deEndTime.Value).ToString("HH:mm:ss"));

			if (chkNow.Checked)

			{

				dtEnd = DateTime.Now;

			}



			for (int i = 0; i < arrayUser.Count; i++)

			{

				CUserInfo userInfo = arrayUser[i] as CUserInfo;

				if (userInfo.payType == "押金结算")

				{

					if (isLastPayDate)

					{

						// Uses the last pay date read along with the user list rather than a new
						// query. A null value was already turned into "" by the catch, which leads
						// to the fixed fallback start.
						if (userInfo.lastPaydate.Trim() == "")

						{

							dtStart = DateTime.Parse("2005-01-01 00:00:00");

						}

						else

						{

							dtStart = DateTime.Parse(userInfo.lastPaydate);

						}

					}

					// Deposit users get one row over the whole range with no rent, tagged with
					// this department.
					QueryPayUser(deptId,userInfo.userId, userInfo.userName, dtStart, dtEnd, 0, userInfo.usertel,0,0);



				}

				else 

				{

					if (isLastPayDate)

					{

						if (userInfo.lastPaydate.Trim() == "")

						{

							dtStart = DateTime.Parse("2005-01-01 00:00:00");

						}

						else

						{

							dtStart = DateTime.Parse(userInfo.lastPaydate);

						}

					}



					DateTime dtNextMonth = dtStart.AddMonths(1);

					DateTime dtPeriodEnd = new DateTime(dtNextMonth.Year, dtNextMonth.Month, settleDay,0,0,0);

					dtPeriodEnd = dtPeriodEnd.AddSeconds(-1.0);

					DateTime dtPeriodStart = dtStart;

					// Here chkForce bounds the loop by dtEnd, then adds the remainder. Take a
					// start on the 10th, settle day 5, and an end on the 20th of the next month.
					// The loop adds 10th to 4th 23:59:59 and stops, then 5th to 20th is added as
					// the remainder.
					if (chkForce.Checked)

					{

						while (dtPeriodEnd <= dtEnd)

						{

							QueryPayUser(deptId, userInfo.userId, userInfo.userName, dtPeriodStart, dtPeriodEnd, userInfo.rent, userInfo.usertel, userInfo.newrent, userInfo.lxrent);

							

							dtPeriodStart = dtPeriodEnd.AddSeconds(1.0); 

							dtPeriodEnd = dtPeriodStart.AddMonths(1);

							dtPeriodEnd = dtPeriodEnd.AddSeconds(-1.0);

						}



						if (dtEnd > dtPeriodStart)

							QueryPayUser(deptId, userInfo.userId, userInfo.userName, dtPeriodStart, dtEnd, userInfo.rent, userInfo.usertel, userInfo.newrent, userInfo.lxrent);

					}

					else

					{

						// Without chkForce only whole periods ending by the settle day of the
						// current month are added.
						while (dtPeriodEnd <= dtLastSettleDay)

						{

							QueryPayUser(deptId, userInfo.userId, userInfo.userName, dtPeriodStart, dtPeriodEnd, userInfo.rent, userInfo.usertel, userInfo.newrent, userInfo.lxrent);

							

							dtPeriodStart = dtPeriodEnd.AddSeconds(1.0); 

							dtPeriodEnd = dtPeriodStart.AddMonths(1);

							dtPeriodEnd = dtPeriodEnd.AddSeconds(-1.0);

						}

					}

				}



			}



			double sumfGJ = 0;			//国际

			double sumfGN = 0;			//国内

			double sumfSH = 0;			//市话

			double sumfXX = 0;			//信息台

			double sumfYD = 0;         //移动

			double sumfGAT = 0;		//港澳台

			double sumfIP = 0;			//IP

			double sumfJX = 0;			//郊县

			double sumfBJ = 0;			//本局

			double sumfHR = 0;			//被叫

			double sumTotal = 0;

			double sumRent = 0;			//月租费

			double sumNewRent = 0;		//彩铃费

			double sumLxRent = 0;		//来电显示费



			// Picks every row tagged with this department, which the calls above just added. The
			// summary row added below sets no dep_id, so a later Select does not count it again.
			DataRow[] drList = dsQuery.t_billstat.Select("dep_id= " + deptId);



			for(int i=0; i<drList.Length; i++)

			{

				

				// Values go through ToString before conversion, so each column must hold a number.
				// The QueryPayUser overloads always set these columns.
				sumTotal = Convert.ToDouble(drList[i]["total_fee"].ToString())+sumTotal;

				sumRent = Convert.ToDouble(drList[i]["rent"].ToString()) + sumRent;
                sumNewRent = Convert.ToDouble(drList[i]["new_rent"].ToString()) + sumNewRent;
                sumLxRent = Convert.ToDouble(drList[i]["lx_rent"].ToString()) + sumLxRent;

				sumfSH = Convert.ToDouble(drList[i]["SH"].ToString()) + sumfSH;

				sumfJX = Convert.ToDouble(drList[i]["JX"].ToString()) + sumfJX;

				sumfXX = Convert.ToDouble(drList[i]["XX"].ToString()) + sumfXX;

				sumfYD = Convert.ToDouble(drList[i]["YD"].ToString()) + sumfYD;

				sumfGJ = Convert.ToDouble(drList[i]["GJ"].ToString()) + sumfGJ;

				sumfGN = Convert.ToDouble(drList[i]["GN"].ToString()) + sumfGN;

				sumfGAT = Convert.ToDouble(drList[i]["GAT"].ToString()) + sumfGAT;			

				sumfIP = Convert.ToDouble(drList[i]["IP"].ToString()) + sumfIP;

				sumfBJ = Convert.ToDouble(drList[i]["BJ"].ToString()) + sumfBJ;

				sumfHR = Convert.ToDouble(drList[i]["HR"].ToString()) + sumfHR;

			}



			// The summary row puts the department id in user_id and appends the summary suffix to
			// the name. btnPayBill_Click looks for that suffix to skip such rows. Phone and dates
			// are left empty.
			string strDeptName = CDBService.ExecuteScalarStr("SELECT dept_name  FROM t_dept  WHERE (dept_id = " + deptId +")");

			DataRow dr = dsQuery.t_billstat.NewRow();

			dr["user_id"] = deptId;

			dr["user_name"] = strDeptName + " 汇总";

			dr["total_fee"] = sumTotal;

			dr["rent"] = sumRent;
            dr["new_rent"] = sumNewRent;


            dr["lx_rent"] = sumLxRent;

			dr["SH"] = sumfSH;

			dr["JX"] = sumfJX;

			dr["XX"] = sumfXX;

			dr["YD"] = sumfYD;

			dr["GJ"] = sumfGJ;

			dr["GN"] = sumfGN;

			dr["GAT"] = sumfGAT;

			dr["IP"] = sumfIP;

			dr["BJ"] = sumfBJ;

			dr["HR"] = sumfHR;			

			dsQuery.t_billstat.Rows.Add(dr);



		}



		public void QueryDeptTree(int deptId)

		{

			// Reads from dtDept, so department mode must have loaded it first.
			DataRow[] deptList = dtDept.Select("parent_dept= " + deptId);



			for(int i = 0; i < deptList.Length; i++)

			{

				if (arrayDept.Contains(deptId))

				{

					continue;

				}

				else

				{

					QueryPaySingleDept(deptId);			

					QueryDeptTree(deptId);

					QueryDeptTree(int.Parse(deptList[i]["dept_id"].ToString()));

				}



			}

		}

		/// <summary>
		/// Ids of the departments settled in the current QueryPayDept run. It is cleared at the
		/// start of each run, so a department that is checked twice, for example by
		/// CheckChildDepts, is settled once.
		/// </summary>
		public ArrayList arrayDept = new ArrayList();

		/// <summary>

		///结算话单

		/// </summary>

		public void QueryPayDept()

		{

			// Results are cleared before the empty check, so pressing query with nothing checked
			// empties the grid.
			dsQuery.t_billstat.Clear();

			if (listView.CheckedItems.Count < 1)

				return;



			arrayDept.Clear();



			for(int i =0; i < listView.CheckedItems.Count; i++)

			{				

				// The Tag is the Int32 dept_id set by radDept_CheckedChanged. It is parsed back
				// from its text.
				int iDeptId = int.Parse(listView.CheckedItems[i].Tag.ToString());

				if (arrayDept.Contains(iDeptId))

				{

					continue;

				}

				else

				{

					QueryPaySingleDept(iDeptId);

					// The id is recorded right after settling, before the tree walk, so later
					// checked items with the same id are skipped.
					arrayDept.Add(iDeptId);

					QueryDeptTree(iDeptId);

				}



			}

		}



		/// <summary>

		/// 查询话单

		/// </summary>

		/// <param name="strSql"></param>

		public void Retrieve(string strSql)

		{

			// Fills t_bill from the caller's SQL and rebinds the grid to it. This replaces the
			// statistics view, so the Init captions no longer apply. After an error the grid is
			// still rebound to whatever was filled.
			dsQuery.t_bill.Clear();

			try

			{

				if (CDBService.UseDBType=="access")

				{

					OleDbDataAdapter sqlDA = new OleDbDataAdapter(strSql, CDBService.oleDbConnectionPara);

					sqlDA.Fill(dsQuery.t_bill);

				}

				else

				{

					SqlDataAdapter sqlDA = new SqlDataAdapter(strSql, CDBService.connectString);

					sqlDA.Fill(dsQuery.t_bill);

				}

			}

			catch(Exception e)

			{

				MessageBox.Show(e.ToString());

			}



			fgBill.DataSource = dsQuery.t_bill;

		}

		#endregion



		#region 事件响应

		

		/// <summary>

		/// 打印话单

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void btnPrint_Click(object sender, System.EventArgs e)

		{

			// Nothing is printed when there are no result rows.
			if (dsQuery.t_billstat.Rows.Count==0)

				return;



			// The title is built from the pickers. It does not show the chkNow time or per-user
			// last pay dates used in the query.
			string strTitle = dptStartDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deStartTime.Value).ToString("HH:mm:ss");

			strTitle = strTitle + " - " + dptEndDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deEndTime.Value).ToString("HH:mm:ss");

			// The stored print option chooses the layout. The note layout gets the title and the
			// list layout gets an empty title.
			if (radNote.Checked)

			{

				CGridPrinter gridPrint = new CGridPrinter(dsQuery.Tables["t_billstat"],strTitle);

				gridPrint.PrintBillSendStat();



			}

			else

			{

				CGridPrinter gridPrint = new CGridPrinter(dsQuery.t_billstat, "");

				gridPrint.PrintBillStat();



			}



		}



		/// <summary>

		/// 关闭窗口

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void btnClose_Click(object sender, System.EventArgs e)

		{

			// Closes the whole host form, not just this control.
			this.ParentForm.Close();

		}



		/// <summary>

		/// 另存为Excel

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void btnSaveAs_Click(object sender, System.EventArgs e)

		{

			if (dsQuery.t_billstat.Rows.Count==0)

				return;



			// Writes to the application startup folder, with a file name stamped to the second.
			// The export includes the fixed header cells.
			string strFile = Application.StartupPath+"\\结算"  + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";

			try

			{

				fgBill.SaveExcel(strFile, "结算",C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells);

				MessageBox.Show("成功保存文件:" + strFile);

			}

			catch(Exception ex)

			{

				MessageBox.Show("存Excle出错. " + ex.ToString());
            }


        }



        /// <summary>

        /// 付款

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void btnPayBill_Click(object sender, System.EventArgs e)

		{

			// Row and RowSel can be in either order, so the range is put in order first. Row 0 is
			// the header, so an index below 1 means no data row is selected.
			int iStart = Math.Min(fgBill.RowSel, fgBill.Row);

			int iEnd = Math.Max(fgBill.RowSel, fgBill.Row);

			if((iStart < 1)||(iEnd<1))

			{

				MessageBox.Show("请选中要付讫的用户!");

				return;

			}



			if (MessageBox.Show(this, "是否决定付讫?", "提示", MessageBoxButtons.YesNo) == DialogResult.No)

				return;



			// The two lists run in parallel. arrayUser[i] is a user id as text and arrayPayDate[i]
			// is that user's settle end.
			ArrayList arrayUser = new ArrayList();		//用户ID

			ArrayList arrayPayDate = new ArrayList();	//上次付款时间





			for(int i = iStart; i <= iEnd; i++)

			{

				// Skips department summary rows, found by the suffix that QueryPaySingleDept adds
				// to the name.
				if (fgBill[i, 2].ToString().IndexOf(" 汇总")>0)

					continue;

				

				string strUserId = fgBill[i, 1].ToString();

				int iPos = arrayUser.IndexOf(strUserId);

				if (iPos>-1)

				{

					// When a user has several period rows, the latest end date is kept. Rows
					// ending on the 4th of one month and the 4th of the next keep the later one.
					if (DateTime.Parse(fgBill[i, 5].ToString()) > DateTime.Parse(arrayPayDate[iPos].ToString()))

					{

						arrayPayDate[iPos] = fgBill[i, 5].ToString();

					}

				}

				else

				{

					arrayUser.Add(strUserId);

					arrayPayDate.Add(fgBill[i, 5].ToString());

				}



			}

			

			//处理押金结算用户

			if (radDeposit.Checked)

			{

				// radDeposit is only disabled in department mode and keeps its check. This
				// clearing can therefore run for a department statement as well, where only its
				// deposit users are cleared.
				if (chkClear.Checked)

				{

					// The parent and MDI parent forms are disabled while clearing runs and enabled
					// again both at the end and on the early return.
					WProcessBar processBar = new WProcessBar();

					processBar.RegisterProcessBar(0, arrayUser.Count);

					processBar.Show();



					this.ParentForm.Enabled = false;

					this.ParentForm.MdiParent.Enabled = false;						



					for(int i = 0; i < arrayUser.Count; i++)

					{

						//更改SB2100

						int iUserID = int.Parse(arrayUser[i].ToString());

						//断网

						string strUserCode = "";

						int iDelete_ID = -1;

						// Only deposit users match this query. For any other id no row is read, so
						// DedustUserLevel gets an empty code and -1, and the update below changes
						// nothing.
						string strUserSql = "select tel1, delete_id from t_user where user_id = " + iUserID + " and pay_type = '押金结算'";

						if (CDBService.UseDBType=="access")

						{

							OleDbDataReader reader = CDBService.ExecuteReader(strUserSql);

							if (reader!=null)

							{

								if(reader.Read())

								{

									strUserCode = reader.GetString(0);

									iDelete_ID = reader.GetInt32(1);

								}

								reader.Close();

							}

						}

						else

						{

							SqlDataReader reader = CDBService.ExecuteReaderSQL(strUserSql);

							if (reader!=null)

							{

								if(reader.Read())

								{

									strUserCode = reader.GetString(0);

									iDelete_ID = reader.GetInt32(1);

								}

								reader.Close();

							}



						}



						int nResult = 1;

						cFrameManager.DedustUserLevel(strUserCode, iDelete_ID, -1);

						if (nResult<0)

						{

							this.ParentForm.Enabled = true;

							this.ParentForm.MdiParent.Enabled = true;						

							processBar.Close();

							return;

						}



						//update user

						strUserSql = "update t_user set deposit_amount = 0 where user_id = " + iUserID + " and pay_type = '押金结算'";

						CDBService.ExecuteNonQuery(strUserSql);



						// Lets the progress window handle its cancel button. Cancelling stops the
						// deposit clearing, but the last_paydate updates below still run for every
						// selected user.
						Application.DoEvents();



						if (processBar.isCancel)

						{

							break;

						}





						processBar.PerformStep();

					}

					

					this.ParentForm.Enabled = true;

					this.ParentForm.MdiParent.Enabled = true;						

					processBar.Close();

				}

			}



			// Stores each user's latest end_date as the new last_paydate. If an update changes no
			// row, the method stops there, so later users stay unsettled and keep their grid rows.
			for(int i = 0; i < arrayUser.Count; i++)

			{

				int iRet = CDBService.ExecuteNonQuery("Update t_user set last_paydate = '" + arrayPayDate[i] + "' where user_id = " + arrayUser[i]);

				if (iRet<1)

					return;



				// Deleting the rows removes them from the bound grid. A user settled over several
				// periods loses all of them.
				DataRow[] drs = dsQuery.t_billstat.Select("user_id = " + arrayUser[i]);

				for(int j = 0; j < drs.Length; j++)

				{

					drs[j].Delete();

				}

			}

			// Stays disabled until the next query returns rows.
			btnPayBill.Enabled = false;

		}



		/// <summary>

		/// 查询

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void btnPay_Click(object sender, System.EventArgs e)

		{

			int settleDay=0;

			try

			{

				settleDay = int.Parse(numPayDate.Value.ToString());

				// The settle day is kept to 1..28 because QueryPay and QueryPaySingleDept call new
				// DateTime(year, month, settleDay) for arbitrary months. A day of 29 or more would
				// throw in a short February.
				if (settleDay < 1 || settleDay > 28)

				{

					MessageBox.Show("请填写正确的结算日!结算日范围 1-28");

					return;

				}

			}

			catch

			{

				MessageBox.Show("请填写正确的结算日!结算日范围 1-28");

				return;

			}

			// Builds start and end the same way QueryPay does. The range must have start before
			// end, and end must not be later than now.
			DateTime dtStart = DateTime.Parse(dptStartDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deStartTime.Value).ToString("HH:mm:ss"));

			DateTime dtEnd = DateTime.Parse(dptEndDate.Value.ToString("yyyy-MM-dd") + " " + ((DateTime)deEndTime.Value).ToString("HH:mm:ss"));

			if (chkNow.Checked)

				dtEnd = DateTime.Now;



			if (dtStart >= dtEnd)

			{

				MessageBox.Show("起始时间不能大于终了时间!");

				return;

			}



			if (dtEnd > DateTime.Now)

			{

				MessageBox.Show("终了时间不能大于当前时间!");

				return;

			}



			if (radDept.Checked)

			{

				QueryPayDept();

			}

			else

			{

				QueryPay();

			}



			fgBill.Styles.Alternate.BackColor = Color.FromArgb(197, 204, 102);



			// Paying is possible only after a query that produced rows.
			if (dsQuery.t_billstat.Rows.Count>0)

				btnPayBill.Enabled = true;

		}



		/// <summary>

		/// 是否使用上次结算时间

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void chkLastPayDate_CheckedChanged(object sender, System.EventArgs e)

		{

			// This handler is wired to both Click and CheckedChanged, so one click runs it twice.
			// Setting Enabled is harmless to repeat. With the box checked, QueryPay and
			// QueryPaySingleDept take each user's stored date instead of these pickers.
			if (chkLastPayDate.Checked)

			{

				dptStartDate.Enabled = false;

				deStartTime.Enabled = false;

			}

			else

			{

				dptStartDate.Enabled = true;

				deStartTime.Enabled = true;

			}

		}



		/// <summary>

		/// 是否采用当前时间

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void chkNow_CheckedChanged(object sender, System.EventArgs e)

		{

			// Both states reset the end pickers to now. After unchecking, the shown end is
			// therefore the moment of the click.
			dptEndDate.Enabled = !chkNow.Checked;

			deEndTime.Enabled = !chkNow.Checked;



			dptEndDate.Value = DateTime.Now;

			deEndTime.Value = DateTime.Now;

		}



		/// <summary>

		/// 选中部门的时候处理对应子部门

		/// </summary>

		/// <param name="sender"></param>

		/// <param name="e"></param>

		private void listView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)

		{

			// ItemCheck is raised before the item's Checked value changes, so the negated current
			// value is the new state passed on to the children.
			if (radDept.Checked)

			{

				CheckChildDepts(int.Parse(listView.Items[e.Index].Tag.ToString()), !listView.Items[e.Index].Checked);

			}

		}



		/// <summary>

		/// 获取物种部门子部门情况

		/// </summary>

		/// <param name="deptId"></param>

		public void CheckChildDepts(int deptId, bool isCheck)

		{

			// Finds the direct children through parent_dept and sets their items, then recurses to
			// cover every depth. Setting an item raises ItemCheck for it as well.
			DataRow[] drList = dtDept.Select("parent_dept= " + deptId);



			for(int i = 0; i < drList.Length; i++)

			{

				for(int j = 0; j < listView.Items.Count; j++)

				{

					if (listView.Items[j].Tag.ToString() == drList[i]["dept_id"].ToString())

					{

						listView.Items[j].Checked = isCheck;

						break;

					}

				}



				CheckChildDepts(int.Parse(drList[i]["dept_id"].ToString()), isCheck);

			}



		}



		private void numPayDate_TextChanged(object sender, System.EventArgs e)

		{

			// Nothing is saved during Init. After that, every text change is saved, including
			// values that btnPay_Click later rejects as outside 1 to 28.
			if (isOpen)

				return;



			CYBEMEX.Utility.CSystemOptionManager.SetValue("每月结算日", numPayDate.Value.ToString());

		}



		private void btnHelp_Click(object sender, System.EventArgs e)

		{



		}

		#endregion



		#region 用户结算信息基类

		/// <summary>
		/// One user's settlement data, filled by ListUser and QueryPaySingleDept. usertel is "tel1"
		/// or "tel1,tel2"; the rent fields are 0 when the database value is missing or not a
		/// number.
		/// </summary>
		public class CUserInfo

		{

			public int userId;

			public string userName;

			public string lastPaydate;

			public string payType;

			public double rent;

            public string usertel;
            public double newrent;
            public double lxrent;


		}

		#endregion



		private void chkClear_CheckedChanged(object sender, System.EventArgs e)

		{

			// Wired to both Click and CheckedChanged, so the option can be written twice per click
			// with the same value.
			if (chkClear.Checked)

			{

				CYBEMEX.Utility.CSystemOptionManager.SetValue("付讫清零", "1");

			}

			else

			{

				CYBEMEX.Utility.CSystemOptionManager.SetValue("付讫清零", "0");

			}

		}



		private void chkAll_CheckedChanged(object sender, System.EventArgs e)

		{

			// Setting each item raises ItemCheck. In user mode listView_ItemCheck does nothing,
			// and in department mode chkAll is disabled.
			for(int i = 0; i < listView.Items.Count; i++)

			{

				listView.Items[i].Checked = chkAll.Checked;

			}

		}



		private void chkHR_CheckedChanged(object sender, System.EventArgs e)

		{

			// Column 19 is 16+nBias+nIPGTColBeginIndex from Init, the HR column. It starts hidden.
			fgBill.Cols[19].Visible=chkHR.Checked;

		}



		private void radNote_CheckedChanged(object sender, System.EventArgs e)

		{

			// Both print radios fire on a switch, so only the one becoming checked writes the
			// option. This keeps the stored value in step with the selection.
			if (radNote.Checked)

			{

				CYBEMEX.Utility.CSystemOptionManager.SetValue("打印单据", "1");

			}

		}



		private void radList_CheckedChanged(object sender, System.EventArgs e)

		{

			if (radList.Checked)

			{

				CYBEMEX.Utility.CSystemOptionManager.SetValue("打印单据", "0");

			}

		}



		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)

		{

		

		}

	}

}
