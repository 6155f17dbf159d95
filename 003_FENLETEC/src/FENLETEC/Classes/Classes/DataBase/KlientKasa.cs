/*
 * Holds one row of the klient_kasy table and writes it back as SQL. Create(long) reads the row by
 * id through DataBaseEx.Query and fills every field with the private all-field constructor. The
 * public constructor gives an empty client with id 0. Save(OstatnieId) chooses between insert and
 * update by that id: a zero id takes the next client id from the shared OstatnieId and produces an
 * INSERT, while any other id produces an UPDATE. Text values pass through Escape before they go
 * into either statement.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient kasy: wpłacający lub odbierający dowód KP/KW (tabela klient_kasy)
    /// </summary>
    public sealed class KlientKasa
    {
        /// <summary>
        /// Zero marks a client not yet stored; the first Save replaces it with a new id.
        /// </summary>
        private long id;
        private string typ, imie, nazwisko, nazwa, ulica, numerDomu, numerLokalu, kodPocztowy, miejscowosc, kraj, obywatelstwo, mail;
        /// <summary>
        /// The only numeric value besides id. It is written with ToString and without Escape.
        /// </summary>
        private int rodzaj;
        private string tel, fax, nip, pesel, regon, rodzajDokumentu, numerDokumentu, numerKonta, numerRejestruSadowego, numerSwift, opis, dodatkoweInformacje, komentarz, walidacja;

        /// <summary>
        /// Tworzy klienta kasy z wartościami domyślnymi
        /// </summary>
        public KlientKasa()
            : this(0, "", "", "", "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "", "", "", "", "", "?")
        {
        }

        /// <summary>
        /// Takes every column in the same order as the INSERT in Save(bool). The public constructor
        /// passes 0 for id and rodzaj, empty strings for the text fields and "?" for walidacja.
        /// </summary>
        private KlientKasa(long id, string typ, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu, string kodPocztowy, string miejscowosc, string kraj, string obywatelstwo, string mail, int rodzaj, string tel, string fax, string nip,
            string pesel, string regon, string rodzajDokumentu, string numerDokumentu, string numerKonta, string numerRejestruSadowego, string numerSwift, string opis, string dodatkoweInformacje, string komentarz, string walidacja)
        {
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

        #region ZAPIS DO BAZY
        /// <summary>
        /// Zapisuje informacje o kliencie kasy do bazy danych
        /// </summary>
        /// <param name="last">Obiekt współdzielony z wszystkimi ostatnio użytymi id</param>
        /// <returns>Zapytanie do zapisu obiektu klienta do bazy</returns>
        public Queries Save(OstatnieId last)
        {
            // A zero id means the client was never saved. The id is read from last before
            // last.UpdateIdKlientaKasy runs, so that call must come after the read. For example,
            // if last.IdKlientaKasy is 15, the client gets 15 and an INSERT. The object keeps the
            // new id, so a second Save on it produces an UPDATE.
            if (id == 0)
            {
                id = last.IdKlientaKasy;
                last.UpdateIdKlientaKasy();
                return this.Save(true);
            }
            else
                return this.Save(false);
        }

        /// <summary>
        /// The INSERT lists values without column names, so their order must match the column order
        /// of klient_kasy. The UPDATE names each column; the two document fields are stored there
        /// as rodzaj_dokumentu_tozsamosci and numer_dokumentu_tozsamosci.
        /// </summary>
        private Queries Save(bool insert)
        {
            if (insert) return new Queries("INSERT INTO klient_kasy VALUES ('" + id.ToString() + "','" + Escape(typ) + "','" + Escape(imie) + "','" + Escape(nazwisko) + "','" + Escape(nazwa) + "','" + Escape(ulica) + "','" + Escape(numerDomu) + "','" + Escape(numerLokalu) + "','" + Escape(kodPocztowy) + "','" + Escape(miejscowosc) + "','" + Escape(kraj) + "','" + Escape(obywatelstwo) + "','" + Escape(mail) + "','" + rodzaj.ToString() + "','" + Escape(tel) + "','" + Escape(fax) + "','" + Escape(nip) + "','" + Escape(pesel) + "','" + Escape(regon) + "','" + Escape(rodzajDokumentu) + "','" + Escape(numerDokumentu) + "','" + Escape(numerKonta) + "','" + Escape(numerRejestruSadowego) + "','" + Escape(numerSwift) + "','" + Escape(opis) + "','" + Escape(dodatkoweInformacje) + "','" + Escape(komentarz) + "','" + Escape(walidacja) + "')");
            else return new Queries("UPDATE klient_kasy SET typ='" + Escape(typ) + "', imie='" + Escape(imie) + "', nazwisko='" + Escape(nazwisko) + "', nazwa='" + Escape(nazwa) + "', ulica='" + Escape(ulica) + "', numer_domu='" + Escape(numerDomu) + "', numer_lokalu='" + Escape(numerLokalu) + "', kod_pocztowy='" + Escape(kodPocztowy) + "', miejscowosc='" + Escape(miejscowosc) + "', kraj='" + Escape(kraj) + "', obywatelstwo='" + Escape(obywatelstwo) + "', mail='" + Escape(mail) + "', rodzaj='" + rodzaj.ToString() + "', tel='" + Escape(tel) + "', fax='" + Escape(fax) + "', nip='" + Escape(nip) + "', pesel='" + Escape(pesel) + "', regon='" + Escape(regon) + "', rodzaj_dokumentu_tozsamosci='" + Escape(rodzajDokumentu) + "', numer_dokumentu_tozsamosci='" + Escape(numerDokumentu) + "', numer_konta='" + Escape(numerKonta) + "', numer_rejestru_sadowego='" + Escape(numerRejestruSadowego) + "', numer_swift='" + Escape(numerSwift) + "', opis='" + Escape(opis) + "', dodatkowe_informacje='" + Escape(dodatkoweInformacje) + "', komentarz='" + Escape(komentarz) + "', walidacja='" + Escape(walidacja) + "' WHERE id_klienta='" + id.ToString() + "'");
        }

        /// <summary>
        /// Zabezpiecza tekst przed wstawieniem do zapytania
        /// </summary>
        private static string Escape(string value)
        {
            // Null is returned unchanged, and string concatenation in Save(bool) then turns it
            // into an empty value.
            if (value == null) return value;
            // Backslashes are doubled first, so the backslash added before each quote is not
            // doubled again. For example, a'b\c becomes a\'b\\c.
            return value.Replace(@"\", @"\\").Replace("'", @"\'");
        }
        #endregion

        #region TWORZENIE
        /// <summary>
        /// Tworzy klienta kasy na podstawie id
        /// </summary>
        /// <param name="id">Id rekordu w bazie</param>
        public static KlientKasa Create(long id)
        {
            try
            {
                KlientKasa klient;

                // Columns are listed by name and read back by name below, so their order in this
                // SELECT does not matter.
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, numer_swift, opis, dodatkowe_informacje, komentarz, walidacja FROM klient_kasy WHERE id_klienta='" + id.ToString() + "'");

                // Only the first row is read. rodzaj goes through Convert.ToInt32 on its text, so
                // an empty value throws.
                if (reader.Read())
                    klient = new KlientKasa(Convert.ToInt64(reader["id_klienta"].ToString()), reader["typ"].ToString(), reader["imie"].ToString(), reader["nazwisko"].ToString(), reader["nazwa"].ToString(), reader["ulica"].ToString(), reader["numer_domu"].ToString(), reader["numer_lokalu"].ToString(), reader["kod_pocztowy"].ToString(), reader["miejscowosc"].ToString(), reader["kraj"].ToString(), reader["obywatelstwo"].ToString(), reader["mail"].ToString(),
                        Convert.ToInt32(reader["rodzaj"].ToString()), reader["tel"].ToString(), reader["fax"].ToString(), reader["nip"].ToString(), reader["pesel"].ToString(), reader["regon"].ToString(), reader["rodzaj_dokumentu_tozsamosci"].ToString(), reader["numer_dokumentu_tozsamosci"].ToString(), reader["numer_konta"].ToString(), reader["numer_rejestru_sadowego"].ToString(),
                        reader["numer_swift"].ToString(), reader["opis"].ToString(), reader["dodatkowe_informacje"].ToString(), reader["komentarz"].ToString(), reader["walidacja"].ToString());
                else
                {
                    // When no row has this id, the reader is closed before the exception so it is
                    // not left open.
                    reader.Close();
                    throw new Exception("KlientKasa: Błąd odczytu danych osoby o id równym '" + id.ToString() + "'");
                }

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
