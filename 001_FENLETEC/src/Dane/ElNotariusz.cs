/*
 * Stores the notary id as text in the document variable "notariusz" and reads it back; -1 is the
 * value before anything is set or read.
 */
using System;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Notariusz aktu: id_uslugodawcy w zmiennej "notariusz"; mniej niż 1 = nie ustawiony.
	/// </summary>
	public class ElNotariusz : Element
	{
		public const string Nazwa = "notariusz";

		private long id = -1;

		public ElNotariusz()
		{
			Type = TypElementu.Notariusz;
		}

		public long Id
		{
			get { return id; }
			set { id = value; }
		}

		public override void Zapisz()
		{
			ZapiszZmienna(Nazwa, id.ToString());
		}

		public override void Usun()
		{
			UsunZmienna(Nazwa);
		}

		/// <summary>
		/// When the variable is missing, the id stays as it was.
		/// </summary>
		internal void Czytaj()
		{
			string s = CzytajZmienna(Nazwa);
			if (s != null)
				id = Convert.ToInt64(s);
		}
	}
}
