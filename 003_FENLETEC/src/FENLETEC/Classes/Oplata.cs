using System;
using System.Collections;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Opłata z dokumentu starego edytora AKT: rodzaj opłaty ("taksa", "vat", "sadowa", ...)
	/// z jedną wartością (i stawką) na każdy wiersz opłat.
	/// </summary>
	public class Oplata
	{
		private string nazwa;
		private ArrayList wartosc;
		private ArrayList vat;

		public string Nazwa { get { return nazwa; } }
		public ArrayList Wartosc { get { return wartosc; } }
		public ArrayList Vat { get { return vat; } }

		public Oplata(string nazwa, ArrayList wartosc)
			: this(nazwa, wartosc, new ArrayList())
		{
		}

		public Oplata(string nazwa, ArrayList wartosc, ArrayList vat)
		{
			this.nazwa = nazwa;
			this.wartosc = wartosc;
			this.vat = vat;
		}
	}
}
