/*
 * Moves a settings file between disk and the ustawienia table as one opaque byte blob, together
 * with a name and a creator. A set starts either from a file path or from a table row chosen by
 * id. ZapiszDoBazy inserts the set as a new row stamped with the server time, and ZapiszNaDysku
 * writes the bytes back out. Two static helpers delete a row and list all rows.
 */
using System;
using System.Data;
using System.IO;
using MySQLDriverCS;
using MySql.Data.MySqlClient;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Zestaw ustawień (plik rep.ini) przechowywany w bazie danych w tabeli ustawienia
	/// </summary>
	public class UstawieniaIni
	{
		#region Pola prywatne klasy

		private string nazwa;
		private string tworca;
		/// <summary>
		/// These are the raw file contents, never parsed here; they are only copied between the
		/// file and the table.
		/// </summary>
		private byte[] dane;

		#endregion Pola prywatne klasy

		#region Wlasciwosci klasy

		/// <summary>
		/// These properties are write-only, so a set read from a file gets its name and creator
		/// assigned here before ZapiszDoBazy; until then both are empty strings.
		/// </summary>
		public string Nazwa
		{
			set { nazwa = value; }
		}

		public string Tworca
		{
			set { tworca = value; }
		}

		#endregion Wlasciwosci klasy

		#region Konstruktory klasy

		// Tworzenie z pliku ustawień
		public UstawieniaIni(string iniPath)
		{
			nazwa = "";
			tworca = "";
			dane = File.ReadAllBytes(iniPath);
		}

		// Wczytywanie zestawu ustawień z tabeli
		public UstawieniaIni(int id)
		{
			MySQLDataReader dr = DataBaseEx.Query("SELECT nazwa, tworca, dane FROM ustawienia WHERE id_ustawien='" + id.ToString() + "'");
			// When no row has the id, an exception is raised instead of returning an empty set.
			if(!dr.Read())
				throw new Exception("Brak ustawień o id " + id.ToString());

			nazwa = dr["nazwa"].ToString();
			tworca = dr["tworca"].ToString();
			// A NULL dane column cannot be cast to byte[] and throws here.
			dane = (byte[])dr["dane"];
			dr.Close();
		}

		#endregion Konstruktory klasy

		#region Metody klasy

		// Zapisuje nowy zestaw do bazy danych
		public void ZapiszDoBazy()
		{
			MySqlConnection msc = new MySqlConnection();
			msc.ConnectionString = "server=" + IpAddress.Ip + ";uid=" + IpAddress.Uzytkownik + ";pwd=" + IpAddress.Haslo + ";database=fenletec";
			MySqlCommand polecenie = new MySqlCommand();
			// This is always an INSERT, so saving the same object twice creates two rows.
			polecenie.CommandText = "INSERT INTO ustawienia (nazwa, tworca, czas_stworzenia, dane) VALUES(?Nazwa, ?Tworca, NOW(), ?Dane)";
			polecenie.Parameters.AddWithValue("?Nazwa", nazwa);
			polecenie.Parameters.AddWithValue("?Tworca", tworca);
			polecenie.Parameters.AddWithValue("?Dane", dane);
			try
			{
				msc.Open();
				polecenie.Connection = msc;
				polecenie.ExecuteNonQuery();
			}
			finally
			{
				msc.Close();
			}
		}

		// Zapisuje zestaw do pliku
		public void ZapiszNaDysku(string path)
		{
			File.WriteAllBytes(path, dane);
		}

		public static void UsunZBazy(string id)
		{
			DataBaseEx.Query("DELETE FROM ustawienia WHERE id_ustawien='" + id + "'");
		}

		// Lista zestawów: id, nazwa, twórca, czas stworzenia
		public static DataTable ListaUstZBD()
		{
			// Tables[0] is the single result table of this query, with rows ordered by id.
			return DataBaseEx.QueryDs("SELECT id_ustawien, nazwa, tworca, czas_stworzenia FROM ustawienia ORDER BY id_ustawien").Tables[0];
		}

		#endregion Metody klasy
	}
}
