using System;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Osoba z dokumentu starego edytora AKT: imiona, nazwisko (wielkimi literami) i opis.
	/// </summary>
	public class Osoba
	{
		private string imie;
		private string nazwisko;
		private string info;
		private AtrybutOsobyType atrybut;

		public string Imie { get { return imie; } }
		public string Nazwisko { get { return nazwisko; } }
		public string Info { get { return info; } }

		public Osoba(string imie, string nazwisko, string info)
			: this(imie, nazwisko, info, 0)
		{
		}

		public Osoba(string imie, string nazwisko, string info, int atrybut)
		{
			this.imie = imie;
			this.nazwisko = nazwisko;
			this.info = info;
			this.atrybut = (AtrybutOsobyType)atrybut;
		}
	}
}
