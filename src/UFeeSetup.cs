/*
 * Edits the billing settings of one fee code on three tabs: a rate grid filtered by fee type,
 * eight discount schemes that each have three time bands and a holiday list, and other billing
 * options with outgoing-bill filter rules. The host calls InitData first; it stores feeCode, binds
 * the fee-type combo, prepares both grids against the shared dsFee data set, loads discount scheme
 * 0 and copies the stored CFee flags into the check boxes. After that, combo changes re-query the
 * grids using the combo's SelectedIndex. The discount tab writes t_discount back through a command
 * builder, and both save buttons put their values on the CFee object and persist it by fee code.
 * Filter rules are written straight to t_bill_filter_rule and mirrored in
 * CSystemOptionManager.arrayBillFilter and the list box.
 */
namespace CYBEMEX
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using CYBEMEX.Utility;

	/// <summary>
	/// 计费方式设定界面
	/// </summary>
	public class UFeeSetup : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Owner-drawn (DrawMode OwnerDrawFixed), so tabControl1_DrawItem paints every tab header.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpRatio;
		private System.Windows.Forms.TabPage tpDiscount;
		private System.Windows.Forms.Panel panel1;
		private CustomControlLibrary.ButtonXP btnFind;
		private CustomControlLibrary.ButtonXP btnClose;
		private CustomControlLibrary.ButtonXP btnModify;
		private CustomControlLibrary.ButtonXP btnDelete;
		private CustomControlLibrary.ButtonXP btnAdd;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Index 0-7 is used directly as the discount value in every t_discount and t_holiday query
		/// and in new holiday rows.
		/// </summary>
		private System.Windows.Forms.ComboBox cboDiscount;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox chkSeven;
		private System.Windows.Forms.CheckBox chkSix;
		private System.Windows.Forms.GroupBox groupBox4;
		private C1.Win.C1Input.C1NumericEdit numMonth;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label label7;
		private C1.Win.C1Input.C1NumericEdit numDay;
		private System.Windows.Forms.Label label6;
		private CustomControlLibrary.ButtonXP btnDeleteD;
		private CustomControlLibrary.ButtonXP btnAddD;
		private CustomControlLibrary.ButtonXP btnSaveD;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// The a/b/c Start and End editors are time-only (HH:mm:ss) for bands A, B and C.
		/// SetDiscount fills them from seq_no 0, 1 and 2, and btnSaveD reads them back.
		/// </summary>
		private C1.Win.C1Input.C1DateEdit cStart;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private C1.Win.C1Input.C1DateEdit cEnd;
		private C1.Win.C1Input.C1DateEdit bEnd;
		private C1.Win.C1Input.C1DateEdit bStart;
		private C1.Win.C1Input.C1DateEdit aEnd;
		private C1.Win.C1Input.C1DateEdit aStart;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox6;
		/// <summary>
		/// Integer rates from 0 to 100 per band: the DC fields feed Normal_Rate and the DH fields
		/// feed Holiday_Rate.
		/// </summary>
		private C1.Win.C1Input.C1NumericEdit cBaseDC;
		private C1.Win.C1Input.C1NumericEdit cBaseDH;
		private C1.Win.C1Input.C1NumericEdit bBaseDC;
		private C1.Win.C1Input.C1NumericEdit bBaseDH;
		private C1.Win.C1Input.C1NumericEdit aBaseDC;
		private System.Windows.Forms.Label label2;
		private C1.Win.C1Input.C1NumericEdit aBaseDH;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboFeeType;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Shared data set: t_feetype feeds cboFeeType, t_discount holds the band rows of the
		/// selected scheme, and the two grids bind their t_fee and t_holiday tables into it.
		/// </summary>
		private DSFee dsFee;
		/// <summary>
		/// Shows t_fee rows for feeCode and the selected fee type; its feeType is set before each
		/// re-query.
		/// </summary>
		private UGridFLFee uGridFLFee;
		private UGridFLHoliday uGridFLHoliday;
		private CustomControlLibrary.ButtonXP btnClose2;
		private System.Windows.Forms.TabPage tpOther;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.TextBox txtIP;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private CustomControlLibrary.ButtonXP btnClose3;
		private CustomControlLibrary.ButtonXP btnSaveO;
		private System.Windows.Forms.GroupBox groupBox8;
		/// <summary>
		/// radLocal0 and radLocal1 are hidden, but they are still written from and read back into
		/// isLocalSingleFee.
		/// </summary>
		private System.Windows.Forms.RadioButton radLocal1;
		private System.Windows.Forms.RadioButton radLocal0;
		private System.Windows.Forms.CheckBox chkLocal;
		private System.Windows.Forms.CheckBox chkRecv;
		private System.Windows.Forms.CheckBox chkIP;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.RadioButton radFen;
		private System.Windows.Forms.RadioButton radJiao;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBox11;
		private CustomControlLibrary.ButtonXP btnFilterDel;
		private CustomControlLibrary.ButtonXP btnFilterAdd;
		/// <summary>
		/// Both filter text boxes have MaxLength 1, so a rule is a one-character called-number
		/// prefix with a one-digit length.
		/// </summary>
		private System.Windows.Forms.TextBox txtFilterCodeLen;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtFilterCode;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ListBox lbFilterBill;

		/// <summary>
		/// 表示控件是否已打开
		/// </summary>
		public bool isOpen=false;

		/// <summary>
		/// 费率代码
		/// </summary>
		public int feeCode = 0;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public UFeeSetup()
		{
			// Only builds the controls; no data is loaded until InitData runs.
			InitializeComponent();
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpRatio = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.uGridFLFee = new CYBEMEX.UGridFLFee();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnFind = new CustomControlLibrary.ButtonXP();
			this.btnClose = new CustomControlLibrary.ButtonXP();
			this.btnModify = new CustomControlLibrary.ButtonXP();
			this.btnDelete = new CustomControlLibrary.ButtonXP();
			this.btnAdd = new CustomControlLibrary.ButtonXP();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cboFeeType = new System.Windows.Forms.ComboBox();
			this.tpDiscount = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnClose2 = new CustomControlLibrary.ButtonXP();
			this.cboDiscount = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.uGridFLHoliday = new CYBEMEX.UGridFLHoliday();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chkSeven = new System.Windows.Forms.CheckBox();
			this.chkSix = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.numMonth = new C1.Win.C1Input.C1NumericEdit();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numDay = new C1.Win.C1Input.C1NumericEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.btnDeleteD = new CustomControlLibrary.ButtonXP();
			this.btnAddD = new CustomControlLibrary.ButtonXP();
			this.btnSaveD = new CustomControlLibrary.ButtonXP();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cEnd = new C1.Win.C1Input.C1DateEdit();
			this.cStart = new C1.Win.C1Input.C1DateEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.bEnd = new C1.Win.C1Input.C1DateEdit();
			this.bStart = new C1.Win.C1Input.C1DateEdit();
			this.aEnd = new C1.Win.C1Input.C1DateEdit();
			this.aStart = new C1.Win.C1Input.C1DateEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.cBaseDC = new C1.Win.C1Input.C1NumericEdit();
			this.cBaseDH = new C1.Win.C1Input.C1NumericEdit();
			this.bBaseDC = new C1.Win.C1Input.C1NumericEdit();
			this.bBaseDH = new C1.Win.C1Input.C1NumericEdit();
			this.aBaseDC = new C1.Win.C1Input.C1NumericEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.aBaseDH = new C1.Win.C1Input.C1NumericEdit();
			this.tpOther = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.btnFilterDel = new CustomControlLibrary.ButtonXP();
			this.btnFilterAdd = new CustomControlLibrary.ButtonXP();
			this.txtFilterCodeLen = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtFilterCode = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.lbFilterBill = new System.Windows.Forms.ListBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.btnClose3 = new CustomControlLibrary.ButtonXP();
			this.btnSaveO = new CustomControlLibrary.ButtonXP();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.radLocal1 = new System.Windows.Forms.RadioButton();
			this.radLocal0 = new System.Windows.Forms.RadioButton();
			this.chkLocal = new System.Windows.Forms.CheckBox();
			this.chkRecv = new System.Windows.Forms.CheckBox();
			this.chkIP = new System.Windows.Forms.CheckBox();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.radFen = new System.Windows.Forms.RadioButton();
			this.radJiao = new System.Windows.Forms.RadioButton();
			this.dsFee = new CYBEMEX.DSFee();
			this.tabControl1.SuspendLayout();
			this.tpRatio.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tpDiscount.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMonth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDay)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aStart)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBaseDC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cBaseDH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bBaseDC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bBaseDH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aBaseDC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aBaseDH)).BeginInit();
			this.tpOther.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsFee)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpRatio);
			this.tabControl1.Controls.Add(this.tpDiscount);
			this.tabControl1.Controls.Add(this.tpOther);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(880, 616);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
			// 
			// tpRatio
			// 
			this.tpRatio.Controls.Add(this.panel3);
			this.tpRatio.Controls.Add(this.panel1);
			this.tpRatio.Controls.Add(this.panel2);
			this.tpRatio.Location = new System.Drawing.Point(4, 22);
			this.tpRatio.Name = "tpRatio";
			this.tpRatio.Size = new System.Drawing.Size(872, 590);
			this.tpRatio.TabIndex = 0;
			this.tpRatio.Text = "费率";
			this.tpRatio.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.uGridFLFee);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 56);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(872, 486);
			this.panel3.TabIndex = 5;
			// 
			// uGridFLFee
			// 
			this.uGridFLFee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uGridFLFee.Location = new System.Drawing.Point(0, 0);
			this.uGridFLFee.Name = "uGridFLFee";
			this.uGridFLFee.Size = new System.Drawing.Size(872, 486);
			this.uGridFLFee.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnFind);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 542);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(872, 48);
			this.panel1.TabIndex = 3;
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(362, 16);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(96, 23);
			this.btnFind.TabIndex = 39;
			this.btnFind.Text = "查找字头";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(11, 16);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 23);
			this.btnClose.TabIndex = 40;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnModify
			// 
			this.btnModify.Location = new System.Drawing.Point(552, 16);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(88, 23);
			this.btnModify.TabIndex = 35;
			this.btnModify.Text = "修改所选费率";
			this.btnModify.Visible = false;
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(259, 16);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(96, 23);
			this.btnDelete.TabIndex = 34;
			this.btnDelete.Text = "删除所选字头";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(164, 16);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(88, 23);
			this.btnAdd.TabIndex = 33;
			this.btnAdd.Text = "新增费率字头";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.cboFeeType);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(872, 56);
			this.panel2.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "选择费率类型:";
			// 
			// cboFeeType
			// 
			this.cboFeeType.DisplayMember = "FeeName";
			this.cboFeeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFeeType.Location = new System.Drawing.Point(120, 13);
			this.cboFeeType.Name = "cboFeeType";
			this.cboFeeType.Size = new System.Drawing.Size(168, 20);
			this.cboFeeType.TabIndex = 3;
			this.cboFeeType.ValueMember = "FeeType";
			this.cboFeeType.SelectedIndexChanged += new System.EventHandler(this.cboFeeType_SelectedIndexChanged);
			// 
			// tpDiscount
			// 
			this.tpDiscount.Controls.Add(this.groupBox2);
			this.tpDiscount.Location = new System.Drawing.Point(4, 22);
			this.tpDiscount.Name = "tpDiscount";
			this.tpDiscount.Size = new System.Drawing.Size(872, 590);
			this.tpDiscount.TabIndex = 1;
			this.tpDiscount.Text = "折价方案";
			this.tpDiscount.UseVisualStyleBackColor = true;
			this.tpDiscount.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnClose2);
			this.groupBox2.Controls.Add(this.cboDiscount);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.btnSaveD);
			this.groupBox2.Controls.Add(this.groupBox1);
			this.groupBox2.Controls.Add(this.groupBox6);
			this.groupBox2.Location = new System.Drawing.Point(96, 63);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(680, 464);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "折价时间段设定";
			// 
			// btnClose2
			// 
			this.btnClose2.Location = new System.Drawing.Point(16, 432);
			this.btnClose2.Name = "btnClose2";
			this.btnClose2.Size = new System.Drawing.Size(75, 23);
			this.btnClose2.TabIndex = 72;
			this.btnClose2.Text = "关闭";
			this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
			// 
			// cboDiscount
			// 
			this.cboDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDiscount.Items.AddRange(new object[] {
															 "折价0",
															 "折价1",
															 "折价2",
															 "折价3",
															 "折价4",
															 "折价5",
															 "折价6",
															 "折价7"});
			this.cboDiscount.Location = new System.Drawing.Point(16, 24);
			this.cboDiscount.Name = "cboDiscount";
			this.cboDiscount.Size = new System.Drawing.Size(121, 20);
			this.cboDiscount.TabIndex = 1;
			this.cboDiscount.SelectedIndexChanged += new System.EventHandler(this.cboDiscount_SelectedIndexChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.uGridFLHoliday);
			this.groupBox3.Controls.Add(this.groupBox5);
			this.groupBox3.Controls.Add(this.groupBox4);
			this.groupBox3.Controls.Add(this.btnDeleteD);
			this.groupBox3.Controls.Add(this.btnAddD);
			this.groupBox3.Location = new System.Drawing.Point(16, 208);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(648, 208);
			this.groupBox3.TabIndex = 30;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "节假日设定";
			// 
			// uGridFLHoliday
			// 
			this.uGridFLHoliday.Location = new System.Drawing.Point(6, 20);
			this.uGridFLHoliday.Name = "uGridFLHoliday";
			this.uGridFLHoliday.Size = new System.Drawing.Size(280, 177);
			this.uGridFLHoliday.TabIndex = 66;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chkSeven);
			this.groupBox5.Controls.Add(this.chkSix);
			this.groupBox5.Location = new System.Drawing.Point(312, 142);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(318, 55);
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "周末折价设定";
			// 
			// chkSeven
			// 
			this.chkSeven.Location = new System.Drawing.Point(146, 18);
			this.chkSeven.Name = "chkSeven";
			this.chkSeven.Size = new System.Drawing.Size(142, 24);
			this.chkSeven.TabIndex = 69;
			this.chkSeven.Text = "星期日按节假日折价";
			// 
			// chkSix
			// 
			this.chkSix.Location = new System.Drawing.Point(6, 18);
			this.chkSix.Name = "chkSix";
			this.chkSix.Size = new System.Drawing.Size(135, 24);
			this.chkSix.TabIndex = 68;
			this.chkSix.Text = "星期六按节假日折价";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label15);
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.numMonth);
			this.groupBox4.Controls.Add(this.txtRemark);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.numDay);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Location = new System.Drawing.Point(312, 20);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(320, 80);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "新节假日设定";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(151, 24);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(17, 12);
			this.label15.TabIndex = 73;
			this.label15.Text = "日";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(96, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(17, 12);
			this.label14.TabIndex = 72;
			this.label14.Text = "月";
			// 
			// numMonth
			// 
			this.numMonth.DataType = typeof(int);
			this.numMonth.EmptyAsNull = true;
			this.numMonth.Location = new System.Drawing.Point(64, 20);
			this.numMonth.MaxLength = 3;
			this.numMonth.Name = "numMonth";
			this.numMonth.Size = new System.Drawing.Size(32, 21);
			this.numMonth.TabIndex = 53;
			this.numMonth.Tag = null;
			this.numMonth.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// txtRemark
			// 
			this.txtRemark.Location = new System.Drawing.Point(64, 48);
			this.txtRemark.MaxLength = 50;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(192, 21);
			this.txtRemark.TabIndex = 55;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 12);
			this.label7.TabIndex = 33;
			this.label7.Text = "说明:";
			// 
			// numDay
			// 
			this.numDay.DataType = typeof(int);
			this.numDay.EmptyAsNull = true;
			this.numDay.Location = new System.Drawing.Point(115, 20);
			this.numDay.MaxLength = 3;
			this.numDay.Name = "numDay";
			this.numDay.Size = new System.Drawing.Size(32, 21);
			this.numDay.TabIndex = 54;
			this.numDay.Tag = null;
			this.numDay.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 12);
			this.label6.TabIndex = 0;
			this.label6.Text = "日期:";
			// 
			// btnDeleteD
			// 
			this.btnDeleteD.Location = new System.Drawing.Point(493, 106);
			this.btnDeleteD.Name = "btnDeleteD";
			this.btnDeleteD.Size = new System.Drawing.Size(88, 23);
			this.btnDeleteD.TabIndex = 65;
			this.btnDeleteD.Text = "删除节假日";
			this.btnDeleteD.Click += new System.EventHandler(this.btnDeleteD_Click);
			// 
			// btnAddD
			// 
			this.btnAddD.Location = new System.Drawing.Point(350, 106);
			this.btnAddD.Name = "btnAddD";
			this.btnAddD.Size = new System.Drawing.Size(88, 23);
			this.btnAddD.TabIndex = 64;
			this.btnAddD.Text = "增加节假日";
			this.btnAddD.Click += new System.EventHandler(this.btnAddD_Click);
			// 
			// btnSaveD
			// 
			this.btnSaveD.Location = new System.Drawing.Point(104, 432);
			this.btnSaveD.Name = "btnSaveD";
			this.btnSaveD.Size = new System.Drawing.Size(104, 23);
			this.btnSaveD.TabIndex = 70;
			this.btnSaveD.Text = "保存折价设定";
			this.btnSaveD.Click += new System.EventHandler(this.btnSaveD_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.cEnd);
			this.groupBox1.Controls.Add(this.cStart);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.bEnd);
			this.groupBox1.Controls.Add(this.bStart);
			this.groupBox1.Controls.Add(this.aEnd);
			this.groupBox1.Controls.Add(this.aStart);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(16, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 136);
			this.groupBox1.TabIndex = 64;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "折价时段";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(189, 104);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(17, 12);
			this.label13.TabIndex = 71;
			this.label13.Text = "至";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(189, 72);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(17, 12);
			this.label12.TabIndex = 70;
			this.label12.Text = "至";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(189, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(17, 12);
			this.label11.TabIndex = 69;
			this.label11.Text = "至";
			// 
			// cEnd
			// 
			this.cEnd.CustomFormat = "HH:mm:ss";
			this.cEnd.EmptyAsNull = true;
			this.cEnd.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefinedDate;
			this.cEnd.Location = new System.Drawing.Point(215, 100);
			this.cEnd.Name = "cEnd";
			this.cEnd.Size = new System.Drawing.Size(80, 21);
			this.cEnd.TabIndex = 7;
			this.cEnd.Tag = null;
			this.cEnd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.EditorButton;
			// 
			// cStart
			// 
			this.cStart.CustomFormat = "HH:mm:ss";
			this.cStart.EmptyAsNull = true;
			this.cStart.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefinedDate;
			this.cStart.Location = new System.Drawing.Point(103, 100);
			this.cStart.Name = "cStart";
			this.cStart.Size = new System.Drawing.Size(80, 21);
			this.cStart.TabIndex = 6;
			this.cStart.Tag = null;
			this.cStart.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.EditorButton;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label5.Location = new System.Drawing.Point(65, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 12);
			this.label5.TabIndex = 68;
			this.label5.Text = "时段C";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(119, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(155, 12);
			this.label9.TabIndex = 66;
			this.label9.Text = "起始时间         终止时间";
			// 
			// bEnd
			// 
			this.bEnd.CustomFormat = "HH:mm:ss";
			this.bEnd.EmptyAsNull = true;
			this.bEnd.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefinedDate;
			this.bEnd.Location = new System.Drawing.Point(215, 68);
			this.bEnd.Name = "bEnd";
			this.bEnd.Size = new System.Drawing.Size(80, 21);
			this.bEnd.TabIndex = 5;
			this.bEnd.Tag = null;
			this.bEnd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.EditorButton;
			// 
			// bStart
			// 
			this.bStart.CustomFormat = "HH:mm:ss";
			this.bStart.EmptyAsNull = true;
			this.bStart.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefinedDate;
			this.bStart.Location = new System.Drawing.Point(103, 68);
			this.bStart.Name = "bStart";
			this.bStart.Size = new System.Drawing.Size(80, 21);
			this.bStart.TabIndex = 4;
			this.bStart.Tag = null;
			this.bStart.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.EditorButton;
			// 
			// aEnd
			// 
			this.aEnd.CustomFormat = "HH:mm:ss";
			this.aEnd.EmptyAsNull = true;
			this.aEnd.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefinedDate;
			this.aEnd.Location = new System.Drawing.Point(215, 36);
			this.aEnd.Name = "aEnd";
			this.aEnd.Size = new System.Drawing.Size(80, 21);
			this.aEnd.TabIndex = 3;
			this.aEnd.Tag = null;
			this.aEnd.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.EditorButton;
			// 
			// aStart
			// 
			this.aStart.CustomFormat = "HH:mm:ss";
			this.aStart.EmptyAsNull = true;
			this.aStart.FormatType = C1.Win.C1Input.FormatTypeEnum.UserDefinedDate;
			this.aStart.Location = new System.Drawing.Point(103, 36);
			this.aStart.Name = "aStart";
			this.aStart.Size = new System.Drawing.Size(80, 21);
			this.aStart.TabIndex = 2;
			this.aStart.Tag = null;
			this.aStart.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.EditorButton;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label3.Location = new System.Drawing.Point(65, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 12);
			this.label3.TabIndex = 57;
			this.label3.Text = "时段A";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label4.Location = new System.Drawing.Point(65, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 12);
			this.label4.TabIndex = 67;
			this.label4.Text = "时段B";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.cBaseDC);
			this.groupBox6.Controls.Add(this.cBaseDH);
			this.groupBox6.Controls.Add(this.bBaseDC);
			this.groupBox6.Controls.Add(this.bBaseDH);
			this.groupBox6.Controls.Add(this.aBaseDC);
			this.groupBox6.Controls.Add(this.label2);
			this.groupBox6.Controls.Add(this.aBaseDH);
			this.groupBox6.Location = new System.Drawing.Point(384, 56);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(280, 136);
			this.groupBox6.TabIndex = 65;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "基本费折价率";
			// 
			// cBaseDC
			// 
			this.cBaseDC.DataType = typeof(int);
			this.cBaseDC.EmptyAsNull = true;
			this.cBaseDC.Location = new System.Drawing.Point(56, 100);
			this.cBaseDC.MaxLength = 3;
			this.cBaseDC.Name = "cBaseDC";
			this.cBaseDC.Size = new System.Drawing.Size(48, 21);
			this.cBaseDC.TabIndex = 12;
			this.cBaseDC.Tag = null;
			this.cBaseDC.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// cBaseDH
			// 
			this.cBaseDH.DataType = typeof(int);
			this.cBaseDH.EmptyAsNull = true;
			this.cBaseDH.Location = new System.Drawing.Point(152, 100);
			this.cBaseDH.MaxLength = 3;
			this.cBaseDH.Name = "cBaseDH";
			this.cBaseDH.Size = new System.Drawing.Size(48, 21);
			this.cBaseDH.TabIndex = 13;
			this.cBaseDH.Tag = null;
			this.cBaseDH.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// bBaseDC
			// 
			this.bBaseDC.DataType = typeof(int);
			this.bBaseDC.EmptyAsNull = true;
			this.bBaseDC.Location = new System.Drawing.Point(56, 68);
			this.bBaseDC.MaxLength = 3;
			this.bBaseDC.Name = "bBaseDC";
			this.bBaseDC.Size = new System.Drawing.Size(48, 21);
			this.bBaseDC.TabIndex = 10;
			this.bBaseDC.Tag = null;
			this.bBaseDC.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// bBaseDH
			// 
			this.bBaseDH.DataType = typeof(int);
			this.bBaseDH.EmptyAsNull = true;
			this.bBaseDH.Location = new System.Drawing.Point(152, 68);
			this.bBaseDH.MaxLength = 3;
			this.bBaseDH.Name = "bBaseDH";
			this.bBaseDH.Size = new System.Drawing.Size(48, 21);
			this.bBaseDH.TabIndex = 11;
			this.bBaseDH.Tag = null;
			this.bBaseDH.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// aBaseDC
			// 
			this.aBaseDC.DataType = typeof(int);
			this.aBaseDC.EmptyAsNull = true;
			this.aBaseDC.Location = new System.Drawing.Point(56, 36);
			this.aBaseDC.MaxLength = 3;
			this.aBaseDC.Name = "aBaseDC";
			this.aBaseDC.Size = new System.Drawing.Size(48, 21);
			this.aBaseDC.TabIndex = 8;
			this.aBaseDC.Tag = null;
			this.aBaseDC.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(64, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(125, 12);
			this.label2.TabIndex = 59;
			this.label2.Text = "普 通          节 假";
			// 
			// aBaseDH
			// 
			this.aBaseDH.DataType = typeof(int);
			this.aBaseDH.EmptyAsNull = true;
			this.aBaseDH.Location = new System.Drawing.Point(152, 36);
			this.aBaseDH.MaxLength = 3;
			this.aBaseDH.Name = "aBaseDH";
			this.aBaseDH.Size = new System.Drawing.Size(48, 21);
			this.aBaseDH.TabIndex = 9;
			this.aBaseDH.Tag = null;
			this.aBaseDH.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// tpOther
			// 
			this.tpOther.Controls.Add(this.groupBox7);
			this.tpOther.Location = new System.Drawing.Point(4, 22);
			this.tpOther.Name = "tpOther";
			this.tpOther.Size = new System.Drawing.Size(872, 590);
			this.tpOther.TabIndex = 2;
			this.tpOther.Text = "其它设置";
			this.tpOther.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.groupBox11);
			this.groupBox7.Controls.Add(this.groupBox9);
			this.groupBox7.Controls.Add(this.btnClose3);
			this.groupBox7.Controls.Add(this.btnSaveO);
			this.groupBox7.Controls.Add(this.groupBox8);
			this.groupBox7.Controls.Add(this.groupBox10);
			this.groupBox7.Location = new System.Drawing.Point(168, 103);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(536, 316);
			this.groupBox7.TabIndex = 1;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "其它参数设定";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.btnFilterDel);
			this.groupBox11.Controls.Add(this.btnFilterAdd);
			this.groupBox11.Controls.Add(this.txtFilterCodeLen);
			this.groupBox11.Controls.Add(this.label17);
			this.groupBox11.Controls.Add(this.txtFilterCode);
			this.groupBox11.Controls.Add(this.label16);
			this.groupBox11.Controls.Add(this.lbFilterBill);
			this.groupBox11.Location = new System.Drawing.Point(324, 24);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(206, 182);
			this.groupBox11.TabIndex = 11;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "出局话单过滤";
			// 
			// btnFilterDel
			// 
			this.btnFilterDel.Location = new System.Drawing.Point(116, 148);
			this.btnFilterDel.Name = "btnFilterDel";
			this.btnFilterDel.Size = new System.Drawing.Size(75, 23);
			this.btnFilterDel.TabIndex = 10;
			this.btnFilterDel.Text = "删 除";
			this.btnFilterDel.Click += new System.EventHandler(this.lbFilterBill_DoubleClick);
			// 
			// btnFilterAdd
			// 
			this.btnFilterAdd.Location = new System.Drawing.Point(16, 148);
			this.btnFilterAdd.Name = "btnFilterAdd";
			this.btnFilterAdd.Size = new System.Drawing.Size(75, 23);
			this.btnFilterAdd.TabIndex = 9;
			this.btnFilterAdd.Text = "添 加";
			this.btnFilterAdd.Click += new System.EventHandler(this.btnFilterAdd_Click);
			// 
			// txtFilterCodeLen
			// 
			this.txtFilterCodeLen.Location = new System.Drawing.Point(146, 121);
			this.txtFilterCodeLen.MaxLength = 1;
			this.txtFilterCodeLen.Name = "txtFilterCodeLen";
			this.txtFilterCodeLen.Size = new System.Drawing.Size(36, 21);
			this.txtFilterCodeLen.TabIndex = 4;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(117, 125);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(29, 12);
			this.label17.TabIndex = 3;
			this.label17.Text = "号长";
			// 
			// txtFilterCode
			// 
			this.txtFilterCode.Location = new System.Drawing.Point(80, 121);
			this.txtFilterCode.MaxLength = 1;
			this.txtFilterCode.Name = "txtFilterCode";
			this.txtFilterCode.Size = new System.Drawing.Size(36, 21);
			this.txtFilterCode.TabIndex = 2;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(25, 125);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(53, 12);
			this.label16.TabIndex = 1;
			this.label16.Text = "被叫字头";
			// 
			// lbFilterBill
			// 
			this.lbFilterBill.FormattingEnabled = true;
			this.lbFilterBill.ItemHeight = 12;
			this.lbFilterBill.Location = new System.Drawing.Point(12, 20);
			this.lbFilterBill.Name = "lbFilterBill";
			this.lbFilterBill.Size = new System.Drawing.Size(182, 100);
			this.lbFilterBill.TabIndex = 0;
			this.lbFilterBill.DoubleClick += new System.EventHandler(this.lbFilterBill_DoubleClick);
			this.lbFilterBill.Click += new System.EventHandler(this.lbFilterBill_Click);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.txtIP);
			this.groupBox9.Controls.Add(this.label10);
			this.groupBox9.Controls.Add(this.label8);
			this.groupBox9.Location = new System.Drawing.Point(24, 212);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(506, 56);
			this.groupBox9.TabIndex = 10;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "话单中不显示IP字头";
			// 
			// txtIP
			// 
			this.txtIP.Location = new System.Drawing.Point(50, 25);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(311, 21);
			this.txtIP.TabIndex = 0;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(367, 29);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(131, 12);
			this.label10.TabIndex = 2;
			this.label10.Text = "多个IP字头间用 | 隔开";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 28);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(41, 12);
			this.label8.TabIndex = 1;
			this.label8.Text = "IP字头";
			// 
			// btnClose3
			// 
			this.btnClose3.Location = new System.Drawing.Point(24, 287);
			this.btnClose3.Name = "btnClose3";
			this.btnClose3.Size = new System.Drawing.Size(75, 23);
			this.btnClose3.TabIndex = 9;
			this.btnClose3.Text = "关闭";
			this.btnClose3.Click += new System.EventHandler(this.btnClose3_Click);
			// 
			// btnSaveO
			// 
			this.btnSaveO.Location = new System.Drawing.Point(133, 287);
			this.btnSaveO.Name = "btnSaveO";
			this.btnSaveO.Size = new System.Drawing.Size(75, 23);
			this.btnSaveO.TabIndex = 8;
			this.btnSaveO.Text = "保存";
			this.btnSaveO.Click += new System.EventHandler(this.btnSaveO_Click);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.radLocal1);
			this.groupBox8.Controls.Add(this.radLocal0);
			this.groupBox8.Controls.Add(this.chkLocal);
			this.groupBox8.Controls.Add(this.chkRecv);
			this.groupBox8.Controls.Add(this.chkIP);
			this.groupBox8.Location = new System.Drawing.Point(24, 24);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(162, 182);
			this.groupBox8.TabIndex = 0;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "计费选项";
			// 
			// radLocal1
			// 
			this.radLocal1.Location = new System.Drawing.Point(281, 90);
			this.radLocal1.Name = "radLocal1";
			this.radLocal1.Size = new System.Drawing.Size(135, 20);
			this.radLocal1.TabIndex = 7;
			this.radLocal1.Text = "按本局计费字头计费";
			this.radLocal1.Visible = false;
			// 
			// radLocal0
			// 
			this.radLocal0.Checked = true;
			this.radLocal0.Location = new System.Drawing.Point(41, 156);
			this.radLocal0.Name = "radLocal0";
			this.radLocal0.Size = new System.Drawing.Size(165, 20);
			this.radLocal0.TabIndex = 6;
			this.radLocal0.TabStop = true;
			this.radLocal0.Text = "单一费率,按默认本局计费";
			this.radLocal0.Visible = false;
			// 
			// chkLocal
			// 
			this.chkLocal.Location = new System.Drawing.Point(20, 111);
			this.chkLocal.Name = "chkLocal";
			this.chkLocal.Size = new System.Drawing.Size(80, 24);
			this.chkLocal.TabIndex = 5;
			this.chkLocal.Text = "本局计费";
			// 
			// chkRecv
			// 
			this.chkRecv.Location = new System.Drawing.Point(20, 79);
			this.chkRecv.Name = "chkRecv";
			this.chkRecv.Size = new System.Drawing.Size(104, 24);
			this.chkRecv.TabIndex = 4;
			this.chkRecv.Text = "收取呼入话费";
			// 
			// chkIP
			// 
			this.chkIP.Location = new System.Drawing.Point(20, 47);
			this.chkIP.Name = "chkIP";
			this.chkIP.Size = new System.Drawing.Size(123, 24);
			this.chkIP.TabIndex = 3;
			this.chkIP.Text = "IP电话加收市话费";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.radFen);
			this.groupBox10.Controls.Add(this.radJiao);
			this.groupBox10.Location = new System.Drawing.Point(192, 24);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(126, 182);
			this.groupBox10.TabIndex = 4;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "话费精度参数";
			// 
			// radFen
			// 
			this.radFen.Checked = true;
			this.radFen.Location = new System.Drawing.Point(23, 100);
			this.radFen.Name = "radFen";
			this.radFen.Size = new System.Drawing.Size(76, 24);
			this.radFen.TabIndex = 7;
			this.radFen.TabStop = true;
			this.radFen.Text = "精确到分";
			// 
			// radJiao
			// 
			this.radJiao.Location = new System.Drawing.Point(23, 58);
			this.radJiao.Name = "radJiao";
			this.radJiao.Size = new System.Drawing.Size(76, 24);
			this.radJiao.TabIndex = 6;
			this.radJiao.Text = "精确到角";
			// 
			// dsFee
			// 
			this.dsFee.DataSetName = "DSFee";
			this.dsFee.Locale = new System.Globalization.CultureInfo("zh-CN");
			this.dsFee.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// UFeeSetup
			// 
			this.Controls.Add(this.tabControl1);
			this.Name = "UFeeSetup";
			this.Size = new System.Drawing.Size(880, 616);
			this.tabControl1.ResumeLayout(false);
			this.tpRatio.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tpDiscount.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMonth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDay)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aStart)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cBaseDC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cBaseDH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bBaseDC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bBaseDH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aBaseDC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aBaseDH)).EndInit();
			this.tpOther.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsFee)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初始化界面数据,由于调用板主界面调用
		/// </summary>
		/// <param name="feeCode">费率代码</param>
		public void InitData(int feeCode)
		{
			// Every later query and save in this control reuses the stored feeCode, so InitData
			// must run before any handler fires.
			this.feeCode = feeCode;
			try{
				// Both branches run the same query; UseDBType "access" selects OleDb and any other
				// value selects SqlClient. fee_type 10 is left out of the list.
				if (CDBService.UseDBType == "access")
				{
					System.Data.OleDb.OleDbDataAdapter	oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("select * from t_feetype where fee_type<>10 order by fee_type;",CYBEMEX.CDBService.oleDbConnectionPara);
					this.dsFee.Tables["t_feetype"].Clear();
					oleDbDataAdapter.Fill(this.dsFee.Tables["t_feetype"]);
				}
				else
				{
					System.Data.SqlClient.SqlDataAdapter	sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("select * from t_feetype where fee_type<>10 order by fee_type;",CYBEMEX.CDBService.connectString);
					this.dsFee.Tables["t_feetype"].Clear();
					sqlDataAdapter.Fill(this.dsFee.Tables["t_feetype"]);
				}
			}catch(Exception e)
			{
				// A load failure leaves t_feetype empty, and the combo with it, and is shown.
				MessageBox.Show(e.ToString());
			}
			// Rows are ordered by fee_type, and the handlers treat the combo's SelectedIndex as
			// the fee_type value. This holds only while the loaded types run 0, 1, 2, … without
			// gaps.
			cboFeeType.DataSource = dsFee.Tables["t_feetype"];
			cboFeeType.DisplayMember = "fee_name";
			cboFeeType.ValueMember = "fee_type";
			
			//建立费率表的所有列
			uGridFLFee.feeCode = feeCode;
			// Later Retrieve calls pass only a WHERE clause, which pairs with the SELECT and ORDER
			// BY given here.
			uGridFLFee.InitControl("SELECT ID, fee_code, fee_type, area_code, area_name, first_price, first_time, price, time_long, poundage, extra_fee, extra_time, discount_mode FROM t_fee",
				" order by area_code",
				dsFee, "t_fee");
			// Fee type 0 is shown first, to match the first combo row. isOpen is set only after
			// this, so any SelectedIndexChanged raised by the DataSource binding above is ignored.
			uGridFLFee.Retrieve("  where fee_code = " + feeCode.ToString() + " and fee_type = 0");
			isOpen = true;

			//建立节日表的所有列
			uGridFLHoliday.InitControl("SELECT fee_code, discount, holiday, remark FROM t_holiday",
				" order by holiday", dsFee, "t_holiday");			

			//从数据库中导入折价设定数据
			try
			{
				// Loads scheme 0's band rows. A failure here is discarded, and SetDiscount clears
				// and refills the table whenever the scheme selection changes.
				if(CDBService.UseDBType=="access")
				{
					System.Data.OleDb.OleDbDataAdapter	oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("select * from t_discount where fee_code = "+
						feeCode.ToString()+" and discount = 0",CYBEMEX.CDBService.oleDbConnectionPara);
					this.dsFee.Tables["t_discount"].Clear();

					oleDbDataAdapter.Fill(this.dsFee.Tables["t_discount"]);
				}
				else
				{
					System.Data.SqlClient.SqlDataAdapter	sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("select * from t_discount where fee_code = "+
						feeCode.ToString()+" and discount = 0",CYBEMEX.CDBService.connectString);
					this.dsFee.Tables["t_discount"].Clear();
					sqlDataAdapter.Fill(this.dsFee.Tables["t_discount"]);
				}
			}catch(Exception e)
			{
				e.ToString();
			}

			uGridFLHoliday.Retrieve(" where fee_code = " + feeCode.ToString() + " and discount = 0");

			// Selecting scheme 0 raises cboDiscount_SelectedIndexChanged, whose SetDiscount loads its
			// bands and holidays and copies them into the controls.
			cboDiscount.SelectedIndex = 0;

			// Copies the stored options for this fee code into the weekend, option and precision
			// controls; btnSaveD and btnSaveO write them back.
			CFee fee = CFeeManager.GetFee(this.feeCode);

			chkSix.Checked = fee.isDiscountSix;
			chkSeven.Checked = fee.isDiscountSeven;
			chkLocal.Checked = fee.isLocalFee;
			chkIP.Checked = fee.isIPIP;
			chkRecv.Checked = fee.isRecvFee;
			txtIP.Text = fee.strIP;

			// isRoundFen false selects 角 precision and true selects 分; btnSaveO maps the radio
			// choice back the same way.
			if(!fee.isRoundFen)
			{
				radJiao.Checked = true;
				radFen.Checked = false;
			}
			else
			{
				radJiao.Checked = false;
				radFen.Checked = true;
			}

			this.BackColor = CStaticManager.colorBackground;
			tpDiscount.BackColor = CStaticManager.colorBackground;
			tpOther.BackColor = CStaticManager.colorBackground;
			tpRatio.BackColor = CStaticManager.colorBackground;

			// The local radios are hidden, but their state round-trips isLocalSingleFee through
			// btnSaveO.
			if(fee.isLocalSingleFee) 
			{
				radLocal0.Checked = true;
				radLocal1.Checked =false;
			}
			else 
			{
				radLocal1.Checked = true;
				radLocal0.Checked = false;
			}

			// The list box holds the same FilterBill objects as the shared arrayBillFilter, which
			// lets the delete handler remove one object from both by reference.
			lbFilterBill.Items.Clear();
			for(int i = 0 ; i<CSystemOptionManager.arrayBillFilter.Count ; i++)
			{
				FilterBill fb = (FilterBill)CSystemOptionManager.arrayBillFilter[i];
				lbFilterBill.Items.Add(fb);
			}
		}

		/// <summary>
		/// 增加费率按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			uGridFLFee.AddRow();
		}

		/// <summary>
		/// 删除费率按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Row 0 is treated as the header, just as btnFind maps data row i to grid row i+1.
			// Column 4 is read as the area code. Rows whose code exactly equals one of the default
			// entries below are never deleted, so "0" and "00" are kept but "000" is not.
			int row = this.uGridFLFee.fgGrid.Row;
			if(row >= 1)
			{
				string areaCode = this.uGridFLFee.fgGrid[row, 4].ToString();
				if(areaCode == "00")
				{
					return;
				}
				if(areaCode == "0")
				{
					return;
				}
				if(areaCode == "(默认移动)")
				{
					return;
				}
				if(areaCode == "(默认郊县)")
				{
					return;
				}
				if(areaCode == "(默认信息)")
				{
					return;
				}
				if(areaCode == "(默认IP)")
				{
					return;
				}
				if(areaCode == "(IP市话)")
				{
					return;
				}		
				if(areaCode == "(默认市话)")
				{
					return;
				}
				if(areaCode == "(默认呼入)")
				{
					return;
				}
				if(areaCode == "(默认本局)")
				{
					return;
				}
				this.uGridFLFee.DeleteRow();
			}
		}

		/// <summary>
		/// 修改费率按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			int startRow = 0, endRow = 0;
			// GetSelectRow fills the first and last selected rows and returns a count; below 1,
			// nothing happens. One row opens the grid's row editor, and a range goes through its
			// menu's modify handler. The button is hidden in the designer.
			if(uGridFLFee.GetSelectRow(ref startRow,ref endRow) < 1)
			{
				return;
			}
			if(startRow == endRow) //只选了一行
			{
				uGridFLFee.Edit();
			}
			else
			{
				uGridFLFee.miModify_Click(this,new System.EventArgs());
			}
		}

		/// <summary>
		/// 寻找费率字头按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
			WFindFee findFee = new WFindFee();
			findFee.ShowDialog(this);
			if(findFee.DialogResult != DialogResult.OK)
			{
				return;
			}
			// The prefix is quoted with doubled single quotes for the SQL text, and the lookup is
			// limited to the current feeCode.
			string findName = findFee.findName;			

			//先寻找是属于那种类型,改变当前类型
			string sqlstr = "select fee_type from t_fee where area_code = '"
				+(findName == null ? null : findName.Replace("'", "''"))+"' and fee_code = "+feeCode;
			object feeType = CYBEMEX.CDBService.ExecuteScalar(sqlstr);
			// An empty string result is taken to mean the prefix does not exist.
			if(feeType.ToString()=="")
			{
				MessageBox.Show("此字头不存在!");
				return;
			}
			else
			{
				try
				{
					// A changed SelectedIndex raises cboFeeType_SelectedIndexChanged, which
					// re-queries the grid for that type before the search below. A parse failure
					// or out-of-range index is swallowed, and the search then runs over the rows
					// already shown.
					this.cboFeeType.SelectedIndex = int.Parse(feeType.ToString());
				}catch{}

				//选择到此行
				for(int i=0;i<this.uGridFLFee.dtDataTable.Rows.Count;i++)
				{
					// Matches on the trimmed area_code. Data row i is grid row i+1 because of the
					// header row. With no match, the selection is left unchanged.
					if(this.uGridFLFee.dtDataTable.Rows[i]["area_code"].ToString().Trim() == findName)
					{
						this.uGridFLFee.fgGrid.Row = i+1;
						return; //跳出
					}
				}		
			}
		}

		/// <summary>
		/// 关闭界面按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Closes the hosting form, not just this control; btnClose2 and btnClose3 do the same.
			this.ParentForm.Close();
		}

		/// <summary>
		/// 费率类型切换,改变界面显示的数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboFeeType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Ignores changes until InitData has finished its first Retrieve.
			if(!isOpen) return;
			// SelectedIndex is used as the fee_type value; for example, the third row queries
			// fee_type = 2.
			int feeType = this.cboFeeType.SelectedIndex;
			uGridFLFee.feeType = feeType;
			uGridFLFee.Retrieve(" where fee_type = " + feeType + " and fee_code = "+ feeCode);
		}

		/// <summary>
		/// 设置折价
		/// </summary>
		public void SetDiscount()
		{
			// Reloads t_discount for feeCode and the selected scheme; for example, scheme 3
			// queries discount = 3. The table is cleared inside the try, so a failed query leaves
			// it empty and the band controls keep their earlier values.
			try
			{
				//从数据库中导入折价设定数据
				dsFee.Tables["t_discount"].Clear();
				if(CDBService.UseDBType=="access")
				{
					System.Data.OleDb.OleDbDataAdapter	oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("select * from t_discount where fee_code = "+
						feeCode.ToString()+ " and discount = "+cboDiscount.SelectedIndex.ToString(),
						CYBEMEX.CDBService.oleDbConnectionPara);
					oleDbDataAdapter.Fill(dsFee.Tables["t_discount"]);
				}
				else
				{
					System.Data.SqlClient.SqlDataAdapter	sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("select * from t_discount where fee_code = "+
						feeCode.ToString()+ " and discount = "+cboDiscount.SelectedIndex.ToString(),
						CYBEMEX.CDBService.connectString);
					sqlDataAdapter.Fill(dsFee.Tables["t_discount"]);
				}
			}catch(Exception e)
			{
				MessageBox.Show(e.ToString());
			}

			// The holiday grid follows the same scheme, and this runs even if the band query
			// failed.
			uGridFLHoliday.Retrieve(" where fee_code = " + feeCode.ToString() + " and discount = " + cboDiscount.SelectedIndex.ToString());

			DataTable dtDiscount = dsFee.Tables["t_discount"];
			//将数据赋值到界面控件上
			for(int i = 0; i < dtDiscount.Rows.Count; i++)
			{
				DataRow dataRow = dtDiscount.Rows[i];
				// seq_no 0, 1 and 2 map to bands A, B and C. If a row is missing, that band's
				// controls keep showing the previous scheme's values.
				if(dataRow["seq_no"].ToString() == "0" )
				{
					aStart.Value = dataRow["begin_time"];
					aEnd.Value = dataRow["end_time"];
					aBaseDC.Value = dataRow["Normal_Rate"];
					aBaseDH.Value = dataRow["Holiday_Rate"];
				}
				if(dataRow["seq_no"].ToString() == "1" )
				{
					bStart.Value = dataRow["begin_time"];
					bEnd.Value = dataRow["end_time"];
					bBaseDC.Value = dataRow["Normal_Rate"];
					bBaseDH.Value = dataRow["Holiday_Rate"];
				}
				if(dataRow["seq_no"].ToString() == "2" )
				{
					cStart.Value = dataRow["begin_time"];
					cEnd.Value = dataRow["end_time"];
					cBaseDC.Value = dataRow["Normal_Rate"];
					cBaseDH.Value = dataRow["Holiday_Rate"];
				}
			}
		}

		/// <summary>
		/// 选择折价方式
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboDiscount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//按照所选择的折价类型赋值界面所需的信息
			SetDiscount();
		}

		/// <summary>
		/// 增加节假日期
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddD_Click(object sender, System.EventArgs e)
		{
			// The month must be 1-12 and the day 1-31; each is checked only against its own range.
			if(numMonth.Value==null||numMonth.Value is DBNull)
			{
				MessageBox.Show("请输入月份");
				return;
			}
			else
			{
				int nMonth = int.Parse(numMonth.Value.ToString());
				if(nMonth<1||nMonth>12)
				{
					MessageBox.Show("月份范围在 1 - 12 之间,请输入正确的月份数");
					return;
				}
			}

			if(numDay.Value==null||numDay.Value is DBNull)
			{
				MessageBox.Show("请输入日期");
				return;
			}
			else
			{
				int nDay = int.Parse(numDay.Value.ToString());
				if(nDay<1||nDay>31)
				{
					MessageBox.Show("日期范围在 1 - 31 之间,请输入正确的日期数");
					return;
				}
			}

			string strMonth;
			string strDay;

			int iMonth = int.Parse(numMonth.Value.ToString());
			int iDay = int.Parse(numDay.Value.ToString());

			// Zero-pads to the MM-DD key stored in holiday; for example, month 3 and day 7 give
			// "03-07".
			if(iMonth<10)
			{
				strMonth="0"+iMonth;
			}
			else
			{
				strMonth = iMonth.ToString();
			}

			if(iDay<10)
			{
				strDay="0"+iDay;
			}
			else
			{
				strDay = iDay.ToString();
			}

			// If the same key is already among the loaded rows of this scheme, the add silently
			// does nothing.
			for(int i = 0 ; i<dsFee.Tables["t_holiday"].Rows.Count ; i++)
			{
				if(dsFee.Tables["t_holiday"].Rows[i]["holiday"].ToString() == strMonth+"-"+strDay )
				{
					return;
				}
			}		

			//增加
			System.Data.DataRow drow = dsFee.Tables["t_holiday"].NewRow();
			drow["fee_code"] = feeCode;
			// The new row belongs to the scheme selected in cboDiscount, and Save writes it
			// through the holiday grid.
			drow["discount"] = this.cboDiscount.SelectedIndex;
			drow["holiday"] = strMonth+"-"+strDay;
			drow["remark"]=txtRemark.Text;
			dsFee.Tables["t_holiday"].Rows.Add(drow);
			//保存
			uGridFLHoliday.Save();
		}

		/// <summary>
		/// 删除时间折价事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteD_Click(object sender, System.EventArgs e)
		{
			uGridFLHoliday.DeleteRow();
		}

		/// <summary>
		/// 保存时间折价事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveD_Click(object sender, System.EventArgs e)
		{
			//判断数据合法性
			if(aBaseDC.Value==null  ||  aBaseDC.Value is DBNull )
			{
				MessageBox.Show("请输入时段A基本费折价率!");
				return;
			}
			else
			{
				// Each of the six rates must be present and between 0 and 100 inclusive. The first
				// failure shows a message and stops the save before anything is written.
				int rate = int.Parse(aBaseDC.Value.ToString());
				if((rate<0)||(rate>100))
				{
					MessageBox.Show("时段A基本费折价率范围在 0 - 100 之间!");
					return;
				}
			}

			if(aBaseDH.Value==null  ||  aBaseDH.Value is DBNull )
			{
				MessageBox.Show("请输入时段A基本费折价率!");
				return;
			}
			else
			{
				int rate = int.Parse(aBaseDH.Value.ToString());
				if((rate<0)||(rate>100))
				{
					MessageBox.Show("时段A基本费折价率范围在 0 - 100 之间!");
					return;
				}
			}

			if(bBaseDC.Value==null  ||  bBaseDC.Value is DBNull )
			{
				MessageBox.Show("请输入时段B基本费折价率!");
				return;
			}
			else
			{
				int rate = int.Parse(bBaseDC.Value.ToString());
				if((rate<0)||(rate>100))
				{
					MessageBox.Show("时段B基本费折价率范围在 0 - 100 之间!");
					return;
				}
			}

			if(bBaseDH.Value==null  ||  bBaseDH.Value is DBNull )
			{
				MessageBox.Show("请输入时段B基本费折价率!");
				return;
			}
			else
			{
				int rate = int.Parse(bBaseDH.Value.ToString());
				if((rate<0)||(rate>100))
				{
					MessageBox.Show("时段B基本费折价率范围在 0 - 100 之间!");
					return;
				}
			}

			if(cBaseDC.Value==null  ||  cBaseDC.Value is DBNull )
			{
				MessageBox.Show("请输入时段C基本费折价率!");
				return;
			}
			else
			{
				int rate = int.Parse(cBaseDC.Value.ToString());
				if((rate<0)||(rate>100))
				{
					MessageBox.Show("时段C基本费折价率范围在 0 - 100 之间!");
					return;
				}
			}

			if(cBaseDH.Value==null  ||  cBaseDH.Value is DBNull )
			{
				MessageBox.Show("请输入时段C基本费折价率!");
				return;
			}
			else
			{
				int rate = int.Parse(cBaseDH.Value.ToString());
				if((rate<0)||(rate>100))
				{
					MessageBox.Show("时段C基本费折价率范围在 0 - 100 之间!");
					return;
				}
			}
			// Only DBNull is tested; because the editors have EmptyAsNull set, a cleared field
			// yields DBNull.
			if(aStart.Value is DBNull || aEnd.Value is DBNull || bStart.Value is DBNull || bEnd.Value is DBNull || cStart.Value is DBNull || cEnd.Value is DBNull)
			{
				MessageBox.Show("请输入折扣时间段!");
				return;
			}
			//折扣是否连续
			DateTime dtStartA = (DateTime)aStart.Value;
			// Each time is reduced to seconds since midnight; for example, 17:59:59 is 17*3600 +
			// 59*60 + 59 = 64799.
			int iStartA = dtStartA.Hour*3600 + dtStartA.Minute*60 + dtStartA.Second;
			DateTime dtStartB = (DateTime)bStart.Value;
			int iStartB = dtStartB.Hour*3600 + dtStartB.Minute*60 + dtStartB.Second;
			DateTime dtStartC = (DateTime)cStart.Value;
			int iStartC = dtStartC.Hour*3600 + dtStartC.Minute*60 + dtStartC.Second;

			DateTime dtEndA = (DateTime)aEnd.Value;
			int iEndA = dtEndA.Hour*3600 + dtEndA.Minute*60 + dtEndA.Second;
			DateTime dtEndB = (DateTime)bEnd.Value;
			int iEndB = dtEndB.Hour*3600 + dtEndB.Minute*60 + dtEndB.Second;
			DateTime dtEndC = (DateTime)cEnd.Value;
			int iEndC = dtEndC.Hour*3600 + dtEndC.Minute*60 + dtEndC.Second;

			// The bands must chain C→A, A→B and B→C, each ending one second before the next
			// starts. Example: A 08:00:00-17:59:59, B 18:00:00-22:59:59, C 23:00:00-07:59:59 gives
			// 64799+1 = 64800 (B's start), 82799+1 = 82800 (C's start) and 28799+1 = 28800 (A's
			// start). The -86400 term lets an end at 23:59:59 lead into a start at 00:00:00
			// (86399+1-86400 = 0).
			if(iEndC+1 != iStartA && iEndC+1+86400 != iStartA && iEndC+1-86400 != iStartA)
			{
				MessageBox.Show("折扣时间段必须连续!");
				return;
			}
			if(iEndA+1 != iStartB && iEndA+1+86400 != iStartB && iEndA+1-86400 != iStartB)
			{
				MessageBox.Show("折扣时间段必须连续!");
				return;
			}
			if(iEndB+1 != iStartC && iEndB+1+86400 != iStartC && iEndB+1-86400 != iStartC)
			{
				MessageBox.Show("折扣时间段必须连续!");
				return;
			}

			//将界面控件上的数据赋值到数据集上
			DataTable dtDiscount = dsFee.Tables["t_discount"];
			// Only rows already loaded by SetDiscount are updated; a missing seq_no row is not
			// created. Times are stored as HH:mm:ss text. "Seq_No" and "seq_no" reach the same
			// column because DataTable column lookup falls back to a case-insensitive match.
			for(int i = 0; i < dtDiscount.Rows.Count; i++)
			{
				DataRow dataRow = dtDiscount.Rows[i];
				if( dataRow["Seq_No"].ToString() == "0" )
				{
					dataRow["begin_time"] = DateTime.Parse(aStart.Value.ToString()).ToString("HH:mm:ss");
					dataRow["end_time"] = DateTime.Parse(aEnd.Value.ToString()).ToString("HH:mm:ss");
					dataRow["Normal_Rate"] = aBaseDC.Value;
					dataRow["Holiday_Rate"] = aBaseDH.Value;
				}
				if(dataRow["seq_no"].ToString() == "1" )
				{
					dataRow["begin_time"] = DateTime.Parse(bStart.Value.ToString()).ToString("HH:mm:ss");
					dataRow["end_time"] = DateTime.Parse(bEnd.Value.ToString()).ToString("HH:mm:ss");
					dataRow["Normal_Rate"] = bBaseDC.Value;
					dataRow["Holiday_Rate"] = bBaseDH.Value;
				}
				if(dataRow["seq_no"].ToString() == "2" )
				{
					dataRow["begin_time"] = DateTime.Parse(cStart.Value.ToString()).ToString("HH:mm:ss");
					dataRow["end_time"] = DateTime.Parse(cEnd.Value.ToString()).ToString("HH:mm:ss");
					dataRow["Normal_Rate"] = cBaseDC.Value;
					dataRow["Holiday_Rate"] = cBaseDH.Value;
				}
			}
			//保存数据到数据库
			try
			{
				// The command builder derives the UPDATE statements from the select * query, so
				// only changed rows are written. A failure is shown, and the CFee update below
				// still runs.
				if(CDBService.UseDBType=="access")
				{
					System.Data.OleDb.OleDbDataAdapter		oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("select * from t_discount",CYBEMEX.CDBService.oleDbConnectionPara);
					System.Data.OleDb.OleDbCommandBuilder	oleDbCommandBuilder = new System.Data.OleDb.OleDbCommandBuilder(oleDbDataAdapter);
					oleDbDataAdapter.Update(this.dsFee.Tables["t_discount"]);
				}
				else
				{
					System.Data.SqlClient.SqlDataAdapter	sqlDataAdapter				= new System.Data.SqlClient.SqlDataAdapter("select * from t_discount",CYBEMEX.CDBService.connectString);
					System.Data.SqlClient.SqlCommandBuilder	sqlCommandBuilder			= new System.Data.SqlClient.SqlCommandBuilder(sqlDataAdapter);
					sqlDataAdapter.Update(this.dsFee.Tables["t_discount"]);
				}
			}catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			//更新CDiscount类
			CFee fee = CFeeManager.GetFee(this.feeCode);
			// The weekend flags live on the CFee object, not in t_discount, so they are saved
			// through the fee manager by feeCode.
			fee.isDiscountSix = this.chkSix.Checked;
			fee.isDiscountSeven = this.chkSeven.Checked;
			fee.feeCode = this.feeCode;
			WMain.cFeeManager.SetFee(fee);
			//保存
			WMain.cFeeManager.SaveFee(feeCode);
		}

		/// <summary>
		/// 保存呼叫类型
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSaveO_Click(object sender, System.EventArgs e)
		{
			// Sets this tab's options on the current fee code's CFee and saves it.
			CFee fee = CFeeManager.GetFee(this.feeCode);

			fee.isIPIP = chkIP.Checked;
			fee.isLocalFee = chkLocal.Checked;
			fee.isRecvFee = chkRecv.Checked;
			// Precision: a checked 角 radio stores isRoundFen false; otherwise it stores true.
			if(radJiao.Checked)
			{
				fee.isRoundFen = false;
			}
			else
			{
				fee.isRoundFen = true;
			}
			fee.strIP = txtIP.Text;
			// radLocal0 is hidden, but its checked state still decides isLocalSingleFee.
			if(radLocal0.Checked) fee.isLocalSingleFee = true;
			else fee.isLocalSingleFee = false;
			fee.feeCode = this.feeCode;

			WMain.cFeeManager.SetFee(fee);
			//保存
			WMain.cFeeManager.SaveFee(feeCode);
		}

		/// <summary>
		/// 关闭其它设定窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose3_Click(object sender, System.EventArgs e)
		{
			this.ParentForm.Close();
		}

		/// <summary>
		/// 关闭折价方案窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose2_Click(object sender, System.EventArgs e)
		{
			this.ParentForm.Close();
		}

		private void tabControl1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Each call repaints the whole strip, not only e.Index. It fills the client area with
			// the background colour, then fills each tab's rectangle and draws its text in black.
			System.Drawing.Rectangle rect = tabControl1.ClientRectangle;
			System.Drawing.SolidBrush		solidbrush = new SolidBrush(CStaticManager.colorBackground);
			e.Graphics.FillRectangle(solidbrush,rect);

			StringFormat sf = new StringFormat();
			SolidBrush tabBrush = new SolidBrush(CStaticManager.colorBackground);
			Font font = new Font("宋体", 9);

			for(int i=0;i<tabControl1.TabPages.Count;i++)
			{
				Rectangle tabRect = tabControl1.GetTabRect(i);
				e.Graphics.FillRectangle(tabBrush,tabRect);
				e.Graphics.DrawString(this.tabControl1.TabPages[i].Text,font,  System.Drawing.Brushes.Black, tabRect, sf);
			}
			// The brushes, format and font are created on each paint, so they are disposed here.
			solidbrush.Dispose();
			sf.Dispose();
			tabBrush.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// 添加话单过滤中的被叫字头
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFilterAdd_Click(object sender, System.EventArgs e)
		{		
			// Both fields are required. The length must parse as an int, and MaxLength 1 limits it
			// to one digit, for example head "9" with length "8".
			if(txtFilterCode.Text!="" && txtFilterCodeLen.Text!="")
			{
				int len = 0;

				try
				{
					len = int.Parse(txtFilterCodeLen.Text);
				}
				catch
				{
					MessageBox.Show("号长请输入数字！");
					return;
				}

				// A head already in arrayBillFilter is rejected on an exact match, whatever its
				// length.
				for(int i = 0 ; i < CSystemOptionManager.arrayBillFilter.Count ; i++)
				{
					FilterBill existing = (FilterBill)CSystemOptionManager.arrayBillFilter[i];
					if(existing.CodeHead == txtFilterCode.Text)
					{
						MessageBox.Show("字头"+txtFilterCode.Text + " 已经存在,无需重复设置");
						return;
					}
				}

				// Single quotes in the head are doubled for the SQL literal. The in-memory list
				// and list box gain the rule only when the insert reports at least one affected
				// row.
				string sqlstr = "insert into t_bill_filter_rule (CodeHead,CodeLen) values ('" + txtFilterCode.Text.Replace("'", "''") + "'," + len.ToString() + ")";

				int returnValue = CDBService.ExecuteNonQuery(sqlstr);

				if(returnValue>0)
				{
					FilterBill fb = new FilterBill();

					fb.CodeHead = txtFilterCode.Text;
					fb.CodeLen = len;

					CSystemOptionManager.arrayBillFilter.Add(fb);
					lbFilterBill.Items.Add(fb);
				}				
			}
			else
			{
				MessageBox.Show("请输入完整信息！");
			}
		}

		private void lbFilterBill_Click(object sender, System.EventArgs e)
		{
			// Clicking a rule copies its head and length into the edit boxes, ready to re-add or
			// compare.
			if(lbFilterBill.SelectedItem == null)  return;
			FilterBill fb = (FilterBill)lbFilterBill.SelectedItem;
			if(fb != null)
			{
				txtFilterCode.Text = fb.CodeHead;
				txtFilterCodeLen.Text = fb.CodeLen.ToString();
			}			
		}

		private void lbFilterBill_DoubleClick(object sender, System.EventArgs e)
		{
			// This handler serves both the list double-click and btnFilterDel. The rule is removed
			// from memory and from the list box first, and then every row with that CodeHead is
			// deleted from t_bill_filter_rule.
			if(lbFilterBill.SelectedItem == null)  return;
			FilterBill fb = (FilterBill)lbFilterBill.SelectedItem;
			if(fb != null)
			{
				CSystemOptionManager.arrayBillFilter.Remove(fb);
				lbFilterBill.Items.Remove(fb);
				CDBService.ExecuteNonQuery("delete from t_bill_filter_rule where CodeHead='"+(fb.CodeHead == null ? null : fb.CodeHead.Replace("'", "''"))+"'");
			}
		}
	}
}
