// Replaces CustomControlLibrary (ButtonXP, TimeHMTextBox, SpeChaNumberTextBox, NumberFormatTextBox).
using System;
using System.Windows.Forms;

namespace CustomControlLibrary
{
	public class ButtonXP : Button
	{
	}

	// "HH:MM" entry: digits overwrite the "__:__" placeholder, the colon is skipped.
	public class TimeHMTextBox : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = true;
			if (ReadOnly) return;
			char[] s = (Text.Length == 5 ? Text : "__:__").ToCharArray();
			int p = SelectionStart;
			if (e.KeyChar == '\b')
			{
				if (p == 0) return;
				if (s[--p] == ':') p--;
				s[p] = '_';
			}
			else if (char.IsDigit(e.KeyChar))
			{
				if (p == 2) p++;
				if (p > 4) return;
				s[p++] = e.KeyChar;
				if (p == 2) p++;
			}
			else return;
			Text = new string(s);
			SelectionStart = p;
		}
	}

	// Text box taking digits and the dial characters * and #.
	public class SpeChaNumberTextBox : RichTextBox
	{
		public SpeChaNumberTextBox() { Multiline = false; }

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == '*' || e.KeyChar == '#' || char.IsControl(e.KeyChar));
			base.OnKeyPress(e);
		}
	}

	// Number entry; on leaving, a value outside MinNum..MaxNum (when MaxNum > MinNum) is put back in range.
	public class NumberFormatTextBox : RichTextBox
	{
		public int MinNum { get; set; }
		public int MaxNum { get; set; }

		public NumberFormatTextBox() { Multiline = false; }

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
			base.OnKeyPress(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			long v;
			if (MaxNum > MinNum && long.TryParse(Text, out v) && (v < MinNum || v > MaxNum))
				Text = Math.Max(MinNum, Math.Min(MaxNum, v)).ToString();
			base.OnLeave(e);
		}
	}
}
