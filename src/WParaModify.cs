/*
 * Dialog for editing one value, whose editor is chosen from a CDGColStyle. The constructor hides
 * every input control and shows the one matching eColDataType, applying the style's length and
 * range limits. All editors share one position, so only that one is seen. On OK, btnOk_Click reads
 * the visible editor into rtnObj, and Cancel sets rtnObj to null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYBEMEX
{
	/// <summary>
	/// 统一参数设定窗体。
	/// </summary>
	public class WParaModify : WWindowBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtData;
		private System.Windows.Forms.ListBox lbData;
		/// <summary>
		/// Edited value: text for most types, a name string for Combo, and a rounded decimal or
		/// range bound for Decimal; null after Cancel or when nothing is selected in the list.
		/// </summary>
		public object rtnObj;
		private CustomControlLibrary.SpeChaNumberTextBox speTxt;
		private CustomControlLibrary.NumberFormatTextBox numTxt;
		public EColDataType eColDataType;
		private CustomControlLibrary.TimeHMTextBox TxtHMTime;
		private C1.Win.C1Input.C1NumericEdit decData;
		public System.Data.DataTable dtTable;
		private CustomControlLibrary.ButtonXP btnCancel;
		private CustomControlLibrary.ButtonXP btnOk;
		public CDGColStyle cDGColStyle;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Leaves every editor visible and cDGColStyle unset, yet the Decimal branch of btnOk_Click
		/// reads cDGColStyle.
		/// </summary>
		public WParaModify()
		{
			InitializeComponent();
		}

		public WParaModify(CDGColStyle cDGColStyle)
		{
			InitializeComponent();
			this.cDGColStyle = cDGColStyle;
			this.label2.Text = cDGColStyle.strColHeader;

			lbData.Visible = false;
			numTxt.Visible = false;
			speTxt.Visible = false;
			txtData.Visible = false;
			TxtHMTime.Visible = false;
			decData.Visible = false;
			this.eColDataType = cDGColStyle.eColDataType;
			if(eColDataType == EColDataType.Text)
			{
				txtData.Visible = true;
				txtData.MaxLength = cDGColStyle.iLength;
			}
			else if(eColDataType ==EColDataType.Combo)
			{
				lbData.Visible = true;
				// Rows are shown and returned by their name column; btnOk_Click indexes dtTable by
				// the list's SelectedIndex.
				dtTable = cDGColStyle.dtTable;
				this.lbData.DataSource = dtTable;
				this.lbData.DisplayMember = "name";
				this.lbData.ValueMember = "name";					
			}
			else if(eColDataType == EColDataType.Number)
			{
				numTxt.Visible = true;
				numTxt.MaxLength = cDGColStyle.iLength;
				numTxt.MaxNum = cDGColStyle.iMaxNum;
				numTxt.MinNum = cDGColStyle.iMinNum;
			}
			else if(eColDataType == EColDataType.SpeCha)
			{
				speTxt.Visible = true;
				speTxt.MaxLength = cDGColStyle.iLength;
			}
			else if(eColDataType == EColDataType.HM)
			{
				TxtHMTime.Visible = true;
			}
			else if(eColDataType == EColDataType.Password)
			{
				// Password shares txtData with Text, only masked, so btnOk_Click reads both the
				// same way.
				this.txtData.Visible = true;
				this.txtData.PasswordChar = '*';
				this.txtData.MaxLength = cDGColStyle.iLength;
			}
			else if(eColDataType == EColDataType.Decimal)
			{
				this.decData.Visible = true;
			}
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtData = new System.Windows.Forms.TextBox();
			this.lbData = new System.Windows.Forms.ListBox();
			this.speTxt = new CustomControlLibrary.SpeChaNumberTextBox();
			this.numTxt = new CustomControlLibrary.NumberFormatTextBox();
			this.TxtHMTime = new CustomControlLibrary.TimeHMTextBox();
			this.decData = new C1.Win.C1Input.C1NumericEdit();
			this.btnCancel = new CustomControlLibrary.ButtonXP();
			this.btnOk = new CustomControlLibrary.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.decData)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "请修改:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(72, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 1;
			// 
			// txtData
			// 
			this.txtData.Location = new System.Drawing.Point(16, 40);
			this.txtData.Name = "txtData";
			this.txtData.Size = new System.Drawing.Size(184, 21);
			this.txtData.TabIndex = 5;
			this.txtData.Text = "";
			// 
			// lbData
			// 
			this.lbData.ItemHeight = 12;
			this.lbData.Location = new System.Drawing.Point(16, 40);
			this.lbData.Name = "lbData";
			this.lbData.Size = new System.Drawing.Size(184, 100);
			this.lbData.TabIndex = 6;
			// 
			// speTxt
			// 
			this.speTxt.Location = new System.Drawing.Point(16, 40);
			this.speTxt.Name = "speTxt";
			this.speTxt.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.speTxt.Size = new System.Drawing.Size(184, 21);
			this.speTxt.TabIndex = 7;
			// 
			// numTxt
			// 
			this.numTxt.Location = new System.Drawing.Point(16, 40);
			this.numTxt.MaxNum = 0;
			this.numTxt.MinNum = 0;
			this.numTxt.Name = "numTxt";
			this.numTxt.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.numTxt.Size = new System.Drawing.Size(184, 21);
			this.numTxt.TabIndex = 8;
			// 
			// TxtHMTime
			// 
			this.TxtHMTime.Location = new System.Drawing.Point(16, 40);
			this.TxtHMTime.MaxLength = 5;
			this.TxtHMTime.Multiline = false;
			this.TxtHMTime.Name = "TxtHMTime";
			this.TxtHMTime.Size = new System.Drawing.Size(184, 21);
			this.TxtHMTime.TabIndex = 10;
			this.TxtHMTime.Text = "__:__";
			// 
			// decData
			// 
			this.decData.Location = new System.Drawing.Point(16, 40);
			this.decData.Name = "decData";
			this.decData.Size = new System.Drawing.Size(184, 21);
			this.decData.TabIndex = 11;
			this.decData.Tag = null;
			this.decData.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(119, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(23, 152);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 12;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// WParaModify
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(216, 191);
			this.Controls.Add(this.decData);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.TxtHMTime);
			this.Controls.Add(this.numTxt);
			this.Controls.Add(this.speTxt);
			this.Controls.Add(this.txtData);
			this.Controls.Add(this.lbData);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WParaModify";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "统一参数设定";
			((System.ComponentModel.ISupportInitialize)(this.decData)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if(eColDataType == EColDataType.Text || eColDataType == EColDataType.Password)
			{
				rtnObj = txtData.Text;
			}
			else if(eColDataType == EColDataType.Combo)
			{
				if(lbData.SelectedIndex < 0)
				{
					rtnObj = null;
				}
				else
				{
					rtnObj = dtTable.Rows[this.lbData.SelectedIndex]["name"].ToString();
				}
			}
			else if(eColDataType == EColDataType.Number)
			{
				rtnObj = this.numTxt.Text;
			}
			else if(eColDataType == EColDataType.SpeCha)
			{
				rtnObj = this.speTxt.Text;
			}
			else if(eColDataType == EColDataType.HM)
			{
				rtnObj = this.TxtHMTime.Text;
			}
			else if(eColDataType == EColDataType.Decimal)
			{
				// Rounds to two places with decimal.Round's default to-even rounding, then clamps
				// to the style's range. For example, 12.345 gives 12.34, and with iMaxNum 10 the
				// result becomes iMaxNum itself.
				rtnObj = this.decData.Value;
				if(rtnObj != null)
				{
					decimal val = decimal.Parse(rtnObj.ToString());
					val = decimal.Round(val,2);
					rtnObj = val;
					if(val > cDGColStyle.iMaxNum)
					{
						rtnObj = cDGColStyle.iMaxNum;
					}
					if(val < cDGColStyle.iMinNum)
					{
						rtnObj = cDGColStyle.iMinNum;
					}
				}
			}
		}

		/// <summary>
		/// btnCancel carries DialogResult.Cancel and btnOk carries DialogResult.OK, so the dialog
		/// closes from either button.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			rtnObj = null;
			this.Close();
		}
	}
}
