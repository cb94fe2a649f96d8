using System;
using System.IO;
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

		/// <summary>
		/// Runs a screen's button handler; the dialog it opens is filled and confirmed by a timer that runs inside
		/// the dialog's modal loop. Any message box is closed, so a failing job ends in a failed assert.
		/// </summary>
		internal static object Get(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		internal static void Through<T>(object screen, string handler, Action<T> fill) where T : Form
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

		internal static void Sql(string sql)
		{
			Assert.Equal(1, CDBService.ExecuteNonQuery(sql));
		}
	}
}
