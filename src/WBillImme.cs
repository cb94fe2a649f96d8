/*
 * A topmost, fixed-size window that lists the rows of a t_billimme table in a read-only grid and
 * closes through its button. Init binds the grid to that table of a DSQuery and sets captions and
 * widths by column position. A one-second timer keeps setting the grid's current row to the last
 * row, including rows added to the bound table after Init. The static isExist flag lets other code
 * check whether an instance exists.
 */
namespace CYBEMEX
{
    using C1.Win.C1FlexGrid;
    using CustomControlLibrary;
    using CYBEMEX.UDP;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class WBillImme : WWindowBase
    {
        private System.ComponentModel.IContainer components;
        public CYBEMEX.UDP.CFrameManager cFrameManager;
        private ButtonXP btnClose;
        private C1FlexGrid fgBill;
        /// <summary>
        /// Set on construction and cleared when the window closes. The hidden control box removes
        /// the title-bar close button.
        /// </summary>
        public static bool isExist = false;
        private Timer timer1;
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// Sets isExist before the controls are built, so the flag is true from construction on,
        /// even if the form is never shown.
        /// </summary>
        public WBillImme()
        {
            isExist = true;
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WBillImme));
            this.btnClose = new ButtonXP();
            this.fgBill = new C1FlexGrid();
            this.timer1 = new Timer(this.components);
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.fgBill.BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(0, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 47;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.fgBill.AllowEditing = false;
            this.fgBill.BackColor = System.Drawing.Color.White;
            this.fgBill.ColumnInfo = "10,1,0,0,0,90,Columns:";
            this.fgBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgBill.Location = new System.Drawing.Point(0, 0);
            this.fgBill.Name = "fgBill";
            this.fgBill.Size = new System.Drawing.Size(976, 614);
            this.fgBill.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgBill.Styles"));
            this.fgBill.TabIndex = 48;
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 614);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(976, 32);
            this.panel1.TabIndex = 49;
            this.panel2.Controls.Add(this.fgBill);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(976, 614);
            this.panel2.TabIndex = 50;
            base.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            base.ClientSize = new System.Drawing.Size(976, 646);
            base.ControlBox = false;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "WBillImme";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            base.TopMost = true;
            base.Load += new System.EventHandler(this.WBillImme_Load);
            base.Closed += new System.EventHandler(this.WBillImme_Closed);
            this.fgBill.EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// ColumnInfo declares one fixed column, so grid column 0 is that header column and table
        /// column n shows at grid column n+1. The first table column is bound but hidden by width
        /// 0. The table needs at least 18 columns for Cols[18] to exist. Columns 4, 14, 15 and 18
        /// keep their default width.
        /// </summary>
        public void Init(DSQuery dsQuery)
        {
            this.fgBill.DataSource = dsQuery.Tables["t_billimme"];
            this.fgBill.Cols[0].WidthDisplay = 20;
            this.fgBill.Cols[1].Caption = "";
            this.fgBill.Cols[1].WidthDisplay = 0;
            this.fgBill.Cols[2].Caption = "类型";
            this.fgBill.Cols[2].WidthDisplay = 40;
            this.fgBill.Cols[3].Caption = "部门";
            this.fgBill.Cols[3].WidthDisplay = 40;
            this.fgBill.Cols[4].Caption = "用户";
            this.fgBill.Cols[5].Caption = "主叫号码";
            this.fgBill.Cols[5].WidthDisplay = 120;
            this.fgBill.Cols[6].Caption = "被叫号码";
            this.fgBill.Cols[6].WidthDisplay = 120;
            this.fgBill.Cols[7].Caption = "地名";
            this.fgBill.Cols[7].WidthDisplay = 130;
            this.fgBill.Cols[8].Caption = "起始时间";
            this.fgBill.Cols[8].WidthDisplay = 130;
            this.fgBill.Cols[8].Format = "yyyy-MM-dd HH:mm:ss";
            this.fgBill.Cols[9].Caption = "时长";
            this.fgBill.Cols[9].WidthDisplay = 50;
            this.fgBill.Cols[10].Caption = "话费";
            this.fgBill.Cols[10].WidthDisplay = 50;
            this.fgBill.Cols[11].Caption = "通话费";
            this.fgBill.Cols[11].WidthDisplay = 50;
            this.fgBill.Cols[12].Caption = "手续费";
            this.fgBill.Cols[12].WidthDisplay = 50;
            this.fgBill.Cols[13].Caption = "附加费";
            this.fgBill.Cols[13].WidthDisplay = 50;
            this.fgBill.Cols[14].Caption = "主叫端口编址";
            this.fgBill.Cols[15].Caption = "被叫端口编址";
            this.fgBill.Cols[16].Caption = "服务评价";
            this.fgBill.Cols[16].WidthDisplay = 80;
            this.fgBill.Cols[17].Caption = "工号/卡号";
            this.fgBill.Cols[17].WidthDisplay = 90;
            this.fgBill.Cols[18].Caption = "设备IP";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void WBillImme_Closed(object sender, EventArgs e)
        {
            isExist = false;
        }

        /// <summary>
        /// The designer enables the timer, so this runs every second from construction on, before
        /// and after Init.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.fgBill.Row = this.fgBill.Rows.Count - 1;
        }

        private void WBillImme_Load(object sender, EventArgs e)
        {
        }
    }
}
