/*
 * Represents one row of the kw table. It produces the SQL that stores the row but does not run it.
 * Create(long) loads a row by id_kw. Save chooses INSERT when Id is 0 and UPDATE otherwise, and
 * returns the statements as a Queries batch for the caller to execute. Only the provider, the
 * client and the remarks can be changed; on insert, the database fills in the report id, the
 * document number and the date.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Opisuje pojedyncze Kasy Wydane (KW) tabeli kw
	/// </summary>
	public sealed class KasaWydala
	{
		#region Fields

		private long    id;
		private long    idUslugodawcy;
		private long    idRaportu;
		private long    idKlienta;
		private string  numerDokumentu;
		private DateTime data;
		private string  uwagi;

		#endregion

		#region Properties
		public long Id		
		{
			get {return id;}
		}
	
	
		public long IdUslugodawcy
		{
			get { return idUslugodawcy;  }
			set { idUslugodawcy = value; }
		}
	
	
		public long IdRaportu
		{
			get { return idRaportu; }
		}
	
	
		public long IdKlienta
		{
			get { return idKlienta;  }
			set { idKlienta = value; }
		}
	
	
		public string NumerDokumentu	
		{
			get { return numerDokumentu; }
		}
		

		public DateTime Data
		{
			get { return data; }
		}


		public string Uwagi
		{
			get { return uwagi;  }
			set { uwagi = value; }
		}
		#endregion

		#region ctor
		public KasaWydala() : this(0, 0, 0, 0, "", DateTime.Now, "")
		{
		}

		// Tworzy obiekt kasy wydanej
		private KasaWydala(	long id, 
								long idUslugodawcy, 
								long idRaportu, 
								long idKlienta,
								string numerDokumentu,
								DateTime data, 
								string uwagi	)
		{
			this.id				= id;
			this.idUslugodawcy	= idUslugodawcy;
			this.idRaportu		= idRaportu;
			this.idKlienta		= idKlienta;
			this.numerDokumentu	= numerDokumentu;
			this.data			= data;
			this.uwagi			= uwagi;
		}
		#endregion

		// Wywoluje zapisanie w bazie
		public Queries Save()
		{
			// Id 0 marks an object that is not yet stored. The public constructor always starts at
			// 0, and only Create sets a real id.
			if( this.id == 0 )
				return Save(true);
			else
				return Save(false);
		}

		
		// Zapisuje/aktualizuje kwit w bazie
		// jesli insert == true to zapisuje jako nowy
		private FENLETEC.DataBase.Queries Save(bool insert)
		{
			if( insert )
			{
				FENLETEC.DataBase.Queries querys = new FENLETEC.DataBase.Queries();
				// These statements depend on MySQL session variables: @a holds the highest report
				// id and @b the next document number. They must run in this order on one
				// connection, which DataBaseEx.Query(Queries) provides.
				querys.Add("SELECT @a:=MAX(id_raportu) FROM raport_kasowy");
				// Document numbers have the form sequence/year. The query takes the part before
				// '/' of this year's numbers, casts it to a number, takes the maximum and adds 1,
				// with 0 used when there are none. For example, if 7/Y and 12/Y exist for the
				// current year Y, @b becomes 13/Y; the first number of a year is 1/Y.
				querys.Add("SELECT @b:=CONCAT(IFNULL(MAX(CAST(SUBSTRING_INDEX(numer_dokumentu,'/',1) AS UNSIGNED)),0)+1,'/',YEAR(CURDATE())) FROM kw WHERE numer_dokumentu LIKE CONCAT('%/',YEAR(CURDATE()))");
				// An empty string is given for id_kw so the database assigns the key. The values
				// are positional: id, provider, report, client, number, date, remarks. In the
				// remarks, backslashes are doubled before quotes are escaped, so the added escape
				// characters are not doubled again.
				querys.Add("INSERT INTO kw VALUES('" + 
					"','" + 
					this.idUslugodawcy.ToString() + "'," + 
					"@a,'" + 
					this.idKlienta.ToString()	  + "'," +
					"@b,NOW(),'" +
					this.uwagi.Replace("\\", "\\\\").Replace("'", "\\'")		  +
					"')");
				return querys;
			}
			else
			{
				// The update writes only the provider, the client and the remarks. The number,
				// date and report keep their stored values.
				return new FENLETEC.DataBase.Queries
					("UPDATE kw SET id_uslugodawcy='" 	+ this.idUslugodawcy.ToString() + 
					"', id_klienta='"						+ this.idKlienta.ToString() + 
					"', uwagi='"							+ this.uwagi.Replace("\\", "\\\\").Replace("'", "\\'") + 
					"' WHERE id_kw='"				+ this.id.ToString() + 
					"'"			);
			}
		}

		#region static methods
		// Tworzy obiekt kwita z bazy danych na podstawie jego id
		public static KasaWydala Create(long id)
		{
			try
			{
				MySQLDataReader reader = DataBaseEx.Query(	
					"SELECT id_kw, id_uslugodawcy, id_raportu, id_klienta, " + 
						"numer_dokumentu, data, uwagi FROM kw " + 
						"WHERE id_kw='" + id.ToString() + "'");

				KasaWydala kwit;
				// The date text is parsed with DateTime.Parse under the current culture.
				if( reader.Read() )
					kwit = new KasaWydala(
						Convert.ToInt64((reader["id_kw"]).ToString()),
						Convert.ToInt64((reader["id_uslugodawcy"]).ToString()),
						Convert.ToInt64((reader["id_raportu"]).ToString()),
						Convert.ToInt64((reader["id_klienta"]).ToString()),
						reader["numer_dokumentu"].ToString(),
						DateTime.Parse(reader["data"].ToString()),
						reader["uwagi"].ToString());
				else
				{
					reader.Close();
					throw new Exception("KasaWydala: Brak id_kw = " + id.ToString() + " w tabeli kw.");
				}

				reader.Close();
				return kwit;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}
}
