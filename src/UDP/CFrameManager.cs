/*
 * Builds the fixed binary frames sent to up to eight devices over a CUdp instance and converts
 * between phone-style digit strings and packed BCD. Every frame starts with 0x7a. Byte 1 is the
 * frame length minus 2. The last byte is the sum of the earlier bytes mod 256. Connect, Init and
 * Format send fixed 7-byte frames. GetBillWithSign sends a 100-byte billing request, gated by the
 * static isConnect and stopbill arrays; these are shared by all instances, while cUdp belongs to
 * each instance. DownloadPara wraps a payload such as the one GetDedustByte builds from a phone
 * number and a t_right row, then retries through DownloadParaMod until the device answers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Threading;
using System.Net;

namespace CYBEMEX.UDP
{
    /// <summary>
    /// 所有针对设备帧的所构成函数
    /// </summary>
    public class CFrameManager
    {
        /// <summary>
        /// Must be assigned before any send method runs. DownloadParaMod also reads its
        /// lastRecvData and eRecvErrorType and clears lastRecvData after a good reply.
        /// </summary>
        public CUdp cUdp = null;

        ///*****下面是事故报表添加，连接情况***************************
        public static bool[] isConnect = new bool[]{false,false,false,false,false,false,false,false};
        ///*****下面是计费算法优化，中止计费情况***************************
        public static bool[] stopbill = new bool[] { false, false, false, false, false, false, false, false };
        ///*****上面是计费算法优化，中止计费情况***************************
        public static int[] ConnetCount = new int[16];
        public static bool ConnectByWelcome = false;
        public static int TryConnectTimes = 0;
        ///*****上面是添加，连接情况***************************
        ///*****下面添加禁行设备*************
        public static bool[] isForbidden = new bool[]{false,false,false,false,false,false,false,false};
        ///*****上面添加禁行设备***************

        /// <summary>
        /// 签到
        /// </summary>
        public void Connect(int modNum)
        {        
            // Fire-and-forget: the reply is not awaited here and isConnect is not changed.
            byte[] sendData = new byte[7];

            sendData[0] = 0x7a;
            sendData[1] = 5;
            sendData[2] = 0;
            sendData[3] = 0;
            sendData[4] = 0;
            sendData[5] = 0;
            // Checksum byte: 0x7a + 5 = 0x7f, the sum of bytes 0–5 mod 256.
            sendData[6] = 0x7f;
            cUdp.send(sendData, modNum);
        }

        /// <summary>
        /// 初始化下载(新加)
        /// </summary>
        /// <returns>返回1</returns>
        public int Init(int modNum)
        {
            byte[] sendData = new byte[7];

            sendData[0] = 0x7a;
            sendData[1] = 5;
            sendData[2] = 0;
            sendData[3] = 0;
            sendData[4] = 0xf5;
            sendData[5] = 0;
            // Checksum: 0x7a + 5 + 0xf5 = 0x174, and 0x174 mod 256 = 0x74.
            sendData[6] = 0x74;
            cUdp.send(sendData, modNum);
            // Gives the device 100 ms before the caller continues. No reply is checked, so the
            // result is always 1.
            System.Threading.Thread.Sleep(100);

            return 1;
        }

        /// <summary>
        /// 格式化命令
        /// </summary>
        /// <returns>返回1</returns>
        public int Format(int modNum)
        {
            byte[] sendData = new byte[7];

            sendData[0] = 0x7a;
            sendData[1] = 5;
            sendData[2] = 0;
            sendData[3] = 0;
            sendData[4] = 0xf7;
            sendData[5] = 0;
            // Checksum: 0x7a + 5 + 0xf7 = 0x176, which gives 0x76.
            sendData[6] = 0x76;
            cUdp.send(sendData, modNum);
            System.Threading.Thread.Sleep(100);

            return 1;
        }

        /// <summary>
        /// 计费命令字 双打卡
        /// </summary>
        public void GetBillWithSign(int modNum)
        {
            // Nothing is sent for a device index that is not marked connected, or whose billing
            // was stopped. Only indexes 0–7 exist in these arrays.
            if (!isConnect[modNum])
                return;

            //*****下面是计费算法优化，中止计费情况***************************
            if (stopbill[modNum])
                return;
            //*****上面是计费算法优化，中止计费情况***************************

            byte[] sendData = new byte[100];

            sendData[0] = 0x7a;
            // 0x62 = 98, which is the 100-byte frame length minus 2, following the same length
            // rule as the other frames.
            sendData[1] = 0x62;
            sendData[2] = 0;
            sendData[3] = 0;
            sendData[4] = 1;
            sendData[5] = 0;
            sendData[6] = 10;

            sendData[7] = 2;
            //序号设使用指针技术
            if (CStaticManager.MyBillSign[modNum] >= 0)
            {
                // Sequence number is written big-endian. For example, 300 gives byte 8 = 1 and
                // byte 9 = 44.
                sendData[8] = (byte)(CStaticManager.MyBillSign[modNum] / 256);
                sendData[9] = (byte)(CStaticManager.MyBillSign[modNum] % 256);
            }
            else
            {
                //*****下面是计费算法优化，中止计费情况***************************
                stopbill[modNum] = true;
                //*****上面是计费算法优化，中止计费情况***************************

                sendData[8] = Convert.ToByte("255");
                // A negative sequence sends 0xFF 0xFF once and sets stopbill. Later calls for this
                // device then return early, since nothing in this class clears the flag.
                sendData[9] = Convert.ToByte("255");
            }
            // Boxes are laid out back to back. Each one takes length + 2 bytes: a number, a
            // length, then zeros. So the box at 10 with length 2 ends at 13 and the next starts at
            // 14, and the chain ends at 98. Box numbers run 1–15, then 17.
            BoxByte(sendData, 10, 1, 2);
            BoxByte(sendData, 14, 2, 12);
            BoxByte(sendData, 28, 3, 2);
            BoxByte(sendData, 32, 4, 12);
            BoxByte(sendData, 46, 5, 8);
            BoxByte(sendData, 56, 6, 1);
            BoxByte(sendData, 59, 7, 1);
            BoxByte(sendData, 62, 8, 1);
            BoxByte(sendData, 65, 9, 1);
            BoxByte(sendData, 68, 10, 1);
            BoxByte(sendData, 71, 11, 1);
            BoxByte(sendData, 74, 12, 7);
            BoxByte(sendData, 83, 13, 4);
            BoxByte(sendData, 89, 14, 1);
            BoxByte(sendData, 92, 15, 1);
            BoxByte(sendData, 95, 17, 1);
            //***双打卡部分***
            sendData[98] = 0;
            //*** 
            
            int sum = 0;
            // Sums bytes 0–97. Byte 98 is zero, so leaving it out does not change the checksum
            // written to byte 99.
            for (int i = 0; i < 98; i++)
                sum = sum + sendData[i];
            sendData[99] = (byte)(sum % 256);



            cUdp.send(sendData, modNum);
            // Pumps the UI message loop, then pauses 4 ms so that back-to-back billing frames are
            // spaced out.
            Application.DoEvents();
            System.Threading.Thread.Sleep(4);
        }



        /// <summary>
        /// Sends one already-built frame to one device and waits for an acknowledgement. Returns 1
        /// when acknowledged and -1 after 20 failed attempts or on any exception.
        /// </summary>
        private int DownloadParaMod(byte[] sendData, int modNum)
        {
            try
            {
                int tryTime = 0;
                // Each attempt resends the frame, pumps messages and waits 10 ms. So a silent
                // device is given up on after about 20 × 10 ms plus send time.
                while (tryTime < 20)
                {
                    cUdp.send(sendData, modNum);
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);


                    // No reply yet, or a receive error flagged by CUdp, counts as a failed attempt
                    // and triggers a resend.
                    if ((cUdp.lastRecvData == null) || (cUdp.eRecvErrorType != ERecvErrorType.None))
                    {
                        tryTime++;
                        continue;
                    }


                    if (cUdp.eRecvErrorType == ERecvErrorType.WrongPara)
                    {
                        cUdp.lastRecvData = null;

                        return 1;
                    }

                    // A reply whose byte 5 is 2 is taken as the acknowledgement. The outgoing
                    // parameter frame carries 1 in that position.
                    if (cUdp.lastRecvData[5] == 2)
                    {
                        // Clears the reply so the next exchange does not mistake this
                        // acknowledgement for its own.
                        cUdp.lastRecvData = null;

                        return 1;
                    }
                    else
                    {
                        tryTime++;
                        continue;
                    }
                }
                return -1;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 参数下载 通用
        /// </summary>
        /// <param name="sendData">要发送的数据byte数组</param>
        /// <returns>成功返回1，失败返回-1</returns>
        public int DownloadPara(byte[] sendData, int deviceID)
        {
            // Frame = 6 header bytes + payload + 2 trailing bytes. For the 43-byte payload from
            // GetDedustByte, this gives 51 bytes with byte 1 = 49.
            byte[] newSendData = new byte[sendData.Length + 8];

            //***组成数据帧***
            newSendData[0] = 0x7a;
            // The length is stored in one byte, so the payload must be at most 249 bytes to fit.
            newSendData[1] = (byte)(sendData.Length + 6);
            newSendData[2] = 0;
            newSendData[3] = 0;
            newSendData[4] = 0x2;
            newSendData[5] = 0x1;
            // Each call advances the shared message id and stamps it into byte 3. It overwrites
            // the 0 written just above.
            CUdp.msgId++;
            newSendData[3] = CUdp.msgId;

            for (int i = 0; i < sendData.Length; i++)
                newSendData[6 + i] = sendData[i];

            //***计算校验和,全0 因为还不知道用途***
            newSendData[newSendData.Length - 2] = 0;
            int sum = 0;
            // Sums everything before the last byte, including the zeroed second-to-last byte, and
            // stores the low 8 bits as the checksum.
            for (int i = 0; i < newSendData.Length - 2; i++)
                sum = sum + newSendData[i];
            newSendData[newSendData.Length - 1] = (byte)(sum % 256);
            //********


            int result = 1;
            // Any other ID targets one device directly, without checking isConnect.
            if (deviceID == -1) //写卡器
            {
                // deviceID -1 sends to every connected device 0–7 in turn, each with its own
                // retries. A failure on any of them gives -1.
                for (int i = 0; i < 8; i++)
                {
                    if (isConnect[i])
                    {
                        if (DownloadParaMod(newSendData, i) < 0)
                            result = -1;
                    }
                }
            }
            else
                result = DownloadParaMod(newSendData, deviceID);

            // For -1 with no device connected, the loop sends nothing and the result stays 1.
            return result;
        }


        /// <summary>
        /// 参数下载 通用
        /// </summary>
        /// <param name="sendData">要发送的数据byte数组</param>
        /// <returns>返回1</returns>
        public int ClearPara(byte[] sendData)
        {
            // Builds the same frame layout as DownloadPara and advances the shared CUdp.msgId in
            // the same way.
            byte[] newSendData = new byte[sendData.Length + 8];

            //***组成数据帧***
            newSendData[0] = 0x7a;
            newSendData[1] = (byte)(sendData.Length + 6);
            newSendData[2] = 0;
            newSendData[3] = 0;
            newSendData[4] = 0x2;
            newSendData[5] = 0x1;
            CUdp.msgId++;
            newSendData[3] = CUdp.msgId;

            for (int i = 0; i < sendData.Length; i++)
                newSendData[6 + i] = sendData[i];

            //***计算校验和,全0 因为还不知道用途***
            newSendData[newSendData.Length - 2] = 0;
            int sum = 0;
            for (int i = 0; i < newSendData.Length - 2; i++)
                sum = sum + newSendData[i];
            newSendData[newSendData.Length - 1] = (byte)(sum % 256);
            //********

            return 1;
        }
        /// <summary>
        /// Returns 0 for an empty phone number and -2 when no t_right row matches rightId.
        /// Otherwise it returns DownloadPara's 1 or -1.
        /// </summary>
        public int DedustUserLevel(string tel, int rightId, int deviceID)
        {
            if (tel == "")
                return 0;
            byte[] dudData = GetDedustByte(tel, rightId);
            if (dudData == null)
                return -2;
            else
                return DownloadPara(dudData, deviceID);
            
        }
        public byte[] GetDedustByte(string tel,int rightId)
        {
            // Phone number packed into 9 BCD bytes, so at most 18 characters are kept.
            byte[] dudData = StrToBcd(tel, 9);
            //处理levelData
            CBindTableManager bindTableManager = new CBindTableManager();

            byte[] levelData = null;
            // rightId is an int, so only digits can enter the query text. Only the first row read
            // is used.
            string sqlstring = "select right00, right01,right10,right11,right20,right21,right30,right31,right40, right41,right50,right51,right60,right61,right70,right71 from t_right where right_id = " + rightId;
            // The same mapping is done through an OleDb reader for Access and a SqlClient reader
            // for anything else.
            if (CDBService.UseDBType == "access")
            {
                System.Data.OleDb.OleDbDataReader rdr = CDBService.ExecuteReader(sqlstring);
                if (rdr != null)
                {
                    try
                    {
                        if (rdr.Read())
                        {
                            levelData = new byte[32];
                            // Eight 4-byte groups. Each has a tag from 2 to 9, a count of 2, and
                            // then two LevelLimit indexes taken from a pair of columns. For
                            // example, group tag 3 uses columns right10 and right11.
                            levelData[0] = 2; levelData[1] = 2; levelData[2] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(0)); levelData[3] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(1));
                            levelData[4] = 3; levelData[5] = 2; levelData[6] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(2)); levelData[7] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(3));
                            levelData[8] = 4; levelData[9] = 2; levelData[10] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(4)); levelData[11] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(5));
                            levelData[12] = 5; levelData[13] = 2; levelData[14] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(6)); levelData[15] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(7));
                            levelData[16] = 6; levelData[17] = 2; levelData[18] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(8)); levelData[19] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(9));
                            levelData[20] = 7; levelData[21] = 2; levelData[22] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(10)); levelData[23] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(11));
                            levelData[24] = 8; levelData[25] = 2; levelData[26] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(12)); levelData[27] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(13));
                            levelData[28] = 9; levelData[29] = 2; levelData[30] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(14)); levelData[31] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(15));
                        }
                    }
                    finally
                    {
                        // The reader is closed even if GetString or GetIndex throws while the row
                        // is being read.
                        rdr.Close();
                    }
                }
            }
            else
            {
                System.Data.SqlClient.SqlDataReader rdr = CDBService.ExecuteReaderSQL(sqlstring);
                if (rdr != null)
                {
                    try
                    {
                        if (rdr.Read())
                        {
                            levelData = new byte[32];
                            levelData[0] = 2; levelData[1] = 2; levelData[2] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(0)); levelData[3] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(1));
                            levelData[4] = 3; levelData[5] = 2; levelData[6] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(2)); levelData[7] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(3));
                            levelData[8] = 4; levelData[9] = 2; levelData[10] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(4)); levelData[11] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(5));
                            levelData[12] = 5; levelData[13] = 2; levelData[14] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(6)); levelData[15] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(7));
                            levelData[16] = 6; levelData[17] = 2; levelData[18] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(8)); levelData[19] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(9));
                            levelData[20] = 7; levelData[21] = 2; levelData[22] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(10)); levelData[23] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(11));
                            levelData[24] = 8; levelData[25] = 2; levelData[26] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(12)); levelData[27] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(13));
                            levelData[28] = 9; levelData[29] = 2; levelData[30] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(14)); levelData[31] = bindTableManager.GetIndex("LevelLimit", rdr.GetString(15));
                        }
                    }
                    finally
                    {
                        rdr.Close();
                    }
                }

            }
            // No matching row gives null, which DedustUserLevel reports as -2.
            if (levelData == null)
                return null;
            // Payload = 2 header bytes (112, 1) + 9 BCD phone bytes + 32 level bytes = 43.
            byte[] dudByte = new byte[43];
            dudByte[0] = 112;
            dudByte[1] = 1;
            for (int i = 0; i < 9; i++)
            {
                dudByte[2 + i] = dudData[i];
            }
            for (int i = 0; i < 32; i++)
            {
                dudByte[2 + 9 + i] = levelData[i];
            }



            return dudByte;
        }
        //一个盒子的类型，盒子开始位置，盒子类型，盒子长度
        public static void BoxByte(byte[] data, int startIndex, int no, int length)
        {
            // The caller must leave room for length + 2 bytes from startIndex. Otherwise the array
            // index throws.
            data[startIndex] = (byte)no;
            data[startIndex + 1] = (byte)length;

            for (int i = 0; i < length; i++)
            {
                data[startIndex + 2 + i] = 0;
            }
        }
        //*****格式化*********'
        public static IPAddress GetIPAddress(string ipAdd)
        {
            IPAddress iPAddress;
            // Returns null instead of throwing when the text is null or is not a valid IP address.
            try
            {
                iPAddress = IPAddress.Parse(ipAdd);
            }
            catch
            {
                iPAddress = null;
            }
            return iPAddress;
        }
        public static int SingleBcdToInt(byte data)
        {
            // Nibble value 10 encodes digit 0. A raw 0 units nibble marks a one-digit value stored
            // in the high nibble. For example, 0x30 gives 3, 0x3A gives 30 and 0xA0 gives 0.
            byte units = (byte)(data & 0x0f);
            byte tens = (byte)((data & 0xf0) >> 4);
            if (tens == 10)
            {
                tens = 0;
            }
            if (units == 10)
            {
                units = 0;
            }
            else if (units == 0)
            {
                return tens;
            }
            return units + tens * 10;
        }
        public static byte SingleIntToBcd(int data)
        {
            // Inverse of SingleBcdToInt, and values 0–99 round-trip. Inputs of 255 and above
            // return 0xFF.
            if (data >= 255)
                return 255;
            // Zero is stored as 0xA0, because a raw 0 nibble would read as "no digit".
            if (data == 0)
                return 0xa0;
            // One digit goes in the high nibble with a 0 low nibble. For example, 7 gives 0x70.
            if (data < 10)
                return (byte)(data * 16);
            byte tens = (byte)(data / 10);

            byte units = (byte)(data % 10);
            // A units digit of 0 becomes 10, so 40 is stored as 0x4A.
            if (units == 0)
            {
                units = 10;
            }
            if (tens == 0)
            {
                tens = 10;
            }
            return (byte)(tens * 16 + units);
        }
        /// <summary>
        /// Packs two characters per byte, high nibble first. 0 is stored as 10, * as 11 and # as
        /// 12. Unused bytes stay 0, which BcdToStr reads as the end of the string.
        /// </summary>
        public static byte[] StrToBcd(string data, int length)
        {
            byte[] bcdData = new byte[length];

            // The cut to an even count means an odd leftover only exists when the string is
            // shorter than 2 × length. So the last byte written below always stays within the
            // array.
            if (data.Length > length * 2)
            {
                data = data.Substring(0, length * 2);
            }

            //***0占位***
            for (int i = 0; i < length; i++)
                bcdData[i] = 0;
            //***
            ///**单数时候**
            bool isSingle = false;
            string singleChar = "";
            // Odd-length input puts its last character alone in the high nibble of the next byte.
            // For example, "123" gives 0x12 0x30.
            if (data.Length % 2 == 1)
            {
                singleChar = data.Substring(data.Length - 1, 1);
                isSingle = true;

                data = data.Substring(0, data.Length - 1);
            }
            ///*

            for (int i = 0; i < (data.Length / 2); i++)
            {
                string calChar = data.Substring(i * 2, 1);
                // Any character other than a digit, * or # makes byte.Parse throw.
                byte calNum = GetByteFromStr(calChar);

                string plusChar = data.Substring(i * 2 + 1, 1);
                byte plusNum = GetByteFromStr(plusChar);

                // For example, "1230" gives 0x12, 0x3A.
                bcdData[i] = (byte)(calNum * 16 + plusNum);
            }

            ///**单数时候**
            if (isSingle)
            {
                bcdData[data.Length / 2] = (byte)(GetByteFromStr(singleChar) * 16);

            }
            /// * 
            return bcdData;
        }
        /// <summary>
        /// Reverses StrToBcd and stops at the first 0 nibble. For example, 0x12 0x3A 0x00 gives
        /// "1230", and 0x12 0x30 gives "123".
        /// </summary>
        public static string BcdToStr(byte[] data)
        {
            string str = "";
            byte calData;
            byte plusData;
            for (int i = 0; i < data.Length; i++)
            {
                calData = (byte)((data[i] & 0xf0) / 16);
                if (calData == 0)
                {
                    break;
                }
                string calStr = GetStrFromByte(calData);
                str = str + calStr;

                plusData = (byte)(data[i] & 0x0f);
                if (plusData == 0)
                {
                    break;
                }
                string plusStr = GetStrFromByte(plusData);
                str = str + plusStr;
            }
            return str;
        }
        /// <summary>
        /// Maps a single character to a nibble: 0 becomes 10, * becomes 11, # becomes 12, and 1–9
        /// keep their own value.
        /// </summary>
        private static byte GetByteFromStr(string data)
        {
            if (data == "0")
            {
                return 10;
            }
            else if (data == "*")
            {
                return 11;
            }
            else if (data == "#")
            {
                return 12;
            }
            else
                return byte.Parse(data);
        }
        /// <summary>
        /// Inverse of GetByteFromStr. Nibbles 1–9 and 13–15 come out as their decimal text.
        /// </summary>
        private static string GetStrFromByte(byte data)
        {
            if (data == 10)
            {
                return "0";
            }
            else if (data == 11)
            {
                return "*";
            }
            else if (data == 12)
            {
                return "#";
            }
            else
                return data.ToString();
        }
        /// <summary>
        /// With isIgnore0 false, this stops at the first 0 nibble like the static BcdToStr. With
        /// true, it reads every nibble, and a raw 0 also prints as "0".
        /// </summary>
        public string BcdToStr(byte[] data, bool isIgnore0)
        {
            string str = "";
            byte calData;
            byte plusData;
            for (int i = 0; i < data.Length; i++)
            {
                calData = (byte)((data[i] & 0xf0) / 16);
                if (!isIgnore0 && calData == 0)
                {
                    break;
                }
                string calStr = GetStrFromByte1(calData);
                str = str + calStr;

                plusData = (byte)(data[i] & 0x0f);
                if (!isIgnore0 && plusData == 0)
                {
                    break;
                }
                string plusStr = GetStrFromByte1(plusData);
                str = str + plusStr;
            }
            return str;
        }
        private string GetStrFromByte1(byte data)
        {
            // A nibble of 15 produces nothing, so 0xF padding drops out. For example, 0x12 0x3F
            // gives "123".
            if (data == 15)
            {
                return "";
            }
            if (data == 10)
            {
                return "0";
            }
            else if (data == 11)
            {
                return "*";
            }
            else if (data == 12)
            {
                return "#";
            }
            else
                return data.ToString();
        }
        /// <summary>
        /// Same loop as BcdToStr(data, isIgnore0), but nibbles 10–15 become A–F. With isIgnore0
        /// true, the result is the plain hex of the bytes, so 0x1F 0xA0 gives "1FA0".
        /// </summary>
        public string BcdToStrSerialNo(byte[] data, bool isIgnore0)
        {
            string str = "";
            byte calData;
            byte plusData;
            for (int i = 0; i < data.Length; i++)
            {
                calData = (byte)((data[i] & 0xf0) / 16);
                if (!isIgnore0 && calData == 0)
                {
                    break;
                }
                string calStr = GetStrFromByteSerialNo(calData);
                str = str + calStr;

                plusData = (byte)(data[i] & 0x0f);
                if (!isIgnore0 && plusData == 0)
                {
                    break;
                }
                string plusStr = GetStrFromByteSerialNo(plusData);
                str = str + plusStr;
            }
            return str;
        }
        /// <summary>
        /// Nibbles 0–9 become their digit and 10–15 become the letters A–F.
        /// </summary>
        private string GetStrFromByteSerialNo(byte data)
        {
            if (data == 15)
            {
                return "F";
            }
            if (data == 10)
            {
                return "A";
            }
            else if (data == 11)
            {
                return "B";
            }
            else if (data == 12)
            {
                return "C";
            }
            else if (data == 13)
            {
                return "D";
            }
            else if (data == 14)
            {
                return "E";
            }
            else
                return data.ToString();
        }

    }
}
