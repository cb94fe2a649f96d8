/*
 * A fixed-position, topmost dialog with a progress bar and a cancel button. A caller sets the
 * range with RegisterProcessBar, advances the bar with PerformStep and polls isCancel to learn
 * whether the user pressed cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYBEMEX
{
	/// <summary>
	/// 进度条
	/// </summary>
	public class WProcessBar : CYBEMEX.WWindowBase
	{
		private System.Windows.Forms.GroupBox groupbox1;
		private System.Windows.Forms.ProgressBar processBar;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set to true by the cancel button. Nothing in this class resets it, so it stays true once
        /// pressed.
        /// </summary>
        public bool isCancel = false;
        private CustomControlLibrary.ButtonXP xpButton1;

		public WProcessBar()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.groupbox1 = new System.Windows.Forms.GroupBox();
            this.processBar = new System.Windows.Forms.ProgressBar();
            this.xpButton1 = new CustomControlLibrary.ButtonXP();
            this.groupbox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupbox1
            // 
            this.groupbox1.Controls.Add(this.processBar);
            this.groupbox1.Location = new System.Drawing.Point(8, 8);
            this.groupbox1.Name = "groupbox1";
            this.groupbox1.Size = new System.Drawing.Size(336, 48);
            this.groupbox1.TabIndex = 0;
            this.groupbox1.TabStop = false;
            this.groupbox1.Text = "进行中";
            // 
            // processBar
            // 
            this.processBar.Location = new System.Drawing.Point(8, 24);
            this.processBar.Name = "processBar";
            this.processBar.Size = new System.Drawing.Size(320, 16);
            this.processBar.TabIndex = 0;
            // 
            // xpButton1
            // 
            this.xpButton1.BackColor = System.Drawing.SystemColors.Control;
            this.xpButton1.Location = new System.Drawing.Point(136, 64);
            this.xpButton1.Name = "xpButton1";
            this.xpButton1.Size = new System.Drawing.Size(72, 24);
            this.xpButton1.TabIndex = 1;
            this.xpButton1.Text = "取消";
            this.xpButton1.Click += new System.EventHandler(this.xpButton1_Click);
            // 
            // WProcessBar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(352, 96);
            this.ControlBox = false;
            this.Controls.Add(this.xpButton1);
            this.Controls.Add(this.groupbox1);
            this.Location = new System.Drawing.Point(280, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WProcessBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.WProcessBar_Load);
            this.groupbox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// 设置进度条范围
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void RegisterProcessBar(int minValue,int maxValue)
        {
            // A reversed range is swapped, so (10, 5) becomes 5 to 10.
            if(maxValue < minValue)
            {
                int temp = maxValue;
                maxValue = minValue;
                minValue = temp;
            }
            processBar.Minimum = minValue;
            processBar.Maximum = maxValue;
            // Each PerformStep adds one, so a range of 0 to 10 fills after ten calls.
            processBar.Step = 1;

        }

        /// <summary>
        /// 递增
        /// </summary>
        public void PerformStep()
        {
            // ProgressBar clamps the value at Maximum, so extra calls leave the bar full.
            processBar.PerformStep();
        }

        //取消
        private void xpButton1_Click(object sender, System.EventArgs e)
        {
            isCancel = true;
        }

        private void WProcessBar_Load(object sender, System.EventArgs e)
        {
        }
	}
}
