/*
 * Keeps the act date in the document variable "data", written and parsed with the fixed invariant
 * format yyyy-MM-dd so that it reads back the same under any culture.
 */
using System;
using System.Globalization;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Data aktu: wartość w zmiennej "data", tekst daty pod zakładką "data".
	/// </summary>
	public partial class ElData : Element
	{
		public const string Nazwa = "data";
		private const string Format = "yyyy-MM-dd";

		/// <summary>
		/// DateTime.MinValue means no date is set; Clear returns to it.
		/// </summary>
		private DateTime value = DateTime.MinValue;

		public ElData()
		{
			Type = TypElementu.Data;
		}

		public DateTime Value
		{
			get { return value; }
			set { this.value = value; }
		}

		public override void Zapisz()
		{
			ZapiszZmienna(Nazwa, value.ToString(Format, CultureInfo.InvariantCulture));
			if (TextRange != null)
				DodajZakladke(Nazwa, TextRange);
		}

		public override void Usun()
		{
			UsunZmienna(Nazwa);
			UsunZakladke(Nazwa);
		}

		public void Clear()
		{
			value = DateTime.MinValue;
			TextRange = null;
		}

		/// <summary>
		/// When the variable is missing, the current value is kept.
		/// </summary>
		internal void Czytaj()
		{
			string s = CzytajZmienna(Nazwa);
			if (s != null)
				value = DateTime.ParseExact(s, Format, CultureInfo.InvariantCulture);
		}
	}
}
