/*
 * A modal WinForms dialog that edits one user record held in a DataRow supplied by the caller, and
 * Init must be called before the dialog is shown. Init loads the department and right lists
 * through OleDb or SqlClient, depending on CDBService.UseDBType, and binds them to combo boxes. It
 * then either copies the row's values into the controls or fills in defaults for a new user. On
 * save, btnAdd_Click validates the input, writes every control back into that same DataRow and
 * closes with DialogResult.OK. Storing the row in the database is left to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using CustomControlLibrary;
using C1.Win.C1Input;

namespace CYBEMEX
{
	/// <summary>
	/// WAddUser 的摘要说明。
	/// </summary>
	public class WAddUser : CYBEMEX.WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private ButtonXP btnAdd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboDeptName;
		private System.Windows.Forms.Label label3;
		private C1.Win.C1Input.C1NumericEdit numDeposit;
		private C1.Win.C1Input.C1NumericEdit numAllowAmount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboPayType;
		private System.Windows.Forms.Label label6;
		private C1.Win.C1Input.C1NumericEdit numRent;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cboTel;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtLastPayDate;
		private ButtonXP btnCancel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cboNormalLevel;
		private System.Windows.Forms.ComboBox cboDeleteLevel;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtNormalId;
		private System.Windows.Forms.TextBox txtDeleteId;
		private System.Windows.Forms.TextBox txtTel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cboIsFree;
		private C1.Win.C1Input.C1NumericEdit newrent;
		private System.Windows.Forms.Label label13;
		private C1.Win.C1Input.C1NumericEdit lxrent;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtTel1;
		private System.Windows.Forms.TextBox txtRemark;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The row being edited. Init keeps the reference and btnAdd_Click writes into it, so the
		/// caller sees the edits through its own copy of the reference.
		/// </summary>
		public DataRow drDataRow = null;
		/// <summary>
		/// Stays -1 for a new user, and Init sets it from user_id when editing. The
		/// duplicate-number queries and the user_id assignment in btnAdd_Click both branch on this
		/// value.
		/// </summary>
		public int userId = -1;

		public WAddUser()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new ButtonXP();
			this.btnAdd = new ButtonXP();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.cboDeleteLevel = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txtNormalId = new System.Windows.Forms.TextBox();
			this.cboNormalLevel = new System.Windows.Forms.ComboBox();
			this.txtDeleteId = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtLastPayDate = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cboTel = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.numRent = new C1.Win.C1Input.C1NumericEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.cboPayType = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numAllowAmount = new C1.Win.C1Input.C1NumericEdit();
			this.numDeposit = new C1.Win.C1Input.C1NumericEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.cboDeptName = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtTel = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cboIsFree = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.newrent = new C1.Win.C1Input.C1NumericEdit();
			this.label14 = new System.Windows.Forms.Label();
			this.lxrent = new C1.Win.C1Input.C1NumericEdit();
			this.label15 = new System.Windows.Forms.Label();
			this.txtTel1 = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numAllowAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDeposit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lxrent)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 287);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(394, 40);
			this.panel1.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(232, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(64, 8);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "保存";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtTel1);
			this.panel2.Controls.Add(this.label15);
			this.panel2.Controls.Add(this.lxrent);
			this.panel2.Controls.Add(this.label14);
			this.panel2.Controls.Add(this.newrent);
			this.panel2.Controls.Add(this.label13);
			this.panel2.Controls.Add(this.cboIsFree);
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.txtTel);
			this.panel2.Controls.Add(this.txtDeleteId);
			this.panel2.Controls.Add(this.txtNormalId);
			this.panel2.Controls.Add(this.label12);
			this.panel2.Controls.Add(this.txtRemark);
			this.panel2.Controls.Add(this.cboDeleteLevel);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.cboNormalLevel);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Controls.Add(this.txtLastPayDate);
			this.panel2.Controls.Add(this.label9);
			this.panel2.Controls.Add(this.cboTel);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Controls.Add(this.numRent);
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.cboPayType);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.numAllowAmount);
			this.panel2.Controls.Add(this.numDeposit);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.cboDeptName);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.txtUserName);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(394, 287);
			this.panel2.TabIndex = 0;
			// 
			// txtRemark
			// 
			this.txtRemark.Location = new System.Drawing.Point(88, 211);
			this.txtRemark.MaxLength = 40;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(96, 21);
			this.txtRemark.TabIndex = 30;
			this.txtRemark.Text = "";
			// 
			// cboDeleteLevel
			// 
			this.cboDeleteLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDeleteLevel.Location = new System.Drawing.Point(264, 179);
			this.cboDeleteLevel.Name = "cboDeleteLevel";
			this.cboDeleteLevel.Size = new System.Drawing.Size(96, 20);
			this.cboDeleteLevel.TabIndex = 28;
			this.cboDeleteLevel.SelectedIndexChanged += new System.EventHandler(this.cboDeleteLevel_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(56, 215);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(29, 12);
			this.label12.TabIndex = 23;
			this.label12.Text = "备注";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(208, 183);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 12);
			this.label11.TabIndex = 20;
			this.label11.Text = "透支级别";
			// 
			// txtNormalId
			// 
			this.txtNormalId.Location = new System.Drawing.Point(160, 264);
			this.txtNormalId.Name = "txtNormalId";
			this.txtNormalId.Size = new System.Drawing.Size(32, 21);
			this.txtNormalId.TabIndex = 24;
			this.txtNormalId.Text = "";
			this.txtNormalId.Visible = false;
			// 
			// cboNormalLevel
			// 
			this.cboNormalLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNormalLevel.Location = new System.Drawing.Point(88, 179);
			this.cboNormalLevel.Name = "cboNormalLevel";
			this.cboNormalLevel.Size = new System.Drawing.Size(96, 20);
			this.cboNormalLevel.TabIndex = 27;
			this.cboNormalLevel.SelectedIndexChanged += new System.EventHandler(this.cboNormalLevel_SelectedIndexChanged);
			// 
			// txtDeleteId
			// 
			this.txtDeleteId.Location = new System.Drawing.Point(216, 264);
			this.txtDeleteId.Name = "txtDeleteId";
			this.txtDeleteId.Size = new System.Drawing.Size(24, 21);
			this.txtDeleteId.TabIndex = 25;
			this.txtDeleteId.Text = "";
			this.txtDeleteId.Visible = false;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(32, 182);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(53, 12);
			this.label10.TabIndex = 18;
			this.label10.Text = "工作级别";
			// 
			// txtLastPayDate
			// 
			this.txtLastPayDate.Location = new System.Drawing.Point(88, 240);
			this.txtLastPayDate.Name = "txtLastPayDate";
			this.txtLastPayDate.ReadOnly = true;
			this.txtLastPayDate.Size = new System.Drawing.Size(272, 21);
			this.txtLastPayDate.TabIndex = 29;
			this.txtLastPayDate.Text = "";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 244);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(77, 12);
			this.label9.TabIndex = 16;
			this.label9.Text = "最后结算日期";
			// 
			// cboTel
			// 
			this.cboTel.Location = new System.Drawing.Point(272, 264);
			this.cboTel.Name = "cboTel";
			this.cboTel.Size = new System.Drawing.Size(96, 20);
			this.cboTel.TabIndex = 13;
			this.cboTel.Visible = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(20, 152);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 12;
			this.label7.Text = "终端号码一";
			// 
			// numRent
			// 
			this.numRent.Location = new System.Drawing.Point(264, 48);
			this.numRent.Name = "numRent";
			this.numRent.Size = new System.Drawing.Size(96, 21);
			this.numRent.TabIndex = 11;
			this.numRent.Tag = null;
			this.numRent.Value = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			this.numRent.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(220, 53);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(41, 12);
			this.label6.TabIndex = 10;
			this.label6.Text = "月租费";
			// 
			// cboPayType
			// 
			this.cboPayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPayType.Items.AddRange(new object[] {
															"押金结算",
															"按月结算",
															"随时结算"});
			this.cboPayType.Location = new System.Drawing.Point(88, 48);
			this.cboPayType.Name = "cboPayType";
			this.cboPayType.Size = new System.Drawing.Size(96, 20);
			this.cboPayType.TabIndex = 9;
			this.cboPayType.SelectedIndexChanged += new System.EventHandler(this.cboPayType_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(32, 53);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(53, 12);
			this.label5.TabIndex = 8;
			this.label5.Text = "结算类型";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(208, 119);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "可透支额";
			// 
			// numAllowAmount
			// 
			this.numAllowAmount.Location = new System.Drawing.Point(264, 114);
			this.numAllowAmount.Name = "numAllowAmount";
			this.numAllowAmount.Size = new System.Drawing.Size(96, 21);
			this.numAllowAmount.TabIndex = 13;
			this.numAllowAmount.Tag = null;
			this.numAllowAmount.Value = new decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.numAllowAmount.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// numDeposit
			// 
			this.numDeposit.Location = new System.Drawing.Point(88, 113);
			this.numDeposit.Name = "numDeposit";
			this.numDeposit.Size = new System.Drawing.Size(96, 21);
			this.numDeposit.TabIndex = 12;
			this.numDeposit.Tag = null;
			this.numDeposit.Value = new decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
			this.numDeposit.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(32, 119);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "押金余额";
			// 
			// cboDeptName
			// 
			this.cboDeptName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDeptName.Location = new System.Drawing.Point(264, 16);
			this.cboDeptName.Name = "cboDeptName";
			this.cboDeptName.Size = new System.Drawing.Size(96, 20);
			this.cboDeptName.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(208, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "所属部门";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(88, 15);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(96, 21);
			this.txtUserName.TabIndex = 1;
			this.txtUserName.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(32, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "用户名称";
			// 
			// txtTel
			// 
			this.txtTel.Location = new System.Drawing.Point(88, 146);
			this.txtTel.Name = "txtTel";
			this.txtTel.Size = new System.Drawing.Size(96, 21);
			this.txtTel.TabIndex = 26;
			this.txtTel.Text = "";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(208, 215);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(53, 12);
			this.label8.TabIndex = 31;
			this.label8.Text = "用户类型";
			// 
			// cboIsFree
			// 
			this.cboIsFree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIsFree.Items.AddRange(new object[] {
														   "呼出计费",
														   "呼出不计费",
														   "呼出仅收长途"});
			this.cboIsFree.Location = new System.Drawing.Point(264, 212);
			this.cboIsFree.Name = "cboIsFree";
			this.cboIsFree.Size = new System.Drawing.Size(96, 20);
			this.cboIsFree.TabIndex = 32;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(44, 86);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(41, 12);
			this.label13.TabIndex = 33;
			this.label13.Text = "彩铃费";
			// 
			// newrent
			// 
			this.newrent.Location = new System.Drawing.Point(88, 80);
			this.newrent.Name = "newrent";
			this.newrent.Size = new System.Drawing.Size(96, 21);
			this.newrent.TabIndex = 34;
			this.newrent.Tag = null;
			this.newrent.Value = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			this.newrent.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(196, 86);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(65, 12);
			this.label14.TabIndex = 35;
			this.label14.Text = "来电显示费";
			// 
			// lxrent
			// 
			this.lxrent.Location = new System.Drawing.Point(264, 81);
			this.lxrent.Name = "lxrent";
			this.lxrent.Size = new System.Drawing.Size(96, 21);
			this.lxrent.TabIndex = 36;
			this.lxrent.Tag = null;
			this.lxrent.Value = new decimal(new int[] {
														  0,
														  0,
														  0,
														  0});
			this.lxrent.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(196, 152);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(65, 12);
			this.label15.TabIndex = 37;
			this.label15.Text = "终端号码二";
			// 
			// txtTel1
			// 
			this.txtTel1.Location = new System.Drawing.Point(264, 147);
			this.txtTel1.Name = "txtTel1";
			this.txtTel1.Size = new System.Drawing.Size(96, 21);
			this.txtTel1.TabIndex = 38;
			this.txtTel1.Text = "";
			// 
			// WAddUser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 327);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WAddUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "用户设置";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numAllowAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDeposit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lxrent)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The dataRow must have a dept_id column even when isNew is true, because the department
		/// lookup below reads it in both cases.
		/// </summary>
		public void Init(DataRow dataRow, bool isNew)
		{
			string sql = "select dept_id, dept_name from t_dept order by dept_id";
			DataTable table = new DataTable();
			table.Columns.Add( new DataColumn("dept_id", Type.GetType("System.Int32")) );
			table.Columns.Add( new DataColumn("dept_name", Type.GetType("System.String")) );
			if (CDBService.UseDBType == "access")
			{
				OleDbDataAdapter adapterTemp = new OleDbDataAdapter(sql, CDBService.oleDbConnectionPara);
				adapterTemp.Fill(table);
			}
			else
			{
				SqlDataAdapter adapterTemp = new SqlDataAdapter(sql, CDBService.connectString);
				adapterTemp.Fill(table);
			}
			
			this.cboDeptName.DataSource = table;
			this.cboDeptName.DisplayMember = "dept_name";
			this.cboDeptName.ValueMember = "dept_id";
			// Falls back to the first department when no id matches. For example, a new row whose
			// dept_id is DBNull gives "" from ToString, matches no row, and index 0 is selected.
			int deptIndex = 0;
			for(int j=0; j<table.Rows.Count; j++)
			{
				if(table.Rows[j][0].ToString() == dataRow["dept_id"].ToString())
				{
					deptIndex = j;
					break;
				}
			}
			cboDeptName.SelectedIndex = deptIndex;

			// The right list is queried twice into separate tables so each level combo gets its
			// own data source. Two combos bound to one table would share a currency manager, so
			// choosing one level would move the other.
			sql = "select right_id, right_name from t_right";
			table = new DataTable();
			table.Columns.Add( new DataColumn("right_id", Type.GetType("System.Int32")) );
			table.Columns.Add( new DataColumn("right_name", Type.GetType("System.String")) );
			if (CDBService.UseDBType == "access")
			{
				OleDbDataAdapter adapterTemp = new OleDbDataAdapter(sql, CDBService.oleDbConnectionPara);
				adapterTemp.Fill(table);
			}
			else
			{
				SqlDataAdapter adapterTemp = new SqlDataAdapter(sql, CDBService.connectString);
				adapterTemp.Fill(table);
			}
			this.cboNormalLevel.DataSource = table;
			this.cboNormalLevel.DisplayMember = "right_name";
			this.cboNormalLevel.ValueMember = "right_id";
			// Setting SelectedIndex raises SelectedIndexChanged, which copies the right_id into
			// the hidden txtNormalId.
			if(this.cboNormalLevel.Items.Count > 0) this.cboNormalLevel.SelectedIndex = 0;
			table = new DataTable();
			table.Columns.Add( new DataColumn("right_id", Type.GetType("System.Int32")) );
			table.Columns.Add( new DataColumn("right_name", Type.GetType("System.String")) );

			if (CDBService.UseDBType == "access")
			{
				OleDbDataAdapter adapterTemp = new OleDbDataAdapter("select right_id, right_name from t_right", CDBService.oleDbConnectionPara);
				adapterTemp.Fill(table);
			}
			else
			{
				SqlDataAdapter adapterTemp = new SqlDataAdapter("select right_id, right_name from t_right", CDBService.connectString);
				adapterTemp.Fill(table);
			}
			this.cboDeleteLevel.DataSource = table;
			this.cboDeleteLevel.DisplayMember = "right_name";
			this.cboDeleteLevel.ValueMember = "right_id";
			if(this.cboDeleteLevel.Items.Count > 0) this.cboDeleteLevel.SelectedIndex = 0;

			this.drDataRow = dataRow;
			if(isNew == false) 
			{
				this.userId = int.Parse(this.drDataRow["user_id"].ToString());
				this.txtUserName.Text = dataRow["user_name"].ToString();
				this.txtLastPayDate.Text = dataRow["last_paydate"].ToString();
				// pay_type is stored as the display text, so assigning Text selects the list item
				// with that text and raises cboPayType_SelectedIndexChanged.
				this.cboPayType.Text = dataRow["pay_type"].ToString();
				this.txtTel.Text = dataRow["tel1"].ToString();
				this.txtTel1.Text = dataRow["tel2"].ToString();
				this.numAllowAmount.Value = dataRow["allow_amount"];
				this.numDeposit.Value = dataRow["deposit_amount"];
				this.numRent.Value = dataRow["rent"];
				this.newrent.Value = dataRow["new_rent"];
				this.lxrent.Value = dataRow["lx_rent"];
				this.txtRemark.Text = dataRow["remark"].ToString();
				this.txtNormalId.Text = dataRow["normal_id"].ToString();
				if(this.cboNormalLevel.Items.Count > 0) 
				{
					// An empty stored level falls back to the first right. Otherwise the level is
					// matched by its name, not by its id.
					if(dataRow["normal_level"].ToString() == "")
					{
						this.cboNormalLevel.SelectedIndex = 0;
					}
					else
					{
						this.cboNormalLevel.Text = dataRow["normal_level"].ToString();
					}
				}
				this.txtDeleteId.Text = dataRow["delete_id"].ToString();
				if(this.cboDeleteLevel.Items.Count > 0) 
				{
					if(dataRow["delete_level"].ToString() == "")
					{
						this.cboDeleteLevel.SelectedIndex = 0;
					}
					else
					{
						this.cboDeleteLevel.Text = dataRow["delete_level"].ToString();
					}
				}
				// The deposit can only be entered for a new user and is locked when editing.
				this.numDeposit.Enabled = false;
				this.cboIsFree.Text = dataRow["is_free"].ToString();
			}
			else
			{
				if(this.cboDeleteLevel.Items.Count > 0) this.cboDeleteLevel.SelectedIndex = 0;
				if(this.cboNormalLevel.Items.Count > 0) this.cboNormalLevel.SelectedIndex = 0;
				this.cboIsFree.SelectedIndex = 0;
				txtLastPayDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				// Index 2 is the third pay type. Because only index 0 enables the level combos,
				// this selection disables both of them through cboPayType_SelectedIndexChanged.
				cboPayType.SelectedIndex = 2;
			}		
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if(txtUserName.Text == "")
			{
				MessageBox.Show("请输入用户名称！");
				return;
			}

			// Only pay type index 0 requires both a work level and an overdraft level.
			if(cboPayType.SelectedIndex == 0 && (cboDeleteLevel.SelectedIndex < 0 || cboNormalLevel.SelectedIndex < 0))
			{
				MessageBox.Show("押金用户请选择工作级别和透支级别！");
				return;
			}
			
			string strSql = "";
			if(this.txtTel.Text != "")
			{
				// Single quotes are doubled so the number can sit inside a SQL string literal. The
				// number is matched against all four tel columns. When editing, the user's own row
				// is excluded by user_id, so keeping an unchanged number passes.
				string tel = this.txtTel.Text.Replace("'", "''");
				if(userId == -1)
				{
					strSql = "select user_name from t_user where tel1 = '" + tel +  "' or tel2 = '" + tel +  "' or tel3 = '" + tel +  "' or tel4 = '" + tel +  "'";
				}
				else
				{
					strSql = "select user_name from t_user where (tel1 = '" + tel +  "' or tel2 = '" + tel +  "' or tel3 = '" + tel +  "' or tel4 = '" + tel +  "') and user_id <> " + userId;
				}
				// ExecuteScalar yields the first user_name found. A null or empty result means no
				// other user holds the number.
				object usedBy = CDBService.ExecuteScalar(strSql);
				if(usedBy != null && usedBy.ToString() != "")
				{
					MessageBox.Show("终端号码一已被用户" + usedBy.ToString() + "使用");
					return;
				}
			}
			// The second terminal number goes through the same four-column check as the first.
			if(this.txtTel1.Text != "")
			{
				string tel = this.txtTel1.Text.Replace("'", "''");
				if(userId == -1)
				{
					strSql = "select user_name from t_user where tel1 = '" + tel +  "' or tel2 = '" + tel +  "' or tel3 = '" + tel +  "' or tel4 = '" + tel +  "'";
				}
				else
				{
					strSql = "select user_name from t_user where (tel1 = '" + tel +  "' or tel2 = '" + tel +  "' or tel3 = '" + tel +  "' or tel4 = '" + tel +  "') and user_id <> " + userId;
				}
				object usedBy = CDBService.ExecuteScalar(strSql);
				if(usedBy != null && usedBy.ToString() != "")
				{
					MessageBox.Show("终端号码二已被用户" + usedBy.ToString() + "使用");
					return;
				}
			}
			// Re-selects the department whose display name equals the combo text, and falls back
			// to the first item when none matches. SelectedValue then supplies the dept_id written
			// below.
			bool findIt = false;
			for(int i=0; i<cboDeptName.Items.Count; i++)
			{
				if(((DataRowView)cboDeptName.Items[i])[1].ToString() == cboDeptName.Text)
				{
					cboDeptName.SelectedIndex = i;
					findIt = true;
					break;
				}
			}
			if(findIt == false)
			{
				cboDeptName.SelectedIndex = 0;
			}

			this.drDataRow["user_name"] = this.txtUserName.Text;
			this.drDataRow["dept_id"] = this.cboDeptName.SelectedValue;
			this.drDataRow["last_paydate"] = this.txtLastPayDate.Text;
			this.drDataRow["pay_type"] = this.cboPayType.Text;
			this.drDataRow["tel1"] = this.txtTel.Text;
			this.drDataRow["tel2"] = this.txtTel1.Text;
			this.drDataRow["allow_amount"] = numAllowAmount.Value;
			this.drDataRow["deposit_amount"] = this.numDeposit.Value;
			this.drDataRow["rent"] = this.numRent.Value;
			// A normal_id of -1 and an empty normal_level mean no level is chosen. They are
			// overwritten with the selected right's id and name. The same scheme applies to
			// delete_id below.
			this.drDataRow["normal_id"] = -1;
			this.drDataRow["normal_level"] = "";
			if(cboNormalLevel.SelectedIndex >= 0)
			{
				this.drDataRow["normal_id"] = ((DataRowView)cboNormalLevel.SelectedItem).Row["right_id"].ToString();
				this.drDataRow["normal_level"] = ((DataRowView)cboNormalLevel.SelectedItem).Row["right_name"].ToString();
			}
			this.drDataRow["delete_id"] = -1;
			this.drDataRow["delete_level"] = "";
			if(cboDeleteLevel.SelectedIndex >= 0)
			{
				this.drDataRow["delete_id"] = ((DataRowView)cboDeleteLevel.SelectedItem).Row["right_id"].ToString();
				this.drDataRow["delete_level"] = ((DataRowView)cboDeleteLevel.SelectedItem).Row["right_name"].ToString();
			}
			this.drDataRow["is_free"] = this.cboIsFree.Text;
			this.drDataRow["remark"]= this.txtRemark.Text;
			this.drDataRow["new_rent"] = this.newrent.Value;
			this.drDataRow["lx_rent"]= lxrent.Value;
			
			// New rows receive user_id from CSystemOptionManager.GetMaxValue on t_user.user_id,
			// while existing rows keep their id. The row is written before this point, so a failed
			// validation above leaves it untouched.
			if(userId == -1)
			{
				this.drDataRow["user_id"] = CYBEMEX.Utility.CSystemOptionManager.GetMaxValue("t_user", "user_id");
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// btnCancel's DialogResult is Cancel, so closing here reports Cancel to the caller, and
		/// the row is only modified if a save got past validation.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Keeps the hidden txtNormalId in step with the chosen level. This also runs when Init
		/// sets SelectedIndex or binds the data source.
		/// </summary>
		private void cboNormalLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataRowView drv = (DataRowView)cboNormalLevel.SelectedItem;
			DataRow dr = drv.Row;			
			this.txtNormalId.Text = dr["right_id"].ToString();
		}

		/// <summary>
		/// Mirrors the selected overdraft level's right_id into the hidden txtDeleteId, the same
		/// way the normal level handler does.
		/// </summary>
		private void cboDeleteLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.txtDeleteId.Text =((DataRowView)cboDeleteLevel.SelectedItem).Row["right_id"].ToString();			
		}

		/// <summary>
		/// Both level combos start disabled and are enabled only for pay type index 0, which
		/// matches the check in btnAdd_Click.
		/// </summary>
		private void cboPayType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    this.cboNormalLevel.Enabled = false;
			this.cboDeleteLevel.Enabled = false;
			if (this.cboPayType.SelectedIndex == 0)
			{
				this.cboNormalLevel.Enabled = true;
				this.cboDeleteLevel.Enabled = true;
			}
		}
	}
}
