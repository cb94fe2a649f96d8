/*
 * Drives bill collection, rating, user levels, payments and the daily timer through the program's
 * own classes, against a Peer thread that plays the exchange on a loopback UDP port. The
 * constructor opens the test database, points the serverport setting at the Peer's port, seeds
 * fees, discount bands, a holiday, a right and four users, then reloads the options so the program
 * sees them. It clears the static per-exchange flags, which outlive each test instance, and wires
 * WMain, CUdp and CFrameManager by hand before starting CUdp. Tests either let WMain's timer poll
 * the Peer, or pass a bill frame straight to CBillManager.AnalyseBill and read back the newest
 * stored row. Dispose stops the timer, then CUdp, then the Peer, then disposes the form.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CYBEMEX.UDP;
using CYBEMEX.Utility;
using Microsoft.Win32;
using Xunit;

namespace CYBEMEX.Tests
{
	/// <summary>
	/// Bill collection and rating, wired as WMain_Load wires CUdp and CFrameManager, against an exchange on
	/// 127.0.0.1 that speaks the protocol written at the top of CUdp. Rates (fee code 0, discount 0):
	/// 021 上海 0.6 per first 60 s then 0.4 per 30 s; 18:00-23:59:59 at 50%; holiday 10-01 at 50% in 08:00-17:59:59;
	/// the seeded defaults 移动 0.2/180 s then 0.1/60 s and 市话 0.2/180 s then 0.1/60 s.
	/// </summary>
	public class BillTests : IDisposable
	{
		// The exchange: answers sign-in, version, bill polls (with the queued bills) and downloads.
		internal class Peer
		{
			/// <summary>
			/// Port 0 lets the system pick a free loopback port; the constructor writes that port
			/// into t_system as serverport, so the program sends to it.
			/// </summary>
			public UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
			/// <summary>
			/// Bills still to send. The head is sent on every poll and leaves the queue only once
			/// the program echoes it back, so a bill that is not acknowledged is sent again.
			/// </summary>
			public ConcurrentQueue<byte[]> bills = new ConcurrentQueue<byte[]>();
			/// <summary>
			/// Every frame received, read by Got; it is locked because Run adds to it on the peer
			/// thread while tests read it.
			/// </summary>
			public List<byte[]> got = new List<byte[]>();
			public volatile int acks;
			volatile bool stop;
			Thread thread;

			public Peer()
			{
				// The 100 ms timeout makes Receive throw SocketException regularly, so the loop
				// rechecks stop; without it Stop's Join could wait forever on an idle socket.
				udp.Client.ReceiveTimeout = 100;
				thread = new Thread(Run) { IsBackground = true };
				thread.Start();
			}

			void Run()
			{
				// The reply used when the queue is empty: a bill frame whose seven date bytes
				// (76..82) are all 0xFF, summed again because those bytes changed.
				byte[] none = Bill(2, "", "", "2024-01-01 00:00:00", 0);
				for (int i = 76; i < 83; i++) none[i] = 0xff;
				Sum(none);
				IPEndPoint ep = null;
				while (!stop)
				{
					byte[] r, s = null, b;
					try { r = udp.Receive(ref ep); } catch (SocketException) { continue; }
					lock (got) got.Add(r);
					// Peek, not dequeue: the head bill stays queued until its acknowledgment
					// arrives.
					bool bill = bills.TryPeek(out b);
					// Byte 4 is the command: 0 sign-in, 3 version, 1 a bill poll ([5] = 0) or an
					// acknowledgment (the head bill echoed byte for byte), 2 a download, answered
					// with the request's message id in byte 3. An acknowledgment gets no reply,
					// and a frame matching nothing is recorded but left unanswered.
					if (r[4] == 0)
						s = new byte[] { 0x7a, 5, 0, 0, 0, 2, 0x81 };
					else if (r[4] == 3)
						s = Sum(new byte[] { 0x7a, 0x0f, 0, 0, 3, 2, 0x02, 0x10, 0x32, 0x08, 0x20, 0x24, 0x00, 0x01, 0x1f, 0, 0 });
					else if (r[4] == 1 && r[5] == 0)
						s = bill ? b : none;
					else if (r[4] == 1 && bill && ((IStructuralEquatable)r).Equals(b, StructuralComparisons.StructuralEqualityComparer))
					{
						bills.TryDequeue(out b);
						acks++;
					}
					else if (r[4] == 2)
						s = Sum(new byte[] { 0x7a, 5, 0, r[3], 2, 2, 0 });
					if (s != null)
						udp.Send(s, s.Length, ep);
				}
			}

			/// <summary>
			/// FindAll returns a new list, so callers can use it outside the lock; for command 2
			/// these are the program's downloads, such as levels and the clock.
			/// </summary>
			public List<byte[]> Got(int command)
			{
				lock (got) return got.FindAll(f => f[4] == command && f[5] == 1);
			}

			/// <summary>
			/// Join waits at most one receive timeout, and the socket is closed only after the
			/// thread has left Receive.
			/// </summary>
			public void Stop()
			{
				stop = true;
				thread.Join();
				udp.Close();
				// Forget the bill sign the program noted for this exchange, so runs do not share it.
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\MWBill", true))
					if (k != null) k.DeleteValue("127.0.0.1JF", false);
			}
		}

		/// <summary>
		/// The last byte becomes the low 8 bits of the sum of bytes 0..len-3; the next-to-last byte
		/// is neither summed nor set. For example, the download reply 7a 05 00 03 02 02 gets
		/// 0x7a+5+3+2 = 0x84.
		/// </summary>
		static byte[] Sum(byte[] f)
		{
			int s = 0;
			for (int i = 0; i < f.Length - 2; i++) s += f[i];
			f[f.Length - 1] = (byte)s;
			return f;
		}

		/// <summary>
		/// Two decimal digits in one byte, for 0..99: 24 gives 2*16+4 = 0x24.
		/// </summary>
		static byte Bcd(int v)
		{
			return (byte)(v / 10 * 16 + v % 10);
		}

		/// <summary>
		/// Two digits per byte, high nibble first; each digit is stored as its position in
		/// "1234567890" plus one, so '0' becomes 10. For example, "8004" gives 0x8A 0xA4. The OR
		/// assumes the target bytes start at zero.
		/// </summary>
		static void Num(byte[] f, int at, string s)
		{
			for (int i = 0; i < s.Length; i++)
				f[at + i / 2] |= (byte)(("1234567890".IndexOf(s[i]) + 1) << (i % 2 == 0 ? 4 : 0));
		}

		// A bill frame as the exchange sends it: type 1 本局 2 出局 3 入局 4 汇接, sign 1.
		internal static byte[] Bill(int type, string from, string to, string time, int sec, int fee = 0, int unanswered = 0)
		{
			byte[] f = new byte[100];
			f[0] = 0x7a; f[1] = 0x62; f[4] = 1; f[5] = 1; f[6] = 10; f[7] = 1; f[9] = 1;
			// Each triple (offset, a, b) writes a at offset and b at offset+1; these bytes are the
			// same in every bill.
			int[] box = { 10, 1, 2, 14, 2, 12, 28, 3, 2, 32, 4, 12, 46, 5, 8, 56, 6, 1, 59, 7, 1, 62, 8, 1, 65, 9, 1, 68, 10, 1, 71, 11, 1, 74, 12, 7, 83, 13, 4, 89, 14, 1, 92, 15, 1, 95, 17, 1 };
			for (int i = 0; i < box.Length; i += 3)
			{
				f[box[i]] = (byte)box[i + 1];
				f[box[i] + 1] = (byte)box[i + 2];
			}
			DateTime t = DateTime.Parse(time, CultureInfo.InvariantCulture);
			Num(f, 16, from);
			Num(f, 34, to);
			f[58] = (byte)type;
			f[64] = (byte)fee;
			// Seven BCD bytes: year-2000, month, day, weekday (Sunday 0), hour, minute, second.
			// For example, Tuesday 2024-10-08 10:00:00 gives 24 10 08 02 10 00 00.
			int[] d = { t.Year - 2000, t.Month, t.Day, (int)t.DayOfWeek, t.Hour, t.Minute, t.Second };
			for (int i = 0; i < 7; i++) f[76 + i] = Bcd(d[i]);
			// Only 16 bits of the duration are written, so 130 s gives 00 82, and anything over
			// 65535 s would wrap.
			f[87] = (byte)(sec >> 8); f[88] = (byte)sec;
			f[94] = (byte)unanswered;
			return Sum(f);
		}

		readonly Peer peer = new Peer();
		readonly WMain w;
		readonly CBillManager bm = new CBillManager();

		public BillTests()
		{
			TestDb.Open();
			// The program sends to the Peer's port, and clientport 0 lets the program's own socket
			// take any free port.
			TestDb.Sql("update t_system set set_value = '" + ((IPEndPoint)peer.udp.Client.LocalEndPoint).Port + "' where id = 'serverport'");
			TestDb.Sql("update t_system set set_value = '0' where id = 'clientport'");
			// The 上海 fee row of the class summary: 0.6 for the first 60 s, then 0.4 per 30 s.
			TestDb.Sql("insert into t_fee values (100, 0, 1, '021', '上海', 0.6, 60, 0.4, 30, 0, 0, 0, 0)");
			TestDb.Sql("update t_discount set Normal_Rate = 50 where fee_code = 0 and discount = 0 and seq_no = 2");
			TestDb.Sql("update t_discount set Holiday_Rate = 50 where fee_code = 0 and discount = 0 and seq_no = 1");
			TestDb.Sql("insert into t_holiday values (0, 0, '10-01', '国庆')");
			TestDb.Sql("insert into t_right values (2, '受限', '级别3', '级别1'" + string.Concat(System.Linq.Enumerable.Repeat(", '级别0'", 14)) + ")");
			// Columns as listed below: 张三 calls out free, 李四 pays only long distance, 王五 pays from
			// a deposit of 2 with an allowance of 0.5, and 赵六 is an ordinary monthly user.
			string[] users = { "1, '张三', '8001', 0, 0, '按月结算', 0, '呼出不计费'", "2, '李四', '8002', 0, 0, '按月结算', 0, '呼出仅收长途'",
				"3, '王五', '8003', 2, 0.5, '押金结算', 2, '呼出计费'", "4, '赵六', '8004', 0, 0, '按月结算', 0, '呼出计费'" };
			foreach (string u in users)
				TestDb.Sql("insert into t_user (user_id, user_name, tel1, deposit_amount, allow_amount, pay_type, delete_id, is_free, dept_id, normal_id) values (" + u + ", 0, 0)");
			// Run after the t_system updates so the static options, including both ports, take the
			// values just written.
			CSystemOptionManager.GetSystemOption();
			// These static arrays, one slot per exchange, outlive each test instance; resetting
			// them keeps one test's connection state out of the next.
			for (int i = 0; i < 8; i++)
			{
				CFrameManager.isConnect[i] = CFrameManager.stopbill[i] = CUdp.GotVersionStr[i] = CUdp.GetVerProssing[i] = false;
				CStaticManager.MyBillSign[i] = -1;
			}
			// The first test checks that sign-in turns this back to false.
			CStaticManager.NoSeeMenu = true;

			w = new WMain();
			// Wired here as WMain_Load wires it, so CurrentFormChange shows the window without the login.
			w.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), w, "WMain_Load");
			// Reading Handle creates the form's window handle before the UDP side starts.
			Assert.NotEqual(IntPtr.Zero, w.Handle);
			w.cUdp = new CUdp();
			w.cUdp.wMain = w;
			for (int k = 0; k < 2; k++)
			{
				w.cFrameManager = new CFrameManager();
				w.cFrameManager.cUdp = w.cUdp;
				w.cUdp.cFrameManager = w.cFrameManager;
			}
			for (int i = 0; i < 8; i++)
				w.cUdp.ipArrayAddr[i] = CFrameManager.GetIPAddress(CStaticManager.strIP[i]);
			w.cUdp.LocalPort = CStaticManager.clientPort;
			w.cUdp.RemotePort = CStaticManager.serverPort;
			w.cUdp.Start(false);
			// Loaded after the fee and discount rows above were inserted, so rating uses them.
			WMain.cFeeManager = new CFeeManager();
			WMain.cFeeManager.LoadFee();
			// Shares the started frame manager, so level downloads from rating reach the Peer.
			bm.cFrameManager = w.cFrameManager;
		}

		public void Dispose()
		{
			// The timer stops first, so no tick polls while CUdp and the Peer shut down.
			w.timer.Stop();
			w.cUdp.Stop();
			peer.Stop();
			w.Dispose();
		}

		// The newest row of a bill table as "total|bill_kind|area_name".
		static string Row(string table = "t_bill")
		{
			var r = CDBService.ExecuteReader("select total_fee, bill_kind, area_name from " + table + " order by rowid desc");
			try
			{
				return r.Read() ? string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", Convert.ToDouble(r.GetValue(0)), r.GetValue(1), r.GetValue(2)) : null;
			}
			finally { r.Close(); }
		}

		string Rate(byte[] frame, string table = "t_bill")
		{
			// The second argument selects exchange 0.
			bm.AnalyseBill(frame, 0);
			return Row(table);
		}

		[Fact]
		public void ExchangeSignsInAndBillsAreStoredAndAcknowledged()
		{
			// 130 s to 021 at 10:00 costs 0.6 for the first 60 s, plus 70 s as three 30 s units at
			// 0.4, giving 1.8. The incoming call goes to t_billrecv at no charge.
			peer.bills.Enqueue(Bill(2, "8004", "02155556666", "2024-10-08 10:00:00", 130));
			peer.bills.Enqueue(Bill(3, "02087654321", "8004", "2024-10-08 10:05:00", 60));
			for (int i = 0; i < 8; i++)
				w.cFrameManager.Connect(i);
			w.timer.Enabled = true;
			// Pumps WinForms messages for up to 10 s (1000 × 10 ms) until the Peer has had both
			// bills acknowledged.
			for (int n = 0; n < 1000 && peer.acks < 2; n++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			w.timer.Stop();

			Assert.False(CStaticManager.NoSeeMenu);
			Assert.Equal("20240001", WMain.PBXSerilNo[0]);
			Assert.Equal(2, peer.acks);
			Assert.Equal("1.8|1|上海", Row());
			Assert.Equal("赵六", CDBService.ExecuteScalarStr("select user_name from t_bill where temp4 = '20240001' and temp3 = '127.0.0.1'"));
			Assert.Equal("0|4|国内长途", Row("t_billrecv"));
			Assert.Equal("赵六", CDBService.ExecuteScalarStr("select user_name from t_billrecv where recv_code = '8004'"));
			// Only the outgoing bill lands in t_bill, but both appear in the live table below.
			Assert.Equal(1, CDBService.ExecuteScalarInt("select count(*) from t_bill"));
			Assert.Equal(2, w.dsQuery.t_billimme.Rows.Count);
			w.CurrentFormChange("billontime");
			C1.Win.C1FlexGrid.C1FlexGrid monitor = (C1.Win.C1FlexGrid.C1FlexGrid)TestDb.Get(Array.Find(w.MdiChildren, f => f is WBillImme), "fgBill");
			Assert.Equal("8004|02155556666|1.8", string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", monitor[1, 5], monitor[1, 6], Convert.ToDouble(monitor[1, 10])));
		}

		// A connected exchange, and a screen of WMain's as the menu opens it.
		T Screen<T>(string tag) where T : Form
		{
			// Marks exchange 0 connected, as a signed-in exchange would be.
			CFrameManager.isConnect[0] = true;
			w.CurrentFormChange(tag);
			return (T)Array.Find(w.MdiChildren, f => f is T);
		}

		// The level frames the exchange received for number 8003 or 8005 ("A3"/"A5").
		List<string> Levels(string number)
		{
			// Waits up to 1 s for the first download. The 19 bytes from offset 6 start 70 01 and
			// then the packed number, so 8005 gives 8A A5 (see Num).
			for (int n = 0; n < 100 && peer.Got(2).Count == 0; n++) Thread.Sleep(10);
			return peer.Got(2).ConvertAll(f => BitConverter.ToString(f, 6, 19)).FindAll(f => f.StartsWith("70-01-8A-" + number));
		}

		[Fact]
		public void UserAddedWithLevelAndDeleted()
		{
			WUser.isExist = false;
			WUser u = Screen<WUser>("user");
			TestDb.Through<WAddUser>(u, "btnAdd_Click", f =>
			{
				((TextBox)TestDb.Get(f, "txtUserName")).Text = "钱七";
				((TextBox)TestDb.Get(f, "txtTel")).Text = "8005";
				((ComboBox)TestDb.Get(f, "cboNormalLevel")).Text = "受限";
			}, "btnAdd");
			Assert.Equal(2, CDBService.ExecuteScalarInt("select normal_id from t_user where user_name = '钱七' and tel1 = '8005'"));
			// The delete frame at the end differs from this one only in two bytes, 03-01 becoming
			// 00-00.
			Assert.Contains("70-01-8A-A5-00-00-00-00-00-00-00-02-02-03-01-03-02-00-00", Levels("A5"));
			// Answering no keeps the user and sends no delete level.
			Assert.Contains("确认要删除该行吗？", TestDb.Drive(() => TestDb.Call(u, "btnDelete_Click"), f => { }, DialogResult.No));
			// Gives a wrongly sent delete frame time to arrive before the count.
			Thread.Sleep(200);
			Assert.Single(Levels("A5"));
			Assert.Contains("确认要删除该行吗？", TestDb.Drive(() => TestDb.Call(u, "btnDelete_Click"), f => { }, DialogResult.Yes));
			Assert.Equal(0, CDBService.ExecuteScalarInt("select count(*) from t_user where user_name = '钱七'"));
			Thread.Sleep(200);
			Assert.Contains("70-01-8A-A5-00-00-00-00-00-00-00-02-02-00-00-03-02-00-00", Levels("A5"));
		}

		[Fact]
		public void BlockedDepositUserToppedUpWithinAllowanceGetsNormalLevel()
		{
			// 王五 is blocked at -5; a top-up of 4.6 brings him to -0.4, which is within the 0.5
			// allowance, so the download carries 00-00 where the blocked level carries 03-01.
			TestDb.Sql("update t_user set deposit_amount = -5, normal_id = 1 where user_id = 3");
			WUser.isExist = false;
			WUser u = Screen<WUser>("user");
			UGridUser grid = (UGridUser)TestDb.Get(u, "uGridUser");
			// Grid row 1 is the first data row, hence the +1.
			grid.fgGrid.Row = grid.dtDataTable.Rows.IndexOf(grid.dtDataTable.Select("user_id = 3")[0]) + 1;
			TestDb.Through<WAddDeposit>(u, "btnDeposit_Click", f => ((TextBox)TestDb.Get(f, "txtAmount")).Text = "4.6");
			Assert.Equal(-0.4m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 3"));
			Assert.Contains("70-01-8A-A3-00-00-00-00-00-00-00-02-02-00-00-03-02-00-00", Levels("A3"));
		}

		[Fact]
		public void DepositUserPaidIsClearedAndCutOff()
		{
			// A 1.2 bill for 王五 dated today, so the statement below includes it.
			TestDb.Sql("insert into t_bill (send_code, send_date, recv_code, dept_id, time_long, bill_kind, feecode, total_fee) values ('8003', '" + DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:01', '02155556666', 0, 60, 1, 0, 1.2)");
			WQuery wq = Screen<WQuery>("query");
			TreeView tree = (TreeView)TestDb.Get(wq, "tvQuery");
			tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "话单结算");
			UQueryStat q = (UQueryStat)TestDb.Get(wq, "uCurrent");
			((CheckBox)TestDb.Get(q, "chkNow")).Checked = true;
			((CheckBox)TestDb.Get(q, "chkLastPayDate")).Checked = false;
			((CheckBox)TestDb.Get(q, "chkClear")).Checked = true;
			((ListView)TestDb.Get(q, "listView")).Items.Cast<ListViewItem>().First(i => i.Text == "王五").Checked = true;
			TestDb.Call(q, "btnPay_Click");
			C1.Win.C1FlexGrid.C1FlexGrid g = (C1.Win.C1FlexGrid.C1FlexGrid)TestDb.Get(q, "fgBill");
			g.Row = 1;
			// The period end is read before paying, to compare with last_paydate afterwards.
			string end = g[1, 5].ToString();
			Assert.Contains("是否决定付讫?", TestDb.Drive(() => TestDb.Call(q, "btnPayBill_Click"), f => { }, DialogResult.Yes));
			Assert.Equal(0m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 3"));
			Assert.Equal(end, CDBService.ExecuteScalarStr("select last_paydate from t_user where user_id = 3"));
			Assert.Contains("70-01-8A-A3-00-00-00-00-00-00-00-02-02-03-01-03-02-00-00", Levels("A3"));
			// A department statement clears only deposit users: 赵六 pays monthly and keeps his deposit.
			TestDb.Sql("insert into t_dept values (1, '销售部', 0, '')");
			// 赵六 is put in the department with a deposit of 5 and an old payment date, so the
			// department statement includes him.
			TestDb.Sql("update t_user set dept_id = 1, deposit_amount = 5, last_paydate = '" + DateTime.Today.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00' where user_id = 4");
			((RadioButton)TestDb.Get(q, "radDept")).Checked = true;
			((CheckBox)TestDb.Get(q, "chkLastPayDate")).Checked = true;
			((ListView)TestDb.Get(q, "listView")).Items.Cast<ListViewItem>().First(i => i.Text == "销售部").Checked = true;
			TestDb.Call(q, "btnPay_Click");
			g.Row = 1;
			end = g[1, 5].ToString();
			TestDb.Drive(() => TestDb.Call(q, "btnPayBill_Click"), f => { }, DialogResult.Yes);
			Assert.Equal(end, CDBService.ExecuteScalarStr("select last_paydate from t_user where user_id = 4"));
			Assert.Equal(5m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 4"));
		}

		[Fact]
		public void TimerPurgesOldBillsAndSetsTheClockOncePerDay()
		{
			// With SaveBillTime 3, rows from the day before "three months ago" are purged and rows
			// from that day itself are kept; one of each goes into both tables.
			string old = DateTime.Today.AddMonths(-3).AddDays(-1).ToString("yyyy-MM-dd"), kept = DateTime.Today.AddMonths(-3).ToString("yyyy-MM-dd");
			foreach (string table in new[] { "t_bill", "t_billrecv" })
				foreach (string day in new[] { old, kept })
					TestDb.Sql("insert into " + table + " (send_code, send_date, recv_code, dept_id, time_long, bill_kind) values ('8004', '" + day + " 12:00:00', '5551234', 0, 60, 4)");
			TestDb.Sql("update t_system set set_value = '3' where id = 'SaveBillTime'");
			// A download time of midnight makes the clock download due at any tick.
			TestDb.Sql("update t_system set set_value = '00:00:00' where id = 'DownDateTime'");
			CSystemOptionManager.GetSystemOption();
			// The second tick must neither purge more nor send a second clock frame, which
			// Assert.Single checks below.
			for (int tick = 0; tick < 2; tick++)
				TestDb.Call(w, "timer1_Tick");
			foreach (string table in new[] { "t_bill", "t_billrecv" })
				Assert.Equal(1, CDBService.ExecuteScalarInt("select count(*) from " + table + " where send_date > #" + old + " 23:59:59#"));
			Assert.Equal(0, CDBService.ExecuteScalarInt("select count(*) from t_bill where send_date < #" + kept + "#") + CDBService.ExecuteScalarInt("select count(*) from t_billrecv where send_date < #" + kept + "#"));
			for (int n = 0; n < 100 && peer.Got(2).Count == 0; n++) Thread.Sleep(10);
			Thread.Sleep(100);
			byte[] clock = Assert.Single(peer.Got(2));
			// Bytes 6..13 of the clock frame: fe 01 00 01 07, then today's year, month and day in
			// BCD.
			Assert.Equal(new byte[] { 0xfe, 1, 0, 1, 7, Bcd(DateTime.Today.Year - 2000), Bcd(DateTime.Today.Month), Bcd(DateTime.Today.Day) }, clock.Skip(6).Take(8));
			// LastDownTime holds today, which is what keeps the second tick from sending again.
			Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), CSystemOptionManager.GetValue("LastDownTime"));
		}

		/// <summary>
		/// Worked rates: a 200 s mobile call costs 0.2 for 180 s plus one 60 s unit at 0.1, giving
		/// 0.3; 100 s local costs 0.2; a call at 17:58 for 210 s costs 0.6 + 2 × 0.4 before 18:00
		/// plus 3 × 0.4 at 50%, giving 2; the holiday 10-01 halves 1.8 to 0.9.
		/// </summary>
		[Theory]
		[InlineData("13912345678", "2024-10-08 10:00:00", 200, "0.3|5|移动电话")]
		[InlineData("5551234", "2024-10-08 10:00:00", 100, "0.2|4|市话")]
		[InlineData("12", "2024-10-08 10:00:00", 100, "0.2|4|市话")]
		[InlineData("02155556666", "2024-10-08 17:58:00", 210, "2|1|上海")]
		[InlineData("02155556666", "2024-10-01 10:00:00", 130, "0.9|1|上海")]
		public void RatesByPrefixUnitsDiscountBandAndHoliday(string to, string time, int sec, string stored)
		{
			Assert.Equal(stored, Rate(Bill(2, "8004", to, time, sec)));
		}

		[Fact]
		public void TwoOrFourDiscountBandsCoverTheDay()
		{
			// 08:00-19:59:59 full, 20:00-07:59:59 at 50%; then four bands with 22:00-07:59:59 at 50%.
			TestDb.Sql("delete from t_discount where fee_code = 0 and discount = 0");
			TestDb.Sql("insert into t_discount values (0, 0, 0, '08:00:00', '19:59:59', 100, 100)");
			TestDb.Sql("insert into t_discount values (0, 0, 1, '20:00:00', '07:59:59', 50, 50)");
			// 03:00 falls in the band that wraps past midnight, so the fee is halved.
			Assert.Equal("0.9|1|上海", Rate(Bill(2, "8004", "02155556666", "2024-10-08 03:00:00", 130)));
			Assert.Equal("1.8|1|上海", Rate(Bill(2, "8004", "02155556666", "2024-10-08 10:00:00", 130)));
			Assert.Equal("0.9|1|上海", Rate(Bill(2, "8004", "02155556666", "2024-10-08 21:00:00", 130)));
			// Band 0 shrinks to 08:00-11:59:59 and band 1 to 22:00-07:59:59; the two bands
			// inserted next fill the gap at full rate.
			TestDb.Sql("update t_discount set end_time = '11:59:59' where fee_code = 0 and discount = 0 and seq_no = 0");
			TestDb.Sql("update t_discount set begin_time = '22:00:00' where fee_code = 0 and discount = 0 and seq_no = 1");
			TestDb.Sql("insert into t_discount values (0, 0, 2, '12:00:00', '17:59:59', 100, 100)");
			TestDb.Sql("insert into t_discount values (0, 0, 3, '18:00:00', '21:59:59', 100, 100)");
			Assert.Equal("0.9|1|上海", Rate(Bill(2, "8004", "02155556666", "2024-10-08 03:10:00", 130)));
			Assert.Equal("1.8|1|上海", Rate(Bill(2, "8004", "02155556666", "2024-10-08 19:00:00", 130)));
			Assert.Equal("0.9|1|上海", Rate(Bill(2, "8004", "02155556666", "2024-10-08 23:10:00", 130)));
			// A band whose rate cannot be read stops the rating instead of rating from the bands read before it.
			TestDb.Sql("update t_discount set Normal_Rate = null where fee_code = 0 and discount = 0 and seq_no = 3");
			Assert.ThrowsAny<FormatException>(() => bm.testCalFee("02155556666", new DateTime(2024, 10, 8, 3, 20, 0), 130, 0));
		}

		[Fact]
		public void FreeUsersUnansweredAndFreeCalls()
		{
			// 张三 is free and pays nothing. 李四 pays nothing for a local call but pays 1.8 for long
			// distance.
			Assert.Equal("0|4|呼出免费用户", Rate(Bill(2, "8001", "02155556666", "2024-10-08 10:00:00", 130)));
			Assert.Equal("0|4|仅收长途|市话", Rate(Bill(2, "8002", "5551234", "2024-10-08 10:00:00", 100)));
			Assert.Equal("1.8|1|上海", Rate(Bill(2, "8002", "02155556666", "2024-10-08 10:00:00", 130)));
			// A nonzero byte 94 gives kind 99, and fee code 0x80 gives kind 10, both free.
			Assert.Equal("0|99|未接话单", Rate(Bill(2, "8004", "02155556666", "2024-10-08 11:00:00", 130, 0, 1)));
			Assert.Equal("0|10|未通或免费", Rate(Bill(2, "8004", "02155556666", "2024-10-08 12:00:00", 130, 0x80)));
		}

		[Fact]
		public void FilterRuleSendsBillToFilterTable()
		{
			// This rule sends 10086 (five digits starting with 1) to t_bill_filter but not 114,
			// and a filtered bill reaches neither t_bill nor the live table.
			TestDb.Sql("insert into t_bill_filter_rule values ('1', 5)");
			CSystemOptionManager.FillarrayBillFilter();
			Assert.Equal("0.2|4|市话", Rate(Bill(2, "8004", "10086", "2024-10-08 10:00:00", 100), "t_bill_filter"));
			Assert.Null(Row());
			Assert.Equal(0, w.dsQuery.t_billimme.Rows.Count);
			Assert.Equal("0.2|4|市话", Rate(Bill(2, "8004", "114", "2024-10-08 10:00:00", 100)));
		}

		[Fact]
		public void DepositBelowAllowanceDownloadsLowerLevel()
		{
			// 王五's deposit of 2 minus 1.8 leaves 0.2, which needs no download. A second 1.8 gives
			// -1.6, below the -0.5 allowance, so the blocking level is sent.
			Rate(Bill(2, "8003", "02155556666", "2024-10-08 10:00:00", 130));
			Assert.Equal(0.2m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 3"));
			Assert.Empty(peer.Got(2));
			Rate(Bill(2, "8003", "02155556666", "2024-10-08 11:00:00", 130));
			Assert.Equal(-1.6m, CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = 3"));
			List<byte[]> got = peer.Got(2);
			// At least one download frame; repeats are allowed.
			Assert.InRange(got.Count, 1, 19);
			Assert.Equal(CUdp.msgId, got[0][3]);
			Assert.Equal("70-01-8A-A3-00-00-00-00-00-00-00-02-02-03-01-03-02-00-00", BitConverter.ToString(got[0], 6, 19));
		}

		[Fact]
		public void LevelDownloadNobodyAnswersFails()
		{
			// Exchange 1 is on an address nobody listens on.
			w.cUdp.ipArrayAddr[1] = IPAddress.Parse("127.0.0.2");
			// Exchange 0 (the Peer) answers and gives 1, while exchange 1 gives -1. With both
			// marked connected, index -1 covers both exchanges, and the one failure makes the
			// whole call -1.
			Assert.Equal(1, w.cFrameManager.DedustUserLevel("8003", 2, 0));
			Assert.Equal(-1, w.cFrameManager.DedustUserLevel("8003", 2, 1));
			CFrameManager.isConnect[0] = CFrameManager.isConnect[1] = true;
			Assert.Equal(-1, w.cFrameManager.DedustUserLevel("8003", 2, -1));
		}

		[Fact]
		public void UnreadableRightLeavesTheDatabaseWritable()
		{
			// A null right column makes the level lookup throw. The updates that follow each throw
			// must still succeed, which shows the failed read leaves the database writable.
			TestDb.Sql("update t_right set right71 = null where right_id = 2");
			Assert.ThrowsAny<Exception>(() => w.cFrameManager.DedustUserLevel("8003", 2, 0));
			TestDb.Sql("update t_user set deposit_amount = 1 where user_id = 3");
			Assert.ThrowsAny<Exception>(() => CDedustManager.GetDedustByte("8003", 2));
			TestDb.Sql("update t_user set deposit_amount = 2 where user_id = 3");
		}
	}
}
