/*
 * Holds one client record of 28 values and moves it between memory and the database table Klient.
 * The Create overloads build an instance from a DataRow, from the current row of an open
 * MySQLDataReader, or by querying by id through DataBaseEx. GetSaveQuery, GetUpdateQuery,
 * GetDeleteQuery and Save(OstatnieId) only build SQL text wrapped in Queries objects for the
 * caller to run, while the static Delete runs its query at once. Identity, ordering, hashing and
 * the == operator all go by the id, and an id of 0 marks a record that has no id yet, which
 * Save(OstatnieId) fills in before it builds an INSERT.
 */
using System;
using System.Data;

using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Reprezentuje obiekt Klient.
	/// </summary>
	public sealed class Klient : System.IComparable
	{
		#region Metody instancji

		#region Metody dynamiczne

		#region IComparable

		/// <summary>
		/// Orders clients by id alone, so two records with the same id compare as 0 even if every
		/// other field differs. Two records with id 0 also compare as 0 here, while Equals returns
		/// false for them.
		/// </summary>
		public int CompareTo(object obj)
		{
			// Null and non-Klient arguments throw instead of returning a sign, so a sorted
			// collection must never hold null or mixed types.
			if(obj == null)
			{
				throw new Exception("Klient: Nie zainicjowana zmienna 'obj'");
			}
			if(!(obj is Klient))
			{
				throw new Exception("Klient: Zmienna 'obj' nie jest typu 'Klient'");
			}

			Klient klient = obj as Klient;

			if(this.id == klient.id)
				return 0;
			else if(this.id < klient.id)
				return -1;
			else
				return 1;
		}

		#endregion

		#region IEquatable

		/// <summary>
		/// Equality is id-based, but only for ids that are not 0: ids 5 and 5 give true, while 0
		/// and 0 give false. As a result, a record with no id is not even equal to itself. A null
		/// or non-Klient argument throws rather than returning false, and the == operator depends
		/// on that throw.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == null)
			{
				throw new Exception("Klient: Nie zainicjowana zmienna 'obj'");
			}
			if(!(obj is Klient))
			{
				throw new Exception("Klient: Zmienna 'obj' nie jest typu 'Klient'");
			}

			Klient klient = obj as Klient;

			if(this.id == klient.id && this.id != 0)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Uses the id as the hash, which keeps it consistent with Equals for equal non-zero ids.
		/// Convert.ToInt32 throws OverflowException for ids outside the int range, and the catch
		/// maps those to 0. For example, id 42 hashes to 42, while id 3000000000 hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			try
			{
				return System.Convert.ToInt32(this.id);
			}
			catch
			{
				return 0;
			}
		}

		#endregion

		public override string ToString()
		{
			// Builds a multi-line, human-readable dump of every field, one label per line. A null
			// string field concatenates as nothing, so it shows as an empty value, and rodzaj is
			// printed as its number.
			return "Dane klienta:\n\n" + 
				"Id klienta: " + this.id.ToString() + "\n" +
				"Typ klienta: " + this.typ + "\n" +
				"Imię klienta: " + this.imie + "\n" +
				"Nazwisko klienta: " + this.nazwisko + "\n" +
				"Nazwa klienta: " + this.nazwa + "\n" +
				"Ulica: " + this.ulica + "\n" +
				"Numer domu: " + this.numerDomu + "\n" +
				"Numer lokalu: " + this.numerLokalu + "\n" +
				"Kod pocztowy: " + this.kodPocztowy + "\n" +
				"Miejscowość: " + this.miejscowosc + "\n" +
				"Kraj: " + this.kraj + "\n" +
				"Obywatelstwo: " + this.obywatelstwo + "\n" +
				"Mail: " + this.mail + "\n" +
				"Rodzaj klienta: " + this.rodzaj + "\n" + 
				"Tel: " + this.tel + "\n" +
				"Fax: " + this.fax + "\n" +
				"NIP: " + this.nip + "\n" +
				"Pesel: " + this.pesel + "\n" +
				"Regon: " + this.regon + "\n" +
				"Rodzaj dokumentu tożsamości: " + this.rodzajDokumentu + "\n" +
				"Numer dokumentu tożsamości: " + this.numerDokumentu + "\n" +
				"Numer konta: " + this.numerKonta + "\n" +
				"Numer rejestru sądowego: " + this.numerRejestruSadowego + "\n" +
				"Numer SWIFT: " + this.numerSwift + "\n" +
				"Opis: " + this.opis + "\n" +
				"Dodatkow informacje: " + this.dodatkoweInformacje + "\n" +
				"Komentarz: " + this.komentarz + "\n" + 
				"Walidacja: " + this.walidacja;
		}

		/// <summary>
		/// Copies every field except the id, in the same order as this class's constructor, and
		/// passes 0 in the first position instead of this client's id.
		/// </summary>
		public KlientArchiwum ToKlientArchiwum()
		{
			return new KlientArchiwum(0, this.typ, this.imie, this.nazwisko, this.nazwa, this.ulica, this.numerDomu,
				this.numerLokalu, this.kodPocztowy, this.miejscowosc, this.kraj, this.obywatelstwo, this.mail,
				this.rodzaj, this.tel, this.fax, this.nip, this.pesel, this.regon, this.rodzajDokumentu,
				this.numerDokumentu, this.numerKonta, this.numerRejestruSadowego, this.numerSwift, this.opis,
				this.dodatkoweInformacje, this.komentarz, this.walidacja);
		}

		#region Metody obsługi bazy danych

		/// <summary>
		/// Builds an INSERT with the id as it stands, including 0. It neither assigns an id nor
		/// runs the query. Use Save(OstatnieId) when the record may not have an id yet.
		/// </summary>
		public FENLETEC.DataBase.Queries GetSaveQuery()
		{
			return Save(true);
		}
		/// <summary>
		/// Builds an UPDATE that targets the row whose id_klienta equals the current id. If the id
		/// was changed through IdKlienta, a different row is targeted.
		/// </summary>
		public FENLETEC.DataBase.Queries GetUpdateQuery()
		{
			return Save(false);
		}
		/// <summary>
		/// Only builds the DELETE text. The static Delete below builds the same statement and runs
		/// it immediately.
		/// </summary>
		public FENLETEC.DataBase.Queries GetDeleteQuery()
		{
			return new FENLETEC.DataBase.Queries("DELETE FROM klient WHERE id_klienta='" + id.ToString() + "'");
		}

		/// <summary>
		/// Picks INSERT or UPDATE from the id. An id of 0 means the record has none yet, so the id
		/// is taken from last before last.UpdateIdKlienta is called, and the INSERT is built with
		/// that id. This changes the object's id even though the returned query has not run. Any
		/// non-zero id yields an UPDATE.
		/// </summary>
		public FENLETEC.DataBase.Queries Save(OstatnieId last)
		{
			if(this.id == 0)
			{
				this.id = last.IdKlienta;
				last.UpdateIdKlienta();
				return Save(true);
			}
			else
				return Save(false);
		}

		/// <summary>
		/// Prepares a value for use inside single quotes in MySQL text. Null becomes an empty
		/// string. Backslashes are doubled first and quotes escaped second; in the reverse order,
		/// the backslash added before a quote would itself be doubled and end the literal. For
		/// example, O'Brien becomes O\'Brien and a\b becomes a\\b.
		/// </summary>
		private static string Escape(string value)
		{
			if(value == null)
				return "";
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		private FENLETEC.DataBase.Queries Save(bool insert)
		{
			// The INSERT gives no column list, so the 28 values must stay in the table's column
			// order: id, then the fields in constructor order, ending with walidacja. Adding or
			// moving a column requires changing this list to match.
			if(insert)
			{
				// rodzaj is an int, so it is inserted through ToString without escaping. Every
				// text field goes through Escape.
				return new FENLETEC.DataBase.Queries("INSERT INTO Klient VALUES ('" + id.ToString() + "','" +
					Escape(this.typ) + "','" + Escape(this.imie) + "','" + Escape(this.nazwisko) + "','" +
					Escape(this.nazwa) + "','" + Escape(this.ulica) + "','" + Escape(this.numerDomu) + "','" +
					Escape(this.numerLokalu) + "','" + Escape(this.kodPocztowy) + "','" + Escape(this.miejscowosc) + "','" + Escape(this.kraj) + "','" +
					Escape(this.obywatelstwo) + "','" + Escape(this.mail) + "','" + this.rodzaj.ToString() + "','" + Escape(this.tel) + "','" +
					Escape(this.fax) + "','" + Escape(this.nip) + "','" + Escape(this.pesel) + "','" + Escape(this.regon) + "','" + Escape(this.rodzajDokumentu) + "','" +
					Escape(this.numerDokumentu) + "','" + Escape(this.numerKonta) + "','" + Escape(this.numerRejestruSadowego) + "','" +
					Escape(this.numerSwift) + "','" + Escape(this.opis) + "','" + Escape(dodatkoweInformacje) + "','" +
					Escape(this.komentarz) + "','" + Escape(this.walidacja) + "')");
			}
			else
			{
				// Sets every column except id_klienta by name, so column order does not matter
				// here. The WHERE clause uses the in-memory id.
				return new FENLETEC.DataBase.Queries("UPDATE Klient SET typ='" + Escape(this.typ) + "', imie='" + Escape(this.imie) +
					"', nazwisko='" + Escape(this.nazwisko) + "', nazwa='" + Escape(this.nazwa) + "', ulica='" + Escape(this.ulica) +
					"', numer_domu='" + Escape(this.numerDomu) + "', numer_lokalu='" + Escape(this.numerLokalu) + "', kod_pocztowy='" + Escape(this.kodPocztowy) +
					"', miejscowosc='" + Escape(this.miejscowosc) + "', kraj='" + Escape(this.kraj) + "', obywatelstwo='" + Escape(this.obywatelstwo) +
					"', mail='" + Escape(this.mail) + "', rodzaj='" + this.rodzaj.ToString() + "', tel='" + Escape(this.tel) +
					"', fax='" + Escape(this.fax) + "', nip='" + Escape(this.nip) + "', pesel='" + Escape(this.pesel) +
					"', regon='" + Escape(this.regon) + "', rodzaj_dokumentu_tozsamosci='" + Escape(this.rodzajDokumentu) +
					"', numer_dokumentu_tozsamosci='" + Escape(this.numerDokumentu) + "', numer_konta='" + Escape(this.numerKonta) + "', numer_rejestru_sadowego='" + Escape(this.numerRejestruSadowego) +
					"', numer_swift='" + Escape(this.numerSwift) + "', opis='" + Escape(this.opis) + "', dodatkowe_informacje='" + Escape(dodatkoweInformacje) +
					"', komentarz='" + Escape(this.komentarz) + "', walidacja='" + Escape(this.walidacja) + "' WHERE id_klienta='" + id.ToString() + "'");
			}
		}

		#endregion
		
		#endregion

		#region Metody statyczne

		#region Metody obsługi bazy danych
		/// <summary>
		/// Usuwa wskazanego klienta z bazy danych.
		/// </summary>
		/// <param name="id">Id usuwanego klienta.</param>
		public static void Delete(int id)
		{
			// The int id is formatted as digits, so no escaping is needed. Unlike GetDeleteQuery,
			// this runs through DataBaseEx.Query straight away.
			FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries("DELETE FROM klient WHERE id_klienta='" + id.ToString() + "'");
			DataBaseEx.Query(query);
		}
		#endregion

		#region Metody tworzące obiekt 'Klient'
		/// <summary>
		/// Tworzy nowy obiekt klasy 'Klient' na podstawie dostarczonego wiersza z krotką zawierającą same
		/// dane.
		/// </summary>
		/// <param name="wiersz">Wiersz odpowiadający wierszowi z tabeli 'Klient' w bazie danych.</param>
		/// <returns>Nowy obiekt klasy 'Klient'</returns>
		public static Klient Create(DataRow wiersz)
		{
			try
			{
				// Values are read by column name, so the row may hold columns in any order, but
				// every listed column must exist. DBNull turns into an empty string through
				// ToString, which is harmless for text fields. For id_klienta and rodzaj, though,
				// the empty string makes Convert throw a FormatException, which is rethrown.
				return new Klient(System.Convert.ToInt64(wiersz["id_klienta"].ToString()),
					wiersz["typ"].ToString(),
					wiersz["imie"].ToString(),
					wiersz["nazwisko"].ToString(),
					wiersz["nazwa"].ToString(),
					wiersz["ulica"].ToString(),
					wiersz["numer_domu"].ToString(),
					wiersz["numer_lokalu"].ToString(),
					wiersz["kod_pocztowy"].ToString(),
					wiersz["miejscowosc"].ToString(),
					wiersz["kraj"].ToString(),
					wiersz["obywatelstwo"].ToString(),
					wiersz["mail"].ToString(),
					System.Convert.ToInt32(wiersz["rodzaj"].ToString()),
					wiersz["tel"].ToString(),
					wiersz["fax"].ToString(),
					wiersz["nip"].ToString(),
					wiersz["pesel"].ToString(),
					wiersz["regon"].ToString(),
					wiersz["rodzaj_dokumentu_tozsamosci"].ToString(),
					wiersz["numer_dokumentu_tozsamosci"].ToString(),
					wiersz["numer_konta"].ToString(),
					wiersz["numer_rejestru_sadowego"].ToString(),
					wiersz["numer_swift"].ToString(),
					wiersz["opis"].ToString(),
					wiersz["dodatkowe_informacje"].ToString(),
					wiersz["komentarz"].ToString(),
					wiersz["walidacja"].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public static Klient Create(MySQLDataReader reader)
		{
			try
			{
				// Reads the reader's current row, so the caller must already have called Read and
				// got true. The reader is neither advanced nor closed here.
				return new Klient(System.Convert.ToInt64(reader["id_klienta"].ToString()),
					reader["typ"].ToString(),
					reader["imie"].ToString(),
					reader["nazwisko"].ToString(),
					reader["nazwa"].ToString(),
					reader["ulica"].ToString(),
					reader["numer_domu"].ToString(),
					reader["numer_lokalu"].ToString(),
					reader["kod_pocztowy"].ToString(),
					reader["miejscowosc"].ToString(),
					reader["kraj"].ToString(),
					reader["obywatelstwo"].ToString(),
					reader["mail"].ToString(),
					System.Convert.ToInt32(reader["rodzaj"].ToString()),
					reader["tel"].ToString(),
					reader["fax"].ToString(),
					reader["nip"].ToString(),
					reader["pesel"].ToString(),
					reader["regon"].ToString(),
					reader["rodzaj_dokumentu_tozsamosci"].ToString(),
					reader["numer_dokumentu_tozsamosci"].ToString(),
					reader["numer_konta"].ToString(),
					reader["numer_rejestru_sadowego"].ToString(),
					reader["numer_swift"].ToString(),
					reader["opis"].ToString(),
					reader["dodatkowe_informacje"].ToString(),
					reader["komentarz"].ToString(),
					reader["walidacja"].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Tworzy nowy obiekt klasy 'Klient' na podstawie dostarczonego id.
		/// </summary>
		/// <param name="id">Identyfikator obiektu klasy 'Klient'.</param>
		/// <returns>Nowy obiekt klasy 'Klient'.</returns>
		public static Klient Create(long id)
		{
			try
			{
				Klient klient;
				MySQLDataReader reader;
				// Selects exactly the columns that Create(MySQLDataReader) reads by name. A column
				// added to one list must also be added to the other.
				reader = DataBaseEx.Query("SELECT id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, " +
					"kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, " +
					"numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja " +
					"FROM Klient WHERE id_klienta='" + id.ToString() + "'");

				// Only the first matching row is used. When no row matches, the reader is closed
				// before throwing, so the caller gets an exception rather than null.
				if(reader.Read()) klient = Create(reader);
				else
				{
					reader.Close();
					throw new Exception("Klient: Błąd odczytu danych osoby o id równym '" + id.ToString() + "'");
				}
				// The reader is closed only after the Klient has been fully built from it, because
				// Create(reader) reads from the open row.
				reader.Close();

				return klient;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#endregion

		#endregion

		#region Właściwości i pola

		#region Właściwości i pola instancji

		/// <summary>
		/// A value of 0 means no id has been assigned yet. Save(OstatnieId), Equals and GetHashCode
		/// all treat it specially.
		/// </summary>
		private long id;
		private string typ;
		private string imie;
		private string nazwisko;
		private string nazwa;
		private string ulica;
		private string numerDomu;
		private string numerLokalu;
		private string kodPocztowy;
		private string miejscowosc;
		private string kraj;
		private string obywatelstwo;
		private string mail;
		/// <summary>
		/// Stored and written as a number, not text. The parameterless constructor sets it to 1,
		/// and Create parses it with Convert.ToInt32.
		/// </summary>
		private int rodzaj;
		private string tel;
		private string fax;
		private string nip;
		private string pesel;
		private string regon;
		private string rodzajDokumentu;
		private string numerDokumentu;
		private string numerKonta;
		private string numerRejestruSadowego;
		private string numerSwift;
		private string opis;
		private string dodatkoweInformacje;
		private string komentarz;
		/// <summary>
		/// The parameterless constructor sets this to "?", while every other text field starts
		/// empty.
		/// </summary>
		private string walidacja;

		/// <summary>
		/// Changing the id changes equality, the hash, the sort position and which row the update
		/// and delete queries target. Do not change it while the object is held as a key in a
		/// hashed collection.
		/// </summary>
		public long IdKlienta
		{
			get{return this.id;}
			set{this.id = value;}
		}
		public string Typ {
			get { return typ; }
			set { typ = value; }
		}
		public string Imie {
			get { return imie; }
			set { imie = value; }
		}
		public string Nazwisko {
			get { return nazwisko; }
			set { nazwisko = value; }
		}
		public string Nazwa {
			get { return nazwa; }
			set { nazwa = value; }
		}
		public string Ulica {
			get { return ulica; }
			set { ulica = value; }
		}
		public string NumerDomu {
			get { return numerDomu; }
			set { numerDomu = value; }
		}
		public string NumerLokalu {
			get { return numerLokalu; }
			set { numerLokalu = value; }
		}
		public string KodPocztowy {
			get { return kodPocztowy; }
			set { kodPocztowy = value; }
		}
		public string Miejscowosc {
			get { return miejscowosc; }
			set { miejscowosc = value; }
		}
		public string Kraj {
			get { return kraj; }
			set { kraj = value; }
		}
		public string Obywatelstwo {
			get { return obywatelstwo; }
			set { obywatelstwo = value; }
		}
		public string Mail {
			get { return mail; }
			set { mail = value; }
		}
		public int Rodzaj {
			get { return rodzaj; }
			set { rodzaj = value; }
		}
		public string Tel {
			get { return tel; }
			set { tel = value; }
		}
		public string Fax {
			get { return fax; }
			set { fax = value; }
		}
		public string NIP {
			get { return nip; }
			set { nip = value; }
		}
		public string Pesel {
			get { return pesel; }
			set { pesel = value; }
		}
		public string Regon {
			get { return regon; }
			set { regon = value; }
		}
		public string RodzajDokumentu {
			get { return rodzajDokumentu; }
			set { rodzajDokumentu = value; }
		}
		public string NumerDokumentu {
			get { return numerDokumentu; }
			set { numerDokumentu = value; }
		}
		public string NumerKonta {
			get { return numerKonta; }
			set { numerKonta = value; }
		}
		public string NumerRejestruSadowego {
			get { return numerRejestruSadowego; }
			set { numerRejestruSadowego = value; }
		}
		public string NumerSwift {
			get { return numerSwift; }
			set { numerSwift = value; }
		}
		public string Opis {
			get { return opis; }
			set { opis = value; }
		}
		public string DodatkoweInformacje {
			get { return dodatkoweInformacje; }
			set { dodatkoweInformacje = value; }
		}
		public string Komentarz {
			get { return komentarz; }
			set { komentarz = value; }
		}
		public string Walidacja {
			get { return walidacja; }
			set { walidacja = value; }
		}

		#endregion

		#endregion

		#region Konstruktory

		#region Konstruktory instancji

		/// <summary>
		/// Tworzy nowy, pusty obiekt.
		/// </summary>
		public Klient()
			: this(0, "", "", "", "", "", "", "", "", "", "", "", "", 1, "", "", "", "", "", "", "", "", "", "", "", "", "", "?")
		{
		}
		/// <summary>
		/// Tworzy nowy obiekt z dostarczonymi wartościami.
		/// </summary>
		/// <param name="id">Id obiektu klasy 'Klient'.</param>
		/// <param name="typ">Typ klienta.</param>
		/// <param name="imie">Imię klienta.</param>
		/// <param name="nazwisko">Nazwisko klienta.</param>
		/// <param name="nazwa">Nazwa klienta.</param>
		/// <param name="ulica">Ulica.</param>
		/// <param name="numerDomu">Numer domu.</param>
		/// <param name="numerLokalu">Numer lokalu.</param>
		/// <param name="kodPocztowy">Kod pocztowy.</param>
		/// <param name="miejscowosc">Miejscowość.</param>
		/// <param name="kraj">Kraj.</param>
		/// <param name="obywatelstwo">Obywatelstwo.</param>
		/// <param name="mail">Adres e-mailowy.</param>
		/// <param name="rodzaj">Rodzaj klienta.</param>
		/// <param name="tel">Numer telefonu.</param>
		/// <param name="fax">Numer faksu.</param>
		/// <param name="nip">Numer NIP.</param>
		/// <param name="pesel">Numer PESEL.</param>
		/// <param name="regon">Numer REGON.</param>
		/// <param name="rodzajDokumentu">Rodzaj dokumentu tożsamości (np.: dowód osobisty).</param>
		/// <param name="numerDokumentu">Numer dokumentu tożsamości.</param>
		/// <param name="numerKonta">Numer konta.</param>
		/// <param name="numerRejestruSadowego">Numer rejestru sądowego.</param>
		/// <param name="numerSwift">Numer SWIFT.</param>
		/// <param name="opis">Opis.</param>
		/// <param name="dodatkoweInformacje">Dodatkowe informacje.</param>
		/// <param name="komentarz">Komentarz.</param>
		public Klient(long id, string typ, string imie, string nazwisko, string nazwa, string ulica,
			string numerDomu, string numerLokalu, string kodPocztowy, string miejscowosc, string kraj,
			string obywatelstwo, string mail, int rodzaj, string tel, string fax, string nip, string pesel,
			string regon, string rodzajDokumentu, string numerDokumentu, string numerKonta, string numerRejestruSadowego,
			string numerSwift, string opis, string dodatkoweInformacje, string komentarz, string walidacja)
		{
			// Stores every argument as given, with no checks; null strings are accepted. Escape
			// writes them as empty values in queries, and ToString shows them as empty. The copy
			// constructor calls this with id 0, so a copy starts out with no id and gets a new one
			// through Save(OstatnieId).
			this.id = id;
			this.typ = typ;
			this.imie = imie;
			this.nazwisko = nazwisko;
			this.nazwa = nazwa;
			this.ulica = ulica;
			this.numerDomu = numerDomu;
			this.numerLokalu = numerLokalu;
			this.kodPocztowy = kodPocztowy;
			this.miejscowosc = miejscowosc;
			this.kraj = kraj;
			this.obywatelstwo = obywatelstwo;
			this.mail = mail;
			this.rodzaj = rodzaj;
			this.tel = tel;
			this.fax = fax;
			this.nip = nip;
			this.pesel = pesel;
			this.regon = regon;
			this.rodzajDokumentu = rodzajDokumentu;
			this.numerDokumentu = numerDokumentu;
			this.numerKonta = numerKonta;
			this.numerRejestruSadowego = numerRejestruSadowego;
			this.numerSwift = numerSwift;
			this.opis = opis;
			this.dodatkoweInformacje = dodatkoweInformacje;
			this.komentarz = komentarz;
			this.walidacja = walidacja;
		}
		/// <summary>
		/// Tworzy nowy obiekt jako kopię danych innego klienta, bez identyfikatora.
		/// </summary>
		/// <param name="klient">Kopiowany obiekt.</param>
		public Klient(Klient klient)
			: this(0, klient.typ, klient.imie, klient.nazwisko, klient.nazwa, klient.ulica, klient.numerDomu,
				klient.numerLokalu, klient.kodPocztowy, klient.miejscowosc, klient.kraj, klient.obywatelstwo, klient.mail,
				klient.rodzaj, klient.tel, klient.fax, klient.nip, klient.pesel, klient.regon, klient.rodzajDokumentu,
				klient.numerDokumentu, klient.numerKonta, klient.numerRejestruSadowego, klient.numerSwift, klient.opis,
				klient.dodatkoweInformacje, klient.komentarz, klient.walidacja)
		{
		}
		#endregion

		#endregion

		#region Operatory
		/// <summary>
		/// Two nulls are equal, and a null on the left equals only a null. A null on the right
		/// makes Equals throw, and the catch turns that into false. Otherwise the Equals rule
		/// applies, so two records with id 0, even the same instance, are not ==.
		/// </summary>
		public static bool operator == (Klient a, Klient b)
		{
			if(object.ReferenceEquals(a, null))
				return object.ReferenceEquals(b, null);
			try
			{
				return a.Equals(b);
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Defined as the exact negation of ==, so it inherits the same null handling and the same
		/// treatment of id 0.
		/// </summary>
		public static bool operator !=(Klient a, Klient b)
		{
			return !(a == b);
		}
		#endregion
	}
}
