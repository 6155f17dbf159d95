/*
 * Checks GIIF handling against the database. A transaction card saved with an office GIIF person
 * must link back to that person. Deeds whose subject value exceeds the configured threshold must
 * be listed as GIIF candidates for their own month only. The threshold settings live in static
 * RepertoriumConfiguration2 state, so the test swaps them, restores them in finally, and the class
 * runs in the rep.ini collection.
 */
using System;
using RepertoriumOperations = FENLETEC.Classes.RepertoriumOperations;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	[Collection("rep.ini")]
	public class GiifTests
	{
		[Fact]
		public void CardIsSavedWithTheOfficeGiifPerson()
		{
			// Provider 778 marks this row, so ListaOsobGIIF.Create(778) sees only it and the
			// finally block can remove it by that provider.
			DataBaseEx.Query("INSERT INTO Osoba_GIIF VALUES ('', 778, 'Anna', 'NOWAK', 'kierownik', '1', '2', '3', 'a@b.pl')");
			FENLETEC.Classes.BasicData.KartaTransakcji karta = new FENLETEC.Classes.BasicData.KartaTransakcji();
			try
			{
				ListaOsobGIIF osoby = ListaOsobGIIF.Create(778);
				karta.Osoba = osoby[0];
				OstatnieId last = new OstatnieId();
				DataBaseEx.Query(karta.Save(last));
				last.Save();
				DataBaseEx.Query(OsobaGIIF.Create(osoby[0].IdOsoby).Save());

				Assert.Single(osoby);
				Assert.Equal(osoby[0].IdOsoby, FENLETEC.Classes.BasicData.KartaTransakcji.Create(karta.Dane.IdKarty).Osoba.IdOsoby);
				Assert.Equal("Anna NOWAK a@b.pl", Baza.Jeden("SELECT CONCAT_WS(' ', imie, nazwisko, email) FROM Osoba_GIIF WHERE id_uslugodawcy=778"));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Karta_transakcji WHERE id_karty=" + karta.Dane.IdKarty, "DELETE FROM Osoba_GIIF WHERE id_uslugodawcy=778");
			}
		}

		/// <summary>
		/// Builds an unsaved deed dated in March 1999 that carries one fee with the given subject
		/// value.
		/// </summary>
		private static CzynnoscRepertorium Czynnosc(double wartosc)
		{
			CzynnoscRepertorium c = new CzynnoscRepertorium();
			c.Dane.Data = new DateTime(1999, 3, 10);
			Oplata o = new Oplata();
			o.WartoscPrzedmiotu = wartosc;
			c.Oplaty.Add(o);
			return c;
		}

		[Fact]
		public void DeedsOverTheThresholdOfTheMonthAreGiifCandidates()
		{
			FENLETEC.Classes.Configuration.Repertorium.KartaTransakcji ustawienia = RepertoriumConfiguration2.Repertorium.KartaTransakcji;
			// The fresh settings set the threshold to 15000 and turn conversion off. The 20000
			// deed is therefore compared as is and passes, while the 100 deed stays below.
			RepertoriumConfiguration2.Repertorium.KartaTransakcji = new FENLETEC.Classes.Configuration.Repertorium.KartaTransakcji();
			RepertoriumConfiguration2.Repertorium.KartaTransakcji.WartoscPrzedmiotu = 15000;
			RepertoriumConfiguration2.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu = false;
			CzynnoscRepertorium duza = Czynnosc(20000), mala = Czynnosc(100);
			try
			{
				Baza.Zapisz(duza);
				Baza.Zapisz(mala);
				string numer = duza.Dane.NumerRepertorium.ToString(true);

				Assert.NotNull(RepertoriumOperations.CreateGIIF(new DateTime(1999, 3, 1))[numer]);
				// Indexing a number that isn't listed throws. So these two asserts mean the small
				// deed is absent, and the large one is absent when asking for March 2000.
				Assert.Throws<Exception>(() => RepertoriumOperations.CreateGIIF(new DateTime(1999, 3, 1))[mala.Dane.NumerRepertorium.ToString(true)]);
				Assert.Throws<Exception>(() => RepertoriumOperations.CreateGIIF(new DateTime(2000, 3, 1))[numer]);
				Assert.NotNull(RepertoriumOperations.CreateGIIFOperations(false, new DateTime(1999, 3, 1))[numer]);
				Assert.NotNull(RepertoriumOperations.CreateSpecific(new DateTime(1999, 3, 1), new DateTime(1999, 3, 31), "15000", 1)[numer]);
			}
			finally
			{
				RepertoriumConfiguration2.Repertorium.KartaTransakcji = ustawienia;
				Baza.Usun(duza.Dane.IdCzynnosci);
				Baza.Usun(mala.Dane.IdCzynnosci);
			}
		}
	}
}
