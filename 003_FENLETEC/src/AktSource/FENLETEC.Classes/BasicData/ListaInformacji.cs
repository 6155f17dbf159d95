using MySQLDriverCS;
using System.Collections;

namespace FENLETEC.Classes.BasicData
{
	#region Klasa ListaInformacji

	using DataBase;

	/// <summary>
	/// Lista informacji
	/// </summary>
	public sealed class ListaInformacji : CollectionBase
	{
		/// <summary>
		/// Zwraca informację o określonym indeksie
		/// </summary>
		public Informacja this[int index]
		{
			get{ return (Informacja)InnerList[index];}

			// If plain assignment fails, as for an index equal to Count, the value is inserted
			// there instead. A larger index throws again from the insert. Both paths go through
			// InnerList, so the CollectionBase On* hooks do not run.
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
		/// <param name="informacja">Obiekt do dodania</param>
		public int Add(Informacja informacja)
		{
			return List.Add(informacja);
		}
		

		/// <summary>
		/// Usunięcie obiektu z listy
		/// </summary>
		/// <param name="informacja">Obiekt do usunięcia</param>
		public void Remove(Informacja informacja)
		{
			List.Remove(informacja);
		}


		/// <summary>
		/// Dodanie obiektu do listy na określonej pozycji
		/// </summary>
		/// <param name="index">Pozycja na która obiekt ma zostać wstawiony</param>
		/// <param name="informacja">Obiekt ma zostać wstawiony</param>
		public void Insert(int index, Informacja informacja)
		{
			List.Insert(index, informacja);
		}


		/// <summary>
		/// Tworzy listę informacji
		/// </summary>
		/// <returns>Lista informacji</returns>
		public static ListaInformacji Create()
		{
			ListaInformacji lista = new ListaInformacji();
			// Rows come newest first by data, and Add appends, so the list keeps that order.
			MySQLDataReader reader = DataBaseEx.Query("SELECT id_informacji, data, wersja, operacja, osoba, komentarz FROM Informacja ORDER BY data DESC");

			while(reader.Read())
			{
				lista.Add(Informacja.Create(reader));	
			}
			reader.Close();

			return lista;
		}
	}

	#endregion
}
