/*
 * Shows incoming call records from t_billrecv, left-joined to t_dept, in a read-only grid, with
 * buttons to query, print and export them. Init must run first, because it sets the base SELECT,
 * binds dtTable to the grid and labels the columns. The query button takes filter text from
 * WFindBillRecv and appends it to that SELECT. Retrieve fills the table through OleDb or
 * SqlClient, chosen by CDBService.UseDBType, and then PostRetrieve records the column widths and
 * adds the record count to the label. Print and export both read the grid and do nothing while the
 * table is empty.
 */
namespace CYBEMEX
{
    using C1.Win.C1FlexGrid;
    using CustomControlLibrary;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class UQueryRecv : UserControl
    {
        /// <summary>
        /// Refilled by PostRetrieve after each successful fill with the width of every grid column,
        /// in column order.
        /// </summary>
        public ArrayList arrayColSize = new ArrayList();
        private ButtonXP btnClose;
        private ButtonXP btnHelp;
        private ButtonXP btnPrint;
        private ButtonXP btnQuery;
        private ButtonXP btnSaveAs;
        private IContainer components = null;
        public DSQuery dsQuery;
        private C1FlexGrid fgBill;
        public DataTable dtTable;
        private Label lbQuery;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        /// <summary>
        /// Built by Init to end just after the join, with a trailing space, so the dialog's strSql
        /// text is concatenated directly after it.
        /// </summary>
        public string strSelect;
        /// <summary>
        /// Time text from the query dialog, handed to CGridPrinter with the grid.
        /// </summary>
        public string strTime;

        public UQueryRecv()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // dtTable is null until Init runs.
            if (this.dtTable.Rows.Count != 0)
            {
                CGridPrinter printer = new CGridPrinter(this.fgBill, this.strTime);
                // Row and RowSel are the two ends of the selection in either order. For example,
                // cursor on row 7 with the selection dragged up to row 3 prints rows 3 to 7. Row 0
                // is the header row, so a start of 0 is moved to 1.
                int startRow = Math.Min(this.fgBill.Row, this.fgBill.RowSel);
                if (startRow == 0)
                {
                    startRow = 1;
                }
                int endRow = Math.Max(this.fgBill.Row, this.fgBill.RowSel);
                printer.startRow = startRow;
                printer.endRow = endRow;
                printer.PrintBillRecv();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            WFindBillRecv findDlg = new WFindBillRecv();
            if (findDlg.ShowDialog(this) == DialogResult.OK)
            {
                // The label is set before Retrieve because PostRetrieve appends the record count
                // to its current text.
                this.lbQuery.Text = findDlg.displayText;
                this.strTime = findDlg.timeText;
                this.Retrieve(this.strSelect + findDlg.strSql);
            }
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (this.dtTable.Rows.Count != 0)
            {
                // The timestamp has one-second resolution, so two exports in the same second
                // target the same path. IncludeFixedCells also writes the header row.
                string path = Application.StartupPath + @"\呼入话单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                try
                {
                    this.fgBill.SaveExcel(path, "呼入话单", FileFlags.IncludeFixedCells);
                    MessageBox.Show("成功保存文件:" + path);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("存Excle出错. " + exception.ToString());
                }
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UQueryRecv));
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.fgBill = new C1FlexGrid();
            this.panel3 = new Panel();
            this.lbQuery = new Label();
            this.btnClose = new ButtonXP();
            this.btnSaveAs = new ButtonXP();
            this.btnPrint = new ButtonXP();
            this.btnQuery = new ButtonXP();
            this.btnHelp = new ButtonXP();
            this.dsQuery = new DSQuery();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.fgBill.BeginInit();
            this.panel3.SuspendLayout();
            this.dsQuery.BeginInit();
            base.SuspendLayout();
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(672, 448);
            this.panel2.TabIndex = 1;
            this.panel4.Controls.Add(this.fgBill);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(672, 376);
            this.panel4.TabIndex = 1;
            this.fgBill.AllowEditing = false;
            this.fgBill.ColumnInfo = "10,1,0,0,0,0,Columns:";
            this.fgBill.Dock = DockStyle.Fill;
            this.fgBill.Location = new Point(0, 0);
            this.fgBill.Name = "fgBill";
            this.fgBill.Size = new Size(672, 376);
            this.fgBill.Styles = new CellStyleCollection(resources.GetString("fgBill.Styles"));
            this.fgBill.TabIndex = 38;
            this.panel3.Controls.Add(this.lbQuery);
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.btnSaveAs);
            this.panel3.Controls.Add(this.btnPrint);
            this.panel3.Controls.Add(this.btnQuery);
            this.panel3.Controls.Add(this.btnHelp);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 376);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(672, 72);
            this.panel3.TabIndex = 0;
            this.lbQuery.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.lbQuery.Location = new Point(16, 16);
            this.lbQuery.Name = "lbQuery";
            this.lbQuery.Size = new Size(504, 16);
            this.lbQuery.TabIndex = 45;
            this.btnClose.Location = new Point(3, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 44;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnSaveAs.Location = new Point(303, 40);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new Size(112, 23);
            this.btnSaveAs.TabIndex = 43;
            this.btnSaveAs.Text = "话单另存为Excel";
            this.btnSaveAs.Click += new EventHandler(this.btnSaveAs_Click);
            this.btnPrint.Location = new Point(196, 40);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(102, 23);
            this.btnPrint.TabIndex = 42;
            this.btnPrint.Text = "打印选中行话单";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnQuery.Location = new Point(116, 40);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(75, 23);
            this.btnQuery.TabIndex = 41;
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.btnHelp.Location = new Point(424, 40);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.TabIndex = 46;
            this.btnHelp.Text = "帮助";
            this.btnHelp.Visible = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            this.dsQuery.DataSetName = "DSQuery";
            this.dsQuery.Locale = new CultureInfo("zh-CN");
            this.dsQuery.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            base.Controls.Add(this.panel2);
            base.Name = "UQueryRecv";
            base.Size = new Size(672, 448);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.fgBill.EndInit();
            this.panel3.ResumeLayout(false);
            this.dsQuery.EndInit();
            base.ResumeLayout(false);
        }

        public void Init()
        {
            // The exact value "access" selects Access syntax with SWITCH, and any other value
            // selects the CASE form. CASE maps codes other than 1 to 4 to the code-0 label, while
            // SWITCH yields null for codes outside 0 to 4.
            if (CDBService.UseDBType == "access")
            {
                this.strSelect = "SELECT t_dept.dept_name, t_billrecv.user_name, t_billrecv.send_code, t_billrecv.recv_code, t_billrecv.area_name, t_billrecv.bill_kind, t_billrecv.send_date, t_billrecv.time_long, t_billrecv.total_fee, t_billrecv.tel_fee, t_billrecv.poundage_fee, t_billrecv.extra_fee,SWITCH(t_billrecv.fwpj=0,'无评价',t_billrecv.fwpj=1,'非常满意',t_billrecv.fwpj=2,'满意',t_billrecv.fwpj=3,'一般',t_billrecv.fwpj=4,'不满意') as fwpj FROM t_billrecv LEFT OUTER JOIN t_dept ON t_billrecv.dept_id = t_dept.dept_id ";
            }
            else
            {
                this.strSelect = "SELECT t_dept.dept_name, t_billrecv.user_name, t_billrecv.send_code, t_billrecv.recv_code, t_billrecv.area_name, t_billrecv.bill_kind, t_billrecv.send_date, t_billrecv.time_long, t_billrecv.total_fee, t_billrecv.tel_fee, t_billrecv.poundage_fee, t_billrecv.extra_fee,CASE t_billrecv.fwpj WHEN 1 THEN '非常满意' WHEN 2 THEN '满意' WHEN 3 THEN '一般' WHEN 4 THEN '不满意' ELSE '无评价' END AS fwpj FROM t_billrecv LEFT OUTER JOIN t_dept ON t_billrecv.dept_id = t_dept.dept_id ";
            }
            // The grid's column 0 is the fixed row-header column, so columns 1 to 13 follow the
            // SELECT order. Column 6, bill_kind, is hidden.
            this.dtTable = this.dsQuery.Tables["t_billrecv"];
            this.fgBill.DataSource = this.dtTable;
            this.fgBill.Cols[0].WidthDisplay = 20;
            this.fgBill.Cols[1].Caption = "部门";
            this.fgBill.Cols[2].Caption = "用户";
            this.fgBill.Cols[3].Caption = "来电号码";
            this.fgBill.Cols[4].Caption = "被叫号码";
            this.fgBill.Cols[5].Caption = "地名";
            this.fgBill.Cols[6].Caption = "类型";
            this.fgBill.Cols[6].Visible = false;
            this.fgBill.Cols[7].Caption = "起始时间";
            this.fgBill.Cols[7].Format = "yyyy-MM-dd HH:mm:ss";
            this.fgBill.Cols[8].Caption = "时长";
            this.fgBill.Cols[9].Caption = "话费";
            this.fgBill.Cols[9].Format = "0.00";
            this.fgBill.Cols[10].Caption = "通话费";
            this.fgBill.Cols[10].Format = "0.00";
            this.fgBill.Cols[11].Caption = "手续费";
            this.fgBill.Cols[11].Format = "0.00";
            this.fgBill.Cols[12].Caption = "附加费";
            this.fgBill.Cols[12].Format = "0.00";
            this.fgBill.Cols[13].Caption = "服务评价";
            this.fgBill.Cols[13].WidthDisplay = 100;
            this.fgBill.Styles.Alternate.BackColor = Color.FromArgb(197, 204, 102);
            this.fgBill.Styles.EmptyArea.BackColor = CStaticManager.colorBackground;
        }

        public void PostRetrieve()
        {
            // Cleared first so that repeated queries do not accumulate widths.
            this.arrayColSize.Clear();
            for (int i = 0; i < this.fgBill.Cols.Count; i++)
            {
                this.arrayColSize.Add(this.fgBill.Cols[i].Width);
            }
            this.lbQuery.Text = this.lbQuery.Text + "    话单总数:" + this.dtTable.Rows.Count;
        }

        public void Retrieve(string strSql)
        {
            try
            {
                // This matches the branch in Init, so the SQL dialect and the provider always
                // agree. The table is cleared before each fill so that a new query replaces the
                // old rows instead of adding to them.
                if (CDBService.UseDBType == "access")
                {
                    OleDbDataAdapter adapter = new OleDbDataAdapter(strSql, CDBService.oleDbConnectionPara);
                    this.dtTable.Clear();
                    adapter.Fill(this.dtTable);
                }
                else
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(strSql, CDBService.connectString);
                    this.dtTable.Clear();
                    adapter.Fill(this.dtTable);
                }
                // After an exception, PostRetrieve is skipped, so the label shows no count and
                // arrayColSize keeps its previous widths.
                this.PostRetrieve();
                this.fgBill.Styles.Alternate.BackColor = Color.FromArgb(197, 204, 102);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            // The grid is rebound even when the fill fails, so it shows whatever rows the table
            // holds.
            this.fgBill.DataSource = this.dtTable;
        }
    }
}
