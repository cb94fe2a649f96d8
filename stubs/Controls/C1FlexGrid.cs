// Replaces C1.Win.C1FlexGrid (ComponentOne FlexGrid) with a DataGridView: grid row 0 is the column header row,
// grid column 0 the row header column, so grid row i+1 / column j+1 are DataGridView row i / column j.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace C1.Win.C1FlexGrid
{
	public enum AllowSortingEnum { None, SingleColumn }
	public enum AllowDraggingEnum { None, Columns }
	public enum DrawModeEnum { Normal, OwnerDraw }
	public enum TextAlignEnum { CenterCenter }
	[Flags]
	public enum FileFlags { None = 0, IncludeFixedCells = 1 }

	public class RangeEventArgs : EventArgs { }
	public class OwnerDrawCellEventArgs : EventArgs { }
	public class GridChangedEventArgs : EventArgs { }
	public delegate void RangeEventHandler(object sender, RangeEventArgs e);
	public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
	public delegate void GridChangedEventHandler(object sender, GridChangedEventArgs e);

	public class HitTestInfo
	{
		public int Row, Column;
	}

	public class C1FlexGrid : DataGridView, ISupportInitialize
	{
		CellStyleCollection styles = new CellStyleCollection("");
		public AllowSortingEnum AllowSorting = AllowSortingEnum.SingleColumn;
		public DrawModeEnum DrawMode;
		public bool ShowCursor;
		public event RangeEventHandler AfterRowColChange, BeforeScroll;
		public event OwnerDrawCellEventHandler OwnerDrawCell;
		public event GridChangedEventHandler GridChanged;
		public ColumnCollection Cols { get; }
		public new RowCollection Rows { get; }

		public C1FlexGrid()
		{
			Cols = new ColumnCollection(this);
			Rows = new RowCollection(this);
			AllowUserToAddRows = AllowUserToDeleteRows = false;
			Styles = styles;
		}

		public void BeginInit() { }
		public void EndInit() { }

		public bool AllowEditing { get { return !ReadOnly; } set { ReadOnly = !value; } }
		public AllowDraggingEnum AllowDragging
		{
			get { return AllowUserToOrderColumns ? AllowDraggingEnum.Columns : AllowDraggingEnum.None; }
			set { AllowUserToOrderColumns = value != AllowDraggingEnum.None; }
		}

		// "count,fixed,...": only the column count is taken.
		public string ColumnInfo { set { Cols.Count = int.Parse(value.Split(',')[0]); } }

		bool extend;
		public bool ExtendLastCol { get { return extend; } set { extend = value; Extend(); } }

		// The first or last visible column (Mono's GetFirstColumn/GetLastColumn find none).
		DataGridViewColumn Visible(bool last)
		{
			DataGridViewColumn v = null;
			foreach (DataGridViewColumn c in base.Columns) if (c.Visible) { v = c; if (!last) break; }
			return v;
		}

		// The last visible column fills the rest of the grid's width; its own width is kept as MinimumWidth.
		void Extend()
		{
			DataGridViewColumn last = extend ? Visible(true) : null;
			foreach (DataGridViewColumn c in base.Columns)
			{
				bool fill = c.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill;
				if (c == last && !fill) { c.MinimumWidth = Math.Max(c.Width, 2); c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; }
				else if (c != last && fill) { c.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet; c.Width = c.MinimumWidth; }
			}
		}

		protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e) { base.OnColumnStateChanged(e); Extend(); }

		// Binding a table makes one column per table column, kept (with captions, widths, formats) while the
		// table is cleared and refilled; the table is bound at once, even before the grid is on a form.
		public new object DataSource
		{
			get { return base.DataSource; }
			set
			{
				if (value == base.DataSource) return;
				if (BindingContext == null) BindingContext = new BindingContext();
				AutoGenerateColumns = false;
				base.DataSource = null;
				base.Columns.Clear();
				foreach (DataColumn c in ((DataTable)value).Columns)
					base.Columns.Add(new DataGridViewTextBoxColumn { Name = c.ColumnName, DataPropertyName = c.ColumnName, HeaderText = c.Caption, ValueType = c.DataType });
				base.DataSource = value;
			}
		}

		public CellStyleCollection Styles
		{
			get { return styles; }
			set { styles = value; styles.grid = this; ApplyStyles(); }
		}

		internal void ApplyStyles()
		{
			Put(DefaultCellStyle, styles.Normal);
			DefaultCellStyle.WrapMode = styles.Normal.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
			Put(AlternatingRowsDefaultCellStyle, styles.Alternate);
			Put(ColumnHeadersDefaultCellStyle, styles.Fixed);
			Put(RowHeadersDefaultCellStyle, styles.Fixed);
			if (!styles.Highlight.BackColor.IsEmpty) DefaultCellStyle.SelectionBackColor = styles.Highlight.BackColor;
			if (!styles.EmptyArea.BackColor.IsEmpty) BackgroundColor = styles.EmptyArea.BackColor;
		}

		static void Put(DataGridViewCellStyle d, CellStyle s)
		{
			if (!s.BackColor.IsEmpty) d.BackColor = s.BackColor;
			if (!s.ForeColor.IsEmpty) d.ForeColor = s.ForeColor;
		}

		public int Row
		{
			get { return CurrentCell == null ? -1 : CurrentCell.RowIndex + 1; }
			set
			{
				ClearSelection();
				DataGridViewColumn c = CurrentCell != null && base.Columns[CurrentCell.ColumnIndex].Visible ? base.Columns[CurrentCell.ColumnIndex] : Visible(false);
				CurrentCell = value < 1 || value > base.Rows.Count || c == null ? null : base[c.Index, value - 1];
			}
		}

		public int Col { get { return CurrentCell == null ? -1 : CurrentCell.ColumnIndex + 1; } }

		// The far end of the selected range, seen from the cursor row.
		public int RowSel
		{
			get
			{
				int r = Row, lo = r, hi = r;
				foreach (DataGridViewCell c in SelectedCells)
				{
					lo = Math.Min(lo, c.RowIndex + 1);
					hi = Math.Max(hi, c.RowIndex + 1);
				}
				return lo < r ? lo : hi;
			}
		}

		// Offset of the scrolled contents (zero or negative), to add to Cols[j].Left and Rows[i].Top: found from
		// the first cell shown, as Mono's grid scrolls by whole rows and columns.
		public Point ScrollPosition
		{
			get
			{
				int x = RowHeadersVisible ? RowHeadersWidth : 0, y = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
				DataGridView.HitTestInfo h = base.HitTest(x + 2, y + 2);
				return new Point(h.ColumnIndex < 0 ? 0 : x - Cols[h.ColumnIndex + 1].Left, h.RowIndex < 0 ? 0 : y - Rows[h.RowIndex + 1].Top);
			}
		}

		public new C1.Win.C1FlexGrid.HitTestInfo HitTest(int x, int y)
		{
			DataGridView.HitTestInfo h = base.HitTest(x, y);
			bool none = h.Type == DataGridViewHitTestType.None || h.Type == DataGridViewHitTestType.HorizontalScrollBar || h.Type == DataGridViewHitTestType.VerticalScrollBar;
			return new C1.Win.C1FlexGrid.HitTestInfo { Row = none ? -1 : h.RowIndex + 1, Column = none ? -1 : h.ColumnIndex + 1 };
		}

		public C1.Win.C1FlexGrid.HitTestInfo HitTest(Point p) { return HitTest(p.X, p.Y); }

		public void AutoSizeRows() { AutoResizeRows(); }

		public new object this[int row, int col]
		{
			get
			{
				if (row == 0) return col == 0 ? TopLeftHeaderCell.Value : base.Columns[col - 1].HeaderText;
				DataGridViewRow r = base.Rows[row - 1];
				return col == 0 ? r.HeaderCell.Value : r.Cells[col - 1].Value;
			}
			set
			{
				if (row == 0 && col == 0) TopLeftHeaderCell.Value = value;
				else if (row == 0) base.Columns[col - 1].HeaderText = Convert.ToString(value);
				else if (col == 0) base.Rows[row - 1].HeaderCell.Value = value;
				else
				{
					DataRowView v = base.Rows[row - 1].DataBoundItem as DataRowView;
					if (v != null) v.Row[base.Columns[col - 1].DataPropertyName] = value ?? DBNull.Value;
					else base.Rows[row - 1].Cells[col - 1].Value = value;
				}
			}
		}

		public object this[int row, string col] { get { return this[row, base.Columns[col].Index + 1] ?? DBNull.Value; } }

		// Writes the visible columns as an .xls sheet; with IncludeFixedCells the header row and column come first.
		public void SaveExcel(string fileName, string sheetName, FileFlags flags)
		{
			HSSFWorkbook book = new HSSFWorkbook();
			ISheet sheet = book.CreateSheet(sheetName);
			int f = (flags & FileFlags.IncludeFixedCells) != 0 ? 0 : 1, y = 0;
			for (int r = f; r < Rows.Count; r++, y++)
			{
				IRow row = sheet.CreateRow(y);
				int x = 0;
				for (int c = f; c < Cols.Count; c++)
				{
					if (!Cols[c].Visible) continue;
					object v = this[r, c];
					ICell cell = row.CreateCell(x++);
					if (v is DBNull || v == null) continue;
					if (v is IConvertible && !(v is string) && !(v is DateTime) && !(v is bool)) cell.SetCellValue(Convert.ToDouble(v));
					else if (r > 0 && c > 0 && v is IFormattable) cell.SetCellValue(((IFormattable)v).ToString(Cols[c].Format, null));
					else cell.SetCellValue(v.ToString());
				}
			}
			using (FileStream fs = new FileStream(fileName, FileMode.Create)) book.Write(fs);
		}

		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			if (AllowSorting == AllowSortingEnum.None) e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
			base.OnColumnAdded(e);
			Extend();
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if (!keep && AfterRowColChange != null) AfterRowColChange(this, new RangeEventArgs());
		}

		// A right-button press keeps the cursor cell and the selected range, which the context menus act on;
		// Mono's grid moves both to the pressed cell, so they are put back without an AfterRowColChange.
		bool keep;
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right) { base.OnMouseDown(e); return; }
			DataGridViewCell current = CurrentCell;
			DataGridViewCell[] selected = new DataGridViewCell[SelectedCells.Count];
			SelectedCells.CopyTo(selected, 0);
			keep = true;
			try
			{
				base.OnMouseDown(e);
				if (CurrentCell != current) CurrentCell = current;
				ClearSelection();
				foreach (DataGridViewCell c in selected) c.Selected = true;
			}
			finally { keep = false; }
		}

		protected override void OnScroll(ScrollEventArgs e)
		{
			if (BeforeScroll != null) BeforeScroll(this, new RangeEventArgs());
			base.OnScroll(e);
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null) OwnerDrawCell(this, new OwnerDrawCellEventArgs());
		}

		protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e) { base.OnRowsAdded(e); Changed(); }
		protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e) { base.OnRowsRemoved(e); Changed(); }
		protected override void OnCellValueChanged(DataGridViewCellEventArgs e) { base.OnCellValueChanged(e); Changed(); }
		void Changed() { if (GridChanged != null) GridChanged(this, new GridChangedEventArgs()); }

		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { }
	}

	public class ColumnCollection
	{
		C1FlexGrid g;
		internal ColumnCollection(C1FlexGrid grid) { g = grid; }
		public Column this[int index] { get { return new Column(g, index); } }
		public Column this[string name] { get { return new Column(g, g.Columns[name].Index + 1); } }

		// Count includes the fixed column; more columns are added unbound, extra ones removed from the end.
		public int Count
		{
			get { return g.Columns.Count + 1; }
			set
			{
				while (g.Columns.Count > value - 1) g.Columns.RemoveAt(g.Columns.Count - 1);
				while (g.Columns.Count < value - 1) g.Columns.Add(new DataGridViewTextBoxColumn());
			}
		}
	}

	public class Column
	{
		C1FlexGrid g;
		int i;
		internal Column(C1FlexGrid grid, int index) { g = grid; i = index; }
		DataGridViewColumn C { get { return g.Columns[i - 1]; } }

		public string Caption
		{
			get { return Convert.ToString(g[0, i]); }
			set { g[0, i] = value; }
		}

		// Width 0 hides the column, as it shows nothing.
		public int Width
		{
			get { return i == 0 ? (g.RowHeadersVisible ? g.RowHeadersWidth : 0) : C.Visible ? C.Width : 0; }
			set
			{
				if (i == 0) g.RowHeadersWidth = Math.Max(value, 4);
				else if (value <= 0) C.Visible = false;
				else if (C.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) { C.MinimumWidth = Math.Max(value, 2); g.PerformLayout(); }
				else { C.MinimumWidth = Math.Min(C.MinimumWidth, Math.Max(value, 2)); C.Width = value; }
			}
		}

		public int WidthDisplay { get { return Width; } set { Width = value; } }

		public bool Visible
		{
			get { return i == 0 ? g.RowHeadersVisible : C.Visible; }
			set { if (i == 0) g.RowHeadersVisible = value; else C.Visible = value; }
		}

		public string Format { get { return C.DefaultCellStyle.Format; } set { C.DefaultCellStyle.Format = value; } }

		public TextAlignEnum TextAlignFixed { set { C.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; } }

		// Left edge in the unscrolled grid.
		public int Left
		{
			get
			{
				int x = g.RowHeadersVisible ? g.RowHeadersWidth : 0;
				for (int j = 0; j < i - 1; j++) if (g.Columns[j].Visible) x += g.Columns[j].Width;
				return i == 0 ? 0 : x;
			}
		}
	}

	public class RowCollection
	{
		C1FlexGrid g;
		internal RowCollection(C1FlexGrid grid) { g = grid; }
		DataGridViewRowCollection R { get { return ((DataGridView)g).Rows; } }
		public Row this[int index] { get { return new Row(g, index); } }

		public int Count
		{
			get { return R.Count + 1; }
			set
			{
				while (R.Count > value - 1) R.RemoveAt(R.Count - 1);
				while (R.Count < value - 1) R.Add();
			}
		}

		public Row Add()
		{
			R.Add();
			return this[Count - 1];
		}

		// On a bound grid the DataRow is deleted, so the adapter's next Update deletes it from the database.
		public void Remove(int index)
		{
			DataRowView v = R[index - 1].DataBoundItem as DataRowView;
			if (v != null) v.Row.Delete();
			else R.RemoveAt(index - 1);
		}
	}

	public class Row
	{
		C1FlexGrid g;
		int i;
		internal Row(C1FlexGrid grid, int index) { g = grid; i = index; }
		DataGridViewRowCollection R { get { return ((DataGridView)g).Rows; } }

		public int HeightDisplay { get { return i == 0 ? g.ColumnHeadersHeight : R[i - 1].Height; } }

		// Top edge in the unscrolled grid.
		public int Top
		{
			get
			{
				int y = i == 0 ? 0 : g.ColumnHeadersHeight;
				for (int j = 0; j < i - 1; j++) if (R[j].Visible) y += R[j].Height;
				return y;
			}
		}
	}

	public class CellStyle
	{
		internal C1FlexGrid grid;
		Color back, fore;
		bool wrap;
		public Color BackColor { get { return back; } set { back = value; Apply(); } }
		public Color ForeColor { get { return fore; } set { fore = value; Apply(); } }
		public bool WordWrap { get { return wrap; } set { wrap = value; Apply(); } }
		void Apply() { if (grid != null) grid.ApplyStyles(); }
	}

	// Parses the designer's style string "Name{BackColor:Red;ForeColor:0, 0, 0;WordWrap:True;}\t..." (other keys are ignored).
	public class CellStyleCollection
	{
		CellStyle normal = new CellStyle(), alternate = new CellStyle(), fix = new CellStyle(), highlight = new CellStyle(), empty = new CellStyle();
		internal C1FlexGrid grid { set { normal.grid = alternate.grid = fix.grid = highlight.grid = empty.grid = value; } }
		public CellStyle Normal { get { return normal; } }
		public CellStyle Alternate { get { return alternate; } }
		public CellStyle EmptyArea { get { return empty; } }
		internal CellStyle Fixed { get { return fix; } }
		internal CellStyle Highlight { get { return highlight; } }

		public CellStyleCollection(string styles)
		{
			foreach (string part in (styles ?? "").Split('}'))
			{
				string[] np = part.Split('{');
				if (np.Length < 2) continue;
				CellStyle s = Find(np[0].Trim());
				if (s == null) continue;
				foreach (string kv in np[1].Split(';'))
				{
					int k = kv.IndexOf(':');
					if (k < 0) continue;
					string key = kv.Substring(0, k).Trim(), v = kv.Substring(k + 1).Trim();
					if (key == "WordWrap") s.WordWrap = bool.Parse(v);
					else if (key == "BackColor") s.BackColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(v);
					else if (key == "ForeColor") s.ForeColor = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(v);
				}
			}
		}

		CellStyle Find(string name)
		{
			switch (name)
			{
				case "Normal": return normal;
				case "Alternate": return alternate;
				case "Fixed": return fix;
				case "Highlight": return highlight;
				case "EmptyArea": return empty;
			}
			return null;
		}
	}
}
