using System;
using System.Collections;

using FENLETEC.Classes.DataBase;
using MySQLDriverCS;
using FENLETEC.Classes;

using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
	#region Klasa ListyRodzajowKlientow

	/// <summary>
	/// Reprezentuje listę rodzajów klientów
	/// </summary>
	public sealed class ListaRodzajowKlientow : CollectionBase
	{
		/// <summary>
		/// Zwraca rodzaj klienta o określonym indeksie
		/// </summary>
		public RodzajKlienta this[int index]
		{
			get{ return (RodzajKlienta)InnerList[index];}
			// A failed assignment, as for an index equal to Count, falls back to inserting at that
			// index. Going through InnerList skips the CollectionBase On* hooks.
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


		/// <summary>
		/// Tworzy nowy obiekt typu ListaRodzajowKlientow
		/// </summary>
		public ListaRodzajowKlientow(){}


		/// <summary>
		/// Tworzy nowy obiekt typu ListaRodzajowKlientow i wypełnia informacjami z przekazanej listy
		/// </summary>
		/// <param name="list">Lista z której będą kopiowane informacje</param>
		public ListaRodzajowKlientow(ListaRodzajowKlientow list)
		{
			// Each element goes through new RodzajKlienta(rodzaj), so the new list holds its own
			// objects rather than the source's references. A null list throws.
			foreach(RodzajKlienta rodzaj in list)
				Add(new RodzajKlienta(rodzaj));
		}


		/// <summary>
		/// Dodanie nowego obiektu do listy
		/// </summary>
		/// <param name="rodzaj">Obiekt do dodania</param>
		public int Add(RodzajKlienta rodzaj)
		{
			return List.Add(rodzaj);
		}
		

		/// <summary>
		/// Usunięcie obiektu z listy
		/// </summary>
		/// <param name="rodzaj">Obiekt do usunięcia</param>
		public void Remove(RodzajKlienta rodzaj)
		{
			List.Remove(rodzaj);
		}


		/// <summary>
		/// Dodanie obiektu do listy na określonej pozycji
		/// </summary>
		/// <param name="index">Pozycja na która obiekt ma zostać wstawiony</param>
		/// <param name="rodzaj">Obiekt ma zostać wstawiony</param>
		public void Insert(int index, RodzajKlienta rodzaj)
		{
			List.Insert(index, rodzaj);
		}


		/// <summary>
		/// Sprawdza czy obiekt o danej wartości znajduje się w kolekcji
		/// </summary>
		/// <param name="rodzaj">Wartość obiektu do sprawdzenia</param>
		/// <returns>True- jeśli obiekt jest w kolekcji, false- wpw</returns>
		public bool Contains(RodzajKlienta rodzaj)
		{
			// Membership is decided by ArrayList.Contains, which uses RodzajKlienta.Equals.
			// Without an override, that means the same reference.
			return List.Contains(rodzaj);
		}


		/// <summary>
		/// Zwraca opis obiektu
		/// </summary>
		/// <returns>Opis obiektu w formie łańcucha tekstowego</returns>
		public override string ToString()
		{
			// An empty list still yields the header line. Each item is followed by a blank line.
			string s = "Lista rodzajów klienta:\n\n";
			
			foreach(RodzajKlienta r in InnerList)
				s += r.ToString()+"\n\n";

			return s;
		}


		/// <summary>
		/// Tworzy listę zapytań zapisujących informacje o rodzajach klientów w bazie danych
		/// </summary>
		public Queries Save()
		{
			Queries queries = new Queries();
			// Queries are appended in list order.
			foreach(RodzajKlienta i in InnerList)
				queries.AddRange(i.Save());

			return queries;
		}


		/// <summary>
		/// Wypełnia obiekt informacjami o rodzajach klientów pobranymi z bazy danych
		/// </summary>
		/// <returns>Obiekt wypełniony informacjami</returns>
		public static ListaRodzajowKlientow Create()
		{
			try
			{
				ListaRodzajowKlientow lista = new ListaRodzajowKlientow();
				// Sorted by nazwa, so indexes follow the alphabetical order of names.
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_rodzaju, nazwa FROM rodzaj_klienta ORDER BY nazwa");

				while(reader.Read())
				{
					lista.Add(RodzajKlienta.Create(reader));
				}
				reader.Close();

				return lista;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Tworzy listę obiektów na podstawie readera
		/// </summary>
		/// <param name="reader">Reader z którego będą brane informacje</param>
		/// <returns>Lista z obiektami</returns>
		public static ListaRodzajowKlientow Create(MySQLDataReader reader)
		{
			try
			{
				// Reads the given reader from its current row to the end and then closes it, so
				// the caller cannot use it afterwards. Rows must carry the columns
				// RodzajKlienta.Create reads, such as those selected in Create().
				ListaRodzajowKlientow lista = new ListaRodzajowKlientow();
				
				while(reader.Read())
				{
					lista.Add(RodzajKlienta.Create(reader));
				}
				reader.Close();

				return lista;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}

	#endregion
}
