/*
 * Holds one row of the Czynnosc table and turns it into SQL text. Insert and Update build the
 * statements and return them in an ArrayList without running them, and Create builds an object
 * from a MySQLDataReader row. Dates go out through Convertions.DateRToM and come back through
 * Convertions.DateMToR, and every text field is quoted through Escape. The overloads that take a
 * status let the caller choose the status written instead of the stored field; Update(null) leaves
 * that column alone.
 */
using System;
using System.Collections;
using MySQLDriverCS;

namespace FENLETEC.Classes
{
	/// <summary>
	/// The properties map one-to-one onto the private fields with no checks, so nulls and any dates
	/// can be assigned.
	/// </summary>
	public sealed class OperationData
	{
		#region deklaracje

		/// <summary>
		/// Row key id_czynnosci. Update matches on it and Insert writes it as given, so it must
		/// already hold the new row's id before Insert is called.
		/// </summary>
		private long     id;
		private long     idUslugodawcy;
		private string   numer;
		private long     rodzina;
		private DateTime data;
		private DateTime znacznik;
		private string   strony;
		private string   tresc;
		private string   potwierdzenie;
		private string   faktura;
		private string   uwagi;
		private string   autor;
		private string   komentarz;
		private string   status;
		private string   tytul;
		private long     akt;
		
		public long IdCzynnosci
		{
			get { return id; }
			set { id = value; }
		}
		
		public long IdUslugodawcy
		{
			get { return idUslugodawcy; }
			set { idUslugodawcy = value; }
		}

		public string NumerRepertorium
		{
			get { return numer; }
			set { numer = value; }
		}
		
		public long RodzinaOplat
		{
			get { return rodzina; }
			set { rodzina = value; }
		}
		
		public DateTime DataCzynnosci
		{
			get { return data; }
			set { data = value; }
		}
		
		public DateTime ZnacznikCzasu
		{
			get { return znacznik; }
			set { znacznik = value; }
		}

		public string Strony
		{
			get { return strony; }
			set { strony = value; }
		}

		public string Tresc
		{
			get { return tresc; }
			set { tresc = value; }
		}
		
		public string PotwierdzenieOdbioru
		{
			get { return potwierdzenie; }
			set { potwierdzenie = value; }
		}
		
		public string DaneFaktury
		{
			get { return faktura; }
			set { faktura = value; }
		}
		
		public string Uwagi
		{
			get { return uwagi; }
			set { uwagi = value; }
		}
		
		public string Autor
		{
			get { return autor; }
			set { autor = value; }
		}
		
		public string Komentarz
		{
			get { return komentarz; }
			set { komentarz = value; }
		}
		
		public string Status
		{
			get { return status; }
			set { status = value; }
		}
		
		public string Tytul
		{
			get { return tytul; }
			set { tytul = value; }
		}

		public long NumerAktu
		{
			get { return akt; }
			set { akt = value; }
		}

		#endregion
		
		#region konstruktory
		
		/// <summary>
		/// Numbers start at 0, strings empty and both dates at the current local time, so an
		/// unfilled object still produces a complete INSERT.
		/// </summary>
		public OperationData()
		{
			id             = 0;
			idUslugodawcy  = 0;
			numer          = "";
			rodzina        = 0;
			data           = System.DateTime.Now;
			znacznik       = System.DateTime.Now;
			strony         = "";
			tresc          = "";
			potwierdzenie  = "";
			faktura        = "";
			uwagi          = "";
			autor          = "";
			komentarz      = "";
			status         = "";
			tytul          = "";
			akt = 0;
		}
		
		/// <summary>
		/// Arguments follow the column order used by Insert; nulls are kept as given.
		/// </summary>
		public OperationData(long id, long idUslugodawcy, string numer, long rodzina, DateTime data, DateTime znacznik,  
		                     string strony,  string tresc, string potwierdzenie, string faktura, string uwagi, 
						     string autor, string komentarz, string status, string tytul, long akt)
		{
			this.id             = id;
			this.idUslugodawcy  = idUslugodawcy;
			this.numer          = numer;
			this.rodzina        = rodzina;
			this.data           = data;
			this.znacznik       = znacznik;
			this.strony         = strony;
			this.tresc          = tresc;
			this.potwierdzenie  = potwierdzenie;
			this.faktura        = faktura;
			this.uwagi          = uwagi;
			this.autor          = autor;
			this.komentarz      = komentarz;
			this.status         = status;
			this.tytul          = tytul;
			this.akt            = akt;
		}
		
		/// <summary>
		/// Copies every field. The strings are shared, which is harmless because strings are
		/// immutable, and DateTime is a value type, so later changes to either object do not reach
		/// the other. A null operation throws NullReferenceException.
		/// </summary>
		public OperationData(OperationData operation)
		{
			this.id             = operation.id;
			this.idUslugodawcy  = operation.idUslugodawcy;
			this.numer          = operation.numer;
			this.rodzina        = operation.rodzina;
			this.data           = operation.data;
			this.znacznik       = operation.znacznik;
			this.strony         = operation.strony;
			this.tresc          = operation.tresc;
			this.potwierdzenie  = operation.potwierdzenie;
			this.faktura        = operation.faktura;
			this.uwagi          = operation.uwagi;
			this.autor          = operation.autor;
			this.komentarz      = operation.komentarz;
			this.status         = operation.status;
			this.tytul          = operation.tytul;
			this.akt = operation.akt;
		}

		#endregion
		
		/// <summary>
		/// Builds a multi-line Polish summary for display. Both dates are shown as day, month and
		/// four-digit year joined by hyphens, so their time of day is left out.
		/// </summary>
		public override string ToString()
		{
			return "Dane czynności:\n\n" + 
				   "Id czynności: "      + id.ToString() + 
				   "\nId usługodawcy: "  + idUslugodawcy.ToString() + 
				   "\nNumer repertorium: "  + numer +                  
			       "\nRodzina opłat: " + rodzina.ToString() + 
				   "\nData czynności: " + data.ToString("dd-MM-yyyy") + 
				   "\nZnacznik czasu: " + znacznik.ToString("dd-MM-yyyy") + 
				   "\nStrony: "         + strony + 
			       "\nTreść czynności: "         + tresc + 
				   "\nPotwierdzenie odbioru: "         + potwierdzenie + 
				   "\nDane faktury: "         + faktura +                   
				   "\nUwagi: "         + uwagi +                            
				   "\nAutor: "         + autor +                            
				   "\nKomentarz: "         + komentarz + 
				   "\nStatus: "         + status + 
				   "\nTytuł: "         + tytul + 
				   "\nNumer aktu: " + akt.ToString();
		}

		/// <summary>
		/// Doubles each backslash, then puts a backslash before each single quote, in that order so
		/// the added backslashes are not doubled again; for example, it's becomes it\'s. Null is
		/// returned unchanged and ends up as empty text between the quotes.
		/// </summary>
		private static string Escape(string value)
		{
			if(value==null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}
		
		/// <summary>
		/// Returns a one-element list holding an INSERT for the current fields, including the
		/// stored status; nothing is sent to the database here.
		/// </summary>
		public ArrayList Insert()
		{
			ArrayList sql = new ArrayList();
			
			// No column list is given, so the sixteen values must match the table's column order
			// exactly. A column added to Czynnosc needs a value added here at the same place.
			sql.Add("INSERT INTO Czynnosc VALUES ('" + 
 			        id.ToString()                        + "','" +
				    idUslugodawcy.ToString()             + "','" +
					Escape(numer)                        + "','" + 
 			        rodzina.ToString()                   + "','" +
					Convertions.DateRToM(data)           + "','" + 
					Convertions.DateRToM(znacznik)       + "','" +
					Escape(strony)                       + "','" +
					Escape(tresc)                        + "','" +
					Escape(potwierdzenie)                + "','" +
					Escape(faktura)                      + "','" +
					Escape(uwagi)                        + "','" +
					Escape(autor)                        + "','" +
					Escape(komentarz)                    + "','" +
					Escape(status)                       + "','" +
					Escape(tytul)                        + "','" + 
					akt.ToString()                       + "')");
			
			return sql;
		}
		
		/// <summary>
		/// Returns a one-element list with an UPDATE of every column except the key, matched on
		/// id_czynnosci. The stored status is written too.
		/// </summary>
		public ArrayList Update()
		{
			ArrayList sql = new ArrayList();
		 
			sql.Add("UPDATE Czynnosc SET id_uslugodawcy='"        + idUslugodawcy.ToString() + 
										"', numer_repertorium='"  + Escape(numer) + 
			                            "', rodzina_oplat='"      + rodzina.ToString() + 
			                            "', data='"               + Convertions.DateRToM(data) +
 			                            "', znacznik_czasu='"     + Convertions.DateRToM(znacznik) + 
			                            "', strony='"             + Escape(strony) + 
									    "', tresc='"              + Escape(tresc) + 
									    "', potwierdzenie_odbioru='" + Escape(potwierdzenie) +
									    "', dane_faktury='"       + Escape(faktura) +
									    "', uwagi='"              + Escape(uwagi) +
									    "', autor='"              + Escape(autor) +
									    "', komentarz='"          + Escape(komentarz) + 
									    "', status='"             + Escape(status) +
									    "', tytul='"              + Escape(tytul) +
										"', numer_aktu='"         + akt.ToString() +
									    "' WHERE id_czynnosci='" + id.ToString() + "'");
		 
		    return sql;
		}
		
		/// <summary>
		/// Builds the same INSERT as Insert(), but the status column gets the argument and the
		/// status field is ignored. A null argument is written as empty text.
		/// </summary>
		public ArrayList Insert(string status)
		{
			ArrayList sql = new ArrayList();
			 
			sql.Add("INSERT INTO Czynnosc VALUES ('" + 
			        id.ToString()                        + "','" +
				    idUslugodawcy.ToString()             + "','" +
					Escape(numer)                        + "','" + 
				    rodzina.ToString()                   + "','" +
					Convertions.DateRToM(data)           + "','" + 
   					Convertions.DateRToM(znacznik)       + "','" +
					Escape(strony)                       + "','" +
					Escape(tresc)                        + "','" +
					Escape(potwierdzenie)                + "','" +
					Escape(faktura)                      + "','" +
					Escape(uwagi)                        + "','" +
					Escape(autor)                        + "','" +
					Escape(komentarz)                    + "','" +
					Escape(status)                       + "','" +
					Escape(tytul)                        + "','" + 
					akt.ToString()                       + "')");
			
			return sql;
		}
		
		/// <summary>
		/// Chooses the statement by the argument. A non-null status is written in place of the
		/// field, so Update("x") sets status to 'x'. Update(null) drops status from the SET list,
		/// so the stored column keeps its value.
		/// </summary>
		public ArrayList Update(string status)
		{
			ArrayList sql = new ArrayList();
		 
			if(status!=null)
			{
				sql.Add("UPDATE Czynnosc SET id_uslugodawcy='"    + idUslugodawcy.ToString() + 
					    "', numer_repertorium='"  + Escape(numer) + 
						"', rodzina_oplat='"      + rodzina.ToString() + 
						"', data='"               + Convertions.DateRToM(data) +
    					"', znacznik_czasu='"     + Convertions.DateRToM(znacznik) + 
					    "', strony='"             + Escape(strony) + 
						"', tresc='"              + Escape(tresc) + 
						"', potwierdzenie_odbioru='" + Escape(potwierdzenie) +
						"', dane_faktury='"       + Escape(faktura) +
						"', uwagi='"              + Escape(uwagi) +
						"', autor='"              + Escape(autor) +
						"', komentarz='"          + Escape(komentarz) + 
						"', status='"             + Escape(status) +
						"', tytul='"              + Escape(tytul) +
						"', numer_aktu='"         + akt.ToString() +
					    "' WHERE id_czynnosci='" + id.ToString() + "'");
			}
			else
			{
				// Same SET list as above, minus status.
				sql.Add("UPDATE Czynnosc SET id_uslugodawcy='"    + idUslugodawcy.ToString() + 
					   "', numer_repertorium='"  + Escape(numer) + 
					   "', rodzina_oplat='"      + rodzina.ToString() + 
					   "', data='"               + Convertions.DateRToM(data) +
					   "', znacznik_czasu='"     + Convertions.DateRToM(znacznik) + 
					   "', strony='"             + Escape(strony) + 
					   "', tresc='"              + Escape(tresc) + 
					   "', potwierdzenie_odbioru='" + Escape(potwierdzenie) +
					   "', dane_faktury='"       + Escape(faktura) +
					   "', uwagi='"              + Escape(uwagi) +
					   "', autor='"              + Escape(autor) +
					   "', komentarz='"          + Escape(komentarz) + 
					   "', tytul='"              + Escape(tytul) +
					   "', numer_aktu='"         + akt.ToString() +
					   "' WHERE id_czynnosci='" + id.ToString() + "'");
			}
		 
		 
		    return sql;
		}

		/// <summary>
		/// Reads the row by column name into the full constructor, so the query must return all
		/// sixteen columns under these names. Numeric columns are parsed from their text, so a NULL
		/// there, whose ToString is empty, makes Convert.ToInt64 throw FormatException. Dates are
		/// handed to Convertions.DateMToR as text.
		/// </summary>
		public static OperationData Create(MySQLDataReader reader)
		{
			return new OperationData(
					Convert.ToInt64(reader["id_czynnosci"].ToString()),
					Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
					reader["numer_repertorium"].ToString(),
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
					reader["status"].ToString(),
					reader["tytul"].ToString(),
					Convert.ToInt64(reader["numer_aktu"].ToString()));
		}
	}
}
