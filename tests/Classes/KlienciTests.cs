/*
 * Covers client storage in the live Klient table and in Klient_archiwum. It tests the list and
 * archived list classes, the older ClientData and LastIdData API, client kinds, and the day index
 * that joins deeds to archived clients. Each test inserts marked rows and removes them in finally.
 * Dispose fails the test if Komunikaty collected any title.
 */
using System;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class KlienciTests : IDisposable
	{
		private readonly Komunikaty komunikaty = new Komunikaty();

		public void Dispose()
		{
			komunikaty.Dispose();
			Assert.Empty(komunikaty.Tytuly);
		}

		[Fact]
		public void LiveClientListIsSavedAndReadBack()
		{
			Klient k = new Klient();
			k.Nazwa = "Urząd Skarbowy Testowy";
			ListaKlientow lista = new ListaKlientow();
			lista.Add(k);
			OstatnieId last = new OstatnieId();
			// The list is saved as one batch whose ids come from the OstatnieId counters.
			// last.Save() then stores the advanced counters.
			DataBaseEx.Query(lista.Save(last));
			last.Save();
			try
			{
				ListaKlientow z = ListaKlientow.Create(DataBaseEx.Query("SELECT * FROM Klient WHERE nazwa='Urząd Skarbowy Testowy'"));

				Assert.Equal(1, z.Count);
				Assert.Equal(k.IdKlienta, z[0].IdKlienta);
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Klient WHERE nazwa='Urząd Skarbowy Testowy'");
			}
		}

		[Fact]
		public void ArchivedClientListReadsDescription()
		{
			KlientArchiwum k = new KlientArchiwum();
			k.Nazwisko = "ARCHIWALNY-TEST";
			k.Opis = "zam. Łódź";
			OstatnieId last = new OstatnieId();
			DataBaseEx.Query(k.Save(last));
			last.Save();
			try
			{
				string opis = null;
				// The whole archive list is scanned and matched by id, so the check covers how the
				// list itself reads Opis.
				foreach (KlientArchiwum a in ListaKlientowArchiwum.Create())
					if (a.IdKlienta == k.IdKlienta) opis = a.Opis;

				Assert.Equal("zam. Łódź", opis);
			}
			finally
			{
				DataBaseEx.Query(k.Delete());
			}
		}

		[Fact]
		public void LegacyClientWithIdIsUpdatedNotInsertedAgain()
		{
			ClientData k = new ClientData();
			k.Nazwisko = "LEGACY-TEST";
			LastIdData last = new LastIdData();
			last.Load();
			// LastIdData is loaded before the first save, which returns the new id. A later save
			// with null counters must return that same id and update the row rather than insert
			// another.
			k.IdKlienta = k.Save(last);
			last.Save();
			try
			{
				k.Nazwisko = "LEGACY-TEST2";
				Assert.Equal(k.IdKlienta, k.Save(null));
				Assert.Equal("LEGACY-TEST2", Baza.Jeden("SELECT nazwisko FROM Klient_archiwum WHERE id_klienta=" + k.IdKlienta));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Klient_archiwum WHERE id_klienta=" + k.IdKlienta);
			}
		}

		[Fact]
		public void ClientKindIsInsertedThenRenamed()
		{
			// Id 0 makes Save insert a new kind, whose generated id is then read back by name.
			DataBaseEx.Query(new RodzajKlienta(0, "Rodzaj testowy").Save());
			long id = Convert.ToInt64(Baza.Jeden("SELECT id_rodzaju FROM rodzaj_klienta WHERE nazwa='Rodzaj testowy'"));
			try
			{
				RodzajKlienta r = RodzajKlienta.Create(id);
				r.Nazwa = "Rodzaj testowy 2";
				DataBaseEx.Query(r.Save());

				Assert.Equal("Rodzaj testowy 2", RodzajKlienta.Create(id).Nazwa);
				// No row may keep the old name, which shows the second Save updated the row
				// instead of inserting one.
				Assert.Equal("0", Baza.Jeden("SELECT COUNT(*) FROM rodzaj_klienta WHERE nazwa='Rodzaj testowy'"));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM rodzaj_klienta WHERE id_rodzaju=" + id);
			}
		}

		[Fact]
		public void DeedClientIndexListsArchivedClientsOfTheDay()
		{
			CzynnoscRepertorium c = new CzynnoscRepertorium();
			c.Dane.Data = new DateTime(1999, 1, 13);
			c.Dane.Tytul = "Umowa indeksu";
			try
			{
				Baza.Zapisz(c);
				ClientDataCollection klienci = new ClientDataCollection();
				ClientData k = new ClientData();
				k.Nazwa = "Spółka Indeksowa";
				k.Adres = "Łódź, Długa 1";
				k.Obywatelstwo = "polskie";
				k.NIP = "7251234567";
				klienci.Add(k);
				// Binds the archived client to the saved deed. The day index must then list
				// exactly this client with the deed's title and full number.
				OperationClientBinding.SetOperationClients(klienci, c.Dane.IdCzynnosci);

				OperationClientBindingCollection indeks = OperationClientBindingCollection.Create(new DateTime(1999, 1, 13), true);

				Assert.Equal(1, indeks.Count);
				Assert.Equal("Spółka Indeksowa", indeks[0].Klient);
				Assert.Equal("Umowa indeksu", indeks[0].Title);
				Assert.Equal(c.Dane.NumerRepertorium.ToString(true), indeks[0].Number);
				// The trailing bar means pesel is stored as an empty string, because MySQL's
				// CONCAT would return NULL if pesel were NULL.
				Assert.Equal("Łódź, Długa 1|polskie|7251234567|", Baza.Jeden("SELECT CONCAT(adres, '|', obywatelstwo, '|', nip, '|', pesel) FROM Klient_archiwum " +
					"INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE id_czynnosci=" + c.Dane.IdCzynnosci));
			}
			finally
			{
				Baza.Usun(c.Dane.IdCzynnosci);
			}
		}
	}
}
