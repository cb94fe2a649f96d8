/*
 * Builds a device download packet that carries a phone number and the rights levels from one
 * t_right row, and sends it through the CFrameManager given to the constructor. GetDedustByte
 * reads the row with the reader helper that matches CDBService.UseDBType. It maps each of the
 * row's 16 level columns to a byte with CBindTableManager.GetIndex under the LevelLimit category
 * and wraps the resulting 32-byte block in a 43-byte packet. DedustUserLevel returns -2 when no
 * packet could be built; otherwise it returns whatever DownloadPara returns.
 */
namespace CYBEMEX
{
    using CYBEMEX.UDP;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Text;

    public class CDedustManager
    {
        /// <summary>
        /// Set only by the constructor; DedustUserLevel sends every packet through it.
        /// </summary>
        private CFrameManager cFrameManager = null;

        public CDedustManager(CFrameManager cFrameManager)
        {
            this.cFrameManager = cFrameManager;
        }

        /// <summary>
        /// tel and rightId only shape the packet, and deviceID only selects where DownloadPara
        /// sends it.
        /// </summary>
        public int DedustUserLevel(string tel, int rightId, int deviceID)
        {
            byte[] packet = GetDedustByte(tel, rightId);
            if (packet == null)
            {
                return -2;
            }
            return this.cFrameManager.DownloadPara(packet, deviceID);
        }

        /// <summary>
        /// tel is converted with a length argument of 9, and the copy loop below reads exactly nine
        /// bytes of the result, so StrToBcd must return at least nine. Returns null when the reader
        /// helper returns null or the query finds no row.
        /// </summary>
        public static byte[] GetDedustByte(string tel, int rightId)
        {
            byte[] telBcd = CFrameManager.StrToBcd(tel, 9);
            CBindTableManager bindTableManager = new CBindTableManager();
            byte[] rightsBlock = null;
            // rightId is an int, so its text holds only digits and an optional sign. The column
            // list fixes reader ordinals 0 to 15 as right00, right01, right10 and so on through
            // right71.
            string commandText = "select right00, right01,right10,right11,right20,right21,right30,right31,right40, right41,right50,right51,right60,right61,right70,right71 from t_right where right_id = " + rightId.ToString();
            // Compared case-sensitively here, so only the exact value access takes the OleDb path.
            if (CDBService.UseDBType == "access")
            {
                // ExecuteReader uses its own Access connection. The Close in finally ends the
                // reader but leaves that connection open until the next ExecuteReader or
                // CloseDataBaseReader.
                OleDbDataReader reader = CDBService.ExecuteReader(commandText);
                if (reader != null)
                {
                    try
                    {
                        if (reader.Read())
                        {
                            // The block is eight 4-byte groups: a tag from 2 to 9, the count 2, then
                            // the LevelLimit indexes for one column pair. Group k starts at byte 4*k,
                            // so the tag-9 group sits at bytes 28-31 (39-42 in the packet). GetString
                            // throws on a NULL column.
                            rightsBlock = new byte[32];
                            rightsBlock[0] = 2;
                            rightsBlock[1] = 2;
                            rightsBlock[2] = bindTableManager.GetIndex("LevelLimit", reader.GetString(0));
                            rightsBlock[3] = bindTableManager.GetIndex("LevelLimit", reader.GetString(1));
                            rightsBlock[4] = 3;
                            rightsBlock[5] = 2;
                            rightsBlock[6] = bindTableManager.GetIndex("LevelLimit", reader.GetString(2));
                            rightsBlock[7] = bindTableManager.GetIndex("LevelLimit", reader.GetString(3));
                            rightsBlock[8] = 4;
                            rightsBlock[9] = 2;
                            rightsBlock[10] = bindTableManager.GetIndex("LevelLimit", reader.GetString(4));
                            rightsBlock[11] = bindTableManager.GetIndex("LevelLimit", reader.GetString(5));
                            rightsBlock[12] = 5;
                            rightsBlock[13] = 2;
                            rightsBlock[14] = bindTableManager.GetIndex("LevelLimit", reader.GetString(6));
                            rightsBlock[15] = bindTableManager.GetIndex("LevelLimit", reader.GetString(7));
                            rightsBlock[16] = 6;
                            rightsBlock[17] = 2;
                            rightsBlock[18] = bindTableManager.GetIndex("LevelLimit", reader.GetString(8));
                            rightsBlock[19] = bindTableManager.GetIndex("LevelLimit", reader.GetString(9));
                            rightsBlock[20] = 7;
                            rightsBlock[21] = 2;
                            rightsBlock[22] = bindTableManager.GetIndex("LevelLimit", reader.GetString(10));
                            rightsBlock[23] = bindTableManager.GetIndex("LevelLimit", reader.GetString(11));
                            rightsBlock[24] = 8;
                            rightsBlock[25] = 2;
                            rightsBlock[26] = bindTableManager.GetIndex("LevelLimit", reader.GetString(12));
                            rightsBlock[27] = bindTableManager.GetIndex("LevelLimit", reader.GetString(13));
                            rightsBlock[28] = 9;
                            rightsBlock[29] = 2;
                            rightsBlock[30] = bindTableManager.GetIndex("LevelLimit", reader.GetString(14));
                            rightsBlock[31] = bindTableManager.GetIndex("LevelLimit", reader.GetString(15));
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }
            else
            {
                // ExecuteReaderSQL opens its reader with CloseConnection, so the Close in finally
                // also closes this connection.
                SqlDataReader sqlReader = CDBService.ExecuteReaderSQL(commandText);
                if (sqlReader != null)
                {
                    try
                    {
                        if (sqlReader.Read())
                        {
                            // Same layout as the Access branch: ordinals 2k and 2k+1 land in group
                            // k with tag k+2. For example, right30 and right31 (ordinals 6 and 7)
                            // fill bytes 14 and 15, after tag 5 at byte 12 and the count at byte
                            // 13.
                            rightsBlock = new byte[32];
                            rightsBlock[0] = 2;
                            rightsBlock[1] = 2;
                            rightsBlock[2] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(0));
                            rightsBlock[3] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(1));
                            rightsBlock[4] = 3;
                            rightsBlock[5] = 2;
                            rightsBlock[6] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(2));
                            rightsBlock[7] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(3));
                            rightsBlock[8] = 4;
                            rightsBlock[9] = 2;
                            rightsBlock[10] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(4));
                            rightsBlock[11] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(5));
                            rightsBlock[12] = 5;
                            rightsBlock[13] = 2;
                            rightsBlock[14] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(6));
                            rightsBlock[15] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(7));
                            rightsBlock[16] = 6;
                            rightsBlock[17] = 2;
                            rightsBlock[18] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(8));
                            rightsBlock[19] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(9));
                            rightsBlock[20] = 7;
                            rightsBlock[21] = 2;
                            rightsBlock[22] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(10));
                            rightsBlock[23] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(11));
                            rightsBlock[24] = 8;
                            rightsBlock[25] = 2;
                            rightsBlock[26] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(12));
                            rightsBlock[27] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(13));
                            rightsBlock[28] = 9;
                            rightsBlock[29] = 2;
                            rightsBlock[30] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(14));
                            rightsBlock[31] = bindTableManager.GetIndex("LevelLimit", sqlReader.GetString(15));
                        }
                    }
                    finally
                    {
                        sqlReader.Close();
                    }
                }
            }
            if (rightsBlock == null)
            {
                return null;
            }
            // Byte 0 is 0x70, byte 1 is 1, bytes 2-10 hold the BCD number and bytes 11-42 the
            // rights block: 2 + 9 + 32 = 43.
            byte[] packet = new byte[43];
            packet[0] = 0x70;
            packet[1] = 1;
            for (int i = 0; i < 9; i++)
            {
                packet[2 + i] = telBcd[i];
            }
            for (int j = 0; j < 32; j++)
            {
                packet[11 + j] = rightsBlock[j];
            }
            return packet;
        }
    }
}
