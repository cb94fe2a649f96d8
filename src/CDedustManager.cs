namespace CYBEMEX
{
    using CYBEMEX.UDP;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Text;

    public class CDedustManager
    {
        private CFrameManager cFrameManager = null;

        public CDedustManager(CFrameManager cFrameManager)
        {
            this.cFrameManager = cFrameManager;
        }

        /// <summary>
        /// Returns -2 when no t_right row exists for rightId or the query failed. Otherwise returns
        /// whatever DownloadPara reports for the device.
        /// </summary>
        public int DedustUserLevel(string tel, int rightId, int deviceID)
        {
            byte[] buff = GetDudustByte(tel, rightId);
            if (buff == null)
            {
                return -2;
            }
            return this.cFrameManager.DownloadPara(buff, deviceID);
        }

        /// <summary>
        /// Builds a 43-byte packet: bytes 0-1 are a fixed header, bytes 2-10 hold tel as nine BCD
        /// bytes, and bytes 11-42 hold the 32-byte rights block (2 + 9 + 32 = 43). Returns null
        /// when no row is found.
        /// </summary>
        public static byte[] GetDudustByte(string tel, int rightId)
        {
            byte[] buffer = CFrameManager.StrToBcd(tel, 9);
            CBindTableManager manager = new CBindTableManager();
            byte[] buffer2 = null;
            // Column order matters, because each rightN0/rightN1 pair fills one group of the
            // rights block in sequence.
            string commandText = "select right00, right01,right10,right11,right20,right21,right30,right31,right40, right41,right50,right51,right60,right61,right70,right71 from t_right where right_id = " + rightId.ToString();
            // Only the exact lowercase "access" selects the OleDb branch here.
            if (CDBService.UseDBType == "access")
            {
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
                            buffer2 = new byte[0x20];
                            buffer2[0] = 2;
                            buffer2[1] = 2;
                            buffer2[2] = manager.GetIndex("LevelLimit", reader.GetString(0));
                            buffer2[3] = manager.GetIndex("LevelLimit", reader.GetString(1));
                            buffer2[4] = 3;
                            buffer2[5] = 2;
                            buffer2[6] = manager.GetIndex("LevelLimit", reader.GetString(2));
                            buffer2[7] = manager.GetIndex("LevelLimit", reader.GetString(3));
                            buffer2[8] = 4;
                            buffer2[9] = 2;
                            buffer2[10] = manager.GetIndex("LevelLimit", reader.GetString(4));
                            buffer2[11] = manager.GetIndex("LevelLimit", reader.GetString(5));
                            buffer2[12] = 5;
                            buffer2[13] = 2;
                            buffer2[14] = manager.GetIndex("LevelLimit", reader.GetString(6));
                            buffer2[15] = manager.GetIndex("LevelLimit", reader.GetString(7));
                            buffer2[0x10] = 6;
                            buffer2[0x11] = 2;
                            buffer2[0x12] = manager.GetIndex("LevelLimit", reader.GetString(8));
                            buffer2[0x13] = manager.GetIndex("LevelLimit", reader.GetString(9));
                            buffer2[20] = 7;
                            buffer2[0x15] = 2;
                            buffer2[0x16] = manager.GetIndex("LevelLimit", reader.GetString(10));
                            buffer2[0x17] = manager.GetIndex("LevelLimit", reader.GetString(11));
                            buffer2[0x18] = 8;
                            buffer2[0x19] = 2;
                            buffer2[0x1a] = manager.GetIndex("LevelLimit", reader.GetString(12));
                            buffer2[0x1b] = manager.GetIndex("LevelLimit", reader.GetString(13));
                            buffer2[0x1c] = 9;
                            buffer2[0x1d] = 2;
                            buffer2[30] = manager.GetIndex("LevelLimit", reader.GetString(14));
                            buffer2[0x1f] = manager.GetIndex("LevelLimit", reader.GetString(15));
                        }
                    }
                    finally
                    {
                        // This reader does not own its connection, which stays open until the next
                        // ExecuteReader call replaces it.
                        reader.Close();
                    }
                }
            }
            else
            {
                // This reader was opened with CloseConnection, so closing it below also closes its
                // connection.
                SqlDataReader reader2 = CDBService.ExecuteReaderSQL(commandText);
                if (reader2 != null)
                {
                    try
                    {
                        if (reader2.Read())
                        {
                            buffer2 = new byte[0x20];
                            buffer2[0] = 2;
                            buffer2[1] = 2;
                            buffer2[2] = manager.GetIndex("LevelLimit", reader2.GetString(0));
                            buffer2[3] = manager.GetIndex("LevelLimit", reader2.GetString(1));
                            buffer2[4] = 3;
                            buffer2[5] = 2;
                            buffer2[6] = manager.GetIndex("LevelLimit", reader2.GetString(2));
                            buffer2[7] = manager.GetIndex("LevelLimit", reader2.GetString(3));
                            buffer2[8] = 4;
                            buffer2[9] = 2;
                            buffer2[10] = manager.GetIndex("LevelLimit", reader2.GetString(4));
                            buffer2[11] = manager.GetIndex("LevelLimit", reader2.GetString(5));
                            buffer2[12] = 5;
                            buffer2[13] = 2;
                            buffer2[14] = manager.GetIndex("LevelLimit", reader2.GetString(6));
                            buffer2[15] = manager.GetIndex("LevelLimit", reader2.GetString(7));
                            buffer2[0x10] = 6;
                            buffer2[0x11] = 2;
                            buffer2[0x12] = manager.GetIndex("LevelLimit", reader2.GetString(8));
                            buffer2[0x13] = manager.GetIndex("LevelLimit", reader2.GetString(9));
                            buffer2[20] = 7;
                            buffer2[0x15] = 2;
                            buffer2[0x16] = manager.GetIndex("LevelLimit", reader2.GetString(10));
                            buffer2[0x17] = manager.GetIndex("LevelLimit", reader2.GetString(11));
                            buffer2[0x18] = 8;
                            buffer2[0x19] = 2;
                            buffer2[0x1a] = manager.GetIndex("LevelLimit", reader2.GetString(12));
                            buffer2[0x1b] = manager.GetIndex("LevelLimit", reader2.GetString(13));
                            buffer2[0x1c] = 9;
                            buffer2[0x1d] = 2;
                            buffer2[30] = manager.GetIndex("LevelLimit", reader2.GetString(14));
                            buffer2[0x1f] = manager.GetIndex("LevelLimit", reader2.GetString(15));
                        }
                    }
                    finally
                    {
                        reader2.Close();
                    }
                }
            }
            if (buffer2 == null)
            {
                return null;
            }
            byte[] sourceArray = new byte[0x2b];
            sourceArray[0] = 0x70;
            sourceArray[1] = 1;
            for (int i = 0; i < 9; i++)
            {
                // Reads exactly nine bytes from the StrToBcd result.
                sourceArray[2 + i] = buffer[i];
            }
            for (int j = 0; j < 0x20; j++)
            {
                sourceArray[11 + j] = buffer2[j];
            }
            return sourceArray;
        }
    }
}
