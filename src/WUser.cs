/*
 * Presents a two-tab window for editing departments, users and level rights. A tree built from
 * t_dept chooses which t_user rows the user grid shows, and a second grid edits t_right. All three
 * tables live in dsUser, filled in WUser_Load, and isOpenReady keeps tree selections from
 * reloading the grid until that load ends. Department edits, deposits and logs go out as SQL
 * strings through CDBService, with SqlText doubling quotes in text values, while user rows are
 * written by the grid's Save. After user changes a level id is pushed to the user's numbers
 * through cFrameManager.DedustUserLevel: normal_id, or delete_id when a deposit-settled balance
 * falls below the negative allowance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYBEMEX;
using CYBEMEX.Utility;

namespace CYBEMEX
{
	public class WUser : WWindowBase
	{
		/// <summary>
		/// Holds the t_dept, t_user and t_right tables; the tree is built from t_dept and both
		/// grids are bound to this dataset, so WUser_Closing can check all of them with one
		/// GetChanges call.
		/// </summary>
		private CYBEMEX.DSUser dsUser;
		/// <summary>
		/// Only read here, never assigned, so the creator must set it before any handler that
		/// pushes levels (add, modify, delete, deposit, download) runs.
		/// </summary>
		public CYBEMEX.UDP.CFrameManager cFrameManager;

		/// <summary>
		/// Stays false while WUser_Load selects the root node, so treeView_AfterSelect ignores that
		/// first selection and the load's own Retrieve is the only query.
		/// </summary>
		public bool isOpenReady = false;

		/// <summary>
		/// Static, so other code can test for an open instance without a reference; set in the
		/// constructor and cleared in WUser_Closed.
		/// </summary>
		static public  bool isExist = false;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpUser;
		private System.Windows.Forms.GroupBox groupBox1;
		private CustomControlLibrary.ButtonXP btnDownLoad;
		private CustomControlLibrary.ButtonXP btnClose;
		private CustomControlLibrary.ButtonXP btnSave;
		private CustomControlLibrary.ButtonXP btnFind;
		private CustomControlLibrary.ButtonXP btnDeposit;
		private CustomControlLibrary.ButtonXP btnModify;
		private CustomControlLibrary.ButtonXP btnDelete;
		private CustomControlLibrary.ButtonXP btnAdd;
		private CYBEMEX.UGridUser uGridUser;
		private System.Windows.Forms.GroupBox groupBox2;
		private CustomControlLibrary.ButtonXP btnModifyDept;
		private CustomControlLibrary.ButtonXP btnDeleteDept;
		private CustomControlLibrary.ButtonXP btnAddDept;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.TabPage tpLevel;
		private CYBEMEX.UGridRight uGridRight;
		private System.Windows.Forms.GroupBox 分机等级设定;
		private CustomControlLibrary.ButtonXP btnDeleteRight;
		private CustomControlLibrary.ButtonXP btnAddRight;
		private CustomControlLibrary.ButtonXP btnClose3;
		private CustomControlLibrary.ButtonXP btnSaveRight;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboCallLimit;
		private CustomControlLibrary.ButtonXP btnYJQuery;
		private System.ComponentModel.Container components = null;

		public WUser()
		{
			isExist = true;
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
			this.dsUser = new CYBEMEX.DSUser();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpUser = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnYJQuery = new CustomControlLibrary.ButtonXP();
			this.btnDownLoad = new CustomControlLibrary.ButtonXP();
			this.btnClose = new CustomControlLibrary.ButtonXP();
			this.btnSave = new CustomControlLibrary.ButtonXP();
			this.btnFind = new CustomControlLibrary.ButtonXP();
			this.btnDeposit = new CustomControlLibrary.ButtonXP();
			this.btnModify = new CustomControlLibrary.ButtonXP();
			this.btnDelete = new CustomControlLibrary.ButtonXP();
			this.btnAdd = new CustomControlLibrary.ButtonXP();
			this.uGridUser = new CYBEMEX.UGridUser();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnModifyDept = new CustomControlLibrary.ButtonXP();
			this.btnDeleteDept = new CustomControlLibrary.ButtonXP();
			this.btnAddDept = new CustomControlLibrary.ButtonXP();
			this.treeView = new System.Windows.Forms.TreeView();
			this.tpLevel = new System.Windows.Forms.TabPage();
			this.分机等级设定 = new System.Windows.Forms.GroupBox();
			this.cboCallLimit = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDeleteRight = new CustomControlLibrary.ButtonXP();
			this.btnAddRight = new CustomControlLibrary.ButtonXP();
			this.btnClose3 = new CustomControlLibrary.ButtonXP();
			this.btnSaveRight = new CustomControlLibrary.ButtonXP();
			this.uGridRight = new CYBEMEX.UGridRight();
			((System.ComponentModel.ISupportInitialize)(this.dsUser)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tpUser.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tpLevel.SuspendLayout();
			this.分机等级设定.SuspendLayout();
			this.SuspendLayout();
			// 
			// dsUser
			// 
			this.dsUser.DataSetName = "DSUser";
			this.dsUser.Locale = new System.Globalization.CultureInfo("zh-CN");
			this.dsUser.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpUser);
			this.tabControl1.Controls.Add(this.tpLevel);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1100, 624);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.DrawItem+=new DrawItemEventHandler( tabControl1_DrawItem);
			// 
			// tpUser
			// 
			this.tpUser.Controls.Add(this.groupBox1);
			this.tpUser.Controls.Add(this.groupBox2);
			this.tpUser.Location = new System.Drawing.Point(4, 22);
			this.tpUser.Name = "tpUser";
			this.tpUser.Size = new System.Drawing.Size(1092, 598);
			this.tpUser.TabIndex = 0;
			this.tpUser.Text = "用户";
			this.tpUser.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnYJQuery);
			this.groupBox1.Controls.Add(this.btnDownLoad);
			this.groupBox1.Controls.Add(this.btnClose);
			this.groupBox1.Controls.Add(this.btnSave);
			this.groupBox1.Controls.Add(this.btnFind);
			this.groupBox1.Controls.Add(this.btnDeposit);
			this.groupBox1.Controls.Add(this.btnModify);
			this.groupBox1.Controls.Add(this.btnDelete);
			this.groupBox1.Controls.Add(this.btnAdd);
			this.groupBox1.Controls.Add(this.uGridUser);
			this.groupBox1.Location = new System.Drawing.Point(171, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(891, 576);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "用户列表";
			// 
			// btnYJQuery
			// 
			this.btnYJQuery.Location = new System.Drawing.Point(563, 536);
			this.btnYJQuery.Name = "btnYJQuery";
			this.btnYJQuery.Size = new System.Drawing.Size(75, 23);
			this.btnYJQuery.TabIndex = 36;
			this.btnYJQuery.Text = "押金日志";
			this.btnYJQuery.Click += new System.EventHandler(this.btnYJQuery_Click);
			// 
			// btnDownLoad
			// 
			this.btnDownLoad.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDownLoad.Location = new System.Drawing.Point(644, 536);
			this.btnDownLoad.Name = "btnDownLoad";
			this.btnDownLoad.Size = new System.Drawing.Size(112, 23);
			this.btnDownLoad.TabIndex = 35;
			this.btnDownLoad.Text = "终端级别写入设备";
			this.btnDownLoad.Click += new System.EventHandler(this.btnDownLoad_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(8, 536);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 34;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(86, 536);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 33;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnFind
			// 
			this.btnFind.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnFind.Location = new System.Drawing.Point(401, 536);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(75, 23);
			this.btnFind.TabIndex = 32;
			this.btnFind.Text = "查找用户";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// btnDeposit
			// 
			this.btnDeposit.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDeposit.Location = new System.Drawing.Point(482, 536);
			this.btnDeposit.Name = "btnDeposit";
			this.btnDeposit.Size = new System.Drawing.Size(75, 23);
			this.btnDeposit.TabIndex = 31;
			this.btnDeposit.Text = "缴纳押金";
			this.btnDeposit.Click += new System.EventHandler(this.btnDeposit_Click);
			// 
			// btnModify
			// 
			this.btnModify.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnModify.Location = new System.Drawing.Point(320, 536);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(75, 23);
			this.btnModify.TabIndex = 30;
			this.btnModify.Text = "修改用户";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDelete.Location = new System.Drawing.Point(242, 536);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 29;
			this.btnDelete.Text = "删除用户";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAdd.Location = new System.Drawing.Point(164, 536);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 28;
			this.btnAdd.Text = "增加用户";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// uGridUser
			// 
			this.uGridUser.Location = new System.Drawing.Point(8, 24);
			this.uGridUser.Name = "uGridUser";
			this.uGridUser.Size = new System.Drawing.Size(877, 504);
			this.uGridUser.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnModifyDept);
			this.groupBox2.Controls.Add(this.btnDeleteDept);
			this.groupBox2.Controls.Add(this.btnAddDept);
			this.groupBox2.Controls.Add(this.treeView);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(161, 576);
			this.groupBox2.TabIndex = 31;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "部门设置";
			// 
			// btnModifyDept
			// 
			this.btnModifyDept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnModifyDept.Location = new System.Drawing.Point(14, 542);
			this.btnModifyDept.Name = "btnModifyDept";
			this.btnModifyDept.Size = new System.Drawing.Size(133, 23);
			this.btnModifyDept.TabIndex = 31;
			this.btnModifyDept.Text = "部门改名";
			this.btnModifyDept.Click += new System.EventHandler(this.btnModifyDept_Click);
			// 
			// btnDeleteDept
			// 
			this.btnDeleteDept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnDeleteDept.Location = new System.Drawing.Point(14, 513);
			this.btnDeleteDept.Name = "btnDeleteDept";
			this.btnDeleteDept.Size = new System.Drawing.Size(133, 23);
			this.btnDeleteDept.TabIndex = 30;
			this.btnDeleteDept.Text = "删除部门";
			this.btnDeleteDept.Click += new System.EventHandler(this.btnDeleteDept_Click);
			// 
			// btnAddDept
			// 
			this.btnAddDept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAddDept.Location = new System.Drawing.Point(14, 484);
			this.btnAddDept.Name = "btnAddDept";
			this.btnAddDept.Size = new System.Drawing.Size(133, 23);
			this.btnAddDept.TabIndex = 29;
			this.btnAddDept.Text = "新增部门";
			this.btnAddDept.Click += new System.EventHandler(this.btnAddDept_Click);
			// 
			// treeView
			// 
			this.treeView.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(159)), ((System.Byte)(205)), ((System.Byte)(247)));
			this.treeView.Location = new System.Drawing.Point(8, 24);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(150, 454);
			this.treeView.TabIndex = 1;
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_BeforeLabelEdit);
			// 
			// tpLevel
			// 
			this.tpLevel.Controls.Add(this.分机等级设定);
			this.tpLevel.Location = new System.Drawing.Point(4, 22);
			this.tpLevel.Name = "tpLevel";
			this.tpLevel.Size = new System.Drawing.Size(1092, 598);
			this.tpLevel.TabIndex = 2;
			this.tpLevel.Text = "终端级别设定";
			this.tpLevel.UseVisualStyleBackColor = true;
			// 
			// 分机等级设定
			// 
			this.分机等级设定.Controls.Add(this.cboCallLimit);
			this.分机等级设定.Controls.Add(this.label1);
			this.分机等级设定.Controls.Add(this.btnDeleteRight);
			this.分机等级设定.Controls.Add(this.btnAddRight);
			this.分机等级设定.Controls.Add(this.btnClose3);
			this.分机等级设定.Controls.Add(this.btnSaveRight);
			this.分机等级设定.Controls.Add(this.uGridRight);
			this.分机等级设定.Location = new System.Drawing.Point(8, 8);
			this.分机等级设定.Name = "分机等级设定";
			this.分机等级设定.Size = new System.Drawing.Size(1050, 584);
			this.分机等级设定.TabIndex = 49;
			this.分机等级设定.TabStop = false;
			this.分机等级设定.Text = "终端级别设定（请根据参数设置中 级别字冠 来设置）";
			// 
			// cboCallLimit
			// 
			this.cboCallLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCallLimit.Items.AddRange(new object[] {
																												 "出入许可",
																												 "呼出禁止",
																												 "呼入禁止",
																												 "出入禁止"});
			this.cboCallLimit.Location = new System.Drawing.Point(808, 549);
			this.cboCallLimit.Name = "cboCallLimit";
			this.cboCallLimit.Size = new System.Drawing.Size(96, 20);
			this.cboCallLimit.TabIndex = 54;
			this.cboCallLimit.Visible = false;
			this.cboCallLimit.SelectedIndexChanged += new System.EventHandler(this.cboCallLimit_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(632, 552);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(161, 12);
			this.label1.TabIndex = 53;
			this.label1.Text = "押金用完后分机呼叫方向限制";
			this.label1.Visible = false;
			// 
			// btnDeleteRight
			// 
			this.btnDeleteRight.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDeleteRight.Location = new System.Drawing.Point(190, 544);
			this.btnDeleteRight.Name = "btnDeleteRight";
			this.btnDeleteRight.Size = new System.Drawing.Size(75, 23);
			this.btnDeleteRight.TabIndex = 51;
			this.btnDeleteRight.Text = "删除";
			this.btnDeleteRight.Click += new System.EventHandler(this.btnDeleteRight_Click);
			// 
			// btnAddRight
			// 
			this.btnAddRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnAddRight.Location = new System.Drawing.Point(102, 544);
			this.btnAddRight.Name = "btnAddRight";
			this.btnAddRight.Size = new System.Drawing.Size(72, 24);
			this.btnAddRight.TabIndex = 52;
			this.btnAddRight.Text = "增加";
			this.btnAddRight.UseVisualStyleBackColor = false;
			this.btnAddRight.Click += new System.EventHandler(this.btnAddRight_Click);
			// 
			// btnClose3
			// 
			this.btnClose3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose3.Location = new System.Drawing.Point(6, 544);
			this.btnClose3.Name = "btnClose3";
			this.btnClose3.Size = new System.Drawing.Size(75, 23);
			this.btnClose3.TabIndex = 49;
			this.btnClose3.Text = "关闭";
			this.btnClose3.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSaveRight
			// 
			this.btnSaveRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaveRight.Location = new System.Drawing.Point(286, 544);
			this.btnSaveRight.Name = "btnSaveRight";
			this.btnSaveRight.Size = new System.Drawing.Size(72, 24);
			this.btnSaveRight.TabIndex = 50;
			this.btnSaveRight.Text = "保存";
			this.btnSaveRight.UseVisualStyleBackColor = false;
			this.btnSaveRight.Click += new System.EventHandler(this.btnSaveRight_Click);
			// 
			// uGridRight
			// 
			this.uGridRight.Location = new System.Drawing.Point(8, 24);
			this.uGridRight.Name = "uGridRight";
			this.uGridRight.Size = new System.Drawing.Size(1036, 512);
			this.uGridRight.TabIndex = 45;
			// 
			// WUser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(1100, 624);
			this.ControlBox = false;
			this.Controls.Add(this.tabControl1);
			this.Name = "WUser";
			this.Load+=new EventHandler( WUser_Load);
			this.Closed +=new EventHandler( WUser_Closed);
			this.Closing +=new System.ComponentModel.CancelEventHandler(WUser_Closing);
			((System.ComponentModel.ISupportInitialize)(this.dsUser)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tpUser.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tpLevel.ResumeLayout(false);
			this.分机等级设定.ResumeLayout(false);
			this.分机等级设定.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Makes text fit inside a '...' SQL literal by doubling each single quote, e.g. O'Neil
		/// becomes O''Neil; null is returned as null, which string concatenation then treats as
		/// empty.
		/// </summary>
		private static string SqlText(string text)
		{
			if(text == null)
				return null;
			return text.Replace("'", "''");
		}

		/// <summary>
		/// Adds a child department under the selected node: the new id comes from
		/// CSystemOptionManager.GetMaxValue before the dialog opens and is written unchanged, then
		/// a node is added only when the insert does not report a negative count (0 counts as
		/// success).
		/// </summary>
		private void btnAddDept_Click(object sender, System.EventArgs e)
		{
			TreeNode treeNode = treeView.SelectedNode;
			// Tags are always read through ToString because the root holds a string while other
			// nodes hold the dept_id value or an int.
			int parentDeptId = Int32.Parse(treeNode.Tag.ToString());

			int newDeptId = CSystemOptionManager.GetMaxValue("t_dept", "dept_id");

			WAddDept dialog = new WAddDept();
			DialogResult dialogResult = dialog.ShowDialog(this);
			if(dialogResult != DialogResult.OK)
				return;

			int insertCount = CDBService.ExecuteNonQuery("insert into t_dept values (" + newDeptId  + ", '" + SqlText(dialog.deptName) + "', " + parentDeptId + " , '')");

			if(insertCount < 0)
				return;

			TreeNode newNode;
			newNode = new TreeNode();
			newNode.Tag = newDeptId;
			newNode.Text = dialog.deptName;
			treeNode.Nodes.Add(newNode);
			treeNode.Expand();

			treeView.SelectedNode = newNode;
		}

		/// <summary>
		/// The root (no Parent) is silently refused, and so is any department that still has child
		/// nodes or users, so no t_user or t_dept row is left pointing at a removed id.
		/// </summary>
		private void btnDeleteDept_Click(object sender, System.EventArgs e)
		{
			TreeNode treeNode = treeView.SelectedNode;
			if(treeNode.Parent == null)
				return;
			if(treeNode.Nodes.Count > 0)
			{
				MessageBox.Show("请先删除" + treeNode.Text + "下的全部子节点");
				return;
			}
			int deptId = Int32.Parse(treeNode.Tag.ToString());
			object result = CDBService.ExecuteScalar("select count(*) from t_user where dept_id = " + deptId);
			// The scalar is compared as text, so any count other than "0" blocks deletion.
			if(result.ToString() != "0")
			{
				MessageBox.Show("请先删除该组内用户!");
				return;
			}

			int executeResult = CDBService.ExecuteNonQuery("Delete From t_dept where dept_id = " + deptId);
			if(executeResult < 0)
			{
				MessageBox.Show("删除失败!");
				return;
			}
			else
			{
				treeNode.Remove();
				// Selecting the root fires treeView_AfterSelect, which reloads the grid with the
				// root's users.
				treeView.SelectedNode = treeView.Nodes[0];
			}
		}

		/// <summary>
		/// Load order matters: departments fill first so the tree can be built, the grid query is
		/// set up before isOpenReady turns true, and the rights grid loads last.
		/// </summary>
		private void WUser_Load(object sender, System.EventArgs e)
		{
			// The same query runs through OleDb for an Access database and through SqlClient
			// otherwise.
			if(CDBService.UseDBType == "access")
			{
				OleDbDataAdapter oda = new OleDbDataAdapter("select dept_id, dept_name, parent_dept, remark from t_dept order by dept_id", CDBService.oleDbConnectionPara);
				oda.Fill(dsUser.t_dept);
			}
			else
			{
				SqlDataAdapter sda = new SqlDataAdapter("select dept_id, dept_name, parent_dept, remark from t_dept order by dept_id", CDBService.connectString);
				sda.Fill(dsUser.t_dept);
			}

			TreeNode root = new TreeNode();
			// The root is the first row of a query ordered by dept_id, i.e. the lowest id, so
			// t_dept must hold at least one row or Rows[0] throws.
			root.Tag = dsUser.t_dept.Rows[0]["dept_id"].ToString();
			root.Text = dsUser.t_dept.Rows[0]["dept_name"].ToString();
			treeView.Nodes.Add(root);
			InstallDept(root);

			uGridUser.deptId = 0;
			string sqlString = "select user_id, user_name, dept_id, tel1, tel2, tel3, tel4,deposit_amount, allow_amount, pay_type, rent,new_rent,lx_rent, normal_id, normal_level, delete_id, delete_level, last_paydate, is_free, remark from t_user";
			treeView.SelectedNode = treeView.Nodes[0];
			uGridUser.InitControl(sqlString, "", dsUser, "t_user");
			// Loads users of dept_id 0 directly, the same id treeView_BeforeLabelEdit protects
			// from renaming.
			uGridUser.Retrieve(" where  Dept_Id = 0");
			isOpenReady = true;

			sqlString = "SELECT right_id, right_name, right00, right01, right10, right11, right20, right21, right30, right31, right40, right41, right50, right51, right60, right61, right70, right71 FROM t_right";
			uGridRight.InitControl(sqlString, "", dsUser, "t_right");
			uGridRight.Retrieve();

			tpUser.BackColor = CStaticManager.colorBackground;
			tpLevel.BackColor = CStaticManager.colorBackground;
		}

		/// <summary>
		/// Depth-first, pre-order search for the node whose Tag text equals deptId; the first match
		/// is selected (which fires treeView_AfterSelect) and 1 is returned, otherwise -1 with the
		/// selection left unchanged, as when btnFind_Click passes -1.
		/// </summary>
		public int SetDeptId(TreeNode treeNode, int deptId)
		{
			if(treeNode.Tag.ToString() == deptId.ToString())
			{
				treeView.SelectedNode = treeNode;
				return 1;
			}
			for(int i = 0; i < treeNode.Nodes.Count; i ++)
			{
				if(SetDeptId(treeNode.Nodes[i], deptId) > 0)
					return 1;
			}
			return -1;
		}

		/// <summary>
		/// Adds the direct children of a node from dsUser.t_dept, then recurses into each child, so
		/// the tree mirrors parent_dept links; the rows must form a tree, since a row whose
		/// parent_dept points back into its own branch would recurse without end.
		/// </summary>
		public void InstallDept(TreeNode treeNode)
		{
			string deptId = treeNode.Tag.ToString();
			// With a root Tag of "0" the filter is parent_dept=0, and children come back in the
			// dept_id order of the load query.
			string filter = "parent_dept=" + deptId;
			DataRow[] dataRows = dsUser.t_dept.Select(filter);
			for(int i = 0; i < dataRows.Length; i ++)
			{
				TreeNode newNode = new TreeNode();
				newNode.Tag = dataRows[i]["dept_id"];
				newNode.Text = dataRows[i]["dept_name"].ToString();
				treeNode.Nodes.Add(newNode);
			}
			for(int i = 0; i < treeNode.Nodes.Count; i ++)
			{
				InstallDept(treeNode.Nodes[i]);
			}
		}

		private void WUser_Closed(object sender, System.EventArgs e)
		{
			isExist = false;
		}

		private void treeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			string deptId = e.Node.Tag.ToString();
			// Writes the edited label straight to t_dept; if no row is updated the edit is
			// cancelled so the node keeps its old text.
			int count = CDBService.ExecuteNonQuery("update t_dept set dept_name = '" + SqlText(e.Label) + "' where dept_id = " + deptId);
			if(count < 1)
			{
				e.CancelEdit = true;
			}
		}

		private void treeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// The department with id 0 cannot be renamed inline; btnModifyDept_Click has no such
			// check.
			if(e.Node.Tag.ToString() == "0")
				e.CancelEdit = true;
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(!isOpenReady)
				return;
			// deptId is set on the grid before Retrieve so the grid knows which department its
			// rows belong to.
			uGridUser.deptId = Int32.Parse(e.Node.Tag.ToString());
			uGridUser.Retrieve(" where Dept_Id = " + e.Node.Tag.ToString());
		}

		/// <summary>
		/// The new row gets dept_id from the selected node before the dialog fills the rest; only
		/// Cancel discards it, since the row is added to t_user only after the dialog returns.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if(treeView.SelectedNode == null) return;
			WAddUser dialog = new WAddUser();
			DataRow dataRow = dsUser.t_user.NewRow();
			dataRow["dept_id"] = Int32.Parse(treeView.SelectedNode.Tag.ToString());
			dialog.Init(dataRow, true);

			DialogResult dialogResult = dialog.ShowDialog(this);
			if(dialogResult == DialogResult.Cancel)
				return;
			dsUser.t_user.Rows.Add(dataRow);

			uGridUser.Save();
			string tel1 = dataRow["tel1"].ToString();
			int normalId = Int32.Parse(dataRow["normal_id"].ToString());
			// Pushes the normal level for tel1 even when tel1 is empty, with no deposit-balance
			// check.
			cFrameManager.DedustUserLevel(tel1, normalId, -1);
			string user_id = dataRow["user_id"].ToString();
			// Grid rows are table rows plus one, so the search starts at grid row 1 and selects
			// the new user by user_id.
			for(int i = 1; i < uGridUser.fgGrid.Rows.Count; i ++)
			{
				if(user_id == uGridUser.fgGrid[i, "user_id"].ToString())
				{
					uGridUser.fgGrid.Row = i;
					break;
				}
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			int row = uGridUser.fgGrid.Row;
			if(row < 0) return;
			
			// tel1 and delete_id are read before DeleteRow, since the grid row is gone afterwards.
			string tel1 = uGridUser.fgGrid[row, "tel1"].ToString();
			string delete_id = uGridUser.fgGrid[row, "delete_id"].ToString();
			
			// The delete level is sent only when the row was deleted, not when the user answered no.
			int rowCount = uGridUser.dtDataTable.Rows.Count;
			uGridUser.DeleteRow();

			if(tel1 != "" && uGridUser.dtDataTable.Rows.Count < rowCount)
			{
				cFrameManager.DedustUserLevel(tel1, Int32.Parse(delete_id), -1);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			uGridUser.Save();
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			// Grid row minus one is taken as the index into dsUser.t_user, so this relies on the
			// grid showing t_user rows in table order.
			int row = uGridUser.fgGrid.Row - 1;
			if(row < 0) return;

			WAddUser dialog = new WAddUser();
			DataRow dataRow = dsUser.t_user.Rows[row];
			// Captured before the dialog edits the row in place, so a change of user type can be
			// detected and logged.
			string old_is_free = dataRow["is_free"].ToString();
			dialog.Init(dataRow, false);

			DialogResult dialogResult = dialog.ShowDialog(this);
			if(dialogResult == DialogResult.Cancel) return;
 
			if(dataRow["is_free"].ToString() != old_is_free)
			{
				string log = "用户:" + dataRow["user_id"].ToString() + "(" + dataRow["user_name"].ToString() + ") 的用户类型由 " + old_is_free + " 改成了 " + dataRow["is_free"].ToString();
				// The log row records the operator from CDBService, the user id, a yyyy-MM-dd
				// HH:mm:ss timestamp and a text of old and new is_free.
				string logSql = "INSERT INTO t_userlog (operid, opername,user_id, opertime, operremark) VALUES ('"
					+ SqlText(CDBService.userId) + "', '" + SqlText(CDBService.userName) + "','"+ SqlText(dataRow["user_id"].ToString()) + "', '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', '" + SqlText(log) + "')";
				CDBService.ExecuteNonQuery(logSql);
			}
			// Values are copied into locals before the grid saves and reloads, so the level choice
			// uses what the dialog wrote.
			string tel1 = dataRow["tel1"].ToString();
			string tel2 = dataRow["tel2"].ToString();
			string pay_type = dataRow["pay_type"].ToString();
			int normalId = Int32.Parse(dataRow["normal_id"].ToString());
			int deleteId = Int32.Parse(dataRow["delete_id"].ToString());
			Decimal deposit_amount = Decimal.Parse(dataRow["deposit_amount"].ToString());
			Decimal allow_amount = Decimal.Parse(dataRow["allow_amount"].ToString());

			uGridUser.Save();
			uGridUser.Retrieve();
			// For a deposit-settled user the level depends on the balance, e.g. deposit -60 with
			// allow 50 gives -60 < -50 and delete_id is pushed, while deposit -40 pushes
			// normal_id; tel1 and tel2 get the same level and empty numbers are skipped.
			if(pay_type == "押金结算")
			{
				if(deposit_amount < -allow_amount)
				{
					if(tel1 != "")  cFrameManager.DedustUserLevel(tel1, deleteId, -1);
					if(tel2 != "")  cFrameManager.DedustUserLevel(tel2, deleteId, -1);
				}
				else
				{
					if(tel1 != "")  cFrameManager.DedustUserLevel(tel1, normalId, -1);
					if(tel2 != "")  cFrameManager.DedustUserLevel(tel2, normalId, -1);
				}
			}
			else
			{
				if(tel1 != "")  cFrameManager.DedustUserLevel(tel1, normalId, -1);
				if(tel2 != "")  cFrameManager.DedustUserLevel(tel2, normalId, -1);
			}
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			WFindUser dialog = new WFindUser();
			DialogResult dialogResult = dialog.ShowDialog(this);
			if(dialogResult == DialogResult.Cancel) return;
			string findName = dialog.findName;

			int dept_id = -1;
			int user_id = -1;
			string sql = "";
			// isUser picks a search by exact user_name, otherwise by tel1; only the first matching
			// row is read, and both columns must be integers for GetInt32.
			if(dialog.isUser)
			{
				sql = "select dept_id, user_id from t_user where user_name = '" + SqlText(findName) + "'";	
			}
			else
			{
				sql = "select dept_id, user_id from t_user where tel1 = '" + SqlText(findName) + "'";	
			}

			if(CDBService.UseDBType == "access")
			{
				OleDbDataReader reader = CDBService.ExecuteReader(sql);
				if(reader != null)
				{
					if(reader.Read())
					{
						dept_id = reader.GetInt32(0);
						user_id = reader.GetInt32(1);
					}
					reader.Close();
				}
			}
			else
			{
				SqlDataReader reader = CDBService.ExecuteReaderSQL(sql);
				if(reader != null)
				{
					if(reader.Read())
					{
						dept_id = reader.GetInt32(0);
						user_id = reader.GetInt32(1);
					}
					reader.Close();
				}
			}
			// Selecting the department reloads t_user with that department's users, so the scan
			// below searches the right rows; when nothing was found both ids stay -1, no node
			// matches and the scan ends in the not-found message.
			SetDeptId(treeView.Nodes[0], dept_id);
			int rowCount = dsUser.t_user.Count;
			for(int i = 0; i < rowCount; i ++)
			{
				if(dsUser.t_user.Rows[i]["user_id"].ToString() == user_id.ToString())
				{
					uGridUser.fgGrid.Row = i+1;
					return;
				}
			}
			MessageBox.Show("未找到该用户");
		}

		private void btnDeposit_Click(object sender, System.EventArgs e)
		{
			int rowBegin = 0, rowEnd = 0;
			// rowBegin and rowEnd come back as table indexes, which is why every grid access below
			// adds one.
			if(uGridUser.GetSelectRow(ref rowBegin, ref rowEnd) < 1)
			{
				MessageBox.Show("请选择用户!");
				return;
			}
			WAddDeposit dialog = new WAddDeposit();
			dialog.Init();
			if(rowBegin == rowEnd)
				dialog.Text = "为：" + uGridUser.fgGrid[rowBegin + 1, "user_name"].ToString() + " 缴纳押金";
			else
			{
				// Rows 2 to 4 selected gives rowEnd - rowBegin + 1 = 3 users in the title.
				int userCount = rowEnd - rowBegin + 1;
				dialog.Text = "为：" + uGridUser.fgGrid[rowBegin + 1, "user_name"].ToString() + " 等" + userCount + "人缴纳押金";
			}

			DialogResult dialogResult = dialog.ShowDialog(this);
			if(dialogResult == DialogResult.Cancel) return;

			Decimal addAmount = dialog.addAmount;
			bool isAddPay = dialog.isAddPay;
			for(int i = rowBegin; i <= rowEnd; i ++)
			{
				int userId = Int32.Parse(uGridUser.fgGrid[i + 1, 1].ToString());
				string tel1 = uGridUser.fgGrid[i + 1, "tel1"].ToString();
				string userName = uGridUser.fgGrid[i + 1, "user_name"].ToString();
				string normalId = uGridUser.fgGrid[i + 1, "normal_id"].ToString();
				string payType = uGridUser.fgGrid[i + 1, "pay_type"].ToString();

				Decimal orgAmount = 0;
				// The balance is read from the database rather than the grid, and a NULL (empty
				// text) counts as 0.
				object storedAmount = CDBService.ExecuteScalar("select deposit_amount from t_user where user_id = " + userId);
				if(storedAmount.ToString() != "")
				{
					orgAmount = Decimal.Parse(storedAmount.ToString());
				}

				int level = Int32.Parse(normalId);
				Decimal newAmount = 0;
				string chargeMethod = "";
				// Accumulating adds to the stored balance (stored 30, paid 20 gives 50); resetting
				// replaces it (gives 20).
				if(isAddPay)
				{
					newAmount = addAmount + orgAmount;
					chargeMethod = "累加充值";
				}
				else
				{
					newAmount = addAmount;
					chargeMethod = "清零充值";
				}
				// The normal level is pushed only for deposit-settled users who have tel1 and
				// whose new balance is within the allowance, the rule of btnModify_Click.
				if(payType == "押金结算" && tel1 != "" && newAmount >= -Decimal.Parse(uGridUser.fgGrid[i + 1, "allow_amount"].ToString()))
				{
					cFrameManager.DedustUserLevel(tel1, level, -1);
				}
				int updateCount = CDBService.ExecuteNonQuery("update t_user set deposit_amount = " + newAmount + " where user_id = " + userId);
				// A t_YJ entry with old balance, amount paid and method is written only when
				// exactly one user row was updated.
				if(updateCount == 1)
				{
					CDBService.ExecuteNonQuery("INSERT INTO t_YJ (userID,userName, befpay_amount, pay_amount, pay_way, pay_time) VALUES ("
						+ userId + ",'" + SqlText(userName) + "', " + orgAmount + ", " + addAmount + ", '" + chargeMethod + "', '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')");
				} 
			}
			// Reloads the grid so it shows the balances just written to the database.
			uGridUser.Retrieve();
		}

		private void btnModifyDept_Click(object sender, System.EventArgs e)
		{
			TreeNode treeNode = treeView.SelectedNode;
			if(treeNode == null)
				return;
			int deptId = Int32.Parse(treeNode.Tag.ToString());
			string deptName = treeNode.Text;

			WAddDept dialog = new WAddDept();
			// Pre-fills the dialog with the current name; the node text changes only after the
			// database update affects a row.
			dialog.deptName = deptName;
			DialogResult dialogResult = dialog.ShowDialog(this);
			if(dialogResult != DialogResult.OK)
				return;

			int updateCount = CDBService.ExecuteNonQuery("update t_dept set dept_name = '" + SqlText(dialog.deptName) + "' where dept_id = " + deptId);
			if(updateCount < 1)
				return;

			treeNode.Text = dialog.deptName;
		}

		private void btnDownLoad_Click(object sender, System.EventArgs e)
		{
			int rowBegin = 0, rowEnd = 0;
			// Only a negative result stops here, unlike btnDeposit_Click which also stops on 0.
			if(uGridUser.GetSelectRow(ref rowBegin, ref rowEnd) < 0)
				return;

			for(int i = rowBegin; i <= rowEnd; i ++)
			{
				// Rows are read from the grid's data table by table index, not through fgGrid.
				string tel1 = uGridUser.dtDataTable.Rows[i]["tel1"].ToString();
				string pay_type = uGridUser.dtDataTable.Rows[i]["pay_type"].ToString();
				int normalId = Int32.Parse(uGridUser.dtDataTable.Rows[i]["normal_id"].ToString());
				int deleteId = Int32.Parse(uGridUser.dtDataTable.Rows[i]["delete_id"].ToString());
				Decimal deposit_amount = Decimal.Parse(uGridUser.dtDataTable.Rows[i]["deposit_amount"].ToString());
				Decimal allow_amount = Decimal.Parse(uGridUser.dtDataTable.Rows[i]["allow_amount"].ToString());

				int commandResult = 0;
				
				// Same level rule as btnModify_Click, but sent to tel1 only and without skipping
				// an empty tel1.
				if(pay_type == "押金结算")
				{
					if(deposit_amount < -allow_amount)
					{
						commandResult = cFrameManager.DedustUserLevel(tel1, deleteId, -1);
					}
					else
					{
						commandResult = cFrameManager.DedustUserLevel(tel1, normalId, -1);
					}
				}
				else
				{
					commandResult = cFrameManager.DedustUserLevel(tel1, normalId, -1);
				}
			}
		}

		/// <summary>
		/// The rights grid saves, deletes and adds rows on its own; none of these handlers push
		/// levels to devices.
		/// </summary>
		private void btnSaveRight_Click(object sender, System.EventArgs e)
		{
			uGridRight.Save();
		}

		private void btnDeleteRight_Click(object sender, System.EventArgs e)
		{
			uGridRight.DeleteRow();
		}

		private void btnAddRight_Click(object sender, System.EventArgs e)
		{
			uGridRight.AddRow();
		}

		private void WUser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// GetChanges returns null when nothing changed, so closing proceeds without a prompt.
			System.Data.DataSet dataSetChanges = dsUser.GetChanges();
			if(dataSetChanges == null || dataSetChanges.Tables.Count == 0)
				return;

			// Either answer lets the window close: Yes saves the rights grid then the user grid,
			// No rejects pending edits in both tables.
			if(MessageBox.Show("数据已被改动,是否保存?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				uGridRight.Save();
				uGridUser.Save();
			}
			else
			{
				uGridRight.dtDataTable.RejectChanges();
				uGridUser.dtDataTable.RejectChanges();
			}
		}

		private void cboCallLimit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void btnYJQuery_Click(object sender, System.EventArgs e)
		{
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			WYJQuery dialog = new WYJQuery();
			dialog.ShowDialog(this);
			dialog.Dispose();
		}

		/// <summary>
		/// The control is owner-drawn, so each event repaints the whole client area and then every
		/// tab header and its text, not just e.Index.
		/// </summary>
		private void tabControl1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			Rectangle rectangle=tabControl1.ClientRectangle;
			SolidBrush background=new SolidBrush(CStaticManager.colorBackground); 
			e.Graphics.FillRectangle(background,rectangle);
			StringFormat format = new StringFormat();
			SolidBrush backgroundBrush = new SolidBrush(CStaticManager.colorBackground);
			Font font = new Font("宋体", 9);
			for(int i=0;i<tabControl1.TabPages.Count;i++)
			{
				Rectangle r=tabControl1.GetTabRect(i); //填充页头的背景
				e.Graphics.FillRectangle(backgroundBrush,r);
				e.Graphics.DrawString(tabControl1.TabPages[i].Text,font,Brushes.Black,r,format);
			}
			// Brushes, the format and the font are created per paint and released here.
			background.Dispose();
			format.Dispose();
			backgroundBrush.Dispose();
			font.Dispose();
		}


	}
}
