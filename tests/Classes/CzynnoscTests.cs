/*
 * xUnit tests that save deeds, copies and attachments to the live fenletec database and read them
 * back. Each test removes its rows in a finally block, so a failed assertion still cleans up.
 * Every test gets a new Komunikaty instance, and Dispose requires that it recorded no titles.
 */
using System;
using System.IO;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class CzynnoscTests : IDisposable
	{
		private readonly Komunikaty komunikaty = new Komunikaty();

		public void Dispose()
		{
			komunikaty.Dispose();
			// This runs after every test, so a test fails when komunikaty recorded any title
			// during it, even if its own assertions passed.
			Assert.Empty(komunikaty.Tytuly);
		}

		[Fact]
		public void DeedWithFeesClientsAndKindIsSavedAndLoadedByNumber()
		{
			// A temporary Rodzaj row with number 241 is inserted first; its id is read back by
			// that number, and the row is deleted in finally.
			DataBaseEx.Query("INSERT INTO Rodzaj VALUES ('', 241, 'Umowa testowa', 1)");
			long idRodzaju = Convert.ToInt64(Baza.Jeden("SELECT id_rodzaju FROM Rodzaj WHERE numer=241"));
			CzynnoscRepertorium c = new CzynnoscRepertorium();
			// The apostrophe in the title checks that quoting survives the save and the load.
			c.Dane.Tytul = "Umowa sprzedaży 'testowa'";
			Oplata o = new Oplata();
			o.WartoscPrzedmiotu = 250000.5;
			o.WynagrodzenieNotariusza = 1234.56;
			c.Oplaty.Add(o);
			// A second, empty fee is why the count assertion below expects 2 rather than 1.
			c.Oplaty.Add(new Oplata());
			KlientArchiwum k = new KlientArchiwum();
			k.Nazwisko = "KOWALSKI";
			c.Klienci.Add(k);
			c.Rodzaje.Add(new Rodzaj(idRodzaju, 241, "Umowa testowa", StatusRodzaju.Typ.AKTYWNY, true));
			try
			{
				Baza.Zapisz(c);
				// The deed is reloaded by its repertory number text rather than by id, which
				// exercises the number lookup.
				CzynnoscRepertorium z = CzynnoscRepertorium.Create(c.Dane.NumerRepertorium.ToString(true));

				Assert.Equal(c.Dane.IdCzynnosci, z.Dane.IdCzynnosci);
				// A newly saved deed comes back with status DZISIEJSZY.
				Assert.Equal(StatusCzynnosci.Typ.DZISIEJSZY, z.Dane.Status);
				Assert.Equal("Umowa sprzedaży 'testowa'", z.Dane.Tytul);
				Assert.Equal(2, z.Oplaty.Count);
				Assert.Equal(250000.5, z.Oplaty[0].WartoscPrzedmiotu);
				Assert.Equal(1234.56, z.Oplaty[0].WynagrodzenieNotariusza);
				Assert.Equal("KOWALSKI", z.Klienci[0].Nazwisko);
				Assert.Equal(241, z.Rodzaje[0].Numer);
			}
			finally
			{
				Baza.Usun(c.Dane.IdCzynnosci);
				DataBaseEx.Query("DELETE FROM Rodzaj WHERE numer=241");
			}
		}

		[Fact]
		public void CopyIsLinkedToItsDeedOnceAfterResave()
		{
			CzynnoscRepertoriumZWypisami c = new CzynnoscRepertoriumZWypisami();
			c.Dane.Tytul = "Akt z wypisem";
			c.Oplaty.Add(new Oplata());
			WypisCzynnosciRepertorium w = new WypisCzynnosciRepertorium(c);
			w.Dane.Strony = "jak wyżej";
			w.Oplaty.Add(new Oplata());
			c.Wypisy.Add(w);
			try
			{
				Baza.Zapisz(c);
				// Saving twice must not add a second link; the COUNT below expects exactly one row
				// for the copy.
				Baza.Zapisz(c);

				Assert.Equal(c.Dane.IdCzynnosci.ToString(), Baza.Jeden("SELECT id_czynnosci FROM Powiazanie_czynnosc_wypis WHERE id_wypisu=" + w.Dane.IdCzynnosci));
				Assert.Equal("1", Baza.Jeden("SELECT COUNT(*) FROM Powiazanie_czynnosc_wypis WHERE id_wypisu=" + w.Dane.IdCzynnosci));
				Assert.Equal("jak wyżej", CzynnoscRepertorium.Create(w.Dane.IdCzynnosci).Dane.Strony);
				Assert.Equal("Akt z wypisem", CzynnoscRepertoriumZWypisami.Create(c.Dane.IdCzynnosci).Dane.Tytul);
			}
			finally
			{
				// The deed and the copy each have their own rows, so both ids are cleaned up.
				Baza.Usun(c.Dane.IdCzynnosci);
				Baza.Usun(w.Dane.IdCzynnosci);
			}
		}

		[Fact]
		public void AttachmentIsStoredWithItsDeedAndWrittenBack()
		{
			string plik = Path.GetTempFileName(), kopia = Path.GetTempFileName();
			File.WriteAllBytes(plik, new byte[] { 0, 39, 92, 200, 255 });
			try
			{
				new Zalacznik(plik).ZapiszDoBazy(987790);
				// The new attachment's id is taken as the largest id stored for deed 987790.
				Zalacznik z = new Zalacznik(Convert.ToInt32(Baza.Jeden("SELECT MAX(id_zalacznika) FROM zalacznik WHERE id_czynnosci=987790")));
				z.ZapiszNaDysku(kopia);

				Assert.Equal(plik, z.Nazwa);
				Assert.Equal(File.ReadAllBytes(plik), File.ReadAllBytes(kopia));
				// With a different password the save must throw; the update path runs
				// WykonajPolecenie first, and that method does not catch.
				Baza.ZInnymHaslem(() => Assert.ThrowsAny<Exception>(() => z.ZapiszDoBazy(987790)));
				z.UsunZBazy();
				// UsunZBazy sends the DELETE here because z was loaded with a non-zero id.
				Assert.Null(Baza.Jeden("SELECT id_zalacznika FROM zalacznik WHERE id_czynnosci=987790"));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM zalacznik WHERE id_czynnosci=987790");
				File.Delete(plik);
				File.Delete(kopia);
			}
		}

		[Fact]
		public void UnknownDeedStatusIsRejected()
		{
			Assert.Equal(StatusCzynnosci.Typ.EWIDENCJA, StatusCzynnosci.Create("EWIDENCJA"));
			// Status names are matched case-sensitively, so only the upper-case form is accepted.
			Assert.ThrowsAny<Exception>(() => StatusCzynnosci.Create("Ewidencja"));
		}
	}
}
