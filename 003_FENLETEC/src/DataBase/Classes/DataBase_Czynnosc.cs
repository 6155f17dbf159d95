/*
 * Holds one notarial activity record and builds the SQL that inserts or updates it in the Czynnosc
 * table, plus a factory that builds it from a reader row. The Save overloads that take OstatnieId
 * decide between new and existing by id 0. A new record draws its id, repertory number and fee
 * family from the shared counters and advances some of them. It then falls through to Save(bool)
 * or SaveAsSzablon, which build the statement text. Identity, ordering and hashing all rest on the
 * id alone.
 */
using System;
using FENLETEC.DataBase;
using FENLETEC.Classes.BasicData;
using MySQLDriverCS;

namespace FENLETEC.Classes.DataBase
{
	public sealed class Czynnosc : IComparable
	{
		private long 									id;
		private long									idUslugodawcy;
		private NumerRepertorium 			numer;
		private long									rodzina;
		private DateTime							data;
		private DateTime							znacznik;
		private string								strony;
		private string								tresc;
		private string								potwierdzenie;
		private string								faktura;
		private string								uwagi;
		private string								autor;
		private string								komentarz;
		private StatusCzynnosci.Typ		status;
		private string								tytul;
		private long									akt;

		public long IdCzynnosci
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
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

		public NumerRepertorium NumerRepertorium
		{
			get
			{
				return this.numer;
			}
			set
			{
				this.numer = value;
			}
		}

		public long RodzinaOplat
		{
			get
			{
				return this.rodzina;
			}
			set
			{
				this.rodzina = value;
			}
		}

		public DateTime Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}

		public DateTime ZnacznikCzasu
		{
			get
			{
				return this.znacznik;
			}
			set
			{
				this.znacznik = value;
			}
		}

		public string Strony
		{
			get
			{
				return this.strony;
			}
			set
			{
				this.strony = value;
			}
		}

		public string Tresc
		{
			get
			{
				return this.tresc;
			}
			set
			{
				this.tresc = value;
			}
		}

		public string PotwierdzenieOdbioru
		{
			get
			{
				return this.potwierdzenie;
			}
			set
			{
				this.potwierdzenie = value;
			}
		}

		public string DaneFaktury
		{
			get
			{
				return this.faktura;
			}
			set
			{
				this.faktura = value;
			}
		}

		public string Uwagi
		{
			get
			{
				return this.uwagi;
			}
			set
			{
				this.uwagi = value;
			}
		}

		public string Autor
		{
			get
			{
				return this.autor;
			}
			set
			{
				this.autor = value;
			}
		}

		public string Komentarz
		{
			get
			{
				return this.komentarz;
			}
			set
			{
				this.komentarz = value;
			}
		}

		public StatusCzynnosci.Typ Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		public string Tytul
		{
			get
			{
				return this.tytul;
			}
			set
			{
				this.tytul = value;
			}
		}

		public long NumerAktu
		{
			get
			{
				return this.akt;
			}
			set
			{
				this.akt = value;
			}
		}

		/// <summary>
		/// New records start with id 0, the current date and timestamp, empty strings and status
		/// DZISIEJSZY.
		/// </summary>
		public Czynnosc() : this(0, 0, new NumerRepertorium(), 0, DateTime.Now, DateTime.Now, "", "", "", "", "", "", "", StatusCzynnosci.Typ.DZISIEJSZY, "", 0)
		{

		}

		public Czynnosc(long id,
										long idUslugodawcy,
										NumerRepertorium numer,
										long rodzina,
										DateTime data,
										DateTime znacznik,
										string strony,
										string tresc,
										string potwierdzenie,
										string faktura,
										string uwagi,
										string autor,
										string komentarz,
										StatusCzynnosci.Typ status,
		                string tytul,
										long akt)
		{
			this.id = id;
		  this.idUslugodawcy = idUslugodawcy;
			this.numer = numer;
			this.rodzina = rodzina;
			this.data = data;
			this.znacznik = znacznik;
			this.strony = strony;
			this.tresc = tresc;
			this.potwierdzenie = potwierdzenie;
			this.faktura = faktura;
			this.uwagi = uwagi;
			this.autor = autor;
			this.komentarz = komentarz;
			this.status = status;
			this.tytul = tytul;
			this.akt = akt;
		}

		/// <summary>
		/// Copies with a separate NumerRepertorium object; when same is false the id is cleared, so
		/// Save treats the copy as new and gives it a fresh id and number.
		/// </summary>
		public Czynnosc(Czynnosc czynnosc, bool same) : 
			this(czynnosc.id, czynnosc.idUslugodawcy, new NumerRepertorium(czynnosc.numer), czynnosc.rodzina, czynnosc.data, czynnosc.znacznik, czynnosc.strony,
			     czynnosc.tresc, czynnosc.potwierdzenie, czynnosc.faktura, czynnosc.uwagi, czynnosc.autor, czynnosc.komentarz, czynnosc.status, czynnosc.tytul, czynnosc.akt)
		{
			if (!same)
				this.id = 0;
		}

		public Czynnosc(Czynnosc czynnosc) : this(czynnosc, false)
		{

		}

		/// <summary>
		/// Orders by id only; a null or non-Czynnosc argument throws instead of being ordered.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				throw new Exception("Czynnosc: Nie zainicjowana zmienna 'obj'");
			}
			else if (!(obj is Czynnosc))
			{
				throw new Exception("Czynnosc: Zmienna 'obj' nie jest typu 'Czynnosc'");
			}
			else
			{
				Czynnosc czynnosc = (Czynnosc) obj;

				if (this.id == czynnosc.id)
					return (0);
				else if (this.id < czynnosc.id)
					return (-1);
				else
					return (1);
			}
		}

		public override bool Equals(object obj)
		{			
			if (obj == null)
			{
				throw new Exception("Czynnosc: Nie zainicjowana zmienna 'obj'");
			}
			else if (!(obj is Czynnosc))
			{
				throw new Exception("Czynnosc: Zmienna 'obj' nie jest typu 'Czynnosc'");
			}
			else
			{
				Czynnosc czynnosc = (Czynnosc) obj;
				// Equal only when both ids match and are non-zero, so unsaved records compare
				// unequal, even the same instance with id 0; null or another type throws rather
				// than returning false.
				if (this.id == czynnosc.id && this.id != 0)
					return true;
				else
					return false;
			}
		}

		public override int GetHashCode()
		{
			try
			{
				// Convert.ToInt32 throws OverflowException for ids outside the int range, for
				// example 3000000000, so every such id hashes to 0; equal ids still give equal
				// hashes.
				return (Convert.ToInt32(this.id));
			}
			catch
			{
				return (0);
			}
		}

		public static bool operator == (Czynnosc a, Czynnosc b)
		{
			// Two nulls are equal and null against non-null is not, so Equals never sees null; any
			// exception from Equals becomes false.
			if ((object) a == null || (object) b == null)
				return ((object) a == (object) b);
			try
			{
				return (a.Equals(b));
			}
			catch
			{
				return (false);
			}
		}

  	public static bool operator != (Czynnosc a, Czynnosc b)
  	{
  		return !(a == b);
  	}

		public override string ToString()
		{
			return ("Dane czynności:\n\n" +
							"Id czynności: " + this.id.ToString() +
							"\nId usługodawcy: " + this.idUslugodawcy.ToString() +
							"\nNumer repertorium: " + this.numer +
							"\nRodzina opłat: " + this.rodzina.ToString() +
							"\nData czynności: " + this.data.ToString("dd-MM-yyyy") +
							"\nZnacznik czasu: " + this.znacznik.ToString("dd-MM-yyyy") +
							"\nStrony: " + this.strony +
							"\nTreść czynności: " + this.tresc +
							"\nPotwierdzenie odbioru: " + this.potwierdzenie +
							"\nDane faktury: " + this.faktura +
							"\nUwagi: " + this.uwagi +
							"\nAutor: " + this.autor +
							"\nKomentarz: " + this.komentarz +
							"\nStatus: " + this.status +
							"\nTytuł: " + this.tytul +
							"\nNumer aktu: " + this.akt.ToString());
		}

		public Queries Save(OstatnieId last)
		{
			try
			{
				// An unsaved record takes the next id, a repertory number made of the counter, a
				// slash and the year of DataRepertorium (counter 15 gives "15/" plus that year),
				// and the current fee family; the id and fee family counters both advance.
				if (this.id == 0)
				{
					this.id = last.IdCzynnosci;
					this.numer = new NumerRepertorium(last.NumerRepertorium.ToString() + "/" + last.DataRepertorium.Year.ToString());
					this.rodzina = last.RodzinaOplat;
					last.UpdateIdCzynnosci();
					last.UpdateRodzinaOplat();

					// Templates leave the repertory number counter alone, and SaveAsSzablon writes
					// its own generated number, not the one set above.
					if (this.status == StatusCzynnosci.Typ.SZABLON)
					{
						return (this.SaveAsSzablon());
					}
					else
					{
						last.UpdateNumerRepertorium();
						return (this.Save(true));
					}
				}
				else
				{
					return (this.Save(false));
				}
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		public Queries Save(OstatnieId last, long rodzinaOplat)
		{
			try
			{
				// The given fee family is applied to both new and existing records; this overload
				// never advances the fee family counter and never takes the template branch.
				this.rodzina = rodzinaOplat;
				
				if (this.id == 0)
				{
					this.id = last.IdCzynnosci;
					this.numer = new NumerRepertorium(last.NumerRepertorium.ToString() + "/" + last.DataRepertorium.Year.ToString());
					last.UpdateIdCzynnosci();
					last.UpdateNumerRepertorium();
					return (this.Save(true));
				}
				else
				{
					return (this.Save(false));
				}
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		public Queries Save(OstatnieId last, string numerRepertorium)
		{
			try
			{
				if (this.id == 0)
				{
					this.id = last.IdCzynnosci;
					// The caller's repertory number is used as given, so the repertory counter is
					// left unchanged while the id and fee family counters advance.
					this.numer = new NumerRepertorium(numerRepertorium);
					this.rodzina = last.RodzinaOplat;
					last.UpdateIdCzynnosci();
					last.UpdateRodzinaOplat();
					return (this.Save(true));
				}
				else
				{
					return (this.Save(false));
				}
			}
			catch (Exception e)
			{
				throw (e);
			}
		}

		/// <summary>
		/// Backslashes are doubled before quotes are escaped, because the reverse order would
		/// double the backslash added for a quote: O'Brien becomes O\'Brien and a\b becomes a\\b. A
		/// null value passes through and concatenates as an empty string.
		/// </summary>
		private static string Escape(string value)
		{
			if (value == null)
				return (value);
			return (value.Replace("\\", "\\\\").Replace("'", "\\'"));
		}

		/// <summary>
		/// The insert lists its values by position, so their order must match the column order of
		/// the Czynnosc table; status is written as the enum name, which Create reads back through
		/// StatusCzynnosci.Create.
		/// </summary>
		public Queries Save(bool insert)
		{
			if (insert)
			{
				return (new Queries(
							 "INSERT INTO Czynnosc VALUES ('" +
							 this.id.ToString() + "','" +
							 this.idUslugodawcy.ToString() + "','" +
							 this.numer.ToString(true) + "','" +
							 this.rodzina.ToString() + "','" +
							 Convertions.DateRToM(this.data) + "','" +
							 Convertions.DateRToM(this.znacznik) + "','" +
							 Escape(this.strony) + "','" +
							 Escape(this.tresc) + "','" +
							 Escape(this.potwierdzenie) + "','" +
							 Escape(this.faktura) + "','" +
							 Escape(this.uwagi) + "','" +
							 Escape(this.autor) + "','" +
							 Escape(this.komentarz) + "','" +
							 this.status + "','" +
							 Escape(this.tytul) + "','" +
							 this.akt.ToString() + "')"));
			}
			else
			{
				// Rewrites every column except the id, which selects the row.
				return (new Queries("UPDATE Czynnosc SET id_uslugodawcy='" + this.idUslugodawcy.ToString() + "', numer_repertorium='" + this.numer.ToString(true) + "', " +
											"rodzina_oplat='" + this.rodzina.ToString() + "', data='" + Convertions.DateRToM(this.data) + "', znacznik_czasu='" + Convertions.DateRToM(this.znacznik) + "', strony='" + 
											Escape(this.strony) + "', tresc='" + Escape(this.tresc) + "', potwierdzenie_odbioru='" + 
											Escape(this.potwierdzenie) + "', dane_faktury='" + Escape(this.faktura) + "', uwagi='" + Escape(this.uwagi) + "', autor='" + 
											Escape(this.autor) + "', komentarz='" + Escape(this.komentarz) + "', status='" + 
											this.status + "', tytul='" + Escape(this.tytul) + "', numer_aktu='" + this.akt.ToString() + "' WHERE id_czynnosci='" + 
											this.id.ToString() + "'"));
			}
		}

		public Queries SaveAsSzablon()
		{
			Queries query = new Queries();
			
			// Finds the next template number. SUBSTRING from position 8 drops the seven-letter
			// Szablon prefix, LPAD to 12 digits makes the text MAX follow numeric order, and +1
			// turns it into a number. With Szablon3 and Szablon12 stored, the padded maximum is
			// 000000000012, which gives 13; with no templates, IFNULL yields 1.
			query.Add("SELECT @max_numer:=IFNULL(MAX(LPAD(SUBSTRING(numer_repertorium,8),12,'0'))+1,1) FROM czynnosc WHERE status='SZABLON'");

			// This insert must run after the SELECT in the same session, because CONCAT reads the
			// session variable @max_numer set there.
			query.Add("INSERT INTO Czynnosc VALUES ('" +
			          this.id.ToString() + "','" +
			          this.idUslugodawcy.ToString() + "'," +
			          "CONCAT('Szablon',@max_numer),'" +
			          this.rodzina.ToString() + "','" +
			          Convertions.DateRToM(this.data) + "','" +
			          Convertions.DateRToM(this.znacznik) + "','" +
			          Escape(this.strony) + "','" +
			          Escape(this.tresc) + "','" +
			          Escape(this.potwierdzenie) + "','" +
			          Escape(this.faktura) + "','" +
			          Escape(this.uwagi) + "','" +
			          Escape(this.autor) + "','" +
			          Escape(this.komentarz) + "','" +
			          this.status + "','" +
			          Escape(this.tytul) + "','" +
			          this.akt.ToString() + "')");
			
			return (query);
		}

		/// <summary>
		/// The reader must already be positioned on a row holding every listed column; a missing
		/// column or an unparsable number or date propagates as an exception.
		/// </summary>
		public static Czynnosc Create(MySQLDataReader reader)
		{
			try
			{
				return (new Czynnosc(
							Convert.ToInt64(reader["id_czynnosci"].ToString()),
							Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
							NumerRepertorium.Create(reader["numer_repertorium"].ToString()),
							Convert.ToInt64(reader["rodzina_oplat"].ToString()),
							Convertions.DateMToR(reader["data"].ToString()),
							Convertions.DateMToR(reader["znacznik_czasu"].ToString()),
							reader["strony"].ToString(),
							reader["tresc"].ToString(),
							reader["potwierdzenie_odbioru"].ToString(),
							reader["dane_faktury"].ToString(),
							reader["uwagi"].ToString(),
							reader["autor"].ToString(),
							reader["komentarz"].ToString(),
							StatusCzynnosci.Create(reader["status"].ToString()),
							reader["tytul"].ToString(),
							Convert.ToInt64(reader["numer_aktu"].ToString())));
			}
			catch (Exception e)
			{
				throw (e);
			}
		}
  }
}
