using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Tools;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Tytuł, data, notariusz, statystyka, strony i paragrafy aktu z poleceń paska AKT3.
	/// </summary>
	[Collection("Word")]
	public class DokumentTests
	{
		[Fact]
		public void TytulZaznaczeniaIUsuniecie()
		{
			using (WordAKT3 w = new WordAKT3("AKT NOTARIALNY\rUMOWA SPRZEDAŻY\r"))
			{
				w.Zaznacz("UMOWA SPRZEDAŻY");
				w.Kliknij("Tytuł aktu", "Zmień w tytuł");
				Assert.Equal("UMOWA SPRZEDAŻY", w.Zakladka("tytul"));
				w.Kliknij("Tytuł aktu", "Usuń tytuł");
				Assert.Null(w.Zakladka("tytul"));
				Assert.Equal("AKT NOTARIALNY\rUMOWA SPRZEDAŻY\r", w.Tekst);
			}
		}

		[Fact]
		public void DataWstawionaIUsunieta()
		{
			using (WordAKT3 w = new WordAKT3("Dnia \r"))
			{
				w.Zaznacz("Dnia ", true);
				WordAKT3.Odpowiedz<WstawDateForm>(f =>
				{
					WordAKT3.Kontrolka<DateTimePicker>(f, "dataPicker").Value = new DateTime(2009, 5, 14);
					WordAKT3.Nacisnij(f, "okButton");
				});
				w.Kliknij("Data", "Wstaw datę");
				Assert.Equal("2009-05-14", w.Zmienna("data"));
				Assert.True(w.Tekst.Length > "Dnia \r".Length);
				w.Kliknij("Data", "Usuń datę");
				Assert.Null(w.Zmienna("data"));
				Assert.Equal(DateTime.MinValue, Connect.AKT3doc.Data.Value);
			}
		}

		[Fact]
		public void NotariuszWybranyZListy()
		{
			DataBaseEx.Query("INSERT INTO Uslugodawca (imie, nazwisko) VALUES ('Anna', 'Testowa')");
			long id = Convert.ToInt64(Baza.Jeden("SELECT MAX(id_uslugodawcy) FROM Uslugodawca"));
			try
			{
				using (WordAKT3 w = new WordAKT3("Notariusz \r"))
				{
					WordAKT3.Odpowiedz<WstawNotariuszaForm>(f =>
					{
						ListBox lista = WordAKT3.Kontrolka<ListBox>(f, "notariuszeListBox");
						lista.SelectedIndex = lista.FindStringExact("Anna Testowa");
						WordAKT3.Nacisnij(f, "okButton");
					});
					w.Kliknij("Notariusz");
					Assert.Equal(id.ToString(), w.Zmienna("notariusz"));
				}
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Uslugodawca WHERE id_uslugodawcy=" + id);
			}
		}

		[Fact]
		public void StatystykaGlownaIInne()
		{
			using (WordAKT3 w = new WordAKT3("Akt\r"))
			{
				WordAKT3.Odpowiedz<OkreslanieStatystykiForm>(f =>
				{
					f.StatystykaGl = 5;
					f.StatystykiInne = new List<int> { 2, 7 };
					WordAKT3.Nacisnij(f, "okButton");
				});
				w.Kliknij("Statystyka");
				Assert.Equal("5;2,7", w.Zmienna("statystyka"));
				Connect.AKT3doc.ReadAllElements();
				Assert.Equal(5, Connect.AKT3doc.Statystyki.Glowna);
				Assert.Equal(new List<int> { 2, 7 }, Connect.AKT3doc.Statystyki.Inne);
			}
		}

		[Fact]
		public void StronyWstawioneIJednaUsunieta()
		{
			using (WordAKT3 w = new WordAKT3("Stawający: \r"))
			{
				w.Zaznacz("Stawający: ", true);
				w.Kliknij("Osoba", "Wstaw stronę");
				w.Kliknij("Osoba", "Wstaw stronę");
				Assert.Equal("", w.Zakladka("str1_Imie"));
				Assert.NotNull(w.Zakladka("str2_Opis"));
				Connect.AKT3doc.ReadAllElements();
				Assert.Equal(2, Connect.AKT3doc.Osoby.Count);
				WordAKT3.Odpowiedz<OsobaListaForm>(f =>
				{
					WordAKT3.Kontrolka<CheckedListBox>(f, "osobyListBox").SetItemChecked(0, true);
					WordAKT3.Nacisnij(f, "usunButton");
					WordAKT3.Nacisnij(f, "zamknijButton");
				});
				w.Kliknij("Osoba", "Usuń osobę");
				Assert.Equal(1, Connect.AKT3doc.Osoby.Count);
				Assert.Null(w.Zakladka("str1_Imie"));
				Assert.NotNull(w.Zakladka("str2_Imie"));
			}
		}

		[Fact]
		public void ParagrafyWstawionePrzeksztalconeIUsunieteBezDziur()
		{
			using (WordAKT3 w = new WordAKT3("A\rB\rC\rTreść umowy\r"))
			{
				foreach (string akapit in new string[] { "A", "B", "C" })
				{
					w.Zaznacz(akapit + "\r", true);
					w.Kliknij("Paragrafy", "Wstaw paragraf");
				}
				Assert.Equal("A\r §.1 B\r §.2 C\r §.3 Treść umowy\r", w.Tekst);
				Assert.Equal(" §.2 ", w.Zakladka("par2"));
				w.Zaznacz("Treść umowy");
				w.Kliknij("Paragrafy", "Paragraf do repertorium");
				Assert.Equal("Treść umowy", w.Zakladka("par4"));

				WordAKT3.Odpowiedz<ParagrafListaForm>(f =>
				{
					WordAKT3.Kontrolka<CheckedListBox>(f, "paragrafyListBox").SetItemChecked(1, true);
					WordAKT3.Nacisnij(f, "usunButton");
					WordAKT3.Nacisnij(f, "zamknijButton");
				});
				w.Kliknij("Paragrafy", "Usuń paragraf");
				Assert.Equal("A\r §.1 B\rC\r §.2 Treść umowy\r", w.Tekst);
				Assert.Equal(" §.2 ", w.Zakladka("par2"));
				Assert.Equal("Treść umowy", w.Zakladka("par3"));
				Assert.Null(w.Zakladka("par4"));
			}
		}
	}
}
