/*
 * UI tests for the user, deposit-log, bill-monitor and incoming-bill screens. Most seed a test
 * database with raw SQL, show a screen and run a handler through TestDb.Through, whose callback
 * fills the dialog that the handler opens. They then check the stored rows and what the screen
 * shows, reaching controls by field name through TestDb.Get.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace CYBEMEX.Tests
{
	public class DialogTests
	{
		/// <summary>
		/// Seeds department 1 and two users: user 1 in department 0 with a deposit of 30, and user
		/// 2 in department 1 with tel1 8002.
		/// </summary>
		static WUser OpenUserScreen()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_dept values (1, '销售部', 0, '')");
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, tel1, deposit_amount, pay_type, normal_id, delete_id) values (1, '张三', 0, '8001', 30, '', 0, 0)");
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, tel1, deposit_amount, pay_type, normal_id, delete_id) values (2, '李四', 1, '8002', 0, '', 0, 0)");
			WUser w = new WUser();
			w.Show();
			return w;
		}

		[Fact]
		public void AddAndRenameDepartment()
		{
			WUser w = OpenUserScreen();
			TreeView tree = (TreeView)TestDb.Get(w, "treeView");
			// The new department is expected to get id 2 under parent 0, one past the seeded
			// department 1, and to become the selected tree node.
			TestDb.Through<WAddDept>(w, "btnAddDept_Click", f => ((TextBox)TestDb.Get(f, "txtDeptName")).Text = "财务部");
			Assert.Equal("财务部", CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id = 2 and parent_dept = 0"));
			Assert.Equal("财务部", tree.SelectedNode.Text);

			string shown = null;
			// Captures what the modify dialog shows before overwriting it, which proves the dialog
			// opens with the current name.
			TestDb.Through<WAddDept>(w, "btnModifyDept_Click", f => { shown = ((TextBox)TestDb.Get(f, "txtDeptName")).Text; ((TextBox)TestDb.Get(f, "txtDeptName")).Text = "审计部"; });
			Assert.Equal("财务部", shown);
			Assert.Equal("审计部", CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id = 2"));
			Assert.Equal("审计部", tree.SelectedNode.Text);
			w.Dispose();
		}

		[Fact]
		public void FindUserByNumber()
		{
			WUser w = OpenUserScreen();
			// A tel search for 8002 must select the tree node tagged 1, the department of user 2,
			// and move the grid to that user's row.
			TestDb.Through<WFindUser>(w, "btnFind_Click", f => { ((RadioButton)TestDb.Get(f, "radTel")).Checked = true; ((TextBox)TestDb.Get(f, "txtFindName")).Text = "8002"; });
			Assert.Equal("1", ((TreeView)TestDb.Get(w, "treeView")).SelectedNode.Tag.ToString());
			UGridUser grid = (UGridUser)TestDb.Get(w, "uGridUser");
			Assert.Equal("李四", grid.fgGrid[grid.fgGrid.Row, "user_name"].ToString());
			w.Dispose();
		}

		[Fact]
		public void PayDepositAddsThenReplaces()
		{
			WUser w = OpenUserScreen();
			UGridUser grid = (UGridUser)TestDb.Get(w, "uGridUser");
			// Grid row 1 holds user 1 and is set before each deposit. The default mode adds 100 to
			// 30 for 130, then radNewPay replaces the balance with 50.
			grid.fgGrid.Row = 1;
			TestDb.Through<WAddDeposit>(w, "btnDeposit_Click", f => ((TextBox)TestDb.Get(f, "txtAmount")).Text = "100");
			Assert.Equal(130m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 1"));
			grid.fgGrid.Row = 1;
			TestDb.Through<WAddDeposit>(w, "btnDeposit_Click", f => { ((TextBox)TestDb.Get(f, "txtAmount")).Text = "50"; ((RadioButton)TestDb.Get(f, "radNewPay")).Checked = true; });
			Assert.Equal(50m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 1"));
			// Each payment logs the balance before it and the amount paid: 30 and 100, then 130
			// and 50.
			Assert.Equal(2, CDBService.ExecuteScalarInt("select count(*) from t_YJ where userID = '1' and ((befpay_amount = 30 and pay_amount = 100 and pay_way = '累加充值') or (befpay_amount = 130 and pay_amount = 50 and pay_way = '清零充值'))"));
			w.Dispose();
		}

		[Fact]
		public void BillMonitorClosedByItsOwnerCanOpenAgain()
		{
			// Closing only the MDI owner, not the monitor itself, must still clear the static
			// isExist flag.
			Form owner = new Form { IsMdiContainer = true };
			WBillImme m = new WBillImme { MdiParent = owner };
			owner.Show();
			m.Show();
			Assert.True(WBillImme.isExist);
			owner.Close();
			Assert.False(WBillImme.isExist);
		}

		[Fact]
		public void DepositLogOfChosenUsers()
		{
			TestDb.Open();
			string[] names = { "甲", "乙", "丙" };
			for (int i = 1; i <= 3; i++)
			{
				TestDb.Sql("insert into t_user (user_id, user_name, dept_id, normal_id, delete_id) values (" + i + ", '" + names[i - 1] + "', 0, 0, 0)");
				TestDb.Sql("insert into t_YJ values ('" + i + "', '" + names[i - 1] + "', 0, " + i + ", '累加充值', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')");
			}
			WYJQuery w = new WYJQuery();
			w.Show();
			TestDb.Through<WSelectUser>(w, "btnQDetail_Click", f =>
			{
				foreach (ListViewItem lvi in ((ListView)TestDb.Get(f, "listView")).Items)
					lvi.Checked = lvi.Text != "乙";
			});
			TextBox query = (TextBox)TestDb.Get(w, "txtcardPayQuery");
			// Ticking every user but 乙 comes back as names joined by commas in Text and ids joined
			// by | in Tag, both ordered 丙 then 甲.
			Assert.Equal("丙,甲", query.Text);
			Assert.Equal("3|1", query.Tag);
			TestDb.Call(w, "btnQueryPay_Click");
			DataTable log = ((DSQuery)TestDb.Get(w, "dsQuery")).t_YJ;
			Assert.Equal(2, log.Rows.Count);
			Assert.Empty(log.Select("userName = '乙'"));
			w.Dispose();
		}

		[Fact]
		public void IncomingBillQuery()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_dept values (1, '销售部', 0, '')");
			TestDb.Sql("insert into t_dept values (2, '销售一组', 1, '')");
			TestDb.Sql("insert into t_dept values (3, '财务部', 0, '')");
			string today = DateTime.Today.ToString("yyyy-MM-dd") + " 12:00:00", before = DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd") + " 12:00:00";
			// Each row is recv_code, send_date, dept_id and time_long. Only the first passes the
			// filters set below: 8002 fails the number, dept 3 is outside 销售部, the fourth date is
			// two days back, and 5 seconds is under the minimum of 10.
			object[,] bills = { { "8001", today, 2, 60 }, { "8002", today, 2, 60 }, { "8001", today, 3, 60 }, { "8001", before, 2, 60 }, { "8001", today, 2, 5 } };
			for (int i = 0; i < 5; i++)
				TestDb.Sql("insert into t_billrecv (send_code, send_date, recv_code, user_name, dept_id, time_long, bill_kind, fwpj) values ('6000" + i + "', '" + bills[i, 1] + "', '" + bills[i, 0] + "', '', " + bills[i, 2] + ", " + bills[i, 3] + ", 9, 0)");
			Form host = new Form();
			UQueryRecv q = new UQueryRecv();
			host.Controls.Add(q);
			q.Init();
			host.Show();
			TestDb.Through<WFindBillRecv>(q, "btnQuery_Click", f =>
			{
				foreach (ListViewItem lvi in ((ListView)TestDb.Get(f, "listView")).Items)
					lvi.Checked = lvi.Text == "销售部";
				((TextBox)TestDb.Get(f, "txtRecvCode")).Text = "8001";
				((TextBox)TestDb.Get(f, "txtTimeStart")).Text = "10";
			});
			// The surviving bill sits in dept 2, a child of the ticked 销售部, so child departments
			// are included.
			DataRow row = Assert.Single(q.dtTable.Select());
			Assert.Equal("60000", row["send_code"]);
			Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00 - ", q.strTime);
			host.Dispose();
		}
	}
}
