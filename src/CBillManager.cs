/*
 * Turns call-record frames received from switch modules into priced bill rows. AnalyseBill first
 * screens out resent frames against a small cache. AnalyseSendBillWithSign then decodes fixed byte
 * offsets into a CBill, looks up caller and callee users, rates the call, inserts it into t_bill,
 * t_bill_filter or t_billRecv, and adds it to the live monitor table. Rating runs through
 * CalBillFee: it picks a CRatio by longest matching area-code prefix or by a named default row in
 * t_fee, then CalFee splits the duration across discount periods from GetDiscountArray, and
 * DirectCalFee adds each slice into the shared cBillFee, which AddOtherFee and RoundFee finish.
 * Each frame, including one whose processing throws, is answered through ConfirmAcceptBill, which
 * caches it, rewrites a few bytes and a checksum, and sends it back over cFrameManager's UDP link.
 * SQL text is built by concatenation for either an Access or an SQL Server database, as
 * CDBService.UseDBType selects.
 */
namespace CYBEMEX
{
	using System;
	using System.Data.SqlClient;
	using CYBEMEX.Utility;
	using System.Data.OleDb;
	using CYBEMEX.UDP;
	using System.Collections;
	using System.Windows.Forms;

	public class CBillManager
	{
		public static bool	isStopRecvBill = false;

		/// <summary>
		/// Ring cache of acknowledged frames as StruFrame values. ConfirmAcceptBill drops the
		/// oldest entry once 30 are held, and AnalyseBill searches it to spot resends.
		/// </summary>
		public ArrayList arrayFrame = new ArrayList();

		/// <summary>
		/// Bill being decoded by AnalyseSendBillWithSign; a new CBill replaces it for each frame,
		/// so nothing carries over from the previous bill.
		/// </summary>
		public CBill    cBillMain;
		/// <summary>
		/// Shared fee accumulator: DirectCalFee and AddOtherFee add into it, so it must be Reset
		/// before each calculation, as AnalyseSendBillWithSign does before the caller charge and
		/// again before a callee charge.
		/// </summary>
		public CBillFee cBillFee = new CBillFee();
		public ArrayList arrayImme = new ArrayList();
		/// <summary>
		/// Supplies the UDP sender and DedustUserLevel. The constructor leaves it null, so it must
		/// be assigned before any frame is analysed.
		/// </summary>
		public CFrameManager cFrameManager;

		/// <summary>
		/// The numeric values double as fee_type in t_fee, which the ratio readers cast back into
		/// this enum, and are stored in the bill_kind column; UnRecved marks unanswered calls.
		/// </summary>
		public enum BillKind
		{
			GJHD = 0,
			GNHD = 1,
			NHHD = 2,
			XXHD = 3,
			SHHD = 4,
			YDHD = 5,
			GATHD = 6,
			IPHD = 7,
			BJHD = 8,
			HRHD = 9,
			WTHMF = 10,
			BJHD1 = 11,
			UnRecved = 99
		}
		/// <summary>
		/// Decoded as frame byte 58 minus 1, so byte value 1 gives BJHD and 4 gives HJHD. The type
		/// decides which of t_bill and t_billRecv receive a row and which side gets a user lookup.
		/// </summary>
		public enum BillType
		{
			BJHD = 0,
			CJHD = 1,
			RJHD = 2,
			HJHD = 3,
		}
		/// <summary>
		/// Chosen from frame byte 61: 0x12 gives Card, 0x10 gives Payment, any other value Tel.
		/// </summary>
		public enum DutyType
		{
			Tel = 0,
			Payment = 1,
			Card = 2,
		}
		/// <summary>
		/// Cache entry pairing a received frame with the module number it came from.
		/// </summary>
		public struct StruFrame
		{
			public byte[] recvFrame;
			public int modNum;
		}
		public class CUserDedust
		{
			public int userId;
			public string tel;
			public int dLevel;
		}

		/// <summary>
		/// Totals for one calculation. totalFee is a running sum while CalFee works and is then
		/// rebuilt from the four parts by RoundFee.
		/// </summary>
		public class CBillFee
		{
			public decimal  totalFee;//总话费
			public decimal  telFee;//话费
			public decimal  poundageFee;//手续费
			public decimal  extraFee1;//附加费1
			public decimal  extraFee2;//附加费2
			public string areaCode;//区域编码
			public string areaName;//区域名称
			/// <summary>
			/// calCount adds up every charged unit across DirectCalFee calls; firstPrice is copied
			/// from telFee right after the first unit is charged.
			/// </summary>
			public int calCount = 0;//计费数量
			public decimal firstPrice = 0;//首次计费，只为业务显示用
			public void Reset()
			{
				totalFee = 0;
				telFee = 0;
				poundageFee = 0;
				extraFee1 = 0;
				extraFee2 = 0;
				areaCode = "";
				areaName = "";
				calCount = 0;
				firstPrice = 0;
			}
		}
		/// <summary>
		/// One t_fee row. feeType also becomes billKind, discountMode selects the rows in
		/// t_discount and t_holiday, extraFee is applied as a percentage of each time charge, and
		/// extraTime is added once as a flat amount by AddOtherFee.
		/// </summary>
		public class CRatio
		{
			public int feeCode;
			public string areaCode;//区域编码
			public string areaName;//区域名称
			public int feeType;//费用类别
			public BillKind billKind;
			public decimal firstPrice;//首次时段单价
			public int firstTime;//首次时段(单位：秒)
			public decimal price;//后续时段单价
			public int time;//后续时段(单位：秒)
			public decimal poundage;//手续费
			public decimal extraTime;//附加时长费
			public decimal extraFee;//附加通信费
			public int discountMode;
		}
		/// <summary>
		/// One discount period. Start and end are "HH:mm:ss" text, and the rates are percentages,
		/// so 100 charges the full price and 50 half of it.
		/// </summary>
		public class CDiscount
		{
			public int feeCode;
			public string strStartTime;//折扣开始时间
			public string strEndTime;//折扣结束时间
			public bool isHoliday;//是否节假日
			public int dHolidayRate;//节假日折扣率
			public int  dNormalRate;//非节假日折扣率
		}
		public class CBillImme
		{
			public int modNum;//模块号
			public string billType;//话单类别
			public string deptName;//部门
			public string userName;//用户名称
			public string sendCode;//主叫号码
			public string recvCode;//被叫号码
			public string areaName;//通话地
			public DateTime sendDate;//通话时间
			public int timeLong;//通话时长
			public decimal totalFee;//话费
			public decimal telFee;//话费
			public decimal poundageFee;//手续费
			public decimal extraFee;//附加费
			public int sendPortNo;//主叫端口号
			public int recvPortNo;//被叫端口号
			public int outDirect;//主叫中继端口号
			public int outSignal;//中继路数
			public int circuit;//电路号
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, for example a'b
		/// becomes a''b; null becomes an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// One call record. The caller-side fields (userId, totalFee and the rest) and the
		/// callee-side fields ending in Recv are filled separately and are written to t_bill and
		/// t_billRecv respectively.
		/// </summary>
		public class CBill
		{
			public WMain wMain;
			public int modNum;//模块号
			public int sendPortNo;//主叫端口号
			public string sendCode;//主叫号码
			public int recvPortNo;//被叫端口号
			public string recvCode;//被叫号码
			public string cardNo;//卡号
			public BillType billType;//话单类别
			public DutyType dutyType;//话单类型
			/// <summary>
			/// -1 means no t_user row matched the number; the ID lookups set it back to -1 before
			/// querying.
			/// </summary>
			public int deptId = -1;//部门ID
			public int userId = -1;//主叫用户ID
			public int feeCode;//费率代码
			public int outDirect;//主叫中继端口号 group mode
			public int outSignal;//中继路数 line
			public int circuit;//电路号 extension mode
			public DateTime sendDate;//通话时间
			public int timeLong;//通话时长
			public int RingTimeLong;//响铃时长
			public int fwpj;//服务评价
			public string areaCode;//区域编码
			public string areaName;//通话地
			public BillKind billKind;//话单分类
			public decimal totalFee;//总话费
			public decimal telFee;//话费
			public decimal poundageFee;//手续费
			public decimal extraFee1;//附加费1
			public decimal extraFee2;//附加费2
			public string deptName;//部门名称
			public string userName;//用户名称
			public string payType;//付费方式
			/// <summary>
			/// Read from the caller's t_user row and compared with the fixed texts "呼出不计费" and
			/// "呼出仅收长途" during rating; the empty default matches neither.
			/// </summary>
			public string isFree = "";//免费呼出
			public int normalId;//通话前余额
			public int deleteId;//通话后余额
			public decimal totalFeeRecv;//被叫总话费
			public decimal telFeeRecv;//被叫话费
			public decimal poundageFeeRecv;//被叫手续费
			public decimal extraFee1Recv;//被叫附加费1
			public decimal extraFee2Recv;//被叫附加费2
			public string deptNameRecv;//被叫部门名称
			public string userNameRecv;//被叫用户名称
			public string payTypeRecv;//被叫付费方式
			public int normalIdRecv;//被叫通话前余额
			public int deleteIdRecv;//被叫通话后余额
			public int deptIdRecv = -1;//被叫部门ID
			public int userIdRecv = -1;//被叫用户ID
			public int isUnRecvBill = 0;//是否未接话单
			public int calCount = 0;
			public decimal firstPrice = 0;
			public int userTime = 0;
			public CRatio cRatio;

			/// <summary>
			/// Rounds up to a whole number: 2.1 gives 3 and 2 stays 2. A negative such as -2.5
			/// truncates to -2, which is already its ceiling.
			/// </summary>
			public decimal GetTotalFee(decimal tfee)
			{
				int i = (int)tfee;
				if(i < tfee)
				{
					i = i + 1;
				}
				return i;
			}
			/// <summary>
			/// Builds the INSERT for t_bill from the caller-side fields. Access needs #...# around
			/// the date, other databases a quoted string. extra_fee stores extraFee1 + extraFee2,
			/// and temp3 and temp4 take the module's IP and PBXSerilNo, both indexed by modNum.
			/// Text fields pass through EscapeSql; numbers are concatenated as they stand.
			/// </summary>
			public string GetSaveSendString()
			{
				string strReturn = "";
				if(CDBService.UseDBType == "access")
					strReturn = "Insert into t_bill (send_code, send_date, recv_code, user_id, user_name, dept_id, time_long, bill_type, area_name, total_fee, tel_fee,poundage_fee, extra_fee, bill_kind, modNum, sendPortNo, recvPortNo, cardNo, dutyType, feeCode, outDirect, outSignal, circuit,ringTimelong,fwpj,temp3,temp4) values ('"+
						EscapeSql(sendCode) + "',#" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSql(recvCode) + "'," +
						userId.ToString() + ",'" + EscapeSql(userName) + "'," + deptId.ToString() + "," + timeLong.ToString() + "," + ((int)billType).ToString() + ",'" +
						EscapeSql(areaName) + "'," + totalFee + "," + telFee + "," + poundageFee + "," + (extraFee1 + extraFee2) + "," +
						((int)billKind).ToString() + "," + modNum + "," + sendPortNo.ToString() + "," + recvPortNo.ToString() + ",'" + EscapeSql(cardNo) + "'," + ((int)dutyType).ToString() + "," +
						feeCode + "," + outDirect + "," + outSignal + "," + circuit + "," + RingTimeLong+ "," + fwpj + ",'"+CStaticManager.strIP[modNum]+"','"+WMain.PBXSerilNo[modNum]+"')";
				else
					strReturn = "Insert into t_bill (send_code, send_date, recv_code, user_id, user_name, dept_id, time_long, bill_type, area_name, total_fee, tel_fee,poundage_fee, extra_fee, bill_kind, modNum, sendPortNo, recvPortNo, cardNo, dutyType, feeCode, outDirect, outSignal, circuit,ringTimelong,fwpj,temp3,temp4) values ('"+
						EscapeSql(sendCode) + "','" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSql(recvCode) + "'," +
						userId.ToString() + ",'" + EscapeSql(userName) + "'," + deptId.ToString() + "," + timeLong.ToString() + "," + ((int)billType).ToString() + ",'" +
						EscapeSql(areaName) + "'," + totalFee + "," + telFee + "," + poundageFee + "," + (extraFee1 + extraFee2) + "," +
						((int)billKind).ToString() + "," + modNum + "," + sendPortNo.ToString() + "," + recvPortNo.ToString() + ",'" + EscapeSql(cardNo) + "'," + ((int)dutyType).ToString() + "," +
						feeCode + "," + outDirect + "," + outSignal + "," + circuit + "," + RingTimeLong+ "," + fwpj + ",'"+CStaticManager.strIP[modNum]+"','"+WMain.PBXSerilNo[modNum]+"')";
				return strReturn;
			}
			/// <summary>
			/// Same columns and values as GetSaveSendString, but into t_bill_filter; used for
			/// outgoing calls that match a bill filter.
			/// </summary>
			public string GetSaveSendStringFilter()
			{
				string strReturn = "";
				if(CDBService.UseDBType == "access")
					strReturn = "Insert into t_bill_filter (send_code, send_date, recv_code, user_id, user_name, dept_id, time_long, bill_type, area_name, total_fee, tel_fee,poundage_fee, extra_fee, bill_kind, modNum, sendPortNo, recvPortNo, cardNo, dutyType, feeCode, outDirect, outSignal, circuit,ringTimelong,fwpj,temp3,temp4) values ('"+
						EscapeSql(sendCode) + "',#" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSql(recvCode) + "'," +
						userId.ToString() + ",'" + EscapeSql(userName) + "'," + deptId.ToString() + "," + timeLong.ToString() + "," + ((int)billType).ToString() + ",'" +
						EscapeSql(areaName) + "'," + totalFee + "," + telFee + "," + poundageFee + "," + (extraFee1 + extraFee2) + "," +
						((int)billKind).ToString() + "," + modNum + "," + sendPortNo.ToString() + "," + recvPortNo.ToString() + ",'" + EscapeSql(cardNo) + "'," + ((int)dutyType).ToString() + "," +
						feeCode + "," + outDirect + "," + outSignal + "," + circuit + "," + RingTimeLong+ "," + fwpj + ",'"+CStaticManager.strIP[modNum]+"','"+WMain.PBXSerilNo[modNum]+"')";
				else
					strReturn = "Insert into t_bill_filter (send_code, send_date, recv_code, user_id, user_name, dept_id, time_long, bill_type, area_name, total_fee, tel_fee,poundage_fee, extra_fee, bill_kind, modNum, sendPortNo, recvPortNo, cardNo, dutyType, feeCode, outDirect, outSignal, circuit,ringTimelong,fwpj,temp3,temp4) values ('"+
						EscapeSql(sendCode) + "','" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSql(recvCode) + "'," +
						userId.ToString() + ",'" + EscapeSql(userName) + "'," + deptId.ToString() + "," + timeLong.ToString() + "," + ((int)billType).ToString() + ",'" +
						EscapeSql(areaName) + "'," + totalFee + "," + telFee + "," + poundageFee + "," + (extraFee1 + extraFee2) + "," +
						((int)billKind).ToString() + "," + modNum + "," + sendPortNo.ToString() + "," + recvPortNo.ToString() + ",'" + EscapeSql(cardNo) + "'," + ((int)dutyType).ToString() + "," +
						feeCode + "," + outDirect + "," + outSignal + "," + circuit + "," + RingTimeLong+ "," + fwpj + ",'"+CStaticManager.strIP[modNum]+"','"+WMain.PBXSerilNo[modNum]+"')";
				return strReturn;
			}
			/// <summary>
			/// Callee-side row for t_billRecv. The numbers, date, ports and codes are shared with
			/// the caller row, but the user, department and fees come from the Recv fields.
			/// </summary>
			public string GetSaveRecvString()
			{
				string strReturn = "";
				if(CDBService.UseDBType == "access")
					strReturn = "Insert into t_billRecv (send_code, send_date, recv_code, user_id, user_name, dept_id, time_long, bill_type, area_name, total_fee, tel_fee,poundage_fee, extra_fee, bill_kind, modNum, sendPortNo, recvPortNo, cardNo, dutyType, feeCode, outDirect, outSignal, circuit,ringTimelong,fwpj,temp3,temp4) values ('" +
						EscapeSql(sendCode) + "',#" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "#,'" + EscapeSql(recvCode) + "'," +
						userIdRecv.ToString() + ",'" + EscapeSql(userNameRecv) + "'," + deptIdRecv.ToString() + "," + timeLong.ToString() + "," + ((int)billType).ToString() + ",'" +
						EscapeSql(areaName) + "'," + totalFeeRecv + "," + telFeeRecv + "," + poundageFeeRecv + "," + (extraFee1Recv + extraFee2Recv) + "," +
						((int)billKind).ToString() + "," + modNum + "," + sendPortNo.ToString() + "," + recvPortNo.ToString() + ",'" + EscapeSql(cardNo) + "'," + ((int)dutyType).ToString() + "," +
						feeCode + "," + outDirect + "," + outSignal + "," + circuit + "," + RingTimeLong+ "," + fwpj + ",'"+CStaticManager.strIP[modNum]+"','"+WMain.PBXSerilNo[modNum]+"')";
				else
					strReturn = "Insert into t_billRecv (send_code, send_date, recv_code, user_id, user_name, dept_id, time_long, bill_type, area_name, total_fee, tel_fee,poundage_fee, extra_fee, bill_kind, modNum, sendPortNo, recvPortNo, cardNo, dutyType, feeCode, outDirect, outSignal, circuit,ringTimelong,fwpj,temp3,temp4) values ('" +
						EscapeSql(sendCode) + "','" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + EscapeSql(recvCode) + "'," +
						userIdRecv.ToString() + ",'" + EscapeSql(userNameRecv) + "'," + deptIdRecv.ToString() + "," + timeLong.ToString() + "," + ((int)billType).ToString() + ",'" +
						EscapeSql(areaName) + "'," + totalFeeRecv + "," + telFeeRecv + "," + poundageFeeRecv + "," + (extraFee1Recv + extraFee2Recv) + "," +
						((int)billKind).ToString() + "," + modNum + "," + sendPortNo.ToString() + "," + recvPortNo.ToString() + ",'" + EscapeSql(cardNo) + "'," + ((int)dutyType).ToString() + "," +
						feeCode + "," + outDirect + "," + outSignal + "," + circuit + "," + RingTimeLong+ "," + fwpj + ",'"+CStaticManager.strIP[modNum]+"','"+WMain.PBXSerilNo[modNum]+"')";
				return strReturn;
			}
			/// <summary>
			/// Appends a row to the live monitor table t_billimme. When it holds more than 500 rows
			/// it is emptied first, so it never holds more than 501.
			/// </summary>
			public void AddBillImme()
			{
				if(wMain.dsQuery.t_billimme.Rows.Count > 500)
				{
					wMain.dsQuery.t_billimme.Clear();
				}
				System.Data.DataRow workRow = wMain.dsQuery.t_billimme.NewRow();
				workRow["mod_num"] = modNum;
				workRow["fwpj"] = "";
				// bill_type shows a fixed label for each BillType. Any value other than the first
				// three, including one outside the enum, shows "汇接".
				if(billType == BillType.BJHD)
				{
					workRow["bill_type"] = "本局";
				}
				else if(billType == BillType.CJHD)
				{
					workRow["bill_type"] = "出局";
				}
				else if(billType == BillType.RJHD)
				{
					workRow["bill_type"] = "入局";
					// The rating in fwpj is labelled only for incoming calls: 1 to 4 map to fixed
					// labels and any other value to "无评价"; every other type leaves the column
					// empty.
					if(fwpj == 1)
						workRow["fwpj"] = "非常满意";
					else if(fwpj == 2)
						workRow["fwpj"] = "满意";
					else if(fwpj == 3)
						workRow["fwpj"] = "一般";
					else if(fwpj == 4)
						workRow["fwpj"] = "不满意";
					else
						workRow["fwpj"] = "无评价";
				}
				else
				{
					workRow["bill_type"] = "汇接";
				}

				// Incoming calls show the callee's user and department, and every other type shows
				// the caller's.
				if(workRow["bill_type"].ToString() != "入局")
				{
					workRow["dept_name"] = deptName;
					workRow["user_name"] = userName;
				}
				else
				{
					workRow["dept_name"] = deptNameRecv;
					workRow["user_name"] = userNameRecv;
				}
				workRow["send_code"] = sendCode;
				workRow["recv_code"] = recvCode;
				workRow["area_name"] = areaName;
				workRow["send_date"] = sendDate;
				workRow["time_long"] = timeLong;
				workRow["total_fee"] = totalFee;
				workRow["tel_fee"] = telFee;
				workRow["poundage_fee"] = poundageFee;
				workRow["extra_fee"] = extraFee1 + extraFee2;
				workRow["send_portno"] = sendPortNo;
				workRow["recv_portno"] = recvPortNo;
				workRow["cardNo"] = cardNo;
				workRow["PBXIP"] = CStaticManager.strIP[modNum];

				wMain.dsQuery.t_billimme.Rows.Add(workRow);
			}
		}

		public CBillManager()
		{
		}
		/// <summary>
		/// Entry point for each received frame. A frame whose bytes from index 6 onward equal a
		/// cached frame is treated as a resend: it is acknowledged again but not rated or inserted.
		/// Any other frame goes through full processing. Bytes 0 to 5 take no part in the
		/// comparison.
		/// </summary>
		public void AnalyseBill(byte[] frameValue, int modNum)
		{
			for(int m = 0; m < arrayFrame.Count; m++)
			{
				bool isDiffer = false;
				StruFrame cached = (StruFrame)arrayFrame[m];
				byte[] cachedFrame = cached.recvFrame;
				for(int j = 6; j < frameValue.Length; j++)
				{
					if(cachedFrame[j] != frameValue[j])
					{
						isDiffer= true;
						break;
					}
				}
				if(isDiffer == false)
				{
					// isDiffer is false here, so the resent frame is answered without adding
					// another cache entry.
					ConfirmAcceptBill(modNum,frameValue,isDiffer);
					return;
				}
			}
			AnalyseSendBillWithSign(frameValue,modNum);
		}

		/// <summary>
		/// Decodes one new frame, rates it and stores it. Each return path and both exception
		/// handlers end in ConfirmAcceptBill, so a frame that fails is still acknowledged and
		/// cached, and a later resend of it is only re-acknowledged by AnalyseBill.
		/// </summary>
		public void AnalyseSendBillWithSign(byte[] frameValue, int modNum)
		{
			try
			{
				try
				{

				// Bytes 8 and 9 form a big-endian 16-bit value; for example 0x01 and 0x2C give
				// 300.
				int newSign = frameValue[8] * 256 + frameValue[9];

				// -1 means no sign is held for this module yet. Only then is the value stored,
				// written under HKLM\SOFTWARE\MWBill as "<IP>JF" when that key exists, and
				// stopbill cleared for the module.
				if(CStaticManager.MyBillSign[modNum] == -1)
				{
					CDBService.WriteLog(CStaticManager.strIP[modNum]+"GetNewSign = "+newSign.ToString());
					CStaticManager.MyBillSign[modNum] = newSign;

					//修改注册表
					Microsoft.Win32.RegistryKey key,subkey;
					key = Microsoft.Win32.Registry.LocalMachine;
					subkey = key.OpenSubKey(@"SOFTWARE\MWBill",true);
					if(subkey != null)
					{
						subkey.SetValue(CStaticManager.strIP[modNum] + "JF",newSign.ToString());
						subkey.Flush();
						subkey.Close();
					}
					CFrameManager.stopbill[modNum] = false;
				}
		
				// A fresh CBill for each frame; wMain gives AddBillImme access to the monitor
				// dataset.
				cBillMain = new CBill();
				cBillMain.wMain = cFrameManager.cUdp.wMain;
				cBillMain.modNum = modNum;

				//得到话单交换机时间
				if(frameValue[76] == 0xFF && frameValue[77] == 0xFF && frameValue[78] == 0xFF && frameValue[79] == 0xFF &&
					frameValue[80] == 0xFF && frameValue[81] == 0xFF && frameValue[82] == 0xFF)
				{
					// Reached when bytes 76 to 82, the date bytes read by GetSendDate plus byte
					// 79, are all 0xFF. The frame is acknowledged with nothing decoded or stored.
					ConfirmAcceptBill(modNum,frameValue);
					return;
				}
				
				cBillMain.dutyType = DutyType.Tel;
				if(frameValue[61] == 0x12)
					cBillMain.dutyType = DutyType.Card;
				else if(frameValue[61] == 0x10)
					cBillMain.dutyType = DutyType.Payment;
				else
					cBillMain.dutyType = DutyType.Tel;

				// Decoded before the empty-frame test below, which depends on GetSendDate's
				// fallback value.
				cBillMain.sendDate = GetSendDate(frameValue);//获取话单的时间
				
				//得到话单类型
				BillType billType = (BillType)(frameValue[58] - 1);
				// Must be set before GetSendCode and GetRecvCode, which use billType to decide
				// whether to look the numbers up in t_user. A byte outside 1 to 4 gives a value
				// that matches no BillType case below, so no row is inserted, though the bill is
				// still shown in the monitor and acknowledged.
				cBillMain.billType = billType;

				//得到主叫号码，被叫号码，卡号
				cBillMain.sendCode = GetSendCode(frameValue,cBillMain);
			
				// GetSendCode and GetRecvCode also fill the caller and callee user, department and
				// pay fields used by rating and the inserts. GetSendCode's isFree and payType
				// steer the outgoing branch and the deposit deduction.
				cBillMain.recvCode = GetRecvCode(frameValue,cBillMain);
		
				cBillMain.cardNo = GetCardNo(frameValue);
				// Bytes 85 to 88 form a big-endian 32-bit duration in seconds; 00 00 01 2C gives
				// 300.
				cBillMain.timeLong = frameValue[85] * 65536 * 256 + frameValue[86] * 65536 + frameValue[87] * 256 + frameValue[88];
				cBillMain.fwpj = frameValue[91];
				// 0 or 0xFF is treated as an answered call below; any other value makes an
				// unanswered bill with no charge.
				cBillMain.isUnRecvBill = frameValue[94];
                // Taken from a single byte, so it ranges from 0 to 255.
                cBillMain.RingTimeLong = frameValue[97];
				// Empty numbers, GetSendDate's fallback date and zero duration together mark a
				// frame that is acknowledged and not stored.
				if(cBillMain.sendCode == "" && cBillMain.recvCode == "" &&
					cBillMain.sendDate.ToString("yyyy-MM-dd HH:mm:ss") == "2015-01-01 01:01:01" && 
					cBillMain.timeLong == 0)
				{
					ConfirmAcceptBill(modNum,frameValue);
					return;
				}
			
			
				// CheckIfDuplicateSendBill returns 0 for a repeat, which is logged to chongfu.txt and
				// acknowledged. A negative result throws into the handler, which still
				// acknowledges the frame.
				int ifDuplicate = CheckIfDuplicateSendBill(billType,cBillMain.sendCode,cBillMain.recvCode,cBillMain.sendDate,frameValue);
				if(ifDuplicate == 0)
				{
					string strpath = Application.StartupPath + @"\chongfu.txt";
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strpath, true))
					{
					
						sw.WriteLine(cBillMain.sendCode+"--"+cBillMain.sendDate.ToString()+"--"+cBillMain.recvCode+"--"+CStaticManager.strIP[modNum]+"--"+WMain.PBXSerilNo[modNum]);
					}
					ConfirmAcceptBill(modNum,frameValue);
					return;
				}
				else if(ifDuplicate < 0)
				{
					throw(new Exception("访问数据库失败1"));
				}
				// Port numbers are big-endian 16-bit values from bytes 12-13 and 30-31.
				cBillMain.sendPortNo = frameValue[12] * 256 + frameValue[13];
				cBillMain.recvPortNo = frameValue[30] * 256 + frameValue[31];
				cBillMain.feeCode = frameValue[64];
				cBillMain.outDirect = frameValue[67];
				cBillMain.outSignal = frameValue[70];
				cBillMain.circuit = frameValue[73];
				// Default kind; the branches below overwrite it when they rate the call.
				cBillMain.billKind = BillKind.SHHD;
				// Clears what the previous bill left in the shared accumulator, since DirectCalFee
				// adds to it rather than replacing it.
				cBillFee.Reset();
				if(cBillMain.isUnRecvBill == 0 || cBillMain.isUnRecvBill == 0xFF)
				{
					// Fee code 0x80 skips rating and records the bill with zero fees under
					// "未通或免费".
					if(cBillMain.feeCode != 0x80)
					{
						CFee cFee = CFeeManager.GetFee(cBillMain.feeCode);
						// strIP holds '|'-separated prefixes to strip from recvCode before rating.
						// The first non-blank prefix that is shorter than the number and matches
						// its start is cut off; for example, prefixes "123|45" turn "4567890" into
						// "67890". The stripped number is the one rated and stored.
						if(cFee.strIP != "")
						{
							string[] prefixes = cFee.strIP.Split('|');
							for(int m = 0;m < prefixes.Length;m++)
							{
								if(prefixes[m].Trim() == "")
									continue;
								if(prefixes[m].Length >= cBillMain.recvCode.Length)
									continue;
								string headCode = cBillMain.recvCode.Substring(0,prefixes[m].Length);
								if(headCode == prefixes[m])
								{
									cBillMain.recvCode = cBillMain.recvCode.Substring(prefixes[m].Length,cBillMain.recvCode.Length - prefixes[m].Length);
									break;
								}
							}

						}
						// Same-exchange calls are charged only when cFee.isLocalFee is set;
						// otherwise the fees stay 0 from the new CBill. isLocalSingleFee uses the
						// flat "(默认本局)" row, and BJHD1 otherwise looks up a local prefix in t_fee.
						if(billType == BillType.BJHD)
						{
							cBillMain.areaName = "本局";
							cBillMain.billKind = BillKind.BJHD;
							if(cFee.isLocalFee == true)
							{
								if(cFee.isLocalSingleFee == true)
									CalBillFee(cBillMain,cBillFee,BillKind.BJHD,modNum);
								else
									CalBillFee(cBillMain,cBillFee,BillKind.BJHD1,modNum);
								cBillMain.totalFee = cBillFee.totalFee;
								cBillMain.telFee = cBillFee.telFee;
								cBillMain.poundageFee = cBillFee.poundageFee;
								cBillMain.extraFee1 = cBillFee.extraFee1;
								cBillMain.extraFee2 = cBillFee.extraFee2;
								// With isRecvFee the callee is charged as well, from the "(默认呼入)"
								// row, after a Reset so the caller's amounts are not added in.
								if(cFee.isRecvFee == true)
								{
									cBillFee.Reset();
									CalBillFee(cBillMain,cBillFee,BillKind.HRHD,modNum);
									cBillMain.totalFeeRecv = cBillFee.totalFee;
									cBillMain.telFeeRecv = cBillFee.telFee;
									cBillMain.poundageFeeRecv = cBillFee.poundageFee;
									cBillMain.extraFee1Recv = cBillFee.extraFee1;
									cBillMain.extraFee2Recv = cBillFee.extraFee2;
								}
								// CalBillFee overwrote billKind with the ratio's kind, so it is
								// set back.
								cBillMain.billKind = BillKind.BJHD;
							}
						}

						//calculate
						if(billType == BillType.CJHD)
						{
							// "呼出不计费" on the caller's user record zeroes the fees on both sides.
							if(cBillMain.isFree == "呼出不计费")
							{
								cBillMain.areaName = "呼出免费用户";
								cBillMain.totalFee = 0;
								cBillMain.telFee = 0;
								cBillMain.poundageFee = 0;
								cBillMain.extraFee1 = 0;
								cBillMain.extraFee2 = 0;
								cBillMain.totalFeeRecv = 0;
								cBillMain.telFeeRecv = 0;
								cBillMain.poundageFeeRecv = 0;
								cBillMain.extraFee1Recv = 0;
								cBillMain.extraFee2Recv = 0;
							}
							else
							{
								// Rated by the longest area-code prefix of recvCode, after any
								// stripping above.
								CalBillFee(cBillMain,cBillFee,BillKind.SHHD,modNum);
								cBillMain.areaCode = cBillFee.areaCode;
								cBillMain.areaName = cBillFee.areaName;
								cBillMain.totalFee = cBillFee.totalFee;
								cBillMain.telFee = cBillFee.telFee;
								cBillMain.poundageFee = cBillFee.poundageFee;
								cBillMain.extraFee1 = cBillFee.extraFee1;
								cBillMain.extraFee2 = cBillFee.extraFee2;
							}
						}

						if(billType == BillType.RJHD)
						{
							// For incoming calls the area comes from the caller's number, not
							// recvCode. Only the callee is charged, and only with isRecvFee;
							// cBillFee is still clear from the Reset above.
							CRatio cRatio = GetBillRatio(cBillMain.sendCode,cBillMain.feeCode);
							cBillMain.areaCode = cRatio.areaCode;
							cBillMain.areaName = cRatio.areaName;
							if(cFee.isRecvFee == true)
							{
								CalBillFee(cBillMain,cBillFee,BillKind.HRHD,modNum);
								cBillMain.totalFeeRecv = cBillFee.totalFee;
								cBillMain.telFeeRecv = cBillFee.telFee;
								cBillMain.poundageFeeRecv = cBillFee.poundageFee;
								cBillMain.extraFee1Recv = cBillFee.extraFee1;
								cBillMain.extraFee2Recv = cBillFee.extraFee2;
							}
						}
						if(billType == BillType.HJHD)
						{						
							CalBillFee(cBillMain,cBillFee,BillKind.SHHD,modNum);
							cBillMain.areaCode = cBillFee.areaCode;
							cBillMain.areaName = cBillFee.areaName;
							cBillMain.totalFee = cBillFee.totalFee;
							cBillMain.telFee = cBillFee.telFee;
							cBillMain.poundageFee = cBillFee.poundageFee;
							cBillMain.extraFee1 = cBillFee.extraFee1;
							cBillMain.extraFee2 = cBillFee.extraFee2;
							if(cFee.isRecvFee == true)
							{
								BillKind sendKind = cBillMain.billKind;
								cBillFee.Reset();
								CalBillFee(cBillMain,cBillFee,BillKind.HRHD,modNum);
								cBillMain.totalFeeRecv = cBillFee.totalFee;
								cBillMain.telFeeRecv = cBillFee.telFee;
								cBillMain.poundageFeeRecv = cBillFee.poundageFee;
								cBillMain.extraFee1Recv = cBillFee.extraFee1;
								cBillMain.extraFee2Recv = cBillFee.extraFee2;
								// CalBillFee overwrote billKind, so it is set back.
								cBillMain.billKind = sendKind;
							}
						}
					}
					else
					{
						cBillMain.areaName = "未通或免费";
						cBillMain.billKind = BillKind.WTHMF;
						cBillMain.totalFee = 0;
						cBillMain.telFee = 0;
						cBillMain.poundageFee = 0;
						cBillMain.extraFee1 = 0;
						cBillMain.extraFee2 = 0;
						cBillMain.totalFeeRecv = 0;
						cBillMain.telFeeRecv = 0;
						cBillMain.poundageFeeRecv = 0;
						cBillMain.extraFee1Recv = 0;
						cBillMain.extraFee2Recv = 0;
					}
				}
				else //未接话单
				{
					cBillMain.areaName = "未接话单";
					cBillMain.billKind = BillKind.UnRecved;
					cBillMain.totalFee = 0;
					cBillMain.telFee = 0;
					cBillMain.poundageFee = 0;
					cBillMain.extraFee1 = 0;
					cBillMain.extraFee2 = 0;
					cBillMain.totalFeeRecv = 0;
					cBillMain.telFeeRecv = 0;
					cBillMain.poundageFeeRecv = 0;
					cBillMain.extraFee1Recv = 0;
					cBillMain.extraFee2Recv = 0;
				}
				// Cleared when an outgoing call matches a bill filter, which keeps it out of the
				// monitor.
				bool showInMonitor = true;
				string strSql;
				// Caller-side row: outgoing, tandem and same-exchange calls go to t_bill, so BJHD
				// and HJHD are stored twice, here and in t_billRecv below.
				switch(billType)
				{
					case BillType.CJHD:
					case BillType.HJHD:
					case BillType.BJHD:
						strSql = cBillMain.GetSaveSendString();
						if(billType == BillType.CJHD)
						{
							// A filter matches on the first digit and the exact length of
							// recvCode; for example, CodeHead "1" with CodeLen 5 matches "12345".
							// The first match sends the row to t_bill_filter.
							for(int i = 0;i < CSystemOptionManager.arrayBillFilter.Count;i++)
							{
								FilterBill filterBill = (FilterBill)CSystemOptionManager.arrayBillFilter[i];
								if(filterBill.CodeHead == cBillMain.recvCode.Substring(0,1) && filterBill.CodeLen == cBillMain.recvCode.Length)
								{
									strSql = cBillMain.GetSaveSendStringFilter();
									showInMonitor = false;
									break;
								}
							}
						}
						// A result with no affected row throws, so the bill skips the monitor and
						// the handler acknowledges the frame.
						int insertedRows = CDBService.ExecuteNonQuery(strSql);
						if(insertedRows <= 0)
						{
							throw(new Exception("访问数据库失败2" + strSql));
						}
						break;
				}
				// Callee-side row for incoming, tandem and same-exchange calls.
				switch(billType)
				{
					case BillType.RJHD:
					case BillType.HJHD:
					case BillType.BJHD:
						strSql = cBillMain.GetSaveRecvString();
						int insertedRows = CDBService.ExecuteNonQuery(strSql);
						if(insertedRows <= 0)
						{
							throw(new Exception("访问数据库失败3"));
						}
						break;
				}
				if(showInMonitor)
					cBillMain.AddBillImme();
				// Reached only after every insert has succeeded; when something throws, the
				// handlers below acknowledge instead.
				ConfirmAcceptBill(modNum,frameValue);
				}
				catch(Exception ex)
				{
					// Logs the frame as hex plus the exception to a per-day file named
					// "<yyyy-MM-dd>x.txt" in the startup folder, then acknowledges, which also
					// caches the frame.
					string strpath = Application.StartupPath + @"\" + DateTime.Now.ToString("yyyy-MM-dd") + "x.txt";
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strpath, true))
					{
					
						sw.WriteLine(BitConverter.ToString(frameValue)+ ex.ToString());
					}
					ConfirmAcceptBill(modNum,frameValue);

				}
			}
			catch(Exception ex)
			{
				// Catches anything thrown by the inner handler itself, such as a failed log write,
				// and repeats the same logging and acknowledgement.
				string strpath = Application.StartupPath + @"\" + DateTime.Now.ToString("yyyy-MM-dd") + "x.txt";
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strpath, true))
				{
					
					sw.WriteLine(BitConverter.ToString(frameValue)+ ex.ToString());
				}
				ConfirmAcceptBill(modNum,frameValue);
			}
		}
		/// <summary>
		/// Rates one side of a call into cBillFee and replaces cBill.billKind with the chosen
		/// ratio's kind, which callers restore when they need their own. BJHD and HRHD use the
		/// named rows "(默认本局)" and "(默认呼入)", BJHD1 a local prefix lookup, and any other kind the
		/// prefix lookup on recvCode. It returns DedustUserLevel's result when a deposit user's
		/// balance falls past the allowed overdraft, otherwise 1.
		/// </summary>
		public int CalBillFee(CBill cBill,CBillFee cBillFee,BillKind billKind,int deviceID)
		{
			CRatio cRatio;
			if(billKind == BillKind.BJHD)
			{
				cRatio = GetBillRatioByAreaCode("(默认本局)",cBill.feeCode);
			}
			else if(billKind == BillKind.BJHD1)
			{
				cRatio = GetBillRatioLocal(cBill.recvCode,cBill.feeCode);
			}
			else if(billKind == BillKind.HRHD)
			{
				cRatio = GetBillRatioByAreaCode("(默认呼入)",cBill.feeCode);
			}
			else
			{
				cRatio = GetBillRatio(cBill.recvCode,cBill.feeCode);
			}
			cBill.billKind = cRatio.billKind;
			// With "呼出仅收长途", only the GNHD and GJHD kinds are charged; any other kind is recorded
			// at zero with the area shown as "仅收长途|<area>".
			if(cBill.isFree == "呼出仅收长途" && cBill.billKind != BillKind.GNHD && cBill.billKind != BillKind.GJHD)
			{	
				//计算好费
				cBillFee.areaName = "仅收长途" + "|" + cRatio.areaName;
				cBillFee.totalFee = 0;
				cBillFee.telFee = 0;
				cBillFee.poundageFee = 0;
				cBillFee.extraFee1 = 0;
				cBillFee.extraFee2 = 0;
			}
			else
			{
				int fSeconds = cBill.timeLong;
				// A ratio with time 0 or less skips the time charge, and so does a missing row,
				// whose time stays 0; poundage and the flat extra are still added below.
				if(cRatio.time > 0)
				{
					//计算好费
					if(cBill.timeLong <= cRatio.firstTime)
					{
						// A call within the first period, even one of 0 seconds, is charged
						// exactly one unit at firstPrice; firstPrice keeps that amount for
						// display.
						CalFee(cBill.sendDate,cBill.timeLong,cRatio,true,false,cBill.feeCode,cBillFee);
						cBillFee.firstPrice = cBillFee.telFee;
					}
					else
					{
						// Longer calls get one first-price unit, then the rest is charged from
						// sendDate + firstTime at the normal unit price. With firstTime 180, time
						// 60 and 250 s, that is 1 first unit plus ceil(70/60) = 2 units, if no
						// discount boundary falls inside.
						CalFee(cBill.sendDate,cRatio.firstTime,cRatio,true,false,cBill.feeCode,cBillFee);
						cBillFee.firstPrice = cBillFee.telFee;
						CalFee(cBill.sendDate.AddSeconds(cRatio.firstTime),cBill.timeLong - cRatio.firstTime,cRatio,false,true,cBill.feeCode,cBillFee);
					}
					CFee cFee = CFeeManager.GetFee(cBill.feeCode);
					// For IP calls on an isIPIP fee, the "(IP市话)" ratio adds a second charge for
					// the whole duration into the same cBillFee.
					if(cFee.isIPIP && cBill.billKind == BillKind.IPHD)
					{
						CRatio ipLocalRatio = GetBillRatioByAreaCode("(IP市话)",cBill.feeCode);
						if(fSeconds <= ipLocalRatio.firstTime)
						{
							CalFee(cBill.sendDate,cBill.timeLong,ipLocalRatio,true,false,cBill.feeCode,cBillFee);
						}
						else
						{
							CalFee(cBill.sendDate,ipLocalRatio.firstTime,ipLocalRatio,true,false,cBill.feeCode,cBillFee);
							CalFee(cBill.sendDate.AddSeconds(ipLocalRatio.firstTime),fSeconds - ipLocalRatio.firstTime,ipLocalRatio,false,true,cBill.feeCode,cBillFee);
						}
					}
				}
				// Poundage and the flat extra are set rather than added; RoundFee then rounds each
				// part and rebuilds totalFee from the parts.
				AddOtherFee(cRatio,cBillFee);
				RoundFee(cBill.feeCode,cBillFee);
				cBillFee.areaCode = cRatio.areaCode;
				cBillFee.areaName = cRatio.areaName;
				
				// For deposit users the rounded total is deducted from t_user straight away.
				if(cBill.payType == "押金结算")
				{
					int normalId = 0;
					int deleteId = 0;
					int depositResult = DeductDeposit(cBill.userId,cBillFee.totalFee,ref normalId,ref deleteId);

					// DeductDeposit returns 0 when the new balance is below minus allow_amount;
					// DedustUserLevel then gets the caller's number and the delete_id read from
					// t_user.
					if(depositResult == 0 && deleteId >= 0)
					{
						return cFrameManager.DedustUserLevel(cBill.sendCode,deleteId,deviceID);
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// 得到卡号
		/// </summary>
		/// <param name="frameValue"></param>
		/// <returns></returns>
		private string GetCardNo(byte[] frameValue)
		{
			// The card number is 8 BCD bytes starting at offset 48.
			byte[] cardBcd = new byte[8];
			for(int i = 0; i < cardBcd.Length; i++)
			{
				cardBcd[i] = frameValue[i + 48];
			}
			return CDataTrans.BcdToStr(cardBcd);
		}

		/// <summary>
		/// 得到主叫号码
		/// </summary>
		/// <param name="frameValue"></param>
		/// <returns></returns>
		private string GetSendCode(byte[] frameValue,CBill cBill)
		{
			// The caller number is 12 BCD bytes from offset 16. An empty number sets userId to -1
			// and skips the lookup.
			byte[] codeBcd = new byte[12];
			for(int i = 0; i < codeBcd.Length; i++)
			{
				codeBcd[i] = frameValue[i + 16];
			}
			string sendCode = CDataTrans.BcdToStr(codeBcd);

			if(sendCode.Trim() == "")
			{
				cBill.userId = -1;
				return "";
			}
			// Only outgoing and same-exchange calls look the caller up. The first t_user row whose
			// tel1 to tel4 equals the number fills user, department, pay type, delete_id and
			// isFree; with no row, userId and deptId stay -1 and the names stay null.
			if(cBill.billType == BillType.CJHD || cBill.billType == BillType.BJHD)
			{
				cBill.userId = -1;
				cBill.deptId =-1;
				//得到ID
				string strSql = "select user_id, user_name, dept_id, pay_type, delete_id, is_free from t_user where tel1 = '" + EscapeSql(sendCode) 
					+ "'or  tel2 = '" + EscapeSql(sendCode) + "'or  tel3 = '" + EscapeSql(sendCode) + "' or  tel4 = '" + EscapeSql(sendCode) + "'";
				// Access returns an OleDbDataReader and SQL Server a SqlDataReader; a null reader
				// leaves the -1 defaults set above.
				if(CDBService.UseDBType == "access")
				{
					OleDbDataReader reader = CDBService.ExecuteReader(strSql);
					if(reader != null)
					{
						if(reader.Read())
						{
							cBill.userId = Convert.ToInt32(reader["user_id"]);
							cBill.userName = Convert.ToString(reader["user_name"]);
							cBill.deptId = Convert.ToInt32(reader["dept_id"]);
							// The department name needs a second query on t_dept with the ID just
							// read.
							cBill.deptName = CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id=" + cBill.deptId + "");
							cBill.payType = Convert.ToString(reader["pay_type"]);
							cBill.deleteId = Convert.ToInt32(reader["delete_id"]);
							cBill.isFree = Convert.ToString(reader["is_free"]);
						}
						reader.Close();
					}
				}
				else
				{
					SqlDataReader reader = CDBService.ExecuteReaderSQL(strSql);
					if(reader != null)
					{
						if(reader.Read())
						{
							cBill.userId = Convert.ToInt32(reader["user_id"]);
							cBill.userName = Convert.ToString(reader["user_name"]);
							cBill.deptId = Convert.ToInt32(reader["dept_id"]);
							cBill.deptName = CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id=" + cBill.deptId + "");
							cBill.payType = Convert.ToString(reader["pay_type"]);
							cBill.deleteId = Convert.ToInt32(reader["delete_id"]);
							cBill.isFree = Convert.ToString(reader["is_free"]);
						}
						reader.Close();
					}
				}
			}
			return sendCode;
		}

		/// <summary>
		/// 得到被叫号码
		/// </summary>
		/// <param name="frameValue"></param>
		/// <returns></returns>
		private string GetRecvCode(byte[] frameValue,CBill cBill)
		{
			// The callee number is 12 BCD bytes from offset 34; an empty number sets userIdRecv to
			// -1 and skips the lookup.
			byte[] codeBcd = new byte[12];
			for(int i = 0; i < codeBcd.Length; i++)
			{
				codeBcd[i] = frameValue[i + 34];
			}
			string recvCode = CDataTrans.BcdToStr(codeBcd);
			if(recvCode.Trim() == "")
			{
				cBill.userIdRecv = -1;
				return "";
			}

			// Only incoming and same-exchange calls look the callee up, filling the Recv fields
			// the same way GetSendCode fills the caller's, but without is_free.
			if(cBill.billType == BillType.RJHD || cBill.billType == BillType.BJHD)
			{
				string strSql = "select user_id, user_name, dept_id, pay_type, delete_id from t_user where tel1 = '" + EscapeSql(recvCode) 
					+ "' or tel2 = '" + EscapeSql(recvCode) + "' or tel3 = '" + EscapeSql(recvCode) + "' or tel4 = '" + EscapeSql(recvCode) + "'";
				// Reset first, so a number with no t_user row records no callee user or
				// department.
				cBill.userIdRecv = -1;
				cBill.deptIdRecv = -1;
				if(CDBService.UseDBType == "access")
				{
					OleDbDataReader reader = CDBService.ExecuteReader(strSql);
					if(reader != null)
					{
						if(reader.Read())
						{
							cBill.userIdRecv = Convert.ToInt32(reader["user_id"]);
							cBill.userNameRecv = Convert.ToString(reader["user_name"]);
							cBill.deptIdRecv = Convert.ToInt32(reader["dept_id"]);
							cBill.deptNameRecv = CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id=" + cBill.deptIdRecv + "");
							cBill.payTypeRecv = Convert.ToString(reader["pay_type"]);
							cBill.deleteIdRecv = Convert.ToInt32(reader["delete_id"]);
						}
						reader.Close();
					}
				}
				else
				{
					SqlDataReader reader = CDBService.ExecuteReaderSQL(strSql);
					if(reader != null)
					{
						if(reader.Read())
						{
							cBill.userIdRecv = Convert.ToInt32(reader["user_id"]);
							cBill.userNameRecv = Convert.ToString(reader["user_name"]);
							cBill.deptIdRecv = Convert.ToInt32(reader["dept_id"]);
							cBill.deptNameRecv = CDBService.ExecuteScalarStr("select dept_name from t_dept where dept_id=" + cBill.deptIdRecv + "");
							cBill.payTypeRecv = Convert.ToString(reader["pay_type"]);
							cBill.deleteIdRecv = Convert.ToInt32(reader["delete_id"]);
						}
						reader.Close();
					}
				}
			}
			return recvCode;
		}

		/// <summary>
		/// 获取话单通话时间
		/// </summary>
		/// <param name="frameValue"></param>
		/// <returns></returns>
		private DateTime GetSendDate(byte[] frameValue)		//获取话单的时间
		{
			// Each part is one BCD byte: 76 holds the year minus 2000, 77 the month, 78 the day,
			// 80 the hour, 81 the minute and 82 the second; byte 79 is not read.
			int year, mon, day, hour, min, sec;
			year = CDataTrans.BcdToInt(frameValue[76])+2000;
			mon = CDataTrans.BcdToInt(frameValue[77]);
			day = CDataTrans.BcdToInt(frameValue[78]);
			hour = CDataTrans.BcdToInt(frameValue[80]);
			min = CDataTrans.BcdToInt(frameValue[81]);
			sec = CDataTrans.BcdToInt(frameValue[82]);

			DateTime sendDate;
			try
			{
				sendDate = new DateTime(year, mon, day, hour, min, sec);
			}
			catch
			{
				// Any invalid combination, such as month 13, falls back to this fixed value, which
				// AnalyseSendBillWithSign tests for when spotting empty frames.
				sendDate = new DateTime(2015, 1, 1, 1, 1, 1);
			}
			return sendDate;
		}

		/// <summary>
		/// 根据号码判定电话类型
		/// </summary>
		/// <param name="recvCode"></param>
		/// <returns></returns>
		private BillKind GetBillKind(string recvCode)
		{
			// Classifies by prefix in order, and the first match wins: 2 characters or fewer is
			// SHHD, "00" is GJHD, "179" or "193" is IPHD, 13, 15, 17 or 18 with or without a
			// leading 0 is YDHD, any other leading 0 is GNHD, and everything else is SHHD. For
			// example, "0138..." is YDHD while "010..." is GNHD.
			BillKind billKind;
			if(recvCode.Trim().Length <=2)
			{
				billKind = BillKind.SHHD;
			}
			else if(recvCode.Substring(0,2) == "00" )
			{
				billKind = BillKind.GJHD;
			}
			else if(recvCode.Substring(0,3) == "179" || recvCode.Substring(0,3) == "193")
			{
				billKind = BillKind.IPHD;
			}
			else if(recvCode.Substring(0,2) == "13" || recvCode.Substring(0,3) == "013" 
				|| recvCode.Substring(0,2) == "15" || recvCode.Substring(0,3) == "015"
				|| recvCode.Substring(0,2) == "18" || recvCode.Substring(0,3) == "018"
				|| recvCode.Substring(0,2) == "17" || recvCode.Substring(0,3) == "017"
				)
			{
				billKind = BillKind.YDHD;
			}
			else if(recvCode.Substring(0,1) == "0")
			{
				billKind = BillKind.GNHD;
			}
			else
			{
				billKind = BillKind.SHHD;
			}
			return billKind;
		}

		/// <summary>
		/// 获得本局费率
		/// </summary>
		/// <param name="recvCode"></param>
		/// <param name="feeCode"></param>
		/// <returns></returns>
		private CRatio GetBillRatioLocal(string recvCode,int feeCode)
		{
			// Finds the longest local area code that is a prefix of recvCode among this fee code's
			// BJHD rows. Among prefixes of one string the longest sorts highest, so max(area_code)
			// picks it: with rows "5" and "56", the number "5678" gives "56". No match falls back
			// to "(默认本局)".
			string areaCode = ""; //区域编码
			string sqlStr = "SELECT max(area_code) FROM t_fee WHERE area_code = left('" + EscapeSql(recvCode) + "', len(area_code)) and fee_type = " + (int)BillKind.BJHD + " and fee_Code = " + feeCode;
			object perObject = CDBService.ExecuteScalar(sqlStr);
			if(perObject.ToString() == "")
			{
				areaCode = "(默认本局)";
			}
			else
			{
				areaCode = perObject.ToString();
			}

			return GetBillRatioByAreaCodeLocal(areaCode,feeCode);
		}
		private CRatio GetBillRatioByAreaCodeLocal(string areaCode,int feeCode)
		{
			// Same read as GetBillRatioByAreaCode, but limited to fee_type BJHD rows.
			CRatio cRatio = new CRatio();
			cRatio.feeCode = feeCode;
			string strSql = "SELECT Fee_Type, Area_Code, Area_Name, First_Price, First_Time, Price, Time_Long, Poundage, Extra_Fee, Extra_Time, Discount_Mode FROM t_fee WHERE Area_Code = '" 
				+ EscapeSql(areaCode) + "'  and fee_type = " + (int)BillKind.BJHD + "  and fee_Code =" + feeCode;
			if(CDBService.UseDBType == "access")
			{
				OleDbDataReader reader = CDBService.ExecuteReader(strSql);
				if(reader != null)
				{
					if(reader.Read())
					{
						object perObject = reader.GetValue(0);
						cRatio.feeType = int.Parse(perObject.ToString());
						perObject = reader.GetValue(1);
						cRatio.areaCode = perObject.ToString();
						perObject = reader.GetValue(2);
						cRatio.areaName = perObject.ToString();
						perObject = reader.GetValue(3);
						cRatio.firstPrice = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(4);
						cRatio.firstTime	= int.Parse(perObject.ToString());
						perObject = reader.GetValue(5);
						cRatio.price = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(6);
						cRatio.time = int.Parse(perObject.ToString());
						perObject = reader.GetValue(7);
						cRatio.poundage = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(8);
						cRatio.extraFee = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(9);
						cRatio.extraTime = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(10);
						cRatio.discountMode = int.Parse(perObject.ToString());
					}
					reader.Close();
				}
			}
			else
			{
				SqlDataReader reader = CDBService.ExecuteReaderSQL(strSql);
				if(reader != null)
				{
					if(reader.Read())
					{
						object perObject = reader.GetValue(0);
						cRatio.feeType = int.Parse(perObject.ToString());
						perObject = reader.GetValue(1);
						cRatio.areaCode = perObject.ToString();
						perObject = reader.GetValue(2);
						cRatio.areaName = perObject.ToString();
						perObject = reader.GetValue(3);
						cRatio.firstPrice = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(4);
						cRatio.firstTime	= int.Parse(perObject.ToString());
						perObject = reader.GetValue(5);
						cRatio.price = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(6);
						cRatio.time = int.Parse(perObject.ToString());
						perObject = reader.GetValue(7);
						cRatio.poundage = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(8);
						cRatio.extraFee = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(9);
						cRatio.extraTime = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(10);
						cRatio.discountMode = int.Parse(perObject.ToString());
					}
					reader.Close();
				}
			}
			cRatio.billKind = (BillKind)cRatio.feeType;
			return cRatio;
		}
		private CRatio GetBillRatioByAreaCode(string areaCode,int feeCode)
		{
			// Reads the first t_fee row with this area code and fee code into a new CRatio.
			// Without a row every field keeps its default, so feeType 0 makes billKind GJHD and
			// time 0 makes CalBillFee skip the time charge.
			CRatio cRatio = new CRatio();
			cRatio.feeCode = feeCode;
			string strSql = "SELECT Fee_Type, Area_Code, Area_Name, First_Price, First_Time, Price, Time_Long, Poundage, Extra_Fee, Extra_Time, Discount_Mode FROM t_fee WHERE Area_Code = '" 
						+ EscapeSql(areaCode) + "' and fee_Code =" + feeCode;
			if(CDBService.UseDBType == "access")
			{
				OleDbDataReader reader = CDBService.ExecuteReader(strSql);
				if(reader != null)
				{
					if(reader.Read())
					{
						object perObject = reader.GetValue(0);
						cRatio.feeType = int.Parse(perObject.ToString());
						perObject = reader.GetValue(1);
						cRatio.areaCode = perObject.ToString();
						perObject = reader.GetValue(2);
						cRatio.areaName = perObject.ToString();
						perObject = reader.GetValue(3);
						cRatio.firstPrice = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(4);
						cRatio.firstTime	= int.Parse(perObject.ToString());
						perObject = reader.GetValue(5);
						cRatio.price = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(6);
						cRatio.time = int.Parse(perObject.ToString());
						perObject = reader.GetValue(7);
						cRatio.poundage = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(8);
						cRatio.extraFee = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(9);
						cRatio.extraTime = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(10);
						cRatio.discountMode = int.Parse(perObject.ToString());
					}
					reader.Close();
				}
			}
			else
			{
				SqlDataReader reader = CDBService.ExecuteReaderSQL(strSql);
				if(reader != null)
				{
					if(reader.Read())
					{
						object perObject = reader.GetValue(0);
						cRatio.feeType = int.Parse(perObject.ToString());
						perObject = reader.GetValue(1);
						cRatio.areaCode = perObject.ToString();
						perObject = reader.GetValue(2);
						cRatio.areaName = perObject.ToString();
						perObject = reader.GetValue(3);
						cRatio.firstPrice = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(4);
						cRatio.firstTime	= int.Parse(perObject.ToString());
						perObject = reader.GetValue(5);
						cRatio.price = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(6);
						cRatio.time = int.Parse(perObject.ToString());
						perObject = reader.GetValue(7);
						cRatio.poundage = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(8);
						cRatio.extraFee = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(9);
						cRatio.extraTime = decimal.Parse(perObject.ToString());
						perObject = reader.GetValue(10);
						cRatio.discountMode = int.Parse(perObject.ToString());
					}
					reader.Close();
				}
			}
			cRatio.billKind = (BillKind)cRatio.feeType;
			return cRatio;
		}
		/// <summary>
		/// 根据价格序号得到费率
		/// </summary>
		/// <param name="recvCode"></param>
		/// <returns></returns>
		private CRatio GetBillRatio(string recvCode,int feeCode)
		{
			// Same longest-prefix choice as GetBillRatioLocal, but over every fee_type except
			// BJHD.
			string areaCode = ""; //区域编码
			string sqlStr = "SELECT max(area_code) FROM t_fee WHERE area_code = left('" + EscapeSql(recvCode) + "', len(area_code))  and fee_type <> " + (int)BillKind.BJHD + " and fee_Code = " + feeCode;
			object perObject = CDBService.ExecuteScalar(sqlStr);
			if(perObject.ToString() == "")
			{
				// With no prefix row, a default row is picked through GetBillKind; kinds without
				// their own case, such as GJHD and GNHD, use "(默认市话)".
				switch(GetBillKind(recvCode))
				{
					case BillKind.YDHD:
						areaCode = "(默认移动)";
						break;
					case BillKind.IPHD:
						areaCode = "(默认IP)";
						break;
					case BillKind.NHHD:
						areaCode = "(默认郊县)";
						break;
					case BillKind.XXHD:
						areaCode = "(默认信息)";
						break;
					case BillKind.SHHD:
						areaCode = "(默认市话)";
						break;
					default:
						areaCode = "(默认市话)";
						break;
				}
			}
			else
			{
				areaCode = perObject.ToString();
			}

			return GetBillRatioByAreaCode(areaCode,feeCode);
		}

		/// <summary>
		/// 检查是否重复话单
		/// </summary>
		/// <param name="sendCode"></param>
		/// <param name="recvCode"></param>
		/// <param name="sendDate"></param>
		/// <returns></returns>
		private int CheckIfDuplicateSendBill(BillType billType,string sendCode, string recvCode, DateTime sendDate,byte[] frameValue)
		{
			// ifDuplicate 0 重复，>0未重复，<0失败
			try
			{
					// Checks t_bill for caller-side types and t_billrecv for callee-side types; a
					// row with the same caller, date and callee in either table makes a duplicate.
					// BJHD and HJHD check both tables, and SQL Server compares the date through
					// CONVERT(DATETIME, ..., 102).
					string strSql = "";
					int ifDuplicate = 0;
					switch(billType)
					{
						case BillType.CJHD:
						case BillType.HJHD:
						case BillType.BJHD:
						if(CDBService.UseDBType == "access")
							strSql = "SELECT count(*) FROM t_bill WHERE send_code = '" + EscapeSql(sendCode) + "' and send_date =#" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "#  and recv_code = '" + EscapeSql(recvCode) + "'";
						else
							strSql = "SELECT count(*) FROM t_bill WHERE send_code = '" + EscapeSql(sendCode) + "' and send_date =CONVERT(DATETIME, '" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "', 102) " + " and recv_code = '" + EscapeSql(recvCode) + "'";
						ifDuplicate = CDBService.ExecuteScalarInt(strSql);
						if(ifDuplicate > 0)
						{
							return 0;
						}
						break;
					}
					switch(billType)
					{
						case BillType.RJHD:
						case BillType.HJHD:
						case BillType.BJHD:
						if(CDBService.UseDBType == "access")
							strSql = "SELECT count(*) FROM t_billrecv WHERE send_code = '" + EscapeSql(sendCode) + "' and send_date =#" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "#  and recv_code = '" + EscapeSql(recvCode) + "'";
						else
							strSql = "SELECT count(*) FROM t_billrecv WHERE send_code = '" + EscapeSql(sendCode) + "' and send_date =CONVERT(DATETIME, '" + sendDate.ToString("yyyy-MM-dd HH:mm:ss") + "', 102) " + " and recv_code = '" + EscapeSql(recvCode) + "'";
						ifDuplicate = CDBService.ExecuteScalarInt(strSql);
						if(ifDuplicate > 0)
						{
							return 0;
						}
						break;
					}
			}
			catch
			{
				return -1;
			}
			// Types matching neither switch, including values outside the enum, are never reported
			// as duplicates.
			return 1;
		}
		/// <summary>
		/// Acknowledges a newly processed frame, which also adds it to the cache.
		/// </summary>
		private void ConfirmAcceptBill(int modNum,byte[] frameValue)
		{
			ConfirmAcceptBill(modNum,frameValue,true);
		}
		/// <summary>
		/// isNew adds the frame to arrayFrame, dropping the oldest entry once 30 are held. The
		/// frame is then rewritten in place and sent back to its module over cFrameManager's UDP
		/// link.
		/// </summary>
		private void ConfirmAcceptBill(int modNum,byte[] frameValue,bool isNew)
		{
			if(isNew)
			{
				StruFrame cached;
				cached.recvFrame = frameValue;
				cached.modNum = modNum;
				if(arrayFrame.Count < 30)
				{
					arrayFrame.Add(cached);
				}
				else
				{
					arrayFrame.RemoveAt(0);
					arrayFrame.Add(cached);
				}
			}
			// Bytes 2, 5 and 7 get fixed values before the checksum is summed, so the checksum
			// covers them.
			frameValue[2] = 0;
			frameValue[5] = 1;
			frameValue[7] = 1;

			// The checksum is the sum of every byte except the last two, mod 256, stored in the
			// last byte; a sum of 1000 stores 232.
			int sum = 0;
			for(int i = 0; i < frameValue.Length - 2; i++)
			{
				sum += frameValue[i];
			}
			frameValue[frameValue.Length - 1] = (byte)(sum % 256);
			cFrameManager.cUdp.send(frameValue,modNum);
		}
		/// <summary>
		/// Returns 1 without touching the database for userId -1. Otherwise it reads the balance,
		/// the allowed overdraft, normal_id and delete_id (passed out through the refs) and writes
		/// balance minus fee back. It returns 0 when the new balance is below -allow_amount,
		/// otherwise 1. Balance 5, fee 8 and allow 2 give -3, which is below -2, so 0.
		/// </summary>
		private int DeductDeposit(int userId,decimal fee,ref int normalId,ref int deleteId)
		{
			if(userId == -1)
				return 1;
			decimal deposit_amount = 0;
			decimal allow_amount = 0;
			//查询userid
			string sqlStr = "select deposit_amount, allow_amount, normal_id, delete_id from t_user where user_id = " + userId;
			if(CDBService.UseDBType == "access")
			{
				OleDbDataReader reader = CDBService.ExecuteReader(sqlStr);
				if(reader != null)
				{
					if(reader.Read())
					{
						deposit_amount = reader.GetDecimal(0);
						allow_amount = reader.GetDecimal(1);
						normalId = reader.GetInt32(2);
						deleteId = reader.GetInt32(3);
					}
					reader.Close();
				}
			}
			else
			{
				SqlDataReader reader = CDBService.ExecuteReaderSQL(sqlStr);
				if(reader != null)
				{
					if(reader.Read())
					{
						deposit_amount = reader.GetDecimal(0);
						allow_amount = reader.GetDecimal(1);
						normalId = reader.GetInt32(2);
						deleteId = reader.GetInt32(3);
					}
					reader.Close();
				}
			}
			deposit_amount = deposit_amount - fee;
			sqlStr = "UPDATE t_user SET deposit_amount = " + deposit_amount + " WHERE user_id = " + userId + ";";
			
			// The deduction is written before the overdraft test, so it applies even when 0 is
			// returned.
			CDBService.ExecuteNonQuery(sqlStr);

			if(deposit_amount < -allow_amount)
			{
				return 0;
			}
			return 1;
		}
		/// <summary>
		/// Rounds half up to 1 decimal when length is 1, and to 2 otherwise: 0.345 at 2 places
		/// scales to 34.5, truncates to 34, and the .5 remainder adds 1, giving 0.35.
		/// </summary>
		private decimal GetRoundFee(decimal fee,int length)
		{
			int value;
			decimal scaled;
			if(length == 1)
			{
				scaled = fee * 10;
				value = (int)scaled;
				if((scaled - value) >= 0.5m)
				{
					value += 1;
				}
				return (decimal)value / 10;
			}
			else
			{
				scaled = fee * 100;
				value = (int)scaled;
				if((scaled - value) >= 0.5m)
				{
					value += 1;
				}
				return (decimal)value / 100;
			}
		}
		/// <summary>
		/// isRoundFen selects 2 decimals, otherwise 1. The four parts are rounded separately and
		/// totalFee is rebuilt from them; telFee 0.165 becomes 0.17 at 2 places and 0.2 at 1.
		/// </summary>
		private void RoundFee(int feeCode,CBillFee cBillFee)
		{
			CFee cFee = CFeeManager.GetFee(feeCode);
			if(cFee.isRoundFen ==true)
			{
				cBillFee.poundageFee = GetRoundFee(cBillFee.poundageFee,2);
				cBillFee.extraFee1 = GetRoundFee(cBillFee.extraFee1,2);
				cBillFee.extraFee2 = GetRoundFee(cBillFee.extraFee2,2);
				cBillFee.telFee = GetRoundFee(cBillFee.telFee,2);
			}
			else
			{
				cBillFee.poundageFee = GetRoundFee(cBillFee.poundageFee,1);
				cBillFee.extraFee1 = GetRoundFee(cBillFee.extraFee1,1);
				cBillFee.extraFee2 = GetRoundFee(cBillFee.extraFee2,1);
				cBillFee.telFee = GetRoundFee(cBillFee.telFee,1);
			}
			cBillFee.totalFee = cBillFee.poundageFee + cBillFee.extraFee1 + cBillFee.extraFee2 + cBillFee.telFee;
		}
		/// <summary>
		/// A day counts as a holiday when t_holiday lists its month and day for this discount mode
		/// and fee code, or when it is a Sunday with cFee.isDiscountSeven set, or a Saturday with
		/// isDiscountSix set.
		/// </summary>
		private bool GetIfHoliday(DateTime sendDate,int discount,int feeCode)
		{ 
			// Month and day only, so a holiday row matches in every year.
			string monthDay = sendDate.ToString("MM-dd");
			string strSql = "SELECT holiday FROM t_holiday WHERE Discount = " + discount + " and holiday = '" + monthDay + "' and fee_Code = " + feeCode;
			object perObject = CDBService.ExecuteScalar(strSql);
			if(perObject.ToString() != "")
			{
				return true;
			}
			else
			{
				DayOfWeek dayOfWeek = sendDate.DayOfWeek;
				if(dayOfWeek == DayOfWeek.Sunday)
				{
					//判断费率是否周日折扣
					CFee cFee = CFeeManager.GetFee(feeCode);
					if(cFee.isDiscountSeven)
					{
						return true;
					}
				}
				else if (dayOfWeek == DayOfWeek.Saturday)
				{
					//判断费率是否周六折扣
					CFee cFee = CFeeManager.GetFee(feeCode);
					if(cFee.isDiscountSix)
					{
						return true;
					}
				}
				return false;
			}

		}
		/// <summary>
		/// Loads the periods of this discount mode ordered by Begin_Time, each flagged with the one
		/// holiday result for the day, then pads them to span the whole day.
		/// </summary>
		private ArrayList GetDiscountArray(DateTime sendDate, int discount, int feeCode)
		{ 
			bool isHoliday = GetIfHoliday(sendDate,discount,feeCode);
			ArrayList arrayList = new ArrayList();
			string strSql = "SELECT Begin_Time, End_Time, Holiday_Rate, Normal_Rate FROM t_discount WHERE Discount = " + discount + " and fee_code = " + feeCode + " order by Begin_Time;";
			try
			{
				if(CDBService.UseDBType == "access")
				{
					OleDbDataReader reader = CDBService.ExecuteReader(strSql);
					if(reader != null)
					{
						while(reader.Read())
						{
							CDiscount cDiscountNew = new CDiscount();
							cDiscountNew.feeCode = feeCode;
							cDiscountNew.strStartTime = reader.GetValue(0).ToString();
							cDiscountNew.strEndTime = reader.GetValue(1).ToString();
							object perObject = reader.GetValue(2);
							cDiscountNew.dHolidayRate = int.Parse(perObject.ToString());
							perObject = reader.GetValue(3);
							cDiscountNew.dNormalRate = int.Parse(perObject.ToString());
							cDiscountNew.isHoliday = isHoliday;
							arrayList.Add(cDiscountNew);
						}
						reader.Close();
					}
				}
				else
				{
					SqlDataReader reader = CDBService.ExecuteReaderSQL(strSql);
					if(reader != null)
					{
						while(reader.Read())
						{
							CDiscount cDiscountNew = new CDiscount();
							cDiscountNew.feeCode = feeCode;
							cDiscountNew.strStartTime = reader.GetValue(0).ToString();
							cDiscountNew.strEndTime = reader.GetValue(1).ToString();
							object perObject = reader.GetValue(2);
							cDiscountNew.dHolidayRate = int.Parse(perObject.ToString());
							perObject = reader.GetValue(3);
							cDiscountNew.dNormalRate = int.Parse(perObject.ToString());
							cDiscountNew.isHoliday = isHoliday;
							arrayList.Add(cDiscountNew);
						}
						reader.Close();
					}
				}
			}
			catch(Exception)
			{
				// A failed query or row is passed on, so no fee is rated from a partial list.
				throw;
			}
			//处理开始
			string strStartTime = ((CDiscount)arrayList[0]).strStartTime;
			int iLast = arrayList.Count - 1;
			CDiscount cDisTemp;
			// Periods are padded so the day is covered from 00:00:00 to 23:59:59. A first start of
			// "07:00:00" adds a filler from 00:00:00 to 06:59:59 at the rates of the last period,
			// the one that runs past midnight. After that insert iLast is the period before it, and
			// the rest of the day from its end takes the same rates. The fixed date only serves the
			// one-second step. If no rows come back, arrayList[0] throws, and that happens outside
			// the try above.
			if(strStartTime != "00:00:00")
			{
				cDisTemp = new CDiscount();
				cDisTemp.strStartTime = "00:00:00";
				cDisTemp.strEndTime = DateTime.Parse("2005-01-01 " + strStartTime).AddSeconds(-1).ToString("HH:mm:ss");
				cDisTemp.dHolidayRate = ((CDiscount)arrayList[iLast]).dHolidayRate;
				cDisTemp.dNormalRate = ((CDiscount)arrayList[iLast]).dNormalRate;
				cDisTemp.isHoliday = isHoliday;
				arrayList.Insert(0,cDisTemp);
			}
			string strEndTime = ((CDiscount)arrayList[iLast]).strEndTime;
			if(strEndTime != "23:59:59")
			{
				cDisTemp = new CDiscount();
				cDisTemp.strStartTime = DateTime.Parse("2005-01-01 " + strEndTime).AddSeconds(1).ToString("HH:mm:ss");
				cDisTemp.strEndTime = "23:59:59";
				cDisTemp.dHolidayRate = ((CDiscount)arrayList[0]).dHolidayRate;
				cDisTemp.dNormalRate = ((CDiscount)arrayList[0]).dNormalRate;
				cDisTemp.isHoliday = isHoliday;
				arrayList.Add(cDisTemp);
			}
			return arrayList;
		}

		/// <summary>
		/// Converts "HH:mm:ss" to seconds by fixed character positions; "07:30:15" gives 27015.
		/// </summary>
		private int GetTimeNumber(string strTime)
		{
			string hour = strTime.Substring(0,2);
			string min = strTime.Substring(3,2);
			string sec = strTime.Substring(6,2);
			return int.Parse(hour) * 3600 + int.Parse(min) * 60 + int.Parse(sec);
		}
		/// <summary>
		/// Charges a span of continuesec seconds starting at sendDate into cBillFee. With isFirst
		/// it charges one first-price unit at the rate of the period holding sendDate, whatever the
		/// length. Otherwise it charges the span in units of cRatio.time, rounded up, moving across
		/// discount periods. A start time in no period adds nothing. The periods are queried again
		/// on every call, recursive ones included.
		/// </summary>
		private int CalFee(DateTime sendDate, int continuesec, CRatio cRatio, bool isFirst, bool splitAtMidnight,int feeCode,CBillFee cBillFee)
		{
			ArrayList readDsDiscount;
			int i;
			CDiscount cDis;
			int startTime;
			int endTime;
			int curTime;
			if(isFirst)
			{
				readDsDiscount = GetDiscountArray(sendDate,cRatio.discountMode,feeCode);
				for(i = 0;i < readDsDiscount.Count;i++)
				{
					cDis = (CDiscount)readDsDiscount[i];
					startTime = GetTimeNumber(cDis.strStartTime);
					endTime = GetTimeNumber(cDis.strEndTime);
					// Seconds since midnight of the start, checked against period bounds that
					// include both ends.
					curTime = sendDate.Hour * 3600 + sendDate.Minute * 60 + sendDate.Second;
					if(curTime >= startTime && curTime <= endTime)
					{
						DirectCalFee (1,cRatio,cDis,true,cBillFee);
						return 1;
					}

				}
				return 1;
			}
			else
			{
				DateTime tDate;
				int tempTime;
				int tempAdd;
				// A call that runs past midnight is split there. The first part is padded up to
				// whole units, and the rest starts that many seconds into the next day. For
				// example, 70 s left before midnight with a 60 s unit adds 50, so 120 s is charged
				// and the next day starts at 00:00:50. The first part recurses with splitAtMidnight
				// false so it is not split again.
				if(splitAtMidnight)
				{
					//判断是否超过一天，如果超过一天则分段计算
					if(continuesec > cRatio.time)
					{
						if(sendDate.AddSeconds(continuesec).Day != sendDate.Day || sendDate.AddSeconds(continuesec).Month != sendDate.Month)
						{
							tDate = new DateTime(sendDate.Year,sendDate.Month,sendDate.Day,0,0,0);
							tDate = tDate.AddDays(1);
							tempTime = 24 * 3600 - sendDate.Hour * 3600 - sendDate.Minute * 60 - sendDate.Second;
							tempAdd = 0;
							if(tempTime % cRatio.time == 0)
							{
								tempAdd = 0;
							}
							else
							{
								tempAdd = cRatio.time - tempTime % cRatio.time;
							}
							CalFee(sendDate,tempTime + tempAdd,cRatio,false,false,feeCode,cBillFee);
							continuesec = continuesec - tempTime - tempAdd;
							if(continuesec < 1)
								return 1;
							CalFee(tDate.AddSeconds(tempAdd),continuesec,cRatio,false,true,feeCode,cBillFee);
							return 1;
						}
					}
				}
				readDsDiscount = GetDiscountArray(sendDate,cRatio.discountMode,feeCode);
				for(i = 0;i < readDsDiscount.Count;i++)
				{
					cDis = (CDiscount)readDsDiscount[i];
					startTime = GetTimeNumber(cDis.strStartTime);
					endTime = GetTimeNumber(cDis.strEndTime);
					curTime = sendDate.Hour * 3600 + sendDate.Minute * 60 + sendDate.Second;
					if(curTime >= startTime && curTime <= endTime)
					{
						// The whole rest fits when it ends no later than one unit past the period
						// end; it is then charged as ceil(continuesec / time) units, so 130 s at
						// 60 s makes 3.
						if((curTime + continuesec) <= endTime + cRatio.time)
						{
							int units;
							if(continuesec % cRatio.time == 0)
							{
								units = continuesec / cRatio.time;
							}
							else
							{
								units = (continuesec - continuesec % cRatio.time) / cRatio.time + 1;
							}
							DirectCalFee (units,cRatio,cDis,false,cBillFee);
							return 1;
						}
						else
						{
							// Otherwise the part up to the period end is padded to whole units and
							// charged here, and the loop goes on with sendDate moved past it. A
							// period ending 17:59:59, a 60 s unit, a start at 17:58:30 and 300 s
							// give 89 s to the end, padded by 31 to 120, so 2 units; the remaining
							// 180 s start at 18:00:31.
							tDate = new DateTime(sendDate.Year,sendDate.Month,sendDate.Day,int.Parse(cDis.strEndTime.Substring(0,2)),int.Parse(cDis.strEndTime.Substring(3,2)),int.Parse(cDis.strEndTime.Substring(6,2)));
							tempTime = tDate.Hour * 3600 + tDate.Minute * 60 + tDate.Second - sendDate.Hour * 3600 - sendDate.Minute * 60 - sendDate.Second;
							tempAdd = 0;
							if(tempTime % cRatio.time == 0)
							{
								tempAdd = 0;
							}
							else
							{
								tempAdd = cRatio.time - tempTime % cRatio.time;
							}
							// The next part begins tempAdd + 1 seconds after the period end.
							sendDate = tDate.AddSeconds(tempAdd + 1);
							// A part of one unit or less is charged as a single unit.
							if(tempTime + tempAdd > cRatio.time)
							{
								int units;
								if((tempTime + tempAdd) % cRatio.time == 0)
								{
									units = (tempTime + tempAdd) / cRatio.time;
								}
								else
								{
									units = (tempTime + tempAdd) / cRatio.time + 1;
								}
								DirectCalFee (units,cRatio,cDis,false,cBillFee);
							}
							else
							{
								DirectCalFee (1,cRatio,cDis,false,cBillFee);
							}

							
							// When nothing is left the charge is done; otherwise the loop
							// continues through the later periods in the list with the new start.
							continuesec = continuesec - tempTime - tempAdd;
							if(continuesec < 1)
								return 1;
						}
					}
				}
				return 1;
			}
		}
		/// <summary>
		/// Adds calCount units at firstPrice or price, scaled by the holiday or normal rate
		/// percentage, to telFee. extraFee percent of that amount goes to extraFee2, both go into
		/// the running totalFee, and calCount accumulates. 3 units at 0.11 with rate 50 give 0.165,
		/// and extraFee 10 adds 0.0165.
		/// </summary>
		private int DirectCalFee (int calCount,CRatio cRatio,CDiscount cDiscount,bool useFirstPrice,CBillFee cBillFee)
		{
			decimal fee;
			if(useFirstPrice)
			{
				fee = cRatio.firstPrice * calCount;
			}
			else
			{
				fee = cRatio.price * calCount;
			}
			if(cDiscount.isHoliday)
			{
				fee = fee * cDiscount.dHolidayRate / 100;
			}
			else
			{
				fee = fee * cDiscount.dNormalRate / 100;
			}
			decimal extraFee = fee * cRatio.extraFee / 100;
			cBillFee.telFee = cBillFee.telFee + fee;
			cBillFee.extraFee2 = cBillFee.extraFee2 + extraFee;
			cBillFee.totalFee = cBillFee.totalFee + fee + extraFee;
			cBillFee.calCount = calCount + cBillFee.calCount;
			return 1;
		}
		/// <summary>
		/// Sets poundage and extraFee1 from the ratio's flat amounts, replacing any earlier value,
		/// and adds both to totalFee.
		/// </summary>
		private void AddOtherFee(CRatio cRatio,CBillFee cBillFee)
		{
			cBillFee.poundageFee = cRatio.poundage;
			cBillFee.extraFee1 = cRatio.extraTime;
			cBillFee.totalFee = cBillFee.totalFee + cBillFee.poundageFee + cBillFee.extraFee1;
		}
		/// <summary>
		/// Rates a number as SHHD without a frame, using its own CBillFee rather than the shared
		/// one. payType stays null, so no deposit is touched. userTime is the elapsed milliseconds
		/// by Environment.TickCount, and cRatio is the same prefix ratio CalBillFee used, fetched
		/// again for display.
		/// </summary>
		public CBill testCalFee(string sendCode, DateTime dtSendDate, int continueSec,int feeCode)
		{
			int stime = Environment.TickCount;
			CBillFee cBillFee = new CBillFee();
			CBill cBillMain = new CBill();
			cBillMain.recvCode = sendCode;
			cBillMain.sendDate = dtSendDate;
			cBillMain.timeLong = continueSec;
			cBillMain.feeCode = feeCode;
			CalBillFee(cBillMain,cBillFee,BillKind.SHHD,0);//0在直接输入费率时没有用，只有在扣押金时会执行


			cBillMain.areaCode = cBillFee.areaCode;
			cBillMain.areaName = cBillFee.areaName;
			cBillMain.totalFee = cBillFee.totalFee;
			cBillMain.telFee = cBillFee.telFee;
			cBillMain.poundageFee = cBillFee.poundageFee;
			cBillMain.extraFee1 = cBillFee.extraFee1;
			cBillMain.extraFee2 = cBillFee.extraFee2;
			cBillMain.firstPrice = cBillFee.firstPrice;
			cBillMain.calCount = cBillFee.calCount;
			int etime = Environment.TickCount;
			cBillMain.userTime =  etime - stime;
			cBillMain.cRatio = GetBillRatio(cBillMain.recvCode,cBillMain.feeCode);
			return cBillMain;
		}
	}
}
