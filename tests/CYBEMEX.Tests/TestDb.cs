using System;
using System.IO;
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
	}
}
