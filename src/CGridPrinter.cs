/*
 * Renders telephone billing reports onto printed pages with System.Drawing.Printing. Call rows
 * come from a C1FlexGrid and summary rows from a DataTable, depending on which constructor built
 * the instance. Each public Print method primes the row position, hooks one Draw handler to the
 * shared PrintDocument and calls Print. That handler draws the title and time lines on the first
 * page, then passes the next free y position to a table routine that lays out fixed columns and
 * sets HasMorePages. All cell text goes through the DrawText overloads, which turn null and
 * database-null into empty text and format dates and money. GetDaXie, GetSimpleData and GetUnit
 * spell an amount in Chinese uppercase financial numerals for the settlement forms, and
 * GetTotalFee rounds a fee up to whole units.
 */
namespace CYBEMEX
{
    using C1.Win.C1FlexGrid;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;

    /// <summary>
    /// Prints the billing reports. Each Print* method attaches a PrintPage handler and prints, and
    /// multi-page reports keep their position in nextRow and isNewPage between PrintPage calls.
    /// </summary>
    public class CGridPrinter
    {
        /// <summary>
        /// Both constructors replace this with an 8-point font. That is the size every DrawText
        /// overload without a font argument draws with, so the 7.5-point value here is not what
        /// appears on paper.
        /// </summary>
        private Font m_NormalFont = new Font("宋体", 7.5f);
        /// <summary>
        /// Portrait paper height taken from the default page settings, in hundredths of an inch,
        /// the same units the drawing coordinates use. Row loops break the page once a row's bottom
        /// passes this value minus c_BottomMargin: on paper 1100 high that line is at 1050.
        /// </summary>
        private int m_PageHeight;
        private Font m_CaptionFont;
        private DataTable m_DataTable;
        private C1FlexGrid c1FlexGrid;
        private PrintDocument pd;
        private Pen m_BlackPen = new Pen(Color.Black, 1f);
        /// <summary>
        /// Index of the first row the next PrintPage call draws. It is a grid row index for the
        /// grid reports and a DataTable row index for the table reports. Each table routine writes
        /// i + 1 here just before requesting another page.
        /// </summary>
        private int nextRow = 0;
        private string m_StatTime;
        /// <summary>
        /// True only while the first page is drawn. After a page break it is false, so later pages
        /// skip the title and time lines and start their column captions at the top margin.
        /// </summary>
        private bool isNewPage = true;
        /// <summary>
        /// Selects whether DrawBillStatTable prints 14 columns, with the last field BJ, or stops at
        /// 13.
        /// </summary>
        public bool containRecv = false;
        /// <summary>
        /// Together with endRow this gives the inclusive range of grid rows that the send, hotel
        /// and receive lists print.
        /// </summary>
        public int startRow = -2;
        public int endRow = -2;
        private Font m_Song9Font = new Font("宋体", 9.5f);
        private const int c_TopMargin = 50;
        /// <summary>
        /// Running sum of the hotel list's per-page subtotals. At the end of the list it is
        /// overwritten with the rounded-up grand total that gets printed.
        /// </summary>
        private decimal totalFee = 0;
        private const int c_BottomMargin = 50;
        private const int c_LeftMargin = 50;
        private const int c_RightMargin = 50;
        private const int c_VerticalCellLeeway = 10;

        /// <summary>
        /// Builds a printer for the DataTable-driven reports: PrintBillSum, PrintBillSendStat and
        /// PrintBillStat. The grid field stays unset, so the grid-driven reports cannot run on an
        /// instance built here.
        /// </summary>
        public CGridPrinter(DataTable dt, string statTime)
        {
            this.m_CaptionFont = new Font("宋体", 14f);
            this.m_NormalFont = new Font("宋体", 8f);
            this.m_DataTable = dt;
            this.m_StatTime = statTime;
            this.pd = new PrintDocument();
            this.pd.DefaultPageSettings.Landscape = false;
            // Margins are zeroed, so every position below is measured from the paper's corner, and
            // the c_ constants supply the layout margins by hand.
            this.pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // Read once at construction, with Landscape already off, so this is the portrait
            // height.
            this.m_PageHeight = this.pd.DefaultPageSettings.PaperSize.Height;
        }

        /// <summary>
        /// Builds a printer for the grid-driven call lists: PrintBillSend and PrintBillRecv, which
        /// read cells by grid row index and column name. The DataTable field stays unset here.
        /// </summary>
        public CGridPrinter(C1FlexGrid c1FlexGrid1, string statTime)
        {
            this.m_CaptionFont = new Font("宋体", 14f);
            this.m_NormalFont = new Font("宋体", 8f);
            this.c1FlexGrid = c1FlexGrid1;
            this.m_StatTime = statTime;
            this.pd = new PrintDocument();
            this.pd.DefaultPageSettings.Landscape = false;
            this.pd.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            this.m_PageHeight = this.pd.DefaultPageSettings.PaperSize.Height;
        }

        public void PrintBillSend()
        {
            // Printing starts at startRow, and nextRow then carries the next row across PrintPage
            // calls.
            this.nextRow = this.startRow;
            // The handler runs once per page until a table routine leaves HasMorePages false.
            this.pd.PrintPage += new PrintPageEventHandler(this.DrawBillSend);
            this.isNewPage = true;
            this.pd.Print();
        }

        /// <summary>
        /// Draws one page of the outgoing call list. On the first page the title ends at y 74, the
        /// query-time line sits at 74 to 92, and the print-time line sits at 112 to 130, so the
        /// table captions start at 150. Continuation pages start the captions at c_TopMargin, which
        /// is 50.
        /// </summary>
        private void DrawBillSend(object sender, PrintPageEventArgs ev)
        {
            float y = c_TopMargin;
            if (this.isNewPage)
            {
                y = this.DrawReportHeader(ev, "话费清单", 300);
                RectangleF bounds = new RectangleF(300f, y, 400f, this.m_NormalFont.SizeInPoints + 10f);
                // With an empty query time the line is left blank, but y still advances past its
                // space on the next step, so the table starts at the same height either way.
                if (this.m_StatTime != "")
                {
                    this.DrawText(ev, "查询时间: " + this.m_StatTime, bounds);
                }
                y = (bounds.Y + bounds.Height) + 20f;
                bounds = new RectangleF(500f, y, 200f, this.m_NormalFont.SizeInPoints + 10f);
                this.DrawText(ev, "打印时间:  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bounds);
                y = (bounds.Y + bounds.Height) + 20f;
            }
            // The hotel layout has six columns and prints a fee total; the other layout has eleven
            // columns and no total.
            if (CStaticManager.isHotel)
            {
                this.DrawBillSendTableHotel(ev, y);
            }
            else
            {
                this.DrawBillSendTable(ev, y);
            }
        }

        /// <summary>
        /// Hotel variant of the call list. Widths 80, 70, 130, 160, 58 and 65 starting at x 16 put
        /// the columns at 16, 96, 166, 296, 456 and 514, with the right edge at 579. Each call row
        /// is also added into a page subtotal.
        /// </summary>
        private void DrawBillSendTableHotel(PrintPageEventArgs ev, float startY)
        {
            string[] captions = new string[] { "房间号", "主叫", "被叫", "开始时间", "时长(秒)", "话费" };
            string[] formats = new string[] { "", "", "", "yyyy-MM-dd HH:mm:ss", "n", "#####0.00" };
            string[] fields = new string[] { "user_name", "send_code", "recv_code", "send_date", "time_long", "total_fee" };
            int[] widths = new int[] { 80, 70, 130, 160, 58, 65 };
            int[] columnX = new int[6];
            columnX[0] = 16;
            // Each column starts where the previous one ends, so changing one width shifts every
            // column to its right.
            for (int m = 1; m < columnX.Length; m++)
            {
                columnX[m] = columnX[m - 1] + widths[m - 1];
            }
            int rowHeight = 20;
            // Captions are drawn on every page, including continuation pages, so each printed page
            // has its own header row.
            for (int n = 0; n < 6; n++)
            {
                RectangleF bounds = new RectangleF(columnX[n], startY, widths[n], rowHeight);
                this.DrawText(ev, captions[n], bounds);
            }
            startY += rowHeight;
            double pageFee = 0.0;
            // endRow is inclusive. A page that resumes after a break starts from the row after the
            // last one drawn.
            for (int i = this.nextRow; i <= this.endRow; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    RectangleF bounds = new RectangleF(columnX[j], startY, widths[j], rowHeight);
                    // The format string chooses how DrawText treats the cell: plain text,
                    // right-aligned text, a reparsed date, or a two-decimal number.
                    this.DrawText(ev, this.c1FlexGrid[i, fields[j]], bounds, formats[j]);
                }
                // The fee cell is read again here for the sum. An empty or database-null cell counts
                // as 0, while a non-numeric one makes double.Parse throw.
                object feeCell = this.c1FlexGrid[i, fields[5]];
                string feeText = "0";
                if ((feeCell != null) && !(feeCell is DBNull))
                {
                    feeText = feeCell.ToString();
                }
                pageFee += double.Parse(feeText);
                startY += rowHeight;
                // The test runs after the row is drawn, so the row that crosses the line is still
                // printed on this page. Only the following rows move to the next page.
                if (startY > (this.m_PageHeight - c_BottomMargin))
                {
                    // This page's subtotal is added before the page break; the total is rounded up
                    // once after the last page, so pages of 10.20 and 5.30 give 16.
                    this.totalFee += (decimal) pageFee;
                    ev.HasMorePages = true;
                    // When the crossing row is endRow itself, nextRow becomes endRow + 1. The next
                    // page then draws only the captions and the total, because its row loop does
                    // not run and adds nothing to the sum.
                    this.nextRow = i + 1;
                    this.isNewPage = false;
                    return;
                }
            }
            // The last page's subtotal is added here, and the combined sum is rounded up once
            // through GetTotalFee.
            this.totalFee = this.GetTotalFee(this.totalFee + ((decimal) pageFee));
            // Skips one blank row height between the last call row and the total line.
            startY += rowHeight;
            RectangleF totalBounds = new RectangleF(columnX[0], startY, widths[0], rowHeight);
            this.DrawText(ev, "合计:", totalBounds, "");
            totalBounds = new RectangleF(columnX[1], startY, widths[1], rowHeight);
            // After GetTotalFee the total is a whole number, so it prints without decimals, for
            // example "￥: 16 元".
            this.DrawText(ev, "￥: " + this.totalFee.ToString() + " 元", totalBounds, "");
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Rounds up to the next whole number. The int cast truncates toward zero, and one is added
        /// back only if something was cut off: 15.5 gives 16, 15.0 stays 15, and -2.5 gives -2. A
        /// value outside the int range makes the explicit decimal-to-int conversion throw
        /// OverflowException.
        /// </summary>
        public decimal GetTotalFee(decimal tfee)
        {
            int whole = (int) tfee;
            if (whole < tfee)
            {
                whole++;
            }
            return whole;
        }

        /// <summary>
        /// Non-hotel call list with eleven columns. The widths add up to 773, so from x 16 the
        /// table ends at 789. It breaks pages the same way as the hotel variant but keeps no fee
        /// sum.
        /// </summary>
        private void DrawBillSendTable(PrintPageEventArgs ev, float startY)
        {
            string[] captions = new string[] { "部门", "用户", "主叫", "被叫", "地名", "开始时间", "时长(秒)", "话费", "通话费", "手续费", "附加费" };
            string[] formats = new string[] { "", "", "", "", "", "yyyy-MM-dd HH:mm:ss", "n", "#####0.00", "#####0.00", "#####0.00", "#####0.00" };
            string[] fields = new string[] { "dept_name", "user_name", "send_code", "recv_code", "area_name", "send_date", "time_long", "total_fee", "tel_fee", "poundage_fee", "extra_fee" };
            int[] widths = new int[] { 70, 70, 60, 120, 80, 120, 58, 55, 50, 45, 45 };
            int[] columnX = new int[11];
            columnX[0] = 16;
            for (int m = 1; m < columnX.Length; m++)
            {
                columnX[m] = columnX[m - 1] + widths[m - 1];
            }
            int rowHeight = 20;
            for (int n = 0; n < 11; n++)
            {
                RectangleF bounds = new RectangleF(columnX[n], startY, widths[n], rowHeight);
                this.DrawText(ev, captions[n], bounds);
            }
            startY += rowHeight;
            for (int i = this.nextRow; i <= this.endRow; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    RectangleF bounds = new RectangleF(columnX[j], startY, widths[j], rowHeight);
                    this.DrawText(ev, this.c1FlexGrid[i, fields[j]], bounds, formats[j]);
                }
                startY += rowHeight;
                if (startY > (this.m_PageHeight - c_BottomMargin))
                {
                    ev.HasMorePages = true;
                    this.nextRow = i + 1;
                    this.isNewPage = false;
                    return;
                }
            }
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Unlike the grid reports, this does not reset nextRow, so drawing starts from whatever
        /// nextRow already holds, which is 0 on a new instance.
        /// </summary>
        public void PrintBillSum()
        {
            this.pd.PrintPage += new PrintPageEventHandler(this.DrawBillSum);
            this.isNewPage = true;
            this.pd.Print();
        }

        /// <summary>
        /// The same header block as the call list, except that the query-time line is drawn even
        /// when the time text is empty.
        /// </summary>
        private void DrawBillSum(object sender, PrintPageEventArgs ev)
        {
            float y = c_TopMargin;
            if (this.isNewPage)
            {
                y = this.DrawReportHeader(ev, "话费汇总", 300);
                RectangleF bounds = new RectangleF(300f, y, 400f, this.m_NormalFont.SizeInPoints + 10f);
                this.DrawText(ev, "查询时间: " + this.m_StatTime, bounds);
                y = (bounds.Y + bounds.Height) + 20f;
                bounds = new RectangleF(500f, y, 200f, this.m_NormalFont.SizeInPoints + 10f);
                this.DrawText(ev, "打印时间:  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bounds);
                y = (bounds.Y + bounds.Height) + 20f;
            }
            this.DrawBillSumTable(ev, y);
        }

        /// <summary>
        /// One bordered table of per-category fee sums, with eleven equal 60-wide columns spanning
        /// x 16 to 676. Every value is formatted as a two-decimal number.
        /// </summary>
        private void DrawBillSumTable(PrintPageEventArgs ev, float startY)
        {
            string[] captions = new string[] { "国际", "国内", "市话", "郊县", "信息台", "移动", "IP", "通话费", "手续费", "附加费", "合计" };
            string[] formats = new string[] { "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00" };
            string[] fields = new string[] { "GJ", "GN", "SH", "JX", "XX", "YD", "IP", "tel_fee", "poundage_fee", "extra_fee", "total_fee" };
            int[] widths = new int[] { 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60 };
            int[] columnX = new int[11];
            columnX[0] = 16;
            for (int m = 1; m < columnX.Length; m++)
            {
                columnX[m] = columnX[m - 1] + widths[m - 1];
            }
            int rowHeight = 20;
            for (int n = 0; n < 11; n++)
            {
                RectangleF rectangle = new RectangleF(columnX[n], startY, widths[n], rowHeight);
                this.DrawText(ev, captions[n], rectangle);
                // Each caption and cell gets its own rectangle outline, so adjacent cells share
                // border lines drawn twice.
                this.DrawRectangle(ev, rectangle);
            }
            startY += rowHeight;
            // This loop has no page-height check, and HasMorePages is set to false afterwards, so
            // the whole summary goes on one page.
            for (int i = this.nextRow; i < this.m_DataTable.Rows.Count; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    RectangleF rectangle = new RectangleF(columnX[j], startY, widths[j], rowHeight);
                    this.DrawText(ev, this.m_DataTable.Rows[i][fields[j]], rectangle, formats[j]);
                    this.DrawRectangle(ev, rectangle);
                }
                startY += rowHeight;
            }
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Resets nextRow to startRow before hooking the handler, the same way PrintBillSend does.
        /// </summary>
        public void PrintBillRecv()
        {
            this.nextRow = this.startRow;
            this.pd.PrintPage += new PrintPageEventHandler(this.DrawBillRecv);
            this.isNewPage = true;
            this.pd.Print();
        }

        /// <summary>
        /// Same header layout as the outgoing list, titled for incoming calls. It always prints the
        /// query-time line.
        /// </summary>
        private void DrawBillRecv(object sender, PrintPageEventArgs ev)
        {
            float y = c_TopMargin;
            if (this.isNewPage)
            {
                y = this.DrawReportHeader(ev, "呼入清单", 300);
                RectangleF bounds = new RectangleF(300f, y, 400f, this.m_NormalFont.SizeInPoints + 10f);
                this.DrawText(ev, "查询时间: " + this.m_StatTime, bounds);
                y = (bounds.Y + bounds.Height) + 20f;
                bounds = new RectangleF(500f, y, 200f, this.m_NormalFont.SizeInPoints + 10f);
                this.DrawText(ev, "打印时间:  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bounds);
                y = (bounds.Y + bounds.Height) + 20f;
            }
            this.DrawBillRecvTable(ev, y);
        }

        /// <summary>
        /// Incoming call list with twelve columns. It shares the first eleven fields with the
        /// outgoing list and adds fwpj, drawn as plain text. Column x values run from 16 to 789,
        /// and the table ends at 839.
        /// </summary>
        private void DrawBillRecvTable(PrintPageEventArgs ev, float startY)
        {
            string[] captions = new string[] { "部门", "用户", "来电号码", "被叫号码", "地名", "开始时间", "时长(秒)", "话费", "通话费", "手续费", "附加费", "服务评价" };
            string[] formats = new string[] { "", "", "", "", "", "yyyy-MM-dd HH:mm:ss", "n", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "" };
            string[] fields = new string[] { "dept_name", "user_name", "send_code", "recv_code", "area_name", "send_date", "time_long", "total_fee", "tel_fee", "poundage_fee", "extra_fee", "fwpj" };
            int[] widths = new int[] { 70, 70, 60, 120, 80, 120, 58, 55, 50, 45, 45, 50 };
            int[] columnX = new int[12];
            columnX[0] = 16;
            for (int m = 1; m < columnX.Length; m++)
            {
                columnX[m] = columnX[m - 1] + widths[m - 1];
            }
            int rowHeight = 20;
            for (int n = 0; n < 12; n++)
            {
                RectangleF bounds = new RectangleF(columnX[n], startY, widths[n], rowHeight);
                this.DrawText(ev, captions[n], bounds);
            }
            startY += rowHeight;
            for (int i = this.nextRow; i <= this.endRow; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    RectangleF bounds = new RectangleF(columnX[j], startY, widths[j], rowHeight);
                    this.DrawText(ev, this.c1FlexGrid[i, fields[j]], bounds, formats[j]);
                }
                startY += rowHeight;
                if (startY > (this.m_PageHeight - c_BottomMargin))
                {
                    ev.HasMorePages = true;
                    this.nextRow = i + 1;
                    this.isNewPage = false;
                    return;
                }
            }
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Prints one settlement form per DataTable row. A page break falls between forms and never
        /// inside one.
        /// </summary>
        public void PrintBillSendStat()
        {
            this.pd.PrintPage += new PrintPageEventHandler(this.DrawBillSendStat);
            this.isNewPage = true;
            this.pd.Print();
        }

        /// <summary>
        /// There is no report header, so the first form's title starts at c_TopMargin, and each
        /// later page starts the same way.
        /// </summary>
        private void DrawBillSendStat(object sender, PrintPageEventArgs ev)
        {
            this.DrawBillSendStatTable(ev, c_TopMargin);
        }

        /// <summary>
        /// Two label/value column pairs: labels at x 100 and 410 are 120 wide, and values at 220
        /// and 530 are 190 wide, so the right value cell ends at 720. Form rows are 35 high.
        /// </summary>
        private void DrawBillSendStatTable(PrintPageEventArgs ev, float startY)
        {
            int leftLabelX = 100;
            int leftValueX = 220;
            int rightLabelX = 410;
            int rightValueX = 530;
            int labelWidth = 120;
            int valueWidth = 190;
            int rowHeight = 35;
            for (int i = this.nextRow; i < this.m_DataTable.Rows.Count; i++)
            {
                // The form title is centred by hand at x 320, and the print-time line below it at
                // x 290.
                RectangleF bounds = new RectangleF(leftLabelX + 220, startY, 300f, this.m_CaptionFont.SizeInPoints + 10f);
                this.DrawText(ev, "话费结算单据", bounds, false, false, this.m_CaptionFont);
                startY += this.m_CaptionFont.SizeInPoints + 10f;
                bounds = new RectangleF(leftLabelX + 190, startY, 400f, this.m_Song9Font.SizeInPoints + 10f);
                this.DrawText(ev, "打印时间: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bounds, false, false, this.m_Song9Font);
                // Moves from the print-time line to the first bordered row. It adds the time
                // line's height plus one empty row of 35, so a form started at y 50 puts its first
                // row at 128.5.
                startY = ((startY + this.m_Song9Font.SizeInPoints) + 10f) + rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "号码", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                // Both phone numbers are fetched per form with the row's user_id, and the second
                // is appended after a comma only when its query returns non-empty text.
                string tel = CDBService.ExecuteScalarStr(@"select tel1 from t_user where user_id = " + this.m_DataTable.Rows[i]["user_id"].ToString());
                string tel2 = CDBService.ExecuteScalarStr(@"select tel2 from t_user where user_id = " + this.m_DataTable.Rows[i]["user_id"].ToString());
                if (tel2 != "")
                {
                    tel = tel + "," + tel2;
                }
                this.DrawText(ev, tel, bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "用户名称", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["user_name"].ToString(), bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "市话费", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                double localFee = double.Parse(this.m_DataTable.Rows[i]["SH"].ToString());
                localFee += double.Parse(this.m_DataTable.Rows[i]["BJ"].ToString());
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                // Money cells pass isNumber true. Their text is parsed as a double and reprinted
                // with two decimals, an empty cell prints 0.00, and non-numeric text makes the
                // parse throw.
                this.DrawText(ev, this.m_DataTable.Rows[i]["SH"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "国内长途", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["GN"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "郊话费", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["JX"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "国际长途", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["GJ"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "信息台", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["XX"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "移动电话", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["YD"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "IP话费", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["IP"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "港澳台", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["GAT"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "本局", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["BJ"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "月租费", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["rent"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "彩铃费", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["new_rent"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "来电显示费", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["lx_rent"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "话单数", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, valueWidth, rowHeight);
                // Builds the date-range and user filter for counting this user's bills between the
                // row's start_date and end_date, both ends included.
                string whereClause = "";
                // Access needs # around date literals, and other databases get the dates as quoted
                // strings. In both cases the dates are the row values' ToString text.
                if (CDBService.UseDBType == "access")
                {
                    whereClause = " where (send_Date >= #" + this.m_DataTable.Rows[i]["start_date"].ToString() + "#  and ";
                    whereClause = whereClause + "send_Date <=#" + this.m_DataTable.Rows[i]["end_date"].ToString() + "#)";
                }
                else
                {
                    whereClause = " where (send_Date >= '" + this.m_DataTable.Rows[i]["start_date"].ToString() + "'  and ";
                    whereClause = whereClause + "send_Date <='" + this.m_DataTable.Rows[i]["end_date"].ToString() + "')";
                }
                whereClause = whereClause + " and user_id = " + this.m_DataTable.Rows[i]["user_id"].ToString();
                int billCount = CDBService.ExecuteScalarInt("select count(*) from t_bill " + whereClause);
                this.DrawText(ev, billCount.ToString(), bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(rightLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "押金余额", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                // The deposit balance comes straight from the user record at print time, not from
                // the DataTable row.
                decimal deposit = CDBService.ExecuteScalarDec("select deposit_amount from t_user where user_id = " + this.m_DataTable.Rows[i]["user_id"].ToString());
                bounds = new RectangleF(rightValueX, startY, valueWidth, rowHeight);
                this.DrawText(ev, deposit.ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "合计", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                // The spanning cell is 190 + 120 + 190 = 500 wide. Starting at x 220, it ends at
                // 720, flush with the right value column.
                bounds = new RectangleF(leftValueX, startY, (valueWidth + labelWidth) + valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["total_fee"].ToString(), bounds, true, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "大写", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, (valueWidth + labelWidth) + valueWidth, rowHeight);
                // total_fee is reparsed as a double and spelled out by GetDaXie. An amount of zero
                // or less prints as the fixed zero-yuan phrase.
                double amount = double.Parse(this.m_DataTable.Rows[i]["total_fee"].ToString());
                string amountInWords = this.GetDaXie(amount);
                this.DrawText(ev, amountInWords, bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                startY += rowHeight;
                bounds = new RectangleF(leftLabelX, startY, labelWidth, rowHeight);
                this.DrawText(ev, "结算时间", bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                bounds = new RectangleF(leftValueX, startY, (valueWidth + labelWidth) + valueWidth, rowHeight);
                this.DrawText(ev, this.m_DataTable.Rows[i]["start_date"].ToString() + "--" + this.m_DataTable.Rows[i]["end_date"].ToString(), bounds, false, false, this.m_Song9Font);
                this.DrawRectangle(ev, bounds);
                // After the last row this adds that row's height, one empty row and 90 more as the
                // gap before the next form. A form starting at y 50 therefore hands the next one y
                // 638.5.
                startY = ((startY + rowHeight) + rowHeight) + 90f;
                // Before a following form is started, this estimates its height as eleven rows
                // plus the title and time font sizes plus 20. On paper 1100 high, 638.5 + 428.5 =
                // 1067 passes 1050, so the next form moves to a new page. The last row never
                // triggers a break.
                if ((i < (this.m_DataTable.Rows.Count - 1)) && ((((startY + (11 * rowHeight)) + this.m_CaptionFont.SizeInPoints) + this.m_Song9Font.SizeInPoints) + 20f) > (this.m_PageHeight - c_BottomMargin))
                {
                    ev.HasMorePages = true;
                    this.nextRow = i + 1;
                    this.isNewPage = false;
                    return;
                }
            }
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Prints the settlement list from the DataTable. Like PrintBillSum, it does not reset
        /// nextRow.
        /// </summary>
        public void PrintBillStat()
        {
            this.pd.PrintPage += new PrintPageEventHandler(this.DrawBillStat);
            this.isNewPage = true;
            this.pd.Print();
        }

        /// <summary>
        /// The header has the title and only a print-time line, so the table captions start at y
        /// 112 on the first page.
        /// </summary>
        private void DrawBillStat(object sender, PrintPageEventArgs ev)
        {
            float y = c_TopMargin;
            if (this.isNewPage)
            {
                y = this.DrawReportHeader(ev, "结算单", 300);
                RectangleF bounds = new RectangleF(500f, y, 200f, this.m_NormalFont.SizeInPoints + 10f);
                this.DrawText(ev, "打印时间:  " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), bounds);
                y = (bounds.Y + bounds.Height) + 20f;
            }
            this.DrawBillStatTable(ev, y);
        }

        /// <summary>
        /// Per-user settlement list. The parallel arrays hold 14 entries, and columnCount decides
        /// whether the last one, BJ, is drawn. With 13 columns the table spans x 16 to 786, and
        /// with 14 it reaches 831.
        /// </summary>
        private void DrawBillStatTable(PrintPageEventArgs ev, float startY)
        {
            string[] captions = new string[] { "用户名称", "起始日期", "终了日期", "总话费", "月租费", "市话", "郊县", "信息台", "移动", "国际", "国内", "港澳台", "IP", "被叫" };
            string[] formats = new string[] { "", "", "", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00", "#####0.00" };
            string[] fields = new string[] { "user_name", "start_date", "end_date", "total_fee", "rent", "SH", "JX", "XX", "YD", "GJ", "GN", "GAT", "IP", "BJ" };
            int[] widths = new int[] { 80, 120, 120, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45, 45 };
            int columnCount = this.containRecv ? 14 : 13;
            int[] columnX = new int[columnCount];
            columnX[0] = 16;
            for (int m = 1; m < columnX.Length; m++)
            {
                columnX[m] = columnX[m - 1] + widths[m - 1];
            }
            int rowHeight = 20;
            for (int n = 0; n < columnCount; n++)
            {
                RectangleF bounds = new RectangleF(columnX[n], startY, widths[n], rowHeight);
                this.DrawText(ev, captions[n], bounds);
            }
            startY += rowHeight;
            // Rows come from the DataTable, with breaks placed as in the call lists: the crossing
            // row stays on the current page.
            for (int i = this.nextRow; i < this.m_DataTable.Rows.Count; i++)
            {
                for (int j = 0; j < columnCount; j++)
                {
                    RectangleF bounds = new RectangleF(columnX[j], startY, widths[j], rowHeight);
                    this.DrawText(ev, this.m_DataTable.Rows[i][fields[j]], bounds, formats[j]);
                }
                startY += rowHeight;
                if (startY > (this.m_PageHeight - c_BottomMargin))
                {
                    ev.HasMorePages = true;
                    this.nextRow = i + 1;
                    this.isNewPage = false;
                    return;
                }
            }
            // If the final row crossed the bottom line, one more page is requested with nextRow
            // past the last row, so that page draws only the column headers.
            if (startY > (this.m_PageHeight - c_BottomMargin))
            {
                ev.HasMorePages = true;
                this.nextRow = this.m_DataTable.Rows.Count + 1;
                this.isNewPage = false;
            }
            else
            {
                ev.HasMorePages = false;
            }
        }

        /// <summary>
        /// Draws the outline of one cell with the 1-unit black pen. It is used by the bordered
        /// summary table and the settlement forms.
        /// </summary>
        private void DrawRectangle(PrintPageEventArgs ev, RectangleF cellBounds)
        {
            ev.Graphics.DrawRectangle(this.m_BlackPen, cellBounds.X, cellBounds.Y, cellBounds.Width, cellBounds.Height);
        }

        /// <summary>
        /// Draws the report title in the 14-point caption font at x 50 + left, so left 300 places
        /// it at 350. It returns the y where the title block ends: 50 + 14 + 10 = 74.
        /// </summary>
        private float DrawReportHeader(PrintPageEventArgs ev, string header, int left)
        {
            float titleBottom = c_TopMargin + (this.m_CaptionFont.SizeInPoints + 10f);
            // The same value, 74, serves as both the returned bottom and the layout rectangle's
            // height.
            RectangleF layoutRectangle = new RectangleF(c_LeftMargin + left, c_TopMargin, 200f, titleBottom);
            ev.Graphics.DrawString(header, this.m_CaptionFont, Brushes.Black, layoutRectangle);
            return titleBottom;
        }

        /// <summary>
        /// Cell-level entry point that converts a raw grid or table value to text and picks
        /// alignment from strFormat. Null and DBNull become empty text first, so the branches below
        /// never see them.
        /// </summary>
        private void DrawText(PrintPageEventArgs ev, object printText, RectangleF bounds, string strFormat)
        {
            if (printText == null)
            {
                printText = "";
            }
            if (printText is DBNull)
            {
                printText = "";
            }
            if (strFormat == "")
            {
                this.DrawText(ev, printText.ToString(), bounds, false, false);
            }
            else if (strFormat == "n")
            {
                this.DrawText(ev, printText.ToString(), bounds, false, true);
            }
            else if (strFormat == "yyyy-MM-dd HH:mm:ss")
            {
                // The value is reparsed as a date and reprinted in the fixed format. Empty text,
                // including a null cell, reaches DateTime.Parse and throws.
                this.DrawText(ev, DateTime.Parse(printText.ToString()).ToString(strFormat), bounds, false, false);
            }
            else
            {
                // Any other format string is treated as money: the text is parsed and reprinted as
                // "#####0.00" whatever the passed format was. For example, 12.5 prints as 12.50.
                this.DrawText(ev, printText.ToString(), bounds, true, true);
            }
        }

        /// <summary>
        /// Draws in m_NormalFont, the 8-point font. Numbers are always right-aligned, isRight only
        /// matters for non-numbers, and plain text uses the default left alignment with wrapping
        /// allowed.
        /// </summary>
        private void DrawText(PrintPageEventArgs ev, string printText, RectangleF bounds, bool isNumber, bool isRight)
        {
            // Pushes the text 5 units down from the cell top. bounds is a struct copy, so the
            // caller's rectangle is not moved.
            bounds.Y += 5f;
            if (isNumber)
            {
                double value;
                if (printText == "")
                {
                    value = 0.0;
                }
                else
                {
                    value = double.Parse(printText);
                }
                // Empty text counts as 0 and prints 0.00, while non-numeric text makes
                // double.Parse throw.
                printText = value.ToString("#####0.00");
                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.Word;
                format.Alignment = StringAlignment.Far;
                // NoWrap with LineLimit keeps an over-long value on one line and clipped to the
                // cell instead of spilling into the next row.
                format.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoWrap;
                ev.Graphics.DrawString(printText, this.m_NormalFont, Brushes.Black, bounds, format);
                format.Dispose();
            }
            else if (isRight)
            {
                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.Word;
                format.Alignment = StringAlignment.Far;
                format.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoWrap;
                ev.Graphics.DrawString(printText, this.m_NormalFont, Brushes.Black, bounds, format);
                format.Dispose();
            }
            else
            {
                ev.Graphics.DrawString(printText, this.m_NormalFont, Brushes.Black, bounds);
            }
        }

        /// <summary>
        /// Same branches as the overload above, but with a chosen font and the text centred
        /// vertically in the cell instead of a fixed 5-unit drop.
        /// </summary>
        private void DrawText(PrintPageEventArgs ev, string printText, RectangleF bounds, bool isNumber, bool isRight, Font printFont)
        {
            // For a 35-high cell in the 9.5-point font the offset is (35 - 9.5) / 2 = 12.75.
            bounds.Y += (bounds.Height - printFont.SizeInPoints) / 2f;
            if (isNumber)
            {
                double value;
                if (printText == "")
                {
                    value = 0.0;
                }
                else
                {
                    value = double.Parse(printText);
                }
                printText = value.ToString("#####0.00");
                // No Alignment is set in this number branch, so numbers here are left-aligned,
                // unlike in the m_NormalFont overload.
                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.Word;
                format.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoWrap;
                ev.Graphics.DrawString(printText, printFont, Brushes.Black, bounds, format);
                format.Dispose();
            }
            else if (isRight)
            {
                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.Word;
                format.Alignment = StringAlignment.Far;
                format.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoWrap;
                ev.Graphics.DrawString(printText, printFont, Brushes.Black, bounds, format);
                format.Dispose();
            }
            else
            {
                ev.Graphics.DrawString(printText, printFont, Brushes.Black, bounds);
            }
        }

        /// <summary>
        /// Shorthand for a plain left-aligned line in m_NormalFont, used for captions and header
        /// lines.
        /// </summary>
        private void DrawText(PrintPageEventArgs ev, string printText, RectangleF bounds)
        {
            this.DrawText(ev, printText, bounds, false, false);
        }

        /// <summary>
        /// Spells an amount in Chinese uppercase financial numerals. Each non-zero integer digit is
        /// written with its place unit, the integer part is closed with 元, and then 角 and 分 are
        /// added, or 整 when there are no fen. For 1234.5 the result is 壹仟贰佰叁拾肆元伍角整, and for 12.05
        /// it is 壹拾贰元伍分.
        /// </summary>
        public string GetDaXie(double amount)
        {
            if (amount <= 0.0)
            {
                return "零元整";
            }
            // The "F" text is taken as integer digits, a separator and two decimal digits: 1234.5
            // gives integer part "1234" and decimal part "50".
            string s = amount.ToString("F");
            string integerPart = s.Substring(0, s.Length - 3);
            string decimalPart = s.Substring(s.Length - 2, 2);
            string digit = "";
            string result = "";
            // A digit's position counted from the right, i - th from the end, picks its unit
            // through GetUnit. For example, the 1 in "1234" has position 3 and gets 仟.
            for (int i = 0; i < integerPart.Length; i++)
            {
                digit = integerPart.Substring(i, 1);
                if (digit == "0")
                {
                    // A zero that ends the 万 or 亿 group writes that unit when the group has a
                    // non-zero digit. Other zeros write one 零 for a run, only before a non-zero
                    // digit: 1001 gives 壹仟零壹, 20005 gives 贰万零伍, 100000000 gives 壹亿.
                    int pos = (integerPart.Length - i) - 1;
                    if ((pos % 4) != 0)
                    {
                        // Positions that are not multiples of four are never the last digit, so
                        // the lookahead at i + 1 stays inside the string.
                        if (integerPart.Substring(i + 1, 1) != "0")
                        {
                            result = result + "零";
                        }
                    }
                    else if ((pos > 0) && (integerPart.Substring(Math.Max(0, i - 3), Math.Min(i, 3)).Trim('0') != ""))
                    {
                        result = result + this.GetUnit(pos);
                    }
                    continue;
                }
                result = result + this.GetSimpleData(int.Parse(digit));
                result = result + this.GetUnit(((integerPart.Length - i) - 1));
            }
            // Under one yuan there is no 元 part: 0.5 gives 伍角整.
            if (result != "")
            {
                result = result + "元";
            }
            // A zero jiao digit is skipped with no 零, so an amount with only fen goes straight
            // from 元 to the 分 part.
            string jiao = decimalPart.Substring(0, 1);
            if (jiao != "0")
            {
                result = result + this.GetSimpleData(int.Parse(jiao)) + "角";
            }
            string fen = decimalPart.Substring(1, 1);
            if (fen == "0")
            {
                result = result + "整";
            }
            else
            {
                result = result + this.GetSimpleData(int.Parse(fen)) + "分";
            }
            return result;
        }

        /// <summary>
        /// Maps one decimal digit to its financial numeral. Any value outside 0 to 9 returns empty
        /// text.
        /// </summary>
        public string GetSimpleData(int digit)
        {
            string str = "";
            switch (digit)
            {
                case 0:
                    str = "零";
                    break;

                case 1:
                    return "壹";

                case 2:
                    return "贰";

                case 3:
                    return "叁";

                case 4:
                    return "肆";

                case 5:
                    return "伍";

                case 6:
                    return "陆";

                case 7:
                    return "柒";

                case 8:
                    return "捌";

                case 9:
                    return "玖";
            }
            return str;
        }

        /// <summary>
        /// Maps a digit's position from the right to its unit: position 0 has none, positions 1 to
        /// 3 and 5 to 7 repeat 拾, 佰 and 仟 within the 万 group, and 8 is 亿. Position 9 is 拾 again,
        /// and any position above 9 returns empty text.
        /// </summary>
        public string GetUnit(int pos)
        {
            string str = "";
            switch (pos)
            {
                case 0:
                    str = "";
                    break;

                case 1:
                    return "拾";

                case 2:
                    return "佰";

                case 3:
                    return "仟";

                case 4:
                    return "万";

                case 5:
                    return "拾";

                case 6:
                    return "佰";

                case 7:
                    return "仟";

                case 8:
                    return "亿";

                case 9:
                    return "拾";
            }
            return str;
        }
    }
}
