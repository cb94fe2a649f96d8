/*
 * Sets up a holiday grid on top of UGridFL. The constructor turns adding rows off, InitGridStyle
 * registers four text columns that are always protected, with discount and holiday as the key, and
 * PostRetrieve reapplies the style through LoadGridStyle after each retrieve.
 */
using System.ComponentModel;

using C1.Win.C1FlexGrid;

namespace CYBEMEX
{
	/// <summary>
	/// UGridFLHoliday 的摘要说明。
	/// </summary>
	public class UGridFLHoliday : UGridFL
	{
		private System.ComponentModel.IContainer components = null;

		public UGridFLHoliday()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			bAllowAdd = false;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		public override void InitGridStyle()
		{
			// fee_code and discount get width 0 and empty headers, unlike holiday and remark.
			cDGridStyle.RegisterCol("fee_code","",0,EColDataType.Text);
			cDGridStyle.SetColProtectType("fee_code",EColProtectType.AlwaysProtect);
			cDGridStyle.RegisterCol("discount","",0,EColDataType.Text);//优惠类型
			cDGridStyle.SetColProtectType("discount",EColProtectType.AlwaysProtect);
			cDGridStyle.RegisterCol("holiday","时间",120,EColDataType.Text);
			cDGridStyle.SetColProtectType("holiday",EColProtectType.AlwaysProtect);
			cDGridStyle.RegisterCol("remark","说明",100,EColDataType.Text);
			cDGridStyle.SetColProtectType("remark",EColProtectType.AlwaysProtect);
			// The key names must match columns registered above.
			cDGridStyle.RegisterColKey("discount","holiday");
		}
		
		public override void PostRetrieve()
		{			
			LoadGridStyle();
		}

		
	}
}
