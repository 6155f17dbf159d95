/*
 * Loads rows of Czynnosc joined with their Oplata rows from MySQL and groups them into an
 * in-memory list of RepertoriumOperationData, each holding one OperationData and a list of
 * PriceData. Every static factory builds a SELECT with its own filter (status, month, provider,
 * client, per-report flag, value threshold, id or number range), runs it through DataBaseEx.Query
 * and passes the reader to the private Create(reader). Create(reader) merges consecutive rows with
 * the same id_czynnosci into one entry. CreateUG can first copy the month's rows into a scratch
 * table Czynnosc2 to replace "jak wyżej" party text, and the sum branch of CreateGIIFOperations
 * stages ids in two scratch tables. The instance side offers lookup by position or repertorium
 * number, enumeration, and Delete, which only gathers each entry's delete queries.
 */
using System;
using System.Collections;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Configuration.Repertorium;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Collection of operations, filled either by the static factories below or through Add.
	/// </summary>
	public sealed class RepertoriumOperations:IEnumerable
	{
		/// <summary>
		/// Untyped backing list. The indexers and loops cast every element to
		/// RepertoriumOperationData, so anything else stored here would raise InvalidCastException
		/// when read.
		/// </summary>
		private ArrayList operations;
		public RepertoriumOperationData this[int index]
		{
			// The getter checks the range itself, so an index below 0 or at or past Count throws
			// this class's own message. The setter has no check and relies on ArrayList throwing
			// ArgumentOutOfRangeException.
			get
			{
				if(index<0 || index>=operations.Count)
					throw new Exception("Brak elementu o indeksie "+index);
				return (RepertoriumOperationData)operations[index];
			}
			set
			{
				operations[index]=value;
			}
		}
		public RepertoriumOperationData this[string numer]
		{
			get	
			{
				// Linear search with ==, an exact ordinal string match on Data.NumerRepertorium.
				// When numbers repeat the first match in list order wins, and no match throws
				// instead of returning null.
				foreach(RepertoriumOperationData dane in operations)
					if(dane.Data.NumerRepertorium==numer)
						return dane;
				throw new Exception("Brak czynności o numerze repertorium "+numer);
			}
		}
		public int Count
		{
			get
			{
				return operations.Count;
			}
		}
		public RepertoriumOperations()
		{
			operations=new ArrayList();
		}
		/// <summary>
		/// Hands out the backing list's enumerator directly, so calling Add or Remove inside a
		/// foreach makes ArrayList throw InvalidOperationException on the next step.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return operations.GetEnumerator();
		}
		public void Add(RepertoriumOperationData type)
		{
			// No type or null check beyond the parameter type, and duplicates are kept.
			operations.Add(type);
		}
		public void Remove(RepertoriumOperationData operation)
		{
			// Removes only the first element that Equals the argument; an absent item is ignored
			// without error.
			operations.Remove(operation);
		}
		public override string ToString()
		{
			// Builds the text by repeated concatenation, with each entry followed by a blank line.
			// With no entries only the header line comes back.
			string s="Czynności repertorium:\n";

			foreach(RepertoriumOperationData o in operations)
				s+=o.ToString()+"\n\n";
			return s;
		}
		/// <summary>
		/// Collects each entry's delete queries into one Queries batch, in list order. Nothing is
		/// executed here and the collection keeps its items, so the caller must run the batch.
		/// </summary>
		public Queries Delete()
		{
			Queries queries=new Queries();
			
			foreach(RepertoriumOperationData o in operations)
				queries.AddRange(o.Delete());

			return queries;
		}

		//***** Static *****///
		public static RepertoriumOperations CreateWaiting()
		{
			try
			{
				// Takes only OCZEKUJACY rows, without the DZISIEJSZY/ARCHIWUM filter the other
				// factories use. Ordering by id keeps each operation's price rows adjacent, as
				// Create(reader) requires.
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE status='OCZEKUJACY' ORDER BY Czynnosc.id_czynnosci");
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	    /// <summary>
	    /// Returns DZISIEJSZY or ARCHIWUM operations dated in the Month and Year of month (day and
	    /// time are ignored) with do_zestawienia_sd='Y'. bForAll true drops the id_uslugodawcy
	    /// filter, and idKlienta of 0 or less drops the id_klienta_do_sd filter. The SQL is built
	    /// by plain concatenation; the numeric ids are appended with their default ToString.
	    /// </summary>
	    public static RepertoriumOperations CreateSD(DateTime month, long idUslugodawcy, long idKlienta, bool bForAll)
	    {
	        try
	        {
                // prefix is the part of numer_repertorium before the first '-' or, when there is
                // none, before the first '/', left-padded with '0' to 15 characters. So "123/2020"
                // becomes "000000000000123" and "45-2/2020" becomes "000000000000045", and numeric
                // prefixes sort by value rather than as text.
                string qw = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
	            if (!bForAll)
	            {
	                qw += "AND id_uslugodawcy='" + idUslugodawcy + "' ";
	            }
	            if (idKlienta>0)
	            {
                    qw += "AND id_klienta_do_sd='" + idKlienta + "' ";
	            }
                // For a month whose Month is 3, this appends MONTH(data)='3' plus the matching
                // YEAR test. All rows of one operation share prefix and data, so this ordering
                // normally keeps them together for grouping. If another operation has the same
                // prefix and date, rows may interleave, and Create(reader) starts a new entry each
                // time the id changes.
                qw += "AND MONTH(data)='" + month.Month + "' AND YEAR(data)='" + month.Year + "' AND do_zestawienia_sd='Y' ORDER BY prefix, Czynnosc.data";
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query(qw); 
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
	    }

	    /// <summary>
	    /// Same shape as CreateSD, but the client filter uses id_klienta_do_pcc and the report flag
	    /// is do_zestawienia_pcc.
	    /// </summary>
	    public static RepertoriumOperations CreatePCC(System.DateTime month, long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                string qw = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                {
	                qw += "AND id_uslugodawcy='" + idUslugodawcy + "' ";
	            }
	            if (idKlienta>0)
	            {
	                qw += "AND id_klienta_do_pcc='" + idKlienta + "' ";
	            }
                qw += "AND MONTH(data)='" + month.Month + "' AND YEAR(data)='" + month.Year + "' AND do_zestawienia_pcc='Y' ORDER BY prefix, Czynnosc.data";
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query(qw); 
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
        }

	    /// <summary>
	    /// Selects rows flagged for either report, with no client filter. An operation flagged for
	    /// both still appears only once per Oplata row, because the two flags are ORed inside one
	    /// WHERE.
	    /// </summary>
	    public static RepertoriumOperations CreateSDPCC(System.DateTime month, long idUslugodawcy, bool bForAll)
        {
            try
            {
                string qw = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                {
	                qw += "AND id_uslugodawcy='" + idUslugodawcy + "' ";
	            }
                qw += "AND MONTH(data)='" + month.Month + "' AND YEAR(data)='" + month.Year + "' AND (do_zestawienia_sd='Y' OR do_zestawienia_pcc='Y') ORDER BY prefix, Czynnosc.data";
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query(qw); 
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
        }

	    /// <summary>
	    /// Same month, status and provider filters as the other report loaders, with flag
	    /// do_zestawienia_ug. When the WylaczJakWyzejWUG setting is on, party text containing "jak
	    /// wyżej" is first replaced with concrete text through the scratch table Czynnosc2.
	    /// </summary>
	    public static RepertoriumOperations CreateUG(System.DateTime month, long idUslugodawcy, bool bForAll)
        {
            try
            {
				// The configuration is read before the query so the branch below can decide
				// whether the rewrite runs.
				FENLETEC.Classes.Configuration.Repertorium.Repertorium repertorium=RepertoriumConfiguration2.Repertorium;
				
				string qw = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                {
	                qw += "AND id_uslugodawcy='" + idUslugodawcy + "' ";
	            }
                qw += "AND MONTH(data)='" + month.Month + "' AND YEAR(data)='" + month.Year + "' AND do_zestawienia_ug='Y' ORDER BY prefix, Czynnosc.data";
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query(qw);
				
				// Rows are counted and read through the reader's GetSchemaTable, indexed by column
				// name. With the setting off, or when no rows match, the reader goes straight to
				// grouping and no scratch table is touched.
				if(!repertorium.Zestawienia.WylaczJakWyzejWUG || reader.GetSchemaTable().Rows.Count==0)
					return Create(reader);

				// Czynnosc2 mirrors the Czynnosc columns plus id_oplaty. UNIQUE(id_oplaty) allows
				// one row per Oplata row, which suits the one-row-per-price result above. The fee
				// columns are not copied because the final query joins Oplata again.
				DataBaseEx.Query("CREATE TABLE IF NOT EXISTS Czynnosc2 (id_oplaty BIGINT(20) NOT NULL,id_czynnosci BIGINT NOT NULL, id_uslugodawcy BIGINT NOT NULL DEFAULT '0', numer_repertorium VARCHAR(20) NOT NULL, rodzina_oplat BIGINT NOT NULL, data DATE NOT NULL, znacznik_czasu DATETIME NOT NULL, strony TEXT, tresc TEXT, potwierdzenie_odbioru TEXT, dane_faktury VARCHAR(200), uwagi TEXT, autor VARCHAR (100), komentarz TEXT, status VARCHAR (10), tytul TEXT, numer_aktu BIGINT, UNIQUE (id_oplaty))");
				// CREATE TABLE IF NOT EXISTS keeps an existing table together with its rows, so
				// leftovers from an earlier run are removed here before inserting.
				DataBaseEx.Query("DELETE FROM Czynnosc2");
				DataTable data=reader.GetSchemaTable();
				// Seeding with the first row's own text means a leading "jak wyżej" row with no
				// resolvable link keeps its original text instead of an empty value.
				string strona=data.Rows[0]["strony"].ToString();
				int i;
				for(i=0;i<data.Rows.Count;++i)
				{
					// The current value carries forward. For rows A "Kowalski", B "jak wyżej" with
					// no link, and C "Nowak", B is stored with "Kowalski" and C with "Nowak".
					// Every price row of one operation goes through this, so all of them get the
					// same substitution.
					if(data.Rows[i]["strony"].ToString().IndexOf("jak wyżej")==-1)
					{
						strona=data.Rows[i]["strony"].ToString();
					}
					else
					{
						// The current id_czynnosci is looked up as id_wypisu in
						// powiazanie_czynnosc_wypis. Only the first link is used, and its
						// operation's strony becomes the new carried value. If there is no link,
						// or the linked Czynnosc row is missing, strona stays at the previous
						// concrete or resolved text.
						reader=DataBaseEx.Query("SELECT * FROM powiazanie_czynnosc_wypis WHERE id_wypisu= "+data.Rows[i]["id_czynnosci"].ToString());
						DataTable data2=reader.GetSchemaTable();
						if(data2.Rows.Count>0)
						{
							reader=DataBaseEx.Query("SELECT * FROM Czynnosc WHERE id_czynnosci = "+data2.Rows[0]["id_czynnosci"].ToString());
							data2=reader.GetSchemaTable();
							if(data2.Rows.Count>0)					
								strona=data2.Rows[0]["strony"].ToString();
						}
					}

					// One insert per result row, with the substituted strona and the text columns
					// passed through EscapeSql. The numeric columns go through Convert.ToInt32,
					// which throws FormatException on empty text and OverflowException above
					// Int32.MaxValue; the exception leaves the scratch table behind, and the next
					// call empties it at the DELETE above.
					DataBaseEx.Query("INSERT INTO Czynnosc2 (id_oplaty, id_czynnosci, id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu) VALUES("+
						Convert.ToInt32(data.Rows[i]["id_oplaty"].ToString())+", "+
						Convert.ToInt32(data.Rows[i]["id_czynnosci"].ToString())+", "+
						Convert.ToInt32(data.Rows[i]["id_uslugodawcy"].ToString())+
						", '"+EscapeSql(data.Rows[i]["numer_repertorium"].ToString())+"', "+
						Convert.ToInt32(data.Rows[i]["rodzina_oplat"].ToString())+
						", '"+EscapeSql(data.Rows[i]["data"].ToString())+"', '"+
						EscapeSql(data.Rows[i]["znacznik_czasu"].ToString())+"', '"+
						EscapeSql(strona)+
						"', '"+EscapeSql(data.Rows[i]["tresc"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["potwierdzenie_odbioru"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["dane_faktury"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["uwagi"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["autor"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["komentarz"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["status"].ToString())+
						"', '"+EscapeSql(data.Rows[i]["tytul"].ToString())+"', "+
						Convert.ToInt32(data.Rows[i]["numer_aktu"].ToString())+
						")");
				}

				// Re-selects from Czynnosc2, joining Oplata by id_oplaty so each price row pairs
				// with exactly its rewritten row. It uses the same padded prefix and ordering as
				// the first query.
				reader=DataBaseEx.Query("SELECT Czynnosc2.id_czynnosci, LPAD(if(locate('-', Czynnosc2.numer_repertorium) > 0, substring(Czynnosc2.numer_repertorium, 1, locate('-',Czynnosc2.numer_repertorium) - 1), substring(Czynnosc2.numer_repertorium, 1, locate('/',Czynnosc2.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc2.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc2.status, tytul, numer_aktu, Oplata.id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc2 "+
					"INNER JOIN Oplata ON Czynnosc2.id_oplaty=Oplata.id_oplaty "+
					"WHERE (Czynnosc2.status='DZISIEJSZY' OR Czynnosc2.status='ARCHIWUM') AND MONTH(data)='" + 
					month.Month + "' AND YEAR(data)='" + month.Year + 
					"' AND do_zestawienia_ug='Y' ORDER BY prefix, Czynnosc2.data");

				// The scratch table is dropped after the final select is issued and before its
				// reader is grouped.
				DataBaseEx.Query("drop table Czynnosc2");

				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
        }

	    /// <summary>
	    /// Same shape as CreateSD, but the client filter uses id_klienta_do_os and the report flag
	    /// is do_zestawienia_os.
	    /// </summary>
	    public static RepertoriumOperations CreateOS(System.DateTime month, long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                string qw = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                {
	                qw += "AND id_uslugodawcy='" + idUslugodawcy + "' ";
	            }
	            if (idKlienta>0)
	            {
	                qw += "AND id_klienta_do_os='" + idKlienta + "' ";
	            }
                qw += "AND MONTH(data)='" + month.Month + "' AND YEAR(data)='" + month.Year + "' AND do_zestawienia_os='Y' ORDER BY prefix, Czynnosc.data";
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query(qw);
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
        }

	    /// <summary>
	    /// Same shape as CreateSD, but the client filter uses id_klienta_do_odkw and the report
	    /// flag is do_zestawienia_odkw.
	    /// </summary>
	    public static RepertoriumOperations CreateODKW(System.DateTime month, long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                string qw = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                {
	                qw += "AND id_uslugodawcy='" + idUslugodawcy + "' ";
	            }
	            if (idKlienta>0)
	            {
                    qw += "AND id_klienta_do_odkw='" + idKlienta + "' ";
	            }
                qw += "AND MONTH(data)='" + month.Month + "' AND YEAR(data)='" + month.Year + "' AND do_zestawienia_odkw='Y' ORDER BY prefix, Czynnosc.data";
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query(qw);
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
        }
		
		/// <summary>
		/// Returns operations dated on or after data, with status DZISIEJSZY or ARCHIWUM, that have
		/// no Karta_transakcji row yet and reach the configured value threshold. sum chooses
		/// whether that threshold applies to the operation's total or to single Oplata rows.
		/// </summary>
		public static RepertoriumOperations CreateGIIFOperations(bool sum,DateTime data)
		{
			try
			{
				// The threshold is WartoscPrzedmiotu, multiplied by Kurs when
				// PrzeliczajWartoscPrzedmiotu is set. For example 15000 with Kurs 4 gives 60000,
				// formatted with two decimals by "F" before Convertions.ToStringMySql.
				double value=RepertoriumConfiguration2.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
				if(RepertoriumConfiguration2.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu)
					value*=RepertoriumConfiguration2.Repertorium.KartaTransakcji.Kurs;

				// With sum true, an operation with Oplata rows of 40000 and 30000 qualifies
				// against 60000 because its total is 70000. With sum false the same operation is
				// skipped, because neither row alone reaches 60000.
				if(sum)
				{
					// The statements run in array order and the returned readers line up with
					// them. The leading DROP IF EXISTS statements clear scratch tables left by an
					// earlier run. giiftmp1 holds ids whose summed wartosc_przedmiotu reaches the
					// threshold, and giiftmp keeps those of them without a Karta_transakcji row.
					MySQLDriverCS.MySQLDataReader[] readers=FENLETEC.Classes.DataBase.DataBaseEx.Query(new string[]{
						"DROP TABLE IF EXISTS giiftmp",
						"DROP TABLE IF EXISTS giiftmp1",
						"CREATE TABLE giiftmp1 SELECT Czynnosc.id_czynnosci FROM Czynnosc "+
							"INNER JOIN Oplata USING(id_czynnosci) "+
							"WHERE Czynnosc.data>='"+data.ToString("yyy-MM-dd")+
							"' AND (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') "+
							"GROUP BY Czynnosc.id_czynnosci HAVING SUM(wartosc_przedmiotu)>='"+Convertions.ToStringMySql(value.ToString("F"))+"'",
						"CREATE TABLE giiftmp SELECT giiftmp1.id_czynnosci FROM giiftmp1 LEFT JOIN Karta_transakcji USING(id_czynnosci) WHERE Karta_transakcji.id_czynnosci IS NULL",
						"SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, Czynnosc.uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc "+
						"INNER JOIN Oplata USING(id_czynnosci) INNER JOIN giiftmp USING(id_czynnosci) "+
						"ORDER BY Czynnosc.id_czynnosci DESC",
						"DROP TABLE giiftmp1",
						"DROP TABLE giiftmp"
						});

					// Index 4 is the SELECT, the fifth statement. Adding or removing a statement
					// before it shifts this index.
					return Create(readers[4]);
				}
				
				// The LEFT JOIN with IS NULL keeps only operations without a Karta_transakcji row.
				// Because the value test sits in WHERE on Oplata, only the Oplata rows that reach
				// the threshold come back, so each entry's Prices holds just those rows.
				// Descending id order still keeps each operation's rows adjacent.
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, Czynnosc.uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc "+
					"INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci LEFT JOIN Karta_transakcji ON Karta_transakcji.id_czynnosci=Czynnosc.id_czynnosci WHERE Karta_transakcji.id_czynnosci IS NULL AND"+
					"(Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') AND Oplata.wartosc_przedmiotu>='"+Convertions.ToStringMySql(value.ToString("F"))+
					"' AND Czynnosc.data>='"+data.ToString("yyyy-MM-dd")+"' ORDER BY Czynnosc.id_czynnosci DESC"
					);
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Month-based variant: DZISIEJSZY or ARCHIWUM operations in the Month and Year of month,
		/// with at least one Oplata row at or above the same threshold. Karta_transakcji is not
		/// consulted, and only the qualifying Oplata rows are returned.
		/// </summary>
		public static RepertoriumOperations CreateGIIF(DateTime month)
		{
			try
			{
				double value=RepertoriumConfiguration2.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
				if(RepertoriumConfiguration2.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu)
					value*=RepertoriumConfiguration2.Repertorium.KartaTransakcji.Kurs;
					
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc "+
					"INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') AND MONTH(data)='"+month.Month+"' AND YEAR(data)='"+month.Year+"' AND Oplata.wartosc_przedmiotu>='"+
					Convertions.ToStringMySql(value.ToString("F"))+"' ORDER BY Czynnosc.id_czynnosci");
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Operations dated exactly on the given day, with the date text produced by
		/// Convertions.DateRToM and sorted by padded prefix, then date.
		/// </summary>
		public static RepertoriumOperations Create(DateTime data)
		{
			try
			{
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci,LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1) ,substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1)),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE data='" +Convertions.DateRToM(data) +"' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY prefix, Czynnosc.data");
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Both ends are inclusive. The prefix here is not LPAD-padded, so it sorts as text: "10"
		/// comes before "9", unlike the factories that pad to 15 characters.
		/// </summary>
		public static RepertoriumOperations Create(DateTime start,DateTime end)
		{
			try
			{
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1) ,substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ) as prefix , Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE data>='" +
					Convertions.DateRToM(start) +"' AND data<='" +Convertions.DateRToM(end) +"' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY prefix, Czynnosc.data");
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns operations dated from start to end inclusive, with Oplata rows whose
		/// wartosc_przedmiotu reaches the threshold taken from wartosc. przypisanosc filters on an
		/// existing Karta_transakcji row.
		/// </summary>
		public static RepertoriumOperations CreateSpecific(DateTime start, DateTime end, String wartosc, int przypisanosc)
		{
			// Parsed outside the try with the current culture. Non-numeric text throws
			// FormatException before any query runs. The parsed value is then scaled by Kurs under
			// the same setting as the other threshold methods.
			double value = Convert.ToDouble(wartosc);
				
			if(RepertoriumConfiguration2.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu)
				value *= RepertoriumConfiguration2.Repertorium.KartaTransakcji.Kurs;
			string query;

			query = "SELECT czynnosc.id_czynnosci, czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, czynnosc.uwagi, autor, komentarz, czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM czynnosc INNER JOIN oplata ON czynnosc.id_czynnosci=oplata.id_czynnosci LEFT JOIN karta_transakcji ON karta_transakcji.id_czynnosci=czynnosc.id_czynnosci WHERE data>='" + start.ToString("yyyy-MM-dd") + "' AND data<='" + end.ToString("yyyy-MM-dd") + "' ";

			// 0 keeps only operations that already have a Karta_transakcji row, 1 keeps only those
			// without one, and any other value applies no card filter.
			switch (przypisanosc)
			{
				case 0:
					query += "AND karta_transakcji.id_czynnosci IS NOT NULL ";
					break;
				case 1:
					query += "AND karta_transakcji.id_czynnosci IS NULL ";
					break;
			}

			// The threshold is compared per Oplata row, so only qualifying price rows reach the
			// result. Ordering by id keeps each operation's rows adjacent for grouping.
			query += "AND wartosc_przedmiotu>='" + value + "' AND (czynnosc.status='DZISIEJSZY' OR czynnosc.status='ARCHIWUM') ORDER BY czynnosc.id_czynnosci";
			try
			{
				MySQLDriverCS.MySQLDataReader reader = FENLETEC.Classes.DataBase.DataBaseEx.Query(query);
				return Create(reader);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Resolves a repertorium number to its id and delegates to Create(long), so the status
		/// filter there still applies.
		/// </summary>
		public static RepertoriumOperations Create(string number)
		{
			try
			{
				// If several rows share the number, only the first returned id is used.
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='"+EscapeSql(number)+"'");
				if(reader.Read())
				{
					long id=Convert.ToInt64(reader["id_czynnosci"].ToString());
					// The lookup reader is closed before Create(long) issues its own query.
					reader.Close();
					return Create(id);
				}
				// A missing number raises this exception inside the try, and the catch below
				// rethrows it to the caller.
				throw new Exception("Brak czynności repertorium o numerze - "+number);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Both numbers must exist, or an exception names both. The range is then taken by
		/// id_czynnosci, not by the text of the numbers, and an end id smaller than the start id
		/// yields an empty collection.
		/// </summary>
		public static RepertoriumOperations Create(string start,string end)
		{
			try
			{
				// Both lookups go in one call and the readers come back in the same order as the
				// statements.
				MySQLDriverCS.MySQLDataReader[] readers=FENLETEC.Classes.DataBase.DataBaseEx.Query(new string[]{"SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='"+EscapeSql(start)+"'","SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='"+EscapeSql(end)+"'"});
				if(readers[0].Read() && readers[1].Read())
				{
					// As in the single-number lookup, only the first matching row of each reader
					// is used.
					long startId=Convert.ToInt64(readers[0]["id_czynnosci"].ToString());
					long endId=Convert.ToInt64(readers[1]["id_czynnosci"].ToString());
					readers[0].Close();
					readers[1].Close();
					return Create(startId,endId);
				}
				throw new Exception("Brak czynności repertorium o numerze - "+start+", lub numerze - "+end);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// An existing id whose status is neither DZISIEJSZY nor ARCHIWUM gives an empty collection
		/// rather than an exception.
		/// </summary>
		public static RepertoriumOperations Create(long id)
		{
			try
			{
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc "+
					"INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE Czynnosc.id_czynnosci='" +id.ToString()+ "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY Czynnosc.id_czynnosci");
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Inclusive id range, sorted by padded prefix and then date, so the result order can
		/// differ from id order.
		/// </summary>
		public static RepertoriumOperations Create(long start,long end)
		{
			try
			{
				MySQLDriverCS.MySQLDataReader reader=FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE Czynnosc.id_czynnosci>='" +start.ToString()+ "' AND Czynnosc.id_czynnosci<='" +end.ToString()+ "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY prefix, Czynnosc.data");
				return Create(reader);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	
		/// <summary>
		/// Groups rows into entries. A row whose id_czynnosci differs from the previous one closes
		/// the pending entry and starts a new one, whose OperationData is built from that first
		/// row. Every row, the first included, adds one PriceData. The reader is consumed and
		/// closed here.
		/// </summary>
		private static RepertoriumOperations Create(MySQLDriverCS.MySQLDataReader reader)
		{
			try
			{
				RepertoriumOperations operations=new RepertoriumOperations();
				long oldId=0;
				// Despite its name, this flag becomes true once any row is read; it decides
				// whether the last pending entry is flushed.
				bool empty=false;
				RepertoriumOperationData ro=null;
				
				while(reader.Read())
				{
					empty=true;
					long currentId=Convert.ToInt64(reader["id_czynnosci"].ToString());
					// oldId starts at 0, so the first row always opens an entry. An id that
					// reappears after a different id opens a second, separate entry.
					if(oldId==0 || oldId!=currentId)
					{
						if(ro!=null)
							operations.Add(ro);
						ro=new RepertoriumOperationData();
						// Only the first row of a group supplies the operation fields; later rows
						// with the same id contribute just their Oplata data.
						ro.Data=OperationData.Create(reader);
						oldId=ro.Data.IdCzynnosci;
					}
					ro.Prices.Add(PriceData.Create(reader));
				}
				reader.Close();
				// The last entry is never added inside the loop, so it is added here. With no rows
				// ro is still null, and this guard keeps null out of the collection.
				if(empty)
					operations.Add(ro);

				return operations;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Escapes text for use inside single-quoted MySQL literals. Null is returned unchanged.
		/// </summary>
		private static string EscapeSql(string value)
		{
			if(value==null)
				return value;
			// Backslashes are doubled before quotes are escaped. In the other order, the backslash
			// added before a quote would itself be doubled and the quote would close the literal.
			// For example a\b becomes a\\b and O'Brien becomes O\'Brien.
			return value.Replace("\\","\\\\").Replace("'","\\'");
		}
	}
}
