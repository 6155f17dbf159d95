/*
 * Builds one static tree of repertorium table columns: leaves 1 to 5 are the odd-page set and the
 * rest are the other page's set. Each set's screen widths are summed as the tree is built. For
 * printing, each set is scaled to the printable page width and written into PrintWidth, and
 * PrintHeader then draws the header recursively from those widths. Initialize must run before
 * InitializePrinting, which must run before PrintHeader. PrintHeader calls Initialize itself but
 * relies on PrintWidth values already computed for the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Summary description for RepertoriumColumns.
	/// </summary>
	public sealed class RepertoriumColumns
	{
		//nie ważne jak dużo zmiennych - żeby tylko szybko chodził kod wykonywalny

		private static int NonOddPageColumnsWidth = 0;
		/// <summary>
		/// Holds the sum of leaf widths for each page parity: 50+75+250+300+75 = 750 for odd pages
		/// and 1250 for the other. Initialize adds to these sums, so it must add only once.
		/// </summary>
		private static int OddPageColumnsWidth = 0;
		



		/// <summary>
		/// The root parent; it stays null until Initialize, and its children are the top-level
		/// headers of both page sets.
		/// </summary>
		private static RepertoriumColumn columns = null;



		/// <summary>
		/// Zwraca słup odpowiedzialny za wszystkie kolumny tablicy
		/// </summary>
		public static RepertoriumColumn Columns
		{
			get
			{
				return columns;
			}
		}

		/// <summary>
		/// Tworzy kolumny
		/// </summary>
		public static void Initialize()
		{
			// Running Initialize a second time would add to the static width sums again, so the
			// existing tree is kept.
			if(columns != null)
				return;

			// The root has height 0, so top-level headers start at the top edge. It is marked odd,
			// which draws it as an empty zero-height box on odd pages.
			columns = new RepertoriumColumn("", 0, true);

			RepertoriumColumn col = new RepertoriumColumn("Nr bieżący", 1, 50, true);
			columns.AddColumn(col);
			OddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Data czynności", 2, 75, true);
			columns.AddColumn(col);
			OddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Imiona i nazwiska \n oraz miejsce zamieszkania stron \n nazwa i siedziba osób prawnych lub \n innych podmiotów biorących udział w akcie, \n imiona i nazwiska osób oraz \n miejsce zamieszkania ich przedstawicieli \n Numer identyfikacji podatkowej (NIP)", 3, 250, true);
			columns.AddColumn(col);
			OddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Krótka treść czynności", 4, 300, true);
			columns.AddColumn(col);
			OddPageColumnsWidth += col.Width;

			col = new RepertoriumColumn("Wartość przedmiotu", 5, 75, true);
			columns.AddColumn(col);
			OddPageColumnsWidth += col.Width;

			// Nested headers are drawn from top to bottom: POBRANO takes a 20-high band and each
			// tax group a 50-high band, and the leaves under them get the rest of the header
			// height.
			RepertoriumColumn parent = new RepertoriumColumn("POBRANO", 20, false);
			RepertoriumColumn children = new RepertoriumColumn("Podatek od spadków i darowizn", 50, false);
			col = new RepertoriumColumn("Grupa podatkowa", 6, 75, false);
			children.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;

			col = new RepertoriumColumn("Kwota", 7, 65, false);
			children.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			// AddColumn adds the group's accumulated width, 75+65 = 140, to POBRANO.
			parent.AddColumn(children);


			children = new RepertoriumColumn("Podatek od czynności cywilno-prawnych", 50, false);
			col = new RepertoriumColumn("Stawka podatku", 8, 65, false);
			children.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			col = new RepertoriumColumn("Kwota", 9, 70, false);
			children.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			parent.AddColumn(children);

			col = new RepertoriumColumn("Opłata skarbowa", 10, 70, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Opłata sądowa", 11, 70, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Opłata za druk księgi wieczystej", 12, 70, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Wynagrodzenie notariusza (podstawa opodatkowania)", 13, 105, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Podatek VAT 22%", 14, 75, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Kwota brutto", 15, 75, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			col = new RepertoriumColumn("Razem 7+9+10+11+12+15", 16, 125, false);
			parent.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
			
			// POBRANO's width is now the sum of all its leaves, 865, which adds to the root's
			// width like any other child.
			columns.AddColumn(parent);

			col = new RepertoriumColumn("Nr i data faktury VAT", 17, 75, false);
			columns.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;

			col = new RepertoriumColumn("Wpłaty na rachunki dysponentów", 18, 90, false);
			columns.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;

			col = new RepertoriumColumn("Potwierdzenie odbioru lub adnotacja o przesłaniu go stronie", 19, 100, false);
			columns.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;

			col = new RepertoriumColumn("", 20, 50, false);
			columns.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;

			col = new RepertoriumColumn("UWAGI", 21, 70, false);
			columns.AddColumn(col);
			NonOddPageColumnsWidth += col.Width;
		}

		/// <summary>
		/// Przypisuje każdej kolumnie wielkość, jaką ma przyjąc podczas drukowania
		/// </summary>
		public static void InitializePrinting(PageSettings e)
		{
			// The StringFormats used by PrintHeader are null until this call creates them.
			RepertoriumGraphicObjects.Initialize();
			// For example, bounds 1100 wide with margins of 50 give PageWidth 1000, so OddDiv =
			// 1000/750 ≈ 1.333 and NonOddDiv = 1000/1250 = 0.8.
			int PageWidth = e.Bounds.Width - e.Margins.Left - e.Margins.Right;
			double OddDiv = (double)PageWidth / (double)OddPageColumnsWidth;
			double NonOddDiv = (double)PageWidth / (double)NonOddPageColumnsWidth;

			// Each pass writes PrintWidth only on columns of its own parity, so the two passes do
			// not overwrite each other.
			CalculateColumnsWidth(columns, e.Margins.Left, (int)(OddDiv * (double)PageWidth), OddDiv, true);
			CalculateColumnsWidth(columns, e.Margins.Left, (int)(NonOddDiv * (double)PageWidth), NonOddDiv, false);
		}

		/// <summary>
		/// Ustala wielkosć podrzędnych kolumn na podstawie ich szerokości oryginalnej
		/// </summary>
		/// <param name="column">kolumna</param>
		/// <param name="StartX">Początek wydruku</param>
		/// <param name="HeaderWidth">szerokość nagłówka</param>
		/// <param name="WidthDiv">wspólczynnik powiekszenia kolumn</param>
		/// <param name="IsOdd">Czy to wydruk nieparzysty</param>
		private static void CalculateColumnsWidth(RepertoriumColumn column, int StartX, int HeaderWidth, double WidthDiv, bool IsOdd)
		{
			// Leaves keep the PrintWidth their parent assigned them; only parents pass width down.
			if(column.Type == RepertoriumColumnType.parent)
			{
				int NewX = StartX;
				int count = 0;
				foreach(RepertoriumColumn col in column.Columns)
				{
					if(col.Odd == IsOdd)
					{
						int NewWidth;
						// count counts only children of the requested parity, while Count includes
						// every child. Inside POBRANO, where every child is non-odd, the last
						// child takes what remains of the parent's width, so truncation cannot
						// leave a gap.
						if(count == column.Count - 1)
						{
							NewWidth = HeaderWidth - (NewX - StartX);
						}
						else
						{
							// For example, POBRANO at 865*0.8 = 692 gives its children 112, 108,
							// 56, 56, 56, 84, 60 and 60; the last child then gets 692-592 = 100.
							NewWidth = (int)((double)col.Width * WidthDiv);
						}
					
						col.PrintWidth = NewWidth;
						// The child's new width becomes the header width its own children share.
						CalculateColumnsWidth(col, NewX, NewWidth, WidthDiv, IsOdd);
						NewX += NewWidth;
						count++;
					}
				} 
			}
		}


		
		/// <summary>
		/// Rysuje całą mordę
		/// </summary>
		public static void PrintHeader(Graphics g, int left, int top, int height, bool IsOdd)
		{
			// Initialize only builds the tree; PrintWidth values must already come from
			// InitializePrinting for the current page.
			Initialize();
			PrintHeader(columns, g, left, top, height, IsOdd);
		}


		/// <summary>
		/// Rysyje całą mordę - cyklicznie
		/// </summary>
		private static void PrintHeader(RepertoriumColumn column, Graphics g, int StartX, int StartY, int HeaderHeight, bool IsOdd)
		{
			// Leaves get a text box of the remaining height minus 20, with a 20-high cell holding
			// the column number below it, so number cells line up along the bottom whatever the
			// nesting depth.
			if(column.Type == RepertoriumColumnType.leaf)
			{
				g.DrawRectangle(RepertoriumGraphicObjects.Pen, StartX, StartY, column.PrintWidth, HeaderHeight-20);
				g.DrawString(column.Text, RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new RectangleF(StartX, StartY, column.PrintWidth, HeaderHeight-20), RepertoriumGraphicObjects.Format);

				g.DrawRectangle(RepertoriumGraphicObjects.Pen, StartX, StartY + (HeaderHeight - 20), column.PrintWidth, 20);
				g.DrawString(column.Number.ToString(), RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new RectangleF(StartX, StartY + (HeaderHeight-20), column.PrintWidth, 20), RepertoriumGraphicObjects.Format);
			
			}
			else if(column.Type == RepertoriumColumnType.parent)
			{
				// A parent's band is drawn only on pages of its parity; its children are still
				// visited and filtered one by one.
				if(column.Odd == IsOdd)
				{
					g.DrawRectangle(RepertoriumGraphicObjects.Pen, StartX, StartY, column.PrintWidth, column.Height);
					g.DrawString(column.Text, RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush, new Rectangle(StartX, StartY, column.PrintWidth, column.Height), RepertoriumGraphicObjects.Format);
				}

				int NewX = StartX;
				foreach(RepertoriumColumn col in column.Columns)
				{
					if(col.Odd == IsOdd)
					{
						// Children start below the parent's band and share the height that
						// remains, e.g. 150 minus 20 minus 50 leaves 80 for a leaf under a tax
						// group.
						PrintHeader(col, g, NewX, StartY + column.Height, HeaderHeight - column.Height, IsOdd);
						NewX += col.PrintWidth;
					}
				}
			}
		}
	}
}
