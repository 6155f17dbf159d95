using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Common;
using FENLETEC.Controls.Delegates;
using FENLETEC.Controls.Repertorium;
using FENLETEC.Controls.Shared;
using FENLETEC.Controls.ToolStripData;
using Xunit;
using static FENLETEC.Classes.Enumerators;

namespace AKT3.Tests
{
	/// <summary>
	/// Nagłówek, strony, bilans, panele dat, pola numeru i tekstu, dane notariusza, profile ustawień.
	/// </summary>
	[Collection("Kontrolki")]
	public class PolaTests : IDisposable
	{
		private readonly Komunikaty komunikaty = new Komunikaty();

		public void Dispose()
		{
			komunikaty.Dispose();
			Assert.Empty(komunikaty.Tytuly);
		}

		[Fact]
		public void HeaderShowsAllTwentyOneNumberedColumns()
		{
			RepertoriumColumns.Initialize();
			RepertoriumHeader naglowek = new RepertoriumHeader(RepertoriumColumns.Columns);
			naglowek.Height = 180;

			// Only labels made entirely of digits are column numbers; other header labels are
			// ignored.
			string[] numery = Etykiety(naglowek).Where(t => t.Length > 0 && t.All(char.IsDigit)).ToArray();

			// Compared sorted, so on-screen order does not matter, but each of 1 to 21 must appear
			// exactly once.
			Assert.Equal(Enumerable.Range(1, 21).Select(i => i.ToString()).OrderBy(t => t), numery.OrderBy(t => t));
			Assert.Equal(RepertoriumColumns.Columns.Width, naglowek.Width);
		}

		private static string[] Etykiety(Control c)
		{
			// Collects label texts at every nesting depth.
			return c.Controls.Cast<Control>().SelectMany(d => (d is Label ? new[] { d.Text } : new string[0]).Concat(Etykiety(d))).ToArray();
		}

		[Fact]
		public void PageButtonsLatchTheChosenPage()
		{
			RepertoriumPagesButtons strony = new RepertoriumPagesButtons();
			strony.InitializeButtons(new ArrayList { new RepertoriumPageData(1), new RepertoriumPageData(2), new RepertoriumPageData(3) });
			int wybrana = 0;
			strony.PageSelected += (s, e) => wybrana = e.Number;
			ToggleButton[] przyciski = strony.Controls.OfType<ToggleButton>().ToArray();

			// PushLast selects page 3. The click on the first button must then release it.
			strony.PushLast();
			Assert.Equal(3, wybrana);
			Kontrolki.Wywolaj(przyciski[0], "OnClick", EventArgs.Empty);

			Assert.Equal(1, wybrana);
			// Only the chosen button stays pushed.
			Assert.Equal(new[] { true, false, false }, przyciski.Select(p => p.Pushed));
		}

		[Fact]
		public void BalanceFollowsFeeChangesExceptValueAndTaxGroup()
		{
			BalancePanel bilans = new BalancePanel();

			bilans.UpdateBalance(new PriceChangedEventArgs(100, ColumnName.WynagrodzenieNotariusza));
			bilans.UpdateBalance(new PriceChangedEventArgs(22, ColumnName.PodatekVat));
			bilans.UpdateBalance(new PriceChangedEventArgs(40, ColumnName.OplataSadowa));
			// The object value must not enter any total.
			bilans.UpdateBalance(new PriceChangedEventArgs(5000, ColumnName.WartoscPrzedmiotu));

			foreach (RepertoriumBalance b in new[] { bilans.Actual, bilans.All })
			{
				// Brutto is fee plus VAT, 100 + 22 = 122. Razem also adds the court fee, 122 + 40
				// = 162. Both balances must agree.
				Assert.Equal(new double[] { 100, 22, 40, 122, 162 }, new[] { b.WynagrodzenieNotariusza.Value, b.PodatekVAT.Value, b.OplataSadowa.Value, b.KwotaBrutto.Value, b.Razem.Value });
			}
		}

		[Fact]
		public void DatePanelShowsTheRegisterDate()
		{
			string data = Baza.Jeden("SELECT data_repertorium FROM Ostatnie_id");

			// The register date comes from Ostatnie_id and is shown as dd-MM-yyyy.
			Assert.Equal(Convertions.DateMToR(data).ToString("dd-MM-yyyy"), new DatePanel().Text);
		}

		[Fact]
		public void DateRangeIsConfirmedFromItsButton()
		{
			Data2x zakres = new Data2x();
			zakres.OdData = new DateTime(2001, 5, 1);
			zakres.DoData = new DateTime(2001, 5, 31);
			string potwierdzony = null;
			// The handler reads the range at the moment of confirmation.
			zakres.Confirm += delegate { potwierdzony = zakres.OdData.ToString("dd-MM") + "/" + zakres.DoData.ToString("dd-MM"); };
			using (Kontrolki.Pokaz(zakres))
				Kontrolki.Znajdz<Button>(zakres, "button1").PerformClick();

			Assert.Equal("01-05/31-05", potwierdzony);
		}

		[Fact]
		public void TypedDateRangeIsReadAfterValidation()
		{
			ToolStripDataTextBox pole = new ToolStripDataTextBox();
			pole.Text = "od 01-05-2001 <> 31-05-2001";

			// Validation parses both dates and drops the leading "od" from the text.
			Kontrolki.Wywolaj(pole, "OnValidated", EventArgs.Empty);

			Assert.True(pole.zakresDat);
			Assert.Equal(new[] { new DateTime(2001, 5, 1), new DateTime(2001, 5, 31) }, new[] { pole.DataOd, pole.DataDo });
			Assert.Equal("01-05-2001 <> 31-05-2001", pole.Text);
		}

		[Fact]
		public void LongTextCellTellsItsLineCount()
		{
			LongTextBox pole = new LongTextBox();
			pole.Width = 300;
			int zmiany = 0;
			pole.LinesNotification += delegate { zmiany++; };

			// Setting three lines at once raises a single notification, not one per line.
			pole.Text = "Jan KOWALSKI\nEwa NOWAK\nAdam NOWAK";

			Assert.Equal(3, pole.Lines);
			Assert.Equal(1, zmiany);
		}

		[Fact]
		public void RepertoriumNumberIsTypedWithDigitsAndArrows()
		{
			RepertoriumNumberTextBox pole = new RepertoriumNumberTextBox();
			pole.Text = "12/2001";

			// D3 appends a digit, 12 → 123. Right moves to the year, and Up raises it, 2001 →
			// 2002.
			foreach (Keys k in new[] { Keys.D3, Keys.Right, Keys.Up })
				Kontrolki.Wywolaj(pole, "OnKeyDown", new KeyEventArgs(k));

			Assert.Equal("123/2002", pole.Text);
			Assert.Equal(new long[] { 123, 2002 }, new long[] { pole.NumerRepertorium.Numer, pole.NumerRepertorium.Rok });
		}

		[Fact]
		public void NotaryDataEditedInControlIsSavedByHost()
		{
			DataBaseEx.Query("INSERT INTO Uslugodawca (id_uslugodawcy, nazwa) VALUES (8801, 'Kancelaria')");
			try
			{
				UslugodawcaControl dane = new UslugodawcaControl(Uslugodawca.Create(8801));
				dane.nazwa.Text = "Kancelaria Notarialna";
				dane.pesel.Text = "44051401359";

				// Save only builds the SQL, and the caller runs it, as the host does.
				DataBaseEx.Query(dane.Uslugodawca.Save());

				Assert.Equal("Kancelaria Notarialna|44051401359", Baza.Jeden("SELECT CONCAT(nazwa, '|', pesel_notariusza) FROM Uslugodawca WHERE id_uslugodawcy=8801"));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Uslugodawca WHERE id_uslugodawcy=8801");
			}
		}

		[Fact]
		public void SettingsProfileIsSavedListedAndDeleted()
		{
			UstawieniaLoader profile = new UstawieniaLoader();
			using (Kontrolki.Pokaz(profile))
			{
				ToolStrip pasek = Kontrolki.Znajdz<ToolStrip>(profile, "toolStrip1");
				ListView lista = Kontrolki.Znajdz<ListView>(profile, "ustawieniaLView");
				Kontrolki.Znajdz<TextBox>(profile, "nazwaUstTB").Text = "Profil kontrolny";
				Kontrolki.Znajdz<TextBox>(profile, "tworcaUstTB").Text = "AN";

				// Saving adds the profile to the list at once. It is found by its name in the
				// second column.
				pasek.Items["noweUstTSButton"].PerformClick();
				ListViewItem profil = lista.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Profil kontrolny");
				Assert.Equal("AN", profil.SubItems[2].Text);
				profil.Selected = true;
				pasek.Items["usunUstTSButton"].PerformClick();
			}

			// Checked after the window closes: the deletion must reach the ustawienia table.
			Assert.Equal("0", Baza.Jeden("SELECT COUNT(*) FROM ustawienia WHERE nazwa='Profil kontrolny'"));
		}
	}
}
