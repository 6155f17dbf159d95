/*
 * Typed list of Klient objects that can be filled from an open MySQL reader and turned into one
 * batch of save queries. Create reads each row into a Klient and then closes the reader. Save
 * collects each client's queries in list order, all using the OstatnieId passed in by the caller.
 */
using System;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Lista klientów bieżących (tabela Klient)
    /// </summary>
    public sealed class ListaKlientow : System.Collections.CollectionBase
    {
        public DataBase.Klient this[int index]
        {
            get
            {
                return (DataBase.Klient)InnerList[index];
            }
        }
        public ListaKlientow()
        {
        }
        public int Add(DataBase.Klient klient)
        {
            return List.Add(klient);
        }
        public FENLETEC.DataBase.Queries Save(DataBase.OstatnieId last)
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
            foreach (DataBase.Klient klient in this.InnerList)
            {
                query.AddRange(klient.Save(last));
            }
            return query;
        }
        public static ListaKlientow Create(MySQLDriverCS.MySQLDataReader reader)
        {
            try
            {
                ListaKlientow lista = new ListaKlientow();
                while (reader.Read())
                {
                    lista.Add(DataBase.Klient.Create(reader));
                }
                // The reader is closed here only after every row has been read.
                reader.Close();
                return lista;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
    }
}
