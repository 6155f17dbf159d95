// Stand-in for the MySQLDriverCS driver (native libmySQL.dll, not on NuGet).
// Only the members the project calls; every call hands on to MySql.Data and the
// results are buffered into a DataTable of strings, as the project expects
// (values in MySQL's own text form, NULL as DBNull, BLOB as byte[]).
using System;
using System.Data;
using System.Globalization;
using MySql.Data.MySqlClient;

namespace MySQLDriverCS
{
	public class MySQLConnectionString
	{
		private string asString;

		public MySQLConnectionString(string server, string database, string login, string pass)
		{
			asString = MySQLConnection.Build(server, database, login, pass);
		}

		public string AsString
		{
			get { return asString; }
		}
	}

	public class MySQLConnection
	{
		internal MySqlConnection conn;

		public MySQLConnection(string connectionString)
		{
			conn = new MySqlConnection(connectionString);
		}

		public static string Build(string server, string database, string login, string pass)
		{
			return "Server=" + server + ";Port=3306;Database=" + database + ";User ID=" + login + ";Password=" + pass +
				";Allow User Variables=true;Convert Zero Datetime=true;Treat Tiny As Boolean=false;Pooling=false";
		}

		public void Open()
		{
			conn.Open();
		}

		public void Close()
		{
			conn.Close();
		}
	}

	public class MySQLCommand
	{
		private string cmdText;
		private MySQLConnection connection;

		public MySQLCommand(string cmdText, MySQLConnection conn)
		{
			this.cmdText = cmdText;
			this.connection = conn;
		}

		public MySQLDataReader ExecuteReaderEx()
		{
			MySqlCommand cmd = new MySqlCommand(cmdText, connection.conn);
			using (MySqlDataReader r = cmd.ExecuteReader())
				return new MySQLDataReader(r);
		}
	}

	public class MySQLDataReader
	{
		private DataTable table = new DataTable();
		private int position = -1;

		public MySQLDataReader()
		{
		}

		/// <summary>Reads the current result of r to the end, as strings in MySQL's text form.</summary>
		public MySQLDataReader(IDataReader r)
		{
			for (int i = 0; i < r.FieldCount; i++)
			{
				Type t = r.GetFieldType(i);
				table.Columns.Add(r.GetName(i), t == typeof(byte[]) ? typeof(byte[]) : typeof(string));
			}
			object[] values = new object[r.FieldCount];
			while (r.Read())
			{
				r.GetValues(values);
				for (int i = 0; i < values.Length; i++)
					values[i] = Text(values[i], r.GetDataTypeName(i) == "DATE");
				table.Rows.Add(values);
			}
		}

		private static object Text(object v, bool date)
		{
			if (v == null || v is DBNull || v is byte[])
				return v ?? DBNull.Value;
			if (v is DateTime)
			{
				DateTime d = (DateTime)v;
				return date ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			if (v is MySql.Data.Types.MySqlDateTime)
				return Text(((MySql.Data.Types.MySqlDateTime)v).GetDateTime(), date);
			if (v is TimeSpan)
				return ((TimeSpan)v).ToString("c", CultureInfo.InvariantCulture);
			if (v is IFormattable)
				return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
			return v.ToString();
		}

		public bool Read()
		{
			if (position + 1 >= table.Rows.Count)
			{
				position = table.Rows.Count;
				return false;
			}
			position++;
			return true;
		}

		/// <summary>
		/// Close does nothing here, because all rows were copied into the table when the reader was
		/// built. A real reader's Close releases its results.
		/// </summary>
		public void Close()
		{
		}

		private DataRow Row
		{
			get
			{
				if (position < 0 || position >= table.Rows.Count)
					throw new InvalidOperationException("No current row");
				return table.Rows[position];
			}
		}

		public object this[string name]
		{
			get
			{
				if (!table.Columns.Contains(name))
					throw new IndexOutOfRangeException("Could not find specified column in results: " + name);
				return Row[name];
			}
		}

		public object this[int i]
		{
			get { return Row[i]; }
		}

		public DataTable GetSchemaTable()
		{
			return table;
		}

		public int GetOrdinal(string name)
		{
			if (!table.Columns.Contains(name))
				throw new IndexOutOfRangeException("Could not find specified column in results: " + name);
			return table.Columns[name].Ordinal;
		}

		public int GetInt32(int i)
		{
			return Convert.ToInt32(Row[i], CultureInfo.InvariantCulture);
		}
	}
}
