/*
 * Text box for whole numbers that drops every typed character except digits and control keys.
 * Ctrl+Insert and Ctrl+Delete raise a RowChanged request instead of editing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Delegates;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Pole liczby całkowitej (grupa podatkowa).
	/// </summary>
	public class NumericTextBox : System.Windows.Forms.TextBox
	{
		private bool wejscie;

		public event RowChangedEventHandler RowChanged;

		public bool In
		{
			set { wejscie = value; }
		}

		public int Value
		{
			get
			{
				try
				{
					// Pasted or assigned text is not filtered, so empty, non-numeric or
					// out-of-range text reads as 0 instead of throwing.
					return Convert.ToInt32(Text);
				}
				catch
				{
					return 0;
				}
			}
			set { Text = value.ToString(); }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);
			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Control && (e.KeyCode == Keys.Insert || e.KeyCode == Keys.Delete))
			{
				e.Handled = true;
				if (RowChanged != null)
					RowChanged(this, new RowChangedEventArgs(e.KeyCode == Keys.Insert));
				return;
			}
			base.OnKeyDown(e);
		}

		public void Print(Graphics g, int x, int y, int width, int height)
		{
			g.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, width, height);
			g.DrawString(Text, RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new RectangleF(x, y, width, height), RepertoriumGraphicObjects.MiddleRight);
		}
	}
}
