/*
 * Checks DataBaseEx against the live database. It covers a batch sharing one connection, values
 * read after that connection is closed, and SQL errors raised as exceptions. It also covers a
 * client round trip through OstatnieId, and confirms that the server and password in IpAddress are
 * the ones used.
 */
using System;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;
using Xunit;

namespace AKT3.Tests
{
	public class DataBaseExTests
	{
		[Fact]
		public void BatchRunsOnOneConnectionAndReadersOutliveIt()
		{
			// The user variable set by the first statement is visible to the second only because
			// both run on one connection.
			Queries q = new Queries("SET @a=41");
			q.Add("SELECT @a+1 AS wynik, CAST('2024-01-15' AS DATE) AS data, 12.50 AS kwota, NULL AS pusty");
			MySQLDataReader[] r = DataBaseEx.Query(q);

			Assert.Equal(2, r.Length);
			// A statement without a result set yields a reader with no rows.
			Assert.False(r[0].Read());
			Assert.True(r[1].Read());
			// Values come back as strings: 41+1 reads as "42", the decimal keeps its scale as
			// "12.50", and NULL comes back as DBNull.Value.
			Assert.Equal("42", r[1]["wynik"]);
			Assert.Equal("2024-01-15", r[1]["data"]);
			Assert.Equal("12.50", r[1]["kwota"]);
			Assert.Equal(DBNull.Value, r[1]["pusty"]);
			Assert.Throws<IndexOutOfRangeException>(() => r[1]["brak"]);
			Assert.False(r[1].Read());
		}

		[Fact]
		public void SqlErrorIsRaised()
		{
			Assert.ThrowsAny<Exception>(() => DataBaseEx.Query("SELECT * FROM tabela_ktorej_nie_ma"));
		}

		[Fact]
		public void KlientSavedWithOstatnieIdIsReadBackAndDeleted()
		{
			Klient k = new Klient();
			k.Imie = "Jan";
			k.Nazwisko = "KOWALSKI-TEST";
			k.Opis = "zam. Łódź";
			OstatnieId last = new OstatnieId();
			DataBaseEx.Query(k.Save(last));
			last.Save();

			Klient z = Klient.Create(k.IdKlienta);
			Assert.Equal("KOWALSKI-TEST", z.Nazwisko);
			Assert.Equal("zam. Łódź", z.Opis);
			// Saving a client advances the client counter to one past that client's id.
			Assert.Equal(k.IdKlienta + 1, OstatnieId.CurrentData().IdKlienta);

			DataBaseEx.Query(z.GetDeleteQuery());
			Assert.False(DataBaseEx.Query("SELECT id_klienta FROM Klient WHERE id_klienta='" + k.IdKlienta + "'").Read());
		}

		[Fact]
		public void ServerAndAccountAreTheOnesIpAddressNames()
		{
			string ip = IpAddress.Ip;
			Assert.Equal("127.0.0.1", ip);
			try
			{
				IpAddress.Ip = "127.0.0.2";
				// Pointing IpAddress at another server must make the next query fail, which shows
				// the connection string is rebuilt from IpAddress on each call.
				Assert.ThrowsAny<Exception>(() => DataBaseEx.Query("SELECT 1"));
			}
			finally
			{
				IpAddress.Ip = ip;
			}
			Baza.ZInnymHaslem(() =>
			{
				Assert.ThrowsAny<Exception>(() => DataBaseEx.Query("SELECT 1"));
				Assert.ThrowsAny<Exception>(() => DataBaseEx.QueryDs("SELECT 1"));
			});
		}
	}
}
