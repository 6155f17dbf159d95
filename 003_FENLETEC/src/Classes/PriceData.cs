/*
 * Holds one fee row of a repertory act as read-only values. Create is the only way to build an
 * instance: it fills every field from a reader row, converting the amount columns with
 * Convertions.DoubleMToR. Save turns the same fields back into one MySQL statement. The column
 * names used in Create and in Save are the same set, so adding a column means adding it to both,
 * plus a field and a getter. ToString gives only a short summary for display.
 */
using System;
using MySQLDriverCS;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Opłaty jednej czynności repertorium (kolumny opłat zwracane przez zapytania repertorium)
	/// </summary>
	public sealed class PriceData
	{
		#region deklaracje

		/// <summary>
		/// Key of the row in Oplata. It is written as id_oplaty on insert and used as the WHERE key
		/// on update.
		/// </summary>
		private long	id;
		private double	wartoscPrzedmiotu;
		/// <summary>
		/// The tax group is a whole number, unlike the other values, so Save writes it with plain
		/// ToString instead of Convertions.ToStringMySql.
		/// </summary>
		private int		grupaPodatkowa;
		private double	podatekOdSpadkowIDarowizn;
		private double	stawkaPodatku;
		private double	podatekOdCzynnosciCywilnoPrawnych;
		private double	oplataSkarbowa;
		private double	oplataSadowa;
		private double	oplataZaDrukKsiegiWieczystej;
		private double	wynagrodzenieNotariusza;
		private double	podatekVat;
		private double	wplatyNaRachunkiDysponentow;

		public long IdOplaty
		{
			get { return id; }
		}

		public double WartoscPrzedmiotu
		{
			get { return wartoscPrzedmiotu; }
		}

		public int GrupaPodatkowa
		{
			get { return grupaPodatkowa; }
		}

		public double PodatekOdSpadkowIDarowizn
		{
			get { return podatekOdSpadkowIDarowizn; }
		}

		public double StawkaPodatku
		{
			get { return stawkaPodatku; }
		}

		public double PodatekOdCzynnosciCywilnoPrawnych
		{
			get { return podatekOdCzynnosciCywilnoPrawnych; }
		}

		public double OplataSkarbowa
		{
			get { return oplataSkarbowa; }
		}

		public double OplataSadowa
		{
			get { return oplataSadowa; }
		}

		public double OplataZaDrukKsiegiWieczystej
		{
			get { return oplataZaDrukKsiegiWieczystej; }
		}

		public double WynagrodzenieNotariusza
		{
			get { return wynagrodzenieNotariusza; }
		}

		public double PodatekVat
		{
			get { return podatekVat; }
		}

		public double WplatyNaRachunkiDysponentow
		{
			get { return wplatyNaRachunkiDysponentow; }
		}

		#endregion

		/// <summary>
		/// Private, so instances come only from Create, and every field is set from a database row.
		/// </summary>
		private PriceData()
		{
		}

		/// <summary>
		/// Zapytanie SQL zapisujące opłatę czynności
		/// </summary>
		/// <param name="insert">true - nowy wiersz, false - uaktualnienie istniejącego</param>
		/// <param name="idCzynnosci">Id czynności do której należy opłata</param>
		public string Save(bool insert, long idCzynnosci)
		{
			// Column list shared by both statements, in MySQL's column='value' form. Every value,
			// numbers included, is put in single quotes.
			string wartosci =
				"wartosc_przedmiotu='" + Convertions.ToStringMySql(wartoscPrzedmiotu) +
				"', grupa_podatkowa='" + grupaPodatkowa.ToString() +
				"', podatek_od_spadkow_i_darowizn='" + Convertions.ToStringMySql(podatekOdSpadkowIDarowizn) +
				"', stawka_podatku='" + Convertions.ToStringMySql(stawkaPodatku) +
				"', podatek_od_czynnosci_cywilnoprawnych='" + Convertions.ToStringMySql(podatekOdCzynnosciCywilnoPrawnych) +
				"', oplata_skarbowa='" + Convertions.ToStringMySql(oplataSkarbowa) +
				"', oplata_sadowa='" + Convertions.ToStringMySql(oplataSadowa) +
				"', oplata_za_druk_ksiegi_wieczystej='" + Convertions.ToStringMySql(oplataZaDrukKsiegiWieczystej) +
				"', wynagrodzenie_notariusza='" + Convertions.ToStringMySql(wynagrodzenieNotariusza) +
				"', podatek_vat='" + Convertions.ToStringMySql(podatekVat) +
				"', wplaty_na_rachunki_dysponentow='" + Convertions.ToStringMySql(wplatyNaRachunkiDysponentow) + "'";

			// An insert also writes the row key and ties the fee to its act through id_czynnosci.
			// For example, id 7 and act 42 give INSERT INTO Oplata SET id_oplaty='7',
			// id_czynnosci='42', wartosc_przedmiotu=... and so on.
			if(insert)
				return "INSERT INTO Oplata SET id_oplaty='" + id.ToString() + "', id_czynnosci='" + idCzynnosci.ToString() + "', " + wartosci;

			// On update idCzynnosci is not used: the row is found by id_oplaty alone, and its act
			// link stays as stored.
			return "UPDATE Oplata SET " + wartosci + " WHERE id_oplaty='" + id.ToString() + "'";
		}

		public override string ToString()
		{
			// Shows only four of the twelve values, with the amounts in the fixed-point format of
			// the current culture.
			return "Opłata: " + id.ToString() +
				"\nWartość przedmiotu: " + wartoscPrzedmiotu.ToString("F") +
				"\nWynagrodzenie notariusza: " + wynagrodzenieNotariusza.ToString("F") +
				"\nPodatek VAT: " + podatekVat.ToString("F");
		}

		public static PriceData Create(MySQLDataReader reader)
		{
			PriceData price = new PriceData();

			// The id and the tax group go through Convert.ToInt64 and Convert.ToInt32 on the
			// column text, so an empty or non-numeric value throws a FormatException here.
			price.id								= Convert.ToInt64(reader["id_oplaty"].ToString());
			// The amount columns are read as text and converted by Convertions.DoubleMToR, while
			// Save writes them back with Convertions.ToStringMySql.
			price.wartoscPrzedmiotu					= Convertions.DoubleMToR(reader["wartosc_przedmiotu"].ToString());
			price.grupaPodatkowa					= Convert.ToInt32(reader["grupa_podatkowa"].ToString());
			price.podatekOdSpadkowIDarowizn			= Convertions.DoubleMToR(reader["podatek_od_spadkow_i_darowizn"].ToString());
			price.stawkaPodatku						= Convertions.DoubleMToR(reader["stawka_podatku"].ToString());
			price.podatekOdCzynnosciCywilnoPrawnych	= Convertions.DoubleMToR(reader["podatek_od_czynnosci_cywilnoprawnych"].ToString());
			price.oplataSkarbowa					= Convertions.DoubleMToR(reader["oplata_skarbowa"].ToString());
			price.oplataSadowa						= Convertions.DoubleMToR(reader["oplata_sadowa"].ToString());
			price.oplataZaDrukKsiegiWieczystej		= Convertions.DoubleMToR(reader["oplata_za_druk_ksiegi_wieczystej"].ToString());
			price.wynagrodzenieNotariusza			= Convertions.DoubleMToR(reader["wynagrodzenie_notariusza"].ToString());
			price.podatekVat						= Convertions.DoubleMToR(reader["podatek_vat"].ToString());
			price.wplatyNaRachunkiDysponentow		= Convertions.DoubleMToR(reader["wplaty_na_rachunki_dysponentow"].ToString());

			return price;
		}
	}
}
