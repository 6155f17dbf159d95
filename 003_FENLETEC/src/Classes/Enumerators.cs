/*
 * Gathers the program's enumerations as nested types of one sealed class, so code names them as
 * Enumerators.PeriodType, Enumerators.ColumnName and so on; the class itself holds no state or
 * logic.
 */
namespace FENLETEC.Classes
{
	/// <summary>
	/// Klasa przechowuje wyliczeniowe typy stałych użytych w programie
	/// </summary>
	public sealed class Enumerators
	{
		#region Konstruktory

		public Enumerators()
		{
		}

		#endregion

		#region Wyliczenia

        public enum PeriodType
        {
            Day,
            Month,
            Year,
            Custom
        }

        public enum PagePringType
        {
            OneSide,
            TwoSide
        }

        public enum PageType
        {
            None,
            Odd,
            NonOdd
        }

		public enum DocumentTypeTypes
		{
			All,
			Unknown
		}

		/// <summary>
		/// Members without an initializer number from zero, so WartoscPrzedmiotu is 0 and idkwartal
		/// is 12. Each later assigned name is an alias that shares its target's value, so VAT,
		/// Podatek and PodatekVat are equal, and ToString on such a value may give any one of those
		/// names.
		/// </summary>
		public enum ColumnName
		{
			WartoscPrzedmiotu, GrupaPodatkowa, PodatekOdSpadkowIDarowizn, StawkaPodatku, PodatekOdCzynnosciCywilnoPrawnych,
				OplataSkarbowa, OplataSadowa, OplataZaDrukKsiegiWieczystej, WynagrodzenieNotariusza, PodatekVat, Nieznana, NumerRepertorium, idkwartal,
				PodatekOdCyw = PodatekOdCzynnosciCywilnoPrawnych, WynagrodzenieNotariuszaJZ = WynagrodzenieNotariusza, VAT = PodatekVat,
				Podatek_przeniesienia_wlasnosci = PodatekOdSpadkowIDarowizn, Czynnosci_cywilno_prawne = PodatekOdCzynnosciCywilnoPrawnych,
				Oplata_skarbowa = OplataSkarbowa, Oplata_sadowa = OplataSadowa, Oplata_za_druk_ksiegi_wieczystej = OplataZaDrukKsiegiWieczystej,
				Wynagrodzenie_notariusza = WynagrodzenieNotariusza, Podatek = PodatekVat
		}
		#endregion
	}
}
