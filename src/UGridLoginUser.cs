using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CustomControlLibrary;
using Excel;

namespace CYBEMEX
{
	public class UGridLoginUser : UGridJF
	{
		public int userId;
		private TimeHMTextBox txtHMTime;
		#region Component Designer generated code
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UGridLoginUser() : base()
		{
			//该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
			    if ( components != null )
			    {
						components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtHMTime = new CustomControlLibrary.TimeHMTextBox();
			((System.ComponentModel.ISupportInitialize)(this.fgGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// fgGrid
			// 
			this.fgGrid.Name = "fgGrid";
			this.fgGrid.Size = new System.Drawing.Size(256, 208);
			// 
			// txtHMTime
			// 
			this.txtHMTime.Location = new System.Drawing.Point(130, 17);
			this.txtHMTime.MaxLength = 5;
			this.txtHMTime.Multiline = false;
			this.txtHMTime.Name = "txtHMTime";
			this.txtHMTime.Size = new System.Drawing.Size(56, 16);
			this.txtHMTime.TabIndex = 9;
			this.txtHMTime.Text = "__:__";
			this.txtHMTime.Visible = false;
			// 
			// UGridLoginUser
			// 
			this.Name = "UGridLoginUser";
			this.Size = new System.Drawing.Size(256, 208);
			this.Controls.SetChildIndex(this.fgGrid, 0);
			((System.ComponentModel.ISupportInitialize)(this.fgGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	public override void InitGridStyle()
		{
			fgGrid.Cols[0].Width = 20;
			cDGridStyle.RegisterCol("user_id", "用户", 100, EColDataType.Text);
			cDGridStyle.SetColProtectType("user_id", EColProtectType.AlwaysProtect);
			cDGridStyle.RegisterCol("pass_word", "密码", 0, EColDataType.Text);
			cDGridStyle.RegisterCol("user_name", "姓名", 100, EColDataType.Text);	
			cDGridStyle.SetColProtectType("user_name", EColProtectType.AlwaysProtect);
			cDGridStyle.RegisterCol("user_level", "级别", 100, EColDataType.Text);	
			cDGridStyle.SetColProtectType("user_level", EColProtectType.AlwaysProtect);
			cDGridStyle.RegisterColKey("user_id");  
			fgGrid.ShowCursor = true;
				
		}
	}
}
