/*
 * A form with four fee-rate tabs numbered 0 to 3; on Load, each tab is filled with its own
 * UFeeSetup control initialised with that tab's number. The static isExist flag is raised in the
 * constructor and lowered when the form closes, and because it is static, all WFee instances share
 * one value. The tab strip is owner-drawn, so every tab is painted in
 * CStaticManager.colorBackground.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYBEMEX {
	/// <summary>
	/// WFee 的摘要说明。
	/// </summary>
	public class WFee : CYBEMEX.WWindowBase {
        private DSFee dsFee;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpFee0;
        private System.Windows.Forms.TabPage tpFee1;
        private System.Windows.Forms.TabPage tpFee2;
        private System.Windows.Forms.TabPage tpFee3;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// isExist is set before InitializeComponent, so it is already true while the controls are
		/// being built.
		/// </summary>
		public WFee() {
			//
			// Windows 窗体设计器支持所必需的
			//
			isExist = true;
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
            this.dsFee = new CYBEMEX.DSFee();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpFee0 = new System.Windows.Forms.TabPage();
            this.tpFee1 = new System.Windows.Forms.TabPage();
            this.tpFee2 = new System.Windows.Forms.TabPage();
            this.tpFee3 = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.dsFee)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // dsFee
            // 
            this.dsFee.DataSetName = "DSFee";
            this.dsFee.Locale = new System.Globalization.CultureInfo("zh-CN");
            this.dsFee.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpFee0);
            this.tabControl.Controls.Add(this.tpFee1);
            this.tabControl.Controls.Add(this.tpFee2);
            this.tabControl.Controls.Add(this.tpFee3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(728, 384);
            this.tabControl.TabIndex = 0;
            this.tabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_DrawItem);
            // 
            // tpFee0
            // 
            this.tpFee0.Location = new System.Drawing.Point(4, 21);
            this.tpFee0.Name = "tpFee0";
            this.tpFee0.Size = new System.Drawing.Size(720, 359);
            this.tpFee0.TabIndex = 0;
            this.tpFee0.Text = "费率码0";
            // 
            // tpFee1
            // 
            this.tpFee1.Location = new System.Drawing.Point(4, 21);
            this.tpFee1.Name = "tpFee1";
            this.tpFee1.Size = new System.Drawing.Size(720, 359);
            this.tpFee1.TabIndex = 1;
            this.tpFee1.Text = "费率码1";
            // 
            // tpFee2
            // 
            this.tpFee2.Location = new System.Drawing.Point(4, 21);
            this.tpFee2.Name = "tpFee2";
            this.tpFee2.Size = new System.Drawing.Size(720, 359);
            this.tpFee2.TabIndex = 2;
            this.tpFee2.Text = "费率码2";
            // 
            // tpFee3
            // 
            this.tpFee3.Location = new System.Drawing.Point(4, 21);
            this.tpFee3.Name = "tpFee3";
            this.tpFee3.Size = new System.Drawing.Size(720, 359);
            this.tpFee3.TabIndex = 3;
            this.tpFee3.Text = "费率码3";
            // 
            // WFee
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(728, 384);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl);
            this.Name = "WFee";
            this.Load += new System.EventHandler(this.WFee_Load);
            this.Closed += new System.EventHandler(this.WFee_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.dsFee)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Each UFeeSetup is parented and docked to its tab before InitData runs, and tab n gets
        /// InitData(n).
        /// </summary>
        private void WFee_Load(object sender, System.EventArgs e) {
            UFeeSetup uFeeSetup;
            uFeeSetup = new UFeeSetup();
            uFeeSetup.Parent = tpFee0;
            uFeeSetup.Dock = DockStyle.Fill;
            uFeeSetup.InitData(0);
            uFeeSetup = new UFeeSetup();
            uFeeSetup.Parent = tpFee1;
            uFeeSetup.Dock = DockStyle.Fill;
            uFeeSetup.InitData(1);
            uFeeSetup = new UFeeSetup();
            uFeeSetup.Parent = tpFee2;
            uFeeSetup.Dock = DockStyle.Fill;
            uFeeSetup.InitData(2);
            uFeeSetup = new UFeeSetup();
            uFeeSetup.Parent = tpFee3;
            uFeeSetup.Dock = DockStyle.Fill;
            uFeeSetup.InitData(3);
        }

        private void WFee_Closed(object sender, System.EventArgs e) {
            isExist = false;
        }

        /// <summary>
        /// Under OwnerDrawFixed, DrawItem is raised once per tab, and each call repaints the whole
        /// control background and then every tab rectangle and label, not only e.Index.
        /// </summary>
        private void tabControl_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            Rectangle rectTabControlRegion = tabControl.ClientRectangle;
            // Use our own fill method. 
            SolidBrush regionBrush = new SolidBrush(CStaticManager.colorBackground);
            e.Graphics.FillRectangle(regionBrush, rectTabControlRegion);

            //创建StringFormat,封装水平和垂直方向的文本布局信息.
            StringFormat sf = new StringFormat();
            SolidBrush brush = new SolidBrush(CStaticManager.colorBackground);
            Font font = new Font("宋体",9);
             
            //绘制所有标签页的内容
            for(int i=0; i<tabControl.TabPages.Count;i++){
                Rectangle rect = tabControl.GetTabRect(i);              
                e.Graphics.FillRectangle(brush, rect); //填充该矩形
            //绘制字符串
            e.Graphics.DrawString(tabControl.TabPages[i].Text, font, Brushes.Black, rect, sf);
                
            }
            // The brushes, string format and font are created on every call, so they are disposed
            // here each time.
            regionBrush.Dispose();
            sf.Dispose();
            brush.Dispose();
            font.Dispose();
        }
        public static bool isExist = false;
    }
}
