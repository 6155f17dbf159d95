/*
 * Holds one row of the Uslugodawca table as a flat set of strings plus one date, and turns it back
 * into SQL. The static Create overloads run a SELECT through DataBaseEx.Query. They map the first
 * row, by column name, into the 48-argument constructor. The parameterless constructor supplies
 * defaults when the table has no row. Callers change values through the setters and public fields,
 * then call Save, which builds an INSERT when the id is 0 or an UPDATE keyed on id_uslugodawcy
 * otherwise, passing every string through Escape. Only the constructors can set the id, so the id
 * alone decides which statement Save produces.
 */
using FENLETEC.DataBase;
using MySQLDriverCS;
using System;

namespace FENLETEC.Classes.DataBase {
    public sealed class Uslugodawca {
        /// <summary>
        /// Only the constructors set this. A value of 0 marks an object not yet stored and makes
        /// Save emit an INSERT; any other value makes it emit an UPDATE whose WHERE clause matches
        /// id_uslugodawcy to this number.
        /// </summary>
        private long id;
        private string imie;
        private string nazwisko;
        private string nazwa;
        private string ulica;
        private string numerDomu;
        private string numerLokalu;
        private string kodPocztowy;
        /// <summary>
        /// Public field with no property, unlike its neighbours. Every constructor still fills it
        /// and Save writes it like the private fields.
        /// </summary>
        public string poczta;
        private string miejscowosc;
        private string gmina;
        private string powiat;
        private string wojewodztwo;
        private string kraj;
        private string adres;
        private string nip;
        private string regon;
        private string numerKonta;
        private string numerJednostki;
        private string oznaczenieIO;
        private string sciezkaZapisu;
        private string sciezkaAplikacji;
        private string przedrostekNumeruDokumentu;
        private string miejscowoscKarty;
        private string jednostkaKarty;
        private string obywatelstwoPWDKarty;
        private string krajPWDKarty;
        private string krajPWJDKarty;
        private string krajBKarty;
        private string wojewodztwoZamieszkania;
        private string powiatZamieszkania;
        private string gminaZamieszkania;
        private string ulicaZamieszkania;
        private string nrDomuZamieszkania;
        private string nrLokaluZamieszkania;
        private string miejscowoscZamieszkania;
        private string kodPocztowyZamieszkania;
        private string pocztaZamieszkania;
        /// <summary>
        /// The parameterless constructor sets this to 1900-01-01. Save writes it as yyyy-MM-dd, so
        /// any time of day is dropped, and Create reads it back through Convertions.DateMToR.
        /// </summary>
        public DateTime dataUrodzeniaNotariusza;
        /// <summary>
        /// Plain public string fields with no properties. UG01 to UG06 map to the ug01 to ug06
        /// columns and get fixed default texts in the parameterless constructor.
        /// </summary>
        public string imieOjcaNotariusza,
            imieMatkiNotariusza,
            peselNotariusza,
            UG01,
            UG02,
            UG03,
            UG04,
            UG05,
            UG06;

        /// <summary>
        /// Read-only. The value comes from a constructor: from the id_uslugodawcy column when built
        /// by Create, or 0 for a fresh object.
        /// </summary>
        public long IdUslugodawcy {
            get {
                return id;
            }
        }
        public string Imie {
            get {
                return imie;
            }
            set {
                imie = value;
            }
        }
        public string Nazwisko {
            get {
                return nazwisko;
            }
            set {
                nazwisko = value;
            }
        }
        public string Nazwa {
            get {
                return nazwa;
            }
            set {
                nazwa = value;
            }
        }
        /// <summary>
        /// Returns imie and nazwisko joined by one space only when both are non-empty, otherwise
        /// nazwa. For example, imie "A" with nazwisko "" yields nazwa, not "A ". Both fields must
        /// be non-null, because Length is read on each.
        /// </summary>
        public string NazwaId {
            get {
                if (imie.Length > 0 && nazwisko.Length > 0)
                    return imie + " " + nazwisko;
                else
                    return nazwa;
            }
        }
        public string Ulica {
            get {
                return ulica;
            }
            set {
                ulica = value;
            }
        }
        public string NumerDomu {
            get {
                return numerDomu;
            }
            set {
                numerDomu = value;
            }
        }
        public string NumerLokalu {
            get {
                return numerLokalu;
            }
            set {
                numerLokalu = value;
            }
        }
        public string KodPocztowy {
            get {
                return kodPocztowy;
            }
            set {
                kodPocztowy = value;
            }
        }
        public string Miejscowosc {
            get {
                return miejscowosc;
            }
            set {
                miejscowosc = value;
            }
        }
        public string Gmina {
            get {
                return gmina;
            }
            set {
                gmina = value;
            }
        }
        public string Powiat {
            get {
                return powiat;
            }
            set {
                powiat = value;
            }
        }
        public string Wojewodztwo {
            get {
                return wojewodztwo;
            }
            set {
                wojewodztwo = value;
            }
        }
        public string Kraj {
            get {
                return kraj;
            }
            set {
                kraj = value;
            }
        }
        /// <summary>
        /// Stored as its own column, separate from ulica, numerDomu and the other address parts;
        /// nothing in this class builds it from them.
        /// </summary>
        public string Adres {
            get {
                return adres;
            }
            set {
                adres = value;
            }
        }
        public string NIP {
            get {
                return nip;
            }
            set {
                nip = value;
            }
        }
        public string Regon {
            get {
                return regon;
            }
            set {
                regon = value;
            }
        }
        public string NumerKonta {
            get {
                return numerKonta;
            }
            set {
                numerKonta = value;
            }
        }
        public string NumerJednostki {
            get {
                return numerJednostki;
            }
            set {
                numerJednostki = value;
            }
        }
        public string OznaczenieIO {
            get {
                return oznaczenieIO;
            }
            set {
                oznaczenieIO = value;
            }
        }
        public string SciezkaZapisu {
            get {
                return sciezkaZapisu;
            }
            set {
                sciezkaZapisu = value;
            }
        }
        public string SciezkaAplikacji {
            get {
                return sciezkaAplikacji;
            }
            set {
                sciezkaAplikacji = value;
            }
        }
        /// <summary>
        /// Defaults to "RA/" in the parameterless constructor; this class only stores it and writes
        /// it to the przedrostek_numeru_dokumentu column.
        /// </summary>
        public string PrzedrostekNumeruDokumentu {
            get {
                return przedrostekNumeruDokumentu;
            }
            set {
                przedrostekNumeruDokumentu = value;
            }
        }
        public string MiejscowoscKarty {
            get {
                return miejscowoscKarty;
            }
            set {
                miejscowoscKarty = value;
            }
        }
        public string JednostkaKarty {
            get {
                return jednostkaKarty;
            }
            set {
                jednostkaKarty = value;
            }
        }
        public string ObywatelstwoPWDKarty {
            get {
                return obywatelstwoPWDKarty;
            }
            set {
                obywatelstwoPWDKarty = value;
            }
        }
        /// <summary>
        /// The copy constructor reads this property rather than the field. The getter returns the
        /// field unchanged, so the copied value is the same.
        /// </summary>
        public string KrajPWDKarty {
            get {
                return krajPWDKarty;
            }
            set {
                krajPWDKarty = value;
            }
        }
        public string KrajPWJDKarty {
            get {
                return krajPWJDKarty;
            }
            set {
                krajPWJDKarty = value;
            }
        }
        public string KrajBKarty {
            get {
                return krajBKarty;
            }
            set {
                krajBKarty = value;
            }
        }
        /// <summary>
        /// This and the following ...Zamieszkania properties form a second, independent set of
        /// address fields, saved to the columns with the _zamieszkania suffix.
        /// </summary>
        public string WojewodztwoZamieszkania {
            get {
                return wojewodztwoZamieszkania;
            }
            set {
                wojewodztwoZamieszkania = value;
            }
        }
        public string PowiatZamieszkania {
            get {
                return powiatZamieszkania;
            }
            set {
                powiatZamieszkania = value;
            }
        }
        public string GminaZamieszkania {
            get {
                return gminaZamieszkania;
            }
            set {
                gminaZamieszkania = value;
            }
        }
        public string UlicaZamieszkania {
            get {
                return ulicaZamieszkania;
            }
            set {
                ulicaZamieszkania = value;
            }
        }
        public string NrDomuZamieszkania {
            get {
                return nrDomuZamieszkania;
            }
            set {
                nrDomuZamieszkania = value;
            }
        }
        public string NrLokaluZamieszkania {
            get {
                return nrLokaluZamieszkania;
            }
            set {
                nrLokaluZamieszkania = value;
            }
        }
        public string MiejscowoscZamieszkania {
            get {
                return miejscowoscZamieszkania;
            }
            set {
                miejscowoscZamieszkania = value;
            }
        }
        public string KodPocztowyZamieszkania {
            get {
                return kodPocztowyZamieszkania;
            }
            set {
                kodPocztowyZamieszkania = value;
            }
        }
        public string PocztaZamieszkania {
            get {
                return pocztaZamieszkania;
            }
            set {
                pocztaZamieszkania = value;
            }
        }

        /// <summary>
        /// Defaults for a fresh object: id 0, so Save inserts; kraj "Polska"; numerJednostki
        /// "00000000"; oznaczenieIO "00000"; a save folder and an application path; prefix "RA/";
        /// jednostkaKarty "PLN"; the four card country fields "PL"; date 1900-01-01; and fixed
        /// texts for UG01 to UG06. Every other string is empty, not null. The arguments are
        /// positional, so their order must follow the main constructor's parameter list exactly.
        /// </summary>
        public Uslugodawca()
            : this(0, "", "", "", "", "", "", "", "", "", "", "", "", "Polska", "", "", "", "", "00000000", "00000", "C:\\xml\\", "C:\\Program Files\\Unizeto\\Auctor IC\\uniForm.exe", "RA/", "", "PLN", "PL", "PL", "PL", "PL", "", "", "", "", "", "", "", "", "", DateTime.Parse("1900-01-01"), "", "", "", "dnia", "Urząd", "Nr karty kontrolnej 1", "INFORMACJA", "o należnościach wpłaconych przez płatnika z tytułu opłaty skarbowej", "Oświadczam, że powyższa kwota zgodna jest z kwotą wkazaną w prowadzonym rejestrze") {
        }
        /// <summary>
        /// Assigns every field from its parameter with no checks, so null strings are stored as
        /// given. Save then writes a null as an empty SQL string, because Escape returns null and
        /// concatenating null adds nothing. NazwaId, however, throws if imie or nazwisko is null.
        /// </summary>
        public Uslugodawca(long id, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu, string kodPocztowy, string poczta, string miejscowosc, string gmina, string powiat, string wojewodztwo, string kraj, string adres, string nip, string regon, string numerKonta, string numerJednostki, string oznaczenieIO, string sciezkaZapisu, string sciezkaAplikacji, string przedrostekNumeruDokumentu, string miejscowoscKarty, string jednostkaKarty, string obywatelstwoPWDKarty, string krajPWDKarty, string krajPWJDKarty, string krajBKarty, string wojewodztwoZamieszkania, string powiatZamieszkania, string gminaZamieszkania, string ulicaZamieszkania, string nrDomuZamieszkania, string nrLokaluZamieszkania, string miejscowoscZamieszkania, string kodPocztowyZamieszkania, string pocztaZamieszkania, DateTime dataUrodzeniaNotariusza, string imieOjcaNotariusza, string imieMatkiNotariusza, string peselNotariusza, string UG01, string UG02, string UG03, string UG04, string UG05, string UG06) {
            this.id = id;
            this.imie = imie;
            this.nazwisko = nazwisko;
            this.nazwa = nazwa;
            this.ulica = ulica;
            this.numerDomu = numerDomu;
            this.numerLokalu = numerLokalu;
            this.kodPocztowy = kodPocztowy;
            this.poczta = poczta;
            this.miejscowosc = miejscowosc;
            this.gmina = gmina;
            this.powiat = powiat;
            this.wojewodztwo = wojewodztwo;
            this.kraj = kraj;
            this.adres = adres;
            this.nip = nip;
            this.regon = regon;
            this.numerKonta = numerKonta;
            this.numerJednostki = numerJednostki;
            this.oznaczenieIO = oznaczenieIO;
            this.sciezkaZapisu = sciezkaZapisu;
            this.sciezkaAplikacji = sciezkaAplikacji;
            this.przedrostekNumeruDokumentu = przedrostekNumeruDokumentu;
            this.miejscowoscKarty = miejscowoscKarty;
            this.jednostkaKarty = jednostkaKarty;
            this.obywatelstwoPWDKarty = obywatelstwoPWDKarty;
            this.krajPWDKarty = krajPWDKarty;
            this.krajPWJDKarty = krajPWJDKarty;
            this.krajBKarty = krajBKarty;
            this.wojewodztwoZamieszkania = wojewodztwoZamieszkania;
            this.powiatZamieszkania = powiatZamieszkania;
            this.gminaZamieszkania = gminaZamieszkania;
            this.ulicaZamieszkania = ulicaZamieszkania;
            this.nrDomuZamieszkania = nrDomuZamieszkania;
            this.nrLokaluZamieszkania = nrLokaluZamieszkania;
            this.miejscowoscZamieszkania = miejscowoscZamieszkania;
            this.kodPocztowyZamieszkania = kodPocztowyZamieszkania;
            this.pocztaZamieszkania = pocztaZamieszkania;
            this.dataUrodzeniaNotariusza = dataUrodzeniaNotariusza;
            this.imieOjcaNotariusza = imieOjcaNotariusza;
            this.imieMatkiNotariusza = imieMatkiNotariusza;
            this.peselNotariusza = peselNotariusza;
            this.UG01 = UG01;
            this.UG02 = UG02;
            this.UG03 = UG03;
            this.UG04 = UG04;
            this.UG05 = UG05;
            this.UG06 = UG06;
        }
        /// <summary>
        /// Copies all 48 values through the main constructor, including the id, so saving the copy
        /// targets the same row. Strings are immutable and DateTime is a value type, so later
        /// setter calls on either object leave the other unchanged. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public Uslugodawca(Uslugodawca uslugodawca)
            : this(uslugodawca.id, uslugodawca.imie, uslugodawca.nazwisko, uslugodawca.nazwa, uslugodawca.ulica, uslugodawca.numerDomu, uslugodawca.numerLokalu, uslugodawca.kodPocztowy, uslugodawca.poczta, uslugodawca.miejscowosc, uslugodawca.gmina, uslugodawca.powiat, uslugodawca.wojewodztwo, uslugodawca.kraj, uslugodawca.adres, uslugodawca.nip, uslugodawca.regon, uslugodawca.numerKonta, uslugodawca.numerJednostki, uslugodawca.oznaczenieIO, uslugodawca.sciezkaZapisu, uslugodawca.sciezkaAplikacji, uslugodawca.przedrostekNumeruDokumentu, uslugodawca.miejscowoscKarty, uslugodawca.jednostkaKarty, uslugodawca.obywatelstwoPWDKarty, uslugodawca.KrajPWDKarty, uslugodawca.krajPWJDKarty, uslugodawca.krajBKarty, uslugodawca.wojewodztwoZamieszkania, uslugodawca.powiatZamieszkania, uslugodawca.gminaZamieszkania, uslugodawca.ulicaZamieszkania, uslugodawca.nrDomuZamieszkania, uslugodawca.nrLokaluZamieszkania, uslugodawca.miejscowoscZamieszkania, uslugodawca.kodPocztowyZamieszkania, uslugodawca.pocztaZamieszkania, uslugodawca.dataUrodzeniaNotariusza, uslugodawca.imieOjcaNotariusza, uslugodawca.imieMatkiNotariusza, uslugodawca.peselNotariusza, uslugodawca.UG01, uslugodawca.UG02, uslugodawca.UG03, uslugodawca.UG04, uslugodawca.UG05, uslugodawca.UG06) {
        }

        /// <summary>
        /// Prepares a value for a single-quoted MySQL string literal: backslashes are doubled
        /// first, then each quote gets a backslash, so a\b'c becomes a\\b\'c. The order matters,
        /// because escaping quotes first would let the second step double the backslash just added
        /// and leave the quote closing the literal. Null is returned unchanged.
        /// </summary>
        private static string Escape(string value) {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Builds the SQL for storing this object and wraps it in a Queries object; the choice
        /// between the two statements rests on id alone. The UPDATE branch names each column, so
        /// its order is free, and it matches the row by id_uslugodawcy written as a quoted number.
        /// </summary>
        public Queries Save() {
            // VALUES has no column list, so its 48 values must follow the table's column order
            // exactly. The first position gets an empty string instead of the id. The date is
            // written as yyyy-MM-dd, for example '1900-01-01' for the default.
            if (id == 0)
                return new Queries("INSERT INTO Uslugodawca VALUES ('','" + Escape(imie) + "','" + Escape(nazwisko) + "','" + Escape(nazwa) + "','" + Escape(ulica) + "','" + Escape(numerDomu) + "','" + Escape(numerLokalu) + "','" + Escape(kodPocztowy) + "','" + Escape(poczta) + "','" + Escape(miejscowosc) + "','" + Escape(gmina) + "','" + Escape(powiat) + "','" + Escape(wojewodztwo) + "','" + Escape(kraj) + "','" + Escape(adres) + "','" + Escape(nip) + "','" + Escape(regon) + "','" + Escape(numerKonta) + "','" + Escape(numerJednostki) + "','" + Escape(oznaczenieIO) + "','" + Escape(sciezkaZapisu) + "','" + Escape(sciezkaAplikacji) + "','" + Escape(przedrostekNumeruDokumentu) + "','" + Escape(miejscowoscKarty) + "','" + Escape(jednostkaKarty) + "','" + Escape(obywatelstwoPWDKarty) + "','" + Escape(krajPWDKarty) + "','" + Escape(krajPWJDKarty) + "','" + Escape(krajBKarty) + "','" + Escape(wojewodztwoZamieszkania) + "','" + Escape(powiatZamieszkania) + "','" + Escape(gminaZamieszkania) + "','" + Escape(ulicaZamieszkania) + "','" + Escape(nrDomuZamieszkania) + "','" + Escape(nrLokaluZamieszkania) + "','" + Escape(miejscowoscZamieszkania) + "','" + Escape(kodPocztowyZamieszkania) + "','" + Escape(pocztaZamieszkania) + "','" + dataUrodzeniaNotariusza.ToString("yyyy-MM-dd") + "','" + Escape(imieOjcaNotariusza) + "','" + Escape(imieMatkiNotariusza) + "','" + Escape(peselNotariusza) + "','" + Escape(UG01) + "','" + Escape(UG02) + "','" + Escape(UG03) + "','" + Escape(UG04) + "','" + Escape(UG05) + "','" + Escape(UG06) + "')");
            else
                return new Queries("UPDATE Uslugodawca SET imie='" + Escape(imie) + "',nazwisko='" + Escape(nazwisko) + "',nazwa='" + Escape(nazwa) + "',ulica='" + Escape(ulica) + "',numer_domu='" + Escape(numerDomu) + "',numer_lokalu='" + Escape(numerLokalu) + "',kod_pocztowy='" + Escape(kodPocztowy) + "',poczta='" + Escape(poczta) + "',miejscowosc='" + Escape(miejscowosc) + "',gmina='" + Escape(gmina) + "',powiat='" + Escape(powiat) + "',wojewodztwo='" + Escape(wojewodztwo) + "',kraj='" + Escape(kraj) + "',adres='" + Escape(adres) + "', nip='" + Escape(nip) + "',regon='" + Escape(regon) + "',numer_konta='" + Escape(numerKonta) + "',numer_jednostki_organizacyjnej='" + Escape(numerJednostki) + "',oznaczenie_instytucji_obowiazanej='" + Escape(oznaczenieIO) + "',sciezka_do_zapisu='" + Escape(sciezkaZapisu) + "',sciezka_do_aplikacji='" + Escape(sciezkaAplikacji) + "',przedrostek_numeru_dokumentu='" + Escape(przedrostekNumeruDokumentu) + "',miejscowosc_karty='" + Escape(miejscowoscKarty) + "',jednostka_karty='" + Escape(jednostkaKarty) + "',obywatelstwo_pwd_karty='" + Escape(obywatelstwoPWDKarty) + "',kraj_pwd_karty='" + Escape(krajPWDKarty) + "',kraj_pwjd_karty='" + Escape(krajPWJDKarty) + "',kraj_b_karty='" + Escape(krajBKarty) + "',wojewodztwo_zamieszkania='" + Escape(wojewodztwoZamieszkania) + "',powiat_zamieszkania='" + Escape(powiatZamieszkania) + "',gmina_zamieszkania='" + Escape(gminaZamieszkania) + "',ulica_zamieszkania='" + Escape(ulicaZamieszkania) + "',nr_domu_zamieszkania='" + Escape(nrDomuZamieszkania) + "',nr_lokalu_zamieszkania='" + Escape(nrLokaluZamieszkania) + "',miejscowosc_zamieszkania='" + Escape(miejscowoscZamieszkania) + "',kod_pocztowy_zamieszkania='" + Escape(kodPocztowyZamieszkania) + "',poczta_zamieszkania='" + Escape(pocztaZamieszkania) + "',data_urodzenia_notariusza='" + dataUrodzeniaNotariusza.ToString("yyyy-MM-dd") + "',imie_ojca_notariusza='" + Escape(imieOjcaNotariusza) + "',imie_matki_notariusza='" + Escape(imieMatkiNotariusza) + "',pesel_notariusza='" + Escape(peselNotariusza) + "',ug01='" + Escape(UG01) + "',ug02='" + Escape(UG02) + "',ug03='" + Escape(UG03) + "',ug04='" + Escape(UG04) + "',ug05='" + Escape(UG05) + "',ug06='" + Escape(UG06) + "' WHERE id_uslugodawcy='" + id.ToString() + "'");
        }
        /// <summary>
        /// Maps the current reader row by column name into the main constructor, so it works with
        /// any SELECT that returns all 48 columns, as both lookup overloads do. The id text goes
        /// through Convert.ToInt64, which throws on text that is not an integer. Every other column
        /// becomes a string via ToString, except the date, which Convertions.DateMToR converts. The
        /// caller must have advanced the reader to a row first.
        /// </summary>
        public static Uslugodawca Create(MySQLDataReader reader) {
            return new Uslugodawca(Convert.ToInt64(reader["id_uslugodawcy"].ToString()), reader["imie"].ToString(), reader["nazwisko"].ToString(), reader["nazwa"].ToString(), reader["ulica"].ToString(), reader["numer_domu"].ToString(), reader["numer_lokalu"].ToString(), reader["kod_pocztowy"].ToString(), reader["poczta"].ToString(), reader["miejscowosc"].ToString(), reader["gmina"].ToString(), reader["powiat"].ToString(), reader["wojewodztwo"].ToString(), reader["kraj"].ToString(), reader["adres"].ToString(), reader["nip"].ToString(), reader["regon"].ToString(), reader["numer_konta"].ToString(), reader["numer_jednostki_organizacyjnej"].ToString(), reader["oznaczenie_instytucji_obowiazanej"].ToString(), reader["sciezka_do_zapisu"].ToString(), reader["sciezka_do_aplikacji"].ToString(), reader["przedrostek_numeru_dokumentu"].ToString(), reader["miejscowosc_karty"].ToString(), reader["jednostka_karty"].ToString(), reader["obywatelstwo_pwd_karty"].ToString(), reader["kraj_pwd_karty"].ToString(), reader["kraj_pwjd_karty"].ToString(), reader["kraj_b_karty"].ToString(), reader["wojewodztwo_zamieszkania"].ToString(), reader["powiat_zamieszkania"].ToString(), reader["gmina_zamieszkania"].ToString(), reader["ulica_zamieszkania"].ToString(), reader["nr_domu_zamieszkania"].ToString(), reader["nr_lokalu_zamieszkania"].ToString(), reader["miejscowosc_zamieszkania"].ToString(), reader["kod_pocztowy_zamieszkania"].ToString(), reader["poczta_zamieszkania"].ToString(), Convertions.DateMToR(reader["data_urodzenia_notariusza"].ToString()), reader["imie_ojca_notariusza"].ToString(), reader["imie_matki_notariusza"].ToString(), reader["pesel_notariusza"].ToString(), reader["ug01"].ToString(), reader["ug02"].ToString(), reader["ug03"].ToString(), reader["ug04"].ToString(), reader["ug05"].ToString(), reader["ug06"].ToString());
        }
        /// <summary>
        /// Loads a record with no filter, using only the first row returned and ignoring any
        /// others. With an empty table it returns a default object with id 0, so a following Save
        /// produces an INSERT rather than an UPDATE.
        /// </summary>
        public static Uslugodawca Create() {
            try {
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca");
                // Read moves the reader onto the first row; without that call Create(reader) would
                // have no current row to read columns from.
                if (reader.Read())
                    return Create(reader);
                else
                    return new Uslugodawca();
            }
            catch (Exception e) {
                // Any exception from the query or the mapping reaches the caller, so a failure
                // never yields the default object.
                throw e;
            }
        }
        /// <summary>
        /// Loads one record by id. Unlike the parameterless overload, a missing row is an error
        /// rather than a default object.
        /// </summary>
        public static Uslugodawca Create(long id) {
            try {
                // The id is a long turned into text, so only digits and a possible minus sign
                // reach the WHERE clause.
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, ug01, ug02, ug03, ug04, ug05, ug06 FROM Uslugodawca WHERE id_uslugodawcy='" + id.ToString() + "'");
                // When no row matches, this raises ApplicationException with the id in its
                // message; the catch below passes it on with its type unchanged.
                if (reader.Read())
                    return Create(reader);
                else
                    throw new ApplicationException("Nie odnaleziono usługodawcy o id_uslugodawcy=" + id.ToString());
            }
            catch (Exception e) {
                // Rethrows whatever was caught, including the ApplicationException above, so
                // callers see both a missing id and database errors.
                throw e;
            }
        }
    }
}
