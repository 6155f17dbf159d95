/*
 * Loads, copies and saves one repertory activity together with its service provider, fees,
 * archived clients and types. The core Czynnosc row is read first, through Create or
 * ComplementDane, because every follow-up query filters on its IdCzynnosci. The Complement methods
 * then fetch the remaining parts in one batched round trip and set a loaded flag for each part.
 * The Save methods return a Queries batch in which the core record comes first and the child lists
 * follow with its id; one overload uses the flags to leave out parts that were never loaded.
 */
using System;

using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Klasa reprezentująca czynność repertorium.
	/// </summary>
	public class CzynnoscRepertorium
	{
		/// <summary>
		/// Tabela czynności.
		/// </summary>
		protected Czynnosc dane;

		/// <summary>
		/// Dane usługodawcy czynności repertorium.
		/// </summary>
		protected Uslugodawca uslugodawca;

		/// <summary>
		/// Tabela opłat.
		/// </summary>
		protected ListaOplat oplaty;

		/// <summary>
		/// Klienci.
		/// </summary>
		protected ListaKlientowArchiwum klienci;

		/// <summary>
		/// Rodzaje.
		/// </summary>
		protected ListaRodzajow rodzaje;

		/// <summary>
		/// Czy została zainicjalizowana tabela czynności.
		/// </summary>
		protected bool daneInitialized;

		/// <summary>
		/// Czy zainicjalizowano klasę uslugodawcy.
		/// </summary>
		protected bool uslugodawcaInitialized;

		/// <summary>
		/// Czy zostałi zainicjalizowane opłaty.
		/// </summary>
		protected bool oplatyInitialized;

		/// <summary>
		/// Czy zostali zainicjalizowani klienci.
		/// </summary>
		protected bool klienciInitialized;

		/// <summary>
		/// Czy zostały zainicjalizowane rodzaje.
		/// </summary>
		protected bool rodzajeInitialized;

		#region Właściwości
		/// <summary>
		/// Tabela czynności.
		/// </summary>
		public FENLETEC.Classes.DataBase.Czynnosc Dane { get { return dane; } set { dane = value; } }

		/// <summary>
		/// Usługodawca czynności repertorium.
		/// </summary>
		public FENLETEC.Classes.DataBase.Uslugodawca Uslugodawca { get { return uslugodawca; } set { uslugodawca = value; } }

		/// <summary>
		/// Tabela opłat.
		/// </summary>
		public ListaOplat Oplaty { get { return oplaty; } set { oplaty = value; } }

		/// <summary>
		/// Klienci.
		/// </summary>
		public ListaKlientowArchiwum Klienci { get { return klienci; } set { klienci = value; } }

		/// <summary>
		/// Rodzaje.
		/// </summary>
		public ListaRodzajow Rodzaje { get { return rodzaje; } set { rodzaje = value; } }
		#endregion

		#region Konstruktory
		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertorium()
			: this(new Czynnosc(), new Uslugodawca(), new ListaOplat(), new ListaKlientowArchiwum(), new ListaRodzajow())
		{
		}

		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertorium(Czynnosc dane, Uslugodawca uslugodawca, ListaOplat oplaty, ListaKlientowArchiwum klienci, ListaRodzajow rodzaje)
			: this(dane, false, uslugodawca, false, oplaty, false, klienci, false, rodzaje, false)
		{
		}

		/// <summary>
		/// Stores the five parts as given and sets each loaded flag from its paired argument. The
		/// shorter constructors reach here with all flags false, so a fresh instance counts every
		/// part as not yet loaded.
		/// </summary>
		public CzynnoscRepertorium(Czynnosc dane, bool daneInitialized, Uslugodawca uslugodawca, bool uslugodawcaInitialized, ListaOplat oplaty, bool oplatyInitialized, ListaKlientowArchiwum klienci, bool klienciInitialized, ListaRodzajow rodzaje, bool rodzajeInitialized)
		{
			this.dane = dane;
			this.uslugodawca = uslugodawca;
			this.oplaty = oplaty;
			this.klienci = klienci;
			this.rodzaje = rodzaje;
			this.daneInitialized = daneInitialized;
			this.uslugodawcaInitialized = uslugodawcaInitialized;
			this.oplatyInitialized = oplatyInitialized;
			this.klienciInitialized = klienciInitialized;
			this.rodzajeInitialized = rodzajeInitialized;
		}

		/// <summary>
		/// The provider and the three lists are rebuilt through their own copy constructors, and a
		/// null provider becomes an empty Uslugodawca. The five flags are taken over unchanged, so
		/// the copy loads and saves the same parts as its source.
		/// </summary>
		public CzynnoscRepertorium(CzynnoscRepertorium czynnosc, bool same)
		{
			// The same argument goes only to the Czynnosc and ListaOplat copy constructors; the
			// client and type lists are copied without it.
			dane = new Czynnosc(czynnosc.dane, same);
			if (czynnosc.uslugodawca != null) uslugodawca = new Uslugodawca(czynnosc.uslugodawca);
			else uslugodawca = new Uslugodawca();
			oplaty = new ListaOplat(czynnosc.oplaty, same);
			klienci = new ListaKlientowArchiwum(czynnosc.klienci);
			rodzaje = new ListaRodzajow(czynnosc.rodzaje);
			daneInitialized = czynnosc.daneInitialized;
			uslugodawcaInitialized = czynnosc.uslugodawcaInitialized;
			oplatyInitialized = czynnosc.oplatyInitialized;
			klienciInitialized = czynnosc.klienciInitialized;
			rodzajeInitialized = czynnosc.rodzajeInitialized;
		}

		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertorium(CzynnoscRepertorium czynnosc)
			: this(czynnosc, true)
		{
		}		
		#endregion

		#region Metody
		/// <summary>
		/// Metoda zwraca obiekt klasy CzynnoscRepertorium jako string.
		/// </summary>
		/// <returns>Obiekt klasy CzynnoscRepertorium jako string.</returns>
		public override string ToString()
		{
			// Joins the text of the five parts in fixed order, with a blank line between each.
			string str = dane.ToString() + "\n\n" + uslugodawca.ToString() + "\n\n" + oplaty.ToString() + "\n\n" + klienci.ToString() + "\n\n" + rodzaje.ToString();
			return str;
		}

		/// <summary>
		/// Zapisuje czynność.
		/// </summary>
		public virtual Queries Save(OstatnieId last)
		{
			try
			{
				Queries queries = new Queries();
				// A provider with a positive id overrides the provider id held in the core record.
				// A null provider, or one whose id is zero or below, leaves the record's own value
				// in place.
				if ((uslugodawca != null) && (uslugodawca.IdUslugodawcy > 0)) dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;
				// The core record is saved first because the child lists below are keyed by
				// dane.IdCzynnosci, which they read right after this call.
				queries.AddRange(dane.Save(last));
				// Fees and clients also receive last, while types are saved with the activity id
				// alone.
				queries.AddRange(oplaty.Save(last, dane.IdCzynnosci));
				queries.AddRange(klienci.Save(last, dane.IdCzynnosci));
				queries.AddRange(rodzaje.Save(dane.IdCzynnosci));
				return queries;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zapisuje czynność wiedząc, że należy do rodziny.
		/// </summary>
		public virtual Queries Save(OstatnieId last, long rodzina)
		{
			try
			{
				Queries queries = new Queries();
				if ((uslugodawca != null) && (uslugodawca.IdUslugodawcy > 0)) dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;
				// Same steps as Save(last), except that the family number is passed on to the core
				// record's save.
				queries.AddRange(dane.Save(last, rodzina));
				queries.AddRange(oplaty.Save(last, dane.IdCzynnosci));
				queries.AddRange(klienci.Save(last, dane.IdCzynnosci));
				queries.AddRange(rodzaje.Save(dane.IdCzynnosci));
				return queries;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
	
		/// <summary>
		/// Zapisuje czynność wiedząc, jaki ma numer repertorium.
		/// </summary>
		public virtual Queries Save(OstatnieId last, string numerRepertorium)
		{
			try
			{
				Queries queries = new Queries();
				if ((uslugodawca != null) && (uslugodawca.IdUslugodawcy > 0)) dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;
				// Same steps as Save(last), except that the repertory number is passed on to the
				// core record's save.
				queries.AddRange(dane.Save(last, numerRepertorium));
				queries.AddRange(oplaty.Save(last, dane.IdCzynnosci));
				queries.AddRange(klienci.Save(last, dane.IdCzynnosci));
				queries.AddRange(rodzaje.Save(dane.IdCzynnosci));
				return queries;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zapisuje czynność
		/// </summary>
		public virtual Queries Save(OstatnieId last, bool anyway)
		{
			try
			{
				// When anyway is set the flags are ignored and every part is saved as in
				// Save(last).
				if (anyway) return Save(last);

				Queries queries = new Queries();
				if ((uslugodawca != null) && (uslugodawca.IdUslugodawcy > 0)) dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;
				queries.AddRange(dane.Save(last));
				// Each list is added only when its flag is set, so a list that was never filled by
				// a Complement method, or passed in as loaded, stays out of the batch. The core
				// record is saved in either case.
				if (oplatyInitialized) queries.AddRange(oplaty.Save(last, dane.IdCzynnosci));
				if (klienciInitialized) queries.AddRange(klienci.Save(last, dane.IdCzynnosci));
				if (rodzajeInitialized) queries.AddRange(rodzaje.Save(dane.IdCzynnosci));
				return queries;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		#region Complement
		/// <summary>
		/// Zapisuje pola rekordu z query do zmiennej 'dane'
		/// </summary>
		public void ComplementDane(MySQLDataReader reader)
		{
			try
			{
				try
				{
					dane = Czynnosc.Create(reader);
				}
				catch
				{
					// If reading the current row throws, the reader is advanced one row and the
					// read is tried once more; a failure there reaches the outer catch.
					reader.Read();
					dane = Czynnosc.Create(reader);
				}
				daneInitialized = true;
			}
			catch(Exception exc)
			{
				// Any failure marks the core record as not loaded before the exception is passed
				// on.
				daneInitialized = false;
				throw exc;
			}
		}

		/// <summary>
		/// Zainicjowuje dane usługodawcy czynności repertorium.
		/// </summary>
		public void ComplementUslugodawca()
		{
			// Each single-part Complement method refuses to load a part twice, then asks the
			// protected ComplementAll for that part alone.
			if (uslugodawcaInitialized) throw new Exception("CzynnoscRepertorium: Dane usługodawcy czynności notarialnej zostały już zainicjowane.");
			try
			{
				ComplementAll(!uslugodawcaInitialized, false, false, false);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zainicjowuje opłaty.
		/// </summary>
		public void ComplementOplaty()
		{
			if (oplatyInitialized) throw new Exception("CzynnoscRepertorium: Dane opłat czynności notarialnej zostały już zainicjowane.");
			try
			{
				ComplementAll(false, !oplatyInitialized, false, false);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zainicjowuje klientów.
		/// </summary>
		public void ComplementKlienci()
		{
			if (klienciInitialized) throw new Exception("CzynnoscRepertorium: Dane opłat czynności notarialnej zostały już zainicjowane.");
			try
			{
				ComplementAll(false, false, !klienciInitialized, false);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zainicjuj rodzaje.
		/// </summary>
		public void ComplementRodzaje()
		{
			if (rodzajeInitialized) throw new Exception("CzynnoscRepertorium: Dane rodzajów czynności notarialnej zostały już zainicjowane.");
			try
			{
				ComplementAll(false, false, false, !rodzajeInitialized);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zainincjowuje wszystkie zmienne.
		/// </summary>
		public void ComplementAll()
		{
			// Throws only when all four parts are already loaded; otherwise only the parts whose
			// flags are still false are requested. The core record is not one of them and must be
			// loaded first, since the queries filter on its id.
			if (uslugodawcaInitialized && oplatyInitialized && klienciInitialized && rodzajeInitialized) throw new Exception("CzynnoscRepertorium: Wszystkie dane czynności notarialnej zostały już zainicjowane.");
			try
			{
				ComplementAll(!uslugodawcaInitialized, !oplatyInitialized, !klienciInitialized, !rodzajeInitialized);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zainicjuj wybrane zmienne.
		/// </summary>
		/// <param name="initializeUslugodawca">Czy zainicjować usługodawcę.</param>
		/// <param name="initializeOplaty">Czy zainicjować opłaty.</param>
		/// <param name="initializeKlienci">Czy zainicjować klientów.</param>
		/// <param name="initializeRodzaje">Czy zainicjować rodzaje.</param>
		protected void ComplementAll(bool initializeUslugodawca, bool initializeOplaty, bool initializeKlienci, bool initializeRodzaje)
		{
			try
			{
				Queries queries = new Queries();
				// Queries are appended in a fixed order: provider, fees, clients, types. The
				// readers below are consumed in that same order.
				if (initializeUslugodawca) queries.Add("SELECT Uslugodawca.id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca INNER JOIN Czynnosc USING (id_uslugodawcy) WHERE id_czynnosci='" + dane.IdCzynnosci.ToString() + "'");
				if (initializeOplaty) queries.Add("SELECT id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow, do_zestawienia_sd, do_zestawienia_pcc, do_zestawienia_ug, do_zestawienia_os, do_zestawienia_odkw, id_klienta_do_sd, id_klienta_do_pcc, id_klienta_do_ug, id_klienta_do_os, id_klienta_do_odkw, id_klienta_pl_os FROM Oplata WHERE id_czynnosci='" + dane.IdCzynnosci.ToString() + "' ORDER BY id_oplaty");
				// Clients are reached through the link table and ordered by that table's id.
				if (initializeKlienci) queries.Add("SELECT Klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient_archiwum INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE Powiazanie_czynnosc_klient.id_czynnosci='" + dane.IdCzynnosci.ToString() + "' ORDER BY id_powiazania");
				if (initializeRodzaje) queries.Add("SELECT Rodzaj.id_rodzaju, numer, nazwa, status, czy_nadrzedny FROM Powiazanie_czynnosc_rodzaj INNER JOIN Rodzaj USING(id_rodzaju) WHERE id_czynnosci='" + dane.IdCzynnosci.ToString() + "'");

				// If no part is requested, no query is sent and the method throws instead.
				if (queries.Count > 0)
				{
					// One reader comes back per query, in query order, and index advances only
					// past the parts actually requested. For example, with only provider and types
					// requested, reader[0] holds the provider row and reader[1] the types.
					MySQLDataReader[] reader = DataBaseEx.Query(queries);
					int index = 0;
					if (initializeUslugodawca)
					{
						// The provider flag is set only when a row was found. An activity with no
						// joined provider therefore stays unloaded, and a later ComplementAll asks
						// for it again.
						if (reader[index].Read())
						{
							uslugodawca = Uslugodawca.Create(reader[index]);
							uslugodawcaInitialized = true;
						}
						index++;
					}
					if (initializeOplaty)
					{
						oplaty = ListaOplat.Create(reader[index]);
						// A fee with a positive PlatnikOS gets its payer client through a separate
						// lookup per fee; any other value clears the payer.
						for (int i = 0; i < oplaty.Count; ++i)
						{
							if (oplaty[i].PlatnikOS > 0)
							{
								oplaty[i].KlientPlatnikOS = KlientArchiwum.Create(oplaty[i].PlatnikOS);
							}
							else
							{
								oplaty[i].KlientPlatnikOS = null;
							}
						}
						oplatyInitialized = true;
						index++;
					}
					if (initializeKlienci)
					{
						klienci = ListaKlientowArchiwum.Create(reader[index]);
						klienciInitialized = true;
						index++;
					}
					if (initializeRodzaje)
					{
						rodzaje = ListaRodzajow.Create(reader[index]);
						rodzajeInitialized = true;
						index++;
					}
					// index is reused here to close every reader, one per query sent.
					for (index = 0; index < queries.Count; ++index) reader[index].Close();
				}
				else throw new Exception("CzynnoscRepertorium: Wszystkie dane czynności repertorium zostały już zainicjowane.");

			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Merges one row of a joined result into this instance, so a caller can feed several rows
		/// for the same activity one after another.
		/// </summary>
		public void Complement(MySQLDataReader reader, bool InitializeOplaty, bool InitializeKlienci, bool InitializeRodzaje)
		{
			try
			{
				// The core record is rebuilt from every row and replaces dane whenever the two
				// compare as different.
				Czynnosc current = Czynnosc.Create(reader);
				if (dane != current) dane = current;
				// An empty id column, which is what DBNull gives when converted to text, means the
				// row carries no fee, client or type, and that part is skipped. An entry is added
				// only if the list has no equal one yet, so repeated join rows do not duplicate
				// it. The part's flag is set once any row has supplied it.
				if (InitializeOplaty && (reader["id_oplaty"].ToString().Length > 0))
				{
					DataBase.Oplata oplata = DataBase.Oplata.Create(reader);
					if (!oplaty.Contains(oplata)) oplaty.Add(oplata);	
					oplatyInitialized = true;
				}
				if (InitializeKlienci && (reader["id_klienta"].ToString().Length > 0))
				{
					KlientArchiwum klient = KlientArchiwum.Create(reader);
					if (!klienci.Contains(klient)) klienci.Add(klient);
					klienciInitialized = true;
				}
				if (InitializeRodzaje && (reader["id_rodzaju"].ToString().Length > 0))
				{
					Rodzaj rodzaj = Rodzaj.Create(reader);
					if (!rodzaje.Contains(rodzaj)) rodzaje.Add(rodzaj);
					rodzajeInitialized = true;
				}
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Zabezpiecza tekst wstawiany do zapytania SQL.
		/// </summary>
		private static string EscapeSql(string value)
		{
			// A null value passes through unchanged.
			if (value == null) return value;
			// Backslashes are doubled before quotes are escaped; in the other order, the backslash
			// added before each quote would itself be doubled. For example, it's becomes it\'s,
			// and a\b becomes a\\b.
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		public static CzynnoscRepertorium Create(string numer)
		{
			try
			{
				// Finds the activity id by repertory number, then loads the whole activity through
				// Create(long).
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='" + EscapeSql(numer) + "'");
				long id = 0;
				// Only the first matching row is used. With no row, the reader is closed and an
				// exception naming the number is thrown.
				if (reader.Read()) id = Convert.ToInt64(reader["id_czynnosci"].ToString());
				else
				{
					reader.Close();
					throw new Exception("Brak czynności repertorium o numerze '" + numer + "'");
				}
				reader.Close();
				return Create(id);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		public static CzynnoscRepertorium Create(long id)
		{
			try
			{
				CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
				// Reads the core record by id into a fresh instance whose parts are all unloaded.
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci, id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu FROM Czynnosc WHERE id_czynnosci='" + id.ToString() + "'");
				if (reader.Read())
				{
					// The reader already stands on the row, so ComplementDane reads it without
					// advancing.
					czynnosc.ComplementDane(reader);
					reader.Close();
					// The core reader is closed before ComplementAll sends its own batch for
					// provider, fees, clients and types. When no row matches, null is returned.
					czynnosc.ComplementAll();
				} else return null;
				return czynnosc;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		#endregion
		#endregion
	}
}
