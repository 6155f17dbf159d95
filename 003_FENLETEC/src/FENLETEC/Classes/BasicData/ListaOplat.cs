/*
 * List of Oplata rows for one act. Create fills it from an already executed reader and closes that
 * reader. The copy constructor rebuilds each fee, and Save joins every fee's queries in list
 * order.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DataBase;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Lista opłat (wierszy tabeli Oplata) jednej czynności repertorium.
	/// </summary>
	public sealed class ListaOplat : System.Collections.CollectionBase
	{
		public FENLETEC.Classes.DataBase.Oplata this[int index]
		{
			get
			{
				return ((FENLETEC.Classes.DataBase.Oplata) this.InnerList[index]);
			}
		}

		public ListaOplat()
		{

		}

		/// <summary>
		/// Each Oplata is rebuilt with its own copy constructor and the same flag, so the new list
		/// holds new objects rather than the source's.
		/// </summary>
		public ListaOplat(ListaOplat lista, bool same)
		{
			foreach (FENLETEC.Classes.DataBase.Oplata oplata in lista)
			{
				this.Add(new FENLETEC.Classes.DataBase.Oplata(oplata, same));
			}
		}

		public int Add(FENLETEC.Classes.DataBase.Oplata oplata)
		{
			return (this.List.Add (oplata));
		}

		public bool Contains(FENLETEC.Classes.DataBase.Oplata oplata)
		{
			return (this.List.Contains (oplata));
		}

		public override string ToString()
		{
			string output = "Lista opłat:\n\n";

			foreach (FENLETEC.Classes.DataBase.Oplata o in this.InnerList)
			{
				output += (o.ToString() + "\n\n");
			}

			return (output);
		}

		/// <summary>
		/// The one OstatnieId object is handed to each fee in turn. Its queries are appended in
		/// list order, and an empty list gives an empty Queries.
		/// </summary>
		public Queries Save(OstatnieId last, long idCzynnosci)
		{
			Queries queries = new Queries();

			foreach (FENLETEC.Classes.DataBase.Oplata oplata in this.InnerList)
			{
				queries.AddRange(oplata.Save(last, idCzynnosci));
			}

			return (queries);
		}

		public static ListaOplat Create(MySQLDataReader reader)
		{
			try
			{
				ListaOplat list = new ListaOplat();

				// The caller runs the query; this method reads the reader to its end and closes
				// it.
				while (reader.Read())
				{
					list.Add(FENLETEC.Classes.DataBase.Oplata.Create(reader));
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
