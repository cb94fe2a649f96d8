/*
 * Reads and writes system settings and counters kept in the database through CDBService. GetValue
 * reads one key in t_system, and SetValue inserts or updates it. GetSystemOption uses these to
 * load addresses, ports, bill-saving times and download settings into CStaticManager, writing
 * defaults back for three keys when they are empty. It then calls FillarrayBillFilter, which
 * rebuilds the shared arrayBillFilter list from t_bill_filter_rule. Each GetMaxValue overload
 * produces a next number: one from a table's current maximum, the other from a named counter in
 * t_max_value.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace CYBEMEX.Utility
{
	public class CSystemOptionManager
	{
		/// <summary>
		/// Static list of FilterBill entries shared by all callers; FillarrayBillFilter clears it
		/// and refills it in CodeHead order.
		/// </summary>
		public static ArrayList arrayBillFilter = new ArrayList();

		private static string EscapeSql(string value)
		{
			// Doubles single quotes so the value can go inside a quoted SQL literal; null becomes
			// the empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		//<summary>
		//根据ID获得值
		//</summary>
		public static string GetValue(string id)
		{
			object value = "" ;
			try
			{
				string sqlStr = "SELECT set_value FROM t_system WHERE id = '"+EscapeSql(id)+"';" ;
				value = CDBService.ExecuteScalar(sqlStr) ;
				// A scalar that prints as empty, such as DBNull, is turned into the empty string,
				// which callers treat as a setting that is not present.
				if(value.ToString() == "")
					value = "" ;
			}
			catch(Exception ex)
			{
				// If the query itself throws, value is still the empty string, so the empty string
				// is returned after the error is reported.
				CErrorService.ProcessDBError("获取" + id + "失败!" + ex.Message) ;
			}

			return value.ToString() ;
		}

		//<summary>
		//设置ID的值
		//</summary>
		public static void SetValue(string id , string setValue)
		{
			string sqlStr = "SELECT COUNT(*) FROM t_system WHERE id = '"+EscapeSql(id)+"';" ;
			object count = CDBService.ExecuteScalar(sqlStr); 
			// The count decides between insert and update, so one call either creates a missing
			// key or overwrites an existing one.
			int rowCount = int.Parse(count.ToString());
			if (rowCount == 0)
			{
				//不存在
				sqlStr ="INSERT INTO t_system VALUES('"+EscapeSql(id)+"','"+ EscapeSql(setValue) +"');" ;
			}
			else 
			{
				sqlStr ="UPDATE t_system SET set_value = '" + EscapeSql(setValue) + "' WHERE id = '" + EscapeSql(id) + "';" ;
			}
			CDBService.ExecuteNonQuery(sqlStr); 
		}

		/// <summary>
		/// 从系统配置表里取相应的配置，添入到CStaticManager里，
		/// 方便软件运行中操作
		/// </summary>
		public static void GetSystemOption()
		{
			string strValue;

			strValue = CSystemOptionManager.GetValue("ip0");
			CStaticManager.strIP[0] = strValue;

			strValue = CSystemOptionManager.GetValue("ip1");
			CStaticManager.strIP[1] = strValue;

			strValue = CSystemOptionManager.GetValue("ip2");
			CStaticManager.strIP[2] = strValue;

			strValue = CSystemOptionManager.GetValue("ip3");
			CStaticManager.strIP[3] = strValue;

			strValue = CSystemOptionManager.GetValue("ip4");
			CStaticManager.strIP[4] = strValue;

			strValue = CSystemOptionManager.GetValue("ip5");
			CStaticManager.strIP[5] = strValue;

			strValue = CSystemOptionManager.GetValue("ip6");
			CStaticManager.strIP[6] = strValue;

			strValue = CSystemOptionManager.GetValue("ip7");
			CStaticManager.strIP[7] = strValue;

			strValue = CSystemOptionManager.GetValue("serverport");
			if (strValue != "")
			{
				// Each port is parsed only when it is set; otherwise CStaticManager keeps the
				// value it already holds.
				CStaticManager.serverPort = int.Parse(strValue);
			}
	
			strValue = CSystemOptionManager.GetValue("clientport");
			if (strValue != "")
			{
				CStaticManager.clientPort = int.Parse(strValue);
			}

			CStaticManager.SaveBillTime = int.Parse(CSystemOptionManager.GetValue("SaveBillTime"));

			strValue = CSystemOptionManager.GetValue("SaveBillTimeDate");
			// The time 23:59:59 is appended to the stored date, so SaveBillTimeDate marks the end
			// of that day.
			CStaticManager.SaveBillTimeDate = DateTime.Parse(strValue + " 23:59:59");

			CStaticManager.UserAutoDownDate =CSystemOptionManager.GetValue("UserAutoDownDate");
			if(CStaticManager.UserAutoDownDate ==  "")
			{
				// Missing download settings are both saved to t_system and cached, so later reads
				// find the default in the table.
				CSystemOptionManager.SetValue("UserAutoDownDate", "Y");
				CStaticManager.UserAutoDownDate = "Y";
			}

			CStaticManager.LastDownTime = CSystemOptionManager.GetValue("LastDownTime");
			if(CStaticManager.LastDownTime == "")
			{
				CSystemOptionManager.SetValue("LastDownTime", "2015-01-01");
				CStaticManager.LastDownTime = "2015-01-01";
			}

			CStaticManager.DownDateTime = CSystemOptionManager.GetValue("DownDateTime");
			if(CStaticManager.DownDateTime == "")
			{
				CSystemOptionManager.SetValue("DownDateTime", "07:00:00");
				CStaticManager.DownDateTime = "07:00:00";
			}

			// The filter list is rebuilt last, after all the t_system keys have been loaded.
			FillarrayBillFilter();
		}

		public static void FillarrayBillFilter()
		{
			arrayBillFilter.Clear();
			string sqlStr = "SELECT CodeHead,CodeLen FROM t_bill_filter_rule ORDER BY CodeHead";

			// Access uses an OleDb reader and any other UseDBType uses a SqlClient reader; both
			// branches fill the list the same way, and a null reader leaves the cleared list
			// empty.
			if (CDBService.UseDBType == "access")
			{
				OleDbDataReader sqlRdr1 = CDBService.ExecuteReader(sqlStr);
				if (sqlRdr1 != null)
				{
					while (sqlRdr1.Read())
					{
						FilterBill fb = new FilterBill();
						// Column 0 must hold a string and column 1 a 32-bit integer, or the typed
						// getters throw.
						fb.CodeHead = sqlRdr1.GetString(0);
						fb.CodeLen = sqlRdr1.GetInt32(1);
						arrayBillFilter.Add(fb);
					}
					sqlRdr1.Close();
				}
			}
			else
			{
				SqlDataReader sqlRdr1 = CDBService.ExecuteReaderSQL(sqlStr);
				if (sqlRdr1 != null)
				{
					while (sqlRdr1.Read())
					{
						FilterBill fb = new FilterBill();
						fb.CodeHead = sqlRdr1.GetString(0);
						fb.CodeLen = sqlRdr1.GetInt32(1);
						arrayBillFilter.Add(fb);
					}
					sqlRdr1.Close();
				}
			}
		}

		//取得指定表的最大值
		public static int GetMaxValue(string tableName,string idName)
		{
			string sqlStr = "select max("+ idName +") from " + tableName ;
			// Returns the current maximum plus one, so a maximum of 41 gives 42.
			return CDBService.ExecuteScalarInt(sqlStr) + 1 ;
		}

		/// <summary>
		/// 取得最大值，并更新当前值：
		/// 1：不存在时添加这个最大ID，并返回1
		/// 2：存在时取旧值加1并更新库中的值
		/// 3：若加1后的值小于30000，库中的值再加30000
		/// 返回加1后的值，出错时返回-1
		/// </summary>
		/// <param name="maxName"></param>
		/// <returns></returns>
		public static int GetMaxValue(string maxName)
		{
			object stored="";
			try
			{
				string sqlStr = "SELECT max_value FROM t_max_value WHERE Max_Name = '"+EscapeSql(maxName)+"';";
				stored = CDBService.ExecuteScalar(sqlStr);
				// An empty result means no counter with that name exists yet, so one is created
				// with the value 1 and 1 is returned.
				if(stored.ToString() == "")
				{
					sqlStr = "INSERT INTO t_max_value VALUES('"+ EscapeSql(maxName) + "', 1);";
					CDBService.ExecuteNonQuery(sqlStr);
					return 1;
				}
				else
				{
					int val=int.Parse(stored.ToString());
					val=val+1;
					sqlStr = "UPDATE t_max_value SET max_value = '" + val +"' WHERE Max_Name = '" + EscapeSql(maxName) +"';";
					CDBService.ExecuteNonQuery(sqlStr);
					// When val is below 30000, the stored counter is rewritten as val plus 30000
					// but val itself is returned. For example, stored 5 gives val 6: the table
					// then holds 30006 and 6 is returned. The next call reads 30006 and returns
					// 30007, with no further adjustment.
					if(val<30000)
					{
						sqlStr = "UPDATE t_max_value SET max_value = '" + (30000+val) +"' WHERE Max_Name = '" + EscapeSql(maxName) +"';";
						CDBService.ExecuteNonQuery(sqlStr);
					}
					return val;
				}
			}
			catch(Exception ex)
			{
				CErrorService.ProcessDBError("获取" + maxName + "失败!" + ex.Message) ;
			}
			return -1;
		}
	}
}
