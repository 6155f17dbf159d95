/*
 * Represents a cash receipt (KP) with its client, a service-provider slot and a list of invoice
 * links, and either turns it into MySQL statements or rebuilds it from the database. Save collects
 * the header's queries, binds the receipt id to the session variable @kp, adds the client's
 * queries and then rewrites every link row for that receipt, so the returned Queries must run in
 * order on one connection. Create loads the header by id, loads the client only when one is
 * referenced, and reads the link rows into WpisKP entries.
 */
using System;
using System.Collections;
using MySQLDriverCS;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Klasa opisujaca dowód KP.
	/// </summary>
	public class KasaPrzyjela
	{
		#region Declaration of variables
		FENLETEC.Classes.DataBase.KasaPrzyjela dane;
		FENLETEC.Classes.DataBase.KlientKasa klient;
		FENLETEC.Classes.DataBase.Uslugodawca uslugodawca;
		/// <summary>
		/// Holds WpisKP items; Save and Create cast every element to WpisKP.
		/// </summary>
		ArrayList wpisy;
		#endregion

		#region Properties
		public FENLETEC.Classes.DataBase.KasaPrzyjela Dane
		{ get { return dane; } set { dane = value; } }
		public FENLETEC.Classes.DataBase.KlientKasa Klient
		{ get { return klient; } set { klient = value; } }
		public FENLETEC.Classes.DataBase.Uslugodawca Uslugodawca
		{ get { return uslugodawca; } set { uslugodawca = value; } }
		public ArrayList Wpisy
		{ get { return wpisy; } set { wpisy = value; } }
		#endregion

		#region Constructors & destructor
		/// <summary>
		/// Kasa Przyjela.
		/// </summary>
		public KasaPrzyjela() : this(new FENLETEC.Classes.DataBase.KasaPrzyjela(), new FENLETEC.Classes.DataBase.KlientKasa(), null, new ArrayList())
		{}
		/// <summary>
		/// Stores the given objects as they are; the parameterless constructor passes null for the
		/// service provider, and neither Save nor Create reads that field.
		/// </summary>
		public KasaPrzyjela(FENLETEC.Classes.DataBase.KasaPrzyjela dane, FENLETEC.Classes.DataBase.KlientKasa klient, FENLETEC.Classes.DataBase.Uslugodawca uslugodawca, ArrayList wpisy)
		{
			this.dane = dane;
			this.klient = klient;
			this.uslugodawca = uslugodawca;
			this.wpisy = wpisy;
		}
		#endregion

		#region Public methods
		public Queries Save(FENLETEC.Classes.DataBase.OstatnieId last)
		{
			try
			{
				Queries q = new Queries();

				q.AddRange(dane.Save());
				// An Id of 0 marks a new header, so @kp takes LAST_INSERT_ID(); this line sits
				// directly after the header queries so that no insert among the client queries can
				// change the id it captures.
				q.Add("SET @kp=" + (dane.Id == 0 ? "LAST_INSERT_ID()" : dane.Id.ToString()));
				q.AddRange(klient.Save(last));
				// Existing links are deleted and all current entries re-inserted, so the stored
				// set matches wpisy; with an empty list the receipt ends up with no links.
				q.Add("DELETE FROM powiazanie_kasa_faktura WHERE id_kp=@kp");

				string query = "INSERT INTO powiazanie_kasa_faktura VALUES ";

				foreach(WpisKP wpis in wpisy)
				{
					// Each entry adds a tuple ending in ", "; for two entries the text ends
					// "...'), ('',@kp,...'), " and the last two characters are cut off below.
					// Titles pass through EscapeSql.
					query += "('',@kp,'" + wpis.idFaktury.ToString() + "','" + EscapeSql(wpis.tytul) + "','" + Convertions.ToStringMySql(wpis.wartosc) + "'), ";
				}
				// No INSERT is added for an empty list, because "VALUES" with no tuples would not
				// parse.
				if(wpisy.Count > 0)
					q.Add(query.Substring(0, query.Length-2));

				return q;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public static KasaPrzyjela Create(long id)
		{
			try
			{
				KasaPrzyjela dokument = new KasaPrzyjela();

				dokument.Dane = FENLETEC.Classes.DataBase.KasaPrzyjela.Create(id);

				// An IdKlienta of 0 leaves the empty client from the default constructor in place.
				if(dokument.Dane.IdKlienta != 0)
				{				
					dokument.Klient = FENLETEC.Classes.DataBase.KlientKasa.Create(dokument.Dane.IdKlienta);
				}

				MySQLDataReader sql = FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT id_powiazania, id_kp, id_faktury, " +
					"tytul_wplaty, wartosc FROM powiazanie_kasa_faktura WHERE id_kp='" + dokument.Dane.Id.ToString() + "' ORDER BY id_powiazania");

				while(sql.Read())
				{
					WpisKP w = new WpisKP();
					w.idPowiazania = Convert.ToInt64(sql["id_powiazania"].ToString());
					w.idKP = Convert.ToInt64(sql["id_kp"].ToString());
					w.idFaktury = Convert.ToInt64(sql["id_faktury"].ToString());
					w.tytul = sql["tytul_wplaty"].ToString();
					w.wartosc = Convertions.DoubleMToR(sql["wartosc"].ToString());
					// numerFaktury receives the invoice id as text, not a separate number column.
					w.numerFaktury = sql["id_faktury"].ToString();

					dokument.wpisy.Add(w);
				}

				sql.Close();

				return dokument;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Backslashes are doubled before quotes are escaped; in the reverse order the backslash
		/// added before each quote would itself be doubled, leaving the quote bare. For example
		/// O'Brien\x becomes O\'Brien\\x. A null title is written as an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			if(value == null)
				return "";
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}
		#endregion
	}

	/// <summary>
	/// One link between the receipt and an invoice, with the amount paid and the payment title.
	/// </summary>
	class WpisKP
	{
		public long idPowiazania, idKP, idFaktury;
		public string tytul;
		public double wartosc;
		public string numerFaktury;

		public WpisKP() : this(0, 0, 0, "", 0, "")
		{}
		public WpisKP(long idPowiazania, long idKP, long idFaktury, string tytul, double wartosc, string numerFaktury)
		{
			this.idPowiazania = idPowiazania;
			this.idKP = idKP;
			this.idFaktury = idFaktury;
			this.tytul = tytul;
			this.wartosc = wartosc;
			this.numerFaktury = numerFaktury;
		}
	}
}
