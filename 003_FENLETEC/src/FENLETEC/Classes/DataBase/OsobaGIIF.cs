/*
 * Represents one row of Osoba_GIIF tied to a provider, and builds the SQL that stores it.
 * Create(reader) maps a reader already positioned on a row. Create(long) queries by id, reuses
 * that mapping and closes the reader. Save returns an INSERT for Id 0 and an UPDATE otherwise, as
 * a Queries batch for the caller to run. Only IdOsoby is exposed, so objects from the public
 * constructor are stored with provider id 0 and empty strings.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Osoba odpowiedzialna w kancelarii za karty transakcji GIIF (tabela Osoba_GIIF)
	/// </summary>
	public sealed class OsobaGIIF
	{
		#region Fields

		private long   id;
		private long   idUslugodawcy;
		private string imie;
		private string nazwisko;
		private string stanowisko;
		private string telefon;
		private string faks;
		private string telefonKomorkowy;
		private string email;

		#endregion

		#region Properties
		public long IdOsoby
		{
			get { return id; }
		}
		#endregion

		#region ctor
		/// <summary>
		/// Id 0 makes Save choose INSERT.
		/// </summary>
		public OsobaGIIF() : this(0, 0, "", "", "", "", "", "", "")
		{
		}

		private OsobaGIIF(long id, long idUslugodawcy, string imie, string nazwisko, string stanowisko,
			string telefon, string faks, string telefonKomorkowy, string email)
		{
			this.id					= id;
			this.idUslugodawcy		= idUslugodawcy;
			this.imie				= imie;
			this.nazwisko			= nazwisko;
			this.stanowisko			= stanowisko;
			this.telefon			= telefon;
			this.faks				= faks;
			this.telefonKomorkowy	= telefonKomorkowy;
			this.email				= email;
		}
		#endregion

		// Zapisuje osobę w bazie: nową jako INSERT, istniejącą jako UPDATE
		public Queries Save()
		{
			// The INSERT values are positional: an empty id for the database to assign, then
			// provider, first name, surname, position, phone, fax, mobile and e-mail.
			if( this.id == 0 )
				return new Queries("INSERT INTO Osoba_GIIF VALUES('','" + this.idUslugodawcy.ToString() + "','" + Escape(imie) + "','" +
					Escape(nazwisko) + "','" + Escape(stanowisko) + "','" + Escape(telefon) + "','" + Escape(faks) + "','" +
					Escape(telefonKomorkowy) + "','" + Escape(email) + "')");
			else
				return new Queries("UPDATE Osoba_GIIF SET id_uslugodawcy='" + this.idUslugodawcy.ToString() + "', imie='" + Escape(imie) +
					"', nazwisko='" + Escape(nazwisko) + "', stanowisko='" + Escape(stanowisko) + "', telefon='" + Escape(telefon) +
					"', faks='" + Escape(faks) + "', telefon_komorkowy='" + Escape(telefonKomorkowy) + "', email='" + Escape(email) +
					"' WHERE id_osoby='" + this.id.ToString() + "'");
		}

		/// <summary>
		/// Backslashes are doubled first, then quotes are escaped. O'Brien becomes O\'Brien. In the
		/// reverse order, O'Brien would become O\\'Brien, and the quote would end the literal.
		/// </summary>
		private static string Escape(string value)
		{
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		#region static methods
		// Tworzy osobę z reader'a rekordu z bazy danych
		public static OsobaGIIF Create(MySQLDataReader reader)
		{
			try
			{
				return new OsobaGIIF(
					Convert.ToInt64(reader["id_osoby"].ToString()),
					Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
					reader["imie"].ToString(),
					reader["nazwisko"].ToString(),
					reader["stanowisko"].ToString(),
					reader["telefon"].ToString(),
					reader["faks"].ToString(),
					reader["telefon_komorkowy"].ToString(),
					reader["email"].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// Tworzy osobę z bazy danych na podstawie jej id
		public static OsobaGIIF Create(long id)
		{
			try
			{
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, " +
					"telefon_komorkowy, email FROM Osoba_GIIF WHERE id_osoby='" + id.ToString() + "'");

				OsobaGIIF osoba;
				// Column parsing goes through Create(reader), so both paths share one mapping.
				if( reader.Read() )
					osoba = OsobaGIIF.Create(reader);
				else
				{
					reader.Close();
					throw new Exception("OsobaGIIF: Brak id_osoby = " + id.ToString() + " w tabeli Osoba_GIIF.");
				}

				reader.Close();
				return osoba;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}
}
