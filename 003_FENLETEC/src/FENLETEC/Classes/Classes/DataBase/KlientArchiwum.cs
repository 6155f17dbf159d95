/*
 * Holds one archived client record as plain fields, writes it out as SQL text for the
 * Klient_archiwum table and rebuilds it from database rows. The numeric id is the record's
 * identity: CompareTo, Equals, GetHashCode and the == operator all go by it, and an id of 0 marks
 * a record that has not been stored yet. Save(OstatnieId) uses that rule to choose between INSERT
 * and UPDATE, taking a new id from the shared OstatnieId object when needed. Save and Delete only
 * build a Queries object and do not run it themselves. Create(long) runs a SELECT through
 * DataBaseEx.Query and passes the row to Create(MySQLDataReader), which maps columns to the full
 * constructor by name.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DataBase;

// Created: 03-09-2007
// Modified: 23-11-2008
// Modified: 13-02-2009

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient archiwalny
    /// </summary>
    public sealed class KlientArchiwum : IComparable
    {
        /// <summary>
        /// Record identity; 0 means no id has been assigned yet. Save inserts when it is 0, Equals
        /// never matches on 0, and Delete throws for 0.
        /// </summary>
        private long id;
        /// <summary>
        /// The parameterless constructor sets all of these to empty strings; the other constructors
        /// store whatever reference they are given, null included.
        /// </summary>
        private string typ, imie, nazwisko, nazwa, ulica, numerDomu, numerLokalu, kodPocztowy, miejscowosc, kraj, obywatelstwo, mail; 
        /// <summary>
        /// Stored as a number but written into the SQL text as a quoted value, and read back with
        /// Convert.ToInt32 on the column's text in Create.
        /// </summary>
        private int rodzaj; 
        /// <summary>
        /// The parameterless constructor sets walidacja to "?" and every other string here to an
        /// empty string.
        /// </summary>
        private string tel, fax, nip, pesel, regon, rodzajDokumentu, numerDokumentu, numerKonta, numerRejestruSadowego, numerSwift, opis, dodatkoweInformacje, komentarz, walidacja;

        /// <summary>
        /// Setting this to 0 makes the next Save(OstatnieId) take a fresh id and emit an INSERT;
        /// setting any other value makes it emit an UPDATE for that id.
        /// </summary>
        public long IdKlienta { get { return id; } set { id = value; } }
        public string Typ { get { return typ; } set { typ = value; } }
        public string Imie { get { return imie; } set { imie = value; } }
        public string Nazwisko { get { return nazwisko; } set { nazwisko = value; } }
        public string Nazwa { get { return nazwa; } set { nazwa = value; } }
        public string Ulica { get { return ulica; } set { ulica = value; } }
        public string NumerDomu { get { return numerDomu; } set { numerDomu = value; } }
        public string NumerLokalu { get { return numerLokalu; } set { numerLokalu = value; } }
        public string KodPocztowy { get { return kodPocztowy; } set { kodPocztowy = value; } }
        public string Miejscowosc { get { return miejscowosc; } set { miejscowosc = value; } } 
        public string Kraj { get { return kraj; } set { kraj = value; } }
        public string Obywatelstwo { get { return obywatelstwo; } set { obywatelstwo = value; } }
        public string Mail { get { return mail; } set { mail = value; } }
        public int Rodzaj { get { return rodzaj; } set { rodzaj = value; } }
        public string Telefony { get { return tel; } set { tel = value; } }
        public string Faxy { get { return fax; } set { fax = value; } }
        public string NIP { get { return nip; } set { nip = value; } }
        public string Pesel { get { return pesel; } set { pesel = value; } }
        public string Regon { get { return regon; } set { regon = value; } }
        public string RodzajDokumentuTożsamości { get { return rodzajDokumentu; } set { rodzajDokumentu = value; } }
        public string NumerDokumentuTożsamości { get { return numerDokumentu; } set { numerDokumentu = value; } }
        public string NumerKonta { get { return numerKonta; } set { numerKonta = value; } }
        public string NumerRejestruSadowego { get { return numerRejestruSadowego; } set { numerRejestruSadowego = value; } }
        public string NumerSwift { get { return numerSwift; } set { numerSwift = value; } }
        public string Opis { get { return opis; } set { opis = value; } }
        public string DodatkoweInformacje { get { return dodatkoweInformacje; } set { dodatkoweInformacje = value; } }
        public string Komentarz { get { return komentarz; } set { komentarz = value; } }
        public string Walidacja { get { return walidacja; } set { walidacja = value; } }

        /// <summary>
        /// Tworzy konto archiwalne klienta z wartościami domyślnymi
        /// </summary>
        public KlientArchiwum()
            : this(0, "", "", "", "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "", "", "", "", "", "?")
        {
        }

        /// <summary>
        /// Tworzy konto archiwalne klienta z zadanymi wartościami
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="typ">typ</param>
        /// <param name="imie">imie</param>
        /// <param name="nazwisko">nazwisko</param>
        /// <param name="nazwa">nazwa</param>
        /// <param name="ulica">ulica</param>
        /// <param name="numerDomu">numer_domu</param>
        /// <param name="numerLokalu">numer_lokalu</param>
        /// <param name="kodPocztowy">kod_pocztowy</param>
        /// <param name="miejscowosc">miejscowosc</param>
        /// <param name="kraj">kraj</param>
        /// <param name="obywatelstwo">obywatelstwo</param>
        /// <param name="mail">mail</param>
        /// <param name="rodzaj">rodzaj</param>
        /// <param name="tel">tel</param>
        /// <param name="fax">fax</param>
        /// <param name="nip">nip</param>
        /// <param name="pesel">pesel</param>
        /// <param name="regon">regon</param>
        /// <param name="rodzajDokumentu">rodzaj_dokumentu_tozsamosci</param>
        /// <param name="numerDokumentu">numer_dokumentu_tozsamosci</param>
        /// <param name="numerKonta">numer_konta</param>
        /// <param name="numerRejestruSadowego">numer_rejestru_sadowego</param>
        /// <param name="numerSwift">numer_swift</param>
        /// <param name="opis">opis</param>
        /// <param name="dodatkoweInformacje">dodatkowe_informacje</param>
        /// <param name="komentarz">komentarz</param>
        /// <param name="walidacja">walidacja</param>
        public KlientArchiwum(long id, string typ, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu, string kodPocztowy, string miejscowosc, string kraj, string obywatelstwo, string mail, int rodzaj, string tel, string fax, string nip,
            string pesel, string regon, string rodzajDokumentu, string numerDokumentu, string numerKonta, string numerRejestruSadowego, string numerSwift, string opis, string dodatkoweInformacje, string komentarz, string walidacja)
        {
            // Values are stored as given, without checks. A null string is allowed because Escape
            // passes null through, and concatenating null yields nothing, so it ends up as '' in
            // the query.
            this.id = id;
            this.typ = typ;
            this.imie = imie;
            this.nazwisko = nazwisko;
            this.nazwa = nazwa;
            this.ulica = ulica;
            this.numerDomu = numerDomu;
            this.numerLokalu = numerLokalu;
            this.kodPocztowy = kodPocztowy;
            this.miejscowosc = miejscowosc;
            this.kraj = kraj;
            this.obywatelstwo = obywatelstwo;
            this.mail = mail;
            this.rodzaj = rodzaj;
            this.tel = tel;
            this.fax = fax;
            this.nip = nip;
            this.pesel = pesel;
            this.regon = regon;
            this.rodzajDokumentu = rodzajDokumentu;
            this.numerDokumentu = numerDokumentu;
            this.numerKonta = numerKonta;
            this.numerRejestruSadowego = numerRejestruSadowego;
            this.numerSwift = numerSwift;
            this.opis = opis;
            this.dodatkoweInformacje = dodatkoweInformacje;
            this.komentarz = komentarz;
            this.walidacja = walidacja;
        }

        /// <summary>
        /// Tworzy konto klienta kopiując wartości z konta już istniejącego
        /// </summary>
        /// <param name="klient">Klient, którego wartości mają zostać skopiowane</param>
        public KlientArchiwum(KlientArchiwum klient)
            : this(0, klient.typ, klient.imie, klient.nazwisko, klient.nazwa, klient.ulica, klient.numerDomu, klient.numerLokalu, klient.kodPocztowy, klient.miejscowosc, klient.kraj, klient.obywatelstwo, klient.mail, klient.rodzaj, klient.tel, klient.fax, klient.nip, klient.pesel, klient.regon, klient.rodzajDokumentu,
                klient.numerDokumentu, klient.numerKonta, klient.numerRejestruSadowego, klient.numerSwift, klient.opis, klient.dodatkoweInformacje, klient.komentarz, klient.walidacja)
        {

        }
        
        /// <summary>
        /// Tworzy konto klienta kopiując wartości z konta już istniejącego
        /// </summary>
        /// <param name="klient">Klient, którego wartości mają zostać skopiowane</param>
        /// <param name="same">Czy skopiować wartość id</param>
        public KlientArchiwum(KlientArchiwum klient, bool same)
            : this(klient)
        {
            // The chained copy constructor has already set id to 0, so the source id is restored
            // only when same is true. Without it the copy counts as a new record, and Save inserts
            // it under a fresh id.
            if (same) id = klient.id;
        }

        #region INTERFEJS ICOMPARABLE_Members
        /// <summary>
        /// Metoda porównuje id obiektu z obecnym
        /// </summary>
        /// <param name="obj">Obiekt do porównania</param>
        /// <returns>0 = równe id, -1 = on ma id mniejsze od bieżącego, 1 = on ma id wieksze od bieżącego</returns>
        public int CompareTo(object obj)
        {
            // Null or a different type raises a general Exception here instead of producing an
            // ordering value.
            if (obj == null) throw new Exception("KlientArchiwum: Nie zainicjowana zmienna 'obj'");
            else if (!(obj is KlientArchiwum)) throw new Exception("KlientArchiwum: Zmienna 'obj' nie jest typu 'KlientArchiwum'");

            // The type check above guarantees this cast succeeds.
            KlientArchiwum n = (KlientArchiwum)obj;

            // Ids are compared explicitly, so the result is always -1, 0 or 1 in ascending id
            // order. For example, id 5 compared with 7 gives -1. This also avoids narrowing a long
            // difference to int.
            if (id == n.id) return 0;
            else if (id < n.id) return -1;
            else return 1;
        }
        #endregion

        #region OPERATORY
        /// <summary>
        /// Equality means the same nonzero id, so two unsaved records are never equal, even an id-0
        /// object compared with itself. Like CompareTo, this throws on null or on another type
        /// instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) throw new Exception("KlientArchiwum: Nie zainicjowana zmienna 'obj'");
            else if (!(obj is KlientArchiwum)) throw new Exception("KlientArchiwum: Zmienna 'obj' nie jest typu 'KlientArchiwum'");

            KlientArchiwum k = (KlientArchiwum)obj;

            if (this.id == k.id && id != 0) return true;
            else return false;
        }

        /// <summary>
        /// Equal objects share a nonzero id and so get the same hash. Convert.ToInt32 throws
        /// OverflowException for ids outside the int range, and the catch maps those to 0. For
        /// example, id 3000000000 hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            try
            {
                return Convert.ToInt32(id);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The operands are cast to object so these null tests do not call this operator again. Two
        /// nulls are equal and exactly one null is unequal. Otherwise Equals decides, which means a
        /// == a is false while a still has id 0.
        /// </summary>
        public static bool operator ==(KlientArchiwum a, KlientArchiwum b)
        {
            if ((object)a == null && (object)b == null)
                return true;
            else if ((object)a == null && (object)b != null)
                return false;
            else if ((object)a != null && (object)b == null)
                return false;

            // Any exception thrown by Equals is turned into false, so the operator itself does not
            // throw.
            try
            {
                return a.Equals(b);
            }
            catch { return false; }
        }

        /// <summary>
        /// C# requires != to be defined together with ==; it is the plain negation, with the same
        /// id-0 behaviour.
        /// </summary>
        public static bool operator !=(KlientArchiwum a, KlientArchiwum b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Builds a multi-line, labelled text of the record's fields, with one field per line after
        /// a heading and a blank line.
        /// </summary>
        public override string ToString()
        {
            return "Dane klienta:\n\n" +
                    "Id klienta: " + id.ToString() + "\n" +
                    "Typ klienta: " + typ + "\n" +
                    "Imię klienta: " + imie + "\n" +
                    "Nazwisko klienta: " + nazwisko + "\n" +
                    "Nazwa klienta: " + nazwa + "\n" +
                    "Ulica: " + ulica + "\n" +
                    "Numer domu: " + numerDomu + "\n" +
                    "Numer lokalu: " + numerLokalu + "\n" +
                    "Kod pocztowy: " + kodPocztowy + "\n" +
                    "Miejscowość: " + miejscowosc + "\n" +
                    "Kraj: " + kraj + "\n" +
                    "Obywatelstwo: " + obywatelstwo + "\n" +
                    "NIP: " + nip + "\n" +
                    "Pesel: " + pesel + "\n" +
                    "Regon: " + regon + "\n" +
                    "Rodzaj dokumentu tożsamości: " + rodzajDokumentu + "\n" +
                    "Numer dokumentu tożsamości: " + numerDokumentu + "\n" +
                    "Numer konta: " + numerKonta + "\n" +
                    "Numer rejestru sądowego: " + numerRejestruSadowego + "\n" +
                    "Numer SWIFT: " + numerSwift + "\n" +
                    "Opis: " + opis + "\n" +
                    "Dodatkow informacje: " + dodatkoweInformacje + "\n" +
                    "Komentarz: " + komentarz + "\n" + 
                    "Walidacja: " + walidacja;
        }
        #endregion

        #region KONWERSJE
        /// <summary>
        /// Tworzy aktywny obiekt klienta na podstawie obecnego obiektu klienta archiwalnego
        /// </summary>
        public Klient ToKlient()
        {
            // Passes 0 in place of this record's id, and every other field in the same order as
            // this class's full constructor.
            return new Klient(0, typ, imie, nazwisko, nazwa, ulica, numerDomu, numerLokalu, kodPocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzajDokumentu, numerDokumentu, numerKonta, numerRejestruSadowego, numerSwift, opis, dodatkoweInformacje, komentarz, walidacja);
        }
        #endregion

        #region ZAPIS DO BAZY
        /// <summary>
        /// Zapisuje informacje o kliencie do bazy danych
        /// </summary>
        /// <param name="last">Obiekt współdzielony z wszystkimi ostatnio użytymi id</param>
        /// <returns>Zapytanie do zapisu obiektu klienta do bazy</returns>
        public Queries Save(OstatnieId last)
        {
            // The id is read from the shared object first, and UpdateIdKlientaArchiwum is called
            // on it only after that. Because this object keeps the taken id, a second Save of the
            // same object emits an UPDATE rather than another INSERT.
            if (id == 0)
            {
                id = last.IdKlientaArchiwum;
                last.UpdateIdKlientaArchiwum();
                return this.Save(true);
            }
            else
                return this.Save(false);
        }

        /// <summary>
        /// Zapisuje informacje o kliencie do bazy danych
        /// </summary>
        /// <param name="insert">Czy zapisać do bazy jako całkowicie nowa osoba? True:tak False:nie, wykona się update</param>
        private Queries Save(bool insert)
        {
            // The INSERT has no column list, so its values must follow the table's column order
            // exactly; adding or reordering a field means changing both. Every value, numeric ones
            // included, is quoted, and the UPDATE finds the row by id_klienta. For example, a
            // field holding a'b is written as 'a\'b'.
            if (insert) return new Queries("INSERT INTO Klient_archiwum VALUES ('" + id.ToString() + "','" + Escape(typ) + "','" + Escape(imie) + "','" + Escape(nazwisko) + "','" + Escape(nazwa) + "','" + Escape(ulica) + "','" + Escape(numerDomu) + "','" + Escape(numerLokalu) + "','" + Escape(kodPocztowy) + "','" + Escape(miejscowosc) + "','" + Escape(kraj) + "','" + Escape(obywatelstwo) + "','" + Escape(mail) + "','" + rodzaj.ToString() + "','" + Escape(tel) + "','" + Escape(fax) + "','" + Escape(nip) + "','" + Escape(pesel) + "','" + Escape(regon) + "','" + Escape(rodzajDokumentu) + "','" + Escape(numerDokumentu) + "','" + Escape(numerKonta) + "','" + Escape(numerRejestruSadowego) + "','" + Escape(numerSwift) + "','" + Escape(opis) + "','" + Escape(dodatkoweInformacje) + "','" + Escape(komentarz) + "','" + Escape(walidacja) + "')");
            else return new Queries("UPDATE Klient_archiwum SET typ='" + Escape(typ) + "', imie='" + Escape(imie) + "', nazwisko='" + Escape(nazwisko) + "', nazwa='" + Escape(nazwa) + "', ulica='" + Escape(ulica) + "', numer_domu='" + Escape(numerDomu) + "', numer_lokalu='" + Escape(numerLokalu) + "', kod_pocztowy='" + Escape(kodPocztowy) + "', miejscowosc='" + Escape(miejscowosc) + "', kraj='" + Escape(kraj) + "', obywatelstwo='" + Escape(obywatelstwo) + "', mail='" + Escape(mail) + "', rodzaj='" + rodzaj.ToString() + "', tel='" + Escape(tel) + "', fax='" + Escape(fax) + "', nip='" + Escape(nip) + "', pesel='" + Escape(pesel) + "', regon='" + Escape(regon) + "', rodzaj_dokumentu_tozsamosci='" + Escape(rodzajDokumentu) + "', numer_dokumentu_tozsamosci='" + Escape(numerDokumentu) + "', numer_konta='" + Escape(numerKonta) + "', numer_rejestru_sadowego='" + Escape(numerRejestruSadowego) + "', numer_swift='" + Escape(numerSwift) + "', opis='" + Escape(opis) + "', dodatkowe_informacje='" + Escape(dodatkoweInformacje) + "', komentarz='" + Escape(komentarz) + "', walidacja='" + Escape(walidacja) + "' WHERE id_klienta='" + id.ToString() + "'");
        }

        /// <summary>
        /// Zabezpiecza tekst przed wstawieniem do zapytania
        /// </summary>
        /// <param name="value">Tekst</param>
        /// <returns>Tekst z poprzedzonymi znakami specjalnymi</returns>
        private static string Escape(string value)
        {
            // Null is returned as is, which the callers' concatenation turns into an empty quoted
            // value. Backslashes are doubled before quotes are prefixed. In the reverse order, the
            // backslash added in front of a quote would itself be doubled and leave the quote
            // bare. For example, a\b becomes a\\b and a'b becomes a\'b.
            if (value == null) return value;
            return value.Replace(@"\", @"\\").Replace("'", @"\'");
        }
        #endregion

        #region USUWANIE DO BAZY
        /// <summary>
        /// Usuwa informacje o kliencie z bazy danych
        /// </summary>
        /// <returns>Zapytanie do usunięcia obiektu klienta z bazy</returns>
        public Queries Delete()
        {
            // A record with id 0 has no stored row to match, so it is rejected before any query
            // text is built.
            if (id == 0) throw new Exception("KlientArchiwum: Nie zainicjowana wartość parametru 'id' klienta_archiwum");

            return new Queries("DELETE FROM klient_archiwum WHERE id_klienta='" + id.ToString() + "'");
        }
        #endregion
        
        #region STATIC TVOŘENÍ
        /// <summary>
        /// Tworzy klienta na podstawie rekordu
        /// </summary>
        /// <param name="reader">Odczytany rekord w bazie</param>
        public static KlientArchiwum Create(MySQLDataReader reader)
        {
            // Columns are read by name, each through ToString. The id and rodzaj are then parsed
            // from that text with Convert.ToInt64 and Convert.ToInt32, so non-numeric text in
            // those columns raises a FormatException that reaches the caller.
            try
            {
                return new KlientArchiwum(Convert.ToInt64(reader["id_klienta"].ToString()), reader["typ"].ToString(), reader["imie"].ToString(), reader["nazwisko"].ToString(), reader["nazwa"].ToString(), reader["ulica"].ToString(), reader["numer_domu"].ToString(), reader["numer_lokalu"].ToString(), reader["kod_pocztowy"].ToString(), reader["miejscowosc"].ToString(), reader["kraj"].ToString(), reader["obywatelstwo"].ToString(), reader["mail"].ToString(),
                    Convert.ToInt32(reader["rodzaj"].ToString()), reader["tel"].ToString(), reader["fax"].ToString(), reader["nip"].ToString(), reader["pesel"].ToString(), reader["regon"].ToString(), reader["rodzaj_dokumentu_tozsamosci"].ToString(), reader["numer_dokumentu_tozsamosci"].ToString(), reader["numer_konta"].ToString(), reader["numer_rejestru_sadowego"].ToString(),
                    reader["numer_swift"].ToString(), reader["opis"].ToString(), reader["dodatkowe_informacje"].ToString(), reader["komentarz"].ToString(), reader["walidacja"].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Tworzy klienta na podstawie id
        /// </summary>
        /// <param name="id">Id rekordu w bazie</param>
        public static KlientArchiwum Create(long id)
        {
            try
            {
                KlientArchiwum klient;

                // The select list names exactly the columns that Create(MySQLDataReader) reads, so
                // the two must be kept in step.
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM Klient_archiwum WHERE id_klienta='" + id.ToString() + "'");

                // Only the first row is used. When there is none, the reader is closed and an
                // exception naming the requested id is raised.
                if (reader.Read()) klient = Create(reader);
                else
                {
                    reader.Close();
                    throw new Exception("KlientArchiwum: Błąd odczytu danych osoby o id równym '" + id.ToString() + "'");
                }

                // On the normal path the reader is closed before the built record is returned.
                reader.Close();
                return klient;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
