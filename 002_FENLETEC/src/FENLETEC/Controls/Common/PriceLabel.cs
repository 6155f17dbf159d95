using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Komórka kwoty tylko do odczytu (sumy i bilanse).
	/// </summary>
	public class PriceLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Kwota z tekstu etykiety, pusta etykieta to zero.
		/// </summary>
		public double Value
		{
			get
			{
				if (Text.Length == 0)
					return 0;
				return Convert.ToDouble(Text);
			}
		}

		public void Print(Graphics g, int x, int y, int width, int height, bool drawText)
		{
			g.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, width, height);
			if (drawText)
				g.DrawString(Text, RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new RectangleF(x, y, width, height), RepertoriumGraphicObjects.MiddleRight);
		}
	}
}
