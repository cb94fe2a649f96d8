/*
 * Holds program-wide settings in static fields that the rest of the program reads and writes
 * without an instance. It also writes user operation log rows to the database. WriteLog builds one
 * INSERT statement by joining text and runs it through CDBService.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CYBEMEX
{
	public class CStaticManager
	{
		public static bool NoSeeMenu=true;					//是否有查看菜单权限
		public static string[]strIP=new string[8];			//外线IP

		public static DateTime SaveBillTimeDate=DateTime.Parse("2015-01-01");	//上次保留话单时间
		public static int SaveBillTime=0;					//话单保存时间*10（单位月）
		public static int serverPort=0;						//计费服务器监听端口
		public static int clientPort=0;						//计费客户端监听端口
		public static bool isHotel=false;					//是否是房态的服务器
		//数据库自动下载时间
		public static string LastDownTime="2015-01-01";
		public static string UserAutoDownDate="Y";
		public static string DownDateTime="07:00:00";
		/// <summary>
		/// 话单符号组
		/// 0:通话时间说明是14位，还是16位（0:16位1:14位2:16位1位小数）
		/// 1:工作电话对应
		/// 2:闸值机话务标志 1:0
		/// 3:闸值机话务标志 2:0
		/// 4:通话费的标志，有，没有连续的
		/// 5:发票起始号
		/// 6:区分电子邮局
		/// </summary>
		public static int[] MyBillSign=new int[8];

		//主窗体标题
		public static string TitleName="AL2008数字程控商务语音呼叫系统";
		public static string TitleXH="";

		public static int PBXCount=0;						//交换机个数

		public static Color colorBackground=Color.FromArgb (159,205,247);	//填充主体的底色

		public CStaticManager()
		{
		}

		//记录用户日志
		public static void WriteLog(string userId,string logstr)
		{
			string StrSql;

			// The row records the logged-in operator from CDBService, together with the subject
			// user and the log text.
			StrSql="INSERT INTO t_userlog (operid, opername,user_id, opertime, operremark) VALUES ('";
			StrSql+=EscapeSql(CDBService.userId)+"', '";
			StrSql+=EscapeSql(CDBService.userName)+"',";
			// The userId argument goes into the user_id column.
			StrSql+="'"+EscapeSql(userId)+"', '";
			// The timestamp is the local time as text in 24-hour year-month-day hour:minute:second
			// form, inserted as a quoted literal.
			StrSql+=System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"', '";
			StrSql+=EscapeSql(logstr)+"')";
			CDBService.ExecuteNonQuery(StrSql);
		}

		private static string EscapeSql(string value)
		{
			// A null value stays null, and C# string concatenation then puts nothing between the
			// quotes, giving ''.
			if (value==null)
				return null;
			// Doubling each single quote turns it's into it''s, so the quote does not end the SQL
			// literal early.
			return value.Replace("'","''");
		}
	}
}
