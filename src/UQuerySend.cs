/*
 * Shows outgoing call bills in an upper grid and their fee totals in a one-row grid below, with
 * buttons to query, export and print. Init must run first: it sets the base SELECT, binds the two
 * DSQuery tables and lets InitGrid caption the columns by position. The query button takes a
 * filter from a dialog, appends it to the base SELECT and passes the result to Retrieve. Retrieve
 * refills the bill table from Access or SQL Server, then calls PostRetrieve to rebuild the totals
 * row. Save buttons write either grid to a timestamped Excel file, and print buttons hand the
 * selection or the totals to CGridPrinter.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using C1.Win.C1FlexGrid;

namespace CYBEMEX
{
	/// <summary>
	/// UQuerySend 的摘要说明。
	/// </summary>
	public class UQuerySend : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		/// <summary>
		/// Base query ending in a space; btnQuery_Click appends the dialog's strSql directly after
		/// it.
		/// </summary>
		public string strSelect;
		public string strTime;
		private C1.Win.C1FlexGrid.C1FlexGrid fgBill;
		private System.Windows.Forms.Panel panel3;
		private C1.Win.C1FlexGrid.C1FlexGrid fgSum;
		private System.Windows.Forms.Label lbQuery;
		private CustomControlLibrary.ButtonXP btnQuery;
		private CustomControlLibrary.ButtonXP btnSaveBill;
		private CustomControlLibrary.ButtonXP btnSaveSum;
		private CustomControlLibrary.ButtonXP btnPrintBill;
		private CustomControlLibrary.ButtonXP btnPrintSum;
		private CustomControlLibrary.ButtonXP btnClose;
		private CustomControlLibrary.ButtonXP btnHelp;
		public System.Data.DataTable dtTable;
	    public System.Data.DataTable	dtSum;
		public DSQuery	dsQuery;
		private System.ComponentModel.Container components = null;

		//记录Grid的colsize
		public ArrayList arrayColSize = new ArrayList();

		public UQuerySend()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UQuerySend));
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.fgBill = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnHelp = new CustomControlLibrary.ButtonXP();
			this.btnClose = new CustomControlLibrary.ButtonXP();
			this.btnPrintSum = new CustomControlLibrary.ButtonXP();
			this.btnPrintBill = new CustomControlLibrary.ButtonXP();
			this.btnSaveBill = new CustomControlLibrary.ButtonXP();
			this.btnQuery = new CustomControlLibrary.ButtonXP();
			this.lbQuery = new System.Windows.Forms.Label();
			this.fgSum = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.btnSaveSum = new CustomControlLibrary.ButtonXP();
			this.dsQuery = new CYBEMEX.DSQuery();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fgBill)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fgSum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(872, 448);
			this.panel2.TabIndex = 1;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.fgBill);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(872, 312);
			this.panel4.TabIndex = 1;
			// 
			// fgBill
			// 
			this.fgBill.AllowEditing = false;
			this.fgBill.ColumnInfo = "10,1,0,0,0,90,Columns:";
			this.fgBill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fgBill.Location = new System.Drawing.Point(0, 0);
			this.fgBill.Name = "fgBill";
			this.fgBill.Size = new System.Drawing.Size(872, 312);
			this.fgBill.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgBill.Styles"));
			this.fgBill.TabIndex = 38;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnHelp);
			this.panel3.Controls.Add(this.btnClose);
			this.panel3.Controls.Add(this.btnPrintSum);
			this.panel3.Controls.Add(this.btnPrintBill);
			this.panel3.Controls.Add(this.btnSaveBill);
			this.panel3.Controls.Add(this.btnQuery);
			this.panel3.Controls.Add(this.lbQuery);
			this.panel3.Controls.Add(this.fgSum);
			this.panel3.Controls.Add(this.btnSaveSum);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 312);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(872, 136);
			this.panel3.TabIndex = 0;
			this.panel3.SizeChanged += new System.EventHandler(this.panel3_SizeChanged);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(656, 104);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 47;
			this.btnHelp.Text = "帮助";
			this.btnHelp.Visible = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(8, 104);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 46;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPrintSum
			// 
			this.btnPrintSum.Location = new System.Drawing.Point(339, 104);
			this.btnPrintSum.Name = "btnPrintSum";
			this.btnPrintSum.Size = new System.Drawing.Size(75, 23);
			this.btnPrintSum.TabIndex = 45;
			this.btnPrintSum.Text = "打印汇总";
			this.btnPrintSum.Click += new System.EventHandler(this.btnPrintSum_Click);
			// 
			// btnPrintBill
			// 
			this.btnPrintBill.Location = new System.Drawing.Point(235, 104);
			this.btnPrintBill.Name = "btnPrintBill";
			this.btnPrintBill.Size = new System.Drawing.Size(98, 23);
			this.btnPrintBill.TabIndex = 44;
			this.btnPrintBill.Text = "打印选中行话单";
			this.btnPrintBill.Click += new System.EventHandler(this.btnPrintBill_Click);
			// 
			// btnSaveBill
			// 
			this.btnSaveBill.Location = new System.Drawing.Point(420, 104);
			this.btnSaveBill.Name = "btnSaveBill";
			this.btnSaveBill.Size = new System.Drawing.Size(112, 23);
			this.btnSaveBill.TabIndex = 42;
			this.btnSaveBill.Text = "话单另存为Excel";
			this.btnSaveBill.Click += new System.EventHandler(this.btnSaveBill_Click);
			// 
			// btnQuery
			// 
			this.btnQuery.Location = new System.Drawing.Point(154, 104);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(75, 23);
			this.btnQuery.TabIndex = 41;
			this.btnQuery.Text = "查询";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// lbQuery
			// 
			this.lbQuery.AutoSize = true;
			this.lbQuery.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(134)));
			this.lbQuery.Location = new System.Drawing.Point(8, 16);
			this.lbQuery.Name = "lbQuery";
			this.lbQuery.Size = new System.Drawing.Size(0, 12);
			this.lbQuery.TabIndex = 38;
			// 
			// fgSum
			// 
			this.fgSum.AllowEditing = false;
			this.fgSum.ColumnInfo = "10,1,0,0,0,0,Columns:";
			this.fgSum.Location = new System.Drawing.Point(0, 48);
			this.fgSum.Name = "fgSum";
			this.fgSum.Size = new System.Drawing.Size(672, 48);
			this.fgSum.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgSum.Styles"));
			this.fgSum.TabIndex = 37;
			// 
			// btnSaveSum
			// 
			this.btnSaveSum.Location = new System.Drawing.Point(538, 104);
			this.btnSaveSum.Name = "btnSaveSum";
			this.btnSaveSum.Size = new System.Drawing.Size(112, 23);
			this.btnSaveSum.TabIndex = 43;
			this.btnSaveSum.Text = "汇总另存为Excel";
			this.btnSaveSum.Click += new System.EventHandler(this.btnSaveSum_Click);
			// 
			// dsQuery
			// 
			this.dsQuery.DataSetName = "DSQuery";
			this.dsQuery.Locale = new System.Globalization.CultureInfo("zh-CN");
			this.dsQuery.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// UQuerySend
			// 
			this.Controls.Add(this.panel2);
			this.Name = "UQuerySend";
			this.Size = new System.Drawing.Size(872, 448);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fgBill)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fgSum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void Init()
		{
			// The order of the twelve selected fields fixes the grid positions used by InitGrid:
			// after fixed column 0, dept_name is column 1, bill_kind column 6, send_date column 7
			// and extra_fee column 12.
			strSelect = "SELECT t_dept.dept_name, t_bill.user_name, t_bill.send_code, t_bill.recv_code, " +
				"t_bill.area_name, t_bill.bill_kind, t_bill.send_date, t_bill.time_long, t_bill.total_fee, t_bill.tel_fee, " +
				"t_bill.poundage_fee, t_bill.extra_fee FROM t_bill LEFT OUTER JOIN t_dept ON t_bill.dept_id = t_dept.dept_id ";

			dtTable = dsQuery.Tables["t_bill"];
			dtSum	= dsQuery.Tables["t_billsum"];

			InitGrid();
            
			fgBill.Styles.Alternate.BackColor = Color.FromArgb(197,204,102);

			fgBill.Styles.EmptyArea.BackColor = CStaticManager.colorBackground;
			fgSum.Styles.EmptyArea.BackColor = CStaticManager.colorBackground;
		}

		public void InitGrid()
		{
			//设置grid列
			fgBill.DataSource = dtTable;
			fgBill.Cols[0].WidthDisplay = 20;
			fgBill.Cols[1].Caption = "部门";
			fgBill.Cols[2].Caption = "用户";
			fgBill.Cols[3].Caption = "主叫号码";
			fgBill.Cols[4].Caption = "被叫号码";
			fgBill.Cols[5].Caption = "地名";
			fgBill.Cols[5].WidthDisplay = 120;

			fgBill.Cols[6].Caption = "类型";
			// bill_kind stays in the table, hidden, because PostRetrieve reads it to sort fees
			// into buckets.
			fgBill.Cols[6].Visible = false;

			fgBill.Cols[7].Caption = "起始时间";
			fgBill.Cols[7].Format = "yyyy-MM-dd HH:mm:ss";
			fgBill.Cols[7].Width  = 120;

			fgBill.Cols[8].Caption = "时长";
			fgBill.Cols[9].Caption = "话费";
			fgBill.Cols[9].Format  = "0.00";
			fgBill.Cols[10].Caption = "通话费";
			fgBill.Cols[10].Format  = "0.00";
			fgBill.Cols[11].Caption = "手续费";
			fgBill.Cols[11].Format  = "0.00";
			fgBill.Cols[12].Caption = "附加费";
			fgBill.Cols[12].Format  = "0.00";

			//下面的grid
			fgSum.DataSource = dtSum;
			fgSum.Cols[0].WidthDisplay = 20;
			// Fourteen columns are the fixed column plus the thirteen values PostRetrieve writes
			// at row indexes 0 to 12, so table index n shows in grid column n+1.
			fgSum.Cols.Count = 14;
			fgSum.Cols[1].Caption = "国际长途";
			fgSum.Cols[2].Caption = "国内长途";
			fgSum.Cols[3].Caption = "港澳台";
			fgSum.Cols[4].Caption = "市话";
			fgSum.Cols[5].Caption = "郊县";
			fgSum.Cols[6].Caption = "信息台";
			fgSum.Cols[7].Caption = "移动";
			fgSum.Cols[8].Caption = "IP";
			fgSum.Cols[9].Caption = "本局";
			fgSum.Cols[10].Caption = "通话费";
			fgSum.Cols[11].Caption = "手续费";
			fgSum.Cols[12].Caption = "其它费";
			fgSum.Cols[13].Caption = "合计";
            
			for(int i=1;i<14;i++)
				fgSum.Cols[i].Width =55;
			
		}
		//查询
		public void Retrieve(string strSql)
		{
			try
			{
				// The value "access" selects the OleDb adapter and its connection; any other value
				// uses SqlClient with the connection string.
				if (CDBService.UseDBType == "access")
				{
					OleDbDataAdapter	da = new OleDbDataAdapter(strSql,CDBService.oleDbConnectionPara);
					// Cleared before Fill so rows from the previous query do not remain alongside
					// the new ones.
					dtTable.Clear();
					da.Fill(dtTable);
				}
				else
				{
					SqlDataAdapter da = new SqlDataAdapter(strSql,CDBService.connectString);
					dtTable.Clear();
				    da.Fill(dtTable);
				}
				// Totals are rebuilt only after a fill that did not throw; after an exception the
				// message is shown and the grid is still rebound to whatever dtTable holds.
				PostRetrieve();
			}
			catch(Exception ee)
			{
				MessageBox.Show(ee.ToString());
			}
			fgBill.DataSource = dtTable;
			fgBill.Styles.Alternate.BackColor = Color.FromArgb(197,204,102);
		}
		//查询过后 合计
		public void PostRetrieve()
		{		
			double telFee		= 0;
			double poundageFee	= 0;
			double extraFee		= 0;
			double totalFee		= 0;

			double feeGJ		= 0;
			double feeGN		= 0;
			double feeJX		= 0;
			double feeXX		= 0;
			double feeSH		= 0;
			double feeYD		= 0;
			double feeGAT		= 0;
			double feeIP		= 0;
			double feeBJ		= 0;
            
			double dTotalFee	= 0;
			int    iBillKind	;

			for(int i=0;i<dtTable.Rows.Count;i++)
			{
				// Each field goes through ToString and Parse, so a null field gives an empty
				// string and Parse throws; the exception reaches the catch in Retrieve before
				// dtSum.Clear runs, leaving the previous totals in place.
				iBillKind = int.Parse(dtTable.Rows[i]["bill_kind"].ToString());
					
				telFee		+= double.Parse(dtTable.Rows[i]["tel_fee"].ToString());
				poundageFee += double.Parse(dtTable.Rows[i]["poundage_fee"].ToString());
				extraFee	+= double.Parse(dtTable.Rows[i]["extra_fee"].ToString());
                
				dTotalFee	 = double.Parse(dtTable.Rows[i]["total_fee"].ToString());
				totalFee	+= dTotalFee;

				// Kinds 0 to 8 each feed one bucket, and any other kind still counts toward
				// totalFee: a kind 4 row of 1.20 plus a kind 9 row of 0.80 gives 1.20 in the local
				// bucket and 2.00 in the total.
				switch(iBillKind)
				{
					case 0:
						feeGJ += dTotalFee;
						break;
					case 1:
						feeGN += dTotalFee;
						break;
					case 2:
						feeJX += dTotalFee;
						break;
					case 3:
						feeXX += dTotalFee;
						break;
					case 4:
						feeSH += dTotalFee;
						break;
					case 5:
						feeYD += dTotalFee;
						break;
					case 6:
						feeGAT += dTotalFee;
						break;
					case 7:
						feeIP += dTotalFee;
						break;
					case 8:
						feeBJ += dTotalFee;
						break;
				}
			}

			dtSum.Clear();
			DataRow newRow = dtSum.NewRow();
			// The bucket order here follows the captions in InitGrid rather than bill_kind order;
			// feeGAT (kind 6) goes to index 2, under the third caption. Values are stored as
			// two-decimal strings.
			newRow[0] = feeGJ.ToString("0.00");
			newRow[1] = feeGN.ToString("0.00");
			newRow[2] = feeGAT.ToString("0.00");
			newRow[3] = feeSH.ToString("0.00");
			newRow[4] = feeJX.ToString("0.00");
			newRow[5] = feeXX.ToString("0.00");
			newRow[6] = feeYD.ToString("0.00");
			newRow[7] = feeIP.ToString("0.00");
			newRow[8] = feeBJ.ToString("0.00");
			newRow[9]  = telFee.ToString("0.00");
			newRow[10] = poundageFee.ToString("0.00");
			newRow[11] = extraFee.ToString("0.00");
			newRow[12] = totalFee.ToString("0.00");
			dtSum.Rows.Add(newRow);

			//保存Grid时候记录每一列的长度
			arrayColSize.Clear();
			for(int j=0;j<fgBill.Cols.Count;j++)
			{
				arrayColSize.Add(fgBill.Cols[j].Width);
			}

			//把话单总数显示在查询方面上
			lbQuery.Text += "    话单总数:"+dtTable.Rows.Count;
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			WFindBillSend w = new WFindBillSend();
			DialogResult d = w.ShowDialog(this);
			if(d!=DialogResult.OK)
				return;

			lbQuery.Text = w.displayText;
			strTime = w.timeText;
			Retrieve(strSelect + w.strSql);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.ParentForm.Close();
		}


		//加上是为了区分发送的按钮和方法
		private void btnSaveBill_Click(object sender, System.EventArgs e)
		{
		    if(dtTable.Rows.Count==0)
				return;
			// The file goes into the startup folder and its name carries a timestamp to the
			// second, so two saves within the same second target the same file.
			string filePath = Application.StartupPath+"\\呼出话单明细"+DateTime.Now.ToString("yyyyMMddHHmmss")
				+".xls";
			try
			{			
				fgBill.SaveExcel(filePath,"呼出话单明细",FileFlags.IncludeFixedCells); //包括标题行
				MessageBox.Show("成功保存文件:"+filePath);
			}
			catch(Exception ee)
			{
				MessageBox.Show("存Excle出错. "+ee.ToString());
			}
		}

		//加上是为了区分发送的按钮和方法
		private void btnSaveSum_Click(object sender, System.EventArgs e)
		{
			if(dtSum.Rows.Count == 0)
				return;
			string filePath = Application.StartupPath+"\\呼出话单汇总"+DateTime.Now.ToString("yyyyMMddHHmmss")
				+".xls";
			try
			{
				fgSum.SaveExcel(filePath,"呼出话单汇总",FileFlags.IncludeFixedCells); //包括标题行
				MessageBox.Show("成功保存文件:"+filePath);
			}
			catch(Exception ee)
			{
				MessageBox.Show("存Excle出错. "+ee.ToString());
			}
		}

		private void btnPrintBill_Click(object sender, System.EventArgs e)
		{
			if(dtTable.Rows.Count==0)
				return;
			
			CGridPrinter gPrinter = new CGridPrinter(fgBill,strTime);
			
			// Row and RowSel come in either order depending on selection direction: with the
			// cursor on row 5 dragged up to row 2, rows 2 to 5 print. Row 0 is the caption row, so
			// printing starts at row 1 at the earliest.
			int row			= Math.Min(fgBill.Row,fgBill.RowSel);
			if(row == 0)	  //列标题
				row = 1;
			int rowSel		= Math.Max(fgBill.Row,fgBill.RowSel);
			gPrinter.startRow = row;
			gPrinter.endRow	  = rowSel;

			gPrinter.PrintBillSend();
		}

		private void btnPrintSum_Click(object sender, System.EventArgs e)
		{
			if(dtSum.Rows.Count==0)
				return;
			
			CGridPrinter gPrinter = new CGridPrinter(dtSum,strTime);
			gPrinter.PrintBillSum();
		}

		private void panel3_SizeChanged(object sender, System.EventArgs e)
		{
			fgSum.Left = 0;
			fgSum.Width = this.Width;
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
		}
	}
}
