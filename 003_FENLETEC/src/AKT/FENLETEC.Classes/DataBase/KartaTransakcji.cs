/*
 * Holds one row of the Karta_transakcji table and turns it into SQL text. Several property setters
 * left-pad codes with zeros to a fixed width. The Save overloads build an INSERT or an UPDATE
 * depending on whether the card id is still 0, and the Create overloads rebuild a card from a
 * MySQL reader row. New ids come from an OstatnieId object, and in one overload the registration
 * number comes from a DaneKartyNotariusza object; each value is read before that object's Update
 * method is called. The query methods only return Queries objects, and text values go through
 * Escape before being placed between quotes.
 */
using System;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
	public sealed class KartaTransakcji 
	{
		#region zmienne prywatne

		//dane o PODMIOCIE
		private long id;						// identyfikator transakcjji
  		private long idCzynnosci;				
  		private long idPodmiotuWydajacego;		
  		private long idPodmiotuWImieniu;		
  		private long idBeneficjenta;
		private long idOsoby;
		private long numer;
  		private string nip;						// nr identyfikacji podatkowej klienta

		//INFORMACJA O TRANSAKCJI
		private string NumerEwidencyjny;
		private string NumerRejestracji;
		private DateTime DataRejestracji;
		private string NumerJednostki;
		private long status;					// informuje czy transakcja zosta³a wykonana 0-wykonana, 1-niewykonana
		private string KodRodzaju;
		private long KodPowiazania;
		private string KodPodejrzanej;
		private int SposobDyspozycji;
		private string NumerDokumentu;
		private DateTime DataRealizacji;
		private string miejsce;
		private double kwota;
		private string jednostka;
		private double KwotaPo;
		private string JednostkaPo;

		//INFORMACJA O RACHUNKU
		private string NumerZrodlowego;
		private string NumerDocelowego;

		//INFORMACJE DODATKOWE
		private string uwagi;
		/// <summary>
		/// Raw text of the blok column; the Zablokowana property turns it into a bool.
		/// </summary>
		private string zablokowana;
		private string transmisja;
		/// <summary>
		/// Raw text of the wydruk column; the Wydruk property writes Y or N, but values loaded from
		/// the database are kept exactly as read.
		/// </summary>
		private string wydruk;

		#endregion

		#region Publiczne Metody dostepu do Zmiennych Prywatnych

		// (dane o PODMIOCIE)
		public long IdKarty
		{
			get { return this.id; }
			set { this.id = value; }
		}
		public long IdCzynnosci
		{
			get { return this.idCzynnosci; }
			set { this.idCzynnosci = value; }
		}
		public long IdPodmiotuWydajacego
		{
			get { return this.idPodmiotuWydajacego; }
			set { this.idPodmiotuWydajacego = value; }
		}
		public long IdPodmiotuWImieniu
		{
			get { return this.idPodmiotuWImieniu; }
			set { this.idPodmiotuWImieniu = value; }
		}
		public long IdBeneficjenta
		{
			get { return this.idBeneficjenta; }
			set { this.idBeneficjenta = value; }
		}
		public long IdOsoby
		{
			get { return this.idOsoby; }
			set { this.idOsoby = value; }
		}
		public long NumerKarty
		{
			get { return this.numer; }
			set { this.numer = value; }
		}
		public string NIP
		{
			get { return this.nip; }
			set { this.nip = value; }
		}

		// (INFORMACJA O TRANSAKCJI)
		public string NumerEwidencyjnyTransakcji
		{
			get { return this.NumerEwidencyjny; }
			// PadLeft only adds zeros on the left up to 25 characters and never shortens, so a
			// longer value is kept whole; a null value throws NullReferenceException. The same
			// holds for the other padded setters below.
			set { this.NumerEwidencyjny = value.PadLeft(25,'0'); }
		}
		public string NumerRejestracjiTransakcji
		{
			get { return this.NumerRejestracji; }
			// Padded to 12 characters: for example "1" becomes "000000000001".
			set { this.NumerRejestracji = value.PadLeft(12,'0'); }
		}
		public DateTime DataRejestracjiTransakcji
		{
			get { return this.DataRejestracji; }
			set { this.DataRejestracji = value; }
		}
		public string NumerJednostkiOrganizacyjnej
		{
			get { return this.NumerJednostki; }
			// Padded to 8 characters: "42" becomes "00000042", the same width as the constructor
			// default of eight zeros.
			set { this.NumerJednostki = value.PadLeft(8,'0'); }
		}
		public long Status
		{
			get { return this.status; }
			set { this.status = value; }
		}
		public string KodRodzajuTransakcji
		{
			get { return this.KodRodzaju; }
			// Padded to 4 characters: "101" becomes "0101", the constructor default.
			set { this.KodRodzaju = value.PadLeft(4,'0'); }
		}
		public long KodPowiazaniaTransakcji
		{
			get { return this.KodPowiazania; }
			set { this.KodPowiazania = value; }
		}
		public string KodTransakcjiPodejrzanej
		{
			get { return this.KodPodejrzanej; }
			set { this.KodPodejrzanej = value; }
		}
		public int SposobWydaniaDyspozycji
		{
			get { return this.SposobDyspozycji; }
			set { this.SposobDyspozycji = value; }
		}
		public string NumerDokumentuTransakcji
		{
			get { return this.NumerDokumentu; }
			set { this.NumerDokumentu = value; }
		}
		public DateTime DataRealizacjiTransakcji
		{
			get { return this.DataRealizacji; }
			set { this.DataRealizacji = value; }
		}
		public string MiejsceTransakcji
		{
			get { return this.miejsce; }
			set { this.miejsce = value; }
		}
		public double KwotaTransakcji
		{
			get { return this.kwota; }
			set { this.kwota = value; }
		}
		public string JednostkaTransakcji
		{
			get { return this.jednostka; }
			set { this.jednostka = value; }
		}
		public double KwotaPoZamianie
		{
			get { return this.KwotaPo; }
			set { this.KwotaPo = value; }
		}
		public string JednostkaPoZamianie
		{
			get { return this.JednostkaPo; }
			set { this.JednostkaPo = value; }
		}
		public string NumerRachunkuZrodlowego
		{
			get { return this.NumerZrodlowego; }
			set { this.NumerZrodlowego = value; }
		}
		public string NumerRachunkuDocelowego
		{
			get { return this.NumerDocelowego; }
			set { this.NumerDocelowego = value; }
		}
		public string Uwagi
		{
			get { return this.uwagi; }
			set { this.uwagi = value; }
		}
		public bool Zablokowana
		{
			get
			{ 
				// Only the exact text B reads as true; an empty string, null or any other value
				// loaded from the blok column reads as false.
				if(this.zablokowana == "B")
					return true;
				else
					return false;
			}
			set 
			{
				// False stores an empty string, not null, so the INSERT and UPDATE text always has
				// a value here.
				if(value)
					this.zablokowana = "B";
				else
					this.zablokowana = "";
			}
		}
		public string Transmisja
		{
			get { return this.transmisja; }
			set { this.transmisja = value; }
		}
		public bool Wydruk
		{
			get 
			{ 
				// Only the exact text Y reads as true; N, an empty string or any other stored
				// value reads as false.
				if(this.wydruk == "Y")
					return true;
				else
					return false;
			}
			set 
			{
				if(value)
					this.wydruk = "Y";
				else
					this.wydruk = "N";
			}
		}
		#endregion

		#region Konstruktory
		/// <summary>
		/// The defaults make a new, unsaved card: id 0 makes the id-checking Save overloads build
		/// an INSERT. Both dates are the current time, status is 1, and the codes are already at
		/// their padded widths.
		/// </summary>
		public KartaTransakcji()
		{
			this.id						= 0;
			this.idCzynnosci			= 0;
			this.idPodmiotuWydajacego	= 0;
			this.idPodmiotuWImieniu		= 0;
			this.idBeneficjenta			= 0;
			this.idOsoby				= 0;
			this.numer					= 0;
			this.nip					= "";
			this.NumerEwidencyjny		= "";
			// This value is shorter than 12 characters on purpose; the Save(bool) method pads it
			// when building SQL, so it is written as "000000000001".
			this.NumerRejestracji		= "1";
			this.DataRejestracji		= DateTime.Now;
			this.NumerJednostki			= "00000000";
			this.status					= 1;
			this.KodRodzaju				= "0101";
			this.KodPowiazania			= 0;
			this.KodPodejrzanej			= "";
			this.SposobDyspozycji		= 1;
			this.NumerDokumentu			= "";
			this.DataRealizacji			= DateTime.Now;
			this.miejsce				= "";
			this.kwota					= 0;
			this.jednostka				= "PLN";
			this.KwotaPo				= 0;
			this.JednostkaPo			= "";
			this.NumerZrodlowego		= "";
			this.NumerDocelowego		= "";
			this.uwagi					= "";
			this.zablokowana			= "";
			this.transmisja				= "";
			this.wydruk					= "N";
		}

		/// <summary>
		/// Stores every argument as given, without the padding the property setters apply;
		/// Create(reader) uses it, so values read from the database stay exactly as stored.
		/// </summary>
		public KartaTransakcji(long id, long idCzynnosci, long idPodmiotuWydajacego, long idPodmiotuWImieniu,
			long idBeneficjenta, long idOsoby, long numer, string nip, string NumerEwidencyjny, string NumerRejestracji,
			DateTime DataRejestracji, string NumerJednostki, long status, string KodRodzaju, long KodPowiazania,
			string KodPodejrzanej, int SposobDyspozycji, string NumerDokumentu, DateTime DataRealizacji, string miejsce,
			double kwota, string jednostka, double KwotaPo, string JednostkaPo, string NumerZrodlowego,
			string NumerDocelowego, string uwagi, string zablokowana, string transmisja, string wydruk)
		{
			this.id						= id;
			this.idCzynnosci			= idCzynnosci;
			this.idPodmiotuWydajacego	= idPodmiotuWydajacego;
			this.idPodmiotuWImieniu		= idPodmiotuWImieniu;
			this.idBeneficjenta			= idBeneficjenta;
			this.idOsoby				= idOsoby;
			this.numer					= numer;
			this.nip					= nip;
			this.NumerEwidencyjny		= NumerEwidencyjny;
			this.NumerRejestracji		= NumerRejestracji;
			this.DataRejestracji		= DataRejestracji;
			this.NumerJednostki			= NumerJednostki;
			this.status					= status;
			this.KodRodzaju				= KodRodzaju;
			this.KodPowiazania			= KodPowiazania;
			this.KodPodejrzanej			= KodPodejrzanej;
			this.SposobDyspozycji		= SposobDyspozycji;
			this.NumerDokumentu			= NumerDokumentu;
			this.DataRealizacji			= DataRealizacji;
			this.miejsce				= miejsce;
			this.kwota					= kwota;
			this.jednostka				= jednostka;
			this.KwotaPo				= KwotaPo;
			this.JednostkaPo			= JednostkaPo;
			this.NumerZrodlowego		= NumerZrodlowego;
			this.NumerDocelowego		= NumerDocelowego;
			this.uwagi					= uwagi;
			this.zablokowana			= zablokowana;
			this.transmisja				= transmisja;
			this.wydruk					= wydruk;
		}
		#endregion

		

		#region metody zapytan sql

		/// <summary>
		/// Zabezpiecza wartość tekstową przed wstawieniem do zapytania sql
		/// </summary>
		private static string Escape(string value)
		{
			// A null value stays null; joined into the query text it becomes nothing, so the
			// column gets an empty quoted value.
			if(value == null)
				return null;
			// Backslashes are doubled first and quotes escaped second; in the other order the
			// backslash added before each quote would itself be doubled. Example: a'b\c becomes
			// a\'b\\c.
			return value.Replace(@"\",@"\\").Replace("'","\\'");
		}

		/// <summary>
		/// Aktualizuje w bazie danych pole odpowiedzialne za informacje o wyslaniu karty do KRS-u
		/// </summary>
		/// <returns></returns>
		public FENLETEC.DataBase.Queries AktualizujTransmisje()
		{
			// Only the transmisja column changes; the id is a long, so its text is digits with an
			// optional minus and needs no escaping.
			return new FENLETEC.DataBase.Queries("UPDATE karta_transakcji SET transmisja='"+Escape(this.transmisja)+
				"' WHERE id_karty='" + this.id.ToString() +"'");
		}

		/// <summary>
		/// Zapisuje dane transakcji do bazy danych.
		/// </summary>
		/// <param name="last">Obiekt przechujuj¹cy ostatnio uzyte wartoœci Id podmiotu i Id Karty</param>
		/// <returns></returns>
		public FENLETEC.DataBase.Queries Save(OstatnieId last)
		{
			try
			{
				// A zero id marks a new card: it takes last.IdKarty as it stands, UpdateIdKarty is
				// called next, and an INSERT is built. Any other id gives an UPDATE of the
				// existing row.
				if(this.id == 0)
				{
					this.id = last.IdKarty;
					last.UpdateIdKarty();
					// The new id stays on this object even though the query has only been built,
					// so a second Save call gives an UPDATE, not another INSERT.
					return this.Save(true);
				}
				else
				return this.Save(false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Zapisuje dane transakcji do bazy danych.
		/// </summary>
		/// <param name="last">Obiekt przechujuj¹cy ostatnio uzyte wartoœci Id podmiotu i Id Karty</param>
		/// <returns></returns>
		public FENLETEC.DataBase.Queries Save(OstatnieId last, bool kopiuj)
		{
			// With kopiuj true the card always takes a fresh id and gets an INSERT, even if it
			// already has an id, so the same data is written as another row; with false this
			// defers to Save(last).
			if ( kopiuj)
			{
				try
				{
					this.id = last.IdKarty;
					last.UpdateIdKarty();
					return this.Save(true);
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
			else
				return this.Save(last);
		}

		/// <summary>
		/// Zapisuje dane transakcji do bazy danych.
		/// Je¿eli id karty = 0 to jest traktowane jako INSERT INTO
		/// </summary>
		/// <param name="last">Obiekt przechujuj¹cy ostatnio uzyte wartoœci Id podmiotu i Id Karty</param>
		/// <returns></returns>
		public FENLETEC.DataBase.Queries Save(OstatnieId last, DaneKartyNotariusza dataObj)
		{
			try
			{
				// For a new card the registration number also comes from dataObj; an existing card
				// keeps its number and gets an UPDATE.
				if(this.id == 0)
				{
					// The number is read before UpdateNumerRejestracji runs and is padded to 12
					// digits, so 57 becomes "000000000057".
					this.NumerRejestracji = dataObj.NumerRejestracji.ToString().PadLeft(12,'0');
					this.id = last.IdKarty;
					dataObj.UpdateNumerRejestracji();

					last.UpdateIdKarty();
					return(this.Save(true));
				}
				else
					return this.Save(false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Zapisuje dane transakcji do bazy danych.
		/// </summary>
		/// <param name="insert">parametr okreœlaj¹cy, czy zapytanie ma byc interpretowane jako zapytanie INSERT</param>
		/// <exception cref="System.Exception"/>
		/// <returns>zwraca zapytanie insert lub update</returns>
		private FENLETEC.DataBase.Queries Save(bool insert)
		{
			if (insert)
			{
				// The INSERT names no columns, so values match the table's columns by position;
				// this order, including the target account before the source account, must follow
				// the table layout. Amounts are formatted with ToString("F"), fixed-point text in
				// the current culture, and then passed through Convertions.ToStringMySql. Dates go
				// through Convertions.DateRToM. The registration number is padded again because
				// both constructors can leave it shorter than 12 characters.
				return new Queries("INSERT INTO Karta_transakcji VALUES ('" + this.id.ToString() +
					"','" + this.idCzynnosci.ToString() + "','" + this.idPodmiotuWydajacego.ToString() + "','" +
					this.idPodmiotuWImieniu.ToString() + "','" + this.idBeneficjenta.ToString() + "','" +
					this.idOsoby.ToString() + "','" + this.numer.ToString() + "','" + Escape(this.nip) + "','" + Escape(this.NumerEwidencyjny) +
					"','" + Escape(this.NumerRejestracji.PadLeft(12,'0')) + "','" + Convertions.DateRToM(this.DataRejestracji) + "','" +
					Escape(this.NumerJednostki) + "','" + this.status.ToString() + "','" + Escape(this.KodRodzaju) + "','" +
					this.KodPowiazania.ToString() + "','" + Escape(this.KodPodejrzanej) + "','" + this.SposobDyspozycji.ToString() +
					"','" + Escape(this.NumerDokumentu) + "','" + Convertions.DateRToM(this.DataRealizacji) + "','" +
					Escape(this.miejsce) + "','" + Convertions.ToStringMySql(this.kwota.ToString("F")) +
					"','" + Escape(this.jednostka) + "','" + Convertions.ToStringMySql(this.KwotaPo.ToString("F")) +
					"','" + Escape(this.JednostkaPo) + "','" + Escape(this.NumerDocelowego) + "','" + Escape(this.NumerZrodlowego) +
					"','" + Escape(this.uwagi) + "','" + Escape(this.zablokowana.ToString()) + "','" +
					Escape(this.transmisja) + "','" + Escape(this.wydruk) + "')");
			}
			else
			{
				// Every column except id_karty is set by name, and id_karty picks the row;
				// zablokowana goes to the blok column, and the registration number is padded to 12
				// characters as in the INSERT.
				return new Queries("UPDATE Karta_transakcji SET id_czynnosci='" + this.idCzynnosci.ToString() +
					"', id_podmiotu_wydajacego='" + this.idPodmiotuWydajacego.ToString() +
					"', id_podmiotu_w_imieniu='" + this.idPodmiotuWImieniu.ToString() +
					"', id_beneficjenta='" + this.idBeneficjenta.ToString() + "', id_osoby='" + this.idOsoby.ToString() +
					"', numer_karty='" + this.numer.ToString() + "', nip='" + Escape(this.nip) +
					"', numer_ewidencyjny_transakcji='" + Escape(this.NumerEwidencyjny) + "', numer_rejestracji_transakcji='" +
					Escape(this.NumerRejestracji.PadLeft(12,'0')) + "', data_rejestracji_transakcji='" +
					Convertions.DateRToM(this.DataRejestracji) + "', numer_jednostki_organizacyjnej='" +
					Escape(this.NumerJednostki) + "', status='" + this.status.ToString() + "', kod_rodzaju_transakcji='" +
					Escape(this.KodRodzaju) + "', kod_powiazania_transakcji='" + this.KodPowiazania.ToString() +
					"', kod_transakcji_podejrzanej='" + Escape(this.KodPodejrzanej) + "', sposob_wydania_dyspozycji='" +
					this.SposobDyspozycji.ToString() + "', numer_dokumentu_transakcji='" + Escape(this.NumerDokumentu) +
					"', data_realizacji_transakcji='" + Convertions.DateRToM(this.DataRealizacji) +
					"', miejsce_transakcji='" + Escape(this.miejsce) + "', kwota_transakcji='" +
					Convertions.ToStringMySql(this.kwota.ToString("F")) + "', jednostka_transakcji='" + Escape(this.jednostka) +
					"', kwota_po_zamianie='" + Convertions.ToStringMySql(this.KwotaPo.ToString("F")) +
					"', jednostka_po_zamianie='" + Escape(this.JednostkaPo) + "', numer_rachunku_docelowego='" +
					Escape(this.NumerDocelowego) + "', numer_rachunku_zrodlowego='" + Escape(this.NumerZrodlowego) +
					"', uwagi='" + Escape(this.uwagi) + "', blok='" + Escape(this.zablokowana) +
					"', transmisja='" + Escape(this.transmisja) + "', wydruk='" + Escape(this.wydruk) + "' WHERE id_karty='" +
					this.id.ToString()+"'");
			}
		}

		/// <summary>
		/// Zapytanie o skasowanie danych karty
		/// </summary>
		/// <exception cref="System.Exception"/>
		/// <returns> Zwraca zapytanie DELETE do bazy danych</returns>
		public Queries Delete()
		{
			// An id of 0 means the card was never saved, so no DELETE is built for it.
			if(this.id == 0)
				throw new System.Exception("KartaTransakcji: Nie zainicjowana wartość parametru 'id' karty");

			return new Queries("DELETE FROM Karta_transakcji WHERE id_karty='" + this.id.ToString() + "'");
		}

		#endregion

		#region metody tworzenia zmiennej i obiektu z bazy danych
		/// <summary>
		/// Tworzy zmienn¹ klasy na podstawie wyniku zapytania do bazy danych
		/// </summary>
		/// <param name="reader">zwrócony wynik poprzedniego zapytania do bazy danych</param>
		/// <exception cref="System.Exception"/>
		/// <returns>zwraca zmienn¹ typu KartaTransakcji</returns>
		public static KartaTransakcji Create(MySQLDriverCS.MySQLDataReader reader)
		{
			try
			{
				// Reads the current row by column name, so the caller must have called Read and
				// must close the reader. Id and code columns go through Convert.ToInt64 or
				// ToInt32, so empty or non-numeric text throws FormatException, which is passed
				// on. Text columns are not padded.
				return new KartaTransakcji(Convert.ToInt64(reader["id_karty"].ToString()),
					Convert.ToInt64(reader["id_czynnosci"].ToString()),
					Convert.ToInt64(reader["id_podmiotu_wydajacego"].ToString()),
					Convert.ToInt64(reader["id_podmiotu_w_imieniu"].ToString()),
					Convert.ToInt64(reader["id_beneficjenta"].ToString()),
					Convert.ToInt64(reader["id_osoby"].ToString()),
					Convert.ToInt64(reader["numer_karty"].ToString()),
					reader["nip"].ToString(),
					reader["numer_ewidencyjny_transakcji"].ToString(),
					reader["numer_rejestracji_transakcji"].ToString(),
					Convertions.DateMToR(reader["data_rejestracji_transakcji"].ToString()),
					reader["numer_jednostki_organizacyjnej"].ToString(),
					Convert.ToInt64(reader["status"].ToString()),
					reader["kod_rodzaju_transakcji"].ToString(),
					Convert.ToInt64(reader["kod_powiazania_transakcji"].ToString()),
					reader["kod_transakcji_podejrzanej"].ToString(),
					Convert.ToInt32(reader["sposob_wydania_dyspozycji"].ToString()),
					reader["numer_dokumentu_transakcji"].ToString(),
					Convertions.DateMToR(reader["data_realizacji_transakcji"].ToString()),
					reader["miejsce_transakcji"].ToString(),
					Convertions.DoubleMToR(reader["kwota_transakcji"].ToString()),
					reader["jednostka_transakcji"].ToString(),
					Convertions.DoubleMToR(reader["kwota_po_zamianie"].ToString()),
					reader["jednostka_po_zamianie"].ToString(),
					reader["numer_rachunku_zrodlowego"].ToString(),
					reader["numer_rachunku_docelowego"].ToString(),
					reader["uwagi"].ToString(),
					reader["blok"].ToString(),
					reader["transmisja"].ToString(),
					reader["wydruk"].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Tworzy nowy obiekt typu KartaTransakcji
		/// </summary>
		/// <returns> zwraca obiekt typu KartaTransakcji</returns>
		public static KartaTransakcji Create()
		{
			return new KartaTransakcji();
		}

		/// <summary>
		/// Tworzy zmienn¹ klasy na podstawie wyniku zapytania do bazy danych
		/// </summary>
		/// <param name="id">identyfikator karty</param>
		/// <exception cref="System.Exception"/>
		/// <returns>zwraca zmienn¹ typu KartaTransakcji</returns>
		public static KartaTransakcji Create(long id)
		{
			try
			{
				KartaTransakcji kar;
				// Selects exactly the columns Create(reader) reads; when several rows match, only
				// the first is used.
				MySQLDriverCS.MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT id_karty, " +
					"id_czynnosci, id_podmiotu_wydajacego, id_podmiotu_w_imieniu, id_beneficjenta, " +
					"id_osoby, numer_karty, nip, numer_ewidencyjny_transakcji, numer_rejestracji_transakcji, " +
					"data_rejestracji_transakcji, numer_jednostki_organizacyjnej, status, kod_rodzaju_transakcji, " +
					"kod_powiazania_transakcji, kod_transakcji_podejrzanej, sposob_wydania_dyspozycji, " +
					"numer_dokumentu_transakcji, data_realizacji_transakcji, miejsce_transakcji, kwota_transakcji, " +
					"jednostka_transakcji, kwota_po_zamianie, jednostka_po_zamianie, numer_rachunku_zrodlowego, " +
					"numer_rachunku_docelowego, uwagi, blok, transmisja, wydruk FROM Karta_transakcji WHERE id_karty='" +
					id.ToString() + "'");

				// If no row matches, the reader is closed before the exception is thrown, so the
				// failing path also releases it.
				if(reader.Read())
					kar = KartaTransakcji.Create(reader);
				else
				{
					reader.Close();
					throw new System.Exception("KartaTransakcji: Błąd odczytu danych karty o id równym '" + id.ToString() +
						"'");
				}
				// On success the reader is closed after the row has been turned into a card,
				// because Create(reader) reads from the open row.
				reader.Close();
				return kar;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

	}
}
