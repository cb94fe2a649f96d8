/*
 * Edits the fee-rate rows for one fee type and one fee code in a grid derived from UGridFL.
 * InitGridStyle registers the thirteen columns and their limits. PrepareNewRow fills in a new
 * row's ID, type and code, and copies its rates from the last existing row; PostAddRow then moves
 * the cursor onto that row. ValidationData checks an edited area_code against t_fee so that a
 * prefix is not repeated within the same fee code. GetModifyContextMenu offers menuModify only on
 * the rate columns. Set feeType and feeCode before rows are added, because new rows and the
 * duplicate check both read them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace CYBEMEX
{
	/// <summary>
	/// UGridFLFee 的摘要说明。
	/// </summary>
	public class UGridFLFee : UGridFL
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Copied into each new row's fee_type column; a value of 8 also makes ValidationData
		/// accept every edit without checking.
		/// </summary>
		public int feeType = 0;			//费率类型
		/// <summary>
		/// Copied into each new row's fee_code column, and used to limit the duplicate area_code
		/// query to rows with the same code.
		/// </summary>
		public int feeCode = 0;			//计费码
		/// <summary>
		/// Static, so it is shared by every instance; the constructor sets it to true and nothing
		/// here sets it back.
		/// </summary>
		public static bool isExist = false;

		public UGridFLFee()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			isExist = true;
			bAllowAdd = true;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// UGridFLFee
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		public override void InitGridStyle()
		{
			//第1列ID
			cDGridStyle.RegisterCol("ID","ID",0,EColDataType.Text);
			// ID, fee_code and fee_type are registered with width 0 and always protected;
			// PrepareNewRow supplies their values.
			cDGridStyle.SetColProtectType("ID", EColProtectType.AlwaysProtect);
			//第2列计费码
			cDGridStyle.RegisterCol("fee_code","计费码",0,EColDataType.Text);
			cDGridStyle.SetColProtectType("fee_code", EColProtectType.AlwaysProtect);
			//第3列费率类型
			cDGridStyle.RegisterCol("fee_type","费率类型",0,EColDataType.Text);
			cDGridStyle.SetColProtectType("fee_type", EColProtectType.AlwaysProtect);
			//第4列费率字头
			cDGridStyle.RegisterCol("area_code","费率字头",100,EColDataType.Text);
			cDGridStyle.SetColNullDuplicate("area_code", false, false);
			cDGridStyle.SetColLength("area_code",20);

			//第5列地名
			cDGridStyle.RegisterCol("area_name","地名",300,EColDataType.Text);
			cDGridStyle.SetColLength("area_name",30);
			//第6列首次价(元)
			cDGridStyle.RegisterCol("first_price","首次价(元)",100,EColDataType.Decimal);
			cDGridStyle.SetColNumRange("first_price", 0, 999999, false);
			// The format affects only how money columns are shown, with two decimals; the allowed
			// range is set separately through cDGridStyle.
			fgGrid.Cols["first_price"].Format = "0.00";
			//第7列首次时(秒)
			cDGridStyle.RegisterCol("first_time","首次时(秒)",100,EColDataType.Number);
			cDGridStyle.SetColNumRange("first_time", 0, 999999, false);
			//第8列单次价(元)
			cDGridStyle.RegisterCol("price","单次价(元)",100,EColDataType.Decimal);
			cDGridStyle.SetColNumRange("price", 0, 999999, false);
			fgGrid.Cols["price"].Format = "0.00";
			//第9列单次时(秒)
			cDGridStyle.RegisterCol("time_long","单次时(秒)",100,EColDataType.Number);
			cDGridStyle.SetColNumRange("time_long", 0, 999999, false);
			//第10列手续费(元)
			cDGridStyle.RegisterCol("poundage","手续费(元)",100,EColDataType.Decimal);
			cDGridStyle.SetColNumRange("poundage", 0, 999999, false);
			fgGrid.Cols["poundage"].Format = "0.00";
			//第11列附加费(%)
			cDGridStyle.RegisterCol("extra_fee","附加费(%)",100,EColDataType.Decimal);
			// The two extra-fee columns allow values up to 65535, rather than the 999999 used by
			// the price and time columns.
			cDGridStyle.SetColNumRange("extra_fee", 0, 65535, false);
			fgGrid.Cols["extra_fee"].Format = "0.00";
			//第12列附加费(元/次)
			cDGridStyle.RegisterCol("extra_time","附加费(元/次)",100,EColDataType.Decimal);
			cDGridStyle.SetColNumRange("extra_time", 0, 65535, false);
			fgGrid.Cols["extra_time"].Format = "0.00";
			//第13列折价方案
			cDGridStyle.RegisterCol("discount_mode","折价方案",100,EColDataType.Number);
			cDGridStyle.SetColNumRange("discount_mode", 0, 7, false);

			//设置多列关键列
			cDGridStyle.RegisterColKey("ID");
		}

		/// <summary>
		/// 新增行时填充ID、费率类型、计费码，并以最后一行的费率数据作为默认值
		/// </summary>
		/// <param name="newRow"></param>
		public override void PrepareNewRow(DataRow newRow)
		{
			// The new ID is the current largest t_fee id plus one, so a largest id of 41 gives 42.
			int newId = CYBEMEX.Utility.CSystemOptionManager.GetMaxValue("t_fee", "id" );
			newRow["ID"] = newId;
			newRow["fee_type"] = feeType;
			newRow["fee_code"] = feeCode;

			// With no earlier row to copy from, every rate starts at 0 and the prefix and name
			// start empty.
			if (dtDataTable.Rows.Count == 0)
			{
				newRow["area_code"] = "";
				newRow["area_name"] = "";
				newRow["first_price"] = 0;
				newRow["first_time"] = 0;
				newRow["price"] = 0;
				newRow["time_long"] = 0;
				newRow["poundage"] = 0;
				newRow["extra_fee"] = 0;
				newRow["extra_time"] = 0;
				newRow["discount_mode"] = 0;
			}
			else
			{
				// Otherwise the eight rate columns are copied from the last row in dtDataTable;
				// area_code and area_name are not set here.
				int i = dtDataTable.Rows.Count - 1;
				newRow["first_price"] = dtDataTable.Rows[i]["first_price"];
				newRow["first_time"] = dtDataTable.Rows[i]["first_time"];
				newRow["price"] = dtDataTable.Rows[i]["price"];
				newRow["time_long"] = dtDataTable.Rows[i]["time_long"];
				newRow["poundage"] = dtDataTable.Rows[i]["poundage"];
				newRow["extra_fee"] = dtDataTable.Rows[i]["extra_fee"];
				newRow["extra_time"] = dtDataTable.Rows[i]["extra_time"];
				newRow["discount_mode"] = dtDataTable.Rows[i]["discount_mode"];
			}
		}

		public override void PostRetrieve()
		{
			// Runs after each retrieve and narrows area_name from its registered width of 300 to
			// 140.
			this.fgGrid.Cols["area_name"].WidthDisplay = 140;
		}


		public override void PostAddRow(DataRow newRow)
		{
			// Moves to the new last row and opens column 4 for editing, so typing can start at
			// once.
			fgGrid.Row = fgGrid.Rows.Count-1;			//选中新增行最后一行
			Edit(fgGrid.Row, 4);				//直接进入编辑状态
		}
		/// <summary>
		/// 数据合法性验证
		/// </summary>
		/// <param name="row"></param>
		/// <param name="colName"></param>
		/// <returns>1-正确,-1-错误,-2-中断数据校验刷新</returns>
		public override int ValidationData(int row, string colName, string dataValue)
		{
			// A blank value, or any value when the fee type is 8, is accepted without a database
			// check.
			if(dataValue.Trim() == "")
				return 1;

			if(feeType == 8)
				return 1;

			string sqlStr = "";
			// Reads column 1 of the grid row at row + 1 as the row's ID; when it is not empty, the
			// query leaves that ID out so a row does not count against itself.
			string rowId = fgGrid[row + 1, 1].ToString();

			if (colName == "area_code")					//检验区号
			{
				// Single quotes are doubled so the prefix can sit inside the quoted SQL literal;
				// the ID is parsed to an int before it is appended.
				string safeValue = dataValue.Replace("'", "''");
				if (rowId == "")
					sqlStr = "select count(*) from t_fee where area_code = '" +  safeValue + "' and fee_code = " + feeCode;
				else
					sqlStr = "select count(*) from t_fee where area_code = '" +  safeValue + "' and fee_code = " + feeCode + " and ID <> " + int.Parse(rowId.Trim());

				object count =  CDBService.ExecuteScalar(sqlStr);
				// A result that prints as empty is treated as no match, and the edit is accepted.
				if (count.ToString() != "")
				{
					// Any matching row in the same fee code means the prefix is taken.
					// Returning -1 rejects the edit.
					if (count.ToString() != "0")
					{
						MessageBox.Show("此费率字头已存在,不能重复!");
						return -1;
					}
				}
			}

			return 1;
		}

		public override ContextMenu GetModifyContextMenu(string colName)
		{
			// Only the eight numeric rate columns get menuModify; ID, code, type, prefix and name
			// return null.
			if(colName == "first_price" ||
				colName == "first_time" ||
				colName == "price" ||
				colName == "time_long" ||
				colName == "poundage" ||
				colName == "extra_fee" ||
				colName == "extra_time" ||
				colName == "discount_mode")
			{
				return menuModify;
			}
			else
				return null;

		}
	}
}
