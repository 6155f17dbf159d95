/*
 * Tests the repertory book against one fixed test day. The constructor inserts a deed with two
 * fees, a copy with one fee, and a waiting import with one empty fee, all with ids 987701 to
 * 987703; Dispose deletes that range. The tests query the day book and the balance, save an entry
 * back and delete the import. They also print a fee group onto a bitmap and check header
 * rescaling. Ink inspects pixels to decide whether a region was drawn on.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Drawing.Printing;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// xUnit does not run tests of the same collection in parallel, so tests in the rep.ini
	/// collection run one at a time.
	/// </summary>
	[Collection("rep.ini")]
	public class RepertoriumPrintTests : IDisposable
	{
		private static readonly DateTime Dzien = new DateTime(2031, 6, 17);

		public RepertoriumPrintTests()
		{
			// Deleting first clears rows left by an earlier run that stopped before Dispose, so
			// the INSERTs do not collide on ids.
			Dispose();
			DataBaseEx.Query(
				"INSERT INTO Czynnosc VALUES('987701','0','1/2031','987701','2031-06-17','2031-06-17 10:00:00','Jan KOWALSKI, Warszawa\nAnna NOWAK, Kraków\nPiotr ZIELIŃSKI, Gdańsk','Umowa sprzedaży lokalu','','FV 1/2031','','test','','DZISIEJSZY','Umowa','0')",
				"INSERT INTO Oplata (id_oplaty,id_czynnosci,wartosc_przedmiotu,wynagrodzenie_notariusza,podatek_vat) VALUES('987701','987701','350000.00','2500.50','550.11')",
				"INSERT INTO Oplata (id_oplaty,id_czynnosci,podatek_od_czynnosci_cywilnoprawnych,oplata_sadowa) VALUES('987702','987701','7000','200')",
				"INSERT INTO Czynnosc VALUES('987702','0','2/2031','987701','2031-06-17','2031-06-17 11:00:00','Jan KOWALSKI','Wypis','','','','test','','DZISIEJSZY','Wypis','0')",
				"INSERT INTO Oplata (id_oplaty,id_czynnosci,wartosc_przedmiotu,wynagrodzenie_notariusza,podatek_vat) VALUES('987703','987702','50000','12','2.64')",
				"INSERT INTO Czynnosc VALUES('987703','0','import_987703','0','2031-06-17','2031-06-17 12:00:00','','Import','','','','test','','OCZEKUJACY','Import','0')",
				"INSERT INTO Oplata (id_oplaty,id_czynnosci) VALUES('987704','987703')");
		}

		public void Dispose()
		{
			DataBaseEx.Query("DELETE FROM Czynnosc WHERE id_czynnosci BETWEEN 987701 AND 987703",
				"DELETE FROM Oplata WHERE id_czynnosci BETWEEN 987701 AND 987703");
		}

		[Fact]
		public void BookQueriesReturnDeedsWithTheirFees()
		{
			RepertoriumOperations ops = RepertoriumOperations.Create(Dzien);
			RepertoriumOperationData a = ops["1/2031"];
			Assert.Equal(2, a.Prices.Count);
			Assert.Equal(550.11, Oplata(a, 987701).PodatekVat);
			Assert.Equal(7000, Oplata(a, 987702).PodatekOdCzynnosciCywilnoPrawnych);
			Assert.Single(ops["2/2031"].Prices);
			// The waiting import has a number but is not among the day's deeds, so the indexer
			// throws.
			Assert.Throws<Exception>(() => ops["import_987703"]);
		}

		[Fact]
		public void DayBalanceSumsFeesOfTheDayDeeds()
		{
			Balance b = Balance.Create(Dzien);

			// 3065.25 is 2500.50 + 550.11 from the deed's first fee plus 12 + 2.64 from the copy's
			// fee. 10265.25 adds the 7000 and 200 of the deed's second fee. The import's empty fee
			// adds nothing.
			Assert.Equal(3065.25, b.KwotaBrutto, 2);
			Assert.Equal(10265.25, b.Razem, 2);
		}

		[Fact]
		public void EntrySavedBackUpdatesDeedAndFees()
		{
			RepertoriumOperationData a = RepertoriumOperations.Create(987701L)[0];
			a.Data.Uwagi = "zmienione";
			// Save(false) only returns statements; nothing changes until DataBaseEx runs them.
			DataBaseEx.Query(new Queries(a.Save(false)));

			RepertoriumOperationData z = RepertoriumOperations.Create(987701L)[0];
			Assert.Equal("zmienione", z.Data.Uwagi);
			// The fee read back still has its notary fee, so saving the entry left its fees
			// intact.
			Assert.Equal(2500.5, Oplata(z, 987701).WynagrodzenieNotariusza);
		}

		[Fact]
		public void WaitingImportIsListedAndDeleted()
		{
			// The import is listed among the waiting operations with no clients; Delete then
			// returns statements that remove both it and its fee.
			RepertoriumOperationData c = RepertoriumOperations.CreateWaiting()["import_987703"];
			Assert.Empty(c.Clients);

			DataBaseEx.Query(new Queries(c.Delete()));

			Assert.Throws<Exception>(() => RepertoriumOperations.CreateWaiting()["import_987703"]);
			Assert.False(DataBaseEx.Query("SELECT id_oplaty FROM Oplata WHERE id_czynnosci='987703'").Read());
		}

		[Fact]
		public void FeeFamilyIsPrintedOntoBitmap()
		{
			OperationGroupData grupa = Grupa();
			Assert.Equal("3065,25", grupa.GetKwota());
			Assert.Equal("10265,25", grupa.GetRazem());
			ContentsData w = grupa.Widths;

			using (Bitmap bmp = new Bitmap(1300, 400))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// This is one text line's height in pixels for the print font; the region checks
				// are sized in lines.
				int linia = (int)Convertions.RealFontSize(g, GraphicObjects.Font, "W").Height;
				FENLETEC.Classes.Themes.ThemeBase motyw = FENLETEC.Classes.Themes.Theme.ChangeTheme(FENLETEC.Classes.Themes.Theme.ThemeType.Gray);
				// The assertion requires GraphicObjects to hold exactly the instance that
				// ChangeTheme returned.
				Assert.Same(motyw, GraphicObjects.Theme);
				Assert.Equal(motyw.Dark, GraphicObjects.DarkPen.Color);
				g.Clear(Color.White);
				// The last argument selects the odd or even page. On the odd page, column 2 starts
				// after widths 0 and 1, and the probe keeps a 2-pixel margin inside it.
				PrintData odd = grupa.Print(g, 0, 0, 1300, 300, true, true);
				Assert.True(odd.IsWhole);
				Assert.False(odd.NewPage);
				Assert.True(odd.PrintedSize.Height >= 4 * linia);
				Assert.True(Ink(bmp, w[0] + w[1] + 2, 2, w[2] - 4, linia - 4));

				g.Clear(Color.White);
				PrintData even = grupa.Print(g, 0, 0, 1300, 300, true, false);
				Assert.True(even.IsWhole);
				// The even page starts with column 5 at x = 0, so the sum of widths 5 to 11 is the
				// left edge of column 12.
				int x = 0;
				for (int i = 5; i < 12; i++)
					x += w[i];
				Assert.True(Ink(bmp, x + 2, 2, w[12] - 4, linia - 4));
			}
		}

		[Fact]
		public void LongEntryContinuesOnNextPage()
		{
			OperationGroupData grupa = Grupa();
			ContentsData w = grupa.Widths;
			int strony = 0;
			PrintData pd;

			using (Bitmap bmp = new Bitmap(1300, 100))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				int linia = (int)Convertions.RealFontSize(g, GraphicObjects.Font, "W").Height;
				do
				{
					g.Clear(Color.White);
					// The area is 1.5 lines high, so each call fits one line and the entry spreads
					// over several pages. The loop stops when no new page is requested, or after
					// 10 pages.
					pd = grupa.Print(g, 0, 0, 1300, linia + linia / 2, true, true);
					if (strony == 1)
						Assert.True(Ink(bmp, w[0] + w[1] + 2, 2, w[2] - 4, linia - 4));
					strony++;
				} while (pd.NewPage && strony < 10);
			}

			Assert.True(strony >= 3);
			Assert.True(pd.IsWhole);
			foreach (RepertoriumOperationData op in grupa)
				for (int i = 0; i < 5; i++)
					Assert.True(op.printed[i].IsWhole);
		}

		[Fact]
		public void HeaderWidthsFollowRescale()
		{
			MultiHeaderColumn naglowek = Naglowek();
			MultiHeaderColumn pobrano = new MultiHeaderColumn();
			pobrano[0] = Kolumna("Skarbowa", 60, false);
			pobrano[1] = Kolumna("Sądowa", 60, false);
			pobrano.Data.A4PrintSize = new Size(100, 20);

			// Two 60-wide columns rescaled to their 100-wide parent return 100, and their widths
			// then sum to 100.
			Assert.Equal(100, pobrano.ReScale(PaperKind.A4, 1));
			Assert.Equal(100, pobrano[0].Data.A4PrintSize.Width + pobrano[1].Data.A4PrintSize.Width);

			naglowek[18] = pobrano;
			ContentsData c = new ContentsData();
			int index = 0;
			naglowek.GetContentsData(PaperKind.A4, ref index, ref c);
			// 18 single columns plus the two sub-columns placed at entry 18 give 20 entries.
			Assert.Equal(20, index);
			Assert.Equal(40, c[0]);
			Assert.Equal(40, c[19]);
		}

		private static PriceData Oplata(RepertoriumOperationData op, long id)
		{
			return op.Prices.Cast<PriceData>().Single(p => p.IdOplaty == id);
		}

		private static bool Ink(Bitmap bmp, int x, int y, int width, int height)
		{
			// Returns true at the first pixel in the rectangle darker than brightness 0.5; an
			// all-white region returns false.
			for (int i = x; i < x + width; i++)
				for (int j = y; j < y + height; j++)
					if (bmp.GetPixel(i, j).GetBrightness() < 0.5)
						return true;
			return false;
		}

		private static SingleHeaderColumn Kolumna(string tekst, int szerokosc, bool odd)
		{
			HeaderColumnData d = new HeaderColumnData();
			d.Text = tekst;
			// Header cells are 40 high, and Odd marks the columns printed on odd pages.
			d.A4PrintSize = new Size(szerokosc, 40);
			d.Odd = odd;
			return new SingleHeaderColumn(d);
		}

		private static MultiHeaderColumn Naglowek()
		{
			// There are eighteen widths, and the first five columns are odd-page columns.
			int[] w = { 40, 70, 250, 300, 80, 40, 60, 50, 60, 60, 60, 60, 70, 70, 70, 60, 80, 60 };
			MultiHeaderColumn naglowek = new MultiHeaderColumn();
			for (int i = 0; i < 18; i++)
				naglowek[i] = Kolumna("k" + i, w[i], i < 5);
			return naglowek;
		}

		private static OperationGroupData Grupa()
		{
			ContentsData widths = new ContentsData();
			int index = 0;
			// Widths come from the A4 header, so printing uses the same columns that the probes
			// above compute.
			Naglowek().GetContentsData(PaperKind.A4, ref index, ref widths);

			// Picks the group whose fee family is 987701, the test deed, and throws when the day
			// has no such group.
			foreach (OperationGroupData g in RepertoriumGroups.Create(Dzien))
				if (g.RodzinaOplat == 987701)
				{
					g.Widths = widths;
					return g;
				}
			throw new Exception("brak grupy 987701");
		}
	}
}
