using System;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace AKT3.Tests
{
	/// <summary>
	/// Wspólne kroki testów na bazie: jedna wartość zapytania, zapis czynności z licznikami, inne hasło konta, usunięcie czynności.
	/// </summary>
	internal static class Baza
	{
		public static string Jeden(string sql)
		{
			MySQLDataReader r = DataBaseEx.Query(sql);
			return r.Read() ? r[0].ToString() : null;
		}

		public static void Zapisz(CzynnoscRepertorium czynnosc)
		{
			OstatnieId last = new OstatnieId();
			DataBaseEx.Query(czynnosc.Save(last));
			last.Save();
		}

		/// <summary>Wykonuje akcję z innym hasłem konta bazy w ustawieniach (IpAddress.Haslo), potem przywraca hasło.</summary>
		public static void ZInnymHaslem(Action akcja)
		{
			string haslo = IpAddress.Haslo;
			IpAddress.Haslo = "inne-haslo";
			try
			{
				akcja();
			}
			finally
			{
				IpAddress.Haslo = haslo;
			}
		}

		public static void Usun(long id)
		{
			DataBaseEx.Query(new Queries(new string[] {
				"DELETE Klient_archiwum FROM Klient_archiwum INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE id_czynnosci=" + id,
				"DELETE FROM Czynnosc WHERE id_czynnosci=" + id,
				"DELETE FROM Oplata WHERE id_czynnosci=" + id,
				"DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=" + id,
				"DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=" + id,
				"DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=" + id + " OR id_wypisu=" + id }));
		}
	}
}
