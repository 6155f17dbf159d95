/*
 * Maps one row of the przelew table to an object with public fields and turns it into SQL text. A
 * zero id makes Save produce an INSERT, a nonzero id makes it produce an UPDATE keyed on
 * id_przelewu, and Delete produces a DELETE. Create(reader) builds an instance from the current
 * row of an open reader by column name. CreateOstatni runs its own query for the row with the
 * highest id_przelewu and hands that row to Create. Every text value passes through Escape before
 * it is placed between single quotes.
 */
using System;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
    public sealed class Przelew
    {
        /// <summary>
        /// Zero marks a row that has not been stored yet: Save inserts it and Delete returns null.
        /// Any other value is used as the id_przelewu key.
        /// </summary>
        public long id;
        public string typ, nazwa, k00, k01, k02, k03, k04, k05, k06, k07, k08, k09, k10, k11, k12, k13, k14, k15, k16, k17, k18, k19, k20;

        /// <summary>
        /// Uses id 0, so the new object is saved by INSERT. typ starts as "ZUS", nazwa as "nazwa",
        /// and each k field as an empty string, so none of them is null.
        /// </summary>
        public Przelew() : this(0, "ZUS", "nazwa", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "")
        {
            
        }

        public Przelew(long id, string typ, string nazwa, string k00, string k01, string k02, string k03, string k04, string k05, string k06,
                        string k07, string k08, string k09, string k10, string k11, string k12, string k13, string k14, string k15, string k16,
                        string k17, string k18, string k19, string k20)
        {
            this.id = id;
            this.typ = typ;
            this.nazwa = nazwa;
            this.k00 = k00;
            this.k01 = k01;
            this.k02 = k02;
            this.k03 = k03;
            this.k04 = k04;
            this.k05 = k05;
            this.k06 = k06;
            this.k07 = k07;
            this.k08 = k08;
            this.k09 = k09;
            this.k10 = k10;
            this.k11 = k11;
            this.k12 = k12;
            this.k13 = k13;
            this.k14 = k14;
            this.k15 = k15;
            this.k16 = k16;
            this.k17 = k17;
            this.k18 = k18;
            this.k19 = k19;
            this.k20 = k20;
        }

        /// <summary>
        /// Doubles backslashes before escaping single quotes, because the reverse order would
        /// double the backslash just added in front of each quote. For example, a\b'c becomes
        /// a\\b\'c. A null value throws NullReferenceException, so no field may be null when Save
        /// runs.
        /// </summary>
        private static string Escape(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        public Queries Save()
        {
            Queries r = new Queries();
            // The leading '' fills the first column, and the other values follow in field order.
            // This relies on the table's columns being ordered as typ, nazwa, k00 to k20.
            if (id == 0)
                r.Add("INSERT INTO przelew VALUES('','" + Escape(typ) + "','" + Escape(nazwa) + "','" + Escape(k00) + "','" + Escape(k01) + "','" + Escape(k02) + "','" + Escape(k03)
                    + "','" + Escape(k04) + "','" + Escape(k05) + "','" + Escape(k06) + "','" + Escape(k07) + "','" + Escape(k08) + "','" + Escape(k09)
                    + "','" + Escape(k10) + "','" + Escape(k11) + "','" + Escape(k12) + "','" + Escape(k13) + "','" + Escape(k14) + "','" + Escape(k15)
                    + "','" + Escape(k16) + "','" + Escape(k17) + "','" + Escape(k18) + "','" + Escape(k19) + "','" + Escape(k20) + "')");
            else
                r.Add("UPDATE przelew SET typ='" + Escape(typ) + "',nazwa='" + Escape(nazwa) + "',k00='" + Escape(k00) + "',k01='" + Escape(k01) + "',k02='" + Escape(k02) + "',k03='" + Escape(k03)
                    + "',k04='" + Escape(k04) + "',k05='" + Escape(k05) + "',k06='" + Escape(k06) + "',k07='" + Escape(k07) + "',k08='" + Escape(k08) + "',k09='" + Escape(k09)
                    + "',k10='" + Escape(k10) + "',k11='" + Escape(k11) + "',k12='" + Escape(k12) + "',k13='" + Escape(k13) + "',k14='" + Escape(k14) + "',k15='" + Escape(k15)
                    + "',k16='" + Escape(k16) + "',k17='" + Escape(k17) + "',k18='" + Escape(k18) + "',k19='" + Escape(k19) + "',k20='" + Escape(k20) + "'"
                    + " WHERE id_przelewu='" + id.ToString() + "'");
            return r;
        }

        public Queries Delete()
        {
            // A zero id has no stored row, so null is returned instead of a query, and callers
            // must check for it.
            if (id != 0)
                return new Queries("DELETE FROM przelew WHERE id_przelewu='" + id.ToString() + "'");
            return null;
        }

        public static new Przelew Create(MySQLDataReader reader)
        {
            Przelew r;
            try
            {
                // Columns are read by name, so the order of columns in the reader does not matter.
                // Convert.ToInt32 reads the id, so a value outside the int range throws
                // OverflowException before it is widened to long.
                r = new Przelew(Convert.ToInt32(reader["id_przelewu"]), reader["typ"].ToString(), reader["nazwa"].ToString(), reader["k00"].ToString(), reader["k01"].ToString(), 
                    reader["k02"].ToString(), reader["k03"].ToString(), reader["k04"].ToString(), reader["k05"].ToString(), reader["k06"].ToString(), reader["k07"].ToString(),
                    reader["k08"].ToString(), reader["k09"].ToString(), reader["k10"].ToString(), reader["k11"].ToString(), reader["k12"].ToString(), reader["k13"].ToString(),
                    reader["k14"].ToString(), reader["k15"].ToString(), reader["k16"].ToString(), reader["k17"].ToString(), reader["k18"].ToString(), reader["k19"].ToString(),
                    reader["k20"].ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            return r;
        }

        public static Przelew CreateOstatni()
        {
            Przelew r;
            MySQLDataReader reader;
            try
            {
                // ORDER BY id_przelewu DESC LIMIT 1 picks the single row with the highest id, and
                // an empty table makes the method return null.
                reader = DataBaseEx.Query("SELECT id_przelewu, typ, nazwa, k00, k01, k02, k03, k04, k05, k06, k07, k08, k09, k10, k11, k12, k13, k14, k15, k16, k17, k18, k19, k20 FROM przelew ORDER BY id_przelewu DESC LIMIT 1");
                try
                {
                    if (reader.Read())
                    {
                        r =  Create(reader);
                    }
                    else
                        return null;
                }
                finally
                {
                    // Runs on both the found path and the empty path, so the reader is closed
                    // before either null or the object is returned.
                    reader.Close();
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
