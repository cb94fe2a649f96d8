/*
 * Keeps one set of billing settings for each fee code from 0 to 3 in the static listFee, loaded
 * from t_systemdiscount rows of (fee_code, value_id, set_data), where value_id names a setting and
 * set_data holds "0"/"1" or, for the prefix entry, free text. LoadFee must run first, because
 * listFee stays null until it does and every other method reads it. SetFee copies edited settings
 * into the cached CFee, and SaveFee writes that cached entry back one setting at a time through
 * SetValue, which inserts or updates a single row. The 本局单一费率 setting is stored inverted: "0"
 * means true.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace CYBEMEX
{
	public class CFeeManager
	{
		/// <summary>
		/// Static, so it is shared by every CFeeManager instance; keyed by the int fee code with
		/// CFee values, sorted by key.
		/// </summary>
		public  static SortedList listFee;
		public CFeeManager()
		{
		}
		/// <summary>
		/// Changes only the cached object, not the database, until SaveFee runs; a fee code that is
		/// not in listFee is ignored without error, and feeCode itself is never overwritten.
		/// </summary>
		public void SetFee(CFee cFee)
		{
			int index = listFee.IndexOfKey(cFee.feeCode);
			if (index < 0)return;
			CFee fee = (CFee)listFee.GetByIndex(index);
			fee.isDiscountSeven = cFee.isDiscountSeven;
			fee.isDiscountSix = cFee.isDiscountSix;
			fee.isIPIP = cFee.isIPIP;
			fee.isLocalFee = cFee.isLocalFee;
			fee.isRecvFee = cFee.isRecvFee;
			fee.isRoundFen = cFee.isRoundFen;
			fee.strIP = cFee.strIP;
			fee.isLocalSingleFee = cFee.isLocalSingleFee;
		}
		/// <summary>
		/// An unknown code falls back to index 0, the lowest key, so after LoadFee GetFee(7)
		/// returns the settings of fee code 0.
		/// </summary>
		public static CFee GetFee(int feeCode)
		{
			int index = listFee.IndexOfKey(feeCode);
			if(index < 0)
			{
				index = 0;
			}
			return (CFee)listFee.GetByIndex(index);
		}
		/// <summary>
		/// Doubles single quotes so the text can sit inside a quoted SQL literal, e.g. a'b becomes
		/// a''b; null becomes an empty string.
		/// </summary>
		private static string QuoteSQL(string text)
		{
			return text == null ? "" : text.Replace("'", "''");
		}
		/// <summary>
		/// Upsert of one setting: count the rows for this fee code and value id, then insert when
		/// there are none, otherwise update set_data. The INSERT names no columns, so it depends on
		/// the table's column order being fee_code, value_id, set_data.
		/// </summary>
		public void SetValue(int feeCode,string valueID,string setData)
		{
			string strSQL;
			strSQL = "SELECT COUNT(*) FROM t_systemdiscount WHERE fee_code = "+feeCode
				+" and value_id = '"+QuoteSQL(valueID)+"';";
			Object count = CDBService.ExecuteScalar(strSQL);
			int rowCount = int.Parse(count.ToString());
			if(rowCount == 0)
			{
				strSQL = "INSERT INTO t_systemdiscount VALUES("+feeCode
					+",'"+QuoteSQL(valueID)+"','"+QuoteSQL(setData)+"');";
			}
			else
			{
				strSQL = "UPDATE t_systemdiscount SET set_data = '"+QuoteSQL(setData)+"' WHERE fee_code = "
					+feeCode +" and value_id = '"+QuoteSQL(valueID)+"'";
			}
			CDBService.ExecuteNonQuery(strSQL);
		}
		public void SaveFee(int feeCode)
		{
			// The code must already be in listFee: for an unknown code IndexOfKey gives -1 and
			// GetByIndex(-1) throws.
			CFee fee = (CFee)listFee.GetByIndex(listFee.IndexOfKey(feeCode));
			// Each flag is saved as "1" for true and "0" for false; every SetValue call costs one
			// count query plus one insert or update.
			if(fee.isDiscountSeven)
			{
				SetValue(feeCode,"周日折价","1");
			}
			else
			{
				SetValue(feeCode,"周日折价","0");
			}
			if(fee.isDiscountSix)
			{
				SetValue(feeCode,"周六折价","1");
			}
			else
			{
				SetValue(feeCode,"周六折价","0");
			}
			if(fee.isLocalFee)
			{
				SetValue(feeCode,"本局计费","1");
			}
			else
			{
				SetValue(feeCode,"本局计费","0");
			}
			if(fee.isIPIP)
			{
				SetValue(feeCode,"IP电话","1");
			}
			else
			{
				SetValue(feeCode,"IP电话","0");
			}
			if(fee.isRecvFee)
			{
				SetValue(feeCode,"呼入计费","1");
			}
			else
			{
				SetValue(feeCode,"呼入计费","0");
			}
			if(fee.isRoundFen)
			{
				SetValue(feeCode,"精确到分","1");
			}
			else
			{
				SetValue(feeCode,"精确到分","0");
			}
			SetValue(feeCode,"IP字头",fee.strIP);		
			// Inverted on purpose to match LoadFee, where "1" reads back as false for this
			// setting.
			if(fee.isLocalSingleFee)	SetValue(feeCode,"本局单一费率","0");
			else SetValue(feeCode,"本局单一费率","1");
		}
		/// <summary>
		/// Rebuilds listFee from scratch for codes 0 to 3: each CFee starts with its defaults and
		/// is overridden by whatever rows exist for its code. A setting with no row keeps the
		/// default, and unknown value ids are skipped. The two branches parse rows the same way and
		/// differ only in the reader type.
		/// </summary>
		public void LoadFee()
		{
			string strSQL;
			listFee = new SortedList();
			for(int code = 0; code < 4;  code ++)
			{
				CFee fee = new CFee();
				fee.feeCode = code;
				OleDbDataReader oReader;		
				if(CDBService.UseDBType == "access")
				{
					strSQL = "Select * from t_systemdiscount where fee_code = "+code;
					oReader = CDBService.ExecuteReader(strSQL);	
					// With no reader, the fee is still added with its defaults.
					if(oReader != null)
					{
						while(oReader.Read())
						{
							int feeCode = oReader.GetInt32(0);
							string value = oReader.GetString(1);
							string setdata = oReader.GetString(2);
							if(value == "周六折价")
							{
								// Any set_data other than "0" counts as true, e.g. "2" or "".
								if(setdata == "0")
								{
									fee.isDiscountSix = false;
								}
								else
								{
									fee.isDiscountSix = true;
								}
							}
							if(value == "周日折价")
							{
								if(setdata == "0")
								{
									fee.isDiscountSeven = false;
								}
								else
								{
									fee.isDiscountSeven = true;
								}
							}
							if(value == "本局计费")
							{
								if(setdata == "0")
								{
									fee.isLocalFee = false;
								}
								else
								{
									fee.isLocalFee = true;
								}
							}
							if(value == "本局单一费率")
							{
								// Reversed test: only "1" gives false, any other text gives true.
								if(setdata == "1")
								{
									fee.isLocalSingleFee = false;
								}
								else
								{
									fee.isLocalSingleFee = true;
								}
							}
							if(value == "IP电话")
							{
								if(setdata == "0")
								{
									fee.isIPIP = false;
								}
								else
								{
									fee.isIPIP = true;
								}
							}
							if(value == "呼入计费")
							{
								if(setdata == "0")
								{
									fee.isRecvFee = false;
								}
								else
								{
									fee.isRecvFee = true;
								}
							}
							if(value == "精确到分")
							{
								if(setdata == "0")
								{
									fee.isRoundFen = false;
								}
								else
								{
									fee.isRoundFen = true;
								}
							}
							if(value == "IP字头")
							{
								fee.strIP = setdata;
							}
						}
						oReader.Close();
					}
				}
				else
				{
					SqlDataReader sqlReader ;
					strSQL = "Select * from t_systemdiscount where fee_code = "+code;
					sqlReader = CDBService.ExecuteReaderSQL(strSQL);	
					if(sqlReader != null)
					{
						while(sqlReader.Read())
						{
							int feeCode = sqlReader.GetInt32(0);
							string value = sqlReader.GetString(1);
							string setdata = sqlReader.GetString(2);
							if(value == "周六折价")
							{
								if(setdata == "0")
								{
									fee.isDiscountSix = false;
								}
								else
								{
									fee.isDiscountSix = true;
								}
							}
							if(value == "周日折价")
							{
								if(setdata == "0")
								{
									fee.isDiscountSeven = false;
								}
								else
								{
									fee.isDiscountSeven = true;
								}
							}
							if(value == "本局计费")
							{
								if(setdata == "0")
								{
									fee.isLocalFee = false;
								}
								else
								{
									fee.isLocalFee = true;
								}
							}
							if(value == "本局单一费率")
							{
								if(setdata == "1")
								{
									fee.isLocalSingleFee = false;
								}
								else
								{
									fee.isLocalSingleFee = true;
								}
							}
							if(value == "IP电话")
							{
								if(setdata == "0")
								{
									fee.isIPIP = false;
								}
								else
								{
									fee.isIPIP = true;
								}
							}
							if(value == "呼入计费")
							{
								if(setdata == "0")
								{
									fee.isRecvFee = false;
								}
								else
								{
									fee.isRecvFee = true;
								}
							}
							if(value == "精确到分")
							{
								if(setdata == "0")
								{
									fee.isRoundFen = false;
								}
								else
								{
									fee.isRoundFen = true;
								}
							}
							if(value == "IP字头")
							{
								fee.strIP = setdata;
							}
						}
						sqlReader.Close();
					}
				}
				// Add throws on a duplicate key, but listFee is new on every call, so codes 0 to 3
				// are each added once.
				listFee.Add(code,fee);
			}
		}
	}
	/// <summary>
	/// Plain holder for one fee code's settings; the defaults are what LoadFee leaves when no row
	/// exists.
	/// </summary>
	public class CFee
	{
		public CFee()
		{
		}
		public int feeCode;
		public bool isDiscountSix = false;
		public bool isDiscountSeven = false;
		public bool isIPIP = false;
		public bool isLocalFee = false;
		public bool isRecvFee = false;
		public bool isRoundFen = false;
		public string strIP = "";
		/// <summary>
		/// Defaults to true, which SaveFee stores as "0".
		/// </summary>
		public bool isLocalSingleFee = true;
	}
}
