/*
 * Holds one file attachment of a deed, stored in zalacznik rows keyed by id_czynnosci, as a name,
 * comment, size and bytes. An attachment is either created from a local file with id 0, or loaded
 * from the table in two steps: first the metadata, then the blob. ZapiszDoBazy chooses between
 * update and insert by that id and takes new ids from OstatnieId. In both cases it then writes the
 * blob in a separate statement. File names are stored with '/' separators and turned into the
 * local separator on load.
 */
using System;
using System.Text;
using MySQLDriverCS;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace FENLETEC.Classes.DataBase
{
    // Klasa obsługuje Załączniki z tabeli załącznik
    public class Zalacznik
    {
        #region Pola prywatne klasy

        /// <summary>
        /// 0 means the attachment is not yet in the table; ZapiszDoBazy and UsunZBazy branch on
        /// this value.
        /// </summary>
        private int id;
        private int idCzynnosci;
        private string nazwa;
        /// <summary>
        /// This is the byte count of daneBinarne; reads and writes use it as the length instead of
        /// the array length.
        /// </summary>
        private int rozmiar;
        private string komentarz;
        private Byte[] daneBinarne;

        /// <summary>
        /// The stream is opened and closed within a single constructor or method call.
        /// </summary>
        private FileStream strumienPliku;


        #endregion Pola prywatne klasy

        #region Wlasciwosci klasy
        public string Nazwa
        {
            get { return nazwa; }
        }
        public int Rozmiar
        {
            get { return rozmiar; }
        }
        public string Komentarz
        {
            get { return komentarz; }
        }

        #endregion Wlasciwosci klasy

        #region Konstruktory klasy

        // Tworzenie klasy z pliku (załącznik nowy)
        public Zalacznik(string sciezka)
        {
            id = 0;
            idCzynnosci = 0;
            komentarz = "";
            // The full path becomes the name; it is stored that way and comes back equal to it on
            // load, as the tests check.
            nazwa = sciezka;

            // FileShare.ReadWrite lets the file be read while another program has it open for
            // writing.
            strumienPliku = new FileStream(sciezka, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // Casting Length to int limits the size to int.MaxValue bytes.
            rozmiar = (int)strumienPliku.Length;
            daneBinarne = new Byte[rozmiar];
            strumienPliku.Read(daneBinarne, 0, rozmiar);
            strumienPliku.Close();
        }
        // Wczytywanie załącznika z tabeli

        public Zalacznik(int id)
        {
            string query = "";
            query = "SELECT id_czynnosci, nazwa, komentarz, rozmiar FROM zalacznik " +
                    "WHERE id_zalacznika='" + id.ToString() + "'" ;
            MySQLDataReader dr = DataBaseEx.Query(query);
            // With no matching row, Read returns false and the GetInt32 below throws.
            dr.Read();

            idCzynnosci = dr.GetInt32(dr.GetOrdinal("id_czynnosci"));
            nazwa = dr["nazwa"].ToString().Replace('/', Path.DirectorySeparatorChar);
            komentarz = dr["komentarz"].ToString();
            rozmiar = dr.GetInt32(dr.GetOrdinal("rozmiar"));
            dr.Close();

            // The blob is fetched on its own connection with the driver's reader, which can copy
            // it into a preallocated buffer through GetBytes.
            MySqlConnection msc = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            msc.ConnectionString = "server=" + IpAddress.Ip + ";uid=" + IpAddress.Uzytkownik + ";pwd=" + IpAddress.Haslo + ";database=fenletec";
            query = "SELECT dane_binarne FROM zalacznik WHERE id_zalacznika='" + id.ToString() + "'";
            //Pobieranie danych
            try
            {
                msc.Open();
                cmd.Connection = msc;
                cmd.CommandText = query;
                MySqlDataReader dataReader = cmd.ExecuteReader();
                if (!dataReader.HasRows)
                    throw new Exception("Brak wierszy");
                dataReader.Read();
                daneBinarne = new Byte[rozmiar];
                // Exactly rozmiar bytes are copied from offset 0, so the stored rozmiar column
                // decides how much of the blob is read.
                dataReader.GetBytes(dataReader.GetOrdinal("dane_binarne"), 0, daneBinarne, 0, rozmiar);
                dataReader.Close();
                msc.Close();
                // id is set only after the blob has been read. If anything above fails, the
                // message box below is shown and nothing is thrown. id then stays 0, so a later
                // ZapiszDoBazy inserts a new row.
                this.id = id;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Wystąpił błąd: " + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Konstruktory klasy

        #region Metody klasy

        // Wykonuje zapis załącznika do pliku
        public void ZapiszNaDysku(string sciezka)
        {
            // FileMode.Create replaces any existing file at that path.
            strumienPliku = new FileStream(sciezka, FileMode.Create);
            strumienPliku.Write(daneBinarne, 0, rozmiar);
            strumienPliku.Close();
        }

        // Usuwa z bazy danych

        public void UsunZBazy()
        {
            // An attachment that was never saved (id 0) has no row, so no statement is sent.
            if (id != 0)
            {
                try
                {
                    DataBaseEx.Query("DELETE FROM zalacznik WHERE id_zalacznika='" + id.ToString() + "'");
                }
                catch (Exception exc)
                {
                    // Errors are shown to the user rather than thrown to the caller.
                    MessageBox.Show("Wystąpił błąd podczas usuwania zalacznika:\n\n" + exc.Message, "Błąd",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Zapisuje do bazy danych

        public void ZapiszDoBazy(int idCzynnosci)
        {
            string query = "";
            // Zapisuje zalacznik
            if (id != 0)  // Załacznik modyfikowany
            {
                query = "UPDATE zalacznik SET nazwa = ?Nazwa, komentarz = ?Komentarz, rozmiar = ?Rozmiar WHERE id_zalacznika = ?IdZalacznika";
                MySqlCommand polecenie = new MySqlCommand();
                polecenie.CommandText = query;
                polecenie.Parameters.AddWithValue("?Nazwa", nazwa.Replace('\\', '/'));
                polecenie.Parameters.AddWithValue("?Komentarz", komentarz);
                polecenie.Parameters.AddWithValue("?Rozmiar", rozmiar.ToString());
                polecenie.Parameters.AddWithValue("?IdZalacznika", id.ToString());
                WykonajPolecenie(polecenie);
            }
            else    // Załacznik nowy
            {
                // Pobiera kolejne id
                OstatnieId ostatni = new OstatnieId();
                // The next free id is read from OstatnieId, and the counter is advanced and saved
                // before the INSERT. The id is therefore reserved even if the insert then fails.
                ostatni.Load();
                id = (int)ostatni.IdZalacznika;
                // Ustawia id czynnosci
                this.idCzynnosci = idCzynnosci;
                ostatni.UpdateIdZalacznika();
                ostatni.Save();
                // The row is inserted with an empty blob; the bytes follow in the UPDATE below,
                // which runs after both branches.
                query = "INSERT INTO zalacznik VALUES(?IdZalacznika, ?IdCzynnosci, ?Nazwa, ?Komentarz, ?Rozmiar, '')";
                MySqlCommand polecenie = new MySqlCommand();
                polecenie.CommandText = query;
                polecenie.Parameters.AddWithValue("?IdZalacznika", id.ToString());
                polecenie.Parameters.AddWithValue("?IdCzynnosci", this.idCzynnosci.ToString());
                polecenie.Parameters.AddWithValue("?Nazwa", nazwa.Replace('\\', '/'));
                polecenie.Parameters.AddWithValue("?Komentarz", komentarz);
                polecenie.Parameters.AddWithValue("?Rozmiar", rozmiar.ToString());
                WykonajPolecenie(polecenie);
            }

            // Aktualizuje dane binarne
            MySqlConnection msc = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            msc.ConnectionString = "server=" + IpAddress.Ip + ";uid=" + IpAddress.Uzytkownik + ";pwd=" + IpAddress.Haslo + ";database=fenletec;charset=latin2;";
            // Failures of the blob update are shown in a message box and not thrown. The metadata
            // step above lets exceptions through WykonajPolecenie, so a wrong password surfaces as
            // an exception from that first statement.
            try
            {
                msc.Open();
                query = "UPDATE zalacznik SET dane_binarne=?DaneBinarne WHERE id_zalacznika=?IdZalacznika";
                cmd.Connection = msc;
                cmd.CommandText = query;
                cmd.Parameters.AddWithValue("?DaneBinarne", daneBinarne);
                cmd.Parameters.AddWithValue("?IdZalacznika", id.ToString());
                cmd.ExecuteNonQuery();
                msc.Close();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Wystąpił błąd: " + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs one prepared command on a new connection built from IpAddress with the latin2
        /// charset. The connection is closed in every case, and exceptions reach the caller.
        /// </summary>
        private static void WykonajPolecenie(MySqlCommand polecenie)
        {
            MySqlConnection msc = new MySqlConnection();
            msc.ConnectionString = "server=" + IpAddress.Ip + ";uid=" + IpAddress.Uzytkownik + ";pwd=" + IpAddress.Haslo + ";database=fenletec;charset=latin2;";
            try
            {
                msc.Open();
                polecenie.Connection = msc;
                polecenie.ExecuteNonQuery();
            }
            finally
            {
                msc.Close();
            }
        }

        /// <summary>
        /// Deletes by id without loading the attachment, with no check for id 0, and reports errors
        /// in a message box.
        /// </summary>
        public static void UsunZBazy(string idZalacznika)
        {
            try
            {
                MySqlCommand polecenie = new MySqlCommand();
                polecenie.CommandText = "DELETE FROM zalacznik WHERE id_zalacznika=?IdZalacznika";
                polecenie.Parameters.AddWithValue("?IdZalacznika", idZalacznika);
                WykonajPolecenie(polecenie);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Wystąpił błąd podczas usuwania zalacznika:\n\n" + exc.Message, "Błąd",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Metody klasy

    }
}
