/*
 * Base form, used by WBackup and WParaModify, that takes its background colour from
 * CStaticManager.colorBackground when the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CYBEMEX
{
	/// <summary>
	/// 所有窗体的基类，统一设置背景色。
	/// </summary>
	public class WWindowBase : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WWindowBase()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "WWindowBase";
			this.Load += new System.EventHandler(this.WWindowBase_Load);
		}
		#endregion

		private void WWindowBase_Load(object sender, System.EventArgs e)
		{
			// Applied in Load rather than in the constructor, so the colour is read from
			// CStaticManager each time a form loads, after derived constructors have run.
			this.BackColor = CStaticManager.colorBackground;
		}
	}
}
