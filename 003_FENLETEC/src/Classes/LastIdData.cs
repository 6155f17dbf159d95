using System;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Klasa przechowywująca najstarsze id z tabel aktualnego dnia
	/// </summary>
	public sealed class LastIdData
	{
		// informacje na temat pol w klasie zobacz dokumentację

		/// <summary>
		/// Pole przechowywujące najstarsze id_czynnosci w bazie danych
		/// </summary>
		private long		czynnosc;
		/// <summary>
		/// Pole przechowywujące najstarsze id_oplaty w bazie danych
		/// </summary>
		private long		oplata;
		/// <summary>
		/// Pole przechowywujące najstarsze numer_repertorium w bazie danych
		/// </summary>
		private	long		repertorium;
		/// <summary>
		/// Pole przechowywujące najstarsze numer_aktu w bazie danych
		/// </summary>
		private long		akt;
		/// <summary>
		/// Pole przechowywujące najstarsze numer_faktury w bazie danych
		/// </summary>
		private long		faktura;
		/// <summary>
		/// Pole przechowywujące najstarsze rodzina_oplat w bazie danych
		/// </summary>
		private long		rodzina;
		/// <summary>
		/// Pole przechowywujące najstarsze id_klienta w bazie danych
		/// </summary>
		private long		klient;
		/// <summary>
		/// Pole przechowywujące najstarsze id_klienta_archiwum w bazie danych
		/// </summary>
		private long		klientArchiwum;
		/// <summary>
		/// Pole przechowywujące najstarsze data_repertorium w bazie danych
		/// </summary>
		private DateTime	data;

		/// <summary>
		/// Pole informujące czy tabela zablokowana
		/// </summary>
		private bool		locked;

		/// <summary>
		/// Id czynności
		/// </summary>
		public long IdCzynnosci
		{
			get
			{
				return this.czynnosc;
			}
			set
			{
				this.czynnosc = value;
			}
		}
		/// <summary>
		/// Id opłaty
		/// </summary>
		public long IdOplaty
		{
			get
			{
				return this.oplata;
			}
			set
			{
				this.oplata = value;
			}
		}
		/// <summary>
		/// Id klienta
		/// </summary>
		public long IdKlienta
		{
			get
			{
				return this.klient;
			}
			set
			{
				this.klient = value;
			}
		}
		/// <summary>
		/// Id klienta archiwum
		/// </summary>
		public long IdKlientaArchiwum
		{
			get
			{
				return this.klientArchiwum;
			}
			set
			{
				this.klientArchiwum = value;
			}
		}
		/// <summary>
		/// Numer repertorium
		/// </summary>
		public long NumerRepertorium
		{
			get
			{
				return this.repertorium;
			}
			set
			{
				this.repertorium = value;
			}
		}
		/// <summary>
		/// Numer aktu
		/// </summary>
		public long NumerAktu
		{
			get
			{
				return this.akt;
			}
			set
			{
				this.akt = value;
			}
		}
		/// <summary>
		/// Numer faktury
		/// </summary>
		public long NumerFaktury
		{
			get
			{
				return this.faktura;
			}
			set
			{
				this.faktura = value;
			}
		}
		/// <summary>
		/// Rodzina opłat
		/// </summary>
		public long	RodzinaOplat
		{
			get
			{
				return this.rodzina;
			}
			set
			{
				this.rodzina = value;
			}
		}
		/// <summary>
		/// Aktualna data repertorium
		/// </summary>
		public DateTime DataRepertorium
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public LastIdData()
		{
			// inicjalizacja danych
			this.czynnosc		= 0;
			this.oplata			= 0;
			this.klient			= 0;
			this.klientArchiwum	= 0;
			this.repertorium	= 0;
			this.akt			= 0;
			this.faktura		= 0;
			this.rodzina		= 0;
			// This is the repertorium date only when Load finds no row or the object is never
			// loaded.
			this.data			= DateTime.Now;
			this.locked			= false;
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="czynnosc">Id czynności</param>
		/// <param name="oplata">Id opłaty</param>
		/// <param name="klient">Id klienta</param>
		/// <param name="klientArchiwum">Id klienta archiwum</param>
		/// <param name="repertorium">Numer repertorium</param>
		/// <param name="akt">Numer aktu</param>
		/// <param name="faktura">Numer faktury</param>
		/// <param name="rodzina">Id rodziny opłat</param>
		/// <param name="data">Data repertorium</param>
		public LastIdData(long czynnosc, long oplata, long klient,
			long klientArchiwum, long repertorium, long akt, long faktura, long rodzina, DateTime data)
		{
			// Id czynności
			this.czynnosc		= czynnosc;
			// Id opłaty
			this.oplata			= oplata;
			// Id klienta
			this.klient			= klient;
			// Id klienta archiwum
			this.klientArchiwum	= klientArchiwum;
			// Numer repertorium
			this.repertorium	= repertorium;
			// Numer aktu
			this.akt			= akt;
			// Numer faktury
			this.faktura		= faktura;
			// Rodzina opłat
			this.rodzina		= rodzina;
			// Data repertorium			
			this.data			= data;
			// inicjalizacja danych
			this.locked			= false;
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="last">Kopia odpowiednich danych</param>
		public LastIdData(LastIdData last)
		{
			// Id czynności
			this.czynnosc		= last.czynnosc;
			// Id opłaty
			this.oplata			= last.oplata;
			// Id klienta
			this.klient			= last.klient;
			// Id klienta archiwum
			this.klientArchiwum	= last.klientArchiwum;
			// Numer repertorium
			this.repertorium	= last.repertorium;
			// Numer aktu
			this.akt			= last.akt;
			// Numer faktury
			this.faktura		= last.faktura;
			// Rodzina opłat
			this.rodzina		= last.rodzina;
			// Data repertorium			
			this.data			= last.data;
			// inicjalizacja danych
			this.locked			= false;
		}

		/// <summary>
		/// Uaktualnienie pola Id czynności
		/// </summary>
		public void UpdateIdCzynnosc()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			// Only a successful Load sets the locked flag. Every Update method therefore works
			// only between Load and Save or Abort.
			this.czynnosc++;
		}
		/// <summary>
		/// Uaktualnienie pola Id opłaty
		/// </summary>
		public void UpdateIdOplaty()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			this.oplata++;	
		}
		/// <summary>
		/// Uaktualnienie pola Id klienta
		/// </summary>
		public void UpdateIdKlienta()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			this.klient++;
		}
		/// <summary>
		/// Uaktualnienie pola Id klienta archiwum
		/// </summary>
		public void UpdateIdKlientaArchiwum()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			this.klientArchiwum++;
		}
		/// <summary>
		/// Uaktualnienie pola Numer repertorium
		/// </summary>
		public void UpdateNumerRepertorium()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			this.repertorium++;
		}
		/// <summary>
		/// Uaktualnienie pola Numer aktu
		/// </summary>
		public void UpdateNumerAktu()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			this.akt++;
		}
		/// <summary>
		/// Uaktualnienie pola Numer faktury
		/// </summary>
		public void UpdateNumerFaktury()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			this.faktura++;
		}
		/// <summary>
		/// Uaktualnienie pola Id rodziny opłat
		/// </summary>
		public void UpdateRodzinaOplat()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
			
			this.rodzina++;
		}
		/// <summary>
		/// Uaktualnienie pola Data repertorium
		/// </summary>
		public void UpdateDataRepertorium()
		{
			// wymagane zablokowanie tabeli
			if(this.locked == false)
				throw new System.Exception("Tabela Ostatnie_id musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");

			// aktualizacja daty
			DateTime tempDate = this.data;
			// The year is compared before and after adding one day, so only a step from 31
			// December to 1 January resets the yearly numbers. The date always moves by exactly
			// one day from the stored value, not from today.
			this.data = this.data.AddDays(1.0);

			// jeśli nowa data jest w następnym roku należy wyzerować numery
			if(tempDate.Year < this.data.Year)
			{
				// Stored values are the next numbers to hand out, so the first number of a new
				// year is 1.
				this.repertorium	= 1;
				this.akt			= 1;
				this.faktura		= 1;
			}
		}

		/// <summary>
		/// Pobranie danych z bazy danych
		/// </summary>
		public void Load()
		{
			// The WRITE lock is taken before the read. After a successful Load it is held until
			// Save or Abort, so the read, the increments and the write happen under one lock. If
			// no row is read, the fields keep their constructor values.
			try
			{
				// zablokowanie tabeli
				this.LockTable();	

				// pobranie danych z bazy danych				
				MySQLDriverCS.MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT " +
					"id_czynnosci, " +
					"id_oplaty, " +
					"id_klienta, " +
					"id_klienta_archiwum, " +
					"numer_repertorium, " +
					"numer_aktu, " +
					"numer_faktury, " +
					"rodzina_oplat, " +
					"data_repertorium " +
					"FROM Ostatnie_id");

				if(reader.Read())
				{
					this.czynnosc		= System.Convert.ToInt64(reader["id_czynnosci"].ToString());
					this.oplata			= System.Convert.ToInt64(reader["id_oplaty"].ToString());
					this.klient			= System.Convert.ToInt64(reader["id_klienta"].ToString());
					this.klientArchiwum = System.Convert.ToInt64(reader["id_klienta_archiwum"].ToString());
					this.repertorium	= System.Convert.ToInt64(reader["numer_repertorium"].ToString());
					this.akt			= System.Convert.ToInt64(reader["numer_aktu"].ToString());
					this.faktura		= System.Convert.ToInt64(reader["numer_faktury"].ToString());
					this.rodzina		= System.Convert.ToInt64(reader["rodzina_oplat"].ToString());
					this.data			= Convertions.DateMToR(reader["data_repertorium"].ToString());
				}

				reader.Close();
			}
			catch(Exception e)
			{
				// A failed Load releases its own lock before rethrowing, so the caller has nothing
				// left to release.
				this.UnlockTable();
				throw e;
			}
		}

		/// <summary>
		/// Zapisanie danych do bazy danych
		/// </summary>
		public void Save()
		{
			try
			{
				// wykonanie zapytania SQL w celu uaktualnienia danych w bazie danych
				String s = "UPDATE Ostatnie_id SET " +
					"id_czynnosci='" + this.czynnosc.ToString() + "', " +
					"id_oplaty='" + this.oplata.ToString() + "', " +
					"id_klienta='" + this.klient.ToString() + "', " +
					"id_klienta_archiwum='" + this.klientArchiwum.ToString() + "', " +
					"numer_repertorium='" + this.repertorium.ToString() + "', " +
					"numer_aktu='" + this.akt.ToString() + "', " +
					"numer_faktury='" + this.faktura.ToString() + "', " +
					"rodzina_oplat='" + this.rodzina.ToString() + "', " +
					"data_repertorium='" + Convertions.DateRToM(this.data) + "'";
				
				// There is no WHERE clause, so every row of Ostatnie_id receives these values,
				// while Load reads only the first row returned.
				DataBase.DataBaseEx.Query(s);

				// ponowne odblokowanie tabeli
				this.UnlockTable();	
			}
			catch(Exception e)
			{
				// Unlocking here keeps a failed write from leaving the table locked. The in-memory
				// values are kept but not stored.
				this.UnlockTable();
				throw e;
			}
		}
		/// <summary>
		/// Odrzucenie zmian
		/// </summary>
		public void Abort()
		{
			// Releases the lock without writing, so any increments stay only in this object.
			try
			{
				// odblokowanie tabeli
				this.UnlockTable();	
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Blokuje tabelę z danymi z bieżącego dnia
		/// </summary>
		private void LockTable()
		{
			try
			{
				// sprawdzenie czy tabela nie jest zablokowana
				if(this.locked == false)
				{
					DataBase.DataBaseEx.Query(
						"LOCK TABLES Ostatnie_id WRITE");
				
					// ustawienie flagi na zablokowaną
					this.locked = true;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Odblokowuje tabelę z danymi z bieżącego dnia
		/// </summary>
		private void UnlockTable()
		{
			try
			{
				// sprawdzenie czy jest zablokowana
				if(this.locked == true)
				{
					// UNLOCK TABLES releases every table lock held by the session, not only the
					// one on Ostatnie_id.
					DataBase.DataBaseEx.Query("UNLOCK TABLES");
				
					// ustawienie flagi na odblokowaną
					this.locked = false;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Zrzut obiektu w postaci tekstowej
		/// </summary>
		/// <returns>Zrzut obiektu w postaci tekstowej</returns>
		public override string ToString()
		{
			return
				"Id czynności: " + this.czynnosc.ToString() + 
				"\nId opłaty: " + this.oplata.ToString() +
				"\nId klienta: " + this.klient.ToString() +
				"\nId klienta archiwum: " + this.klientArchiwum.ToString() +
				"\nNumer repertorium: " + this.repertorium.ToString() +
				"\nNumer aktu: " + this.akt.ToString() +
				"\nNumer faktury: " + this.faktura.ToString() +
				"\nRodzina opłat: " + this.rodzina.ToString() +
				"\nData repertorium: " + this.data.ToString("dd-MM-yyyy");
		}

		// Static

		/// <summary>
		/// Tworzenie obiektu z pobraniem aktualnych danych danych
		/// </summary>
		/// <returns>Nowy obiekt</returns>
		public static LastIdData CurrentData()
		{
			// The lock is held only for the read, so the values are a snapshot that other writers
			// can overtake. The returned object is unlocked, and its Update methods throw.
			try
			{
				LastIdData lastID = new LastIdData();
				lastID.Load();
				lastID.Abort();
				return lastID;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Pobranie obiektu zawierającego dane pobranej aktualnej wartości z bazy danych
		/// </summary>
		/// <param name="UpdateIdCzynnosci">Informacja czy chcemy id czynności uaktualnić</param>
		/// <param name="UpdateIdOplaty">Informacja czy chcemy id opłaty uaktualnić</param>
		/// <param name="UpdateIdKlienta">Informacja czy chcemy id klienta uaktualnić</param>
		/// <param name="UpdateIdKlientaArchiwum">Informacja czy chcemy id klienta archiwum uaktualnić</param>
		/// <param name="UpdateNumerRepertorium">Informacja czy chcemy numer repertorium uaktualnić</param>
		/// <param name="UpdateNumerAktu">Informacja czy chcemy numer aktu uaktualnić</param>
		/// <param name="UpdateNumerFaktury">Informacja czy chcemy numer faktury uaktualnić</param>
		/// <param name="UpdateRodzinaOplat">Informacja czy chcemy rodzinę opłat uaktualnić</param>
		/// <param name="UpdateDataRepertorium">Informacja czy chcemy datę repertorium uaktualnić</param>
		/// <returns>Pobrane wartości</returns>
		public static LastIdData GetUpdatedData(
			bool UpdateIdCzynnosci, bool UpdateIdOplaty,
			bool UpdateIdKlienta, bool UpdateIdKlientaArchiwum,
			bool UpdateNumerRepertorium,
			bool UpdateNumerAktu, bool UpdateNumerFaktury,
			bool UpdateRodzinaOplat, bool UpdateDataRepertorium)
		{
			// The result is a copy taken before the increments. Callers get the numbers to use
			// now, while the database receives the next ones: a stored numer_aktu of 41 is
			// returned and 42 is saved. The copy is unlocked, so its Update methods throw.
			try
			{
				// pobranie danych
				LastIdData lastID = new LastIdData();
				// Load takes the lock. The path after it ends in Save, which unlocks both on
				// success and on failure.
				lastID.Load();
				// wartosc wynikowa
				LastIdData resultID = new LastIdData(lastID);

				// uaktualnienia danych
				if(UpdateIdCzynnosci)
					lastID.UpdateIdCzynnosc();

				if(UpdateIdOplaty)
					lastID.UpdateIdOplaty();

				if(UpdateIdKlienta)
					lastID.UpdateIdKlienta();

				if(UpdateIdKlientaArchiwum)
					lastID.UpdateIdKlientaArchiwum();

				if(UpdateNumerRepertorium)
					lastID.UpdateNumerRepertorium();

				if(UpdateNumerAktu)
					lastID.UpdateNumerAktu();

				if(UpdateNumerFaktury)
					lastID.UpdateNumerFaktury();

				if(UpdateRodzinaOplat)
					lastID.UpdateRodzinaOplat();
				
				// This runs after the number increments. On a year change its reset to 1
				// overwrites them: a stored numer_aktu of 57 is returned and 1, not 58, is saved.
				if(UpdateDataRepertorium)
					lastID.UpdateDataRepertorium();

				// uaktualnienia danych w bazie danych
				lastID.Save();

				return resultID;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
