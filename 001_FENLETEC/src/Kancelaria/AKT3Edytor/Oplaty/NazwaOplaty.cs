using System;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Oplaty
{
	/// <summary>
	/// Rodzaj opłaty z nazwą wyświetlaną w liście rodzajów.
	/// </summary>
	public class NazwaOplaty
	{
		private RodzajOplaty rodzaj;

		public NazwaOplaty(RodzajOplaty rodzaj)
		{
			this.rodzaj = rodzaj;
		}

		public RodzajOplaty Rodzaj
		{
			get { return rodzaj; }
		}

		public override string ToString()
		{
			return OplataEdycjaForm.PobierzTyp(rodzaj);
		}
	}
}
