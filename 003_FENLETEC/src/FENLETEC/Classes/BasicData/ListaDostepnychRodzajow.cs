/*
 * Loads every row of the Rodzaj table, ordered by numer, into an indexed list with no public Add.
 * Get finds one kind by its statistical number with a linear search.
 */
using System;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Lista wszystkich rodzajów czynności (numerów statystycznych) z tabeli Rodzaj.
	/// </summary>
	public sealed class ListaDostepnychRodzajow : System.Collections.CollectionBase
	{
		public FENLETEC.Classes.DataBase.Rodzaj this[int index]
		{
			get
			{
				return ((FENLETEC.Classes.DataBase.Rodzaj) this.InnerList[index]);
			}
		}

		/// <summary>
		/// Zwraca rodzaj o podanym numerze statystycznym.
		/// </summary>
		public FENLETEC.Classes.DataBase.Rodzaj Get(long numer)
		{
			// Returns the first match, so if several rows share a numer, the earliest one wins.
			// When nothing matches, Get throws instead of returning null.
			foreach (FENLETEC.Classes.DataBase.Rodzaj rodzaj in this.InnerList)
			{
				if (rodzaj.Numer == numer)
					return (rodzaj);
			}
			throw new Exception("ListaDostepnychRodzajow: Brak rodzaju o numerze '" + numer.ToString() + "'");
		}

		public static ListaDostepnychRodzajow Create()
		{
			try
			{
				ListaDostepnychRodzajow list = new ListaDostepnychRodzajow();
				MySQLDataReader reader = DataBaseEx.Query("SELECT id_rodzaju, numer, nazwa, status FROM Rodzaj ORDER BY numer");

				while (reader.Read())
				{
					// Items go straight into InnerList because the class has no Add of its own.
					list.InnerList.Add(Rodzaj.Create(reader));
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
}
