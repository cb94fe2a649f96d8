using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYBEMEX.UDP;
using Xunit;

namespace CYBEMEX.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Runs run; a timer inside its modal loops notes and closes message boxes and hands every other
		/// visible form to act. Clicks are posted (BeginInvoke), so a dialog they open does not stop the timer.
		/// After 15 s the open dialogs are closed, so a job that never ends fails instead of hanging.
		/// </summary>
		internal static List<string> Drive(Action run, Action<Form> act)
		{
			List<string> boxes = new List<string>();
			int ticks = 0;
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += delegate
			{
				List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
				Form box = open.Find(f => f.GetType().Name == "MessageBoxForm");
				if (box != null) { boxes.Add((string)TestDb.Get(box, "msgbox_text")); box.Close(); }
				else if (++ticks > 150) open.ForEach(f => { if (f.Modal) f.Close(); });
				else open.ForEach(act);
			};
			t.Start();
			try { run(); }
			finally { t.Dispose(); }
			return boxes;
		}

		static void Click(Form f, string button)
		{
			Button b = (Button)TestDb.Get(f, button);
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
			// The device: answers sign-in and the version exchange as CUdp's top comment has them.
			UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
			UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
			int clientPort = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
			probe.Close();
			TestDb.Sql("update t_system set set_value = '" + ((IPEndPoint)device.Client.LocalEndPoint).Port + "' where id = 'serverport'");
			TestDb.Sql("update t_system set set_value = '" + clientPort + "' where id = 'clientport'");
			new Thread(() =>
			{
				try
				{
					IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
					while (true)
					{
						byte[] d = device.Receive(ref from);
						byte[] r = d[4] == 0 ? new byte[] { 0x7a, 5, 0, 0, 0, 2, 0x81 }
							: d[4] == 3 ? new byte[] { 0x7a, 0x0f, 0, 0, 3, 2, 0x12, 0x34, 0x56, 0x7f, 0x12, 0xab, 0xcd, 0xef, 0x1f, 0, 0 } : null;
						if (r == null) continue;
						int sum = 0;
						for (int i = 0; i < r.Length - 2; i++) sum += r[i];
						r[r.Length - 1] = (byte)sum;
						device.Send(r, r.Length, from);
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			}) { IsBackground = true }.Start();

			CStaticManager.NoSeeMenu = true;
			CDBService.userLevel = "";
			WMain w = new WMain();
			Drive(w.Show, f =>
			{
				if (f is WCheckUser && f.Modal) { Fill(f, "cmbUser", "管理员"); Fill(f, "txtPass", "222"); Click(f, "btnOk"); }
			});
			try
			{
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
				Assert.Equal(new[] { "127.0.0.1", "已连接", "1234", "567", "12ABCDEF", "1" }, device0.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
			}
			finally
			{
				w.timer.Stop();
				w.timer1.Stop();
				((CUdp)TestDb.Get(w, "cUdp")).Stop();
				device.Close();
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
			string[][] tries = { new[] { "111", "9", "9" }, new[] { "222", "9", "9" } };
			int n = 0;
			List<string> boxes = Drive(() => login.GetType().GetMethod("btnPass_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, EventArgs.Empty }), f =>
			{
				if (!(f is WPass) || n == 2) return;
				Fill(f, "txtOld", tries[n][0]); Fill(f, "txtNew", tries[n][1]); Fill(f, "txtNew2", tries[n++][2]);
				Click(f, "btnOk");
			});
			Assert.Equal(new[] { "原密码输入不正确", "密码修改成功" }, boxes);
			Assert.Equal("9", CDBService.userpass);
			Assert.Equal("9", CDBService.ExecuteScalarStr("select pass_word from t_loginuser where user_level = '管理员'"));
			Assert.Equal("111", CDBService.ExecuteScalarStr("select pass_word from t_loginuser where user_level = '操作员'"));
			login.Dispose();
		}
	}
}
