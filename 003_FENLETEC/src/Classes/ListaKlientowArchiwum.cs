/*
 * Holds a typed list of archived clients (KlientArchiwum), loads it from the Klient_archiwum
 * table, and builds query batches that save or delete the clients together with their link rows.
 * There are two kinds of link. Powiazanie_czynnosc_klient ties clients to an activity id, and
 * powiazanie_kt_ka ties them to a card id and a subject-type number. Each Save variant first
 * deletes the old links, then adds each client's own save queries followed by a new link row. The
 * queries are only collected, never run here, so their order inside the returned batch is what the
 * database sees.
 */
using System;
using System.Collections.Generic;

namespace FENLETEC.Classes.BasicData
{
    public sealed class ListaKlientowArchiwum : System.Collections.CollectionBase
    {
        public DataBase.KlientArchiwum this[int index]
        {
            get
            {
                return (DataBase.KlientArchiwum)InnerList[index];
            }
            // An index that does not exist yet, such as Count, fails in the try block and is
            // inserted at that position instead.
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
        public ListaKlientowArchiwum()
        {
        }
        public ListaKlientowArchiwum(ListaKlientowArchiwum lista)
        {
            foreach (DataBase.KlientArchiwum klient in lista)
            {
                this.Add(new DataBase.KlientArchiwum(klient));
            }
        }
        /// <summary>
        /// Passes the flag on unchanged to the KlientArchiwum(klient, same) copy constructor for
        /// every entry.
        /// </summary>
        public ListaKlientowArchiwum(ListaKlientowArchiwum lista, bool same)
        {
            foreach (DataBase.KlientArchiwum klient in lista)
            {
                this.Add(new DataBase.KlientArchiwum(klient, same));
            }
        }
        public int Add(DataBase.KlientArchiwum klient)
        {
            return List.Add(klient);
        }
        public void Remove(DataBase.KlientArchiwum klient)
        {
            List.Remove(klient);
        }
        public void Insert(int index, DataBase.KlientArchiwum klient)
        {
            List.Insert(index, klient);
        }
        public bool Contains(DataBase.KlientArchiwum klient)
        {
            return List.Contains(klient);
        }
        public override string ToString()
        {
            string tmp = "Lista klientów:\n\n";
            foreach (DataBase.KlientArchiwum klient in this.InnerList)
            {
                tmp += klient.ToString() + "\n\n";
            }
            return tmp;
        }
        /// <summary>
        /// Collects each client's save queries in list order and writes no link rows.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(DataBase.OstatnieId last)
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
            foreach (DataBase.KlientArchiwum klient in this.InnerList)
            {
                query.AddRange(klient.Save(last));
            }
            return query;
        }
        public FENLETEC.DataBase.Queries Save(DataBase.OstatnieId last, long idCzynnosci)
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
            // Old links for the activity are removed first, so the clients in the list become its
            // complete set of linked clients.
            query.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci='" + idCzynnosci.ToString() + "'");
            foreach (DataBase.KlientArchiwum klient in this.InnerList)
            {
                query.AddRange(klient.Save(last));
                // IdKlienta is read after klient.Save(last) has run, so the link uses whatever id
                // Save leaves on the object.
                query.Add("INSERT INTO Powiazanie_czynnosc_klient VALUES ('','" + idCzynnosci.ToString() + "','" + klient.IdKlienta.ToString() + "')");
            }
            return query;
        }
        /// <summary>
        /// Replaces the clients stored for one card and subject type with the ones in this list.
        /// </summary>
        public FENLETEC.DataBase.Queries GIIFSave(DataBase.OstatnieId last, long idKarty, int rodzaj_podmiotu)
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
            // This multi-table DELETE finds the old clients through powiazanie_kt_ka, so it has to
            // come before the next query removes those link rows.
            query.Add("DELETE klient_archiwum FROM klient_archiwum, powiazanie_kt_ka WHERE klient_archiwum.id_klienta=powiazanie_kt_ka.id_klienta AND powiazanie_kt_ka.rodzaj_podmiotu='" + rodzaj_podmiotu.ToString() + "' AND powiazanie_kt_ka.id_karty='" + idKarty.ToString() + "'");
            query.Add("DELETE FROM powiazanie_kt_ka WHERE id_karty='" + idKarty.ToString() + "' AND rodzaj_podmiotu='" + rodzaj_podmiotu.ToString() + "'");
            foreach (DataBase.KlientArchiwum klient in this.InnerList)
            {
                // Resetting the id to 0 before Save means every client is saved afresh and then
                // linked under the id Save leaves on the object. This changes the objects held in
                // the list.
                klient.IdKlienta = 0;
                query.AddRange(klient.Save(last));
                query.Add("INSERT INTO Powiazanie_kt_ka VALUES ('','" + idKarty.ToString() + "','" + klient.IdKlienta.ToString() + "','" + rodzaj_podmiotu.ToString() + "')");
            }
            return query;
        }
        /// <summary>
        /// Removes the card's links for every subject type, then adds each listed client's own
        /// delete queries.
        /// </summary>
        public FENLETEC.DataBase.Queries GIIFDelete(long idKarty)
        {
            FENLETEC.DataBase.Queries query = new FENLETEC.DataBase.Queries();
            try
            {
                query.Add("DELETE FROM Powiazanie_kt_ka WHERE id_karty='" + idKarty.ToString() + "'");
                foreach (DataBase.KlientArchiwum klient in this.InnerList)
                {
                    query.AddRange(klient.Delete());
                }
                return query;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Loads every row of Klient_archiwum with no filter, one client per row.
        /// </summary>
        public static ListaKlientowArchiwum Create()
        {
            ListaKlientowArchiwum lista = new ListaKlientowArchiwum();
            try
            {
                MySQLDriverCS.MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, adres, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient_archiwum");
                while (reader.Read())
                {
                    lista.Add(DataBase.KlientArchiwum.Create(reader));
                }
                reader.Close();
            }
            catch (Exception error)
            {
                throw error;
            }
            return lista;
        }
        /// <summary>
        /// Loads only the clients linked to the activity through Powiazanie_czynnosc_klient.
        /// </summary>
        public static ListaKlientowArchiwum Create(long idCzynnosci)
        {
            try
            {
                ListaKlientowArchiwum lista = new ListaKlientowArchiwum();
                MySQLDriverCS.MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT Klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, adres, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient_archiwum INNER JOIN Powiazanie_czynnosc_klient USING(id_klienta) WHERE Powiazanie_czynnosc_klient.id_czynnosci='" + idCzynnosci.ToString() + "'");
                while (reader.Read())
                {
                    lista.Add(DataBase.KlientArchiwum.Create(reader));
                }
                reader.Close();
                return lista;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Loads the clients linked to one card and subject type, the same set that GIIFSave
        /// replaces.
        /// </summary>
        public static ListaKlientowArchiwum GIIFCreate(long idKarty, int rodzaj_podmiotu)
        {
            try
            {
                ListaKlientowArchiwum lista = new ListaKlientowArchiwum();
                MySQLDriverCS.MySQLDataReader reader = DataBase.DataBaseEx.Query("SELECT klient_archiwum.id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM klient_archiwum INNER JOIN powiazanie_kt_ka USING(id_klienta) WHERE powiazanie_kt_ka.id_karty='" + idKarty.ToString() + "' AND rodzaj_podmiotu='" + rodzaj_podmiotu.ToString() + "'");
                while (reader.Read())
                {
                    lista.Add(DataBase.KlientArchiwum.Create(reader));
                }
                reader.Close();
                return lista;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Uses up and closes the given reader, building one client per row.
        /// </summary>
        public static ListaKlientowArchiwum Create(MySQLDriverCS.MySQLDataReader reader)
        {
            try
            {
                ListaKlientowArchiwum lista = new ListaKlientowArchiwum();
                while (reader.Read())
                {
                    lista.Add(DataBase.KlientArchiwum.Create(reader));
                }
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
