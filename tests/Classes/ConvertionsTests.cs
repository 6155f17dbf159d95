using System;
using FENLETEC.Classes;
using Xunit;

namespace AKT3.Tests
{
	public class ConvertionsTests
	{
		[Fact]
		public void NumbersGoToAndFromMySqlTextUnderPolishCulture()
		{
			// Under a culture with a decimal comma "F" gives "1234,56"; the MySQL text must use a
			// dot.
			Assert.Equal("1234.56", Convertions.ToStringMySql(1234.56.ToString("F")));
			Assert.Equal(1234.56, Convertions.DoubleMToR("1234.56"));
			Assert.Equal(4.5678m, Convertions.ToDecimalZMySql("4.5678"));
			// Text that is not a number reads as 0 instead of throwing.
			Assert.Equal(0.0, Convertions.DoubleMToR("nie liczba"));
		}

		[Fact]
		public void DatesGoToAndFromMySqlText()
		{
			Assert.Equal("2024-03-05", Convertions.DateRToM(new DateTime(2024, 3, 5)));
			Assert.Equal(new DateTime(2024, 3, 5), Convertions.DateMToR("2024-03-05 00:00:00"));
			Assert.Equal(new DateTime(2024, 3, 5, 13, 14, 15), Convertions.DateTimeMToR("2024-03-05 13:14:15"));
		}

		[Fact]
		public void TwoBytesOfTheOldFormatMakeALittleEndianLength()
		{
			// The first byte is the low one: 44 + 1 * 256 = 300.
			Assert.Equal(300, Convertions.binToDec(Convertions.decToBin(44) + Convertions.decToBin(1)));
		}

		[Fact]
		public void NumberPartOfARepertoriumNumber()
		{
			Assert.Equal("12", Convertions.GetNumber("12/2024"));
		}
	}
}
