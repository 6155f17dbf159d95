/*
 * Holds one fee and tax record whose fields mirror a row of the Oplata table: amounts as doubles,
 * five inclusion flags kept as "Y"/"N" text but exposed as bools, and the long ids of the clients
 * linked to each flag, plus a payer id. Create gets records from the database, either by querying
 * one row by id or by mapping the current row of an open reader through the full constructor. Save
 * wraps SQL text in a Queries object: with the id still zero it takes a new id from an OstatnieId
 * counter and builds an INSERT, otherwise an UPDATE. Comparison, equality and hashing rest on the
 * id alone.
 */
using System;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
	public sealed class Oplata : IComparable
	{
		#region Zmienne

		/// <summary>
		/// Zero marks a record not yet stored: Save(OstatnieId, long) replaces it with the next
		/// counter value, Equals never matches it, and the copy constructor with same false resets
		/// the copy to it.
		/// </summary>
		private long id;
		private double wartoscPrzedmiotu;
		private int grupaPodatkowa;
		private double podatekOdSpadkowIDarowizn;
        private double stawkaPodatku;
		private double podatekOdCzynnosciCywilnoprawnych;
		private double oplataSkarbowa;
		private double oplataSadowa;
		private double oplataZaDrukKsiegiWieczystej;
		private double wynagrodzenieNotariusza;
		private double podatekVAT;
		private double wplatyNaRachunkiDysponentow;
		/// <summary>
		/// The five inclusion flags hold the exact text written to and read from the
		/// do_zestawienia_* columns. The bool properties read only "Y" as true, so "N", lower-case
		/// "y", an empty string or null all read as false.
		/// </summary>
		private string doZestawieniaSD;
		private string doZestawieniaPCC;
		private string doZestawieniaUG;
        private string doZestawieniaOS;
        private string doZestawieniaODKW;
        /// <summary>
        /// Client ids for each flag, written to and read from the id_klienta_do_* columns; the
        /// parameterless constructor sets them to zero.
        /// </summary>
        private long powiazanieKlientSD;
        private long powiazanieKlientPCC;
        private long powiazanieKlientUG;
        private long powiazanieKlientOS;
        private long powiazanieKlientODKW;
        /// <summary>
        /// Stored in id_klienta_pl_os. It is kept apart from klientPlatnikOS below, and nothing in
        /// this class loads that object from this id.
        /// </summary>
        private long powiozaniePlatnikOS;
        /// <summary>
        /// Only the property and the copy constructor set this object. Create leaves it null, and
        /// Save puts none of it into the SQL.
        /// </summary>
        private KlientArchiwum klientPlatnikOS = null;

		#endregion

		#region Właściwości

        public long IdOplaty
        {
            get { return this.id; }
            set { this.id = value; }
        }

		public double WartoscPrzedmiotu
		{
			get { return this.wartoscPrzedmiotu; }
			set { this.wartoscPrzedmiotu = value; }
		}

		public int GrupaPodatkowa
		{
			get { return this.grupaPodatkowa; }
			set { this.grupaPodatkowa = value; }
		}

		public double PodatekOdSpadkowIDarowizn
		{
			get { return this.podatekOdSpadkowIDarowizn; }
			set { this.podatekOdSpadkowIDarowizn = value; }
		}

        public double StawkaPodatku
        {
            get { return this.stawkaPodatku; }
            set { this.stawkaPodatku = value; }
        }

		public double PodatekOdCzynnosciCywilnoprawnych
		{
			get { return this.podatekOdCzynnosciCywilnoprawnych; }
			set { this.podatekOdCzynnosciCywilnoprawnych = value; }
		}

		public double OplataSkarbowa
		{
			get { return this.oplataSkarbowa; }
			set { this.oplataSkarbowa = value; }
		}

		public double OplataSadowa
		{
			get { return this.oplataSadowa; }
			set { this.oplataSadowa = value; }
		}

		public double OplataZaDrukKsiegiWieczystej
		{
			get { return this.oplataZaDrukKsiegiWieczystej; }
			set { this.oplataZaDrukKsiegiWieczystej = value; }
		}

		public double WynagrodzenieNotariusza
		{
			get { return this.wynagrodzenieNotariusza; }
			set { this.wynagrodzenieNotariusza = value; }
		}

		public double PodatekVAT
		{
			get { return this.podatekVAT; }
			set { this.podatekVAT = value; }
		}

		public double WplatyNaRachunkiDysponentow
		{
			get { return this.wplatyNaRachunkiDysponentow; }
			set { this.wplatyNaRachunkiDysponentow = value; }
		}

		public bool DoZestawieniaSD
		{
			// The setter always writes "Y" or "N", so after a set the field holds one of those two
			// values. The full constructor can still store any other text.
			get { return (this.doZestawieniaSD == "Y" ? true : false); }
			set { this.doZestawieniaSD = (value == true ? "Y" : "N"); }
		}

		public bool DoZestawieniaPCC
		{
			get { return (this.doZestawieniaPCC == "Y" ? true : false); }
			set { this.doZestawieniaPCC = (value == true ? "Y" : "N"); }
		}

		public bool DoZestawieniaUG
		{
			get { return (this.doZestawieniaUG == "Y" ? true : false); }
			set { this.doZestawieniaUG = (value == true ? "Y" : "N"); }
		}

        public bool DoZestawieniaOS
        {
            get { return (this.doZestawieniaOS == "Y" ? true : false); }
            set { this.doZestawieniaOS = (value == true ? "Y" : "N"); }
        }

        public bool DoZestawieniaODKW
        {
            get { return (this.doZestawieniaODKW == "Y" ? true : false); }
            set { this.doZestawieniaODKW = (value == true ? "Y" : "N"); }
        }

        public long PowiazanieKlientSD
        {
            get { return this.powiazanieKlientSD; }
            set { this.powiazanieKlientSD = value; }
        }

        public long PowiazanieKlientPCC
        {
            get { return this.powiazanieKlientPCC; }
            set { this.powiazanieKlientPCC = value; }
        }

        public long PowiazanieKlientUG
        {
            get { return this.powiazanieKlientUG; }
            set { this.powiazanieKlientUG = value; }
        }

        public long PowiazanieKlientOS
        {
            get { return this.powiazanieKlientOS; }
            set { this.powiazanieKlientOS = value; }
        }

        public long PowiazanieKlientODKW
        {
            get { return this.powiazanieKlientODKW; }
            set { this.powiazanieKlientODKW = value; }
        }

        public long PlatnikOS
        {
            get {return this.powiozaniePlatnikOS;}
            set {this.powiozaniePlatnikOS = value;}
        }

        public KlientArchiwum KlientPlatnikOS
        {
            get { return this.klientPlatnikOS; }
            set { this.klientPlatnikOS = value; }
        }

		#endregion

		#region Konstruktory

		/// <summary>
		/// Every amount and id is zero, every flag "N" and klientPlatnikOS null, so a new record
		/// counts as unsaved and is included in no statement.
		/// </summary>
		public Oplata()
			: this(0, 0.00, 0, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, "N", "N", "N", "N", "N", 0, 0, 0, 0, 0, 0)
		{
		}
		/// <summary>
		/// Stores each argument unchanged, with no checks. Create passes the raw column text for
		/// the flags, so they keep whatever the row held.
		/// </summary>
		public Oplata(long id, double wartoscPrzedmiotu, int grupaPodatkowa, double podatekOdSpadkowIDarowizn, double stawkaPodatku,
			double podatekOdCzynnosciCywilnoprawnych, double oplataSkarbowa, double oplataSadowa,
			double oplataZaDrukKsiegiWieczystej, double wynagrodzenieNotariusza, double podatekVAT, double wplatyNaRachunkiDysponentow,
				string doZestawieniaSD, string doZestawieniaPCC, string doZestawieniaUG, string doZestawieniaOS, string doZestawieniaODKW,
                    long powiazanieKlientSD, long powiazanieKlientPCC, long powiazanieKlientUG, long powiazanieKlientOS, 
                        long powiazanieKlientODKW, long powiozaniePlatnikOS)
		{
			this.id = id;
            this.wartoscPrzedmiotu = wartoscPrzedmiotu;
            this.grupaPodatkowa = grupaPodatkowa;
			this.podatekOdSpadkowIDarowizn = podatekOdSpadkowIDarowizn;
            this.stawkaPodatku = stawkaPodatku;
            this.podatekOdCzynnosciCywilnoprawnych = podatekOdCzynnosciCywilnoprawnych;
			this.oplataSkarbowa = oplataSkarbowa;
			this.oplataSadowa = oplataSadowa;
			this.oplataZaDrukKsiegiWieczystej = oplataZaDrukKsiegiWieczystej;
			this.wynagrodzenieNotariusza = wynagrodzenieNotariusza;
			this.podatekVAT = podatekVAT;
			this.wplatyNaRachunkiDysponentow = wplatyNaRachunkiDysponentow;
			this.doZestawieniaSD = doZestawieniaSD;
			this.doZestawieniaPCC = doZestawieniaPCC;
			this.doZestawieniaUG = doZestawieniaUG;
            this.doZestawieniaOS = doZestawieniaOS;
            this.doZestawieniaODKW = doZestawieniaODKW;
            this.powiazanieKlientSD = powiazanieKlientSD;
            this.powiazanieKlientPCC = powiazanieKlientPCC;
            this.powiazanieKlientUG = powiazanieKlientUG;
            this.powiazanieKlientOS = powiazanieKlientOS;
            this.powiazanieKlientODKW = powiazanieKlientODKW;
            this.powiozaniePlatnikOS = powiozaniePlatnikOS;
		}
		/// <summary>
		/// Copies every field, including the klientPlatnikOS reference, so both records point to
		/// the same KlientArchiwum object. With same false the id becomes 0, so the next
		/// Save(OstatnieId, long) gives the copy a fresh id and an INSERT instead of overwriting
		/// the source row.
		/// </summary>
		public Oplata(Oplata oplata, bool same)
		{
			if (same)
                this.id = oplata.id;
			else
                this.id = 0;
			this.wartoscPrzedmiotu = oplata.wartoscPrzedmiotu;
            this.grupaPodatkowa = oplata.grupaPodatkowa;
			this.podatekOdSpadkowIDarowizn = oplata.podatekOdSpadkowIDarowizn;
			this.podatekOdCzynnosciCywilnoprawnych = oplata.podatekOdCzynnosciCywilnoprawnych;
			this.oplataSkarbowa = oplata.oplataSkarbowa;
			this.oplataSadowa = oplata.oplataSadowa;
			this.oplataZaDrukKsiegiWieczystej = oplata.oplataZaDrukKsiegiWieczystej;
			this.wynagrodzenieNotariusza = oplata.wynagrodzenieNotariusza;
			this.podatekVAT = oplata.podatekVAT;
			this.wplatyNaRachunkiDysponentow = oplata.wplatyNaRachunkiDysponentow;
			this.doZestawieniaSD = oplata.doZestawieniaSD;
			this.doZestawieniaPCC = oplata.doZestawieniaPCC;
			this.doZestawieniaUG = oplata.doZestawieniaUG;
            this.doZestawieniaOS = oplata.doZestawieniaOS;
            this.doZestawieniaODKW = oplata.doZestawieniaODKW;
            this.stawkaPodatku = oplata.stawkaPodatku;
            this.powiazanieKlientSD = oplata.powiazanieKlientSD;
            this.powiazanieKlientPCC = oplata.powiazanieKlientPCC;
            this.powiazanieKlientUG = oplata.powiazanieKlientUG;
            this.powiazanieKlientOS = oplata.powiazanieKlientOS;
            this.powiazanieKlientODKW = oplata.powiazanieKlientODKW;
            this.powiozaniePlatnikOS = oplata.powiozaniePlatnikOS;
            this.klientPlatnikOS = oplata.klientPlatnikOS;
		}
		/// <summary>
		/// Keeps the id, so the copy equals the source and saving it updates the same row.
		/// </summary>
		public Oplata(Oplata oplata)
			: this(oplata, true)
		{
		}

		#endregion

		#region Operacje

		/// <summary>
		/// Orders by id alone, e.g. id 3 sorts before id 7, and two unsaved records (id 0) compare
		/// as 0. A null or non-Oplata argument throws a plain Exception instead of taking part in
		/// the sort.
		/// </summary>
		public int CompareTo(object obj)
		{
            if (obj == null)
                throw new Exception("Oplata: Nie zainicjowana zmienna 'obj'");
            if (!(obj is Oplata))
                throw new Exception("Oplata: Zmienna 'obj' nie jest typu 'Oplata'");

            Oplata o = (Oplata)obj;
            if (id == o.id)
                return 0;
            if (id < o.id)
                return -1;

			return 1;
		}

		/// <summary>
		/// Returns true only when both ids match and are non-zero. Two unsaved records are
		/// therefore never equal, and an unsaved record does not equal even itself. A null or
		/// non-Oplata argument throws instead of returning false.
		/// </summary>
		public override bool Equals(object obj)
		{
            if (obj == null)
                throw new Exception("Oplata: Nie zainicjowana zmienna 'obj'");
            if (!(obj is Oplata))
                throw new Exception("Oplata: Zmienna 'obj' nie jest typu 'Oplata'");

            Oplata o = (Oplata)obj;
            if (id == o.id && id != 0)
                return true;

            return false;
		}

		/// <summary>
		/// The id is the hash, e.g. id 42 gives 42. An id outside the int range makes
		/// Convert.ToInt32 throw OverflowException, which is caught here so the hash becomes 0.
		/// </summary>
		public override int GetHashCode()
		{
			int ret;
			try
			{
				ret = Convert.ToInt32(this.id);
			}
			catch
			{
				ret = 0;
			}

			return ret;
		}
		public static bool operator == (Oplata a, Oplata b)
		{
			// The object casts compare references without calling this operator again. Both null
			// gives true, and exactly one null gives false.
			if ((object)a == null || (object)b == null)
				return (object)a == (object)b;
			// Any exception from Equals maps to false here. Two unsaved records with id 0 compare
			// unequal, because Equals rejects a zero id.
			try
			{
				return a.Equals(b);
			}
			catch
			{
				return false;
			}
		}
		public static bool operator != (Oplata a, Oplata b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Adds the seven charge fields in the return line and leaves out wartoscPrzedmiotu,
		/// stawkaPodatku and wplatyNaRachunkiDysponentow. For example, oplataSadowa 100,
		/// wynagrodzenieNotariusza 500 and podatekVAT 115, with the rest zero, give 715.
		/// </summary>
		public double SumaOplat()
		{
			return oplataSadowa + wynagrodzenieNotariusza + podatekVAT + podatekOdSpadkowIDarowizn + podatekOdCzynnosciCywilnoprawnych + oplataZaDrukKsiegiWieczystej + oplataSkarbowa;
		}

		public override string ToString()
		{
			// Builds a multi-line text for display. Amounts use format "F", fixed point with the
			// current culture's default number of decimals; flags appear as their raw Y/N text,
			// and client ids as plain numbers.
			return "Dane opłaty:" +
				"\n\nId opłaty: " + id.ToString() + 
				"\nWartość przedmiotu: " + wartoscPrzedmiotu.ToString("F") +
				"\nGrupa podatkowa: " + grupaPodatkowa.ToString() +
				"\nPodatek od spadków i darowizn: " + podatekOdSpadkowIDarowizn.ToString("F") +
                "\nStawka podatku: " + stawkaPodatku.ToString("F") +
				"\nPodatek od czynności cywilnoprawnych: " + podatekOdCzynnosciCywilnoprawnych.ToString("F") +
				"\nOpłata skarbowa: " + oplataSkarbowa.ToString("F") +
				"\nOpłata sądowa: " + oplataSadowa.ToString("F") +
				"\nOpłata za druk księgi wieczystej: " + oplataZaDrukKsiegiWieczystej.ToString("F") +
				"\nWynagrodzenie notariusza: " + wynagrodzenieNotariusza.ToString("F") +
				"\nPodatek VAT: " + podatekVAT.ToString("F") +
				"\nWpłaty na rachunki dysponentów: " + wplatyNaRachunkiDysponentow.ToString("F") +
				"\nUwzględniana w zestawieniu SD: " + doZestawieniaSD +
				"\nUwzględniana w zestawieniu PCC: " + doZestawieniaPCC +
				"\nUwzględniana w zestawieniu UG: " + doZestawieniaUG +
                "\nUwzględniana w zestawieniu OS: " + doZestawieniaOS +
                "\nUwzględniana w zestawieniu ODKW: " + doZestawieniaODKW +
                "\nId klienta powiązanego z SD: " + powiazanieKlientSD +
                "\nId klienta powiązanego z PCC: " + powiazanieKlientPCC +
                "\nId klienta powiązanego z UG: " + powiazanieKlientUG +
                "\nId klienta powiązanego z OS: " + powiazanieKlientOS +
                "\nId klienta powiązanego z ODKW: " + powiazanieKlientODKW +
                "\nId klienta płatnika OS" + powiozaniePlatnikOS;
		}
		#endregion

		#region Metody statyczne

        /// <summary>
        /// For an unsaved record, the current last.IdOplaty becomes this record's id, and only then
        /// is the counter advanced with UpdateIdOplaty. The new id is set on this object here,
        /// whatever later happens to the returned query. A record with a non-zero id produces an
        /// UPDATE of its row. In both cases idCzynnosci goes into id_czynnosci.
        /// </summary>
        public Queries Save(OstatnieId last, long idCzynnosci)
        {
            try
            {
                if (this.id == 0)
                {
                    this.id = last.IdOplaty;
                    last.UpdateIdOplaty();
                    return Save(true, idCzynnosci);
                }
                else
                    return Save(false, idCzynnosci);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Builds the SQL by string concatenation, with every value in single quotes. The INSERT
        /// lists no columns, so its values, in the order written below, must match the table's
        /// column order. The UPDATE names each column and selects the row by id_oplaty. Each amount
        /// goes through ToString("F") and then Convertions.ToStringMySql.
        /// </summary>
        private Queries Save(bool insert, long idCzynnosci)
        {
            if (insert)
                return new Queries(
                    "INSERT INTO Oplata VALUES ('" + this.id.ToString() + "','" + idCzynnosci.ToString() + "','" +
                    Convertions.ToStringMySql(wartoscPrzedmiotu.ToString("F")) + "','" +
                    this.grupaPodatkowa.ToString() + "','" +
                    Convertions.ToStringMySql(podatekOdSpadkowIDarowizn.ToString("F")) + "','" +
                    Convertions.ToStringMySql(stawkaPodatku.ToString("F")) + "','" +
                    Convertions.ToStringMySql(podatekOdCzynnosciCywilnoprawnych.ToString("F")) + "','" +
                    Convertions.ToStringMySql(oplataSkarbowa.ToString("F")) + "','" +
                    Convertions.ToStringMySql(oplataSadowa.ToString("F")) + "','" +
                    Convertions.ToStringMySql(oplataZaDrukKsiegiWieczystej.ToString("F")) + "','" +
                    Convertions.ToStringMySql(wynagrodzenieNotariusza.ToString("F")) + "','" +
                    Convertions.ToStringMySql(podatekVAT.ToString("F")) + "','" +
                    Convertions.ToStringMySql(wplatyNaRachunkiDysponentow.ToString("F")) + "','" +
                    this.doZestawieniaSD + "','" +
                    this.doZestawieniaPCC + "','" +
                    this.doZestawieniaUG + "','" +
                    this.doZestawieniaOS + "','" +
                    this.doZestawieniaODKW + "','" +
                    this.powiazanieKlientSD + "','" +
                    this.powiazanieKlientPCC + "','" +
                    this.powiazanieKlientUG + "','" +
                    this.powiazanieKlientOS + "','" +
                    this.powiazanieKlientODKW + "','" +
                    this.powiozaniePlatnikOS + "')");
            else
                return new Queries("UPDATE Oplata SET id_czynnosci='" + idCzynnosci.ToString() + "', wartosc_przedmiotu='" +
                    Convertions.ToStringMySql(wartoscPrzedmiotu.ToString("F")) + "', grupa_podatkowa='" +
                    this.grupaPodatkowa.ToString() + "', podatek_od_spadkow_i_darowizn='" +
                    Convertions.ToStringMySql(podatekOdSpadkowIDarowizn.ToString("F")) + "', stawka_podatku='" +
                    Convertions.ToStringMySql(stawkaPodatku.ToString("F")) + "', podatek_od_czynnosci_cywilnoprawnych='" +
                    Convertions.ToStringMySql(podatekOdCzynnosciCywilnoprawnych.ToString("F")) + "', oplata_skarbowa='" +
                    Convertions.ToStringMySql(oplataSkarbowa.ToString("F")) + "', oplata_sadowa='" +
                    Convertions.ToStringMySql(oplataSadowa.ToString("F")) + "', oplata_za_druk_ksiegi_wieczystej='" +
                    Convertions.ToStringMySql(oplataZaDrukKsiegiWieczystej.ToString("F")) + "', wynagrodzenie_notariusza='" +
                    Convertions.ToStringMySql(wynagrodzenieNotariusza.ToString("F")) + "', podatek_vat='" +
                    Convertions.ToStringMySql(podatekVAT.ToString("F")) + "', wplaty_na_rachunki_dysponentow='" +
                    Convertions.ToStringMySql(wplatyNaRachunkiDysponentow.ToString("F")) + "', do_zestawienia_sd='" +
                    this.doZestawieniaSD + "', do_zestawienia_pcc='" +
                    this.doZestawieniaPCC + "', do_zestawienia_ug='" +
                    this.doZestawieniaUG + "', do_zestawienia_os='" +
                    this.doZestawieniaOS + "', do_zestawienia_odkw='" +
                    this.doZestawieniaODKW + "', id_klienta_do_sd='" +
                    this.powiazanieKlientSD.ToString() + "', id_klienta_do_pcc='" +
                    this.powiazanieKlientPCC.ToString() + "', id_klienta_do_ug='" +
                    this.powiazanieKlientUG.ToString() + "', id_klienta_do_os='" +
                    this.powiazanieKlientOS.ToString() + "', id_klienta_do_odkw='" +
                    this.powiazanieKlientODKW.ToString() + "', id_klienta_pl_os='" +
                    this.powiozaniePlatnikOS.ToString() + "' WHERE id_oplaty='" + this.id.ToString() + "'");
        }


        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read. Integer
        /// columns go through Convert.ToInt64 or ToInt32 on their text, which throws
        /// FormatException for non-numeric text such as an empty string. Amounts go through
        /// Convertions.DoubleMToR. id_czynnosci is not read, and klientPlatnikOS stays null.
        /// </summary>
        public static Oplata Create(MySQLDataReader reader)
        {
            try
            {
                return new Oplata(
                    System.Convert.ToInt64(reader["id_oplaty"].ToString()),
                    Convertions.DoubleMToR(reader["wartosc_przedmiotu"].ToString()),
                    System.Convert.ToInt32(reader["grupa_podatkowa"].ToString()),
                    Convertions.DoubleMToR(reader["podatek_od_spadkow_i_darowizn"].ToString()),
                    Convertions.DoubleMToR(reader["stawka_podatku"].ToString()),
                    Convertions.DoubleMToR(reader["podatek_od_czynnosci_cywilnoprawnych"].ToString()),
                    Convertions.DoubleMToR(reader["oplata_skarbowa"].ToString()),
                    Convertions.DoubleMToR(reader["oplata_sadowa"].ToString()),
                    Convertions.DoubleMToR(reader["oplata_za_druk_ksiegi_wieczystej"].ToString()),
                    Convertions.DoubleMToR(reader["wynagrodzenie_notariusza"].ToString()),
                    Convertions.DoubleMToR(reader["podatek_vat"].ToString()),
                    Convertions.DoubleMToR(reader["wplaty_na_rachunki_dysponentow"].ToString()),
                    reader["do_zestawienia_sd"].ToString(),
                    reader["do_zestawienia_pcc"].ToString(),
                    reader["do_zestawienia_ug"].ToString(),
                    reader["do_zestawienia_os"].ToString(),
                    reader["do_zestawienia_odkw"].ToString(),
                    System.Convert.ToInt64(reader["id_klienta_do_sd"].ToString()),
                    System.Convert.ToInt64(reader["id_klienta_do_pcc"].ToString()),
                    System.Convert.ToInt64(reader["id_klienta_do_ug"].ToString()),
                    System.Convert.ToInt64(reader["id_klienta_do_os"].ToString()),
                    System.Convert.ToInt64(reader["id_klienta_do_odkw"].ToString()),
                    System.Convert.ToInt64(reader["id_klienta_pl_os"].ToString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

        /// <summary>
        /// Selects the row with the given id_oplaty and maps only the first row read through
        /// Create(reader), which ignores the selected id_czynnosci. When no row comes back, the
        /// reader is closed and an Exception naming the id is thrown.
        /// </summary>
        public static Oplata Create(long id)
        {
            try
            {
                Oplata retVal;
                MySQLDataReader reader = DataBaseEx.Query("SELECT " +
                    "id_oplaty, " +
                    "id_czynnosci, " +
                    "wartosc_przedmiotu, " +
                    "grupa_podatkowa, " +
                    "podatek_od_spadkow_i_darowizn, " +
                    "stawka_podatku, " +
                    "podatek_od_czynnosci_cywilnoprawnych, " +
                    "oplata_skarbowa, " +
                    "oplata_sadowa, " +
                    "oplata_za_druk_ksiegi_wieczystej, " +
                    "wynagrodzenie_notariusza, " +
                    "podatek_vat, " +
                    "wplaty_na_rachunki_dysponentow, " +
                    "do_zestawienia_sd, " +
                    "do_zestawienia_pcc, " +
                    "do_zestawienia_ug, " +
                    "do_zestawienia_os, " +
                    "do_zestawienia_odkw, " +
                    "id_klienta_do_sd, " +
                    "id_klienta_do_pcc, " +
                    "id_klienta_do_ug, " +
                    "id_klienta_do_os, " +
                    "id_klienta_do_odkw, " +
                    "id_klienta_pl_os " +
                    "FROM oplata " +
                    "WHERE id_oplaty='" + id.ToString() + "'");

                if (reader.Read())
                {
                    retVal = Oplata.Create(reader);
                }
                else
                {
                    // Closed here because the Close after the if is skipped once the exception is
                    // thrown.
                    reader.Close();
                    throw new Exception("Oplata: Błąd odczytu danych oplaty o id równym '" + id.ToString() + "'");
                }
                reader.Close();

                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		#endregion
	}
}
