/*
 * Shows a modal dialog where the user picks bill query conditions, and turns them into a SQL WHERE
 * and ORDER BY fragment. The conditions are a date and time range, one of department, user or
 * terminal number, bill-kind checkboxes, a called-number prefix and a duration range. On load it
 * restores the saved sort order and fills the list with departments, and the radio buttons swap
 * the list contents or show the number combo box instead. When OK passes validation, it fills the
 * public strSql, displayText and timeText fields and closes with DialogResult.OK, so callers read
 * those fields after ShowDialog returns. The text of CDBService.UseDBType decides whether date
 * literals use Access '#' delimiters or single quotes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYBEMEX.Utility;

namespace CYBEMEX
{
	/// <summary>
	/// FindBillSend 话单查询条件对话框
	/// </summary>
	public class WFindBillSend : WWindowBase
	{
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private CustomControlLibrary.ButtonXP btnCancel;
        private CustomControlLibrary.ButtonXP btnOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkJX;
        private System.Windows.Forms.CheckBox chkIP;
        private System.Windows.Forms.CheckBox chkYD;
        private System.Windows.Forms.CheckBox chkSH;
        private System.Windows.Forms.CheckBox chkXX;
        private System.Windows.Forms.CheckBox chkGN;
        private System.Windows.Forms.CheckBox chkGJ;
        private System.Windows.Forms.RadioButton radDept;
        private System.Windows.Forms.RadioButton radBranch;
        private System.Windows.Forms.RadioButton radUser;
        private System.Windows.Forms.GroupBox groupBox3;
        private C1.Win.C1Input.C1DateEdit deEndTime;
        private C1.Win.C1Input.C1DateEdit deStartTime;
        private System.Windows.Forms.DateTimePicker dptEndDate;
        private System.Windows.Forms.DateTimePicker dptStartDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRecvCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTimeStart;
        private System.Windows.Forms.TextBox txtTimeEnd;
        private System.Windows.Forms.ComboBox cboTel;
        /// <summary>
        /// Set only by a successful OK. It starts with " where" and ends with an order by clause,
        /// so a caller appends it directly after a select.
        /// </summary>
        public string strSql;
        public string displayText;
        public string timeText;
		public bool isSend = true;
		/// <summary>
		/// Comma-separated department ids that GetDeptId builds up. btnOk_Click resets it before
		/// each use.
		/// </summary>
		public string deptArray ="";
        /// <summary>
        /// Department rows keyed on dept_id, rebuilt by radDept_CheckedChanged and searched by
        /// GetDeptId to find child departments.
        /// </summary>
        public DataTable dtDept;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.CheckBox chkGAT;
        private System.Windows.Forms.CheckBox chkBJ;
        private System.Windows.Forms.CheckBox chkWTHMF;
        private System.Windows.Forms.CheckBox chkUnRecv;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbOrder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

		public WFindBillSend()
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


		/// <summary>
		/// listView and cboTel sit at the same position (8,40), so the radio handlers show only one
		/// of them at a time. radDept starts checked before its CheckedChanged handler is attached,
		/// so no load event fires for it here.
		/// </summary>
		private void InitializeComponent()
		{
            panel1 = new System.Windows.Forms.Panel();
            groupBox4 = new System.Windows.Forms.GroupBox();
            cmbOrder = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            txtTimeStart = new System.Windows.Forms.TextBox();
            txtTimeEnd = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            txtRecvCode = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            deEndTime = new C1.Win.C1Input.C1DateEdit();
            deStartTime = new C1.Win.C1Input.C1DateEdit();
            dptEndDate = new System.Windows.Forms.DateTimePicker();
            dptStartDate = new System.Windows.Forms.DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            cboTel = new System.Windows.Forms.ComboBox();
            radDept = new System.Windows.Forms.RadioButton();
            radBranch = new System.Windows.Forms.RadioButton();
            radUser = new System.Windows.Forms.RadioButton();
            listView = new System.Windows.Forms.ListView();
            groupBox2 = new System.Windows.Forms.GroupBox();
            chkWTHMF = new System.Windows.Forms.CheckBox();
            chkUnRecv = new System.Windows.Forms.CheckBox();
            chkBJ = new System.Windows.Forms.CheckBox();
            chkGAT = new System.Windows.Forms.CheckBox();
            chkJX = new System.Windows.Forms.CheckBox();
            chkIP = new System.Windows.Forms.CheckBox();
            chkYD = new System.Windows.Forms.CheckBox();
            chkSH = new System.Windows.Forms.CheckBox();
            chkXX = new System.Windows.Forms.CheckBox();
            chkGN = new System.Windows.Forms.CheckBox();
            chkGJ = new System.Windows.Forms.CheckBox();
            panel2 = new System.Windows.Forms.Panel();
            btnCancel = new CustomControlLibrary.ButtonXP();
            btnOk = new CustomControlLibrary.ButtonXP();
            label4 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartTime)).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(groupBox4);
            panel1.Controls.Add(groupBox3);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(groupBox2);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(676, 471);
            panel1.TabIndex = 0;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(txtTimeStart);
            groupBox4.Controls.Add(txtTimeEnd);
            groupBox4.Controls.Add(label7);
            groupBox4.Controls.Add(label4);
            groupBox4.Controls.Add(cmbOrder);
            groupBox4.Controls.Add(label6);
            groupBox4.Controls.Add(label1);
            groupBox4.Controls.Add(txtRecvCode);
            groupBox4.Controls.Add(label5);
            groupBox4.Location = new System.Drawing.Point(9, 360);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(662, 55);
            groupBox4.TabIndex = 4;
            groupBox4.TabStop = false;
            groupBox4.Text = "其它条件";
            // 
            // cmbOrder
            // 
            cmbOrder.BackColor = System.Drawing.Color.White;
            cmbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOrder.Items.AddRange(new object[] {
            "时间(升序)",
            "时间(降序)",
            "被叫(升序)",
            "被叫(降序)",
            "用户(升序)",
            "用户(降序)"});
            cmbOrder.Location = new System.Drawing.Point(485, 21);
            cmbOrder.Name = "cmbOrder";
            cmbOrder.Size = new System.Drawing.Size(104, 20);
            cmbOrder.TabIndex = 51;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(429, 24);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(53, 12);
            label6.TabIndex = 50;
            label6.Text = "结果排序";
            // 
            // txtTimeStart
            // 
            txtTimeStart.BackColor = System.Drawing.Color.White;
            txtTimeStart.Location = new System.Drawing.Point(279, 20);
            txtTimeStart.Name = "txtTimeStart";
            txtTimeStart.Size = new System.Drawing.Size(40, 21);
            txtTimeStart.TabIndex = 44;
            // 
            // txtTimeEnd
            // 
            txtTimeEnd.BackColor = System.Drawing.Color.White;
            txtTimeEnd.Location = new System.Drawing.Point(341, 20);
            txtTimeEnd.Name = "txtTimeEnd";
            txtTimeEnd.Size = new System.Drawing.Size(40, 21);
            txtTimeEnd.TabIndex = 45;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(73, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 31;
            label1.Text = "被叫号码";
            // 
            // txtRecvCode
            // 
            txtRecvCode.BackColor = System.Drawing.Color.White;
            txtRecvCode.Location = new System.Drawing.Point(129, 20);
            txtRecvCode.Name = "txtRecvCode";
            txtRecvCode.Size = new System.Drawing.Size(80, 21);
            txtRecvCode.TabIndex = 42;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(223, 24);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(53, 12);
            label5.TabIndex = 35;
            label5.Text = "时长范围";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(deEndTime);
            groupBox3.Controls.Add(deStartTime);
            groupBox3.Controls.Add(dptEndDate);
            groupBox3.Controls.Add(dptStartDate);
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(label3);
            groupBox3.Location = new System.Drawing.Point(9, 256);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(662, 48);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "话单时间";
            // 
            // deEndTime
            // 
            deEndTime.BackColor = System.Drawing.Color.White;
            deEndTime.CustomFormat = "HH:mm:ss";
            deEndTime.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            deEndTime.Location = new System.Drawing.Point(511, 20);
            deEndTime.Name = "deEndTime";
            deEndTime.Size = new System.Drawing.Size(80, 21);
            deEndTime.TabIndex = 32;
            deEndTime.Tag = null;
            deEndTime.Value = new System.DateTime(2005, 6, 22, 23, 59, 59, 0);
            deEndTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // deStartTime
            // 
            deStartTime.BackColor = System.Drawing.Color.White;
            deStartTime.CustomFormat = "HH:mm:ss";
            deStartTime.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            deStartTime.Location = new System.Drawing.Point(239, 20);
            deStartTime.Name = "deStartTime";
            deStartTime.Size = new System.Drawing.Size(80, 21);
            deStartTime.TabIndex = 30;
            deStartTime.Tag = null;
            deStartTime.Value = new System.DateTime(2005, 6, 22, 0, 0, 0, 0);
            deStartTime.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // dptEndDate
            // 
            dptEndDate.CustomFormat = "yyyy-MM-dd";
            dptEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dptEndDate.Location = new System.Drawing.Point(415, 20);
            dptEndDate.Name = "dptEndDate";
            dptEndDate.Size = new System.Drawing.Size(88, 21);
            dptEndDate.TabIndex = 31;
            // 
            // dptStartDate
            // 
            dptStartDate.CustomFormat = "yyyy-MM-dd";
            dptStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dptStartDate.Location = new System.Drawing.Point(143, 20);
            dptStartDate.Name = "dptStartDate";
            dptStartDate.Size = new System.Drawing.Size(88, 21);
            dptStartDate.TabIndex = 28;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(351, 24);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 12);
            label2.TabIndex = 27;
            label2.Text = "结束时间";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(71, 24);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 12);
            label3.TabIndex = 26;
            label3.Text = "起始时间";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cboTel);
            groupBox1.Controls.Add(radDept);
            groupBox1.Controls.Add(radBranch);
            groupBox1.Controls.Add(radUser);
            groupBox1.Controls.Add(listView);
            groupBox1.Location = new System.Drawing.Point(9, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(662, 240);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "用户";
            // 
            // cboTel
            // 
            cboTel.BackColor = System.Drawing.Color.White;
            cboTel.Items.AddRange(new object[] {
            "全部号码"});
            cboTel.Location = new System.Drawing.Point(8, 40);
            cboTel.Name = "cboTel";
            cboTel.Size = new System.Drawing.Size(136, 20);
            cboTel.TabIndex = 24;
            // 
            // radDept
            // 
            radDept.Checked = true;
            radDept.Location = new System.Drawing.Point(8, 16);
            radDept.Name = "radDept";
            radDept.Size = new System.Drawing.Size(56, 24);
            radDept.TabIndex = 1;
            radDept.TabStop = true;
            radDept.Text = "部门";
            radDept.CheckedChanged += new System.EventHandler(radDept_CheckedChanged);
            // 
            // radBranch
            // 
            radBranch.Location = new System.Drawing.Point(128, 16);
            radBranch.Name = "radBranch";
            radBranch.Size = new System.Drawing.Size(91, 24);
            radBranch.TabIndex = 3;
            radBranch.Text = "终端号码";
            radBranch.CheckedChanged += new System.EventHandler(radBranch_CheckedChanged);
            // 
            // radUser
            // 
            radUser.Location = new System.Drawing.Point(72, 16);
            radUser.Name = "radUser";
            radUser.Size = new System.Drawing.Size(56, 24);
            radUser.TabIndex = 3;
            radUser.Text = "用户";
            radUser.CheckedChanged += new System.EventHandler(radUser_CheckedChanged);
            // 
            // listView
            // 
            listView.BackColor = System.Drawing.Color.White;
            listView.CheckBoxes = true;
            listView.LabelWrap = false;
            listView.Location = new System.Drawing.Point(8, 40);
            listView.Name = "listView";
            listView.Size = new System.Drawing.Size(647, 192);
            listView.TabIndex = 42;
            listView.UseCompatibleStateImageBehavior = false;
            listView.View = System.Windows.Forms.View.List;
            listView.Visible = false;
            listView.SelectedIndexChanged += new System.EventHandler(listView_SelectedIndexChanged);
            listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(listView_ItemCheck);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(chkWTHMF);
            groupBox2.Controls.Add(chkUnRecv);
            groupBox2.Controls.Add(chkBJ);
            groupBox2.Controls.Add(chkGAT);
            groupBox2.Controls.Add(chkJX);
            groupBox2.Controls.Add(chkIP);
            groupBox2.Controls.Add(chkYD);
            groupBox2.Controls.Add(chkSH);
            groupBox2.Controls.Add(chkXX);
            groupBox2.Controls.Add(chkGN);
            groupBox2.Controls.Add(chkGJ);
            groupBox2.Location = new System.Drawing.Point(9, 310);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(662, 42);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            groupBox2.Text = "话单类型";
            // 
            // chkWTHMF
            // 
            chkWTHMF.Location = new System.Drawing.Point(577, 13);
            chkWTHMF.Name = "chkWTHMF";
            chkWTHMF.Size = new System.Drawing.Size(79, 24);
            chkWTHMF.TabIndex = 42;
            chkWTHMF.Text = "未通/免费";
            // 
            // chkUnRecv
            // 
            chkUnRecv.Location = new System.Drawing.Point(524, 13);
            chkUnRecv.Name = "chkUnRecv";
            chkUnRecv.Size = new System.Drawing.Size(53, 24);
            chkUnRecv.TabIndex = 43;
            chkUnRecv.Text = "未接";
            // 
            // chkBJ
            // 
            chkBJ.Location = new System.Drawing.Point(473, 13);
            chkBJ.Name = "chkBJ";
            chkBJ.Size = new System.Drawing.Size(51, 24);
            chkBJ.TabIndex = 41;
            chkBJ.Text = "本局";
            // 
            // chkGAT
            // 
            chkGAT.Checked = true;
            chkGAT.CheckState = System.Windows.Forms.CheckState.Checked;
            chkGAT.Location = new System.Drawing.Point(152, 13);
            chkGAT.Name = "chkGAT";
            chkGAT.Size = new System.Drawing.Size(63, 24);
            chkGAT.TabIndex = 35;
            chkGAT.Text = "港澳台";
            // 
            // chkJX
            // 
            chkJX.BackColor = System.Drawing.Color.Transparent;
            chkJX.Checked = true;
            chkJX.CheckState = System.Windows.Forms.CheckState.Checked;
            chkJX.Location = new System.Drawing.Point(268, 13);
            chkJX.Name = "chkJX";
            chkJX.Size = new System.Drawing.Size(48, 24);
            chkJX.TabIndex = 37;
            chkJX.Text = "郊县";
            chkJX.UseVisualStyleBackColor = false;
            // 
            // chkIP
            // 
            chkIP.Checked = true;
            chkIP.CheckState = System.Windows.Forms.CheckState.Checked;
            chkIP.Location = new System.Drawing.Point(433, 13);
            chkIP.Name = "chkIP";
            chkIP.Size = new System.Drawing.Size(40, 24);
            chkIP.TabIndex = 40;
            chkIP.Text = "IP";
            // 
            // chkYD
            // 
            chkYD.Checked = true;
            chkYD.CheckState = System.Windows.Forms.CheckState.Checked;
            chkYD.Location = new System.Drawing.Point(378, 13);
            chkYD.Name = "chkYD";
            chkYD.Size = new System.Drawing.Size(55, 24);
            chkYD.TabIndex = 39;
            chkYD.Text = "移动";
            // 
            // chkSH
            // 
            chkSH.Checked = true;
            chkSH.CheckState = System.Windows.Forms.CheckState.Checked;
            chkSH.Location = new System.Drawing.Point(215, 13);
            chkSH.Name = "chkSH";
            chkSH.Size = new System.Drawing.Size(53, 24);
            chkSH.TabIndex = 36;
            chkSH.Text = "市话";
            // 
            // chkXX
            // 
            chkXX.Checked = true;
            chkXX.CheckState = System.Windows.Forms.CheckState.Checked;
            chkXX.Location = new System.Drawing.Point(316, 13);
            chkXX.Name = "chkXX";
            chkXX.Size = new System.Drawing.Size(62, 24);
            chkXX.TabIndex = 38;
            chkXX.Text = "信息台";
            // 
            // chkGN
            // 
            chkGN.Checked = true;
            chkGN.CheckState = System.Windows.Forms.CheckState.Checked;
            chkGN.Location = new System.Drawing.Point(79, 13);
            chkGN.Name = "chkGN";
            chkGN.Size = new System.Drawing.Size(73, 24);
            chkGN.TabIndex = 34;
            chkGN.Text = "国内长途";
            // 
            // chkGJ
            // 
            chkGJ.Checked = true;
            chkGJ.CheckState = System.Windows.Forms.CheckState.Checked;
            chkGJ.Location = new System.Drawing.Point(3, 13);
            chkGJ.Name = "chkGJ";
            chkGJ.Size = new System.Drawing.Size(76, 24);
            chkGJ.TabIndex = 33;
            chkGJ.Text = "国际长途";
            // 
            // panel2
            // 
            panel2.Controls.Add(btnCancel);
            panel2.Controls.Add(btnOk);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 423);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(676, 48);
            panel2.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(377, 16);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "取消";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(225, 16);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 6;
            btnOk.Text = "确定";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(381, 24);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(17, 12);
            label4.TabIndex = 52;
            label4.Text = "秒";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(324, 24);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(11, 12);
            label7.TabIndex = 53;
            label7.Text = "-";
            // 
            // WFindBillSend
            // 
            AcceptButton = btnOk;
            AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(676, 471);
            Controls.Add(panel2);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WFindBillSend";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "查询条件";
            Load += new System.EventHandler(WFindBillSend_Load);
            panel1.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deStartTime)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Checks the inputs and builds the query fragment. Each failed check shows a message and
		/// returns without closing, which leaves strSql unchanged from any earlier run.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // The result reads like "yyyy-MM-dd HH:mm:ss - yyyy-MM-dd HH:mm:ss". The date comes
            // from each DateTimePicker and the time of day from the matching C1DateEdit.
            timeText = dptStartDate.Value.ToString("yyyy-MM-dd") + " " + deStartTime.Value.ToString("HH:mm:ss");
            timeText = timeText+ " - " + dptEndDate.Value.ToString("yyyy-MM-dd") + " " + deEndTime.Value.ToString("HH:mm:ss");
            displayText = "查询时间 :" + timeText;
            // Only the first checked item's text goes into displayText, appended with no separator
            // after the time text.
            if(radDept.Checked)
            {
                if(listView.CheckedItems.Count <1)
                {
                    MessageBox.Show("请选择要查询的部门!");
                    return ;
                }
                displayText += listView.CheckedItems[0].Text;
            }
            if(radUser.Checked)
            {
                if(listView.CheckedItems.Count <1)
                {
                    MessageBox.Show("请选择要查询的用户!");
                    return ;
                }
                displayText += listView.CheckedItems[0].Text;
            }
            if(radBranch.Checked)
            {
                if (cboTel.Text.Equals(""))
                {
                    MessageBox.Show("请输入要查询的电话号码!");
                    return;
                }
                displayText += cboTel.Text;
            }
            // The feecode<4 condition is always applied. The range is inclusive at both ends and
            // uses the same combined date and time strings as timeText.
            string whereSql = " ";
			if (CDBService.UseDBType == "access")
			{
                whereSql = " where (feecode<4) and (send_Date >= #"+dptStartDate.Value.ToString("yyyy-MM-dd")+" "+deStartTime.Value.ToString("HH:mm:ss")+"#  and " +
					"send_Date <= #"+dptEndDate.Value.ToString("yyyy-MM-dd")+" "+deEndTime.Value.ToString("HH:mm:ss")+"#)";
			}
			else
			{
                whereSql = " where (feecode<4) and (send_Date >= '"+dptStartDate.Value.ToString("yyyy-MM-dd")+" "+deStartTime.Value.ToString("HH:mm:ss")+"'  and " +
					"send_Date <= '"+dptEndDate.Value.ToString("yyyy-MM-dd")+" "+deEndTime.Value.ToString("HH:mm:ss")+"')";
			}
			// Each checked box adds one bill_kind value, joined with " or ". For example, checking
			// only 国际长途 and 郊县 gives "  bill_kind = 0 or bill_kind = 2".
			string sqlBillKind = "";
			if(chkGJ.Checked)
			{
				sqlBillKind = "  bill_kind = 0" ;
			}
			if(chkGN.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 1";
				else sqlBillKind="  bill_kind = 1 ";
 
			}
			if(chkJX.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 2";
				else sqlBillKind="  bill_kind = 2 ";
				
			}
			if(chkXX.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 3";
				else sqlBillKind="  bill_kind = 3 ";
				
			}
			if(chkSH.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 4";
				else sqlBillKind="  bill_kind = 4 ";
				
			}
			if(chkYD.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 5";
				else sqlBillKind="  bill_kind = 5 ";
				
			}
            if (chkGAT.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 6";
				else sqlBillKind="  bill_kind = 6 ";
				
			}
            if (chkIP.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 7";
				else sqlBillKind="  bill_kind = 7 ";
				
			}
            if (chkBJ.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 8";
				else sqlBillKind="  bill_kind = 8 ";
				
			}
            if (chkWTHMF.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 10";
				else sqlBillKind="  bill_kind = 10 ";
				
			}
            if (chkUnRecv.Checked)
			{
				if(sqlBillKind!="")sqlBillKind +=" or bill_kind = 99";
				else sqlBillKind="  bill_kind = 99 ";
				
			}
            // If no type is checked, the OR list stays empty, and the user is told to pick a type.
            if (sqlBillKind.Equals(""))
            {
                MessageBox.Show("请选择要查询的话单类型!");
                return;
            }
            // The parentheses keep the OR list from binding to the AND conditions around it.
            whereSql = whereSql + " and ( " + sqlBillKind + " )";
            if (!txtRecvCode.Text.Trim().Equals(""))
            {
                // This is a prefix match on the called number. Doubling single quotes keeps typed
                // text inside the SQL string literal.
                whereSql = whereSql + " and recv_code like'" + txtRecvCode.Text.Trim().Replace("'", "''") + "%'";
            }
            int intTimeStart =0 ;
            int intTimeEnd = 0;
            // Each duration bound is optional and applied on its own. If the text does not parse
            // as an int, the method shows a message and returns.
            if (!txtTimeStart.Text.Trim().Equals(""))
            {
                try
                {
                    intTimeStart = int.Parse(txtTimeStart.Text.Trim());
                }
                catch
                {
                    MessageBox.Show("时长范围请输入数字!");
                    return;
                }
                whereSql = whereSql + " and time_long >= " + intTimeStart;
            }
            if (!txtTimeEnd.Text.Trim().Equals(""))
            {
                try
                {
                    intTimeEnd = int.Parse(txtTimeEnd.Text.Trim());
                }
                catch
                {
                    MessageBox.Show("时长范围请输入数字!");
                    return;
                }
                whereSql = whereSql + " and time_long <=" + intTimeEnd;
            }
            // Item 0 is the "全部用户" entry (id -2), so it adds no filter. Item 1 is "未设置用户" (id -1),
            // so it matches user_id = -1. Any other choice ORs together every checked item from
            // index 2 onward.
            if(radUser.Checked)
            {
                if (listView.CheckedItems[0].Index != 0)
                {
                    if (listView.CheckedItems[0].Index == 1)
                    {
                        whereSql = whereSql + " and (user_id = " + listView.CheckedItems[0].Tag + ")";
                    }
                    else
                    {
                        string userFilter = "";
                        for (int i = 2; i < listView.Items.Count; i++)
                        {
                            if (listView.Items[i].Checked)
                            {
                                userFilter = userFilter + " user_id =" + listView.Items[i].Tag + " or ";
                            }
                        }
                        // This cuts the trailing "or " left by the loop. For users tagged 5 and 7,
                        // " user_id =5 or  user_id =7 or " becomes " user_id =5 or  user_id =7 ".
                        userFilter = userFilter.Substring(0, userFilter.Length - 3);
                        whereSql = whereSql + " and ( " + userFilter + " ) ";
                    }
                }
            }
            // Item 0 ("全部部门") adds no filter, and item 1 ("未设置部门") matches dept_id -1. Otherwise
            // the first checked department is used together with all of its descendants.
            if(radDept.Checked)
            {
                if (listView.CheckedItems[0].Index != 0)
                {
                    if (listView.Items[1].Checked)
                    {
                        whereSql = whereSql + " and t_bill.dept_id=-1";
                    }
                    else
                    {
                        // As an example, if department 3 has children 5 and 8 and department 5 has
                        // child 9, deptArray grows from ",3" to ",3,5,9,8". Children are appended
                        // in the order dtDept.Select returns them.
                        deptArray = "," + listView.CheckedItems[0].Tag.ToString();
                        GetDeptId(int.Parse(listView.CheckedItems[0].Tag.ToString())); //递归获取所选部门下的所有子部门
                        // This drops the leading comma, which leaves "3,5,9,8" for the IN list.
                        deptArray = deptArray.Substring(1, deptArray.Length - 1);
                        whereSql = whereSql + " and t_bill.dept_id in (" + deptArray + ")";
                    }
                }
            }
            if(radBranch.Checked)
            {
                // "全部号码" is the combo box's only built-in item and means no number filter. Any
                // other text must match send_code exactly.
                if(cboTel.Text !="全部号码")
                {
                    whereSql = whereSql +" and send_code = '"+ cboTel.Text.Replace("'", "''")+"'";
                }
            }
            // If cmbOrder's text matches none of the cases, for example when it is empty, the sort
            // falls back to send_date ascending.
            string orderSql = " order by t_bill.send_date ";
            switch (cmbOrder.Text)
            {
                case "时间(升序)": orderSql = " order by t_bill.send_date " ; break;
                case "时间(降序)": orderSql = " order by t_bill.send_date desc ";break;
                case "被叫(升序)": orderSql = " order by t_bill.recv_code ";break;
                case "被叫(降序)": orderSql = " order by t_bill.recv_code desc "; break;
                case "用户(升序)": orderSql = " order by t_bill.user_name "; break;
                case "用户(降序)": orderSql = " order by t_bill.user_name desc "; break;
                default: break;
            }
            strSql =whereSql + orderSql ;
            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
		}

		/// <summary>
		/// btnCancel has DialogResult.Cancel, so the dialog returns Cancel and strSql is left as it
		/// was.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Reloads departments from t_dept into dtDept and the list. This runs on any change of
        /// radDept's checked state and once from Load.
        /// </summary>
        private void radDept_CheckedChanged(object sender, System.EventArgs e)
        {
            cboTel.Visible =false;
            listView.Clear();
            listView.Visible = true;
            listView.Clear();
            string sqldept = "select dept_id, dept_name, parent_dept from t_dept order by dept_name";
            dtDept = new DataTable();
            dtDept.Columns.Add(new DataColumn("dept_id",System.Type.GetType("System.Int32")));
            dtDept.Columns.Add(new DataColumn("dept_name",System.Type.GetType("System.String")));
            dtDept.Columns.Add(new DataColumn("parent_dept",System.Type.GetType("System.Int32")));
            dtDept.PrimaryKey = new DataColumn[] {dtDept.Columns["dept_id"]};
            if (CDBService.UseDBType == "access")
            {
                OleDbDataAdapter dpt = new OleDbDataAdapter(sqldept, CDBService.oleDbConnectionPara);
                dpt.Fill(dtDept);
            }
            else
            {
                SqlDataAdapter dpt = new SqlDataAdapter(sqldept,CDBService.connectString);
                dpt.Fill(dtDept);
            }
            // Both extra rows are inserted at position 0, so "全部部门" (-2) ends up at index 0 and
            // "未设置部门" (-1) at index 1. btnOk_Click's index checks depend on this. Their
            // parent_dept is left null, so GetDeptId never treats them as children.
            DataRow extraRow = dtDept.NewRow();
            extraRow[0] = -1;
            extraRow[1] = "未设置部门";
            dtDept.Rows.InsertAt(extraRow, 0);
            extraRow = dtDept.NewRow();
            extraRow[0] = -2;
            extraRow[1] = "全部部门";
            dtDept.Rows.InsertAt(extraRow, 0);
            for (int i = 0; i < dtDept.Rows.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                // The Tag holds the boxed dept_id, which btnOk_Click reads back through ToString
                // and int.Parse.
                lvi.Tag = dtDept.Rows[i]["dept_id"];
                lvi.Text = dtDept.Rows[i]["dept_name"].ToString();
                listView.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Selecting index 0 shows "全部号码", which btnOk_Click treats as no filter. The user can also
        /// type a number into the combo box.
        /// </summary>
        private void radBranch_CheckedChanged(object sender, System.EventArgs e)
        {
            listView.Visible =false;
            cboTel.Visible =true;
            cboTel.SelectedIndex=0;
        }

        /// <summary>
        /// Loads users the same way as departments. The two extra rows end up at indexes 0 ("全部用户",
        /// -2) and 1 ("未设置用户", -1), which is what btnOk_Click and listView_ItemCheck expect.
        /// </summary>
        private void radUser_CheckedChanged(object sender, System.EventArgs e)
        {
            cboTel.Visible =false;
            listView.Clear() ;
            listView.Visible =true ;
            string sql = "select user_id, user_name from t_user order by user_name";
            DataTable dtUser =new DataTable();
            dtUser.Columns.Add(new DataColumn("user_id",System.Type.GetType("System.Int32")));
            dtUser.Columns.Add(new DataColumn("user_name",System.Type.GetType("System.String")));
            if (CDBService.UseDBType == "access")
            {
                OleDbDataAdapter usr = new OleDbDataAdapter(sql, CDBService.oleDbConnectionPara);
                usr.Fill(dtUser);
            }
            else
            {
                SqlDataAdapter usr = new SqlDataAdapter(sql, CDBService.connectString);
                usr.Fill(dtUser);
            }
            DataRow extraRow = dtUser.NewRow();
            extraRow[0] = -1;
            extraRow[1] = "未设置用户";
            dtUser.Rows.InsertAt(extraRow, 0);
            extraRow = dtUser.NewRow();
            extraRow[0] = -2;
            extraRow[1] = "全部用户";
            dtUser.Rows.InsertAt(extraRow, 0);

            for(int i=0; i<dtUser.Rows.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Tag = dtUser.Rows[i]["user_id"];
                lvi.Text = dtUser.Rows[i]["user_name"].ToString();
                listView.Items.Add(lvi);
            }
        }

        /// <summary>
        /// A depth-first walk over dtDept. It appends each child id of deptId to deptArray, then
        /// recurses into that child, so grandchildren follow their parent.
        /// </summary>
        public void GetDeptId(int deptId)
        {
            DataRow[] drs = dtDept.Select("parent_dept= " + deptId);
            for (int i = 0; i < drs.Length; i++)
            {
                deptArray = deptArray + "," + drs[i]["dept_id"].ToString();
                GetDeptId(int.Parse(drs[i]["dept_id"].ToString()));
            }
        }

        /// <summary>
        /// Sets the sort order from the "sqorder" option and ignores any error while doing so. It
        /// then calls radDept_CheckedChanged directly, because radDept is already checked and has
        /// raised no event.
        /// </summary>
        private void WFindBillSend_Load(object sender, System.EventArgs e)
        {
            string orderValue = CYBEMEX.Utility.CSystemOptionManager.GetValue("sqorder");
            try
            {
                cmbOrder.Text = orderValue;
            }
            catch{}
            radDept_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// Raised before the item's check state changes, with e.Index as the item being toggled. In
        /// user mode, items 0 and 1 clear every other item, and any other item clears only items 0
        /// and 1, so several users can be combined. In department mode every toggle clears all the
        /// other items, so at most one department stays checked.
        /// </summary>
        private void listView_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            bool exclusive = false;
            if (this.radUser.Checked)
            {
                if(e.Index == 0 || e.Index == 1)
                {
                    exclusive = true;
                }
                else
                {
                    listView.Items[0].Checked = false;
                    listView.Items[1].Checked = false;
                } 
            }
            else
                exclusive = true;
            if(exclusive)
            {
                for( int i = 0; i < this.listView.Items.Count; i++ )
                {
                    if(i==e.Index)
                    {
                        continue;
                    }
                    listView.Items[i].Checked = false;
                }
            }
        }

        private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
	}
}
