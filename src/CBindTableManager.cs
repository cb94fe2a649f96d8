/*
 * Supplies short lists of display strings as single-column DataTables, whose one column is "name",
 * for binding to selection controls. Three static methods build fixed tables of settlement,
 * call-billing and open/lock options. A fourth static method reads permission names from the
 * database. Instances keep named string arrays in arrayTableArray, and GetString, GetIndex and
 * GetTable all reach them through GetArray's lookup by name, trading between an element's position
 * and its text.
 */
namespace CYBEMEX {
	/// <summary>
	/// 绑定列表管理器
	/// </summary>
	public class CBindTableManager {
		private string[] arrayYesNo;
        private string[] arrayLevelLimit;
		/// <summary>
		/// Registers only the eight-entry level array, under "LevelLimit", so that is the one name
		/// GetArray can find; arrayTableArray already exists here because field initializers run
		/// before the constructor body.
		/// </summary>
		public CBindTableManager() {
			arrayYesNo = new string[2];
			arrayYesNo[0] = "否";
			arrayYesNo[1] = "是";
			arrayLevelLimit = new string[8];
            arrayLevelLimit[0] = "级别0";
            arrayLevelLimit[1] = "级别1";
            arrayLevelLimit[2] = "级别2";
            arrayLevelLimit[3] = "级别3";
            arrayLevelLimit[4] = "级别4";
            arrayLevelLimit[5] = "级别5";
            arrayLevelLimit[6] = "级别6";
            arrayLevelLimit[7] = "级别7";
			arrayTableArray.Add(new CTableArray(arrayLevelLimit, "LevelLimit"));
		}
		/// <summary>
		/// Rows keep insertion order, so positions 0, 1 and 2 hold the three settlement options;
		/// every table builder here uses this same single "name" column layout.
		/// </summary>
		public static System.Data.DataTable GetTablePayType() {
			System.Data.DataTable table;
			System.Data.DataColumn column;
			System.Data.DataRow row;
			// Create new DataTable instance.
			table = new System.Data.DataTable();
			// Create new DataColumn, set DataType, add to DataTable.
			column = new System.Data.DataColumn("name",
				System.Type.GetType("System.String"));
			table.Columns.Add(column);
			// Create new DataRow objects and add to DataTable.
			row = table.NewRow();
			row[0] = "押金结算";
			table.Rows.Add(row);
			row = table.NewRow();
			row[0] = "按月结算";
			table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "随时结算";
            table.Rows.Add(row);
			return table; 
		}
        /// <summary>
        /// Three fixed rows at positions 0 to 2, built the same way as GetTablePayType.
        /// </summary>
        public static System.Data.DataTable GetTableIsFree() {
            System.Data.DataTable table;
            System.Data.DataColumn column;
            System.Data.DataRow row;
            // Create new DataTable instance.
            table = new System.Data.DataTable();
            // Create new DataColumn, set DataType, add to DataTable.
            column = new System.Data.DataColumn("name",
                System.Type.GetType("System.String"));
            table.Columns.Add(column);
            // Create new DataRow objects and add to DataTable.
            row = table.NewRow();
            row[0] = "呼出计费";
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "呼出不计费";
            table.Rows.Add(row);
            row = table.NewRow();
            row[0] = "呼出仅收长途";
            table.Rows.Add(row);
            return table;
        }
		/// <summary>
		/// Two fixed rows: position 0 is 开通 and position 1 is 闭锁.
		/// </summary>
		public static System.Data.DataTable GetTableLock() {
			System.Data.DataTable table;
			System.Data.DataColumn column;
			System.Data.DataRow row;
			// Create new DataTable instance.
			table = new System.Data.DataTable();
			// Create new DataColumn, set DataType, add to DataTable.
			column = new System.Data.DataColumn("name",
				System.Type.GetType("System.String"));
			table.Columns.Add(column);
			// Create new DataRow objects and add to DataTable.
			row = table.NewRow();
			row[0] = "开通";
			table.Rows.Add(row);
			row = table.NewRow();
			row[0] = "闭锁";
			table.Rows.Add(row);
			return table; 
		}
		/// <summary>
		/// Linear search by string equality that returns the first matching position, or 0 when
		/// nothing matches, so an unknown value maps to the same index as the first entry; for
		/// LevelLimit, "级别3" gives 3 and "x" gives 0.
		/// </summary>
		private int GetArrayIndex(string[] arrayValue, string colValue) {
			for (int i = 0; i < arrayValue.Length; i++) {
				if (arrayValue[i] == colValue) return i;
			}
			return 0;
		}
		/// <summary>
		/// An index at or past the end is reported to CErrorService with the index as text, and the
		/// first entry is returned instead; for LevelLimit, 5 gives "级别5", while 9 reports "9" and
		/// gives "级别0".
		/// </summary>
		private string GetArrayString(string[] arrayValue, int index) {
			if (index < arrayValue.Length) return arrayValue[index];
			else {
				CErrorService.ProcessError(index.ToString());
				return arrayValue[0];
			}
		}
		
		/// <summary>
		/// Scans the registered arrays in order and returns the first whose name matches exactly;
		/// an unknown name is reported through CErrorService.ProcessCommError and yields null.
		/// </summary>
		private string[] GetArray(string arrayName) {
			for (int i = 0; i < arrayTableArray.Count; i++) {
				CTableArray tableArray = arrayTableArray[i] as CTableArray;
				if (tableArray.arrayName == arrayName) {
					return tableArray.array;
				}
			}
			CErrorService.ProcessCommError(arrayName);
			return null;
		}

		/// <summary>
		/// 获得字符串
		/// </summary>
		/// <param name="arrayName">数组名</param>
		/// <param name="index">索引</param>
		/// <returns>字符串</returns>
		public string GetString(string arrayName, int index) {
			string[] arrayValue = GetArray(arrayName);
			return GetArrayString(arrayValue, index);
		}

		/// <summary>
		/// 获得索引
		/// </summary>
		/// <param name="arrayName">数组名</param>
		/// <param name="colValue">列值</param>
		/// <returns>索引</returns>
		public byte GetIndex(string arrayName, string colValue) {
			string[] arrayValue = GetArray(arrayName);
			// The position is narrowed to byte; LevelLimit positions run from 0 to 7.
			return (byte)GetArrayIndex(arrayValue, colValue);
		}
		
		/// <summary>
		/// 数组转换为表
		/// </summary>
		/// <param name="arrayName">数组名</param>
		/// <returns>表</returns>
		public System.Data.DataTable GetTable(string arrayName) {
			System.Data.DataTable table;
			System.Data.DataColumn column;
			System.Data.DataRow row;
			// Create new DataTable instance.
			table = new System.Data.DataTable();
			// Create new DataColumn, set DataType, add to DataTable.
			column = new System.Data.DataColumn("name",
				System.Type.GetType("System.String"));
			table.Columns.Add(column);
			// Create new DataRow objects and add to DataTable.
			string[] array = GetArray(arrayName);
			// One row per array element, in array order, so row i holds element i.
			for (int i = 0; i < array.Length; i++) {
				row = table.NewRow();
				row[0] = array[i];
				table.Rows.Add(row);
			}
			return table;
		}

        /// <summary>
        /// 获得权限表
        /// </summary>
        /// <returns>权限表</returns>
        public static System.Data.DataTable GetTableRight() {
            // Reads every right_name from t_right into a list, then copies the names into rows in
            // read order. The reader comes from CDBService's OleDb call when UseDBType is "access"
            // and from its SqlClient call otherwise. If the call returns null, the table comes
            // back with its column but no rows.
            System.Data.DataTable table;
            System.Data.DataColumn column;
            System.Data.DataRow row;
            // Create new DataTable instance.
            table = new System.Data.DataTable();
            // Create new DataColumn, set DataType, add to DataTable.
            column = new System.Data.DataColumn("name",
                System.Type.GetType("System.String"));
            table.Columns.Add(column);
            string strDBCmd = "select right_name from t_right;";
            string rightName = "";
            System.Collections.ArrayList arrRight = new System.Collections.ArrayList();
            if (CDBService.UseDBType == "access") {
                System.Data.OleDb.OleDbDataReader reader = CDBService.ExecuteReader(strDBCmd);
                if (reader != null) {
                    while (reader.Read()) {
                        rightName = reader.GetString(0);
                        arrRight.Add(rightName);
                    }
                    reader.Close();
                }
            }
            else {
                System.Data.SqlClient.SqlDataReader reader = CDBService.ExecuteReaderSQL(strDBCmd);
                if (reader != null) {
                    while (reader.Read()) {
                        rightName = reader.GetString(0);
                        arrRight.Add(rightName);
                    }
                    reader.Close();
                }
            }
            for (int i = 0; i < arrRight.Count; i++) {
                row = table.NewRow();
                row[0] = arrRight[i];
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Holds the CTableArray entries that GetArray searches; the constructor fills it.
        /// </summary>
        private System.Collections.ArrayList arrayTableArray = new System.Collections.ArrayList();
        /// <summary>
        /// Pairs a string array with the name it is looked up by; the array reference is stored as
        /// given.
        /// </summary>
        private class CTableArray {
            //构造函数
            public CTableArray(string[] arrayStr, string strArrayName) {
                array = arrayStr;
                arrayName = strArrayName;
            }
            public string[] array;
            public string arrayName;
        }
	}
}
