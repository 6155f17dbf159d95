using System;
using FENLETEC.Classes.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Bilans dnia
	/// </summary>
	public sealed class Balance
	{
		/// <summary>
		/// Suma opłat za akty
		/// </summary>
		private double kwota;
		/// <summary>
		/// Suma wszystkich opłat
		/// </summary>
		private double razem;

		/// <summary>
		/// Suma opłat za akty
		/// </summary>
		public double KwotaBrutto
		{
			get
			{
				return kwota;
			}
			set
			{
				kwota = value;
			}
		}
		/// <summary>
		/// Suma wszystkich opłat
		/// </summary>
		public double Razem
		{
			get
			{
				return razem;
			}
			set
			{
				razem = value;
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public Balance()
		{
			this.kwota	=	0;
			this.razem	=	0;
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="kwota">Suma opłat za akty</param>
		/// <param name="razem">Suma wszystkich opłat</param>
		public Balance(double kwota, double razem)
		{
			this.kwota	=	kwota;
			this.razem	=	razem;
		}

		// Static

		/// <summary>
		/// Pobranie bilansu dnia
		/// </summary>
		/// <param name="day">Dzień którego bilans ma być wyliczony</param>
		/// <returns>Bilans dnia</returns>
		public static Balance Create(DateTime day)
		{
			Balance balance = new Balance();

			try
			{
				// Both sums run over the same joined rows, and razem repeats the two fields of
				// kwota. A fee of 100 with VAT 23 and a court fee of 10 gives kwota 123 and razem
				// 133. Only rows of that day with status DZISIEJSZY or ARCHIWUM count.
				MySQLDataReader reader = DataBaseEx.Query(
					"SELECT SUM(" +
					"wynagrodzenie_notariusza + " +
					"podatek_vat" +
					") AS kwota, " +
					"SUM(" +
					"podatek_od_spadkow_i_darowizn + " +
					"podatek_od_czynnosci_cywilnoprawnych + " +
					"oplata_skarbowa + " +
					"oplata_sadowa + " +
					"oplata_za_druk_ksiegi_wieczystej" +
					" + wynagrodzenie_notariusza + " +
					"podatek_vat" +
					") AS razem " +
					"FROM Oplata INNER JOIN Czynnosc ON Oplata.id_czynnosci=Czynnosc.id_czynnosci " +
					"WHERE Czynnosc.data='" + FENLETEC.Classes.Convertions.DateRToM(day) +
					"' AND (Czynnosc.status='DZISIEJSZY'" +
					" OR Czynnosc.status='ARCHIWUM')");

				// Without a row, both totals keep their zero start values.
				if(reader.Read())
				{
					balance.KwotaBrutto = FENLETEC.Classes.Convertions.DoubleMToR(reader["kwota"].ToString());
					balance.Razem = FENLETEC.Classes.Convertions.DoubleMToR(reader["razem"].ToString());
				}

				reader.Close();
			}
			catch
			{
				// Any exception returns the balance as built so far. Both totals are zero when the
				// query itself failed.
				return balance;
			}

			return balance;
		}
	}
}
