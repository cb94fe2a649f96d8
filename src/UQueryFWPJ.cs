/*
 * Shows, per agent code, how many calls in a chosen time range got each service rating, and can
 * save that table to Excel. On load, departments are read from t_dept through OleDb or SqlClient,
 * depending on CDBService.UseDBType. Two extra entries are added in front, and the list fills the
 * department combo. The query button builds one WHERE clause from the date and time pickers and
 * the chosen department. When a real department is chosen, GetDeptId walks dtDept recursively and
 * adds all its sub-departments to deptArray. The rows come back sorted by recv_code and are
 * counted in one pass, giving one grid row for each run of equal codes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using Excel;

namespace CYBEMEX
{
	/// <summary>
	/// One department entry for the combo box; ToString returns dept_name, so the combo shows the
	/// name while the query reads dept_id from the selected item.
	/// </summary>
	public class deptInfo
	{
		public int dept_id;
		public string dept_name;
		public int parent_dept;
		public override string ToString()
		{
			return dept_name;
		
		}
	}
	/// <summary>
	/// Summary description for UQueryFWPJ.
	/// </summary>
	public class UQueryFWPJ : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private C1.Win.C1Input.C1DateEdit deEndTime;
		private C1.Win.C1Input.C1DateEdit deStartTime;
		private System.Windows.Forms.DateTimePicker dptEndDate;
		private System.Windows.Forms.DateTimePicker dptStartDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbDept;
		private C1.Win.C1FlexGrid.C1FlexGrid fgBill;
		private CustomControlLibrary.ButtonXP btnQuery;
		private CustomControlLibrary.ButtonXP btnExcel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Filled in Load with dept_id as primary key; GetDeptId searches it by parent_dept, so
		/// Load must have run before a department query.
		/// </summary>
		public DataTable dtDept;
		/// <summary>
		/// Rebuilt on each department query: seeded with ",id", extended by GetDeptId, then
		/// stripped of its leading comma, e.g. "3,5,9,7".
		/// </summary>
		public string deptArray = "";

		public UQueryFWPJ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Column 0 is the narrow fixed column; columns 1 to 8 match the writes in
			// btnQuery_Click: user, code, total, rating levels 1 to 4, then unrated.
			this.fgBill.Cols.Count = 9;
			this.fgBill.Cols[0].WidthDisplay = 10;
			this.fgBill.Cols[1].Caption = "用户";
			this.fgBill.Cols[1].WidthDisplay = 60;
			this.fgBill.Cols[2].Caption = "用户号码";
			this.fgBill.Cols[2].WidthDisplay = 80;
			this.fgBill.Cols[3].Caption = "呼入总数";
			this.fgBill.Cols[3].WidthDisplay = 80;
			this.fgBill.Cols[4].Caption = "非常满意";
			this.fgBill.Cols[4].WidthDisplay = 80;
			this.fgBill.Cols[5].Caption = "满意";
			this.fgBill.Cols[5].WidthDisplay = 80;
			this.fgBill.Cols[6].Caption = "一般";
			this.fgBill.Cols[6].WidthDisplay = 80;
			this.fgBill.Cols[7].Caption = "不满意";
			this.fgBill.Cols[7].WidthDisplay = 80;
			this.fgBill.Cols[8].Caption = "未评价";
			this.fgBill.Cols[8].WidthDisplay = 80;
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UQueryFWPJ));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnExcel = new CustomControlLibrary.ButtonXP();
			this.btnQuery = new CustomControlLibrary.ButtonXP();
			this.cmbDept = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.deEndTime = new C1.Win.C1Input.C1DateEdit();
			this.deStartTime = new C1.Win.C1Input.C1DateEdit();
			this.dptEndDate = new System.Windows.Forms.DateTimePicker();
			this.dptStartDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.fgBill = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deEndTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fgBill)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnExcel);
			this.groupBox1.Controls.Add(this.btnQuery);
			this.groupBox1.Controls.Add(this.cmbDept);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.deEndTime);
			this.groupBox1.Controls.Add(this.deStartTime);
			this.groupBox1.Controls.Add(this.dptEndDate);
			this.groupBox1.Controls.Add(this.dptStartDate);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(808, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "统计条件";
			// 
			// btnExcel
			// 
			this.btnExcel.Location = new System.Drawing.Point(415, 42);
			this.btnExcel.Name = "btnExcel";
			this.btnExcel.Size = new System.Drawing.Size(113, 23);
			this.btnExcel.TabIndex = 42;
			this.btnExcel.Text = "统计另存为Excel";
			this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
			// 
			// btnQuery
			// 
			this.btnQuery.Location = new System.Drawing.Point(320, 42);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(75, 23);
			this.btnQuery.TabIndex = 41;
			this.btnQuery.Text = "统计";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// cmbDept
			// 
			this.cmbDept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDept.Location = new System.Drawing.Point(69, 44);
			this.cmbDept.Name = "cmbDept";
			this.cmbDept.Size = new System.Drawing.Size(179, 20);
			this.cmbDept.TabIndex = 40;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 39;
			this.label1.Text = "部门选择";
			// 
			// deEndTime
			// 
			this.deEndTime.CustomFormat = "HH:mm:ss";
			this.deEndTime.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.deEndTime.Location = new System.Drawing.Point(416, 17);
			this.deEndTime.Name = "deEndTime";
			this.deEndTime.Size = new System.Drawing.Size(80, 21);
			this.deEndTime.TabIndex = 38;
			this.deEndTime.Tag = null;
			this.deEndTime.Value = new System.DateTime(2005, 6, 22, 23, 59, 59, 0);
			this.deEndTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// deStartTime
			// 
			this.deStartTime.CustomFormat = "HH:mm:ss";
			this.deStartTime.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.deStartTime.Location = new System.Drawing.Point(165, 17);
			this.deStartTime.Name = "deStartTime";
			this.deStartTime.Size = new System.Drawing.Size(80, 21);
			this.deStartTime.TabIndex = 36;
			this.deStartTime.Tag = null;
			this.deStartTime.Value = new System.DateTime(2005, 6, 22, 0, 0, 0, 0);
			this.deStartTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// dptEndDate
			// 
			this.dptEndDate.CustomFormat = "yyyy-MM-dd";
			this.dptEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dptEndDate.Location = new System.Drawing.Point(320, 17);
			this.dptEndDate.Name = "dptEndDate";
			this.dptEndDate.Size = new System.Drawing.Size(88, 21);
			this.dptEndDate.TabIndex = 37;
			// 
			// dptStartDate
			// 
			this.dptStartDate.CustomFormat = "yyyy-MM-dd";
			this.dptStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dptStartDate.Location = new System.Drawing.Point(69, 17);
			this.dptStartDate.Name = "dptStartDate";
			this.dptStartDate.Size = new System.Drawing.Size(88, 21);
			this.dptStartDate.TabIndex = 35;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(256, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 34;
			this.label2.Text = "结束时间";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(7, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 33;
			this.label3.Text = "起始时间";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fgBill
			// 
			this.fgBill.AllowEditing = false;
			this.fgBill.ColumnInfo = "10,1,0,0,0,90,Columns:";
			this.fgBill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fgBill.Location = new System.Drawing.Point(0, 72);
			this.fgBill.Name = "fgBill";
			this.fgBill.Size = new System.Drawing.Size(808, 352);
			this.fgBill.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgBill.Styles"));
			this.fgBill.TabIndex = 39;
			// 
			// UQueryFWPJ
			// 
			this.Controls.Add(this.fgBill);
			this.Controls.Add(this.groupBox1);
			this.Name = "UQueryFWPJ";
			this.Size = new System.Drawing.Size(808, 424);
			this.Load += new System.EventHandler(this.UQueryFWPJ_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deEndTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fgBill)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void UQueryFWPJ_Load(object sender, System.EventArgs e)
		{

			//初始化部门帐套
			string strSql;			
			strSql = "select dept_id, dept_name, parent_dept from t_dept order by parent_dept";
			// Both branches build the same three-column schema and key, and differ only in adapter
			// and connection.
			if (CDBService.UseDBType.Equals("access"))
			{
				OleDbDataAdapter da = new OleDbDataAdapter (strSql, 
					CDBService.oleDbConnectionPara);

				dtDept = new DataTable();
				dtDept.Columns.Add(new DataColumn("dept_id", Type.GetType("System.Int32")));
				dtDept.Columns.Add(new DataColumn("dept_name", Type.GetType("System.String")));
				dtDept.Columns.Add(new DataColumn("parent_dept", Type.GetType("System.Int32")));
				dtDept.PrimaryKey = new DataColumn[] {dtDept.Columns["dept_id"]};
				//动态把数据加入表
				da.Fill(dtDept);
			}
			else {
				SqlDataAdapter da = new SqlDataAdapter (strSql, 
					CDBService.connectString);

				dtDept = new DataTable();
				dtDept.Columns.Add(new DataColumn("dept_id", Type.GetType("System.Int32")));
				dtDept.Columns.Add(new DataColumn("dept_name", Type.GetType("System.String")));
				dtDept.Columns.Add(new DataColumn("parent_dept", Type.GetType("System.Int32")));
				dtDept.PrimaryKey = new DataColumn[] {dtDept.Columns["dept_id"]};
				//动态把数据加入表
				da.Fill(dtDept);
			}
			//插入未设置部门信息
			DataRow dr = dtDept.NewRow();
			// Each row is inserted at position 0, so the final combo order is index 0 all
			// departments (-2), index 1 unset (-1), then the real departments; btnQuery_Click
			// tests these indices.
			dr[0] = -1;
			dr[1] = "未设置部门";
			dr[2] = -1;
			dtDept.Rows.InsertAt(dr, 0);
			//插入全部部门信息
			dr = dtDept.NewRow();
			dr[0] = -2;
			dr[1] = "全部部门";
			dr[2] = -1;
			dtDept.Rows.InsertAt(dr, 0);
			//将部门信息添加到组合框中
			for(int i = 0; i < dtDept.Rows.Count; i++) {
				deptInfo dpInfo = new deptInfo();
				dpInfo.dept_id = int.Parse(dtDept.Rows[i]["dept_id"].ToString());
				dpInfo.dept_name = dtDept.Rows[i]["dept_name"].ToString();
				dpInfo.parent_dept = int.Parse(dtDept.Rows[i]["parent_dept"].ToString());
				this.cmbDept.Items.Add(dpInfo);
			}
			// Index 0 is "all departments", for which the query adds no department filter.
			this.cmbDept.SelectedIndex = 0;

			// Keeps only the fixed header row.
			this.fgBill.Rows.Count = 1;

			this.fgBill.Styles.Alternate.BackColor = Color.FromArgb(197,204,102);
			this.fgBill.Styles.EmptyArea.BackColor = CStaticManager.colorBackground;
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			string strSql = "";
			if (CDBService.UseDBType.Equals("access"))
			{
				// Access date-time literals go in #...#, SQL Server ones in quotes. Each bound
				// joins a picker date with an editor time, e.g. 2005-06-22 00:00:00 to 2005-06-22
				// 23:59:59, both inclusive.
				strSql = " where (bill_type=2) and  (t_billrecv.send_Date >= #" + 
					dptStartDate.Value.ToString ("yyyy-MM-dd") + " " + 
					((DateTime)deStartTime.Value).ToString("HH:mm:ss") + "#  and " +
					"t_billrecv.send_Date <= #" + 
					dptEndDate.Value.ToString ("yyyy-MM-dd") + " " +
					((DateTime)deEndTime.Value).ToString("HH:mm:ss") + "#)";
			}
			else 
			{
				strSql = " where (bill_type=2) and (t_billrecv.send_Date >= '" +
					dptStartDate.Value.ToString ("yyyy-MM-dd") + " " +
					((DateTime)deStartTime.Value).ToString("HH:mm:ss") + "'  and " +
					"t_billrecv.send_Date <= '" +
					dptEndDate.Value.ToString ("yyyy-MM-dd") + " " +
					((DateTime)deEndTime.Value).ToString("HH:mm:ss") + "')";
			}
			//若选"未设置部门"，则查询dept_id为-1的记录。
			if (cmbDept.SelectedIndex == 1)
				strSql += " and (dept_id=-1) ";
			//其他情况下，需查询该部门及下属部门的记录。
			else if (cmbDept.SelectedIndex >1) {
				// Example: department 3 has children 5 and 7, and 5 has child 9. deptArray goes
				// ",3" → ",3,5,9,7" → "3,5,9,7".
				deptInfo dp = (deptInfo)cmbDept.Items[cmbDept.SelectedIndex];
				deptArray = "," + dp.dept_id.ToString();
				GetDeptId(dp.dept_id);
				deptArray = deptArray.Substring(1, deptArray.Length-1);
				strSql += " and t_billrecv.dept_id in (" + deptArray + ")";
			}
			// The counting loop groups only consecutive rows with the same code, so this ordering
			// keeps each code in one grid row.
			strSql += " order by recv_code";
			this.fgBill.Rows.Count = 1;
			// Index 0 holds unrated or out-of-range scores, and indices 1 to 4 count scores 1 to
			// 4.
			int[] ratingCounts = new int[5];
			string userName = "";
			int score = 0;
			int index = 0;
			// Sentinel for "no group started yet"; it is tested after the loop so that an empty
			// result adds no row.
			string recv_code = "####****";

			//对选定的记录进行统计
			if (CDBService.UseDBType.Equals("access"))
			{
				OleDbDataReader dataReader =
					CDBService.ExecuteReader (
					"SELECT user_name, recv_code, fwpj FROM t_billrecv   " +strSql);
				for (int i = 0; i < 5; i++) ratingCounts[i] = 0; 
				// With no reader, the grid keeps only its header row.
				if (dataReader == null) return;
				try
				{
					while (dataReader.Read () )
					{
						// A database NULL comes back as DBNull.Value, whose string form is "", so
						// rows with a missing or empty recv_code are skipped entirely.
						if (dataReader.GetValue(1) != null) {
							if (Convert.ToString(dataReader.GetValue(1)) != "") {
								// A NULL fwpj (not yet rated) counts as unrated.
								score = Convert.IsDBNull(dataReader.GetValue(2)) ? 0 : Convert.ToInt32(dataReader.GetValue(2));

								//记录工号  
								if (recv_code == "####****") {
									recv_code = Convert.ToString (dataReader.GetValue(1));
									if (score > 0 && score < 5)
										ratingCounts[score] = ratingCounts[score] + 1; 
									else 
										ratingCounts[0] = ratingCounts[0] + 1; 
								}
								else if (recv_code != Convert.ToString (dataReader.GetValue(1))) {
									// A code change flushes the previous group. Example: rows
									// A(1), A(4), B(2) write A with total 2, one in column 4 and
									// one in column 7, then reset and count B's 2.
									index++;
									this.fgBill.Rows.Add();
									this.fgBill[index, 1] = userName;
									this.fgBill[index, 2] = recv_code;
									// The total sums all five buckets, so column 3 always equals
									// the sum of columns 4 to 8.
									this.fgBill[index, 3] = ratingCounts[0] + ratingCounts[1] + ratingCounts[2] + ratingCounts[3] + ratingCounts[4];
									this.fgBill[index, 4] = ratingCounts[1];
									this.fgBill[index, 5] = ratingCounts[2];
									this.fgBill[index, 6] = ratingCounts[3];
									this.fgBill[index, 7] = ratingCounts[4];
									this.fgBill[index, 8] = ratingCounts[0];
									for (int i = 0; i < 5; i++) ratingCounts[i] = 0; 
									recv_code = Convert.ToString (dataReader.GetValue(1));

									if (score > 0 && score < 5)
										ratingCounts[score] = ratingCounts[score] + 1; 
									else 
										ratingCounts[0] = ratingCounts[0] + 1; 
								}
								else {
									if (score > 0 && score < 5)
										ratingCounts[score] = ratingCounts[score] + 1; 							
									else 
										ratingCounts[0] = ratingCounts[0] + 1; 
								}
								// The name is updated after the group logic, so at a flush it
								// still belongs to the previous code; a NULL name becomes "".
								if (dataReader.GetValue(0) != null)
									userName = Convert.ToString (dataReader.GetValue(0));
							}
						}
					}
				}
				finally
				{
					// Closing in finally releases the reader even if a conversion throws partway
					// through.
					dataReader.Close ();
				}
			}
			else 
			{
				// Same grouping logic as the Access branch; only the reader type and the execute
				// call differ.
				SqlDataReader dataReader =
					CDBService.ExecuteReaderSQL (
					"SELECT user_name, recv_code, fwpj FROM t_billrecv   " +strSql);
				for (int i = 0; i < 5; i++) ratingCounts[i] = 0; 
				if (dataReader == null) return;
				try
				{
					while (dataReader.Read () )
					{
						if (dataReader.GetValue(1) != null) {
							if (Convert.ToString(dataReader.GetValue(1)) != "") {
								// A NULL fwpj (not yet rated) counts as unrated.
								score = Convert.IsDBNull(dataReader.GetValue(2)) ? 0 : Convert.ToInt32(dataReader.GetValue(2));

								//记录工号  
								if (recv_code == "####****") {
									// Scores 1 to 4 count at their own level. Any other value,
									// including 0, counts as unrated in ratingCounts[0].
									recv_code = Convert.ToString (dataReader.GetValue(1));
									if (score > 0 && score < 5)
										ratingCounts[score] = ratingCounts[score] + 1; 
									else 
										ratingCounts[0] = ratingCounts[0] + 1; 
								}
								else if (recv_code != Convert.ToString (dataReader.GetValue(1))) {
									index++;
									this.fgBill.Rows.Add();
									this.fgBill[index, 1] = userName;
									this.fgBill[index, 2] = recv_code;
									this.fgBill[index, 3] = ratingCounts[0] + ratingCounts[1] + ratingCounts[2] + ratingCounts[3] + ratingCounts[4];
									this.fgBill[index, 4] = ratingCounts[1];
									this.fgBill[index, 5] = ratingCounts[2];
									this.fgBill[index, 6] = ratingCounts[3];
									this.fgBill[index, 7] = ratingCounts[4];
									this.fgBill[index, 8] = ratingCounts[0];
									for (int i = 0; i < 5; i++) ratingCounts[i] = 0; 
									recv_code = Convert.ToString (dataReader.GetValue(1));

									if (score > 0 && score < 5)
										ratingCounts[score] = ratingCounts[score] + 1; 
									else 
										ratingCounts[0] = ratingCounts[0] + 1; 
								}
								else {
									if (score > 0 && score < 5)
										ratingCounts[score] = ratingCounts[score] + 1; 
									else 
										ratingCounts[0] = ratingCounts[0] + 1; 							
								}
								if (dataReader.GetValue(0) != null)
									userName = Convert.ToString (dataReader.GetValue(0));
							}
						}
					}
				}
				finally
				{
					dataReader.Close ();
				}
			}
			// The last group is never followed by a change of code, so it is written out here
			// after the loop, when a group was started.
			if (recv_code == "####****") return;
			// Writes the final group with the same column layout as the in-loop flush.
			index++;
			this.fgBill.Rows.Add();
			this.fgBill[index, 1] = userName;
			this.fgBill[index, 2] = recv_code;
			this.fgBill[index, 3] = ratingCounts[0] + ratingCounts[1] + ratingCounts[2] + ratingCounts[3] + ratingCounts[4];
			this.fgBill[index, 4] = ratingCounts[1];
			this.fgBill[index, 5] = ratingCounts[2];
			this.fgBill[index, 6] = ratingCounts[3];
			this.fgBill[index, 7] = ratingCounts[4];
			this.fgBill[index, 8] = ratingCounts[0];
		}

		/// <summary>
		/// Depth-first walk that appends each descendant of deptId to deptArray with a leading
		/// comma; the caller must seed and trim deptArray.
		/// </summary>
		public void GetDeptId(int deptId) {
			// Filter expression such as "parent_dept= 3" over the loaded table, including the two
			// added rows.
			DataRow[] rows = dtDept.Select("parent_dept= " + deptId);
			for(int i = 0; i < rows.Length; i ++) {
				deptArray += "," + rows[i]["dept_id"].ToString();
				GetDeptId(int.Parse(rows[i]["dept_id"].ToString()));
			}

		}

		private void btnExcel_Click(object sender, System.EventArgs e)
		{
			//统计结果另存为Excel
			string sFileName = System.Windows.Forms.Application.StartupPath + "\\服务评价统计" + DateTime.Now.ToString ("yyyyMMddHHmmss") + ".xls";
			try {
				// IncludeFixedCells also writes the caption row set up in the constructor.
				this.fgBill.SaveExcel (sFileName, "服务评价统计", C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells);
				MessageBox.Show ( "成功保存文件:" +sFileName);
			}
			catch (Exception ex) {
				// Any failure is only reported in a message box; nothing is rethrown.
				MessageBox.Show ( "存Excle出错. " + ex.ToString() );
			}


		}
	}
}
