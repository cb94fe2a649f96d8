/*
 * Tests for the screens and their helpers. Most build a fee, user, rights or query control over a
 * seeded test database and host it on a new form through Host. They drive its private handlers
 * with TestDb.Call, Through or Drive, then check stored rows, grid contents or the strings Drive
 * returns. FeeScreen sets the static WMain.cFeeManager before building UFeeSetup, so the screen
 * loads whatever rates the seed SQL left. RightClick raises mouse events by reflection and hides
 * the popup from a queued call so that the menu's loop returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYBEMEX.UDP;
using Xunit;

namespace CYBEMEX.Tests
{
	/// <summary>Faults in the screens and their helpers, each through the screen or the code that runs the job.</summary>
	public class ScreenTests
	{
		/// <summary>
		/// The trailing space lets a time be appended straight after the date.
		/// </summary>
		static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd ");
		/// <summary>
		/// Edit calls in these tests use the SELECT position plus one. For example, first_price at
		/// position 5 is edited as column 6, and in UserSql pay_type at 9 is edited as column 10
		/// and remark at 19 as column 20.
		/// </summary>
		const string FeeSql = "SELECT ID, fee_code, fee_type, area_code, area_name, first_price, first_time, price, time_long, poundage, extra_fee, extra_time, discount_mode FROM t_fee";
		const string UserSql = "select user_id, user_name, dept_id, tel1, tel2, tel3, tel4, deposit_amount, allow_amount, pay_type, rent, new_rent, lx_rent, normal_id, normal_level, delete_id, delete_level, last_paydate, is_free, remark from t_user";

		/// <summary>
		/// Puts the control on a new, shown form; tests later dispose that form through the
		/// control's ParentForm.
		/// </summary>
		static T Host<T>(T c) where T : Control
		{
			Form f = new Form();
			f.Controls.Add(c);
			f.Show();
			return c;
		}

		/// <summary>
		/// The seed SQL runs after the database opens and before CFeeManager.LoadFee, so both the
		/// loaded rates and the screen built by InitData(0) see it.
		/// </summary>
		static UFeeSetup FeeScreen(params string[] sql)
		{
			TestDb.Open();
			Array.ForEach(sql, TestDb.Sql);
			WMain.cFeeManager = new CFeeManager();
			WMain.cFeeManager.LoadFee();
			UFeeSetup s = Host(new UFeeSetup());
			s.InitData(0);
			return s;
		}

		[Fact]
		public void FeeScreenShowsSchemeZeroAndEditsNewPrefix()
		{
			UFeeSetup s = FeeScreen("insert into t_holiday values (0, 0, '10-01', '国庆')", "insert into t_holiday values (0, 1, '05-01', '劳动节')",
				"insert into t_fee values (100, 0, 1, '0571', '杭州', 0.7, 60, 0.7, 60, 0, 0, 0, 0)", "insert into t_fee values (101, 0, 1, '0571', '杭州', 0.7, 60, 0.7, 60, 0, 0, 0, 0)");
			Assert.Equal(0, ((ComboBox)TestDb.Get(s, "cboDiscount")).SelectedIndex);
			DataTable bands = ((DSFee)TestDb.Get(s, "dsFee")).Tables["t_discount"];
			// All three loaded bands belong to scheme 0 with discount 0.
			Assert.Equal(3, bands.Select("fee_code = 0 and discount = 0").Length);
			Assert.Equal(3, bands.Rows.Count);
			UGridFLHoliday holidays = (UGridFLHoliday)TestDb.Get(s, "uGridFLHoliday");
			Assert.Equal("10-01", holidays.fgGrid[1, "holiday"].ToString());

			UGridFLFee fees = (UGridFLFee)TestDb.Get(s, "uGridFLFee");
			// btnAdd opens the fee grid's text editor on the area_code cell of the new row.
			TestDb.Call(s, "btnAdd_Click");
			TextBox editor = (TextBox)TestDb.Get(fees, "txtText");
			Assert.True(editor.Visible);
			Assert.Equal("area_code", ((CDGColStyle)editor.Tag).strColName);
			// A prefix stored twice under the scheme is taken as well.
			editor.Text = "0571";
			// Leaving the editor with a duplicate prefix gives exactly one message, and t_fee
			// still holds only the two seeded 0571 rows.
			Assert.Equal(new[] { "此费率字头已存在,不能重复!" }, TestDb.Drive(() => TestDb.Call(fees, "txtText_Leave"), f => { }));
			Assert.Equal(2, CDBService.ExecuteScalarInt("select count(*) from t_fee where area_code = '0571'"));
			s.ParentForm.Dispose();
		}

		[Fact]
		public void SavingOneOptionsTabKeepsTheOther()
		{
			UFeeSetup s = FeeScreen();
			((CheckBox)TestDb.Get(s, "chkSix")).Checked = true;
			// chkSix is stored by the D save before chkIP is ticked, so the loop shows that the O
			// save keeps chkSix and the later D save keeps chkIP.
			TestDb.Call(s, "btnSaveD_Click");
			((CheckBox)TestDb.Get(s, "chkIP")).Checked = true;
			// D then O, then D again: each save must keep what the other saved.
			foreach (string save in new[] { "btnSaveO_Click", "btnSaveD_Click" })
			{
				TestDb.Call(s, save);
				Assert.True(CFeeManager.GetFee(0).isDiscountSix && CFeeManager.GetFee(0).isIPIP);
				// Two t_systemdiscount rows set to '1' for scheme 0 show that both options were
				// written to the database, not only held by CFeeManager.
				Assert.Equal(2, CDBService.ExecuteScalarInt("select count(*) from t_systemdiscount where fee_code = 0 and value_id in ('周六折价', 'IP电话') and set_data = '1'"));
			}
			s.ParentForm.Dispose();
		}

		// Grid rows 2 and 3 of column cursor are selected, the cursor on row 2; then column col of row 3 is right-clicked. True when
		// the grid's menu popped up (Mono's popup loop runs until the popup is hidden).
		static bool RightClick(DataGridView g, ContextMenu menu, string cursor, string col)
		{
			g.CurrentCell = g[cursor, 1];
			g[cursor, 2].Selected = true;
			// The click lands 5 pixels inside the cell at row index 2 of column col, so the
			// clicked column can differ from the cursor's.
			System.Drawing.Rectangle cell = g.GetCellDisplayRectangle(g.Columns[col].Index, 2, false);
			MouseEventArgs press = new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0);
			// OnMouseDown and OnMouseUp are protected on Control, so they are invoked by
			// reflection with the same press arguments.
			Action<string> raise = m => typeof(Control).GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(g, new object[] { press });
			raise("OnMouseDown");
			bool shown = false;
			// The hide is queued with BeginInvoke so it runs from inside the popup's message loop;
			// hiding the menu's Wnd ends that loop and lets OnMouseUp return.
			EventHandler popup = delegate { g.BeginInvoke((MethodInvoker)delegate { shown = true; ((Control)TestDb.Get(menu, "Wnd")).Hide(); }); };
			menu.Popup += popup;
			raise("OnMouseUp");
			// The handler is removed so that a later RightClick on the same menu does not set this
			// call's flag.
			menu.Popup -= popup;
			return shown;
		}

		[Fact]
		public void SavingBandsWithAnEmptyTimeAsksForIt()
		{
			UFeeSetup s = FeeScreen();
			((TextBox)TestDb.Get(s, "bEnd")).Text = "";
			// Clearing bEnd makes the D save stop with a single message.
			Assert.Equal(new[] { "请输入折扣时间段!" }, TestDb.Drive(() => TestDb.Call(s, "btnSaveD_Click"), f => { }));
			s.ParentForm.Dispose();
		}

		[Fact]
		public void FeeTypeLoadFailureIsShown()
		{
			TestDb.Open();
			// Dropping t_feetype makes InitData fail; Drive shows the failure is reported as one
			// message rather than thrown.
			CDBService.ExecuteNonQuery("drop table t_feetype");
			WMain.cFeeManager = new CFeeManager();
			WMain.cFeeManager.LoadFee();
			UFeeSetup s = Host(new UFeeSetup());
			Assert.Single(TestDb.Drive(() => s.InitData(0), f => { }));
			s.ParentForm.Dispose();
		}

		[Fact]
		public void RightClickModifyChangesEverySelectedRow()
		{
			UFeeSetup s = FeeScreen("insert into t_fee values (100, 0, 1, '0571', '杭州', 0.7, 60, 0.7, 60, 0, 0, 0, 0)", "insert into t_fee values (101, 0, 1, '0572', '湖州', 0.7, 60, 0.7, 60, 0, 0, 0, 0)");
			((ComboBox)TestDb.Get(s, "cboFeeType")).SelectedIndex = 1;
			UGridFLFee fees = (UGridFLFee)TestDb.Get(s, "uGridFLFee");
			DataGridView g = fees.fgGrid;
			// Selecting index 1 lists the two seeded fee_type 1 rows after the row with area_code
			// 0 that the database already holds.
			Assert.Equal(new[] { "0", "0571", "0572" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["area_code"].Value.ToString()));
			// The release shows the price column's menu.
			Assert.True(RightClick(g, fees.menuModify, "price", "price"));
			// Entering 0.3 in the dialog changes price in both selected rows, not only the clicked
			// one.
			TestDb.Through<WParaModify>(fees, "miModify_Click", f => ((C1.Win.C1Input.C1NumericEdit)TestDb.Get(f, "decData")).Value = 0.3m);
			Assert.Equal(2, CDBService.ExecuteScalarInt("select count(*) from t_fee where area_code in ('0571', '0572') and price = 0.3"));
			// The clicked column counts, not the cursor's, which has no menu.
			Assert.True(RightClick(g, fees.menuModify, "area_name", "first_price"));
			TestDb.Through<WParaModify>(fees, "miModify_Click", f => ((C1.Win.C1Input.C1NumericEdit)TestDb.Get(f, "decData")).Value = 0.5m);
			// area_name is checked as well, so only first_price, the clicked column, was changed.
			Assert.Equal(2, CDBService.ExecuteScalarInt("select count(*) from t_fee where area_code in ('0571', '0572') and first_price = 0.5 and area_name in ('杭州', '湖州')"));
			s.ParentForm.Dispose();
		}

		[Fact]
		public void ModifyDialogReturnsTypedPassword()
		{
			// The dialog for a password column must hand back the typed text as rtnObj.
			WParaModify f = new WParaModify(new CDGColStyle { strColHeader = "密码", eColDataType = EColDataType.Password });
			((TextBox)TestDb.Get(f, "txtData")).Text = "1234";
			TestDb.Call(f, "btnOk_Click");
			Assert.Equal("1234", f.rtnObj);
			f.Dispose();
		}

		[Fact]
		public void RightClickModifiesTheClickedUserColumn()
		{
			TestDb.Open();
			for (int i = 1; i <= 3; i++)
				TestDb.Sql("insert into t_user (user_id, user_name, dept_id, rent, normal_id, delete_id) values (" + i + ", '用户" + i + "', 0, 5, 0, 0)");
			UGridUser users = Host(new UGridUser());
			users.InitControl(UserSql, "", new DSUser(), "t_user");
			users.Retrieve();
			// Users 2 and 3 are selected and rent is clicked, so only their rent becomes 12; user
			// 1 keeps 5 and no name changes.
			Assert.True(RightClick(users.fgGrid, users.menuModify, "user_name", "rent"));
			TestDb.Through<WParaModify>(users, "miModify_Click", f => ((C1.Win.C1Input.C1NumericEdit)TestDb.Get(f, "decData")).Value = 12m);
			Assert.Equal(new object[] { 5m, 12m, 12m, "用户1", "用户2", "用户3" }, users.dtDataTable.Select().Select(r => r["rent"]).Concat(users.dtDataTable.Select().Select(r => r["user_name"])));
			users.ParentForm.Dispose();
		}

		// No screen rejects a number (UGridFLFee checks only area_code, UGridUser nothing), so these refuse 99.
		class RejectingGrid : UGridFLFee
		{
			/// <summary>
			/// Returns -1 for the text 99 and 1 otherwise; the test below shows that -1 makes the
			/// grid put back the editor's previous text.
			/// </summary>
			public override int ValidationData(int row, string colName, string dataValue)
			{
				return dataValue == "99" ? -1 : 1;
			}
		}

		class RejectingUsers : UGridUser
		{
			public override int ValidationData(int row, string colName, string dataValue)
			{
				return dataValue == "99" ? -1 : 1;
			}
		}

		[Fact]
		public void RejectedNumberRestoresNumberEditor()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, allow_amount, normal_id, delete_id) values (1, '张三', 0, 5, 0, 0)");
			RejectingGrid fl = Host(new RejectingGrid());
			fl.InitControl("SELECT ID, fee_code, fee_type, area_code, area_name, first_price, first_time, price, time_long, poundage, extra_fee, extra_time, discount_mode FROM t_fee", " order by area_code", new DSFee(), "t_fee");
			fl.Retrieve(" where fee_code = 0 and fee_type = 0");
			// Opens the number editor on a numeric cell of each grid; the loop first checks that
			// the editor is visible with a non-empty value.
			fl.Edit(1, 7);
			RejectingUsers jf = Host(new RejectingUsers());
			jf.InitControl("select user_id, user_name, dept_id, tel1, tel2, tel3, tel4, deposit_amount, allow_amount, pay_type, rent, new_rent, lx_rent, normal_id, normal_level, delete_id, delete_level, last_paydate, is_free, remark from t_user", "", new DSUser(), "t_user");
			jf.Retrieve();
			jf.Edit(1, 9);
			foreach (UserControl g in new UserControl[] { fl, jf })
			{
				TextBox num = (TextBox)TestDb.Get(g, "numText");
				string before = num.Text;
				Assert.True(num.Visible && before != "");
				// Replacing the whole text with 99 and leaving the editor triggers the rejection,
				// after which the editor must show its earlier value again.
				num.SelectAll();
				num.SelectedText = "99";
				TestDb.Call(g, "numText_Leave");
				Assert.Equal(before, num.Text);
				g.ParentForm.Dispose();
			}
		}

		// Opens a password, a time and a list editor on the empty cell (row, col) of style s, each after the other, then the
		// text editor on (row, textCol): the cell stays empty and the text editor shows plain text.
		static void EmptyCellEditors(UserControl g, CDGColStyle s, Action<int, int> edit, DataRow row, int r, int col, int textCol)
		{
			s.strValueCol = s.strColName;
			s.eColDataType = EColDataType.Password;
			// Opening the text column right after the password one shows whether the password
			// character carries over.
			edit(r, col);
			edit(r, textCol);
			Assert.Equal('\0', ((TextBox)TestDb.Get(g, "txtText")).PasswordChar);
			s.eColDataType = EColDataType.HM;
			edit(r, col);
			TestDb.Call(g, "txtHMTime_Leave");
			s.eColDataType = EColDataType.Combo;
			s.dtTable = CBindTableManager.GetTablePayType();
			edit(r, col);
			TestDb.Call(g, "cboList_Leave");
			// Each editor was left without typing, and the cell must still be empty afterwards.
			Assert.Equal("", row[s.strColName].ToString());
		}

		[Fact]
		public void EditorsOnEmptyCells()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, pay_type, normal_id, delete_id) values (1, '张三', 0, '', 0, 0)");
			UGridFLFee fl = Host(new UGridFLFee { isImmediateSave = false });
			fl.InitControl(FeeSql, " order by area_code", new DSFee(), "t_fee");
			fl.Retrieve(" where fee_code = 0 and fee_type = 0");
			// A new, never-stored row gives the fee grid an empty row 2 after the single retrieved
			// row.
			DataRow added = fl.dtDataTable.NewRow();
			fl.dtDataTable.Rows.Add(added);
			// The new row's cells are empty: its first_price opens at 0.
			fl.Edit(2, 6);
			Assert.Equal(0m, (decimal)((C1.Win.C1Input.C1NumericEdit)TestDb.Get(fl, "numText")).Value);
			// Runs the three editors on area_name (column 5) of the added row, with the text check
			// on area_code (column 4).
			EmptyCellEditors(fl, fl.cDGridStyle.GetColStyle("area_name"), fl.Edit, added, 2, 5, 4);
			UGridUser jf = Host(new UGridUser());
			jf.InitControl(UserSql, "", new DSUser(), "t_user");
			jf.Retrieve();
			// An empty pay_type stays empty when its list is left without a choice.
			jf.Edit(1, 10);
			TestDb.Call(jf, "cboList_Leave");
			Assert.Equal("", jf.dtDataTable.Rows[0]["pay_type"]);
			// For the user grid the editors run on remark (column 20), and the text check uses
			// user_name (column 2).
			EmptyCellEditors(jf, jf.cDGridStyle.GetColStyle("remark"), jf.Edit, jf.dtDataTable.Rows[0], 1, 20, 2);
			fl.ParentForm.Dispose();
			jf.ParentForm.Dispose();
		}

		[Fact]
		public void DeleteAllRowDropsUnsavedRows()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, normal_id, delete_id) values (1, '张三', 0, 0, 0)");
			UGridFLFee fl = Host(new UGridFLFee());
			fl.InitControl(FeeSql, " order by area_code", new DSFee(), "t_fee");
			fl.Retrieve(" where fee_code = 0 and fee_type = 1");
			UGridUser jf = Host(new UGridUser());
			jf.InitControl(UserSql, "", new DSUser(), "t_user");
			jf.Retrieve();
			// Two unsaved copies of the stored row under new keys.
			foreach (DataTable t in new[] { fl.dtDataTable, jf.dtDataTable })
				for (int i = 2; i <= 3; i++)
				{
					DataRow r = t.NewRow();
					r.ItemArray = t.Rows[0].ItemArray;
					// Each copy gets a new first-column key of 2000 or 3000, so it can sit beside
					// row 0 without a key clash.
					r[0] = i * 1000;
					t.Rows.Add(r);
				}
			// DeleteAllRow must empty each grid even though two of its rows were never stored.
			fl.DeleteAllRow();
			jf.DeleteAllRow();
			Assert.Empty(fl.dtDataTable.Rows);
			Assert.Empty(jf.dtDataTable.Rows);
			// The two counts are summed, so 0 means both the fee_type 1 rows and every t_user row
			// are gone from the database.
			Assert.Equal(0, CDBService.ExecuteScalarInt("select count(*) from t_fee where fee_code = 0 and fee_type = 1") + CDBService.ExecuteScalarInt("select count(*) from t_user"));
			fl.ParentForm.Dispose();
			jf.ParentForm.Dispose();
		}

		[Fact]
		public void ChangeMarksStayWithTheirRow()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_right (right_id, right_name) values (12, '长途')");
			UGridRight rights = Host(new UGridRight());
			rights.InitControl("SELECT right_id, right_name, right00, right01, right10, right11, right20, right21, right30, right31, right40, right41, right50, right51, right60, right61, right70, right71 FROM t_right", "", new DSUser(), "t_right");
			rights.Retrieve();
			CDGDataColorManager marks = new CDGDataColorManager { uParent = rights };
			// Rows 0 and 1 hold right_id 1 and 12; row 5 does not exist.
			List<string> boxes = TestDb.Drive(() =>
			{
				// Marks are added on row 1 and deleted on row 0, so row 1 keeps its marks; the two
				// deletes on row 5 are the calls expected to raise the two boxes counted below.
				marks.AddModifyData(1, "right_name");
				marks.AddVerifyData(1, "right00");
				marks.DeleteModifyData(0);
				marks.DeleteVerifyData(0);
				marks.DeleteModifyData(5);
				marks.DeleteVerifyData(5);
			}, f => { });
			Assert.Equal(2, boxes.Count);
			// Aqua is the colour of a modified cell and Wheat of a verified one; row 0 has no
			// mark, so its colour is Empty.
			Assert.Equal(System.Drawing.Color.Aqua, marks.GetDisplayColor(1, "right_name"));
			Assert.Equal(System.Drawing.Color.Wheat, marks.GetDisplayColor(1, "right00"));
			Assert.Equal(System.Drawing.Color.Empty, marks.GetDisplayColor(0, "right_name"));
			rights.ParentForm.Dispose();
		}

		[Fact]
		public void OutgoingBillsSortByCalledNumber()
		{
			TestDb.Open();
			// recv_code is 400 - i*100, so rows are inserted as 300, 200 and 100, and the
			// ascending order must reverse them.
			for (int i = 1; i <= 3; i++)
				TestDb.Sql("insert into t_bill (send_code, send_date, recv_code, dept_id, time_long, bill_kind, feecode) values ('800" + i + "', '" + Today + "12:00:00', '" + (400 - i * 100) + "', 0, 60, 4, 0)");
			UQuerySend q = Host(new UQuerySend());
			q.Init();
			TestDb.Through<WFindBillSend>(q, "btnQuery_Click", f =>
			{
				((ListView)TestDb.Get(f, "listView")).Items[0].Checked = true;
				((ComboBox)TestDb.Get(f, "cmbOrder")).Text = "被叫(升序)";
			});
			Assert.Equal(new[] { "100", "200", "300" }, q.dtTable.Select().Select(r => r["recv_code"].ToString()));
			q.ParentForm.Dispose();
		}

		[Fact]
		public void ServiceRatingGroupsKeepTheirAgentAndCountUnrated()
		{
			TestDb.Open();
			// Each entry is agent name, number and rating; the string null is inserted unquoted,
			// so the last call stores SQL NULL.
			object[,] calls = { { "张三", "8001", 1 }, { "张三", "8001", 0 }, { "李四", "8002", 3 }, { "李四", "8002", "null" } };
			for (int i = 0; i < 4; i++)
				TestDb.Sql("insert into t_billrecv (send_code, send_date, recv_code, user_name, dept_id, time_long, bill_type, bill_kind, fwpj) values ('6000" + i + "', '" + Today + "12:00:00', '" + calls[i, 1] + "', '" + calls[i, 0] + "', 0, 60, 2, 9, " + calls[i, 2] + ")");
			UQueryFWPJ q = Host(new UQueryFWPJ());
			TestDb.Call(q, "btnQuery_Click");
			C1.Win.C1FlexGrid.C1FlexGrid g = (C1.Win.C1FlexGrid.C1FlexGrid)TestDb.Get(q, "fgBill");
			// The header row plus one row per agent makes three.
			Assert.Equal(3, g.Rows.Count);
			// name, number, total, ratings 1-4, unrated
			Assert.Equal(new object[] { "张三", "8001", 2, 1, 0, 0, 0, 1 }, Enumerable.Range(1, 8).Select(c => g[1, c]));
			// A call not yet rated (fwpj NULL) counts as unrated.
			Assert.Equal(new object[] { "李四", "8002", 2, 0, 0, 1, 0, 1 }, Enumerable.Range(1, 8).Select(c => g[2, c]));
			// 未设置部门 has no incoming calls: no row at all.
			((ComboBox)TestDb.Get(q, "cmbDept")).SelectedIndex = 1;
			TestDb.Call(q, "btnQuery_Click");
			Assert.Equal(1, g.Rows.Count);
			q.ParentForm.Dispose();
		}

		[Fact]
		public void AmountInWords()
		{
			CGridPrinter p = (CGridPrinter)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CGridPrinter));
			// A run of zeros inside a number collapses to a single 零, as in 1001 and 20005, and
			// 0.5 gives a result with no yuan part.
			Assert.Equal(new[] { "壹仟零壹元整", "贰万零伍元整", "伍角整", "壹亿元整" }, new[] { 1001, 20005, 0.5, 100000000 }.Select(p.GetDaXie));
		}

		[Fact]
		public void BillKinds()
		{
			TestDb.Open();
			TestDb.Sql("update t_systemdiscount set set_data = '1' where fee_code = 0 and value_id = '呼入计费'");
			new CFeeManager().LoadFee();
			CBillManager m = new CBillManager { cFrameManager = new CFrameManager { cUdp = new CUdp { wMain = new WMain() } } };
			m.AnalyseBill(BillTests.Bill(2, "8001", "17951123", "2024-05-06 10:01:00", 60), 0);
			m.AnalyseBill(BillTests.Bill(4, "8001", "0085212345678", "2024-05-06 10:02:00", 60), 0);
			// AnalyseBill writes each bill to t_bill; the asserts read back the bill_kind it chose
			// for each called number.
			Assert.Equal(7, CDBService.ExecuteScalarInt("select bill_kind from t_bill where recv_code = '17951123'"));
			Assert.Equal(0, CDBService.ExecuteScalarInt("select bill_kind from t_bill where recv_code = '0085212345678'"));
			m.cFrameManager.cUdp.wMain.Dispose();
		}

		[Fact]
		public void ProgressBarSwapsReversedRange()
		{
			WProcessBar w = new WProcessBar();
			// The range is passed high then low, and the bar must still end up with Minimum 5 and
			// Maximum 10.
			w.RegisterProcessBar(10, 5);
			ProgressBar bar = (ProgressBar)TestDb.Get(w, "processBar");
			Assert.Equal(new[] { 5, 10 }, new[] { bar.Minimum, bar.Maximum });
			w.Dispose();
		}

		[Fact]
		public void SettlementChargesIncomingCallsOfBothNumbers()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_dept values (1, '销售部', 0, '')");
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, tel1, tel2, pay_type, normal_id, delete_id) values (1, '张三', 1, '8001', '8002', '押金结算', 0, 0)");
			// One incoming call goes to each of 张三's two numbers, costing 1.5 and 2.5, so HR must
			// total 4.0 whether settled by user or by department.
			TestDb.Sql("insert into t_billrecv (send_code, send_date, recv_code, dept_id, time_long, bill_type, bill_kind, total_fee) values ('60001', '" + Today + "00:00:00', '8001', 1, 60, 2, 9, 1.5)");
			TestDb.Sql("insert into t_billrecv (send_code, send_date, recv_code, dept_id, time_long, bill_type, bill_kind, total_fee) values ('60002', '" + Today + "00:00:00', '8002', 1, 60, 2, 9, 2.5)");
			UQueryStat q = Host(new UQueryStat());
			q.Init();
			((CheckBox)TestDb.Get(q, "chkHR")).Checked = true;
			((CheckBox)TestDb.Get(q, "chkNow")).Checked = true;
			((CheckBox)TestDb.Get(q, "chkLastPayDate")).Checked = false;
			ListView users = (ListView)TestDb.Get(q, "listView");
			foreach (RadioButton r in new[] { "radUser", "radDept" }.Select(n => (RadioButton)TestDb.Get(q, n)))
			{
				r.Checked = true;
				// The ticked item matches the mode: the user name under radUser and the department
				// name under radDept.
				users.Items.Cast<ListViewItem>().First(i => i.Text == (r.Name == "radUser" ? "张三" : "销售部")).Checked = true;
				TestDb.Call(q, "btnPay_Click");
				Assert.Equal(4.0, (double)q.dsQuery.t_billstat.Select("user_name = '张三'").Single()["HR"]);
			}
			q.ParentForm.Dispose();
		}

		[Fact]
		public void SettlementPeriodsCountEachCallOnceFromTheLastPayment()
		{
			TestDb.Open();
			TestDb.Sql("insert into t_dept values (1, '销售部', 0, '')");
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, tel1, pay_type, rent, last_paydate, normal_id, delete_id) values (1, '张三', 1, '8001', '按月结算', 10, '2024-01-10 00:00:00', 0, 0)");
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, tel1, pay_type, rent, last_paydate, normal_id, delete_id) values (2, '李四', 0, '8002', '随时结算', 0, '2024-02-01 00:00:00', 0, 0)");
			// 张三's call falls at midnight on the settle day, where two periods meet; 李四's was paid for on 2024-02-01.
			TestDb.Sql("insert into t_bill (send_code, send_date, recv_code, user_id, dept_id, time_long, bill_kind, feecode, total_fee) values ('8001', '2024-02-05 00:00:00', '5551234', 1, 1, 60, 4, 0, 1)");
			TestDb.Sql("insert into t_bill (send_code, send_date, recv_code, user_id, dept_id, time_long, bill_kind, feecode, total_fee) values ('8002', '2024-01-20 12:00:00', '5551234', 2, 0, 60, 4, 0, 2)");
			UQueryStat q = Host(new UQueryStat());
			q.Init();
			((C1.Win.C1Input.C1NumericEdit)TestDb.Get(q, "numPayDate")).Value = 5;
			((DateTimePicker)TestDb.Get(q, "dptStartDate")).Value = new DateTime(2024, 1, 1);
			((DateTimePicker)TestDb.Get(q, "dptEndDate")).Value = new DateTime(2024, 3, 20);
			((CheckBox)TestDb.Get(q, "chkLastPayDate")).Checked = true;
			ListView list = (ListView)TestDb.Get(q, "listView");
			// Reads the SH value of every t_billstat row for a user, one per settlement period
			// row.
			Func<string, double[]> sh = name => q.dsQuery.t_billstat.Select("user_name = '" + name + "'").Select(r => (double)r["SH"]).ToArray();
			Action<string> settle = pay =>
			{
				((RadioButton)TestDb.Get(q, pay)).Checked = true;
				list.Items[0].Checked = true;
				TestDb.Call(q, "btnPay_Click");
			};
			// By user: 李四 immediate from his last payment; 张三 monthly in two periods, 10th to 4th and 5th to 4th.
			settle("radImme");
			// 李四 paid on 2024-02-01, after his only call on 2024-01-20, so settling immediately
			// from his last payment gives 0.
			Assert.Equal(new[] { 0.0 }, sh("李四"));
			settle("radMonth");
			// With settle day 5 and last payment 2024-01-10, the periods run from 01-10 to 02-04
			// and from 02-05 to 03-04. The call at 02-05 00:00 counts once, in the second period.
			Assert.Equal(new[] { 0.0, 1.0 }, sh("张三"));
			// By department with forced settlement: each period row ends at its own settle day, the last at the end.
			((RadioButton)TestDb.Get(q, "radDept")).Checked = true;
			((CheckBox)TestDb.Get(q, "chkForce")).Checked = true;
			list.Items.Cast<ListViewItem>().First(i => i.Text == "销售部").Checked = true;
			TestDb.Call(q, "btnPay_Click");
			// Forced settlement adds a third period from 03-05 to the end date 03-20, which holds
			// no call.
			Assert.Equal(new[] { 0.0, 1.0, 0.0 }, sh("张三"));
			// A failed bill query adds no row that could be marked paid.
			CDBService.ExecuteNonQuery("alter table t_bill rename to t_bill_old");
			// With t_bill renamed, the query fails and Drive returns its message answered OK; the
			// stat table is left with no rows for 张三.
			Assert.NotEmpty(TestDb.Drive(() => TestDb.Call(q, "btnPay_Click"), f => { }, DialogResult.OK));
			Assert.Empty(sh("张三"));
			q.ParentForm.Dispose();
		}
	}
}
