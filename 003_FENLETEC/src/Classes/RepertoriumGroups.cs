using System;
using System.Collections;
using MySQLDriverCS;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Kontener zawierajacy w sobie grupy czynności repertorium
	/// </summary>
	public sealed class RepertoriumGroups : IEnumerable
	{
		/// <summary>
		/// Pole z grupami czynności repertorium
		/// </summary>
		private ArrayList groups;

		/// <summary>
		/// Indexator kolekcji grup czynności repertorium
		/// </summary>
		public OperationGroupData this [int index]
		{
			get
			{
				// Only the getter checks the range. The setter relies on ArrayList, which throws
				// ArgumentOutOfRangeException.
				if(index < 0 || index >= this.groups.Count)
					throw new System.Exception("Brak elementu o indeksie " + index);

				return (OperationGroupData)this.groups[index];
			}
			set
			{
				this.groups[index] = value;
			}
		}

		/// <summary>
		/// Liczba elementów bieżącej kolekcji
		/// </summary>
		public int Count
		{
			get
			{
				return this.groups.Count;
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public RepertoriumGroups()
		{
			this.groups = new ArrayList();
		}

		/// <summary>
		/// Dodanie grupy czynności
		/// </summary>
		/// <param name="group">Nowa grupa czynności</param>
		public void Add(OperationGroupData group)
		{
			this.groups.Add(group);
		}

		/// <summary>
		/// Zrzut obiektu w postaci tekstowej
		/// </summary>
		/// <returns>Zrzut obiektu w postaci tekstowej</returns>
		public override string ToString() 
		{
			String result = "Grupy czynności: \n\n";

			foreach(OperationGroupData data in this.groups)
				result += data.ToString() + "\n";

			return result;
		}

		/// <summary>
		/// Udostepnienie kolekcji
		/// </summary>
		/// <returns>Obiekt przeglądający kolekcję grup czynności repertorium</returns>
		public IEnumerator GetEnumerator()
		{
			return this.groups.GetEnumerator();
		}

		/// <summary>
		/// Enkapsulacja czynności do listy zapytań SQL, używana przy usuwaniu danych z bazy danych
		/// </summary>
		/// <returns>Lista zapytań SQL</returns>
		public FENLETEC.DataBase.Queries Delete()
		{
			FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

			// Queries are gathered group by group in collection order.
			foreach(OperationGroupData data in this.groups)
				queries.AddRange(data.Delete());

			return queries;
		}

		// Static

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych dzisiejszych
		/// </summary>
		/// <returns>Kolekcja grup repertorium zawierająca czynności dzisiej</returns>
		public static RepertoriumGroups CreateToday()
		{
			return CreateToday(true);
		}
		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych dzisiejszych
		/// </summary>
		/// <param name="rosnaco">Informacja o sposobie sortowania wyjscia, true dla sortowania rosnącego, false dla malejącego</param>
		/// <returns>Kolekcja grup repertorium zawierająca czynności dzisiej</returns>
		public static RepertoriumGroups CreateToday(bool rosnaco)
		{
			try
			{
				// This takes only status DZISIEJSZY, with no date filter, unlike the other
				// loaders, which also take ARCHIWUM. Ordering by id_czynnosci keeps the rows of
				// one operation together, and the DESC added below reverses only this key.
				String query =	
					"SELECT " +
					"Czynnosc.id_czynnosci, " +
					"Czynnosc.id_uslugodawcy, " +
					"numer_repertorium, " +
					"rodzina_oplat, " +
					"data, " +
					"znacznik_czasu, " +
					"strony, " +
					"tresc, " +
					"potwierdzenie_odbioru, " +
					"dane_faktury, " +
					"uwagi, " +
					"autor, " +
					"komentarz, " +
					"status, " +
					"tytul, " +
					"numer_aktu, " +
					"id_oplaty, " +
					"wartosc_przedmiotu, " +
					"grupa_podatkowa, " +
					"podatek_od_spadkow_i_darowizn, " +
					"stawka_podatku, " +
					"podatek_od_czynnosci_cywilnoprawnych, " +
					"oplata_skarbowa, " +
					"oplata_sadowa, " +
					"oplata_za_druk_ksiegi_wieczystej, " +
					"wynagrodzenie_notariusza, " +
					"podatek_vat, " +
					"wplaty_na_rachunki_dysponentow " +
					"FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
					"WHERE status='DZISIEJSZY' " +
					"ORDER BY Czynnosc.id_czynnosci";

				// dodanie na końcu SQL-owego zapytania sortowania malejącego wyników
				if(!rosnaco)
					query += " DESC";
				
				MySQLDataReader reader = DataBase.DataBaseEx.Query(query);

				return Create(reader);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z dnia przekazywanego jako parametr
		/// </summary>
		/// <param name="data">Data czynności które mają być wczytane do kolekcji</param>
		/// <returns>Kolekcja grup repertorium zawierająca czynności z danego dnia</returns>
		public static RepertoriumGroups Create(DateTime data)
		{
			try
			{
				// This takes only that day's rows with status DZISIEJSZY or ARCHIWUM, ordered by
				// id_czynnosci rather than by prefix.
				MySQLDataReader reader = DataBase.DataBaseEx.Query(
					"SELECT " +
					"Czynnosc.id_czynnosci, " +
					"Czynnosc.id_uslugodawcy, " +
					"numer_repertorium, " +
					"rodzina_oplat, " +
					"data, " +
					"znacznik_czasu, " +
					"strony, " +
					"tresc, " +
					"potwierdzenie_odbioru, " +
					"dane_faktury, " +
					"uwagi, " +
					"autor, " +
					"komentarz, " +
					"status, " +
					"tytul, " +
					"numer_aktu, " +
					"id_oplaty, " +
					"wartosc_przedmiotu, " +
					"grupa_podatkowa, " +
					"podatek_od_spadkow_i_darowizn, " +
					"stawka_podatku, " +
					"podatek_od_czynnosci_cywilnoprawnych, " +
					"oplata_skarbowa, " +
					"oplata_sadowa, " +
					"oplata_za_druk_ksiegi_wieczystej, " +
					"wynagrodzenie_notariusza, " +
					"podatek_vat, " +
					"wplaty_na_rachunki_dysponentow " +
					"FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
					"WHERE data='" + Convertions.DateRToM(data) + "' " +
					"AND (status='DZISIEJSZY' " +
					"OR status='ARCHIWUM') " +
					"ORDER BY Czynnosc.id_czynnosci");
				
				return Create(reader);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z zakresu przekazywanego jako parametr
		/// </summary>
		/// <param name="start">Dzień od którego mają być wczytane czynności</param>
		/// <param name="end">Dzień do którego mają być wczytane czynności, wliczając go</param>
		/// <returns>Kolekcja grup repertorium z danych z zakresu</returns>
		public static RepertoriumGroups Create(DateTime start, DateTime end)
		{
			try
			{
				// Both ends are inclusive. Rows are ordered by prefix and then date, so a day
				// range lists groups by repertorium prefix rather than by date.
				MySQLDataReader reader = DataBase.DataBaseEx.Query(
					"SELECT " +
					"Czynnosc.id_czynnosci, " +
					"LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, " +
					"Czynnosc.id_uslugodawcy, " +
					"numer_repertorium, " +
					"rodzina_oplat, " +
					"data, " +
					"znacznik_czasu, " +
					"strony, " +
					"tresc, " +
					"potwierdzenie_odbioru, " +
					"dane_faktury, " +
					"uwagi, " +
					"autor, " +
					"komentarz, " +
					"status, " +
					"tytul, " +
					"numer_aktu, " +
					"id_oplaty, " +
					"wartosc_przedmiotu, " +
					"grupa_podatkowa, " +
					"podatek_od_spadkow_i_darowizn, " +
					"stawka_podatku, " +
					"podatek_od_czynnosci_cywilnoprawnych, " +
					"oplata_skarbowa, " +
					"oplata_sadowa, " +
					"oplata_za_druk_ksiegi_wieczystej, " +
					"wynagrodzenie_notariusza, " +
					"podatek_vat, " +
					"wplaty_na_rachunki_dysponentow " +
					"FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
					"WHERE data>='" + Convertions.DateRToM(start) + "' " +
					"AND data<='" + Convertions.DateRToM(end) + "' " +
					"AND (status='DZISIEJSZY' " +
					"OR status='ARCHIWUM') ORDER BY prefix, Czynnosc.data");
				
				return Create(reader);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z zakresu przekazywanego jako parametr
		/// </summary>
		/// <param name="number">Numer repertorium</param>
		/// <returns>Kolekcja grup repertorium z danych z zakresu</returns>
		public static RepertoriumGroups Create(String number)
		{
			try
			{
				// Only the first matching row is used. The whole rodzina is then loaded, so the
				// result can include operations with other repertorium numbers from the same
				// rodzina.
				MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT rodzina_oplat FROM Czynnosc WHERE numer_repertorium='" + EscapeString(number) + "'");

				if(reader.Read())
				{
					// pobranie rodziny opłat
					long rodzina = System.Convert.ToInt64(reader["rodzina_oplat"].ToString());
					reader.Close();

					// tworzenie czynności z rodziny opłat
					return Create(rodzina);
				}
				else
					throw new System.Exception("Brak czynności repertorium o numerze - " + number);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z zakresu przekazywanego jako parametr
		/// </summary>
		/// <param name="start">Repertorium od którego mają być wczytane czynności</param>
		/// <param name="end">Repertorium do którego mają być wczytane czynności, wliczając go</param>
		/// <returns>Kolekcja grup repertorium z danych z zakresu</returns>
		public static RepertoriumGroups Create(String start, String end)
		{
			try
			{
				MySQLDataReader[] readers = DataBase.DataBaseEx.Query(
					"SELECT rodzina_oplat FROM Czynnosc WHERE numer_repertorium='" + EscapeString(start) + "'",
					"SELECT rodzina_oplat FROM Czynnosc WHERE numer_repertorium='" + EscapeString(end) + "'");
				
				// Both numbers must exist, or an exception is thrown. The range then runs over
				// rodzina_oplat ids, so a start whose rodzina is above the end's yields an empty
				// collection.
				if(readers[0].Read() && readers[1].Read())
				{
					// pobranie rodziny opłat
					long startRodzina = System.Convert.ToInt64(readers[0]["rodzina_oplat"].ToString());
					long endRodzina = System.Convert.ToInt64(readers[1]["rodzina_oplat"].ToString());
					readers[0].Close();
					readers[1].Close();

					// tworzenie czynności z rodziny opłat
					return Create(startRodzina, endRodzina);
				}
				else
					throw new System.Exception("Brak czynności repertorium o numerze - " + start + ", lub numerze - " + end);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z rodziny opłat przekazanej jako parametr
		/// </summary>
		/// <param name="id">Id rodziny opłat</param>
		/// <returns>Kolekcja grup repertorium z rodziny opłat</returns>
		public static RepertoriumGroups Create(long id)
		{
			try
			{
				// This takes only rows of this rodzina with status DZISIEJSZY or ARCHIWUM, ordered
				// by prefix and then date.
				MySQLDataReader reader = DataBase.DataBaseEx.Query(
					"SELECT " +
					"Czynnosc.id_czynnosci, " +
					"LPAD(if(locate('-',Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, " +
					"Czynnosc.id_uslugodawcy, " +
					"numer_repertorium, " +
					"rodzina_oplat, " +
					"data, " +
					"znacznik_czasu, " +
					"strony, " +
					"tresc, " +
					"potwierdzenie_odbioru, " +
					"dane_faktury, " +
					"uwagi, " +
					"autor, " +
					"komentarz, " +
					"status, " +
					"tytul, " +
					"numer_aktu, " +
					"id_oplaty, " +
					"wartosc_przedmiotu, " +
					"grupa_podatkowa, " +
					"podatek_od_spadkow_i_darowizn, " +
					"stawka_podatku, " +
					"podatek_od_czynnosci_cywilnoprawnych, " +
					"oplata_skarbowa, " +
					"oplata_sadowa, " +
					"oplata_za_druk_ksiegi_wieczystej, " +
					"wynagrodzenie_notariusza, " +
					"podatek_vat, " +
					"wplaty_na_rachunki_dysponentow " +
					"FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
					"WHERE Czynnosc.rodzina_oplat='" + id.ToString() + "' " +
					"AND (status='DZISIEJSZY' " +
					"OR status='ARCHIWUM') ORDER BY prefix, Czynnosc.data");
				
				return Create(reader);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z zakresu przekazywanego jako parametr
		/// </summary>
		/// <param name="start">Rodzina opłat od której mają być wczytane czynności</param>
		/// <param name="end">Rodzina opłat do której mają być wczytane czynności, wliczając ją</param>
		/// <returns>Kolekcja grup repertorium z danych z zakresu</returns>
		public static RepertoriumGroups Create(long start, long end)
		{
			try
			{
				// Both rodzina ids are inclusive.
				MySQLDataReader reader = DataBase.DataBaseEx.Query(
					"SELECT " +
					"Czynnosc.id_czynnosci, " +
					"LPAD(if(locate('-',Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, " +
					"Czynnosc.id_uslugodawcy, " +
					"numer_repertorium, " +
					"rodzina_oplat, " +
					"data, " +
					"znacznik_czasu, " +
					"strony, " +
					"tresc, " +
					"potwierdzenie_odbioru, " +
					"dane_faktury, " +
					"uwagi, " +
					"autor, " +
					"komentarz, " +
					"status, " +
					"tytul, " +
					"numer_aktu, " +
					"id_oplaty, " +
					"wartosc_przedmiotu, " +
					"grupa_podatkowa, " +
					"podatek_od_spadkow_i_darowizn, " +
					"stawka_podatku, " +
					"podatek_od_czynnosci_cywilnoprawnych, " +
					"oplata_skarbowa, " +
					"oplata_sadowa, " +
					"oplata_za_druk_ksiegi_wieczystej, " +
					"wynagrodzenie_notariusza, " +
					"podatek_vat, " +
					"wplaty_na_rachunki_dysponentow " +
					"FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
					"WHERE Czynnosc.rodzina_oplat>='" + start.ToString() + "' " +
					"AND Czynnosc.rodzina_oplat<='" + end.ToString() + "' " +
					"AND (status='DZISIEJSZY' " +
					"OR status='ARCHIWUM') ORDER BY prefix, Czynnosc.data");
				
				return Create(reader);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Tworzenie kolekcji grup repertorium z danych z zapytania SQL przekazywanego jako parametr
		/// </summary>
		/// <param name="reader">Tabela zapytania SQL</param>
		/// <returns>Kolekcja grup repertorium z danych z zapytania SQL</returns>
		private static RepertoriumGroups Create(MySQLDataReader reader)
		{
			try
			{
				// kolekcja grup
				RepertoriumGroups result = new RepertoriumGroups();

				OperationGroupData		group	= null;
				RepertoriumOperationData operation = null;
				long					rodzina	= 0;
				long					czynnosc= 0;

				// Each row is one Oplata joined to its Czynnosc. An operation's own data is read
				// from its first row only, and every row adds one price.
				while(reader.Read())
				{
					// porównanie od której rodziny opłat jest czynność
					long tempRodzina = System.Convert.ToInt64(reader["rodzina_oplat"].ToString());
					// Groups are cut from consecutive rows. A change of rodzina_oplat closes the
					// current operation and group, so a rodzina whose rows are not adjacent ends
					// up in several groups. Zero means no group yet, so each row with
					// rodzina_oplat 0 starts a group of its own.
					long tempCzynnosc= System.Convert.ToInt64(reader["id_czynnosci"].ToString());

					// sprawdzenie czy nowa rodzina zacznie się tworzyć,
					// jeśli true to trzeba stworzyć kulejną grupę rodzin opłat
					if(rodzina == 0 || rodzina != tempRodzina)
					{
						// uzupełnienie i zapisanie w kolekcji
						if(operation != null && group != null)
						{
							// The previous operation is added to its group before the group is
							// stored, so no finished operation is lost when the rodzina changes.
							group.Add(operation);
							result.Add(group);
						}

						// nowa czynność repertorium
						operation = new RepertoriumOperationData();
						// nowa grupa
						group = new OperationGroupData(tempRodzina);
						// wczytanie danych czynności z zapytania SQLowego
						operation.Data = OperationData.Create(reader);

						// nowa rodzina
						rodzina = tempRodzina;
						// nowa czynność
						czynnosc= tempCzynnosc;
					}
					else if(czynnosc == 0 || czynnosc != tempCzynnosc)
					{
							// uzupełnienie i zapisanie w kolekcji
							group.Add(operation);

							// nowa czynność repertorium
							operation = new RepertoriumOperationData();
							// wczytanie danych czynności z zapytania SQLowego
							operation.Data = OperationData.Create(reader);

							// nowa czynność
							czynnosc= tempCzynnosc;
					}

					// wczytanie ceny z zapytania SQLowego 
					operation.Prices.Add(PriceData.Create(reader));
				}

				// uzupełnienie i zapisanie w kolekcji
				if(operation != null && group != null)
				{
					// The last operation and group are flushed here. With no rows, the collection
					// stays empty.
					group.Add(operation);
					result.Add(group);
				}

				reader.Close();
				
				// zwrócenie kolekcji grup
				return result;
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Zabezpieczenie tekstu przed wstawieniem do zapytania SQL
		/// </summary>
		/// <param name="value">Tekst do zabezpieczenia</param>
		/// <returns>Tekst z poprzedzonymi znakami specjalnymi</returns>
		private static String EscapeString(String value)
		{
			if(value == null)
				return value;

			// Backslashes are doubled before quotes are escaped, so the backslash added before a
			// quote is not doubled again: a'b becomes a\'b and a\b becomes a\\b. Null is returned
			// unchanged.
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}
	}
}
