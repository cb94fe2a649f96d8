/*
 * Sets up a grid of user records on top of UGridJF and reacts to edits made in it. InitGridStyle
 * registers each column with its caption, width, type, edit protection, length or numeric range
 * and combo source, then makes user_id the key. GetModifyContextMenu offers the shared modify menu
 * only for a fixed set of column names. PostAddRow puts a new row straight into editing on the
 * name cell. PostModifyRow turns a chosen level name back into its numeric id in a paired column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using CustomControlLibrary;

namespace CYBEMEX
{
	/// <summary>
	/// UGrid 的摘要说明。
	/// </summary>
	public class UGridUser : UGridJF
	{
		private System.ComponentModel.IContainer components = null;
        //当前设置的部门Id，用于方便外部显示用户管理界面对应某条部门数据，
        //比如主机界面的终端查询
        public int   deptId  = -1;
		
		public UGridUser()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
            // Turns on row adding for this grid; the flag belongs to the base class.
            bAllowAdd = true;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose; the finalizer path
			// goes straight to the base class.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.fgGrid)).BeginInit();
			// 
			// fgGrid
			// 
			this.fgGrid.Name = "fgGrid";
			this.fgGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fgGrid_OwnerDrawCell);
			this.fgGrid.GridChanged += new C1.Win.C1FlexGrid.GridChangedEventHandler(this.fgGrid_GridChanged);
			// 
			// UGridUser
			// 
			this.Name = "UGridUser";
			((System.ComponentModel.ISupportInitialize)(this.fgGrid)).EndInit();
		}
		#endregion
		public override void InitGridStyle()
		{
			cDGridStyle.RegisterCol("user_id","用户ID",0,EColDataType.Text);
			cDGridStyle.SetColProtectType("user_id",EColProtectType.AlwaysProtect);
            
			cDGridStyle.RegisterCol("user_name","用户名称",100,EColDataType.Text);
			cDGridStyle.SetColLength("user_name",40);

 			cDGridStyle.RegisterCol("dept_id","部门名称",0,EColDataType.Text); 
 
			cDGridStyle.RegisterCol("tel1","终端号码1",100,EColDataType.Text);	
			cDGridStyle.SetColProtectType("tel1",EColProtectType.AlwaysProtect);

			cDGridStyle.RegisterCol("tel2","终端号码2",100,EColDataType.Text);	
			cDGridStyle.SetColProtectType("tel2",EColProtectType.AlwaysProtect);

			cDGridStyle.RegisterCol("tel3","电话号码2",0,EColDataType.Text);	
 			cDGridStyle.RegisterCol("tel4","电话号码3",0,EColDataType.Text);//不显示
 
			cDGridStyle.RegisterCol("deposit_amount","押金余额",100,EColDataType.Decimal );
			cDGridStyle.SetColProtectType("deposit_amount",EColProtectType.AlwaysProtect);
			// Shows two decimals, so 12.5 displays as 12.50; the same format is set on every money
			// column below.
			fgGrid.Cols["deposit_amount"].Format = "0.00";

			cDGridStyle.RegisterCol("allow_amount","允许透支额",100,EColDataType.Decimal);	
			// allow_amount gets the numeric range 0 to 999999, as do rent, new_rent and lx_rent
			// below.
			cDGridStyle.SetColNumRange("allow_amount",0,999999,false);	
			fgGrid.Cols["allow_amount"].Format = "0.00";
			
			cDGridStyle.RegisterCol("pay_type","结算类型",100,EColDataType.Combo);	
			cDGridStyle.SetColDtTable("pay_type",CBindTableManager.GetTablePayType());

			cDGridStyle.RegisterCol("rent","月租费",100,EColDataType.Decimal);
			cDGridStyle.SetColNumRange("rent",0,999999,false);
			fgGrid.Cols["rent"].Format = "0.00";
			
			cDGridStyle.RegisterCol("new_rent","彩铃费",100,EColDataType.Decimal);            
			cDGridStyle.SetColNumRange("new_rent",0,999999,false);
			fgGrid.Cols["new_rent"].Format = "0.00";

			cDGridStyle.RegisterCol("lx_rent","来电显示费",100,EColDataType.Decimal);
			cDGridStyle.SetColNumRange("lx_rent",0,999999,false);
			fgGrid.Cols["lx_rent"].Format = "0.00";
			
			// normal_id has no caption and nothing here edits it directly; PostModifyRow writes
			// into it the id looked up from the normal_level name, and delete_id pairs with
			// delete_level the same way.
			cDGridStyle.RegisterCol("normal_id","",0,EColDataType.Text);	
			cDGridStyle.RegisterCol("normal_level","工作级别",100,EColDataType.Combo);	
            cDGridStyle.SetColProtectType("normal_level",EColProtectType.AlwaysProtect);
			cDGridStyle.SetColDtTable("normal_level",CBindTableManager.GetTableRight());

			cDGridStyle.RegisterCol("delete_id","",0,EColDataType.Text);	
			cDGridStyle.RegisterCol("delete_level","透支级别",100,EColDataType.Combo);
			cDGridStyle.SetColProtectType("delete_level",EColProtectType.AlwaysProtect);
			cDGridStyle.SetColDtTable("delete_level",CBindTableManager.GetTableRight());

			cDGridStyle.RegisterCol("last_paydate","上次结算日期",100,EColDataType.Text);
			cDGridStyle.SetColProtectType("last_paydate",EColProtectType.AlwaysProtect);

            cDGridStyle.RegisterCol("is_free", "用户类型", 120, EColDataType.Combo);
            cDGridStyle.SetColDtTable("is_free", CBindTableManager.GetTableIsFree());          
            
			cDGridStyle.RegisterCol("remark","备注",100,EColDataType.Text);	
			cDGridStyle.SetColLength("remark",40);
	
			cDGridStyle.RegisterColKey("user_id");
	
			this.fgGrid.ShowCursor = true;
		}

		/// <summary>
		/// Returns the shared modify menu for the listed names and null for any other column, such
		/// as tel1 or deposit_amount.
		/// </summary>
		public override ContextMenu GetModifyContextMenu(string colName)
		{
			//用户管理界面取消对陪数和toggle的支持
			if(colName=="rent" || colName=="allow_amount" || colName=="pay_type" ||
				colName=="dept_name" || colName=="remark" || colName=="normal_level" ||
                colName=="delete_level" || colName == "is_free")
			{
				return this.menuModify;
			}
			else 
				return null;
		}

		public override void PostAddRow(DataRow newRow)	
		{
			//重载是为了只能编辑"用户名称"单元格
			fgGrid.Row = fgGrid.Rows.Count-1;
			// Index 2 is tied to the order of the registrations in InitGridStyle; moving the
			// user_name registration would start editing a different cell.
			this.Edit(fgGrid.Row,2); //编辑"用户名称"
		}

		protected override void PostModifyRow(int row,string colName,string strValue)
		{
			int rightId;
			// Single quotes in the chosen name are doubled so the name stays inside the quoted SQL
			// literal, and a null value becomes an empty name.
			string safeValue = (strValue ?? "").Replace("'", "''");
            //修改工作级别，要用到,level_id
			if(colName=="normal_level")
			{
				// min(right_id) yields a single id even when several t_right rows share the name,
				// so ids 3 and 7 under one name give 3.
				rightId = CDBService.ExecuteScalarInt("select min(right_id) from t_right where right_name = '"+safeValue+"'");
				dtDataTable.Rows[row]["normal_id"] = rightId;
			}
			if(colName=="delete_level")
			{
				rightId = CDBService.ExecuteScalarInt("select min(right_id) from t_right where right_name = '"+safeValue+"'");
				dtDataTable.Rows[row]["delete_id"] = rightId;
			}
		}

		private void fgGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
		
		}

		private void fgGrid_GridChanged(object sender, C1.Win.C1FlexGrid.GridChangedEventArgs e)
		{
		
		}
	}
}
