/*
 * Binds one repertory entry, found by its number, to three side-by-side controls (data, price and
 * final parts) filled from the first record RepertoriumOperations.Create returns. PutParts adds
 * the controls to a container and must run before Dispose, which removes them from that same
 * container. The row's height in lines is the largest Lines of the three parts; it is recomputed
 * on each part's LinesNotification and reported through LinesChanged as a difference. Save writes
 * the text fields to the Czynnosc table and then the price part. The print methods split the row
 * across an odd page (data and one price column) and an even page (remaining price columns and
 * final part).
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Controls.Repertorium
{
	public sealed class Row
	{
		#region Fields

		/// <summary>
		/// Current height in text lines, always the maximum of the three parts' Lines once any part
		/// has notified; starts at 1.
		/// </summary>
		private int lines;
		readonly private string number;
		private DataPart data;
		private PricePart price;
		private FinalPart final;
		private Control.ControlCollection collection;

		#endregion

		#region Properties

		public int Lines
		{
			get
			{
				return lines;
			}
		}

		public string Number
		{
			get
			{
				return number;
			}
		}

		public DataPart Data
		{
			get
			{
				return data;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Backing delegate for PriceChanged; the synchronized accessors lock on this instance
		/// while subscribing.
		/// </summary>
		private FENLETEC.Controls.Delegates.PriceChangedEventHandler priceChangedHandler;
		public event FENLETEC.Controls.Delegates.PriceChangedEventHandler PriceChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				priceChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				priceChangedHandler -= value;
			}
		}

		private FENLETEC.Controls.Delegates.LinesChangedEventHandler linesChangedHandler;
		public event FENLETEC.Controls.Delegates.LinesChangedEventHandler LinesChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				linesChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				linesChangedHandler -= value;
			}
		}

		#endregion

		public Row(string number, long rodzina)
		{
			this.number = number;
			lines = 1;
			// Only the first record returned for this number is used.
			RepertoriumOperationData data = RepertoriumOperations.Create(number)[0];
			this.data = new DataPart();
			price = new PricePart();
			final = new FinalPart();
			// Sets the tab order: data, then price, then final.
			this.data.TabIndex = 0;
			price.TabIndex = 1;
			final.TabIndex = 2;
			price.Czynnosc = data.Data.IdCzynnosci;
			price.Number = number;
			price.Rodzina = rodzina;
			// Handlers are attached before FillData and the price rows are set, so any line
			// notifications raised while filling already update lines.
			this.data.LinesNotification += RepertoriumRow_LinesNotification;
			price.PriceChanged += RepertoriumRow_PriceChanged;
			price.LinesNotification += RepertoriumRow_LinesNotification;
			final.LinesNotification += RepertoriumRow_LinesNotification;
			this.data.FillData(data);
			// Builds one PriceRow per fee record and stores it in the price part under its
			// IdOplaty.
			foreach (PriceData d in data.Prices)
			{
				PriceRow pc = new PriceRow();
				pc.IdOplaty = d.IdOplaty;
				pc.WartoscPrzedmiotuControl.Value = d.WartoscPrzedmiotu;
				pc.GrupaPodatkowaControl.Value = d.GrupaPodatkowa;
				pc.PodatekOdSpadkowIDarowiznControl.Value = d.PodatekOdSpadkowIDarowizn;
				pc.StawkaPodatkuControl.Value = d.StawkaPodatku;
				pc.PodatekOdCzynnosciCywilnoPrawnychControl.Value = d.PodatekOdCzynnosciCywilnoPrawnych;
				pc.OplataSkarbowaControl.Value = d.OplataSkarbowa;
				pc.OplataSadowaControl.Value = d.OplataSadowa;
				pc.OplataZaDrukKsiegiWieczystejControl.Value = d.OplataZaDrukKsiegiWieczystej;
				pc.WynagrodzenieNotariuszaControl.Value = d.WynagrodzenieNotariusza;
				pc.PodatekVATControl.Value = d.PodatekVat;
				price[d.IdOplaty] = pc;
			}
			final.FillData(data);
		}

		/// <summary>
		/// Keeps the collection because Dispose removes the parts from it later.
		/// </summary>
		public void PutParts(Control.ControlCollection collection)
		{
			this.collection = collection;
			collection.Add(data);
			collection.Add(price);
			collection.Add(final);
		}

		public int PlaceParts(int Top, int SumWidth)
		{
			int left = 0;
			// Height is lines times the font size rounded up, plus 2 for two or three lines; for
			// example, 2 lines at 8.25 gives ceil(16.5) = 17, plus 2 = 19.
			int h = (int)Math.Ceiling((double)(lines * data.StronyControl.FontSize));
			if ((lines == 2) || (lines == 3))
				h += 2;
			data.Location = new System.Drawing.Point(left, Top);
			data.Size = new System.Drawing.Size(data.Width, h);
			left += data.Width;
			price.Location = new System.Drawing.Point(left, Top);
			price.Size = new System.Drawing.Size(price.Width, h);
			// Leaves a gap of SumWidth minus 1 between the price and final parts; the return value
			// is the bottom edge, where the next row can be placed.
			left += price.Width + SumWidth - 1;
			final.Location = new System.Drawing.Point(left, Top);
			final.Size = new System.Drawing.Size(final.Width, h);
			left += final.Width;
			return Top + h;
		}

		public void Save()
		{
			try
			{
				// Each text has backslashes doubled and quotes prefixed with a backslash before it
				// is spliced into the statement.
				DataBaseEx.Query(@"UPDATE Czynnosc SET " +
					@"strony='" + data.StronyControl.Text.Replace(@"\", @"\\").Replace(@"'", @"\'") +
					@"', tresc='" + data.TrescCzynnosciControl.Text.Replace(@"\", @"\\").Replace(@"'", @"\'") +
					@"', potwierdzenie_odbioru='" + final.PotwierdzenieOdbioruControl.Text.Replace(@"\", @"\\").Replace(@"'", @"\'") +
					@"', uwagi='" + final.UwagiControl.Text.Replace(@"\", @"\\").Replace(@"'", @"\'") +
					@"', dane_faktury='" + final.NrIDataFakturyVATControl.Text.Replace(@"\", @"\\").Replace(@"'", @"\'") +
					@"' WHERE numer_repertorium='" + number.Replace(@"\", @"\\").Replace(@"'", @"\'") + @"'");
				// Runs only if the update succeeded; any exception from either step shows the
				// message and is not rethrown.
				price.Save();
			}
			catch
			{
				MessageBox.Show("Błąd podczas próby zapisu zmian. Spróbuj zapisać dane jeszcze raz. Jeżeli " +
					"błąd będzie się powtarzał skontaktuj się z firmą Example Software 555-01-00", "Błąd zapisu danych",
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Takes the largest Lines of the three parts and raises LinesChanged only when it differs;
		/// going from 1 to 3 lines reports +2.
		/// </summary>
		private void RepertoriumRow_LinesNotification(object sender, EventArgs e)
		{
			int i = 0;
			if (i < data.Lines)
				i = data.Lines;
			if (i < price.Lines)
				i = price.Lines;
			if (i < final.Lines)
				i = final.Lines;
			if (lines != i)
			{
				int j = i - lines;
				lines = i;
				if (linesChangedHandler != null)
					linesChangedHandler(this, new Delegates.LinesChangedEventArgs(j));
			}
		}

		/// <summary>
		/// Passes on the original sender, the price part, not this row.
		/// </summary>
		private void RepertoriumRow_PriceChanged(object sender, Delegates.PriceChangedEventArgs e)
		{
			if (priceChangedHandler != null)
				priceChangedHandler(sender, e);
		}

		/// <summary>
		/// Returns the largest printed line count among the three parts; when a part's value is
		/// larger, its PrintLines is called a second time.
		/// </summary>
		public int PrintLines(System.Drawing.Graphics g)
		{
			int i = 0;
			if (i < data.PrintLines(g))
				i = data.PrintLines(g);
			if (i < price.PrintLines(g))
				i = price.PrintLines(g);
			if (i < final.PrintLines(g))
				i = final.PrintLines(g);
			return i;
		}

		/// <summary>
		/// Odd pages print the data part over columns 1 to 4 and price over column 5; even pages
		/// print price over columns 6 to 14 and place final after columns 15 and 16, which serve
		/// only as an offset.
		/// </summary>
		public void Print(System.Drawing.Graphics g, int x, int y, int width, int height, int start, int end, bool IsOdd, bool DrawText)
		{
			RepertoriumColumn columns = RepertoriumColumns.Columns;
			int width1, width2;
			if (IsOdd)
			{
				width1 = columns[1].PrintWidth + columns[2].PrintWidth + columns[3].PrintWidth + columns[4].PrintWidth;
				width2 = columns[5].PrintWidth;
				data.Print(g, x, y, width1, height, start, end, DrawText);
				price.Print(g, x + width1, y, width2, height, start, end, IsOdd, DrawText);
			}
			else
			{
				width1 = columns[6].PrintWidth + columns[7].PrintWidth + columns[8].PrintWidth + columns[9].PrintWidth + columns[10].PrintWidth + columns[11].PrintWidth + columns[12].PrintWidth + columns[13].PrintWidth + columns[14].PrintWidth;
				width2 = columns[15].PrintWidth + columns[16].PrintWidth;
				int width3 = columns[17].PrintWidth + columns[18].PrintWidth + columns[19].PrintWidth + columns[20].PrintWidth + columns[21].PrintWidth;
				price.Print(g, x, y, width1, height, start, end, IsOdd, DrawText);
				final.Print(g, x + width1 + width2, y, width3, height, start, end, DrawText);
			}
		}

		/// <summary>
		/// Prints lines from start up to the max that fit: with 10 lines, start 4 and max 5, 7
		/// lines remain, so 5 are printed and IsWhole is false.
		/// </summary>
		public FENLETEC.Classes.PrintData Print(System.Drawing.Graphics g, int x, int y, int start, int max, bool IsOdd, bool DrawText)
		{
			FENLETEC.Classes.PrintData pd = new FENLETEC.Classes.PrintData();
			// This local count hides the field and uses printed line counts, not on-screen lines.
			int lines = PrintLines(g);
			if ((lines - start + 1) <= max)
			{
				pd.PrintedLines = lines - start + 1;
				pd.IsWhole = true;
			}
			else
			{
				pd.PrintedLines = max;
				pd.IsWhole = false;
			}
			// Height is the printed line count times the measured height of "W" in the repertory
			// print font.
			pd.Height = (int)(pd.PrintedLines *
				FENLETEC.Classes.Convertions.RealFontSize(g, RepertoriumGraphicObjects.Font, "W").Height);
			RepertoriumColumn columns = FENLETEC.Controls.RepertoriumColumns.Columns;
			int width1, width2;
			if (IsOdd)
			{
				width1 = columns[1].PrintWidth + columns[2].PrintWidth + columns[3].PrintWidth + columns[4].PrintWidth;
				width2 = columns[5].PrintWidth;
				data.Print(g, x, y, width1, pd.Height, start, pd.PrintedLines - 1, DrawText);
				price.Print(g, x + width1, y, width2, pd.Height, start, pd.PrintedLines, IsOdd, DrawText);
			}
			else
			{
				width1 = columns[6].PrintWidth + columns[7].PrintWidth + columns[8].PrintWidth + columns[9].PrintWidth + columns[10].PrintWidth + columns[11].PrintWidth + columns[12].PrintWidth + columns[13].PrintWidth + columns[14].PrintWidth;
				width2 = columns[15].PrintWidth + columns[16].PrintWidth;
				int width3 = columns[17].PrintWidth + columns[18].PrintWidth + columns[19].PrintWidth + columns[20].PrintWidth + columns[21].PrintWidth;
				price.Print(g, x, y, width1, pd.Height, start, pd.PrintedLines, IsOdd, DrawText);
				final.Print(g, x + width1 + width2, y, width3, pd.Height, start, pd.PrintedLines, DrawText);
			}
			return pd;
		}

		/// <summary>
		/// PutParts must have run first, since the collection is set only there; the parts are
		/// removed from it before they are disposed.
		/// </summary>
		public void Dispose()
		{
			collection.Remove(data);
			collection.Remove(price);
			collection.Remove(final);
			data.Dispose();
			price.Dispose();
			final.Dispose();
		}
	}
}
