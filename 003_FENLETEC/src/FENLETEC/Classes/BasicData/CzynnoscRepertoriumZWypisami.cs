/*
 * Extends the repertory activity with a list of extracts, which are saved after the activity
 * itself, each under a fee family number. Loading goes through the base class's ComplementDane and
 * ComplementAll, and the extracts list starts empty and is not filled by Create.
 */
using System;

using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Configuration;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Klasa reprezentująca czynność repertorium wraz z wypisami.
	/// </summary>
	public sealed class CzynnoscRepertoriumZWypisami : CzynnoscRepertorium
	{
		#region Pola
		/// <summary>
		/// Kolekcja wypisów danej czynności.
		/// </summary>
		private ListaCzynnosciRepertorium wypisy;
		#endregion

		#region Właściwości
		/// <summary>
		/// Kolekcja wypisów danej czynności.
		/// </summary>
		public ListaCzynnosciRepertorium Wypisy { get { return wypisy; } set { wypisy = value; } }
		#endregion

		#region Konstruktory
		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertoriumZWypisami()
			: this(new Czynnosc(), new ListaOplat(), new ListaKlientowArchiwum(), new ListaRodzajow(), new ListaCzynnosciRepertorium())
		{
		}

		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertoriumZWypisami(Czynnosc dane, ListaOplat oplaty, ListaKlientowArchiwum klienci, ListaRodzajow rodzaje, ListaCzynnosciRepertorium wypisy)
			: this(dane, false, oplaty, false, klienci, false, rodzaje, false, wypisy)
		{
		}

		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertoriumZWypisami(Czynnosc dane, bool daneInitialized, ListaOplat oplaty, bool oplatyInitialized, ListaKlientowArchiwum klienci, bool klienciInitialized, ListaRodzajow rodzaje, bool rodzajeInitialized, ListaCzynnosciRepertorium wypisy)
		{
			// The provider is not assigned here and stays null with its flag false, so
			// ComplementAll will request it.
			this.dane = dane;
			this.oplaty = oplaty;
			this.klienci = klienci;
			this.rodzaje = rodzaje;
			this.wypisy = wypisy;
			this.daneInitialized = daneInitialized;
			this.oplatyInitialized = oplatyInitialized;
			this.klienciInitialized = klienciInitialized;
			this.rodzajeInitialized = rodzajeInitialized;
		}

		/// <summary>
		/// Copies like the base copy constructor, except that same is also passed to the client
		/// list and extract list copies.
		/// </summary>
		public CzynnoscRepertoriumZWypisami(CzynnoscRepertoriumZWypisami czynnosc, bool same)
		{
			dane = new Czynnosc(czynnosc.dane, same);
			if (czynnosc.uslugodawca != null) uslugodawca = new Uslugodawca(czynnosc.uslugodawca);
			else uslugodawca = new Uslugodawca();
			oplaty = new ListaOplat(czynnosc.oplaty, same);
			klienci = new ListaKlientowArchiwum(czynnosc.klienci, same);
			rodzaje = new ListaRodzajow(czynnosc.rodzaje);
			wypisy = new ListaCzynnosciRepertorium(czynnosc.wypisy, same);
			daneInitialized = czynnosc.daneInitialized;
			uslugodawcaInitialized = czynnosc.uslugodawcaInitialized;
			oplatyInitialized = czynnosc.oplatyInitialized;
			klienciInitialized = czynnosc.klienciInitialized;
			rodzajeInitialized = czynnosc.rodzajeInitialized;
		}

		/// <summary>
		/// Inicjalizuje nowo utworzoną instancję klasy Czynnosc klasy CzynnoscRepertorium.
		/// </summary>
		public CzynnoscRepertoriumZWypisami(CzynnoscRepertoriumZWypisami czynnosc)
			: this(czynnosc, false)
		{
		}		
		#endregion

		#region Metody
		/// <summary>
		/// Metoda zwraca obiekt klasy CzynnoscRepertorium jako string.
		/// </summary>
		/// <returns>Obiekt klasy CzynnoscRepertorium jako string.</returns>
		public new string ToString()
		{
			// Appends the extracts text after the base sections.
			return base.ToString() + "\n\nWypisy danej czynności repertorium: " + wypisy.ToString();
		}

		/// <summary>
		/// Zapisuje czynność.
		/// </summary>
		public override Queries Save(OstatnieId last)
		{
			try
			{
				Queries queries = new Queries();
				queries.AddRange(base.Save(last));
				// For a template activity only the base batch is returned, and no extract is
				// saved.
				if (dane.Status == StatusCzynnosci.Typ.SZABLON) return queries;
				
				// With grouping configured, every extract shares the activity's own fee family.
				// Otherwise each extract takes the current value of last.RodzinaOplat and then
				// advances it, so each one gets a family of its own.
				bool grupujWypisy = false;
				if (RepertoriumConfiguration2.Repertorium.Wypisy.Grupuj)
					grupujWypisy = true;

				long rodzina = dane.RodzinaOplat;

				foreach (WypisCzynnosciRepertorium wypis in wypisy)
				{
					if (!grupujWypisy)
					{
						// The value is read before UpdateRodzinaOplat, so this extract uses it and
						// the next extract sees the advanced one.
						rodzina = last.RodzinaOplat;
						last.UpdateRodzinaOplat();
					}
					// Each extract is saved through the Save overload that takes a family number.
					queries.AddRange(wypis.Save(last, rodzina));
				}

				return queries;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}		

		#region Complement

		public static CzynnoscRepertoriumZWypisami Create(long id)
		{
			try
			{
				CzynnoscRepertoriumZWypisami czynnosc = new CzynnoscRepertoriumZWypisami();
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci, id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu FROM Czynnosc WHERE id_czynnosci='" + id.ToString() + "'");
				// Unlike the base Create, a missing row yields this empty instance instead of
				// null. The reader is closed after ComplementAll in both cases.
				if (reader.Read())
				{
					czynnosc.ComplementDane(reader);
					czynnosc.ComplementAll();
				}
				reader.Close();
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
