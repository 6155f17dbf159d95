/*
 * Runs SQL against the fenletec database, using the server and account that IpAddress holds at the
 * moment of each call. The array overload does the work; the single-string and Queries overloads
 * only reshape their input into it and pick the results out.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using MySQLDriverCS;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Dostep do bazy fenletec: kazde wywolanie otwiera wlasne polaczenie,
	/// wykonuje zapytania po kolei i zwraca w pelni odczytane wyniki.
	/// </summary>
	public static class DataBaseEx
	{
		#region metody statyczne

		public static MySQLDataReader Query(string sql)
		{
			return Query(new string[] { sql })[0];
		}

		public static MySQLDataReader[] Query(Queries q)
		{
			return Query((string[])q.ToArray(typeof(string)));
		}

		public static MySQLDataReader[] Query(params string[] sql)
		{
			MySQLDataReader[] readers = new MySQLDataReader[sql.Length];
			// One connection serves every statement of the call in order, so session state such as
			// a user variable set by one statement is visible to the next.
			using (MySqlConnection conn = new MySqlConnection(MySQLConnection.Build(IpAddress.Ip, "fenletec", IpAddress.Uzytkownik, IpAddress.Haslo)))
			{
				conn.Open();
				for (int i = 0; i < sql.Length; i++)
				{
					MySqlCommand cmd = new MySqlCommand(sql[i], conn);
					// Each driver reader is wrapped while still open and disposed before the next
					// statement, so callers read the wrappers after the connection is gone. An
					// exception in any statement stops the remaining ones, and no array is
					// returned.
					using (MySqlDataReader r = cmd.ExecuteReader())
						readers[i] = new MySQLDataReader(r);
				}
			}
			return readers;
		}

		public static DataSet QueryDs(string sql)
		{
			return FENLETEC.DataBase.DataBase.QueryDs(sql, IpAddress.Ip, "fenletec", IpAddress.Uzytkownik, IpAddress.Haslo);
		}

		#endregion
	}
}
