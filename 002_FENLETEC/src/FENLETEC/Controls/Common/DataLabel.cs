using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Komórka numeru repertorium i daty czynności.
	/// </summary>
	public class DataLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Rysuje tekst także w komórce niższej niż linia tekstu (tekst przycięty).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			RepertoriumGraphicObjects.Initialize();
			e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, ClientRectangle, RepertoriumGraphicObjects.TopCenter);
		}

		public void Print(Graphics g, int x, int y, int width, int height, bool drawText)
		{
			g.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, width, height);
			if (drawText)
				g.DrawString(Text, RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new RectangleF(x, y, width, height), RepertoriumGraphicObjects.TopCenter);
		}
	}
}
