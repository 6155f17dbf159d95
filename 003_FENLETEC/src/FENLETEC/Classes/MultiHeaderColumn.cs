/*
 * Represents a header column that spans several child header columns and prints itself above them.
 * Its widths for A3, A4 and screen are kept as the sum of its children's widths. Children are
 * placed through the indexer, which rebuilds those widths. Print draws the parent box and text,
 * then prints the matching children left to right beneath it. ReScale scales the parent width,
 * scales each child, then moves any leftover gap onto the last child so the children add up to the
 * parent width.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace FENLETEC.Classes {
	/// <summary>
	/// Wielowarstwowa kolumna nagłówkowa.
	/// </summary>
	public sealed class MultiHeaderColumn : Classes.HeaderColumn {
		/// <summary>
		/// Child columns in left-to-right order; ReSize, Print, GetContentsData and ReScale all
		/// walk them in this order.
		/// </summary>
		private ArrayList columns;

		public HeaderColumn this[int index] {
			get {
				// Indices outside 0..Count-1 throw a plain Exception instead of reaching the
				// ArrayList.
				if(index < 0 || index >= this.columns.Count)
					throw new Exception("Brak elementu o indeksie " + index);

				return (HeaderColumn)this.columns[index];
			}
			set {
				// Inserts rather than replaces, shifting later children right; an index equal to
				// Count appends. The parent widths are then rebuilt from every child.
				this.columns.Insert(index, value);
				this.ReSize();
			}
		}

		public MultiHeaderColumn() {
			this.columns = new ArrayList();
			this.data = new HeaderColumnData();
		}

		public MultiHeaderColumn(Classes.HeaderColumnData data) {
			this.columns = new ArrayList();
			// The supplied data is stored as given; its widths are overwritten as soon as a child
			// is set through the indexer.
			this.data = data;
		}

		/// <summary>
		/// Zeroes the three widths while keeping the heights, then adds each child's width. For
		/// example, children of 40 and 60 give the parent 100. Heights are never taken from the
		/// children.
		/// </summary>
		private void ReSize() {
			//powiększanie szerokości nadrzędnej kolumny
			this.data.A3PrintSize = new Size(0, this.data.A3PrintSize.Height);
			this.data.A4PrintSize = new Size(0, this.data.A4PrintSize.Height);
			this.data.ScreenSize = new Size(0, this.data.ScreenSize.Height);

			foreach(HeaderColumn column in this.columns) {
				this.data.A3PrintSize = new Size(this.data.A3PrintSize.Width + column.Data.A3PrintSize.Width, this.data.A3PrintSize.Height);
				this.data.A4PrintSize = new Size(this.data.A4PrintSize.Width + column.Data.A4PrintSize.Width, this.data.A4PrintSize.Height);
				this.data.ScreenSize = new Size(this.data.ScreenSize.Width + column.Data.ScreenSize.Width, this.data.ScreenSize.Height);
			}
		}

		/// <summary>
		/// Only A3 and A4 draw at (x, y) and set the returned Width. Other paper kinds draw an
		/// empty rectangle at the origin and leave Width unassigned.
		/// </summary>
		public override PrintData Print(Graphics g, int x, int y, bool odd, PaperKind kind) {
			PrintData data = new PrintData();
			Rectangle rect;
			switch(kind) {
				case PaperKind.A3:
					rect = new Rectangle(x, y, this.data.A3PrintSize.Width, this.data.A3PrintSize.Height);
					data.Width = this.data.A3PrintSize.Width;
					break;
				case PaperKind.A4:
					rect = new Rectangle(x, y, this.data.A4PrintSize.Width, this.data.A4PrintSize.Height);
					data.Width = this.data.A4PrintSize.Width;
					break;
				default:
					rect = new Rectangle(0, 0, 0, 0);
					break;
			}

			GraphicObjects.Initialize();
			g.DrawRectangle(GraphicObjects.Pen, rect);
			g.DrawString(this.data.Text, GraphicObjects.Font, GraphicObjects.Brush, rect, GraphicObjects.MiddleCenter);

			int finalX = x;
			bool firstTime = true;
			// Each child is drawn directly under the parent box, and finalX advances by that
			// child's printed width. Children whose Odd differs from the argument are skipped and
			// take no space. Height is the parent height plus the first printed child's height; if
			// no child matches, it is never set.
			foreach(HeaderColumn column in this.columns) {
				// czy kolumna podrzędna ma być drukowana dla danej kolumny nadrzędnej
				if(column.Data.Odd == odd) {
					PrintData retData = column.Print(g, finalX, y + rect.Height, odd, kind);
					if(firstTime) {
						firstTime = false;
						data.Height = rect.Height + retData.Height;
					}
					finalX += retData.Width;
				}
			}

			return data;
		}

		// pobieranie danych o kolumnach i ich wymiarach (potrzebne do tabeli nagłówków na ekranie)
		public override void GetContentsData(PaperKind kind, ref int index, ref ContentsData data) {
			// The parent adds nothing of its own. Index and data pass by reference through each
			// child in turn, so each child can advance them.
			foreach(HeaderColumn column in this.columns) {
				column.GetContentsData(kind, ref index, ref data);
			}
		}

		/// <summary>
		/// Other paper kinds scale the screen width. The cast truncates, so a width of 105 with a
		/// coefficient of 0.5 becomes 52.
		/// </summary>
		public override int ReScale(PaperKind kind, double coeff) {
			int result = 0;
			switch(kind) {
				case PaperKind.A3:
					data.A3PrintSize = new Size((int)(data.A3PrintSize.Width * coeff), data.A3PrintSize.Height);
					result = data.A3PrintSize.Width;
					break;
				case PaperKind.A4:
					data.A4PrintSize = new Size((int)(data.A4PrintSize.Width * coeff), data.A4PrintSize.Height);
					result = data.A4PrintSize.Width;
					break;
				default:
					data.ScreenSize = new Size((int)(data.ScreenSize.Width * coeff), data.ScreenSize.Height);
					result = data.ScreenSize.Width;
					break;
			}

			// pętla niższego poziomu
			for(int i = 0; i < columns.Count; i++) {
				// zczytanie kolumny
				HeaderColumn column = (HeaderColumn)this.columns[i];
				// przeskalowanie kolumny
				column.ReScale(kind, coeff);
			}

			// obliczenie rzeczywistej szerokości
			int rWidth = 0;
			// Sums the rescaled child widths. At the last child, it adds the difference from the
			// parent width to that child. For example, a parent of 52 with children of 26 and 25
			// gives rWidth 51, so the last child grows by 1 to 26. The difference can also be
			// negative and shrink the child.
			for(int i = 0; i < columns.Count; i++) {
				HeaderColumn column = (HeaderColumn)this.columns[i];
				switch(kind) {
					case PaperKind.A3:
						rWidth += column.Data.A3PrintSize.Width;
						break;
					case PaperKind.A4:
						rWidth += column.Data.A4PrintSize.Width;
						break;
					default:
						rWidth += column.Data.ScreenSize.Width;
						break;
				}
				// jeśli ostatnia kolumna -> wyrównaj ją
				if(i == this.columns.Count - 1) {
					if(rWidth != result) {
						int dWidth = 0;
						if(rWidth < result)
							dWidth = result - rWidth;
						else
							dWidth = result - rWidth;

						switch(kind) {
							case PaperKind.A3:
								column.Data.A3PrintSize = new Size(column.Data.A3PrintSize.Width + dWidth, column.Data.A3PrintSize.Height);
								break;
							case PaperKind.A4:
								column.Data.A4PrintSize = new Size(column.Data.A4PrintSize.Width + dWidth, column.Data.A4PrintSize.Height);
								break;
							default:
								column.Data.ScreenSize = new Size(column.Data.ScreenSize.Width + dWidth, column.Data.ScreenSize.Height);
								break;
						}
					}
				}
			}

			// The returned width is the parent's own scaled width, not the children's sum before
			// adjustment.
			return result;
		}
	}
}
