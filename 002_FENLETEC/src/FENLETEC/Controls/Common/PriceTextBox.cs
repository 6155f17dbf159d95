/*
 * Amount box that keeps its last parsed value in wartosc. Each time a text change alters the
 * amount, it raises PriceChanged with the difference, so listeners can adjust running sums by the
 * delta. Ctrl+Insert and Ctrl+Delete raise RowChanged and are swallowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Delegates;
using static FENLETEC.Classes.Enumerators;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Pole kwoty - wartość z dwoma miejscami po przecinku.
	/// Ctrl+Insert dodaje, Ctrl+Delete usuwa wiersz opłaty.
	/// </summary>
	public sealed class PriceTextBox : System.Windows.Forms.TextBox
	{
		private double wartosc;
		private bool wejscie;

		public event PriceChangedEventHandler PriceChanged;
		public event RowChangedEventHandler RowChanged;

		public bool In
		{
			set { wejscie = value; }
		}

		public double Value
		{
			get { return wartosc; }
			// Setting goes through Text, so wartosc and the PriceChanged delta are updated by
			// OnTextChanged. For example, 12.5 becomes text with two decimals.
			set { Text = value.ToString("F"); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			double nowa = 0;
			// Blank text counts as 0, and unparseable text keeps the previous value, so a
			// half-typed entry gives no delta. For example, 10 then 15 gives +5, and clearing the
			// box then gives -15.
			if (Text.Trim().Length > 0 && !Double.TryParse(Text, out nowa))
				nowa = wartosc;
			double roznica = nowa - wartosc;
			wartosc = nowa;
			base.OnTextChanged(e);
			if (roznica != 0 && PriceChanged != null)
				PriceChanged(this, new PriceChangedEventArgs(roznica, ColumnName.Nieznana));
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

		/// <summary>
		/// Rysuje kwotę wyrównaną do prawej w komórce wydruku.
		/// </summary>
		public void Print(Graphics g, int x, int y, int width, int height)
		{
			g.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, width, height);
			g.DrawString(wartosc.ToString("F"), RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new RectangleF(x, y, width, height), RepertoriumGraphicObjects.MiddleRight);
		}
	}
}
