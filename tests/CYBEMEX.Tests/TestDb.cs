using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

// CDBService and CStaticManager are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYBEMEX.Tests
{
	/// <summary>
	/// Makes a fresh database from src/data/MWJFDB.sql beside the tests and opens it the way WMain does,
	/// through CDBService with a backslash path in the Jet connection string.
	/// </summary>
	public static class TestDb
	{
		public static string Open()
		{
			CDBService.CloseDataBaseReader();
			CDBService.CloseDataBase();
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.mdb");
			File.Delete(file);
			using (SqliteConnection cn = new SqliteConnection("Data Source=" + file))
			{
				cn.Open();
				using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MWJFDB.sql")), cn))
					cmd.ExecuteNonQuery();
			}
			CDBService.UseDBType = "access";
			CDBService.paraFile = file.Replace('/', '\\');
			CDBService.paraString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CDBService.paraFile + ";User Id=admin;Password=;";
			Assert.Equal(1, CDBService.OpenDataBase());
			return file;
		}

		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		// A field of o's class or of the class it derives from.
		internal static object Get(object o, string name)
		{
			Type t = o.GetType();
			while (t.GetField(name, All) == null) t = t.BaseType;
			return t.GetField(name, All).GetValue(o);
		}

		// Runs an event handler of o's class or of the class it derives from.
		internal static void Call(object o, string handler)
		{
			Type t = o.GetType();
			while (t.GetMethod(handler, All) == null) t = t.BaseType;
			t.GetMethod(handler, All).Invoke(o, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Runs run; a timer inside its modal loops answers message boxes (noting their text) and hands every other
		/// visible form to act. Work posted with BeginInvoke keeps a dialog it opens from stopping the timer.
		/// After 15 s the open dialogs are closed, so a job that never ends fails instead of hanging.
		/// </summary>
		internal static List<string> Drive(Action run, Action<Form> act, DialogResult answer = DialogResult.Cancel)
		{
			List<string> boxes = new List<string>();
			int ticks = 0;
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate
			{
				List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
				Form box = open.Find(f => f.GetType().Name == "MessageBoxForm");
				if (box != null) { boxes.Add((string)Get(box, "msgbox_text")); box.DialogResult = answer; }
				else if (++ticks > 150) open.ForEach(f => { if (f.Modal) f.Close(); });
				else open.ForEach(act);
			};
			t.Start();
			try { run(); }
			finally { t.Dispose(); }
			return boxes;
		}

		/// <summary>
		/// Runs a screen's button handler; the dialog it opens is filled and confirmed. Message boxes are closed,
		/// so a failing job ends in a failed assert.
		/// </summary>
		internal static void Through<T>(object screen, string handler, Action<T> fill, string ok = "btnOk") where T : Form
		{
			bool done = false;
			Exception error = null;
			Drive(() => Call(screen, handler), f =>
			{
				if (!(f is T) || done) return;
				done = true;
				f.BeginInvoke((MethodInvoker)delegate
				{
					try { fill((T)f); ((Button)Get(f, ok)).PerformClick(); }
					catch (Exception e) { error = e; f.Close(); }
				});
			});
			Assert.True(done);
			if (error != null) throw error;
		}

		internal static void Sql(string sql)
		{
			Assert.Equal(1, CDBService.ExecuteNonQuery(sql));
		}
	}
}
