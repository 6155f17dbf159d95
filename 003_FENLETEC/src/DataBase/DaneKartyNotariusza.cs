/*
 * Keeps running counters numerRejestracji, numerPliku and numerKarty in the dane_karty_notariusza
 * table, with one row per idUslugodawcy value and date, and hands them out under a MySQL table
 * lock. Load takes a WRITE lock and reads the row for that date, or prepares default values when
 * there is no row. The Update and Decrement methods change the counters in memory and need that
 * lock; the first Update on a date with no row inserts it. Save writes the values back and
 * releases the lock, while Abort or Dispose release it without writing. The static Pobierz helpers
 * run Load, unlock at once and only read a counter.
 */
using System;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
    public sealed class DaneKartyNotariusza: IDisposable
    {
        #region Pola klasy
        // Pole tylko do odczytu z tabeli
        private Int64 idDanych;
        // Pola odczytywane i zapisywane do bazy danych
        private Int64 idUslugodawcy;
        private DateTime data;
        private Int64 numerRejestracji;
        private int numerPliku;
        private int numerKarty;
        // Flaga informujaca o tym czy zablokowana jest tabela
        private bool locked;
        #endregion Pola klasy

        #region Własciwosci
        public Int64 IdUslugodawcy
        {
            get { return idUslugodawcy; }
            set { idUslugodawcy = value; }
        }

        /// <summary>
        /// Read-only outside the class; only Load sets it, from the row or from the requested date.
        /// </summary>
        public DateTime Data
        {
            get { return data; }
        }

        public Int64 NumerRejestracji
        {
            get { return numerRejestracji; }
        }

        public int NumerPliku
        {
            get { return numerPliku; }
        }

        public int NumerKarty
        {
            get { return numerKarty; }
        }
        #endregion Własciwosci

        #region Konstruktory
        public DaneKartyNotariusza()
        {
            locked = false;
        }
        #endregion Konstruktory

        #region Destruktory
        /// <summary>
        /// Releases the table lock if this instance still holds it, just as Dispose does.
        /// </summary>
        ~DaneKartyNotariusza()
        {
            Dispose();
        }
        #endregion Destruktory

        #region Metody
        /// <summary>
        /// Only unlocks. Counter changes that were not written by Save are dropped.
        /// </summary>
        public void Dispose()
        {
            UnlockTable();
        }

        /// <summary>
        /// Raises the counter by one. Example: on a date with no row, Load sets it to 1, this call
        /// makes it 2 and SaveNew inserts the row with numer_rejestracji 2. A second call only
        /// raises it to 3 in memory until Save runs.
        /// </summary>
        public void UpdateNumerRejestracji()
        {
            try
            {
                // Sprawdza czy zablokowana jest tabela i wyrzuca wyjatek jesli nie
                CheckLock();

                numerRejestracji++;
                if (idDanych == 0)
                {
                    this.SaveNew();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Lowers the counter in memory only. If the row for the date has not been inserted
        /// (idDanych 0), it throws and leaves the counter unchanged.
        /// </summary>
        public void DecrementNumerRejestracji()
        {
            try
            {
                // Sprawdza czy zablokowana jest tabela i wyrzuca wyjatek jesli nie
                CheckLock();

                if (idDanych == 0)
                    throw new Exception("Nie można zmniejszyć Numeru Rejestracji Transakcji w podanym dniu!");

                numerRejestracji--;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adds liczba, which may be zero or negative, to the file counter. As in
        /// UpdateNumerRejestracji, the row is inserted on the first call for a new date, even when
        /// liczba is 0.
        /// </summary>
        public void UpdateNumerPliku(int liczba)
        {
            try
            {
                // Sprawdza czy zablokowana jest tabela i wyrzuca wyjatek jesli nie
                CheckLock();

                numerPliku += liczba;
                if (idDanych == 0)
                {
                    this.SaveNew();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adds liczba to the card counter. Save later copies this value to every row with the same
        /// idUslugodawcy.
        /// </summary>
        public void UpdateNumerKarty(int liczba)
        {
            try
            {
                // Sprawdza czy zablokowana jest tabela i wyrzuca wyjatek jesli nie
                CheckLock();

                numerKarty += liczba;
                if (idDanych == 0)
                {
                    this.SaveNew();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Zapisuje nowy wiersz w tabeli
        private void SaveNew()
        {
            try
            {
                // The new key is MAX(id_danych)+1. On an empty table MAX is NULL, so the value is
                // empty and the same query runs once more; an empty value again gives key 1. The
                // WRITE lock held since Load keeps other sessions from using the table between
                // this read and the INSERT.
                MySQLDataReader dr = DataBaseEx.Query("SELECT MAX(id_danych)+1 AS kolejne_id FROM dane_karty_notariusza");
                if (dr.Read())
                {
                    // Pobiera wartosc kolejnego id_danych w tabeli, a jesli jej nie ma (NULL, "") to ustawia na 1
                    if (dr["kolejne_id"] == null || dr["kolejne_id"].ToString() == "")
                    {
                        dr = DataBaseEx.Query("SELECT MAX(id_danych)+1 AS kolejne_id FROM dane_karty_notariusza");
                        if (dr.Read())
                        {
                            if (dr["kolejne_id"] == null || dr["kolejne_id"].ToString() == "")
                            {
                                idDanych = 1;
                            }
                            else
                            {
                                idDanych = Convert.ToInt64(dr["kolejne_id"].ToString());
                            }
                        }
                        else
                        {
                            dr.Close();
                            throw new Exception("DataBase/DataRejestracjiTransakcji: UpdateNumerRejestracji() - nie można odczytać wartości maksymalnej?");
                        }
                    }
                    else
                    {
                        idDanych = Convert.ToInt64(dr["kolejne_id"].ToString());
                    }

                    // Inserts all current values under the key just computed, so idDanych is no
                    // longer 0. Later Update calls skip this insert, and Save updates this row by
                    // id_danych.
                    DataBaseEx.Query("INSERT INTO dane_karty_notariusza SET id_danych='" + idDanych.ToString() +
                        "', id_uslugodawcy='" + idUslugodawcy.ToString() +
                        "', data='" + data.ToString("yyyy-MM-dd") +
                        "', numer_rejestracji='" + numerRejestracji.ToString() +
                        "', numer_pliku='" + numerPliku.ToString() +
                        "', numer_karty='" + numerKarty.ToString() + "'");
                    dr.Close();
                }
                else
                {
                    // Reached when the MAX query returns no row at all.
                    dr.Close();
                    throw new Exception("DataBase/DataRejestracjiTransakcji: UpdateNumerRejestracji() - nie można odczytać wartości maksymalnej?");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Every public method that changes counters or writes calls this first. Without a prior
        /// Load, they throw before changing anything.
        /// </summary>
        private void CheckLock()
        {
            if (!locked)
                throw new Exception("DataBase/DaneKartyNotariusza: Tabela 'dane_karty_notariusza' musi najpierw zostać zablokowana, w celu uniknięcia błędów indeksowania");
        }

        private void LockTable()
        {
            try
            {
                if (!locked)
                {
                    // A WRITE lock gives this session sole read and write access to the table
                    // until UNLOCK TABLES.
                    DataBaseEx.Query("LOCK TABLES dane_karty_notariusza WRITE");
                    locked = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void UnlockTable()
        {
            try
            {
                if (locked)
                {
                    // UNLOCK TABLES releases every table lock the session holds, not only this
                    // table's.
                    DataBaseEx.Query("UNLOCK TABLES");
                    locked = false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Ends a Load cycle without writing. Counter changes in memory are dropped, but a row that
        /// SaveNew already inserted stays in the table.
        /// </summary>
        public void Abort()
        { 
            try
            {
                this.UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Begins the cycle by locking the table, then fills the fields for the given date and id.
        /// The lock is still held when the method returns.
        /// </summary>
        public void Load(DateTime dataRejestracji, Int64 id)
        {
            try
            {
                // Blokuje tabele
                this.LockTable();

                MySQLDataReader dr = DataBaseEx.Query("SELECT id_danych, id_uslugodawcy, data, numer_rejestracji, numer_pliku, numer_karty FROM dane_karty_notariusza WHERE data='" + dataRejestracji.ToString("yyyy-MM-dd") + "' AND id_uslugodawcy='" + id.ToString() + "'");
                // Jesli danych nie ma to tworzy odpowiedni pod podana date
                if (dr.Read())
                {
                    idDanych = Convert.ToInt64(dr["id_danych"].ToString());
                    idUslugodawcy = Convert.ToInt64(dr["id_uslugodawcy"].ToString());
                    data = Convertions.DateMToR(dr["data"].ToString());
                    // Empty registration or file counters start at 1. numer_karty is converted
                    // directly.
                    if (dr["numer_rejestracji"] == null || dr["numer_rejestracji"].ToString() == "")
                        numerRejestracji = 1;
                    else
                        numerRejestracji = Convert.ToInt64(dr["numer_rejestracji"].ToString());
                    if (dr["numer_pliku"] == null || dr["numer_pliku"].ToString() == "")
                        numerPliku = 1;
                    else
                        numerPliku = Convert.ToInt32(dr["numer_pliku"].ToString());
                    numerKarty = Convert.ToInt32(dr["numer_karty"].ToString());
                }
                else
                {
                    // No row for this date: idDanych 0 marks it as not yet inserted, and both
                    // per-day counters start at 1. The card counter carries on from the highest
                    // numer_karty stored for this id on any date, or 1 if there is none. Example:
                    // if earlier days hold card numbers 4 and 7, the new day starts at 7.
                    idDanych = 0;
                    idUslugodawcy = id;
                    data = dataRejestracji;
                    numerRejestracji = 1;
                    numerPliku = 1;
                    dr = DataBaseEx.Query("SELECT MAX(numer_karty) AS ostatni_numer FROM dane_karty_notariusza WHERE id_uslugodawcy='" + id.ToString() + "'");
                    if (dr.Read())
                    {
                        if (dr["ostatni_numer"] == null || dr["ostatni_numer"].ToString() == "")
                            numerKarty = 1;
                        else
                            numerKarty = Convert.ToInt32(dr["ostatni_numer"].ToString());
                    }
                    else
                    {
                        dr.Close();
                        throw new Exception("DataBase/DaneKartyNotariusza: Błąd przy odczycie z bazy danych");
                    }
                }
                dr.Close();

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
                // Sprawdza czy zablokowana jest tabela i wyrzuca wyjatek jesli nie
                CheckLock();

                // Writes the values to the row found by Load or inserted by SaveNew. The
                // UnlockTable call that follows ends the cycle.
                DataBaseEx.Query("UPDATE dane_karty_notariusza SET data='" + data.ToString("yyyy-MM-dd") +
                    "', numer_rejestracji='" + numerRejestracji.ToString() +
                    "', numer_pliku='" + numerPliku.ToString() +
                    "', numer_karty='" + numerKarty.ToString() +
                    "' WHERE id_danych='" + idDanych.ToString() + "'");

                // Copies the current card counter to every row with the same idUslugodawcy. The
                // next Load for a new date reads MAX(numer_karty) and so continues from this
                // value.
                DataBaseEx.Query("UPDATE dane_karty_notariusza SET numer_karty='" + numerKarty.ToString() + "' WHERE id_uslugodawcy='" + idUslugodawcy.ToString() + "'");

                UnlockTable();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Read-only lookup: Load locks, UnlockTable releases at once, and the value is returned.
        /// For a date with no row this is the default 1, and nothing is inserted.
        /// </summary>
        public static Int64 PobierzNumerRejestracji(DateTime data, Int64 id)
        {
            try
            {
                DaneKartyNotariusza dkn = new DaneKartyNotariusza();
                dkn.Load(data, id);
                dkn.UnlockTable();
                return dkn.numerRejestracji;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same pattern. For a date with no row, this gives the highest card number stored for this
        /// id, or 1.
        /// </summary>
        public static int PobierzNumerKarty(DateTime data, Int64 idUslugodawcy)
        {
            try
            {
                DaneKartyNotariusza dkn = new DaneKartyNotariusza();
                dkn.Load(data, idUslugodawcy);
                dkn.UnlockTable();
                return dkn.numerKarty;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same pattern, returning the file counter, which is 1 for a date with no row.
        /// </summary>
        public static int PobierzNumerPliku(DateTime data, Int64 idUslugodawcy)
        {
            try
            {
                DaneKartyNotariusza dkn = new DaneKartyNotariusza();
                dkn.Load(data, idUslugodawcy);
                dkn.UnlockTable();
                return dkn.numerPliku;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Metody
    }
}
