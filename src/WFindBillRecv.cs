/*
 * Criteria dialog for incoming-call bills. On Load it lists departments from t_dept, and only one
 * entry can be checked at a time. On OK it builds strSql, a WHERE and ORDER BY clause over
 * t_billrecv with no select part. The clause covers the date-time range, an optional terminal
 * number, an optional time_long range in seconds and a department filter that GetDeptId widens to
 * all descendants. displayText and timeText carry caption text.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CYBEMEX
{
	/// <summary>
	/// FindBillRecv 呼入话单查询条件对话框
	/// </summary>
	public class WFindBillRecv : WWindowBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private CustomControlLibrary.ButtonXP btnCancel;
		private CustomControlLibrary.ButtonXP btnOk;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListView listView;
		private C1.Win.C1Input.C1DateEdit deEndTime;
		private C1.Win.C1Input.C1DateEdit deStartTime;
		private System.Windows.Forms.DateTimePicker dptEndDate;
		private System.Windows.Forms.DateTimePicker dptStartDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtRecvCode;
		private System.Windows.Forms.TextBox txtTimeStart;
		private System.Windows.Forms.TextBox txtTimeEnd;
		public string strSql;
		public string displayText;
		public string timeText;
		private string deptArray = "";
		private DataTable dtDept;

		public WFindBillRecv()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			groupBox4 = new System.Windows.Forms.GroupBox();
			txtTimeStart = new System.Windows.Forms.TextBox();
			txtTimeEnd = new System.Windows.Forms.TextBox();
			label7 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			txtRecvCode = new System.Windows.Forms.TextBox();
			label5 = new System.Windows.Forms.Label();
			groupBox3 = new System.Windows.Forms.GroupBox();
			deEndTime = new C1.Win.C1Input.C1DateEdit();
			deStartTime = new C1.Win.C1Input.C1DateEdit();
			dptEndDate = new System.Windows.Forms.DateTimePicker();
			dptStartDate = new System.Windows.Forms.DateTimePicker();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			groupBox1 = new System.Windows.Forms.GroupBox();
			listView = new System.Windows.Forms.ListView();
			panel2 = new System.Windows.Forms.Panel();
			btnCancel = new CustomControlLibrary.ButtonXP();
			btnOk = new CustomControlLibrary.ButtonXP();
			panel1.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deEndTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deStartTime)).BeginInit();
			groupBox1.SuspendLayout();
			panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(groupBox4);
			panel1.Controls.Add(groupBox3);
			panel1.Controls.Add(groupBox1);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(676, 375);
			panel1.TabIndex = 0;
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(txtTimeStart);
			groupBox4.Controls.Add(txtTimeEnd);
			groupBox4.Controls.Add(label7);
			groupBox4.Controls.Add(label4);
			groupBox4.Controls.Add(label1);
			groupBox4.Controls.Add(txtRecvCode);
			groupBox4.Controls.Add(label5);
			groupBox4.Location = new System.Drawing.Point(9, 312);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(662, 55);
			groupBox4.TabIndex = 4;
			groupBox4.TabStop = false;
			groupBox4.Text = "其它条件";
			// 
			// txtTimeStart
			// 
			txtTimeStart.BackColor = System.Drawing.Color.White;
			txtTimeStart.Location = new System.Drawing.Point(279, 20);
			txtTimeStart.Name = "txtTimeStart";
			txtTimeStart.Size = new System.Drawing.Size(40, 21);
			txtTimeStart.TabIndex = 44;
			// 
			// txtTimeEnd
			// 
			txtTimeEnd.BackColor = System.Drawing.Color.White;
			txtTimeEnd.Location = new System.Drawing.Point(341, 20);
			txtTimeEnd.Name = "txtTimeEnd";
			txtTimeEnd.Size = new System.Drawing.Size(40, 21);
			txtTimeEnd.TabIndex = 45;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(324, 24);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(11, 12);
			label7.TabIndex = 53;
			label7.Text = "-";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(381, 24);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(17, 12);
			label4.TabIndex = 52;
			label4.Text = "秒";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(73, 24);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(53, 12);
			label1.TabIndex = 31;
			label1.Text = "终端号码";
			// 
			// txtRecvCode
			// 
			txtRecvCode.BackColor = System.Drawing.Color.White;
			txtRecvCode.Location = new System.Drawing.Point(129, 20);
			txtRecvCode.Name = "txtRecvCode";
			txtRecvCode.Size = new System.Drawing.Size(80, 21);
			txtRecvCode.TabIndex = 42;
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(223, 24);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(53, 12);
			label5.TabIndex = 35;
			label5.Text = "时长范围";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(deEndTime);
			groupBox3.Controls.Add(deStartTime);
			groupBox3.Controls.Add(dptEndDate);
			groupBox3.Controls.Add(dptStartDate);
			groupBox3.Controls.Add(label2);
			groupBox3.Controls.Add(label3);
			groupBox3.Location = new System.Drawing.Point(9, 256);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(662, 48);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "话单时间";
			// 
			// deEndTime
			// 
			deEndTime.BackColor = System.Drawing.Color.White;
			deEndTime.CustomFormat = "HH:mm:ss";
			deEndTime.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			deEndTime.Location = new System.Drawing.Point(511, 20);
			deEndTime.Name = "deEndTime";
			deEndTime.Size = new System.Drawing.Size(80, 21);
			deEndTime.TabIndex = 32;
			deEndTime.Tag = null;
			deEndTime.Value = new System.DateTime(2005, 6, 22, 23, 59, 59, 0);
			deEndTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// deStartTime
			// 
			deStartTime.BackColor = System.Drawing.Color.White;
			deStartTime.CustomFormat = "HH:mm:ss";
			deStartTime.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			deStartTime.Location = new System.Drawing.Point(239, 20);
			deStartTime.Name = "deStartTime";
			deStartTime.Size = new System.Drawing.Size(80, 21);
			deStartTime.TabIndex = 30;
			deStartTime.Tag = null;
			deStartTime.Value = new System.DateTime(2005, 6, 22, 0, 0, 0, 0);
			deStartTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// dptEndDate
			// 
			dptEndDate.CustomFormat = "yyyy-MM-dd";
			dptEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dptEndDate.Location = new System.Drawing.Point(415, 20);
			dptEndDate.Name = "dptEndDate";
			dptEndDate.Size = new System.Drawing.Size(88, 21);
			dptEndDate.TabIndex = 31;
			// 
			// dptStartDate
			// 
			dptStartDate.CustomFormat = "yyyy-MM-dd";
			dptStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dptStartDate.Location = new System.Drawing.Point(143, 20);
			dptStartDate.Name = "dptStartDate";
			dptStartDate.Size = new System.Drawing.Size(88, 21);
			dptStartDate.TabIndex = 28;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(351, 24);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(53, 12);
			label2.TabIndex = 27;
			label2.Text = "结束时间";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(71, 24);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(53, 12);
			label3.TabIndex = 26;
			label3.Text = "起始时间";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(listView);
			groupBox1.Location = new System.Drawing.Point(9, 8);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(662, 240);
			groupBox1.TabIndex = 1;
			groupBox1.TabStop = false;
			groupBox1.Text = "部门";
			// 
			// listView
			// 
			listView.BackColor = System.Drawing.Color.White;
			listView.CheckBoxes = true;
			listView.LabelWrap = false;
			listView.Location = new System.Drawing.Point(8, 20);
			listView.Name = "listView";
			listView.Size = new System.Drawing.Size(647, 212);
			listView.TabIndex = 42;
			listView.UseCompatibleStateImageBehavior = false;
			listView.View = System.Windows.Forms.View.List;
			listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(listView_ItemCheck);
			// 
			// panel2
			// 
			panel2.Controls.Add(btnCancel);
			panel2.Controls.Add(btnOk);
			panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel2.Location = new System.Drawing.Point(0, 375);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(676, 48);
			panel2.TabIndex = 1;
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(377, 16);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 7;
			btnCancel.Text = "取消";
			// 
			// btnOk
			// 
			btnOk.Location = new System.Drawing.Point(225, 16);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 6;
			btnOk.Text = "确定";
			btnOk.Click += new System.EventHandler(btnOk_Click);
			// 
			// WFindBillRecv
			// 
			AcceptButton = btnOk;
			AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(676, 423);
			Controls.Add(panel2);
			Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "WFindBillRecv";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "呼入话单查询条件";
			Load += new System.EventHandler(WFindBillRecv_Load);
			panel1.ResumeLayout(false);
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deEndTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deStartTime)).EndInit();
			groupBox1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The picker's yyyy-MM-dd date and the editor's HH:mm:ss time are joined into one
			// literal, which serves both the SQL and the caption.
			string start = dptStartDate.Value.ToString("yyyy-MM-dd") + " " + deStartTime.Value.ToString("HH:mm:ss");
			string end = dptEndDate.Value.ToString("yyyy-MM-dd") + " " + deEndTime.Value.ToString("HH:mm:ss");
			timeText = start + " - " + end;
			displayText = "查询时间 :" + timeText;
			// timeText and displayText are already filled even when this check rejects the input.
			if (listView.CheckedItems.Count < 1)
			{
				MessageBox.Show("请选择要查询的部门!");
				return;
			}
			displayText += listView.CheckedItems[0].Text;
			// Access takes date literals between # marks, the other branch quoted strings.
			string q = CDBService.UseDBType == "access" ? "#" : "'";
			string whereSql = " where (t_billrecv.send_date >= " + q + start + q + " and t_billrecv.send_date <= " + q + end + q + ")";
			// Single quotes in the terminal number are doubled so they stay inside the string
			// literal.
			if (txtRecvCode.Text.Trim() != "")
				whereSql += " and t_billrecv.recv_code = '" + txtRecvCode.Text.Trim().Replace("'", "''") + "'";
			try
			{
				// int.Parse checks and normalises each bound. Non-numeric text lands in the catch
				// and keeps the dialog open.
				if (txtTimeStart.Text.Trim() != "")
					whereSql += " and t_billrecv.time_long >= " + int.Parse(txtTimeStart.Text.Trim());
				if (txtTimeEnd.Text.Trim() != "")
					whereSql += " and t_billrecv.time_long <= " + int.Parse(txtTimeEnd.Text.Trim());
			}
			catch
			{
				MessageBox.Show("时长范围请输入数字!");
				return;
			}
			// Item 0 is "全部部门" (no filter), item 1 "未设置部门" (dept_id -1); a department takes its sub-departments with it.
			int index = listView.CheckedItems[0].Index;
			if (index == 1)
				whereSql += " and t_billrecv.dept_id=-1";
			else if (index > 1)
			{
				// deptArray restarts from the chosen dept_id each time. For example, dept 3 with
				// children 5 and 7, where 7 has child 9, becomes "3,5,7,9".
				deptArray = listView.CheckedItems[0].Tag.ToString();
				GetDeptId(deptArray);
				whereSql += " and t_billrecv.dept_id in (" + deptArray + ")";
			}
			strSql = whereSql + " order by t_billrecv.send_date ";
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Walks dtDept depth-first by parent_dept and appends each child's dept_id to deptArray
		/// before descending into it.
		/// </summary>
		private void GetDeptId(string deptId)
		{
			foreach (DataRow dr in dtDept.Select("parent_dept = " + deptId))
			{
				deptArray += "," + dr["dept_id"];
				GetDeptId(dr["dept_id"].ToString());
			}
		}

		private void WFindBillRecv_Load(object sender, System.EventArgs e)
		{
			string sqldept = "select dept_id, dept_name, parent_dept from t_dept order by dept_name";
			dtDept = new DataTable();
			if (CDBService.UseDBType == "access")
				new OleDbDataAdapter(sqldept, CDBService.oleDbConnectionPara).Fill(dtDept);
			else
				new SqlDataAdapter(sqldept, CDBService.connectString).Fill(dtDept);
			// The tags -2 and -1 mark the two fixed entries. btnOk_Click chooses by item index and
			// reads Tag only for real departments.
			listView.Items.Add("全部部门").Tag = -2;
			listView.Items.Add("未设置部门").Tag = -1;
			foreach (DataRow dr in dtDept.Rows)
				listView.Items.Add(dr["dept_name"].ToString()).Tag = dr["dept_id"];
		}

		// Only one item is checked at a time.
		private void listView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the new state applies, so clearing the others leaves only
			// e.Index checked. Unchecking the only checked item leaves none, which btnOk_Click
			// rejects.
			for (int i = 0; i < listView.Items.Count; i++)
				if (i != e.Index && listView.Items[i].Checked)
					listView.Items[i].Checked = false;
		}
	}
}
