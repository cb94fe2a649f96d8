/*
 * Grid editor for the t_right table, where each row is a named permission level with sixteen combo
 * columns. Each column holds one level for a direction 0 to 7, either inside or outside a time
 * period, chosen from the LevelLimit bound table. It overrides hooks of UGridJF: InitGridStyle
 * defines the columns, PrepareNewRow fills defaults, PostAddRow opens the new row for editing, and
 * PostSave copies level names into t_user. A new row gets a right_id from
 * CSystemOptionManager.GetMaxValue and the same starting level in every combo column.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYBEMEX.Utility;
using CustomControlLibrary;

namespace CYBEMEX
{
	public class UGridRight : UGridJF
	{
		public int deptId ;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UGridRight()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			// Starts at -1.
			deptId = -1;
			bAllowAdd = true;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// UGridRight
			// 
			this.components = new System.ComponentModel.Container();
		}

		public override void InitGridStyle()
		{			
			// Width 0 together with the Protect setting keeps the id column out of view and
			// uneditable, while it still serves as the key registered at the end.
			cDGridStyle.RegisterCol("right_id","权限ID",0,EColDataType.Text);		
			cDGridStyle.SetColProtectType("right_id",EColProtectType.Protect);			
			cDGridStyle.RegisterCol("right_name","级别名称",100,EColDataType.Text);
			// Level names are limited to 20 characters.
			cDGridStyle.SetColLength("right_name",20);
			cDGridStyle.SetColNullDuplicate("right_name",false,false);

			// Column names follow right plus direction digit plus 0 (inside the period) or 1
			// (outside). All sixteen share the one LevelLimit table, so a change to that table
			// affects every column.
			cDGridStyle.RegisterCol("right00","局向0时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right00",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right01","局向0时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right01",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right10","局向1时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right10",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right11","局向1时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right11",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right20","局向2时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right20",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right21","局向2时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right21",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right30","局向3时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right30",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right31","局向3时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right31",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right40","局向4时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right40",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right41","局向4时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right41",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right50","局向5时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right50",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right51","局向5时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right51",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right60","局向6时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right60",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right61","局向6时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right61",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right70","局向7时段内级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right70",cBindTableManager.GetTable("LevelLimit"));
			cDGridStyle.RegisterCol("right71","局向7时段外级别",100,EColDataType.Combo);
			cDGridStyle.SetColDtTable("right71",cBindTableManager.GetTable("LevelLimit"));

			cDGridStyle.RegisterColKey("right_id");
		}

		/// <summary>
		/// Every new row starts with an empty name and "级别0" in all sixteen level columns, so every
		/// direction and period has the same level until the user edits it.
		/// </summary>
		public override void PrepareNewRow(System.Data.DataRow newRow)
		{
			int id;

			id = CYBEMEX.Utility.CSystemOptionManager.GetMaxValue("t_right","right_id");	
			newRow["right_id"] = id ;
			newRow["right_name"] = "";
			newRow["right00"] = "级别0";
			newRow["right01"] = "级别0";
			newRow["right10"] = "级别0";
			newRow["right11"] = "级别0";
			newRow["right20"] = "级别0";
			newRow["right21"] = "级别0";
			newRow["right30"] = "级别0";
			newRow["right31"] = "级别0";
			newRow["right40"] = "级别0";
			newRow["right41"] = "级别0";
			newRow["right50"] = "级别0";
			newRow["right51"] = "级别0";
			newRow["right60"] = "级别0";
			newRow["right61"] = "级别0";
			newRow["right70"] = "级别0";
			newRow["right71"] = "级别0";
		}


		/// <summary>
		/// No column gets a modify context menu.
		/// </summary>
		public override System.Windows.Forms.ContextMenu GetModifyContextMenu(string colName)
		{
			return null;
		}
		#endregion

		/// <summary>
		/// Assumes the new row was appended, so the last row is selected; editing then opens at
		/// column 2 in fgGrid's own numbering.
		/// </summary>
		public override void PostAddRow(System.Data.DataRow newRow)
		{
			fgGrid.Row = fgGrid.Rows.Count -1;
			Edit(fgGrid.Row,2);
		}

		/// <summary>
		/// Rewrites normal_level and delete_level in every t_user row from the t_right name whose
		/// right_id matches normal_id or delete_id, so renamed levels reach users. A user whose id
		/// matches no t_right row gets NULL, which is how a correlated subquery with no result
		/// behaves. The two updates run as separate statements.
		/// </summary>
		protected override void PostSave()
		{
			string strSQL = "update t_user set normal_level = (select right_name from t_right where normal_id = right_id)";
			CDBService.ExecuteNonQuery(strSQL);
			strSQL = "update t_user set delete_level = (select right_name from t_right where delete_id = right_id)";
			CDBService.ExecuteNonQuery(strSQL);
		}
	}
}
