/*
 * Reads and writes euro exchange rates stored one row per day in the kurs_euro table, with the
 * columns nr_tabeli, data and wartosc. The instance constructor loads a single day into read-only
 * properties. The static methods do the table work: they list one month as an editable DataTable,
 * save that table back, update, insert or delete single days, report the earliest and latest dates
 * and the row count, pad missing days with zero rows, and clear the table. Dates always go into
 * SQL as yyyy-MM-dd text, so the time of day is ignored everywhere. Most methods catch errors
 * themselves, show a message box and return a fallback value instead of throwing.
 */
using System;

namespace FENLETEC.Classes.DataBase
{
    public class KursEuro
    {
        #region Zmienne
        /// <summary>
        /// Table number of the loaded rate; -1 means no row was found for the requested day.
        /// </summary>
        private int nrTabeliMBP;
        private DateTime dataKursu;
        private double wartoscEURO;
        #endregion
        #region Właściwości
        public int NrTabeliMBP
        {
            get
            {
                return nrTabeliMBP;
            }
        }
        public DateTime DataKursu
        {
            get
            {
                return dataKursu;
            }
        }
        public double WartoscEURO
        {
            get
            {
                return wartoscEURO;
            }
        }
        #endregion
        #region Konstruktory
        /// <summary>
        /// Empty rate: table number -1, default DateTime and value 0, the same markers the loading
        /// constructor leaves when nothing matches.
        /// </summary>
        public KursEuro()
        {
            nrTabeliMBP = -1;
            dataKursu = new DateTime();
            wartoscEURO = 0;
        }
        public KursEuro(DateTime data)
        {
            string query = "";
            query = "SELECT nr_tabeli, data, wartosc " +
                "FROM kurs_euro " +
                "WHERE data='" + data.Date.ToString("yyyy-MM-dd") + "'";
            // Only the first returned row is used. If there is none, dataKursu and wartoscEURO
            // keep their default values and only the -1 marker shows the miss.
            MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query(query);
            if (reader.Read())
            {
                nrTabeliMBP = Convert.ToInt32(reader["nr_tabeli"].ToString());
                dataKursu = DateTime.Parse(reader["data"].ToString());
                wartoscEURO = Convertions.DoubleMToR(reader["wartosc"].ToString());
            }
            else
                nrTabeliMBP = -1;
            reader.Close();
        }
        #endregion
        #region Metody
        /// <summary>
        /// Sets the value for every row dated that day. An error is shown to the user rather than
        /// passed to the caller.
        /// </summary>
        public static void ZmienKurs(DateTime data, double wartosc)
        {
            try
            {
                DataBaseEx.Query(
                    "UPDATE kurs_euro SET wartosc = '" + Convertions.ToStringMySql(wartosc.ToString()) +
                    "' WHERE data ='" + data.Date.ToString("yyyy-MM-dd") + "'");
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + error.Message, "Błąd" , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns the earliest stored date. If the table is empty, MIN yields NULL, and that case
        /// and any error both give year 1, January 1, as the fallback.
        /// </summary>
        public static DateTime MinData()
        {
            try
            {
                MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT MIN(data) FROM kurs_euro");
                if (reader.Read())
                {
                    // The result column is named after the expression text, so it is looked up as
                    // "MIN(data)".
                    if (reader["MIN(data)"] != DBNull.Value)
                    {
                        return DateTime.Parse(reader["MIN(data)"].ToString());
                    }
                }

            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd Wczytywania minimalnej data kursu euro:\n\n" + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return new DateTime(1, 1, 1);
        }
        /// <summary>
        /// Same as MinData but for the latest date; the year-1 fallback is what WypelnijPustymi
        /// checks against.
        /// </summary>
        public static DateTime MaxData()
        {
            try
            {
                MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT MAX(data) FROM kurs_euro");
                if (reader.Read())
                {
                    if (reader["MAX(data)"] != DBNull.Value)
                    {
                        return DateTime.Parse(reader["MAX(data)"].ToString());
                    }
                }

            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return new DateTime(1, 1, 1);
        }
        /// <summary>
        /// Returns the number of rows with a date, or -1 if the query fails or returns no row.
        /// </summary>
        public static int LiczbaWpisow()
        {
            try
            {
                MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT COUNT(data) FROM kurs_euro");
                if (reader.Read())
                {
                    return Convert.ToInt32(reader["COUNT(data)"].ToString());
                }

            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return -1;
        }

        /// <summary>
        /// Loads every row of the given month, matched by the LIKE pattern 'yyyy-MM-%', sorted by
        /// date, into a table for the grid. Only column 3, the rate, is editable. SaveKursy reads
        /// columns 2 and 3 back by index, so the column order here must stay in step with it.
        /// </summary>
        public static System.Data.DataTable LoadKursy(DateTime data)
        {
            MySQLDriverCS.MySQLDataReader reader = DataBaseEx.Query("SELECT * FROM kurs_euro WHERE data LIKE('" + data.ToString("yyyy-MM") + "-%') ORDER BY data");
            System.Data.DataTable tabKurs = new System.Data.DataTable();

            tabKurs.Columns.Add("Lp.");
            tabKurs.Columns.Add("Nr. Tabeli NBP");
            tabKurs.Columns.Add("Data");
            tabKurs.Columns.Add("Kurs EURO");
            tabKurs.Columns.Add(" 5000 EU w PLN");
            tabKurs.Columns.Add("10000 EU w PLN");
            tabKurs.Columns.Add("15000 EU w PLN");
            tabKurs.Columns[0].DataType = System.Type.GetType("System.Int32");
            tabKurs.Columns[0].ReadOnly = true;
            tabKurs.Columns[1].DataType = System.Type.GetType("System.Int32");
            tabKurs.Columns[1].ReadOnly = true;
            tabKurs.Columns[2].DataType = System.Type.GetType("System.DateTime");
            tabKurs.Columns[2].ReadOnly = true;
            tabKurs.Columns[3].DataType = System.Type.GetType("System.Double");
            tabKurs.Columns[3].ReadOnly = false;
            tabKurs.Columns[4].DataType = System.Type.GetType("System.Double");
            tabKurs.Columns[4].ReadOnly = true;
            tabKurs.Columns[5].DataType = System.Type.GetType("System.Double");
            tabKurs.Columns[5].ReadOnly = true;
            tabKurs.Columns[6].DataType = System.Type.GetType("System.Double");
            tabKurs.Columns[6].ReadOnly = true;
            int i = 0;
            while (reader.Read())
            {
                // Lp. is a running number starting at 1, not a database id.
                i++;
                System.Data.DataRow row = tabKurs.NewRow();
                row[0] = i;
                row[1] = Convert.ToInt32(reader["nr_tabeli"].ToString());
                row[2] = DateTime.Parse(reader["data"].ToString());
                row[3] = Convertions.DoubleMToR(reader["wartosc"].ToString());
                // The three derived amounts are computed once, at load time, as rate × 5000, ×
                // 10000 and × 15000. For example, a rate of 4.30 gives 21500, 43000 and 64500.
                // Editing the rate later does not change them here.
                row[4] = (double)row[3] * 5000.0;
                row[5] = (double)row[3] * 10000.0;
                row[6] = (double)row[3] * 15000.0;
                tabKurs.Rows.Add(row);
            }
            return tabKurs;
        }

        /// <summary>
        /// Returns the first row's rate for that exact day as a decimal. The pattern has no
        /// wildcard, so LIKE acts as equality. It returns 0 when there is no row or the value
        /// cannot be converted.
        /// </summary>
        public static decimal Kurs(DateTime data, string valuta)
        {
            System.Data.DataSet ds = DataBaseEx.QueryDs("SELECT * FROM kurs_euro WHERE data LIKE('" + data.ToString("yyyy-MM-dd") + "')");
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    decimal result = Convertions.ToDecimalZMySql(ds.Tables[0].Rows[0]["wartosc"].ToString());
                    return result;
                }
                catch { }
            }
            return 0.0M;
        }

        /// <summary>
        /// Writes the rate in column 3 of every row that has a date back to the table. Commas are
        /// turned into dots so that a culture-formatted number such as 4,30 is sent to SQL as 4.30.
        /// </summary>
        public static void SaveKursy(System.Data.DataTable tabKurs)
        {
            string query = "";
            System.Data.DataRow rowKurs = tabKurs.NewRow();
            for (int i = 0; i < tabKurs.Rows.Count; i++)
            {
                rowKurs = tabKurs.Rows[i];
                if (rowKurs[2] != DBNull.Value)
                {
                    query = "UPDATE kurs_euro SET wartosc = '" + rowKurs[3].ToString().Replace(',', '.') + "' WHERE data LIKE('" + ((DateTime)rowKurs[2]).ToString("yyyy-MM-dd") + "') ";
                    DataBaseEx.Query(query);
                }
            }
        }

        /// <summary>
        /// Inserts positional values in column order: table number, date, rate. There is no try
        /// block, so errors reach the caller.
        /// </summary>
        public static void DodajDoBazy(int nrTab, DateTime data, double wartosc)
        {
            string query = "";
            query = "INSERT INTO kurs_euro VALUES(" +
                nrTab + ",'" +
                data.Date.ToString("yyyy-MM-dd") + "'," +
                Convertions.ToStringMySql(wartosc) +
                ")";
            DataBaseEx.Query(query);
        }
        /// <summary>
        /// Removes every row dated that day.
        /// </summary>
        public static void UsunZBazy(DateTime data)
        {
            try
            {
                DataBaseEx.Query(
                    "DELETE FROM kurs_euro WHERE data='" + data.Date.ToString("yyyy-MM-dd") + "'");
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Adds placeholder rows with table number 0 and value 0 for each day after the latest
        /// stored date, up to and including today. If the latest date is before 2005, including the
        /// year-1 fallback for an empty table, the run starts from 2005-01-02.
        /// </summary>
        public static void WypelnijPustymi()
        {
            try
            {
                DateTime minData = MaxData();
                if (minData.Year < 2005)
                    minData = new DateTime(2005, 1, 1);
                DateTime maxData = DateTime.Now;
                minData = minData.AddDays(1);

                while (minData.Date <= maxData.Date)
                {
                    DataBaseEx.Query("INSERT INTO kurs_euro VALUES(0,'" + minData.Date.ToString("yyyy-MM-dd") + "',0)");
                    minData = minData.AddDays(1);
                }
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas wypełniania kursu euro pustymi:\n\n" + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes every row whose table number is 0 or more, which includes the zero placeholders
        /// made by WypelnijPustymi.
        /// </summary>
        public static void UsunWszystko()
        {
            try
            {
                DataBaseEx.Query("DELETE FROM `kurs_euro` WHERE `nr_tabeli`>=0");
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd podczas usuwania kursu euro:\n\n" + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
