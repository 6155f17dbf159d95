using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Common;
using FENLETEC.Controls.Delegates;
using FENLETEC.Controls.Repertorium;
using Xunit;
using static FENLETEC.Classes.Enumerators;
using RepertoriumGroups = FENLETEC.Controls.Repertorium.RepertoriumGroups;

namespace AKT3.Tests
{
	/// <summary>
	/// Repertorium dnia 15-05-2001: rodzina 8801 (czynności 8801, 8802), rodzina 8802 (8803),
	/// wcześniej w miesiącu czynność archiwalna 8804.
	/// </summary>
	[Collection("Kontrolki")]
	public class RejestrTests : IDisposable
	{
		private static readonly DateTime dzien = new DateTime(2001, 5, 15);
		private readonly Komunikaty komunikaty = new Komunikaty();

		public RejestrTests()
		{
			Kontrolki.Czynnosc(8801, 8801, dzien, "DZISIEJSZY", 1000, 500);
			Kontrolki.Czynnosc(8802, 8801, dzien, "DZISIEJSZY", 100);
			Kontrolki.Czynnosc(8803, 8802, dzien, "DZISIEJSZY", 50);
			Kontrolki.Czynnosc(8804, 8803, dzien.AddDays(-3), "ARCHIWUM", 10);
		}

		public void Dispose()
		{
			komunikaty.Dispose();
			for (long id = 8801; id <= 8804; id++)
				Baza.Usun(id);
			Assert.Empty(komunikaty.Tytuly);
		}

		[Fact]
		public void DayRegisterStacksFeeFamiliesAndPassesFeeChanges()
		{
			RepertoriumGroups grupy = new RepertoriumGroups();
			grupy.Width = 2000;
			grupy[8801] = new RepertoriumGroup(8801);
			grupy[8802] = new RepertoriumGroup(8802);
			grupy.PlaceGroups();
			List<PriceChangedEventArgs> zmiany = new List<PriceChangedEventArgs>();
			grupy.PriceChanged += (s, e) => zmiany.Add(e);

			Kontrolki.Wiersze(grupy[8802])[0].WynagrodzenieNotariuszaControl.Value = 60;

			Assert.Equal(grupy[8801].Height, grupy[8802].Top);
			Assert.Equal(grupy[8801].Height + grupy[8802].Height, grupy.Height);
			Assert.Equal(new[] { ColumnName.PodatekVat, ColumnName.WynagrodzenieNotariusza }, zmiany.Select(z => z.Type).ToArray());
			Assert.Equal(12.2, zmiany.Sum(z => z.Difference), 6);
		}

		[Fact]
		public void FamilySumsFollowFeeEditsAndVatIs22PercentOfFee()
		{
			RepertoriumGroup grupa = new RepertoriumGroup(8801);
			PriceSum suma = grupa.Controls.OfType<PriceSum>().Single();
			PriceRow wiersz = Kontrolki.Wiersze(grupa)[1];
			Assert.Equal(1342, suma.KwotaBrutto.Value, 6);
			Assert.Equal(1842, suma.Razem.Value, 6);

			wiersz.WynagrodzenieNotariuszaControl.Text = "200,00";
			wiersz.WartoscPrzedmiotuControl.Value = 5000;
			wiersz.GrupaPodatkowaControl.Value = 2;

			Assert.Equal(44, wiersz.PodatekVATControl.Value, 6);
			Assert.Equal("44,00", wiersz.PodatekVATControl.Text);
			Assert.Equal(1464, suma.KwotaBrutto.Value, 6);
			Assert.Equal(1964, suma.Razem.Value, 6);
		}

		[Fact]
		public void SavingGroupWritesEditedRowToCzynnoscAndOplata()
		{
			RepertoriumGroup grupa = new RepertoriumGroup(8802);
			grupa.Controls.OfType<DataPart>().Single().StronyControl.Text = "Adam NOWAK";
			FinalPart koniec = grupa.Controls.OfType<FinalPart>().Single();
			koniec.UwagiControl.Text = "odebrano";
			koniec.NrIDataFakturyVATControl.Text = "FV 1/2001";
			Kontrolki.Wiersze(grupa)[0].OplataSadowaControl.Text = "150,50";

			grupa.Save();

			Assert.Equal("Adam NOWAK|odebrano|FV 1/2001", Baza.Jeden("SELECT CONCAT(strony, '|', uwagi, '|', dane_faktury) FROM Czynnosc WHERE id_czynnosci=8803"));
			Assert.Equal("150.50|61.00", Baza.Jeden("SELECT CONCAT(oplata_sadowa, '|', wynagrodzenie_notariusza + podatek_vat) FROM Oplata WHERE id_oplaty=8803"));
		}

		[Fact]
		public void CtrlInsertAddsFeeLineAndCtrlDeleteRemovesIt()
		{
			RepertoriumGroup grupa = new RepertoriumGroup(8802);
			PricePart oplaty = grupa.Controls.OfType<PricePart>().Single();
			PriceSum suma = grupa.Controls.OfType<PriceSum>().Single();

			Kontrolki.Wywolaj(Kontrolki.Wiersze(grupa)[0].OplataSkarbowaControl, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Insert));
			PriceRow nowy = Kontrolki.Wiersze(grupa)[1];
			nowy.OplataSkarbowaControl.Value = 30;
			Assert.Equal(2, oplaty.Lines);
			Assert.True(nowy.Bottom <= oplaty.Height);
			Assert.Equal("2", Baza.Jeden("SELECT COUNT(*) FROM Oplata WHERE id_czynnosci=8803"));
			Assert.Equal(91, suma.Razem.Value, 6);

			Kontrolki.Wywolaj(nowy.OplataSkarbowaControl, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Delete));
			Assert.Equal(1, oplaty.Lines);
			Assert.Equal("1", Baza.Jeden("SELECT COUNT(*) FROM Oplata WHERE id_czynnosci=8803"));
			Assert.Equal(61, suma.Razem.Value, 6);
		}

		[Fact]
		public void PrintedGroupFillsItsLinesAndBreaksWhereThePageEnds()
		{
			RepertoriumGroup grupa = new RepertoriumGroup(8801);
			RepertoriumGraphicObjects.Initialize();
			SzerokosciWydruku(RepertoriumColumns.Columns);
			RepertoriumColumn k = RepertoriumColumns.Columns;
			int x15 = Enumerable.Range(6, 9).Sum(i => k[i].PrintWidth);
			using (Bitmap strona = new Bitmap(1300, 200))
			using (Graphics g = Graphics.FromImage(strona))
			{
				g.Clear(Color.White);
				PrintData cala = grupa.Print(g, 0, 0, 1, 10, false, true);
				PrintData czesc = grupa.Print(g, 0, 100, 1, 1, false, true);

				Assert.Equal(2, cala.PrintedLines);
				Assert.True(cala.IsWhole);
				Assert.Equal(1, czesc.PrintedLines);
				Assert.False(czesc.IsWhole);
				Assert.Contains(Enumerable.Range(x15 + 2, k[15].PrintWidth - 4), x => Enumerable.Range(2, cala.Height - 4).Any(y => strona.GetPixel(x, y).R < 128));
			}
		}

		private static void SzerokosciWydruku(RepertoriumColumn kolumna)
		{
			kolumna.PrintWidth = kolumna.Width;
			if (kolumna.Columns != null)
				foreach (RepertoriumColumn c in kolumna.Columns)
					SzerokosciWydruku(c);
		}

		[Fact]
		public void OlderRowListStacksRowsAndSavesThem()
		{
			RepertoriumRows wiersze = new RepertoriumRows();
			wiersze["8801/2001"] = new RepertoriumRow("8801/2001", 8801);
			wiersze["8802/2001"] = new RepertoriumRow("8802/2001", 8801);
			bool zmiana = false;
			wiersze.PriceChanged += delegate { zmiana = true; };

			Kontrolki.Wiersze(wiersze["8802/2001"])[0].OplataSkarbowaControl.Value = 7;
			wiersze.Save();

			Assert.Equal(wiersze["8801/2001"].Height, wiersze["8802/2001"].Top);
			Assert.True(zmiana);
			Assert.Equal("7.00", Baza.Jeden("SELECT oplata_skarbowa FROM Oplata WHERE id_oplaty=8802"));
		}

		[Fact]
		public void BalanceSumsTheDayTheMonthBeforeAndTheMonthToDate()
		{
			BalancePanel bilans = new BalancePanel();
			bilans.Day = dzien;
			bilans.Type = BalancePanel.BalanceType.Screen;

			bilans.UpdateBalance();

			Assert.Equal(new double[] { 1150, 253, 1403, 1903 }, Kwoty(bilans.Actual));
			Assert.Equal(new double[] { 10, 2.2, 12.2, 12.2 }, Kwoty(bilans.Previous));
			Assert.Equal(new double[] { 1160, 255.2, 1415.2, 1915.2 }, Kwoty(bilans.All));
			Assert.Equal("Bilans za okres - 01.05-14.05 2001", bilans.Previous.Description.Text);
		}

		private static double[] Kwoty(RepertoriumBalance b)
		{
			return new[] { b.WynagrodzenieNotariusza.Value, b.PodatekVAT.Value, b.KwotaBrutto.Value, b.Razem.Value };
		}

		[Fact]
		public void ListShowsDeedsOfDayAndPreviewsTheSelectedOne()
		{
			ListAndViewPanel lista = new ListAndViewPanel(ListAndViewPanel.ListType.NameAndDate);
			lista.Operations = RepertoriumOperations.Create(dzien);
			RepertoriumOperationData wybrana = null;
			lista.OperationSelected += (s, e) => wybrana = e.Operation;
			using (Kontrolki.Pokaz(lista))
			{
				ListViewItem w = lista.List.Items.Cast<ListViewItem>().Single(i => i.Text == "8802/2001");
				w.Selected = true;

				Assert.Equal(new[] { "8802/2001", "Umowa", "15-05-2001" }, w.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
				Assert.Equal(8802, wybrana.Data.IdCzynnosci);
				Assert.Equal("Umowa 8802", lista.View.Text);
			}
		}

		[Fact]
		public void ArchivePrototypeListsDeedIdsAndNumbers()
		{
			OperationArchFindList lista = new OperationArchFindList();

			lista.FillOperations();

			ListView l = lista.Controls.OfType<ListView>().Single();
			Assert.Contains(l.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "8803" && i.SubItems[2].Text == "8803/2001");
		}
	}
}
