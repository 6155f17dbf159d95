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
			switch (rodzaj)
			{
				case RodzajOplaty.oplata_pcc:
					return "Podatek od czynnosci";
				case RodzajOplaty.oplata_sd:
					return "Podatek od darowizny";
				case RodzajOplaty.oplata_skarbowa:
					return "Opłata skarbowa";
				case RodzajOplaty.oplata_sadowa:
					return "Opłata sądowa";
				case RodzajOplaty.oplata_notarialna:
					return "Opłata notarialna";
				case RodzajOplaty.oplata_zakw:
					return "Opłata za założenie księgi wieczystej";
				case RodzajOplaty.oplata_vat:
					return "Podatek VAT";
				default:
					return "brak";
			}
		}
	}
}
