using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace CYBEMEX.Tests
{
	public class PrintTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		// The summary page is drawn onto a bitmap; a second drawing of it has its print-time line painted over with the
		// expected "yyyy-MM-dd HH:mm:ss" text through the printer's own DrawText. The two pages must be the same.
		[Fact]
		public void PrintTimeReadsHoursMinutesSeconds()
		{
			CGridPrinter p = Printer(new DSQuery().t_billsum);
			Font caption = (Font)typeof(CGridPrinter).GetField("m_CaptionFont", Any).GetValue(p);
			Font normal = (Font)typeof(CGridPrinter).GetField("m_NormalFont", Any).GetValue(p);
			RectangleF time = new RectangleF(500f, 50f + caption.SizeInPoints + 10f + normal.SizeInPoints + 10f + 20f, 200f, normal.SizeInPoints + 10f);
			for (int tries = 0; ; tries++)
			{
				DateTime now = DateTime.Now;
				Bitmap printed = Page(p, null, time), expected = Page(p, "打印时间:  " + now.ToString("yyyy-MM-dd HH:mm:ss"), time);
				if (DateTime.Now.Second != now.Second && tries < 3) continue;
				for (int x = 0; x < printed.Width; x++)
					for (int y = 0; y < printed.Height; y++)
						Assert.True(printed.GetPixel(x, y) == expected.GetPixel(x, y), "pixel " + x + "," + y);
				return;
			}
		}

		// Each summary row is drawn below the one before, so a second row moves the table's bottom edge down a row.
		[Fact]
		public void SummaryRowsFollowEachOther()
		{
			int[] bottom = new int[2];
			for (int rows = 1; rows <= 2; rows++)
			{
				DSQuery.t_billsumDataTable t = new DSQuery().t_billsum;
				for (int i = 0; i < rows; i++) t.Rows.Add(t.NewRow());
				Bitmap b = Page(Printer(t), null, RectangleF.Empty);
				for (int y = 0; y < b.Height; y++) if (b.GetPixel(16, y).R < 128) bottom[rows - 1] = y;
			}
			Assert.Equal(bottom[0] + 20, bottom[1]);
		}

		// A hotel list of one call a page: fees 10.20, none and 5.30 total 15.50, rounded up once to 16.
		[Fact]
		public void HotelListTotalIsRoundedUpOnce()
		{
			System.Data.DataTable t = new System.Data.DataTable();
			foreach (string c in new[] { "user_name", "send_code", "recv_code", "send_date", "time_long" }) t.Columns.Add(c);
			t.Columns.Add("total_fee", typeof(decimal));
			foreach (object fee in new object[] { 10.2m, DBNull.Value, 5.3m })
				t.Rows.Add("8001", "8001", "12345", DateTime.Today.ToString(), "60", fee);
			C1.Win.C1FlexGrid.C1FlexGrid g = new C1.Win.C1FlexGrid.C1FlexGrid { DataSource = t };
			CGridPrinter p = (CGridPrinter)FormatterServices.GetUninitializedObject(typeof(CGridPrinter));
			try { typeof(CGridPrinter).GetConstructor(new[] { g.GetType(), typeof(string) }).Invoke(p, new object[] { g, "" }); }
			catch (TargetInvocationException) { }
			typeof(CGridPrinter).GetField("m_PageHeight", Any).SetValue(p, 70);
			typeof(CGridPrinter).GetField("nextRow", Any).SetValue(p, 1);
			p.endRow = 3;
			using (Bitmap b = new Bitmap(800, 300))
			using (Graphics gr = Graphics.FromImage(b))
			{
				PrintPageEventArgs ev = new PrintPageEventArgs(gr, Rectangle.Empty, Rectangle.Empty, new PageSettings());
				do typeof(CGridPrinter).GetMethod("DrawBillSendTableHotel", Any).Invoke(p, new object[] { ev, 0f });
				while (ev.HasMorePages);
			}
			Assert.Equal(16m, typeof(CGridPrinter).GetField("totalFee", Any).GetValue(p));
			g.Dispose();
		}

		// The constructor asks for the default printer's paper last; with no printer here only that step fails.
		static CGridPrinter Printer(System.Data.DataTable t)
		{
			CGridPrinter p = (CGridPrinter)FormatterServices.GetUninitializedObject(typeof(CGridPrinter));
			try { typeof(CGridPrinter).GetConstructor(new[] { typeof(System.Data.DataTable), typeof(string) }).Invoke(p, new object[] { t, "" }); }
			catch (TargetInvocationException) { }
			return p;
		}

		static Bitmap Page(CGridPrinter p, string timeText, RectangleF time)
		{
			Bitmap b = new Bitmap(800, 300);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				PrintPageEventArgs ev = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, new PageSettings());
				typeof(CGridPrinter).GetMethod("DrawBillSum", Any).Invoke(p, new object[] { null, ev });
				if (timeText != null)
				{
					g.FillRectangle(Brushes.White, time.X, time.Y, time.Width, time.Height + 10f);
					typeof(CGridPrinter).GetMethod("DrawText", Any, null, new[] { typeof(PrintPageEventArgs), typeof(string), typeof(RectangleF) }, null).Invoke(p, new object[] { ev, timeText, time });
				}
			}
			return b;
		}
	}
}
