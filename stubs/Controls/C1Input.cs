// Replaces C1.Win.C1Input (ComponentOne Input): C1NumericEdit and C1DateEdit as plain text boxes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
	[Flags]
	public enum DropDownControlButtonFlags { None = 0, EditorButton = 8 }

	public enum FormatTypeEnum { CustomFormat, LongTime, UserDefinedDate }

	public abstract class C1EditBase : TextBox, ISupportInitialize
	{
		protected object val = DBNull.Value;
		public bool EmptyAsNull { get; set; }
		public DropDownControlButtonFlags VisibleButtons { get; set; }
		public void BeginInit() { }
		public void EndInit() { }

		// Text parsed as the value; empty text gives DBNull (EmptyAsNull) or the last value, bad text the last value.
		protected object Get(Func<string, object> parse)
		{
			if (Text.Trim() == "") return EmptyAsNull ? DBNull.Value : val;
			try { return parse(Text.Trim()); } catch (FormatException) { return val; }
		}

		protected void Set(object v, Func<object, string> show)
		{
			val = v ?? DBNull.Value;
			Text = val is DBNull ? "" : show(val);
		}
	}

	public class C1NumericEdit : C1EditBase
	{
		public Type DataType { get; set; } = typeof(decimal);
		public C1NumericEdit() { val = 0m; }

		public object Value
		{
			get { return Get(s => Convert.ChangeType(decimal.Parse(s), DataType)); }
			set { Set(value, Convert.ToString); }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '-' || char.IsControl(e.KeyChar));
			base.OnKeyPress(e);
		}
	}

	// Value is dynamic: callers cast it, assign DataRow values, strings and DateTimes, and call Value.ToString(format).
	public class C1DateEdit : C1EditBase
	{
		public string CustomFormat { get; set; } = "yyyy-MM-dd";
		public FormatTypeEnum FormatType { get; set; }

		string Format { get { return FormatType == FormatTypeEnum.LongTime ? "HH:mm:ss" : CustomFormat; } }

		public dynamic Value
		{
			get { object v = val; return v is DateTime && ((DateTime)v).ToString(Format) == Text ? v : Get(s => DateTime.Parse(s)); }
			set { object v = value; Set(v is string ? DateTime.Parse((string)v) : v, o => ((DateTime)o).ToString(Format)); }
		}

		protected override void OnLeave(EventArgs e)
		{
			object v = Value;
			if (!(v is DBNull)) Text = ((DateTime)v).ToString(Format);
			base.OnLeave(e);
		}
	}
}
