/*
 * A read-only record of one change-log row. Create is its only source: it reads the id, date,
 * version, operation, person and comment columns from a reader. The id is converted with
 * Convert.ToInt64 and the date with Convertions.DateTimeMToR. A missing column or an unparsable
 * value lets the exception reach the caller.
 */
using System;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Wpis dziennika zmian (tabela Informacja)
	/// </summary>
	public sealed class Informacja
	{
		#region Fields

		private long     id;
		private DateTime data;
		private string   wersja;
		private string   operacja;
		private string   osoba;
		private string   komentarz;

		#endregion

		#region Properties
		public long IdInformacji	{ get { return id; } }
		public DateTime Data		{ get { return data; } }
		public string Wersja		{ get { return wersja; } }
		public string Operacja		{ get { return operacja; } }
		public string Osoba			{ get { return osoba; } }
		public string Komentarz		{ get { return komentarz; } }
		#endregion

		#region ctor
		private Informacja(long id, DateTime data, string wersja, string operacja, string osoba, string komentarz)
		{
			this.id			= id;
			this.data		= data;
			this.wersja		= wersja;
			this.operacja	= operacja;
			this.osoba		= osoba;
			this.komentarz	= komentarz;
		}
		#endregion

		#region static methods
		// Tworzy wpis z reader'a rekordu z bazy danych
		public static Informacja Create(MySQLDataReader reader)
		{
			try
			{
				// The reader must already be on a row, meaning Read has returned true. Create
				// reads the current row and does not advance it.
				return new Informacja(
					Convert.ToInt64(reader["id_informacji"].ToString()),
					Convertions.DateTimeMToR(reader["data"].ToString()),
					reader["wersja"].ToString(),
					reader["operacja"].ToString(),
					reader["osoba"].ToString(),
					reader["komentarz"].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}
}
