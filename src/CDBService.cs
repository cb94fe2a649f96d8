/*
 * Static data-access helpers that send each query either to a local Access file through OleDb or
 * to a SQL Server database, chosen by UseDBType. In Access mode, OpenDataBase must run first to
 * create the shared oleDbConnectionPara and oleDbCommandPara that ExecuteNonQuery and the
 * ExecuteScalar family reuse. ExecuteReader works on a second Access connection, ReaderConnection,
 * so a reader and those commands don't share one. In SQL Server mode, each helper opens a new
 * SqlConnection from connectString, which GetConnectString rebuilds from registry settings.
 * Failures mostly become sentinel returns (-1, empty string, 0, null) plus an appended text log or
 * a CErrorService report. All state is static, so every caller shares the same connections and
 * settings.
 */
namespace CYBEMEX
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32;

    public class CDBService
    {
        /// <summary>
        /// Opened by OpenDataBase and closed by CloseDataBase in SQL mode. The Execute helpers
        /// below never use it; they build their own connections.
        /// </summary>
        public static SqlConnection sqlConnection;
        public static string userId = "";
        public static string userName = "";
        public static string userLevel = "";
        public static string userpass = "";
        public static string server = Environment.MachineName;
        public static string user = "sa";
        public static string pass = "sa";
        public static string db = "mwJF";
        /// <summary>
        /// Built once at type initialization from the four fields above. Later changes to them have
        /// no effect until GetConnectString rebuilds it.
        /// </summary>
        public static string connectString = ("packet size=4096;User Id=" + user + ";Password=" + pass + ";data source=" + server + ";initial catalog=" + db);
        /// <summary>
        /// CDBService compares this case-insensitively; any value other than access selects the SQL
        /// Server paths.
        /// </summary>
        public static string UseDBType = "access";
        public static OleDbConnection oleDbConnectionPara;
        public static OleDbCommand oleDbCommandPara;
        /// <summary>
        /// Only CompactAccessDB reads this: 32 picks the Jet 4.0 provider for the compacted copy,
        /// and any other value picks ACE 12.0.
        /// </summary>
        public static string DBProvider = "32";
        public static string ParaName = @"\MWJFDB.mdb";
        /// <summary>
        /// Resolves to the data subfolder of the executable's folder, and paraString embeds the
        /// resulting path.
        /// </summary>
        public static string paraFile = (Application.StartupPath + @"\data" + ParaName);
        public static string paraString = ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + paraFile + ";User Id=admin;Password=;");
        /// <summary>
        /// Written only by CompactAccessDB: true once a compact has run to completion, false after
        /// a failure or when no engine object was created.
        /// </summary>
        public static bool ISSupportCompact = false;
        /// <summary>
        /// Separate Access connection and command used only by the reader helpers, so an open
        /// OleDbDataReader doesn't occupy oleDbCommandPara.
        /// </summary>
        public static OleDbConnection ReaderConnection;
        public static OleDbCommand ReaderoleDbCommand;

        /// <summary>
        /// When the HKLM\SOFTWARE\MWJF key exists, loads server, database, user and password from
        /// it into the static fields. Otherwise it creates the key with default values and leaves
        /// the fields unchanged. A present key that lacks one of the four values makes ToString
        /// throw on the null that GetValue returns. Creating a key under LocalMachine needs write
        /// rights to that hive.
        /// </summary>
        public static void GetConnectString()
        {
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey key = localMachine.OpenSubKey(@"SOFTWARE\MWJF");
            if (key != null)
            {
                server = key.GetValue("Server").ToString();
                db = key.GetValue("DataBase").ToString();
                user = key.GetValue("User").ToString();
                pass = key.GetValue("Pass").ToString();
            }
            else
            {
                key = localMachine.CreateSubKey(@"SOFTWARE\MWJF");
                key.SetValue("Server", Environment.MachineName);
                key.SetValue("Database", "mwJF");
                key.SetValue("User", "sa");
                key.SetValue("Pass", "sa");
                key.Flush();
            }
            // Rebuilt after either branch, so in the create branch it uses the current field
            // values rather than the ones just written.
            connectString = "workstation id=.;packet size=4096;User Id=" + user + ";Password=" + pass + ";data source=" + server + ";initial catalog=" + db;
        }

        /// <summary>
        /// Opens conn and binds cmd to it with the given text and type, but only when conn is not
        /// yet open. Every shown caller passes a connection it has just created, so the binding
        /// always happens.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, CommandType cmdType, string cmdText)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = cmdText;
                cmd.CommandType = cmdType;
            }
        }

        /// <summary>
        /// Compacts the Access file in three steps. The JRO JetEngine COM object writes a compacted
        /// copy to a temporary file, the original is deleted, and the copy is moved into its place.
        /// The delete runs only after CompactDatabase returns, so a failure inside the compact
        /// leaves the original in place. If the ProgID isn't registered, GetTypeFromProgID yields
        /// null, CreateInstance throws, and the catch records false.
        /// </summary>
        public static void CompactAccessDB()
        {
            object[] args;
            string sourceConnectString = paraString;
            string path = paraFile;
            try
            {
                object jetEngine = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                if (jetEngine != null)
                {
                    if (DBProvider == "32")
                    {
                        args = new object[2];
                        args[0] = sourceConnectString;
                        args[1] = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\tempdb.mdb;Jet OLEDB:Engine Type=5";
                    }
                    else
                    {
                        args = new object[2];
                        args[0] = sourceConnectString;
                        args[1] = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=C:\tempdb.mdb;Jet OLEDB:Engine Type=5";
                    }
                    // jetEngine is typed as object, so the method is invoked by name through
                    // reflection; args holds the source and then the destination connection
                    // string.
                    jetEngine.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, jetEngine, args);
                    File.Delete(path);
                    File.Move(@"C:\tempdb.mdb", path);
                    // Releases the runtime callable wrapper, so the COM object is freed without
                    // waiting for garbage collection.
                    Marshal.ReleaseComObject(jetEngine);
                    jetEngine = null;
                    ISSupportCompact = true;
                }
                else
                {
                    ISSupportCompact = false;
                }
            }
            catch (Exception exception)
            {
                ISSupportCompact = false;
                exception.ToString();
            }
        }

        /// <summary>
        /// Returns 1 on success and -1 on failure. It first releases the previous connection, then
        /// for Access opens the one all Access helpers use. The SQL branch catches only
        /// SqlException, so other exceptions reach the caller.
        /// </summary>
        public static int OpenDataBase()
        {
            CloseDataBase();
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    oleDbConnectionPara = new OleDbConnection(paraString);
                    oleDbConnectionPara.Open();
                    oleDbCommandPara = new OleDbCommand();
                    oleDbCommandPara.Connection = oleDbConnectionPara;
                }
                catch (Exception exception)
                {
                    exception.ToString();
                    return -1;
                }
                return 1;
            }
            try
            {
                // This connection stays open for the session, but the Execute helpers don't use
                // it; each opens its own from connectString.
                sqlConnection = new SqlConnection(connectString);
                sqlConnection.Open();
            }
            catch (SqlException exception)
            {
                exception.ToString();
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Disposes the shared command and closes the connection without setting the fields to
        /// null. Calling it twice, or before any open, is therefore harmless. In Access mode any
        /// exception is swallowed.
        /// </summary>
        public static void CloseDataBase()
        {
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    if (oleDbCommandPara != null)
                    {
                        oleDbCommandPara.Dispose();
                    }
                    if (oleDbConnectionPara != null)
                    {
                        oleDbConnectionPara.Close();
                    }
                }
                catch
                {
                }
            }
            else if (sqlConnection != null)
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Access mode reuses oleDbCommandPara and so needs an earlier successful OpenDataBase.
        /// Without it, the null command throws inside the try and is logged like any SQL error.
        /// Access returns 1 on success whatever the affected count, while SQL Server returns the
        /// count: an UPDATE matching no rows gives 1 versus 0. Both branches return -1 after
        /// appending a timestamped line with the SQL text and the exception to
        /// ExecuteScalarErr.txt.
        /// </summary>
        public static int ExecuteNonQuery(string commandText)
        {
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    oleDbCommandPara.CommandText = commandText;
                    oleDbCommandPara.ExecuteNonQuery();
                    return 1;
                }
                catch (Exception exception)
                {
                    string path = Application.StartupPath + @"\ExecuteScalarErr.txt";
                    using (StreamWriter writer = new StreamWriter(path, true))
                    {
                        string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "--" + commandText + exception.ToString();
                        writer.WriteLine(line);
                    }
                }
                return -1;
            }
            using (SqlConnection connection = new SqlConnection(connectString))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    // PrepareCommand runs outside the try, so a failure to open the connection
                    // reaches the caller as an exception instead of -1.
                    PrepareCommand(command, connection, CommandType.Text, commandText);
                    try
                    {
                        return command.ExecuteNonQuery();
                    }
                    catch (SqlException exception)
                    {
                        string path = Application.StartupPath + @"\ExecuteScalarErr.txt";
                        using (StreamWriter writer = new StreamWriter(path, true))
                        {
                            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "--" + commandText + exception.ToString();
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// The return shape depends on the backend. Access turns null, DBNull and errors into an
        /// empty string and reports errors through CErrorService.ProcessDBError. SQL Server returns
        /// the raw value, which can be null or DBNull.Value, and returns null after logging a
        /// SqlException to ExecuteScalarErr.txt.
        /// </summary>
        public static object ExecuteScalar(string commandText)
        {
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    oleDbCommandPara.CommandText = commandText;
                    object value = oleDbCommandPara.ExecuteScalar();
                    if ((value == null) || (value is DBNull))
                    {
                        return "";
                    }
                    return value;
                }
                catch (Exception exception)
                {
                    CErrorService.ProcessDBError(commandText + "--" + exception.ToString());
                }
                return "";
            }
            object result = null;
            using (SqlConnection connection = new SqlConnection(connectString))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    PrepareCommand(command, connection, CommandType.Text, commandText);
                    try
                    {
                        result = command.ExecuteScalar();
                    }
                    catch (SqlException exception)
                    {
                        string path = Application.StartupPath + @"\ExecuteScalarErr.txt";
                        using (StreamWriter writer = new StreamWriter(path, true))
                        {
                            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "--" + commandText + exception.ToString();
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts the first column of the first row with int.Parse on its text: a count of 42
        /// gives 42. Null, DBNull and caught errors all give -1, which a caller can't tell apart
        /// from a stored -1. Text that isn't an integer, such as 3.5, throws FormatException. That
        /// exception is caught and reported in Access mode, but on SQL Server only SqlException is
        /// caught, so it reaches the caller.
        /// </summary>
        public static int ExecuteScalarInt(string commandText)
        {
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    oleDbCommandPara.CommandText = commandText;
                    object value = oleDbCommandPara.ExecuteScalar();
                    if ((value == null) || (value is DBNull))
                    {
                        return -1;
                    }
                    return int.Parse(value.ToString());
                }
                catch (Exception exception)
                {
                    CErrorService.ProcessDBError(commandText + "--" + exception.ToString());
                }
                return -1;
            }
            object result = null;
            using (SqlConnection connection = new SqlConnection(connectString))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    PrepareCommand(command, connection, CommandType.Text, commandText);
                    try
                    {
                        result = command.ExecuteScalar();
                        if ((result == null) || (result is DBNull))
                        {
                            return -1;
                        }
                        return int.Parse(result.ToString());
                    }
                    catch (SqlException exception)
                    {
                        string path = Application.StartupPath + @"\ExecuteScalarErr.txt";
                        using (StreamWriter writer = new StreamWriter(path, true))
                        {
                            // Unlike the log lines written by ExecuteNonQuery and ExecuteScalar,
                            // this one carries no timestamp.
                            string line = commandText + exception.ToString();
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Same flow as ExecuteScalarInt but returns the value's ToString. Null, DBNull and caught
        /// errors all become an empty string.
        /// </summary>
        public static string ExecuteScalarStr(string commandText)
        {
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    oleDbCommandPara.CommandText = commandText;
                    object value = oleDbCommandPara.ExecuteScalar();
                    if ((value == null) || (value is DBNull))
                    {
                        return "";
                    }
                    return value.ToString();
                }
                catch (Exception exception)
                {
                    CErrorService.ProcessDBError(commandText + "--" + exception.ToString());
                }
                return "";
            }
            object result = null;
            using (SqlConnection connection = new SqlConnection(connectString))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    PrepareCommand(command, connection, CommandType.Text, commandText);
                    try
                    {
                        result = command.ExecuteScalar();
                        if ((result == null) || (result is DBNull))
                        {
                            return "";
                        }
                        return result.ToString();
                    }
                    catch (SqlException exception)
                    {
                        string path = Application.StartupPath + @"\ExecuteScalarErr.txt";
                        using (StreamWriter writer = new StreamWriter(path, true))
                        {
                            string line = commandText + exception.ToString();
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Same flow, using decimal.Parse on the value's text with the current culture. Null,
        /// DBNull and caught errors all give 0, so a stored zero and a failure look the same.
        /// </summary>
        public static decimal ExecuteScalarDec(string commandText)
        {
            if (UseDBType.ToLower() == "access")
            {
                try
                {
                    oleDbCommandPara.CommandText = commandText;
                    object value = oleDbCommandPara.ExecuteScalar();
                    if ((value == null) || (value is DBNull))
                    {
                        return 0M;
                    }
                    return decimal.Parse(value.ToString());
                }
                catch (Exception exception)
                {
                    CErrorService.ProcessDBError(commandText + "--" + exception.ToString());
                }
                return 0M;
            }
            object result = null;
            using (SqlConnection connection = new SqlConnection(connectString))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    PrepareCommand(command, connection, CommandType.Text, commandText);
                    try
                    {
                        result = command.ExecuteScalar();
                        if ((result == null) || (result is DBNull))
                        {
                            return 0M;
                        }
                        return decimal.Parse(result.ToString());
                    }
                    catch (SqlException exception)
                    {
                        string path = Application.StartupPath + @"\ExecuteScalarErr.txt";
                        using (StreamWriter writer = new StreamWriter(path, true))
                        {
                            string line = commandText + exception.ToString();
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            return 0M;
        }

        /// <summary>
        /// Replaces the reader connection with a fresh one on paraString. It always uses Access,
        /// whatever UseDBType says, and returns 1 or -1 after swallowing any exception.
        /// </summary>
        public static int OpenDataBaseReader()
        {
            CloseDataBaseReader();
            try
            {
                ReaderConnection = new OleDbConnection(paraString);
                ReaderConnection.Open();
                ReaderoleDbCommand = new OleDbCommand();
                ReaderoleDbCommand.Connection = ReaderConnection;
            }
            catch
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Closing ReaderConnection also ends any OleDbDataReader still open on it. Exceptions are
        /// swallowed, and the fields are left set.
        /// </summary>
        public static void CloseDataBaseReader()
        {
            try
            {
                if (ReaderoleDbCommand != null)
                {
                    ReaderoleDbCommand.Dispose();
                }
                if (ReaderConnection != null)
                {
                    ReaderConnection.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each call creates its own connection. CommandBehavior.CloseConnection ties that
        /// connection's lifetime to the returned reader, so the caller must Close the reader to
        /// release it. On any failure the command and connection are cleaned up and null is
        /// returned.
        /// </summary>
        public static SqlDataReader ExecuteReaderSQL(string commandText)
        {
            SqlConnection connection = new SqlConnection(connectString);
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, connection, CommandType.Text, commandText);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                cmd.Dispose();
                connection.Close();
            }
            return null;
        }

        /// <summary>
        /// Each call first reopens the reader connection, which ends any reader returned by the
        /// previous call, so only one OleDbDataReader from here is usable at a time. Closing the
        /// returned reader leaves ReaderConnection open until the next call or CloseDataBaseReader.
        /// The result of OpenDataBaseReader is ignored; a failed open surfaces as an exception on
        /// the next lines, which is reported and turned into null.
        /// </summary>
        public static OleDbDataReader ExecuteReader(string commandText)
        {
            try
            {
                OpenDataBaseReader();
                ReaderoleDbCommand.CommandText = commandText;
                return ReaderoleDbCommand.ExecuteReader();
            }
            catch (Exception exception)
            {
                CloseDataBaseReader();
                CErrorService.ProcessDBError(commandText + "--" + exception.ToString());
            }
            return null;
        }

        /// <summary>
        /// Appends a timestamp, a line break and then logstr to JFLog.txt in the startup folder,
        /// creating the file if it is absent.
        /// </summary>
        public static void WriteLog(string logstr)
        {
            string path = Application.StartupPath + @"\JFLog.txt";
            using (StreamWriter writer = new StreamWriter(path, true))
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "--\r\n" + logstr;
                writer.WriteLine(line);
            }
        }

        /// <summary>
        /// Runs on the shared Access command with no error handling, so exceptions reach the
        /// caller. CompleteTable relies on that to probe for a table.
        /// </summary>
        public static object ExecuteScalarPara(string commandText, bool bln)
        {
            oleDbCommandPara.CommandText = commandText;
            return oleDbCommandPara.ExecuteScalar();
        }

        /// <summary>
        /// Schema touch-up that runs only in Access mode and needs OpenDataBase to have prepared
        /// the shared command. It fills blank or null is_free values in t_user with a fixed label.
        /// It then creates t_bill_filter_rule when counting that table's rows throws. Any exception
        /// from the probe, not only a missing table, leads to the create attempt, and a failure of
        /// that attempt is only logged by ExecuteNonQuery.
        /// </summary>
        public static void CompleteTable()
        {
            if (UseDBType.ToLower() == "access")
            {
                ExecuteNonQuery("update t_user set is_free = '呼出计费' where is_free is null or is_free=''");
                try
                {
                    ExecuteScalarPara("select count(*) from t_bill_filter_rule", true);
                }
                catch
                {
                    string commandText = "create table t_bill_filter_rule" + " (CodeHead text not null," + "CodeLen int not null)";
                    ExecuteNonQuery(commandText);
                }
            }
        }
    }
}
