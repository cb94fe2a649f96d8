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
			CGridPrinter p = (CGridPrinter)FormatterServices.GetUninitializedObject(typeof(CGridPrinter));
			// The constructor asks for the default printer's paper last; with no printer here only that step fails.
			try { typeof(CGridPrinter).GetConstructor(new[] { typeof(System.Data.DataTable), typeof(string) }).Invoke(p, new object[] { new DSQuery().t_billsum, "" }); }
			catch (TargetInvocationException) { }
			Font caption = (Font)typeof(CGridPrinter).GetField("m_CaptionFont", Any).GetValue(p);
			Font normal = (Font)typeof(CGridPrinter).GetField("m_NormorFont", Any).GetValue(p);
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
