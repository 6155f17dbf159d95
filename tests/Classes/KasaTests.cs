/*
 * Tests cash payouts and receipts, each saved through OstatnieId together with a new cash client.
 * Zapisz handles the counters, the save and the counter store, and returns the new client's id.
 * The finally blocks delete the documents by their marker Uwagi text and the clients by the
 * returned ids.
 */
using System;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class KasaTests
	{
		// Zapisuje dowód z nowym klientem kasy, zwraca id tego klienta
		private static long Zapisz(Func<OstatnieId, FENLETEC.DataBase.Queries> zapis)
		{
			OstatnieId last = new OstatnieId();
			DataBaseEx.Query(zapis(last));
			last.Save();
			// After the save, the counter points one past the id just given out. For example, a
			// counter of 501 means the new client got 500.
			return last.IdKlientaKasy - 1;
		}

		[Fact]
		public void CashPayoutIsSavedAndLoadedWithItsClient()
		{
			FENLETEC.Classes.BasicData.KasaWydala kw = new FENLETEC.Classes.BasicData.KasaWydala();
			kw.Dane.Uwagi = "wypłata 'testowa'";
			long klient = 0, drugi = 0;
			try
			{
				klient = Zapisz(kw.Save);
				// Inside the SQL literal, the quotes of the stored text are escaped with
				// backslashes.
				long id = Convert.ToInt64(Baza.Jeden("SELECT MAX(id_kw) FROM kw WHERE uwagi='wypłata \\'testowa\\''"));
				FENLETEC.Classes.BasicData.KasaWydala z = FENLETEC.Classes.BasicData.KasaWydala.Create(id);
				z.Dane.IdKlienta = klient;
				// The reloaded payout now names the first client, and saving it must keep that
				// client. drugi still records the counter's last id so cleanup removes whatever
				// the second save created.
				drugi = Zapisz(z.Save);

				z = FENLETEC.Classes.BasicData.KasaWydala.Create(id);

				Assert.Equal(klient, z.Dane.IdKlienta);
				Assert.Matches("^[0-9]+/" + DateTime.Now.Year + "$", z.Dane.NumerDokumentu);
				Assert.Equal("wypłata 'testowa'", z.Dane.Uwagi);
				Assert.Equal(DateTime.Now.Date, z.Dane.Data.Date);
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM kw WHERE uwagi='wypłata \\'testowa\\''", "DELETE FROM klient_kasy WHERE id_klienta IN (" + klient + "," + drugi + ")");
			}
		}

		[Fact]
		public void ReceiptNumbersFollowEachOtherInTheYear()
		{
			FENLETEC.Classes.BasicData.KasaPrzyjela kp1 = new FENLETEC.Classes.BasicData.KasaPrzyjela(), kp2 = new FENLETEC.Classes.BasicData.KasaPrzyjela();
			kp1.Dane.Uwagi = kp2.Dane.Uwagi = "wpłata testowa";
			long k1 = 0, k2 = 0;
			try
			{
				k1 = Zapisz(kp1.Save);
				k2 = Zapisz(kp2.Save);
				MySQLDriverCS.MySQLDataReader r = DataBaseEx.Query("SELECT numer_dokumentu FROM kp WHERE uwagi='wpłata testowa' ORDER BY id_kp");
				r.Read();
				NumerRepertorium pierwszy = new NumerRepertorium(r["numer_dokumentu"].ToString());
				r.Read();
				NumerRepertorium drugi = new NumerRepertorium(r["numer_dokumentu"].ToString());

				// The rows are read in id order, and the second receipt number must be the first
				// plus one (for example 7 then 8) in the current year.
				Assert.Equal(pierwszy.Numer + 1, drugi.Numer);
				Assert.Equal(DateTime.Now.Year, drugi.Rok);
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM kp WHERE uwagi='wpłata testowa'", "DELETE FROM klient_kasy WHERE id_klienta IN (" + k1 + "," + k2 + ")");
			}
		}
	}
}
