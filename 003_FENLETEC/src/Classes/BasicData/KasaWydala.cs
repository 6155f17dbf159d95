/*
 * Pairs a KasaWydala data record with its KlientKasa client and an optional Uslugodawca, and saves
 * or loads the record and client together. Save adds the record's queries first and the client's
 * second to one Queries batch. Create loads the record by id and then loads the client by the
 * record's IdKlienta. Uslugodawca is only held here and is neither saved nor loaded.
 */
using System;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
	public class KasaWydala
	{
		#region Pola

		private FENLETEC.Classes.DataBase.KasaWydala dane;
		private FENLETEC.Classes.DataBase.KlientKasa klient;
		private FENLETEC.Classes.DataBase.Uslugodawca uslugodawca;

		#endregion

		#region Właściwości

		public FENLETEC.Classes.DataBase.KasaWydala Dane
		{
			get{return dane;}
			set{dane = value;}
		}

		public FENLETEC.Classes.DataBase.KlientKasa Klient
		{
			get{return klient;}
			set{klient = value;}
		}

		public FENLETEC.Classes.DataBase.Uslugodawca Uslugodawca
		{
			get{return uslugodawca;}
			set{uslugodawca = value;}
		}

		#endregion

		#region Konstruktory

		/// <summary>
		/// Starts with an empty record, an empty client and no service provider, so Klient is never
		/// null after this constructor.
		/// </summary>
		public KasaWydala(): this(new FENLETEC.Classes.DataBase.KasaWydala(), new FENLETEC.Classes.DataBase.KlientKasa(), null)
		{
		}

		public KasaWydala(FENLETEC.Classes.DataBase.KasaWydala dane, FENLETEC.Classes.DataBase.KlientKasa klient, FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			this.dane = dane;
			this.klient = klient;
			this.uslugodawca = uslugodawca;
		}

		#endregion

		#region Metody

		public FENLETEC.DataBase.Queries Save(FENLETEC.Classes.DataBase.OstatnieId last)
		{
			try
			{
				FENLETEC.DataBase.Queries q = new FENLETEC.DataBase.Queries();

				q.AddRange(dane.Save());
				// The client's queries go after the record's, and only the client receives the
				// OstatnieId passed in.
				q.AddRange(klient.Save(last));

				return q;
			}
			catch(Exception e)
			{
				throw(e);
			}
		}

		public static KasaWydala Create(long id)
		{
			try
			{
				KasaWydala kw = new KasaWydala();

				kw.Dane = FENLETEC.Classes.DataBase.KasaWydala.Create(id);

				// An IdKlienta of 0 means no client is read; Klient then stays the empty
				// KlientKasa from the default constructor.
				if(kw.Dane.IdKlienta != 0)
				{
					kw.Klient = FENLETEC.Classes.DataBase.KlientKasa.Create(kw.Dane.IdKlienta);
				}

				return kw;
			}
			catch(Exception e)
			{
				throw(e);
			}
		}
		
		#endregion
	}
}
