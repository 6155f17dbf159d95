/*
 * Loads, copies and turns into SQL batches two kinds of data: a list of Rodzaj records linked to
 * one activity id, and a transaction card that bundles a card record, its activity, a person and
 * three client lists. The Save methods return Queries rather than running them. The exceptions are
 * the existence lookup and the notary data step in KartaTransakcji.Save, which touch the database
 * directly. Reading goes through static Create methods that fetch the parent record first and then
 * its parts by the ids it holds. The three client lists are told apart only by the role codes 0, 1
 * and 2, which Save, Create and GIIFCreate must keep matching.
 */
using System;
using System.Collections.Generic;
using MySQLDriverCS;
using FENLETEC.DataBase;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	public sealed class ListaRodzajow : System.Collections.CollectionBase
	{
		public FENLETEC.Classes.DataBase.Rodzaj this[int index]
		{
			get
			{
				return ((FENLETEC.Classes.DataBase.Rodzaj) this.InnerList[index]);
			}
			// When assignment at the index fails, for example at an index equal to Count, the
			// value is inserted instead, so at Count it is appended; an index beyond Count still
			// throws from Insert.
			set
			{
				try
				{
					InnerList[index] = value;
				}
				catch
				{
					InnerList.Insert(index, value);
				}
			}
		}

		public ListaRodzajow()
		{

		}

		/// <summary>
		/// Deep copy: every item is rebuilt through the Rodzaj copy constructor, so edits to the
		/// copy do not reach the source list.
		/// </summary>
		public ListaRodzajow(ListaRodzajow list)
		{
			foreach (FENLETEC.Classes.DataBase.Rodzaj rodzaj in list)
			{
				this.Add(new FENLETEC.Classes.DataBase.Rodzaj(rodzaj));
			}
		}

		public int Add(FENLETEC.Classes.DataBase.Rodzaj rodzaj)
		{
			return (this.List.Add (rodzaj));
		}

		public void Remove(FENLETEC.Classes.DataBase.Rodzaj rodzaj)
		{
			this.List.Remove (rodzaj);
		}

		public void Insert(int index, FENLETEC.Classes.DataBase.Rodzaj rodzaj)
		{
			this.List.Insert (index, rodzaj);
		}

		public bool Contains(FENLETEC.Classes.DataBase.Rodzaj rodzaj)
		{
			return (this.List.Contains (rodzaj));
		}

		public override string ToString()
		{
			string output = "Lista rodzajów:\n\n";

			foreach (FENLETEC.Classes.DataBase.Rodzaj r in this.InnerList)
			{
				output += (r.ToString() + "\n\n");
			}

			return (output);
		}

		public Queries Save(long idCzynnosci)
		{
			Queries queries = new Queries();
			// All links of the activity are deleted before each item adds its own queries, so
			// saving replaces the stored set rather than adding to it; an empty list yields a
			// batch holding only this delete.
			queries.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci='" + idCzynnosci.ToString() + "'");

			foreach (FENLETEC.Classes.DataBase.Rodzaj rodzaj in this.InnerList)
			{
				queries.AddRange(rodzaj.Save(idCzynnosci));
			}

			return (queries);
		}

		public static ListaRodzajow Create(long idCzynnosci)
		{
			try
			{
				ListaRodzajow list = new ListaRodzajow();
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_rodzaju, numer, nazwa, status, czy_nadrzedny FROM Powiazanie_czynnosc_rodzaj INNER JOIN Rodzaj USING(id_rodzaju) WHERE " +
													   					"id_czynnosci='" + idCzynnosci.ToString() + "' ORDER BY id_rodzaju");

				while (reader.Read())
				{
					list.Add(Rodzaj.Create(reader));
				}

				reader.Close();

				return (list);
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		/// <summary>
		/// Consumes the caller's reader to its end and closes it, so the reader cannot be reused
		/// afterwards; each row must carry the columns Rodzaj.Create reads.
		/// </summary>
		public static ListaRodzajow Create(MySQLDataReader reader)
		{
			try
			{
				ListaRodzajow list = new ListaRodzajow();

				while (reader.Read())
				{
					list.Add(Rodzaj.Create(reader));
				}

				reader.Close();

				return (list);
			}
			catch (Exception e)
			{
				throw (e);
			}
		}
	}
	
	/// <summary>
	/// The default constructor fills every part with an empty object, so no field starts as null.
	/// </summary>
	public sealed class KartaTransakcji
	{
		private FENLETEC.Classes.DataBase.KartaTransakcji dane;
		private	CzynnoscRepertorium czynnosc;
		private ListaKlientowArchiwum podmioty;
		private ListaKlientowArchiwum podmiotyWImieniu;
		private	ListaKlientowArchiwum beneficjenci;
		private FENLETEC.Classes.DataBase.OsobaGIIF osoba;

		public FENLETEC.Classes.DataBase.KartaTransakcji Dane
		{
			set
			{
				dane = value;
			}
			get
			{
				return (this.dane);
			}
		}

		public CzynnoscRepertorium Czynnosc
		{
			set
			{
				czynnosc = value;
			}
			get
			{
				return (this.czynnosc);
			}
		}

		public ListaKlientowArchiwum Podmioty
		{
			set
			{
				podmioty = value;
			}
			get
			{
				return (this.podmioty);
			}
		}

		public ListaKlientowArchiwum PodmiotyWImieniu
		{
			set
			{
				podmiotyWImieniu = value;
			}
			get
			{
				return (this.podmiotyWImieniu);
			}
		}

		public ListaKlientowArchiwum Beneficjenci
		{
			set
			{
				beneficjenci = value;
			}
			get
			{
				return (this.beneficjenci);
			}
		}

		public FENLETEC.Classes.DataBase.OsobaGIIF Osoba
		{
			set
			{
				osoba = value;
			}
			get
			{
				return (this.osoba);
			}
		}

		public KartaTransakcji() : this(new FENLETEC.Classes.DataBase.KartaTransakcji(), new CzynnoscRepertorium(), new ListaKlientowArchiwum(), new ListaKlientowArchiwum(), new ListaKlientowArchiwum(), new FENLETEC.Classes.DataBase.OsobaGIIF())
		{
		}

		public KartaTransakcji(FENLETEC.Classes.DataBase.KartaTransakcji dane, CzynnoscRepertorium czynnosc, ListaKlientowArchiwum podmioty, ListaKlientowArchiwum podmiotyWImieniu, ListaKlientowArchiwum beneficjenci, FENLETEC.Classes.DataBase.OsobaGIIF osoba)
		{
			this.dane = dane;
			this.czynnosc = czynnosc;
			this.podmioty = podmioty;
			this.podmiotyWImieniu = podmiotyWImieniu;
			this.beneficjenci = beneficjenci;
			this.osoba = osoba;
		}

		public Queries Save(OstatnieId last)
		{
			try
			{
				Queries queries = new Queries();
				
				MySQLDataReader reader;
				// Looks up whether the card id already exists; an id that is not found is reset to
				// 0, which sends a card without a stored row down the new-card path below.
				reader = DataBaseEx.Query("SELECT id_karty FROM Karta_transakcji WHERE id_karty='" + this.dane.IdKarty + "'");
				if (reader.Read())
				{
					dane.IdKarty = Convert.ToInt64 (reader["id_karty"].ToString());
				}
				else
				{
					dane.IdKarty = 0;
				}
				reader.Close();
				// The card record takes its person id from the attached person before it is saved.
				this.dane.IdOsoby = this.osoba.IdOsoby;
				// Only a new card with Status 0 takes the plain insert path; an existing card, or
				// a new one with another status, is saved with notary card data loaded for its
				// registration date and service provider.
				if (this.dane.IdKarty == 0 && this.dane.Status == 0)
				{
					queries.AddRange(this.dane.Save(last, true));
				}
				else
				{
					FENLETEC.Classes.DataBase.DaneKartyNotariusza daneNot = new FENLETEC.Classes.DataBase.DaneKartyNotariusza();
					daneNot.Load(this.dane.DataRejestracjiTransakcji, this.czynnosc.Uslugodawca.IdUslugodawcy);
					queries.AddRange(this.dane.Save(last, daneNot));
					// daneNot.Save is invoked directly, and nothing it returns is added to the
					// returned batch.
					daneNot.Save();
				}

				// The lists are saved after the card record, so they use whatever IdKarty holds
				// once dane.Save has run; the role codes 0, 1 and 2 must match those in Create.
				queries.AddRange(this.podmioty.GIIFSave(last, this.dane.IdKarty, 0));
				queries.AddRange(this.podmiotyWImieniu.GIIFSave(last, this.dane.IdKarty, 1));
				queries.AddRange(this.beneficjenci.GIIFSave(last, this.dane.IdKarty, 2));

				return (queries);
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		public Queries Delete()
		{
			Queries queries = new Queries();

			try
			{
				// The card record's queries come first; each list adds delete queries only when it
				// has items.
				queries.AddRange(this.dane.Delete());

				//Usuwanie Podmiotow, Podmiotow w imieniu i Beneficjentow
				if (this.podmioty.Count != 0)
				{
					queries.AddRange(this.podmioty.GIIFDelete(this.dane.IdKarty));
				}
				if (this.podmiotyWImieniu.Count != 0)
				{
					queries.AddRange(this.podmiotyWImieniu.GIIFDelete(this.dane.IdKarty));
				}
				if (this.beneficjenci.Count != 0)
				{
					queries.AddRange(this.beneficjenci.GIIFDelete(this.dane.IdKarty));
				}

				return (queries);
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		public static KartaTransakcji Create(long id)
		{
			try
			{
				KartaTransakcji karta = new KartaTransakcji();
				karta.Dane = FENLETEC.Classes.DataBase.KartaTransakcji.Create(id);
								
				// The activity and the person are fetched only for non-zero ids; otherwise the
				// empty objects from the default constructor remain.
				if (karta.Dane.IdCzynnosci != 0)
				{
					karta.Czynnosc = CzynnoscRepertorium.Create(karta.Dane.IdCzynnosci);
				}

				if (karta.Dane.IdOsoby != 0)
				{
					karta.Osoba = FENLETEC.Classes.DataBase.OsobaGIIF.Create(karta.Dane.IdOsoby);
				}

				karta.Podmioty = ListaKlientowArchiwum.GIIFCreate(karta.dane.IdKarty, 0);
				
				karta.PodmiotyWImieniu = ListaKlientowArchiwum.GIIFCreate(karta.dane.IdKarty, 1);
				
				karta.Beneficjenci = ListaKlientowArchiwum.GIIFCreate(karta.dane.IdKarty, 2);

				return (karta);
			}
			catch (Exception e)
			{
				throw (e);
			}
		}
	}
}
