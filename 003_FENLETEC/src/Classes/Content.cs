/*
 * Abstract base for printable content: subclasses implement Print and GetPrintSize, while the base
 * keeps a write-only print flag, a size starting at zero, a whole flag starting true and column
 * widths.
 */
using System.Drawing;

namespace FENLETEC.Classes
{
	public abstract class Content
	{
		protected bool drukuj;
		protected SizeF size;
		protected bool whole = true;
		protected ContentsData widths;

		public PrintedDataCollection printed;
		
		public Content()
		{
			size = new SizeF(0, 0);
		}
			
		public abstract PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd);
		
		public abstract SizeF GetPrintSize(Graphics g, int height);
		
		public bool Drukuj
		{
			set { drukuj = value; }
		}
		
		public bool IsWhole
		{
			get { return whole; }
		}
		
		public ContentsData Widths
		{
			get { return widths; }
			set { widths = value; }
		}
	}
}
