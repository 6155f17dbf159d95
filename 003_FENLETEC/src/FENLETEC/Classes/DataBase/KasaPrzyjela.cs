/*
 * Represents one row of the kp cash-receipt table and turns it into SQL. Save chooses between
 * insert and update by whether the id is still 0, and returns the statements in a Queries object
 * instead of running them here. The static Create methods build an instance either from the
 * current MySQLDataReader row or by querying kp for a given id.
 */
using System;
using MySQLDriverCS;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Opisuje pojedyncze Kasy Przyjete (KP) tabeli kp
	/// </summary>
	public sealed class KasaPrzyjela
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
		/// <summary>
		/// Id 0 marks a receipt that Save will insert. The DateTime.Now value is only local, since
		/// the insert stores the server's NOW().
		/// </summary>
		public KasaPrzyjela() : this(0, 0, 0, 0, "", DateTime.Now, "")
		{
		}

		// Tworzy obiekt kasy przyjetej
		public KasaPrzyjela(	long id, 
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

		// Wyswietla informacje o kwicie
		public override string ToString()
		{
			return "Dane kwitu KP:\n\n"
				+ "Id KW: " + id.ToString()
				+ "\nId usługodawcy: " + idUslugodawcy.ToString()
				+ "\nId raportu: " + idRaportu.ToString()
				+ "\nId klienta: " + idKlienta.ToString()
				+ "\nNumer kwitu KW: " + numerDokumentu
				+ "\nData i czas zapisania KP: " + data.ToString()
				+ "\nUwagi: " + uwagi;
		}

		// Wywoluje zapisanie w bazie
		public Queries Save()
		{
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
				// @a takes the highest id_raportu in raport_kasowy, which the insert uses as this
				// receipt's report id.
				querys.Add("SELECT @a:=MAX(id_raportu) FROM raport_kasowy");
				// @b is the next number for the current year. The part before '/' of each kp
				// number ending in the current year is cast to unsigned, and the maximum plus 1 is
				// joined with '/' and the year. With a highest prefix of 12 in year Y this gives
				// 13/Y; with no rows, IFNULL yields 0, so the result is 1/Y.
				querys.Add("SELECT @b:=CONCAT(IFNULL(MAX(CAST(SUBSTRING_INDEX(numer_dokumentu,'/',1) AS UNSIGNED)),0)+1,'/',YEAR(CURDATE())) FROM kp WHERE numer_dokumentu LIKE CONCAT('%/',YEAR(CURDATE()))");
				// The first column gets an empty string, and the report id and number come from @a
				// and @b. These statements must therefore run in order within one MySQL session
				// for the variables to carry over. Backslashes are doubled before apostrophes are
				// escaped, so the backslash added in front of each quote is not doubled again.
				querys.Add("INSERT INTO kp VALUES('" + 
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
				// Only the provider, client and remarks columns change; the document number, date
				// and report id keep their stored values.
				return new FENLETEC.DataBase.Queries
					("UPDATE kp SET id_uslugodawcy='" 	+ this.idUslugodawcy.ToString() + 
					"', id_klienta='"						+ this.idKlienta.ToString() + 
					"', uwagi='"							+ this.uwagi.Replace("\\", "\\\\").Replace("'", "\\'") + 
					"' WHERE id_kp='"				+ this.id.ToString() + 
					"'"			);
			}
		}

		#region static methods
		// Tworzy obiekt kwita z reader'a rekordu z bazy danych
		public static KasaPrzyjela Create(MySQLDataReader reader)
		{
			try
			{ 
				// Every column is read through ToString and then parsed, so each one must hold
				// text that converts to a long or a date.
				return new KasaPrzyjela(
					Convert.ToInt64((reader["id_kp"]).ToString()),
					Convert.ToInt64((reader["id_uslugodawcy"]).ToString()),
					Convert.ToInt64((reader["id_raportu"]).ToString()),
					Convert.ToInt64((reader["id_klienta"]).ToString()),
					reader["numer_dokumentu"].ToString(),
					DateTime.Parse(reader["data"].ToString()),
					reader["uwagi"].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// Tworzy obiekt kwita z bazy danych na podstawie jego id
		public static KasaPrzyjela Create(long id)
		{
			try
			{
				MySQLDataReader reader = DataBaseEx.Query(	
					"SELECT id_kp, id_uslugodawcy, id_raportu, id_klienta, " + 
						"numer_dokumentu, data, uwagi FROM kp " + 
						"WHERE id_kp='" + id.ToString() + "'");

				KasaPrzyjela kwit;
				// Only the first matching row is used.
				if( reader.Read() )
					kwit = KasaPrzyjela.Create(reader);
				else
				{
					// The reader is closed before throwing, so the not-found case leaves no reader
					// open.
					reader.Close();
					throw new Exception("KasaPrzyjela: Brak id_kp = " + id.ToString() + " w tabeli kp.");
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
