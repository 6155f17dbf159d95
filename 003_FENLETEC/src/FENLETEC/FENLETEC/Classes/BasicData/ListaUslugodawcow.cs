/*
 * Keeps an in-memory list of service providers (Uslugodawca) and synchronises it with the
 * Uslugodawca table. Create runs one SELECT and builds an entry per row. Save emits one statement
 * that deletes every stored provider whose id is not in the list, placed ahead of each provider's
 * own save queries.
 */
using System;
using System.Collections;

using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Summary description for ListaUslugodawcow.
	/// </summary>
	public sealed class ListaUslugodawcow : CollectionBase
	{
		#region Indexers
		public FENLETEC.Classes.DataBase.Uslugodawca this[int index] 
		{
			get { return ((FENLETEC.Classes.DataBase.Uslugodawca)(InnerList[index])); }
			// Replaces the item at index; if that throws, as for an index equal to Count, the
			// value is inserted there instead. Both paths use InnerList, so CollectionBase's OnSet
			// and OnInsert hooks are not called.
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
		#endregion

		#region Constructors & destructor
		public ListaUslugodawcow() : base()
		{}
		/// <summary>
		/// Each element is built with the Uslugodawca constructor that takes another Uslugodawca,
		/// so the source list itself is not shared.
		/// </summary>
		public ListaUslugodawcow(ListaUslugodawcow lista) : this()
		{
			foreach(FENLETEC.Classes.DataBase.Uslugodawca renta in lista)
			{
				this.Add(new FENLETEC.Classes.DataBase.Uslugodawca(renta));
			}
		}
		#endregion

		#region Public methods
		#region List management
		public int Add(FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			return List.Add(uslugodawca);
		}
		public void Remove(FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			List.Remove(uslugodawca);
		}
		public void Insert(int index, FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			List.Insert(index, uslugodawca);
		}
		public bool Contains(FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			return List.Contains(uslugodawca);
		}
		public int IndexOf(FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			return List.IndexOf(uslugodawca);
		}
		#endregion
		public override string ToString()
		{
			string text = "Lista uslugodawców:\n\n";

			foreach(FENLETEC.Classes.DataBase.Uslugodawca u in InnerList)
			{
				text += u.ToString() + "\n\n";
			}

			return text;
		}
		public Queries Save()
		{
			Queries queries = new Queries();
			string deleteQuery = "DELETE FROM Uslugodawca";

			for(int i=0; i<Count; i++)
			{
				FENLETEC.Classes.DataBase.Uslugodawca u = (FENLETEC.Classes.DataBase.Uslugodawca)this[i];
				queries.AddRange(u.Save());

				// Providers with IdUslugodawcy 0 are left out of the filter and are saved by their
				// own queries after the delete. For ids 3 and 7 the result is DELETE FROM
				// Uslugodawca WHERE id_uslugodawcy<>'3' AND id_uslugodawcy<>'7'; with no nonzero
				// ids there is no WHERE and the table is emptied.
				if(u.IdUslugodawcy != 0)
				{
					if(deleteQuery.IndexOf(" WHERE ") < 0)
						deleteQuery += " WHERE id_uslugodawcy<>'" + u.IdUslugodawcy.ToString() + "'";
					else
						deleteQuery += " AND id_uslugodawcy<>'" + u.IdUslugodawcy.ToString() + "'";
				}
			}

			// Put at the front so the delete runs before any save query and cannot remove the rows
			// those queries write.
			queries.Insert(0, deleteQuery);
			return queries;
		}
		public static ListaUslugodawcow Create()
		{
			try
			{
				return Create(FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, " +
					"adres, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, " +
					"sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, " +
					"miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, " +
					"kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, " +
					"ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, " +
					"kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, " +
					"imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca"));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Reads every remaining row and then closes the reader; Uslugodawca.Create picks its
		/// values from the columns listed by the parameterless overload.
		/// </summary>
		public static ListaUslugodawcow Create(MySQLDataReader reader)
		{
			try
			{
				ListaUslugodawcow list = new ListaUslugodawcow();

				while(reader.Read())
				{
					list.Add(FENLETEC.Classes.DataBase.Uslugodawca.Create(reader));
				}

				reader.Close();

				return list;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
 	}
}
