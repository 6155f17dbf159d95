/*
 * Holds the contact people of one service provider as a typed list. It loads them from the
 * Osoba_GIIF table by provider id and gathers the save queries of every person in list order.
 */
using System.Collections.Generic;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaOsobGIIF : System.Collections.CollectionBase
    {
        public OsobaGIIF this[int index]
        {
            get { return (OsobaGIIF)this.InnerList[index]; }
            // Assigning at an index equal to Count throws in the inner list, so the catch inserts
            // there instead, which appends; any index past Count still throws from Insert. The
            // inner list is used directly, so CollectionBase's validation hooks are not called for
            // this setter.
            set
            {
                try
                {
                    this.InnerList[index] = value;
                }
                catch
                {
                    this.InnerList.Insert(index, value);
                }
            }
        }
        
        public int Add(OsobaGIIF osoba)
        {
            return this.List.Add(osoba);
        }
        public void Remove(OsobaGIIF osoba)
        {
            this.List.Remove(osoba);
        }
        public void Insert(int index, OsobaGIIF osoba)
        {
            this.List.Insert(index, osoba);
        }

        public Queries Save()
        {
            // An empty list returns an empty Queries.
            Queries array = new Queries();
            foreach (OsobaGIIF osoba in this.InnerList)
            {
                array.AddRange(osoba.Save());
            }
            return array;
        }

        public static ListaOsobGIIF Create(long idUslugodawcy)
        {
            ListaOsobGIIF ret = new ListaOsobGIIF();
            MySQLDataReader reader = DataBaseEx.Query("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email FROM Osoba_GIIF WHERE id_uslugodawcy='" + idUslugodawcy.ToString() + "'");
            while (reader.Read())
            {
                ret.Add(OsobaGIIF.Create(reader));
            }
            reader.Close();
            return ret;
        }
    }
}
