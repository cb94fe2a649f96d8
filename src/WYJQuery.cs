/*
 * Shows records from the t_YJ table for a chosen date range and, optionally, for chosen users in a
 * read-only grid. On load, the form binds the grid to dsQuery.t_YJ and labels its columns. The
 * select button opens a user dialog that writes into the user text box. The query button reads
 * that box's Tag as '|'-separated user IDs, builds SQL in the dialect set by CDBService.UseDBType,
 * and refills the bound table.
 */
namespace CYBEMEX
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using C1.Win.C1FlexGrid;

	/// <summary>
	/// WYJQuery 的摘要说明。
	/// </summary>
	public class WYJQuery : CYBEMEX.WWindowBase
	{
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnQueryPay;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnQDetail;
        private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtcardPayQuery;
        private C1.Win.C1FlexGrid.C1FlexGrid fgPayQuery;
		private DSQuery dsQuery;
        private System.ComponentModel.IContainer components = null;

		public WYJQuery()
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
		private void InitializeComponent() {
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnQueryPay = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.btnQDetail = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.txtcardPayQuery = new System.Windows.Forms.TextBox();
			this.fgPayQuery = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.dsQuery = new CYBEMEX.DSQuery();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fgPayQuery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnQueryPay);
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.dateTimePicker2);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.dateTimePicker1);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.btnQDetail);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.txtcardPayQuery);
			this.groupBox4.Controls.Add(this.fgPayQuery);
			this.groupBox4.Location = new System.Drawing.Point(4, 3);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(672, 352);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "充值查询";
			// 
			// btnQueryPay
			// 
			this.btnQueryPay.Location = new System.Drawing.Point(349, 41);
			this.btnQueryPay.Name = "btnQueryPay";
			this.btnQueryPay.Size = new System.Drawing.Size(48, 24);
			this.btnQueryPay.TabIndex = 20;
			this.btnQueryPay.Text = "查询";
			this.btnQueryPay.Click += new System.EventHandler(this.btnQueryPay_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.ForeColor = System.Drawing.Color.Blue;
			this.label9.Location = new System.Drawing.Point(430, 45);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(196, 17);
			this.label9.TabIndex = 19;
			this.label9.Text = "注:用户未选则查询时间段内所有的";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(215, 43);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(113, 21);
			this.dateTimePicker2.TabIndex = 18;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(184, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(17, 17);
			this.label8.TabIndex = 17;
			this.label8.Text = "至";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(63, 43);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(113, 21);
			this.dateTimePicker1.TabIndex = 16;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(54, 17);
			this.label7.TabIndex = 15;
			this.label7.Text = "充值时间";
			// 
			// btnQDetail
			// 
			this.btnQDetail.Location = new System.Drawing.Point(608, 13);
			this.btnQDetail.Name = "btnQDetail";
			this.btnQDetail.Size = new System.Drawing.Size(56, 24);
			this.btnQDetail.TabIndex = 14;
			this.btnQDetail.Text = "选择...";
			this.btnQDetail.Click += new System.EventHandler(this.btnQDetail_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 17);
			this.label5.TabIndex = 12;
			this.label5.Text = "用户:";
			// 
			// txtcardPayQuery
			// 
			this.txtcardPayQuery.Location = new System.Drawing.Point(48, 16);
			this.txtcardPayQuery.Name = "txtcardPayQuery";
			this.txtcardPayQuery.ReadOnly = true;
			this.txtcardPayQuery.Size = new System.Drawing.Size(552, 21);
			this.txtcardPayQuery.TabIndex = 13;
			this.txtcardPayQuery.Text = "";
			// 
			// fgPayQuery
			// 
			this.fgPayQuery.ColumnInfo = "10,1,0,0,0,0,Columns:";
			this.fgPayQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.fgPayQuery.Location = new System.Drawing.Point(3, 69);
			this.fgPayQuery.Name = "fgPayQuery";
			this.fgPayQuery.Size = new System.Drawing.Size(666, 280);
			this.fgPayQuery.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
			this.fgPayQuery.TabIndex = 0;
			// 
			// dsQuery
			// 
			this.dsQuery.DataSetName = "DSQuery";
			this.dsQuery.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// WYJQuery
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(672, 357);
			this.Controls.Add(this.groupBox4);
			this.Name = "WYJQuery";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "押金日志";
			this.Load += new System.EventHandler(this.WYJQuery_Load);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fgPayQuery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsQuery)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The dialog gets the text box itself so it can set its text and Tag. It is disposed after
		/// the modal call returns.
		/// </summary>
		private void btnQDetail_Click(object sender, System.EventArgs e)
		{
			WSelectUser frm = new WSelectUser();
			frm.txtQuery = this.txtcardPayQuery;
			frm.ShowDialog(this);
			frm.Dispose();
			btnQueryPay.Focus();
		}

		/// <summary>
		/// Column indices follow the SELECT order: column 0 is the row header, and columns 1–6 are
		/// userName through userID. userID is kept but hidden. Tag is set to "" here because the
		/// query calls Tag.ToString().
		/// </summary>
		private void WYJQuery_Load(object sender, System.EventArgs e)
		{
			fgPayQuery.DataSource = dsQuery.t_YJ;
			fgPayQuery.Cols[0].Width = 20;
			fgPayQuery.Cols[1].Caption = "用户";
			fgPayQuery.Cols[1].WidthDisplay = 120;
			fgPayQuery.Cols[2].Caption = "充前余额";
			fgPayQuery.Cols[2].WidthDisplay = 120;
			fgPayQuery.Cols[2].Format = "#00.00";
			fgPayQuery.Cols[3].Caption = "充值金额";
			fgPayQuery.Cols[3].WidthDisplay = 120;
			fgPayQuery.Cols[3].Format = "#00.00";
			fgPayQuery.Cols[4].Caption = "充值方式";
			fgPayQuery.Cols[5].Caption = "充值日期";
			fgPayQuery.Cols[6].Caption = "userid";
			fgPayQuery.Cols[6].Width = 0;
			fgPayQuery.Cols[6].Visible = false;//不显示该列
			fgPayQuery.ExtendLastCol = true;
			fgPayQuery.AllowEditing = false;
			dateTimePicker1.Value = DateTime.Now;
			dateTimePicker2.Value = DateTime.Now;
			txtcardPayQuery.Tag = "";


		}

		private void btnQueryPay_Click(object sender, System.EventArgs e)
		{
			string[] pickedIds;
			string userWhere = "";
			ArrayList UserIDs = new ArrayList();
			// Both bounds cover whole days, from midnight of the first picker's day to 23:59:59 of
			// the second. If the first date is later, no rows match.
			string strStart = dateTimePicker1.Value.ToString("yyyy-MM-dd") + " 00:00:00";
			string strEnd = dateTimePicker2.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            string strSql = "";
			// Access needs dates wrapped in # delimiters; the other branch passes them as quoted
			// strings.
			if (CDBService.UseDBType == "access" )
			{
				strSql = "SELECT userName, befpay_amount, pay_amount,pay_way, pay_time,userID FROM t_YJ WHERE (pay_time>=#" + strStart + "# and pay_time<=#" + strEnd + "#) ";

			}
			else
			{
				strSql = "SELECT userName, befpay_amount, pay_amount,pay_way, pay_time,userID FROM t_YJ WHERE (pay_time>='" + strStart + "' and pay_time<='" + strEnd + "') ";
			}
			// Empty pieces are skipped, so "a||b" yields two conditions. Access gets positional ?
			// markers; SQL Server gets @userID0, @userID1… numbered by UserIDs.Count, matching
			// index j in the parameter loop below.
			if(txtcardPayQuery.Tag.ToString() != "")
			{				
				pickedIds = txtcardPayQuery.Tag.ToString().Split('|');				
				for ( int i = 0; i < pickedIds.Length; i++ )                           //处理选择的用户，生成SQL Where语句
				{
					if( pickedIds[i]!=""  && pickedIds!=null)
					{						
						if(userWhere != "") userWhere += " or " ;
						if (CDBService.UseDBType == "access")
							userWhere += "userID = ?";
						else
							userWhere += "userID = @userID" + UserIDs.Count;
						UserIDs.Add(pickedIds[i]);
					}
				}
			}
			if(userWhere!="")strSql += " and (" + userWhere + ")";

			try 
			{
				// The table is cleared first so rows from an earlier query don't remain, and the
				// bound grid refreshes with the new fill.
				dsQuery.t_YJ.Clear();
				if (CDBService.UseDBType == "access")
				{
					OleDbDataAdapter adapter = new OleDbDataAdapter(strSql, CDBService.oleDbConnectionPara);
					// OleDb binds ? by position, so parameters are added in the same order as the
					// conditions.
					for (int j = 0; j < UserIDs.Count; j++)
						adapter.SelectCommand.Parameters.AddWithValue("?", UserIDs[j]);
					adapter.Fill(dsQuery.t_YJ);
				}
				else
				{
					SqlDataAdapter adapter = new SqlDataAdapter(strSql, CDBService.connectString);
					for (int j = 0; j < UserIDs.Count; j++)
						adapter.SelectCommand.Parameters.AddWithValue("@userID" + j, UserIDs[j]);
					adapter.Fill(dsQuery.t_YJ);
				}
			}
			catch (Exception ie)
			{
				// On failure, the full exception text is shown and the table stays cleared.
				MessageBox.Show(ie.ToString());
			}

		}
	}
}
