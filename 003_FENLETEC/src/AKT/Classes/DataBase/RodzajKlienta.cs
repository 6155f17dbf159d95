/*
 * Holds one rodzaj_klienta row, an id and a name, and builds SQL for it. Save emits an UPDATE
 * keyed on id_rodzaju when the id is positive and an INSERT otherwise, escaping the name the same
 * way Przelew does. Rows are read back through Create(reader), which converts the reader's current
 * row, or through Create(long), which runs its own query and closes the reader itself.
 */
using System;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
    public sealed class RodzajKlienta
    {
        long id;
        string nazwa;

        /// <summary>
        /// Exposes the same id field that Save and Create use as id_rodzaju.
        /// </summary>
        public long IdGrupy
        {
            set { id = value; }
            get { return id; }
        }

        public string Nazwa
        {
            set { nazwa = value; }
            get { return nazwa; }
        }
        
        public RodzajKlienta() : this(0, "")
        {            
            
        }

        public RodzajKlienta(long id,string nazwa)
        {
            this.id = id;
            this.nazwa = nazwa;
        }

        public RodzajKlienta(RodzajKlienta rodzaj) : this(rodzaj.id,rodzaj.nazwa)
        {
            
        }

        public override string ToString()
        {
            return nazwa;
        }

        public string ToStringAll()
        {
            string r;
            r = "Dane rodzaju: RooszajKlienta\n\n";
            r += "Id rodzaju: " + id.ToString() + "\n";
            r += "Nazwa rodzaju: " + nazwa;
            return r;
        }

        public Queries Save()
        {
            // Zero and negative ids both fall through to the INSERT, where '' fills the first
            // column ahead of nazwa.
            if (id > 0)
                return new Queries("UPDATE rodzaj_klienta SET nazwa='" + Escape(nazwa) + "' WHERE id_rodzaju='" + id.ToString() + "'");
            Queries r;
            r = new Queries("INSERT INTO rodzaj_klienta VALUES('','" + Escape(nazwa) + "')");
            return r;
        }

        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }


        public static RodzajKlienta Create(MySQLDataReader reader)
        {
            RodzajKlienta r;
            try
            {
                // The id is turned into text and then parsed with Convert.ToInt64, so a
                // non-numeric value throws FormatException.
                r = new RodzajKlienta(Convert.ToInt64(((object)reader["id_rodzaju"]).ToString())
                    , ((object)reader["nazwa"]).ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            return r;
        }

        public static RodzajKlienta Create(long id)
        {
            RodzajKlienta r;
            MySQLDataReader reader;
            try
            {
                reader = DataBaseEx.Query("SELECT id_rodzaju, nazwa FROM rodzaj_klienta WHERE id_rodzaju='" + id.ToString() + "'");
                // Only the first matching row is used. When there is none, the reader is closed
                // and an exception naming the id is thrown.
                if (reader.Read())
                {
                    r = Create(reader);
                    reader.Close();
                }
                else
                {
                    reader.Close();
                    throw new Exception("Oplata: Brak RodzajuKlienta o id równym '" + id.ToString() + "'");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return r;
        }
    }
}
