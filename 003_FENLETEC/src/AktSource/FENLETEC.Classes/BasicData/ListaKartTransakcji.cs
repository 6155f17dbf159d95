using System;
using System.Collections;
using FENLETEC.DataBase;
using MySQLDriverCS;

using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	#region Lista kart transakcji

	/// <summary>
	/// Reprezentuje listę kart transakcji
	/// </summary>
	public sealed class ListaKartTransakcji : CollectionBase
	{
		/// <summary>
		/// Zwraca kartę transakcji o określonym indeksie
		/// </summary>
		public KartaTransakcji this[int index]
		{
			get{ return (KartaTransakcji)InnerList[index];}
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
		/// Dodanie nowego obiektu do listy
		/// </summary>
		/// <param name="karta">Obiekt do dodania</param>
		public int Add(KartaTransakcji karta)
		{
			return List.Add(karta);
		}
		

		/// <summary>
		/// Usunięcie obiektu z listy
		/// </summary>
		/// <param name="karta">Obiekt do usunięcia</param>
		public void Remove(KartaTransakcji karta)
		{
			List.Remove(karta);
		}


		/// <summary>
		/// Dodanie obiektu do listy na określonej pozycji
		/// </summary>
		/// <param name="index">Pozycja na która obiekt ma zostać wstawiony</param>
		/// <param name="karta">Obiekt ma zostać wstawiony</param>
		public void Insert(int index, KartaTransakcji karta)
		{
			List.Insert(index, karta);
		}


		/// <summary>
		/// Tworzy zapytania zapisujące karty transakcji
		/// </summary>
		/// <param name="last">Obiekt zawierający informacje o ostatnich dodanych kartach transakcji</param>
		/// <returns>Lista zapytań</returns>
		public Queries Save(OstatnieId last)
		{
			Queries queries = new Queries();
			// Queries from all cards are joined in list order, and every card receives the same
			// last object.
			foreach(KartaTransakcji k in InnerList)
				queries.AddRange(k.Save(last));
			return queries;
		}
		

		/// <summary>
		/// Tworzy obiekt na podstawie zapytania wybierającego dane o kartach transakcji z bazy danych
		/// </summary>
		/// <returns>Obiekt wypełniony informacjami</returns>
		public static ListaKartTransakcji Create()
		{
			try
			{
				ListaKartTransakcji lista = new ListaKartTransakcji();
				// Only the ids are read here. Each card is then loaded separately by id while this
				// reader is still open. Cards come in descending numer_karty order.
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_karty FROM Karta_transakcji ORDER BY numer_karty DESC");

				while(reader.Read())
				{
					// The value passes through its text form, so the column must hold something
					// Convert.ToInt64 can parse.
					long id = Convert.ToInt64(reader["id_karty"].ToString());
					lista.Add(KartaTransakcji.Create(id));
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
