/*
 * Tests that drive the real startup and password screens through TestDb.Drive. They fill dialogs
 * by reflection and then check the window state, the static login fields and the database. Each
 * test starts from a fresh database opened by TestDb.Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using CYBEMEX.UDP;
using Xunit;

namespace CYBEMEX.Tests
{
	public class StartTests
	{
		static void Click(Form f, string button)
		{
			Button b = (Button)TestDb.Get(f, button);
			// The click is posted rather than run inside the Drive timer tick, so a dialog it
			// opens or a form it closes does not block that tick.
			f.BeginInvoke((MethodInvoker)b.PerformClick);
		}

		static void Fill(Form f, string box, string text)
		{
			((Control)TestDb.Get(f, box)).Text = text;
		}

		[Fact]
		public void StartLoginAndUnlock()
		{
			TestDb.Open();
			BillTests.Peer device = new BillTests.Peer();
			// The server port becomes the fake device's bound UDP port, so WMain's connection
			// reaches this peer.
			TestDb.Sql("update t_system set set_value = '" + ((IPEndPoint)device.udp.Client.LocalEndPoint).Port + "' where id = 'serverport'");
			TestDb.Sql("update t_system set set_value = '0' where id = 'clientport'");
			CStaticManager.NoSeeMenu = true;
			CDBService.userLevel = "";
			WMain w = new WMain();
			TestDb.Drive(w.Show, f =>
			{
				// Only the modal login dialog is answered, with the administrator account.
				if (f is WCheckUser && f.Modal) { Fill(f, "cmbUser", "管理员"); Fill(f, "txtPass", "222"); Click(f, "btnOk"); }
			});
			try
			{
				// Waits up to 100 × 50 ms = 5 s for WSN to close, pumping messages so it can
				// finish.
				for (int i = 0; i < 100 && Application.OpenForms.Cast<Form>().Any(f => f is WSN); i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
				Assert.True(w.Visible);
				Assert.Equal("管理员", CDBService.userLevel);
				Assert.False(CStaticManager.NoSeeMenu);
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is WSN);
				Assert.True(w.tBPBXRed.Enabled && w.tBPBXClose.Enabled);
				Assert.True(w.tBPBXBillMonitor.Visible && w.tBPBXBillQuery.Visible && w.tBPBXUser.Visible && w.tBPBXLogin.Visible);
				Assert.False(w.tBPBXFee.Visible || w.tBPBXBack.Visible);
				WWelcomeForm page = (WWelcomeForm)Array.Find(w.MdiChildren, f => f is WWelcomeForm);
				Assert.True(page.Visible && WWelcomeForm.isExist);
				ListViewItem device0 = Assert.Single(((ListView)TestDb.Get(page, "lvDevice")).Items.Cast<ListViewItem>());
				Assert.Equal(new[] { "127.0.0.1", "已连接", "0210", "3208", "20240001", "1" }, device0.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
			}
			finally
			{
				// Timers and UDP are stopped first so nothing fires on a disposed window.
				w.timer.Stop();
				w.timer1.Stop();
				((CUdp)TestDb.Get(w, "cUdp")).Stop();
				device.Stop();
				// Rebuilding a delegate for the same instance and method makes it equal to the
				// subscribed one, so -= removes it and Dispose skips WMain's close logic.
				w.Closing -= (System.ComponentModel.CancelEventHandler)Delegate.CreateDelegate(typeof(System.ComponentModel.CancelEventHandler), w, "WMain_Closing");
				w.Closed -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), w, "WMain_Closed");
				w.Dispose();
			}
		}

		[Fact]
		public void ChangePassword()
		{
			TestDb.Open();
			CDBService.userLevel = "管理员";
			CDBService.userpass = "222";
			WCheckUser login = new WCheckUser();
			login.Show();
			// The wrong old password must be rejected before the right one succeeds.
			string[][] tries = { new[] { "111", "9", "9" }, new[] { "222", "9", "9" } };
			int n = 0;
			List<string> boxes = TestDb.Drive(() => TestDb.Call(login, "btnPass_Click"), f =>
			{
				// Once n reaches 2, any further WPass is left alone.
				if (!(f is WPass) || n == 2) return;
				// n++ sits in the last Fill, so the row advances only after all three boxes are
				// set.
				Fill(f, "txtOld", tries[n][0]); Fill(f, "txtNew", tries[n][1]); Fill(f, "txtNew2", tries[n++][2]);
				Click(f, "btnOk");
			});
			Assert.Equal(new[] { "原密码输入不正确", "密码修改成功" }, boxes);
			Assert.Equal("9", CDBService.userpass);
			Assert.Equal("9", CDBService.ExecuteScalarStr("select pass_word from t_loginuser where user_level = '管理员'"));
			// The operator account keeps its password.
			Assert.Equal("111", CDBService.ExecuteScalarStr("select pass_word from t_loginuser where user_level = '操作员'"));
			login.Dispose();
		}
	}
}
