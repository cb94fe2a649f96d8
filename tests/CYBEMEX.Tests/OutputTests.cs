using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYBEMEX.UDP;
using NPOI.HSSF.UserModel;
using Xunit;

namespace CYBEMEX.Tests
{
	/// <summary>Excel export and backup with restore, each through the screen that runs it.</summary>
	public class OutputTests
	{
		// Runs a screen's handler and answers its message boxes Yes.
		static void Run(object o, string handler)
		{
			TestDb.Drive(() => TestDb.Call(o, handler), f => { }, DialogResult.Yes);
		}

		[Fact]
		public void SettlementSavesAsExcel()
		{
			// One user settled with one local call of 12.50.
			TestDb.Open();
			TestDb.Sql("insert into t_user (user_id, user_name, dept_id, tel1, pay_type, normal_id, delete_id) values (1, '张三', 0, '8001', '押金结算', 0, 0)");
			TestDb.Sql("insert into t_bill (send_code, send_date, recv_code, user_id, dept_id, time_long, bill_kind, feecode, total_fee) values ('8001', '" + DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00', '12345', 1, 0, 60, 4, 0, 12.5)");
			UQueryStat q = new UQueryStat();
			Form host = new Form();
			host.Controls.Add(q);
			host.Show();
			q.Init();
			((CheckBox)TestDb.Get(q, "chkNow")).Checked = true;
			((CheckBox)TestDb.Get(q, "chkLastPayDate")).Checked = false;
			((RadioButton)TestDb.Get(q, "radUser")).Checked = true;
			((ListView)TestDb.Get(q, "listView")).Items.Cast<ListViewItem>().Single(i => i.Text == "张三").Checked = true;
			Run(q, "btnPay_Click");
			Array.ForEach(Directory.GetFiles(Application.StartupPath, "结算*.xls"), File.Delete);
			Run(q, "btnSaveAs_Click");
			q.ParentForm.Dispose();
			string file = Directory.GetFiles(Application.StartupPath, "结算*.xls").Single();
			HSSFWorkbook book;
			using (FileStream fs = File.OpenRead(file)) book = new HSSFWorkbook(fs);
			File.Delete(file);
			Func<int, string[]> row = r => book.GetSheet("结算").GetRow(r).Cells.Select(c => c.ToString()).ToArray();
			Assert.Contains("用户名称", row(0));
			Assert.Contains("总话费", row(0));
			Assert.Contains("张三", row(1));
			Assert.Contains("12.5", row(1));
		}

		// Runs an export, typing name into its save dialog; returns the messages it shows.
		static List<string> Export(Action run, string name)
		{
			return TestDb.Drive(run, f =>
			{
				ComboBox box = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
				if (box == null || box.Text == name) return;
				box.Text = name;
				f.BeginInvoke((MethodInvoker)f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick);
			}, DialogResult.Yes);
		}

		// No screen calls CGridSaveAs, so its export of a call list is run directly.
		[Fact]
		public void CallListSavesAsExcel()
		{
			DSQuery.t_billDataTable t = new DSQuery().t_bill;
			t.Rows.Add("本单位", "张三", "8001", "12345", "本地", 4, DateTime.Today, 60, 1.5m, 1.0m, 0.2m, 0.3m);
			string dir = Path.Combine(Path.GetTempPath(), "export" + Guid.NewGuid().ToString("N")), file = Path.Combine(dir, "话单.xls");
			Directory.CreateDirectory(dir);
			// An Excel the user has open is left running.
			File.Copy("/bin/sleep", Path.Combine(dir, "EXCEL"));
			System.Diagnostics.Process excel = System.Diagnostics.Process.Start(Path.Combine(dir, "EXCEL"), "60");
			Export(() => new CGridSaveAs().SaveAsSend(t), file);
			Assert.False(excel.HasExited);
			excel.Kill();
			// The chosen name is kept, and the surcharge fills the last column.
			HSSFWorkbook book;
			using (FileStream fs = File.OpenRead(file)) book = new HSSFWorkbook(fs);
			Assert.Equal("附加费", book.GetSheetAt(0).GetRow(0).GetCell(10).ToString());
			Assert.Equal(0.3, book.GetSheetAt(0).GetRow(1).GetCell(10).NumericCellValue);
			// A locked target, a row without a start time and an empty summary each end in a message.
			using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
				Assert.Contains(Export(() => new CGridSaveAs().SaveAsSend(t), file), m => m.StartsWith("保存Excel文件失败!"));
			t.Rows[0]["send_date"] = DBNull.Value;
			Assert.Contains(Export(() => new CGridSaveAs().SaveAsSend(t), file), m => m.StartsWith("保存Excel文件失败!"));
			Assert.Contains(Export(() => new CGridSaveAs().SaveAsSum(new DSQuery().t_billsum), file), m => m.StartsWith("保存Excel文件失败!"));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void BackupAndRestore()
		{
			TestDb.Open();
			WBackup w = new WBackup { cUdp = new CUdp(), cFrameManager = new CFrameManager() };
			w.cFrameManager.cUdp = w.cUdp;
			w.Show();
			string dir = ((TextBox)TestDb.Get(w, "txtBackFileName")).Text;
			Run(w, "btnBackup_Click");
			Assert.True(File.Exists(dir + "jfbak.mdb"));
			TestDb.Sql("update t_dept set dept_name = '改' where dept_id = 0");
			((TextBox)TestDb.Get(w, "txtRestoreFileName")).Text = dir;
			Run(w, "btnRestore_Click");
			// A copy that fails on a backup held open elsewhere still leaves the database open and the link listening.
			using (File.Open(dir + "jfbak.mdb", FileMode.Open, FileAccess.Read, FileShare.None))
				Assert.ThrowsAny<Exception>(() => Run(w, "btnRestore_Click"));
			Assert.NotNull(w.cUdp.udpClient);
			w.cUdp.Stop();
			w.Dispose();
			Directory.Delete(dir, true);
			Assert.Equal(0, CDBService.ExecuteScalarInt("select count(*) from t_dept where dept_name = '改'"));
			Assert.Equal(1, CDBService.ExecuteScalarInt("select count(*) from t_userlog where user_id = 'restore'"));
		}
	}
}
