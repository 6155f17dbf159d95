/*
 * Base for the header columns of the printed register. Subclasses draw themselves for a paper
 * kind, write their widths into ContentsData at a shared index, and rescale their widths by a
 * factor.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Kolumna nagłówka drukowanego repertorium.
	/// </summary>
	public abstract class HeaderColumn
	{
		protected HeaderColumnData data;

		public HeaderColumnData Data
		{
			get { return data; }
		}

		public abstract PrintData Print(Graphics g, int x, int y, bool odd, PaperKind kind);

		public abstract void GetContentsData(PaperKind kind, ref int index, ref ContentsData data);

		public abstract int ReScale(PaperKind kind, double coeff);
	}
}
