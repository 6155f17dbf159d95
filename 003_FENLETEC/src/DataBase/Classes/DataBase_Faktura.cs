/*
 * Holds one invoice row of the Faktura table in memory and turns it into SQL text. Instances come
 * from Create, either from a reader already on a row or by querying one id, and are written back
 * through Save, which returns a Queries object built from an INSERT or an UPDATE string. An id of
 * 0 marks an invoice not yet stored. For such an invoice, Save takes its number from an OstatnieId
 * object and then calls UpdateNumerFaktury on it. Ordering, equality and hashing all look only at
 * the id.
 */
using System;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
	public sealed class Faktura : IComparable
	{
		/// <summary>
		/// Zero means the invoice is not stored yet. There is no setter, so only the constructors
		/// assign it.
		/// </summary>
		private long            id;
		private string          numer;
		private long				 		 idUslugodawcy;
		private long						 idKlienta;
		private DateTime        dataCzynnosci;
		private DateTime        dataFaktury;
		private DateTime        znacznikCzasu;
		private string          formaZaplaty;

		public long IdFaktury
		{
			get
			{
				return this.id;
			}
		}

		public string NumerFaktury 
		{
			get
			{
				return numer;
			}
			set
			{
				this.numer = value;
			}
		}

		public long IdUslugodawcy
		{
			get
			{
				return this.idUslugodawcy;
			}
			set
			{
				this.idUslugodawcy = value;
			}
		}

		public long IdKlienta
		{
			get
			{
				return this.idKlienta;
			}
			set
			{
				this.idKlienta = value;
			}
		}
		
		public DateTime DataCzynnosci
		{
			get
			{
				return this.dataCzynnosci;
			}
			set
			{
				this.dataCzynnosci = value;
			}
		}
		public DateTime DataFaktury
		{
			get
			{
				return this.dataFaktury;
			}
			set
			{
				this.dataFaktury = value;
			}
		}
		public DateTime ZnacznikCzasu
		{
			get
			{
				return this.znacznikCzasu;
			}
			set
			{
				this.znacznikCzasu = value;
			}
		}
		public string FormaZaplaty
		{
			get
			{
				return this.formaZaplaty;
			}
			set
			{
				this.formaZaplaty = value;
			}
		}
		
		/// <summary>
		/// Starts with id 0 and empty texts, so Save treats the result as a new invoice. All three
		/// dates get the current time.
		/// </summary>
		public Faktura() : this(0, "", 0 , 0, DateTime.Now, DateTime.Now, DateTime.Now, "")
		{
			
		}

		public Faktura(long id, 
								   string numer,
								   long idUslugodawcy,
								   long idKlienta,
								   DateTime dataCzynnosci, 
								   DateTime dataFaktury, 
								   DateTime znacznikCzasu,
								   string formaZaplaty)
		{
			this.id = id;
			this.numer = numer;
			this.idUslugodawcy = idUslugodawcy;
			this.idKlienta = idKlienta;
			this.dataCzynnosci = dataCzynnosci;
			this.dataFaktury = dataFaktury;
			this.znacznikCzasu = znacznikCzasu;
			this.formaZaplaty = formaZaplaty;
		}

		/// <summary>
		/// With same true the copy keeps the id and number. With false both are cleared to 0 and
		/// "", so a later Save inserts it as a new invoice with a fresh number.
		/// </summary>
		public Faktura(Faktura faktura, bool same)
		{
			if (same)
			{
				this.id = faktura.id;
				this.numer = faktura.numer;
			}
			else
			{
				this.id = 0;
				this.numer = "";
			}
			this.idUslugodawcy = faktura.idUslugodawcy;
			this.idKlienta = faktura.idKlienta;
			this.dataCzynnosci = faktura.dataCzynnosci;
			this.dataFaktury = faktura.dataFaktury;
			this.znacznikCzasu = faktura.znacznikCzasu;
			this.formaZaplaty = faktura.formaZaplaty;
		}

		/// <summary>
		/// Passes same=false, so a plain copy is always a new, unsaved invoice.
		/// </summary>
		public Faktura(Faktura faktura) : this(faktura, false)
		{

		}

		/// <summary>
		/// Compares ids only, so an invoice with id 3 against one with id 7 gives -1. A null or
		/// non-Faktura argument throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				throw new Exception("Faktura: Nie zainicjowana zmienna 'obj'");
			}
			else if (!(obj is Faktura))
			{
				throw new Exception("Faktura: Zmienna 'obj' nie jest typu 'Faktura'");
			}
			else
			{
				Faktura faktura = (Faktura) obj;

				if (this.id == faktura.id)
					return (0);
				else if (this.id < faktura.id)
					return (-1);
				else
					return (1);
			}
		}

		public override bool Equals(object obj)
		{			
			if (obj == null)
			{
				throw new Exception("Faktura: Nie zainicjowana zmienna 'obj'");
			}
			else if (!(obj is Faktura))
			{
				throw new Exception("Faktura: Zmienna 'obj' nie jest typu 'Faktura'");
			}
			else
			{
				Faktura faktura = (Faktura) obj;
				// Invoices with id 0 are never equal, not even to themselves, so a.Equals(a) is
				// false for an unsaved invoice.
				if (this.id == faktura.id && this.id != 0)
					return true;
				else
					return false;
			}
		}

		public override int GetHashCode()
		{
			try
			{
				// Convert.ToInt32 throws for ids outside the Int32 range. The catch then returns
				// 0, so all such ids share hash 0, which still agrees with Equals.
				return (Convert.ToInt32(this.id));
			}
			catch
			{
				return (0);
			}
		}

		public static bool operator == (Faktura a, Faktura b)
		{
			try
			{
				// Nulls are settled here without calling Equals: two nulls are equal, and one null
				// against an instance is not. Any exception from Equals becomes false.
				if ((object) a == null || (object) b == null)
					return ((object) a == (object) b);
				return (a.Equals(b));
			}
			catch
			{
				return (false);
			}
		}

  	public static bool operator != (Faktura a, Faktura b)
  	{
  		return !(a == b);
  	}

		public override string ToString()
		{
			// Dates are printed as dd-MM-yyyy, so the timestamp shows no time of day.
			return ("Dane faktury:\n\n" +
						"Id faktury: " + this.id.ToString() +
						"\nNumer faktury: " + this.numer +
						"\nId usługodawcy: " + this.idUslugodawcy.ToString() +
						"\nId klienta: " + this.idKlienta.ToString() +
						"\nData czynności notarialnej: " + this.dataCzynnosci.ToString("dd-MM-yyyy") +
						"\nData faktury: " + this.dataFaktury.ToString("dd-MM-yyyy") +
						"\nZnacznik czasu faktury: " + this.znacznikCzasu.ToString("dd-MM-yyyy") +
						"\nForma zapłaty: " + this.formaZaplaty);
		}

		public Queries Save(OstatnieId last)
		{
			// Only an unsaved invoice gets a number. Saving an existing one keeps its current
			// number.
			if (this.id == 0)
			{
				// The number is read before UpdateNumerFaktury is called. A counter value of 12
				// gives "12/" followed by the year of DataRepertorium.
				this.numer = last.NumerFaktury + "/" + last.DataRepertorium.Year.ToString();
				last.UpdateNumerFaktury();
				return (this.Save(true));
			}
			else
			{
				return (this.Save(false));
			}
		}

		/// <summary>
		/// Backslashes are doubled before quotes are escaped. Otherwise the backslash added for a
		/// quote would be doubled too. O'B becomes O\'B, and null is returned unchanged.
		/// </summary>
		private static string Escape(string value)
		{
			if (value == null)
				return (value);
			return (value.Replace("\\", "\\\\").Replace("'", "\\'"));
		}

		private Queries Save(bool insert)
		{
			if (insert)
			{
				// No column list is given, so the values must follow the table's own column order.
				// The id slot gets an empty string, and this object keeps id 0 afterwards.
				return (new Queries(	"INSERT INTO Faktura VALUES(" +
															"'','" + Escape(this.numer) + "','" + this.idUslugodawcy.ToString() + "','" + this.idKlienta.ToString() + "','" + Convertions.DateRToM(this.dataCzynnosci) + "','" + 
															Convertions.DateRToM(this.dataFaktury) + "','" + Convertions.DateRToM(this.znacznikCzasu) + "','" +
															Escape(this.formaZaplaty) + "')"));
			}
			else
			{
				// Rewrites every column except the id and selects the row by the id of this
				// object.
				return (new Queries(	"UPDATE Faktura SET " +
															"numer_faktury='" + Escape(this.numer) + "', " +
															"id_uslugodawcy='" + this.idUslugodawcy.ToString() + "', " +
															"id_klienta='" + this.idKlienta.ToString() + "', " + 
															"data_czynnosci='" + Convertions.DateRToM(this.dataCzynnosci) + "', " +
															"data_faktury='" + Convertions.DateRToM(this.dataFaktury) + "', " +
															"znacznik_czasu='" + Convertions.DateRToM(this.znacznikCzasu) + "', " +
															"forma_zaplaty='" + Escape(this.formaZaplaty) + "'" +
															" WHERE id_faktury='" + this.id + "'"));
			}
		}

		/// <summary>
		/// The reader must already be on a row. Each column is read as text and then parsed, so a
		/// non-numeric id column raises a FormatException.
		/// </summary>
		public static Faktura Create(MySQLDataReader reader)
		{
			try
			{
				return (new Faktura(Convert.ToInt64(reader["id_faktury"].ToString()),
														reader["numer_faktury"].ToString(),
														Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
														Convert.ToInt64(reader["id_klienta"].ToString()),
														Convertions.DateMToR(reader["data_czynnosci"].ToString()),
														Convertions.DateMToR(reader["data_faktury"].ToString()),
														Convertions.DateMToR(reader["znacznik_czasu"].ToString()),
														reader["forma_zaplaty"].ToString()));
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		public static Faktura Create(long id)
		{
			try
			{
				MySQLDataReader reader = DataBaseEx.Query(	"SELECT id_faktury, numer_faktury, id_uslugodawcy, id_klienta, data_czynnosci, " +
																									"data_faktury, znacznik_czasu, forma_zaplaty FROM Faktura " +
																									"WHERE id_faktury='" + id.ToString() + "'");
				// If no row matches the id, an exception naming that id is thrown before
				// Create(reader) is called.
				if (!reader.Read()) throw new Exception("Faktura: Brak faktury o id równym '" + id.ToString() + "'");
				return (Faktura.Create(reader));
			}
			catch (Exception e)
			{
				throw (e);
			}
		}
	}
}
