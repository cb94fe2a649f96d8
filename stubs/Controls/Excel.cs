// Replaces the Excel COM interop (host program): the members CGridSaveAs calls, writing the sheet with NPOI.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Excel
{
	public enum XlWBATemplate { xlWBATWorksheet = -4167 }

	public class Application
	{
		public bool Visible, UserControl;
		public Workbooks Workbooks = new Workbooks();
		/// <summary>
		/// Quit is empty here; Excel's Quit closes the application.
		/// </summary>
		public void Quit() { }
	}

	public class ApplicationClass : Application { }

	public class Workbooks
	{
		public _Workbook Add(object template) { return new _Workbook(); }
	}

	public class _Workbook
	{
		internal HSSFWorkbook book = new HSSFWorkbook();
		public bool Saved;
		public Sheets Sheets;
		public _Workbook() { Sheets = new Sheets(new Worksheet(book.CreateSheet("Sheet1"))); }

		public void SaveCopyAs(object file)
		{
			using (var fs = new FileStream((string)file, FileMode.Create)) book.Write(fs);
		}
	}

	public class Sheets
	{
		Worksheet ws;
		internal Sheets(Worksheet w) { ws = w; }
		/// <summary>
		/// Every index gives the single sheet; Excel's Sheets picks the named or numbered sheet and
		/// fails on an unknown one.
		/// </summary>
		public object this[object index] { get { return ws; } }
	}

	public class Worksheet
	{
		internal ISheet sheet;
		public Range Cells;
		internal Worksheet(ISheet s) { sheet = s; Cells = new Range(s, 1, 1, 1, 1); }
		public Range get_Range(object cell1, object cell2)
		{
			Range a = (Range)cell1, b = (Range)cell2;
			return new Range(sheet, a.r, a.c, b.r, b.c);
		}
	}

	// Cells[r,c] (1-based) gives a one-cell range; set_Value fills the range from a value or an array.
	public class Range
	{
		ISheet sheet;
		internal int r, c, r2, c2;
		internal Range(ISheet s, int r, int c, int r2, int c2) { sheet = s; this.r = r; this.c = c; this.r2 = r2; this.c2 = c2; }

		public object this[object row, object col]
		{
			get { int y = (int)row, x = (int)col; return new Range(sheet, y, x, y, x); }
		}

		public void set_Value(object type, object value)
		{
			System.Array a = value as System.Array;
			int i = 0;
			for (int y = r; y <= r2; y++)
				for (int x = c; x <= c2; x++, i++)
				{
					object v = a == null ? value : i < a.Length ? a.GetValue(i) : null;
					if (v == null) continue;
					IRow row = sheet.GetRow(y - 1) ?? sheet.CreateRow(y - 1);
					ICell cell = row.GetCell(x - 1) ?? row.CreateCell(x - 1);
					if (v is double) cell.SetCellValue((double)v); else cell.SetCellValue(v.ToString());
				}
		}
	}
}

namespace Microsoft.Office.Interop.Excel
{
	public class Application : global::Excel.Application { }
}
