/*
 * Adds a euro rate of 4.5678 under table number 135 for one day in 1998. KursEuro.Kurs must return
 * the rate, not the table number. The row is removed in finally, and Dispose fails the test if
 * Komunikaty collected any title.
 */
using System;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class KursEuroTests : IDisposable
	{
		private readonly Komunikaty komunikaty = new Komunikaty();

		public void Dispose()
		{
			komunikaty.Dispose();
			Assert.Empty(komunikaty.Tytuly);
		}

		[Fact]
		public void RateOfTheDayIsTheValueNotTheTableNumber()
		{
			DateTime dzien = new DateTime(1998, 7, 13);
			KursEuro.DodajDoBazy(135, dzien, 4.5678);
			try
			{
				Assert.Equal(4.5678m, KursEuro.Kurs(dzien, "EUR"));
			}
			finally
			{
				KursEuro.UsunZBazy(dzien);
			}
		}
	}
}
