/*
 * Keeps a typed list of Faktura objects tied to one activity id through the
 * Powiazanie_czynnosc_faktura link table. Create loads the list, either by looking up the invoice
 * ids linked to an activity or by reading rows from a reader the caller supplies. Save does not
 * touch the database. It returns queries that replace the activity's links, and the caller must
 * run them in the order given.
 */
using System;
using System.Collections.Generic;
using FENLETEC.Classes.DataBase;


namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaFaktur : System.Collections.CollectionBase
    {
        // Indexer dla kolekcji
        public Faktura this[int index]
        {
            get
            {
                return (Faktura)InnerList[index];
            }
            set
            {
                // If the assignment throws, for example when index equals Count, the value is
                // inserted at that index instead. With Count 3 and index 3, the list grows to 4.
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
        #region Konstruktory
        public ListaFaktur()
        {
        }
        public ListaFaktur(ListaFaktur list)
        {
            // Each element is rebuilt through the Faktura copy constructor, so the new list does
            // not hold the same references as the source.
            foreach (Faktura faktura in list)
            {
                this.Add(new Faktura(faktura, true));
            }
        }
        #endregion
        #region Metody
        public int Add(Faktura faktura)
        {
            return List.Add(faktura);
        }
        public void Remove(Faktura faktura)
        {
            List.Remove(faktura);
        }
        public void Insert(int index, Faktura faktura)
        {
            List.Insert(index, faktura);
        }
        public bool Contains(Faktura faktura)
        {
            return List.Contains(faktura);
        }
        public override string ToString()
        {
            string tmp = "Lista faktur:\n\n";
            foreach (Faktura faktura in this.InnerList)
            {
                tmp += faktura.ToString() + "\n\n";
            }
            return tmp;
        }
        public FENLETEC.DataBase.Queries Save(DataBase.OstatnieId last, long idCzynnosci)
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
            // All existing links for the activity are deleted first, so the rows inserted below
            // become its complete set of links.
            query.Add("DELETE FROM Powiazanie_czynnosc_faktura WHERE id_czynnosci='" + idCzynnosci.ToString() + "'");
            foreach (Faktura faktura in this.InnerList)
            {
                query.AddRange(faktura.Save(last));
                // This insert follows the invoice's own queries, so LAST_INSERT_ID() is evaluated
                // after them when IdFaktury is still 0.
                query.Add("INSERT INTO Powiazanie_czynnosc_faktura VALUES ('','" + idCzynnosci.ToString() + "'," + (faktura.Dane.IdFaktury == 0 ? "LAST_INSERT_ID()" : "'" + faktura.Dane.IdFaktury.ToString() + "'") + ")");
            }
            return query;
        }
        public static ListaFaktur Create(long idCzynnosci)
        {
            try
            {
                ListaFaktur lista = new ListaFaktur();
                MySQLDriverCS.MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT id_faktury FROM Powiazanie_czynnosc_faktura WHERE id_czynnosci='" + idCzynnosci.ToString() + "'");
                while (reader.Read())
                {
                    // Each id from the link table is loaded through a separate Faktura.Create
                    // call.
                    lista.Add(Faktura.Create(Convert.ToInt64(reader["id_faktury"].ToString())));
                }
                reader.Close();
                return lista;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        public static ListaFaktur Create(MySQLDriverCS.MySQLDataReader reader)
        {
            try
            {
                ListaFaktur lista = new ListaFaktur();
                while (reader.Read())
                {
                    // The caller's reader is consumed to the end and closed here, so it cannot be
                    // reused afterwards.
                    lista.Add(Faktura.Create(reader));
                }
                reader.Close();
                return lista;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion
    }
}
