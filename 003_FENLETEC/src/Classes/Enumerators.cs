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

		public enum ColumnName
		{
			WartoscPrzedmiotu, GrupaPodatkowa, PodatekOdSpadkowIDarowizn, StawkaPodatku, PodatekOdCzynnosciCywilnoPrawnych,
				OplataSkarbowa, OplataSadowa, OplataZaDrukKsiegiWieczystej, WynagrodzenieNotariusza, PodatekVat, Nieznana
		}
		#endregion
	}
}
