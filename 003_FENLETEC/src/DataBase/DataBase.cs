using System;
using System.Data;
using MySql.Data.MySqlClient;
using MySQLDriverCS;

namespace FENLETEC.DataBase
{
	/// <summary>
	/// Zapytanie do bazy z podanym serwerem i uzytkownikiem; kolumny wyniku jako tekst
	/// </summary>
	public static class DataBase
	{
		public static DataSet QueryDs(string sql, string server, string database, string user, string password)
		{
			DataSet ds = new DataSet();
			using (MySqlConnection conn = new MySqlConnection(MySQLConnection.Build(server, database, user, password)))
			{
				conn.Open();
				using (MySqlDataReader r = new MySqlCommand(sql, conn).ExecuteReader())
					ds.Tables.Add(new MySQLDataReader(r).GetSchemaTable());
			}
			return ds;
		}
	}
}
