/*
 * Collects the number of every row of Czynnosc, each parsed with NumerRepertorium.Create, in the
 * order the query returns them. AllNumbers fills a new collection through InnerList and closes the
 * reader afterwards.
 */
using System;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Numery repertorium już nadane czynnościom
    /// </summary>
    public sealed class RepertoriumNumbers : System.Collections.CollectionBase
    {
        #region Metody
        public static RepertoriumNumbers AllNumbers()
        {
            RepertoriumNumbers numbers = new RepertoriumNumbers();
            MySQLDataReader reader = DataBaseEx.Query("SELECT numer_repertorium FROM Czynnosc");
            while (reader.Read())
            {
                numbers.InnerList.Add(NumerRepertorium.Create(reader["numer_repertorium"].ToString()));
            }
            reader.Close();
            return numbers;
        }
        #endregion Metody
    }
}
