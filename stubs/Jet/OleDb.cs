// Replaces the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0): the System.Data.OleDb members the program
// calls, handing on to SQLite through Mono.Data.Sqlite. Access SQL is turned into SQLite SQL on the way:
// #date# literals, left(), len(), SWITCH() and ? parameters.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection cn;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(JetLeft));
			SqliteFunction.RegisterFunction(typeof(JetSwitch));
		}

		/// <summary>
		/// Only Data Source is read from the string; Provider and any other keys are ignored, where
		/// the Jet provider applies them.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			string file = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
			cn = new SqliteConnection("Data Source=" + file.Replace('\\', '/') + ";FailIfMissing=True");
		}

		public void Open() { cn.Open(); }
		public void Close() { cn.Close(); }
	}

	public class OleDbParameterCollection : List<object>
	{
		/// <summary>
		/// The name is dropped and values bind in the order added, as OleDb binds ? parameters by
		/// position; unlike OleDb, this returns no parameter object.
		/// </summary>
		public void AddWithValue(string name, object value) { Add(value); }
	}

	public class OleDbCommand
	{
		SqliteCommand sc = new SqliteCommand();
		public OleDbConnection Connection { get; set; }
		public string CommandText { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		static readonly Regex access = new Regex(@"'(?:[^']|'')*'|#([^#']*)#|\?|\b(left|len)\s*\(", RegexOptions.IgnoreCase);

		internal SqliteCommand Prep(SqliteCommand c)
		{
			int k = 0;
			c.CommandText = access.Replace(CommandText, m =>
				m.Value[0] == '\'' ? m.Value :
				m.Value[0] == '#' ? "'" + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss") + "'" :
				m.Value == "?" ? "@p" + k++ :
				m.Groups[2].Value.ToLower() == "len" ? "length(" : "jet_left(");
			c.Connection = Connection.cn;
			c.Parameters.Clear();
			for (int i = 0; i < Parameters.Count; i++) c.Parameters.AddWithValue("@p" + i, Parameters[i]);
			return c;
		}

		// Jet gives Long (Int32) where SQLite gives 64-bit integers, e.g. for count(*).
		internal static object Jet(object o)
		{
			return o is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : o;
		}

		public int ExecuteNonQuery() { return Prep(sc).ExecuteNonQuery(); }
		public object ExecuteScalar() { return Jet(Prep(sc).ExecuteScalar()); }
		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Prep(sc).ExecuteReader()); }
		public void Dispose() { sc.Dispose(); }
	}

	public class OleDbDataReader
	{
		SqliteDataReader r;
		internal OleDbDataReader(SqliteDataReader reader) { r = reader; }
		public bool Read() { return r.Read(); }
		public void Close() { r.Close(); }
		public object GetValue(int i) { return OleDbCommand.Jet(r.GetValue(i)); }
		public object this[string name] { get { return GetValue(r.GetOrdinal(name)); } }
		public string GetString(int i) { return (string)GetValue(i); }
		public int GetInt32(int i) { return (int)GetValue(i); }
		public decimal GetDecimal(int i) { return (decimal)GetValue(i); }
	}

	public class OleDbDataAdapter
	{
		internal SqliteDataAdapter a = new SqliteDataAdapter(new SqliteCommand());
		public OleDbCommand SelectCommand { get; }

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand { CommandText = selectCommandText, Connection = selectConnection };
		}

		SqliteDataAdapter Prep() { SelectCommand.Prep(a.SelectCommand); return a; }
		public int Fill(DataTable dataTable) { return Prep().Fill(dataTable); }
		public int Fill(DataSet dataSet, string srcTable) { return Prep().Fill(dataSet, srcTable); }
		public int Update(DataTable dataTable) { return Prep().Update(dataTable); }
		public int Update(DataSet dataSet, string srcTable) { return Prep().Update(dataSet, srcTable); }
	}

	public class OleDbCommandBuilder
	{
		public OleDbCommandBuilder(OleDbDataAdapter adapter) { new SqliteCommandBuilder(adapter.a); }
	}

	[SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
	class JetLeft : SqliteFunction
	{
		public override object Invoke(object[] a)
		{
			if (a[0] is DBNull || a[1] is DBNull) return DBNull.Value;
			string s = a[0].ToString();
			int n = Convert.ToInt32(a[1]);
			return n < s.Length ? s.Substring(0, n) : s;
		}
	}

	[SqliteFunction(Name = "switch", Arguments = -1, FuncType = FunctionType.Scalar)]
	class JetSwitch : SqliteFunction
	{
		public override object Invoke(object[] a)
		{
			for (int i = 0; i + 1 < a.Length; i += 2)
				if (!(a[i] is DBNull) && Convert.ToDouble(a[i]) != 0) return a[i + 1];
			return DBNull.Value;
		}
	}
}
