/*
 * Holds the next free numbers for several kinds of records, plus a register date, read from and
 * written back to the Ostatnie_id table under a MySQL write lock. Load takes the lock and reads
 * the values. The Update and Decrease methods change them only in memory and throw unless this
 * instance holds the lock. Save writes every value back and releases the lock, while Abort,
 * Dispose and the finalizer release it without writing. The expected order is therefore construct
 * with loading, update, then Save or Abort; CurrentData returns a snapshot that does not keep the
 * lock.
 */
using System;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
    public sealed class OstatnieId : IDisposable
    {
        private long czynnosc;
        private long oplata;
        private long klient;
        private long klientArchiwum;
        private long klientKasa;
        private long zalacznik;
        private long repertorium;
        private long akt;
        private long faktura;
        private long idKarty;
        private long rodzina;
        private DateTime data;
        /// <summary>
        /// True only between a successful LOCK TABLES issued by this instance and its matching
        /// UNLOCK TABLES; every method that changes or saves the counters checks it.
        /// </summary>
        private Boolean locked;

        #region Properties
        public long IdCzynnosci { get { return czynnosc; } set { czynnosc = value; } }
        public long IdOplaty { get { return oplata; } set { oplata = value; } }
        public long IdKlienta { get { return klient; } set { klient = value; } }
        public long IdKlientaArchiwum { get { return klientArchiwum; } set { klientArchiwum = value; } }
        public long IdKlientaKasy { get { return klientKasa; } set { klientKasa = value; } }
        public long IdZalacznika { get { return zalacznik; } set { zalacznik = value; } }
        public long NumerRepertorium { get { return repertorium; } set { repertorium = value; } }
        public long NumerAktu { get { return akt; } set { akt = value; } }
        public long NumerFaktury { get { return faktura; } set { faktura = value; } }
        public long IdKarty { get { return idKarty; } set { idKarty = value; } }
        public long RodzinaOplat { get { return rodzina; } set { rodzina = value; } }
        public DateTime DataRepertorium { get { return data; } set { data = value; } }
        #endregion Properties
        #region Basic Constructors
        public OstatnieId()
            : this(true)
        {
        }

        /// <summary>
        /// Every counter starts at 1 and the date at the current time; these values remain if load
        /// is false or the table has no row to read. With load true the constructor takes the table
        /// lock.
        /// </summary>
        public OstatnieId(bool load)
            : this(
                1, //czynnosc
                1, //oplata
                1, //klient
                1, //klientArchiwum
                1, //klientKasa
                1, //zalacznik
                1, //repertorium
                1, //akt
                1, //faktura
                1, //idKarty
                1, //rodzina
                DateTime.Now, //data
                load)
        {
        }

        /// <summary>
        /// Passes load as true, so the given values are replaced by the stored ones whenever a row
        /// exists.
        /// </summary>
        public OstatnieId(
            long czynnosc,
            long oplata,
            long klient,
            long klientArchiwum,
            long klientKasa,
            long zalacznik,
            long repertorium,
            long akt,
            long faktura,
            long idKarty,
            long rodzina,
            DateTime data)
            : this(czynnosc,
                    oplata,
                    klient,
                    klientArchiwum,
                    klientKasa,
                    zalacznik,
                    repertorium,
                    akt,
                    faktura,
                    idKarty,
                    rodzina,
                    data,
                    true)
        {
        }

        public OstatnieId(
            long czynnosc,
            long oplata,
            long klient,
            long klientArchiwum,
            long klientKasa,
            long zalacznik,
            long repertorium,
            long akt,
            long faktura,
            long idKarty,
            long rodzina,
            DateTime data,
            Boolean load)
        {
            this.czynnosc = czynnosc;
            this.oplata = oplata;
            this.klient = klient;
            this.klientArchiwum = klientArchiwum;
            this.klientKasa = klientKasa;
            this.zalacznik = zalacznik;
            this.repertorium = repertorium;
            this.akt = akt;
            this.faktura = faktura;
            this.idKarty = idKarty;
            this.rodzina = rodzina;
            this.data = data;
            this.locked = false;

            if (load)
            {
                Load();
            }
        }
        /// <summary>
        /// Copies the values only: load is false and locked starts false, so the copy cannot run
        /// Update or Save until its own Load takes the lock, which also overwrites the copied
        /// values if a row exists.
        /// </summary>
        public OstatnieId(OstatnieId last)
            : this(last.czynnosc,
                   last.oplata,
                   last.klient,
                   last.klientArchiwum,
                   last.klientKasa,
                   last.zalacznik,
                   last.repertorium,
                   last.akt,
                   last.faktura,
                   last.idKarty,
                   last.rodzina,
                   last.data,
                   false)
        {
        }
        #endregion Basic Constructors

        /// <summary>
        /// Both the finalizer and Dispose release the table lock if this instance still holds it;
        /// in-memory changes are discarded, not saved.
        /// </summary>
        ~OstatnieId()
        {
            Dispose();
        }
        public void Dispose()
        {
            Abort();
        }

        public void UpdateIdCzynnosci()
        {
            // Each Update method follows this pattern: it throws unless the lock is held, then
            // changes one counter in memory; nothing reaches the table until Save.
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.czynnosc++;
        }
        public void UpdateIdOplaty()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.oplata++;
        }
        public void UpdateIdKlienta()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.klient++;
        }
        public void UpdateIdKlientaArchiwum()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.klientArchiwum++;
        }
        public void UpdateIdKlientaKasy()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.klientKasa++;
        }
        public void UpdateIdZalacznika()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.zalacznik++;
        }
        public void UpdateNumerRepertorium()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.repertorium++;
        }
        public void UpdateNumerAktu()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.akt++;
        }
        public void UpdateNumerFaktury()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.faktura++;
        }
        /// <summary>
        /// The only method that lowers a counter; like the others it requires the lock.
        /// </summary>
        public void DecreaseNumerFaktury()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.faktura--;
        }
        public void UpdateIdKarty()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.idKarty++;
        }
        public void UpdateRodzinaOplat()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }
            this.rodzina++;
        }
        public void UpdateDataRepertorium()
        {
            if (!this.locked)
            {
                throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
            }

            // Moves the register date forward one day. When that crosses into a new year,
            // repertorium, akt and faktura restart at 1. For example, stepping from the last day
            // of one year to the first day of the next resets all three while the other counters
            // keep their values.
            DateTime old = this.data;
            this.data = this.data.AddDays(1);
            if (old.Year < data.Year)
            {
                this.repertorium = 1;
                this.akt = 1;
                this.faktura = 1;
            }
        }

        public void Load()
        {
            try
            {
                // While the WRITE lock is held, other sessions can neither read nor write the
                // table, so the values read here stay current until Save or Abort. If the query
                // below fails, the lock stays held until Abort or Dispose.
                LockTable();
                MySQLDataReader reader = DataBaseEx.Query("SELECT id_czynnosci, id_oplaty, id_klienta, id_klienta_archiwum, id_klienta_kasy, id_zalacznika, numer_repertorium, numer_aktu, numer_faktury, id_karty, rodzina_oplat, data_repertorium FROM Ostatnie_id");
                // Only the first row is read; with no row the fields keep their current values.
                // Each column goes through its string form, so a value that is not an integer
                // string makes Convert.ToInt64 throw FormatException.
                if (reader.Read())
                {
                    this.czynnosc = Convert.ToInt64(reader["id_czynnosci"].ToString());
                    this.oplata = Convert.ToInt64(reader["id_oplaty"].ToString());
                    this.klient = Convert.ToInt64(reader["id_klienta"].ToString());
                    this.klientArchiwum = Convert.ToInt64(reader["id_klienta_archiwum"].ToString());
                    this.klientKasa = Convert.ToInt64(reader["id_klienta_kasy"].ToString());
                    this.zalacznik = Convert.ToInt64(reader["id_zalacznika"].ToString());
                    this.repertorium = Convert.ToInt64(reader["numer_repertorium"].ToString());
                    this.akt = Convert.ToInt64(reader["numer_aktu"].ToString());
                    this.faktura = Convert.ToInt64(reader["numer_faktury"].ToString());
                    this.idKarty = Convert.ToInt64(reader["id_karty"].ToString());
                    this.rodzina = Convert.ToInt64(reader["rodzina_oplat"].ToString());
                    this.data = Convertions.DateMToR(reader["data_repertorium"].ToString());
                }
                reader.Close();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void Save()
        {
            try
            {
                // Refuses to write unless this instance holds the lock, so values are saved only
                // after a Load by the same instance.
                if (!this.locked)
                {
                    throw new Exception("OstatnieId: Tabela 'Ostatnie_id' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
                }

                // The UPDATE has no WHERE clause, so it sets these values on every row of
                // Ostatnie_id. The lock is released only after it succeeds, so a failing UPDATE
                // leaves the table locked until Abort or Dispose.
                DataBaseEx.Query("UPDATE Ostatnie_id SET "
                                + "id_czynnosci='" + this.czynnosc.ToString()
                                + "', id_oplaty='" + this.oplata.ToString()
                                + "', id_klienta='" + this.klient.ToString()
                                + "', id_klienta_archiwum='" + this.klientArchiwum.ToString()
                                + "', id_klienta_kasy='" + this.klientKasa.ToString()
                                + "', id_zalacznika='" + this.zalacznik.ToString()
                                + "', numer_repertorium='" + this.repertorium.ToString()
                                + "', numer_aktu='" + this.akt.ToString()
                                + "', numer_faktury='" + this.faktura.ToString()
                                + "', id_karty='" + this.idKarty.ToString()
                                + "', rodzina_oplat='" + this.rodzina.ToString()
                                + "', data_repertorium='" + Convertions.DateRToM(this.data) + "'");
                UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Releases the lock without saving. It has no effect if this instance does not hold the
        /// lock, so calling it after Save or more than once changes nothing.
        /// </summary>
        public void Abort()
        {
            try
            {
                UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The flag is set only after the LOCK TABLES query returns, so a failed lock attempt
        /// leaves locked false; calling this again while locked issues no query.
        /// </summary>
        private void LockTable()
        {
            try
            {
                if (!this.locked)
                {
                    DataBaseEx.Query(new string[] { "LOCK TABLES Ostatnie_id WRITE" });
                    this.locked = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Issues UNLOCK TABLES only when this instance set the lock; the flag is cleared after the
        /// query returns.
        /// </summary>
        private void UnlockTable()
        {
            try
            {
                if (this.locked)
                {
                    DataBaseEx.Query("UNLOCK TABLES");
                    this.locked = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Lists every counter on its own line, with the date in yyyy-MM-dd form.
        /// </summary>
        public override string ToString()
        {
            return
                "Id czynności: " + czynnosc.ToString()
                + "\nId opłaty: " + oplata.ToString()
                + "\nId klienta: " + klient.ToString()
                + "\nId klienta archiwum: " + klientArchiwum.ToString()
                + "\nId klienta kasy: " + klientKasa.ToString()
                + "\nId załącznika: " + zalacznik.ToString()
                + "\nNumer repertorium: " + repertorium.ToString()
                + "\nNumer aktu: " + akt.ToString()
                + "\nNumer faktury: " + faktura.ToString()
                + "\nId karty: " + idKarty.ToString()
                + "\nRodzina opłat: " + rodzina.ToString()
                + "\nData repertorium: " + data.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Loads the stored values, which briefly takes the lock, and releases it at once, giving a
        /// read-only snapshot; Update or Save on the result throws until Load is called again.
        /// </summary>
        public static OstatnieId CurrentData()
        {
            try
            {
                OstatnieId ret = new OstatnieId();
                ret.Abort();
                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
