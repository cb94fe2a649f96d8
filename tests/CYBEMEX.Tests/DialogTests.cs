using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CYBEMEX.Tests
{
	/// <summary>
	/// Each job runs through the screen's button handler; the dialog it opens is filled and confirmed by a timer
	/// that runs inside the dialog's modal loop. Any message box is closed, so a failing job ends in a failed assert.
	/// </summary>
	public class DialogTests
	{
		static object Get(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		static void Through<T>(object screen, string handler, Action<T> fill) where T : Form
		{
			bool done = false;
			Exception error = null;
			Timer t = new Timer { Interval = 50 };
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Visible) continue;
					if (f is T && !done)
					{
						done = true;
						try { fill((T)f); ((Button)Get(f, "btnOk")).PerformClick(); }
						catch (Exception e) { error = e; f.Close(); }
						return;
					}
					if (f.GetType().Name == "MessageBoxForm") { f.Close(); return; }
				}
			};
			t.Start();
			try { screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty }); }
			finally { t.Dispose(); }
			Assert.True(done);
			if (error != null) throw error;
		}

		static void Sql(string sql)
		{
			Assert.Equal(1, CDBService.ExecuteNonQuery(sql));
		}

		static WUser OpenUserScreen()
		{
			TestDb.Open();
			Sql("insert into t_dept values (1, '销售部', 0, '')");
			Sql("insert into t_user (user_id, user_name, dept_id, tel1, deposit_amount, pay_type, normal_id, delete_id) values (1, '张三', 0, '8001', 30, '', 0, 0)");
			Sql("insert into t_user (user_id, user_name, dept_id, tel1, deposit_amount, pay_type, normal_id, delete_id) values (2, '李四', 1, '8002', 0, '', 0, 0)");
			WUser w = new WUser();
			w.Show();
			return w;
		}

		[Fact]
		public void AddAndRenameDepartment()
		{
			WUser w = OpenUserScreen();
			TreeView tree = (TreeView)Get(w, "treeView");
			Through<WAddDept>(w, "btnAddDept_Click", f => ((TextBox)Get(f, "txtDeptName")).Text = "财务部");
			Assert.Equal("财务部", CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id = 2 and parent_dept = 0"));
			Assert.Equal("财务部", tree.SelectedNode.Text);

			string shown = null;
			Through<WAddDept>(w, "btnModifyDept_Click", f => { shown = ((TextBox)Get(f, "txtDeptName")).Text; ((TextBox)Get(f, "txtDeptName")).Text = "审计部"; });
			Assert.Equal("财务部", shown);
			Assert.Equal("审计部", CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id = 2"));
			Assert.Equal("审计部", tree.SelectedNode.Text);
			w.Dispose();
		}

		[Fact]
		public void FindUserByNumber()
		{
			WUser w = OpenUserScreen();
			Through<WFindUser>(w, "btnFind_Click", f => { ((RadioButton)Get(f, "radTel")).Checked = true; ((TextBox)Get(f, "txtFindName")).Text = "8002"; });
			Assert.Equal("1", ((TreeView)Get(w, "treeView")).SelectedNode.Tag.ToString());
			UGridUser grid = (UGridUser)Get(w, "uGridUser");
			Assert.Equal("李四", grid.fgGrid[grid.fgGrid.Row, "user_name"].ToString());
			w.Dispose();
		}

		[Fact]
		public void PayDepositAddsThenReplaces()
		{
			WUser w = OpenUserScreen();
			UGridUser grid = (UGridUser)Get(w, "uGridUser");
			grid.fgGrid.Row = 1;
			Through<WAddDeposit>(w, "btnDeposit_Click", f => ((TextBox)Get(f, "txtAmount")).Text = "100");
			Assert.Equal(130m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 1"));
			grid.fgGrid.Row = 1;
			Through<WAddDeposit>(w, "btnDeposit_Click", f => { ((TextBox)Get(f, "txtAmount")).Text = "50"; ((RadioButton)Get(f, "radNewPay")).Checked = true; });
			Assert.Equal(50m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 1"));
			Assert.Equal(2, CDBService.ExecuteScalarInt("select count(*) from t_YJ where userID = '1' and ((befpay_amount = 30 and pay_amount = 100 and pay_way = '累加充值') or (befpay_amount = 130 and pay_amount = 50 and pay_way = '清零充值'))"));
			w.Dispose();
		}

		[Fact]
		public void DepositLogOfChosenUsers()
		{
			TestDb.Open();
			string[] names = { "甲", "乙", "丙" };
			for (int i = 1; i <= 3; i++)
			{
				Sql("insert into t_user (user_id, user_name, dept_id, normal_id, delete_id) values (" + i + ", '" + names[i - 1] + "', 0, 0, 0)");
				Sql("insert into t_YJ values ('" + i + "', '" + names[i - 1] + "', 0, " + i + ", '累加充值', '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')");
			}
			WYJQuery w = new WYJQuery();
			w.Show();
			Through<WSelectUser>(w, "btnQDetail_Click", f =>
			{
				foreach (ListViewItem lvi in ((ListView)Get(f, "listView")).Items)
					lvi.Checked = lvi.Text != "乙";
			});
			TextBox query = (TextBox)Get(w, "txtcardPayQuery");
			Assert.Equal("丙,甲", query.Text);
			Assert.Equal("3|1", query.Tag);
			w.GetType().GetMethod("btnQueryPay_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { null, EventArgs.Empty });
			DataTable log = ((DSQuery)Get(w, "dsQuery")).t_YJ;
			Assert.Equal(2, log.Rows.Count);
			Assert.Empty(log.Select("userName = '乙'"));
			w.Dispose();
		}

		[Fact]
		public void IncomingBillQuery()
		{
			TestDb.Open();
			Sql("insert into t_dept values (1, '销售部', 0, '')");
			Sql("insert into t_dept values (2, '销售一组', 1, '')");
			Sql("insert into t_dept values (3, '财务部', 0, '')");
			string today = DateTime.Today.ToString("yyyy-MM-dd") + " 12:00:00", before = DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd") + " 12:00:00";
			object[,] bills = { { "8001", today, 2, 60 }, { "8002", today, 2, 60 }, { "8001", today, 3, 60 }, { "8001", before, 2, 60 }, { "8001", today, 2, 5 } };
			for (int i = 0; i < 5; i++)
				Sql("insert into t_billrecv (send_code, send_date, recv_code, user_name, dept_id, time_long, bill_kind, fwpj) values ('6000" + i + "', '" + bills[i, 1] + "', '" + bills[i, 0] + "', '', " + bills[i, 2] + ", " + bills[i, 3] + ", 9, 0)");
			Form host = new Form();
			UQueryRecv q = new UQueryRecv();
			host.Controls.Add(q);
			q.Init();
			host.Show();
			Through<WFindBillRecv>(q, "btnQuery_Click", f =>
			{
				foreach (ListViewItem lvi in ((ListView)Get(f, "listView")).Items)
					lvi.Checked = lvi.Text == "销售部";
				((TextBox)Get(f, "txtRecvCode")).Text = "8001";
				((TextBox)Get(f, "txtTimeStart")).Text = "10";
			});
			DataRow row = Assert.Single(q.dtTable.Select());
			Assert.Equal("60000", row["send_code"]);
			Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00 - ", q.strTime);
			host.Dispose();
		}
	}
}
