using System;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Configuration.Repertorium;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// In the same collection as SettingsTests because this class swaps AutoOpis in the shared
	/// configuration.
	/// </summary>
	[Collection("rep.ini")]
	public class WalidacjaTests
	{
		[Fact]
		public void PeselChecksum()
		{
			Assert.True(Walidacja.SprawdzPESEL("44051401359"));
			// Changing only the final check digit must fail, and a ten-digit string fails on
			// length.
			Assert.False(Walidacja.SprawdzPESEL("44051401358"));
			Assert.False(Walidacja.SprawdzPESEL("4405140135"));
		}

		[Fact]
		public void NipChecksumAlsoWithDashes()
		{
			Assert.True(Walidacja.SprawdzNIP("123-456-32-18"));
			Assert.False(Walidacja.SprawdzNIP("1234563217"));
			Assert.False(Walidacja.SprawdzNIP("12345632I8"));
		}

		[Fact]
		public void RegonChecksumOfNineAndFourteenDigits()
		{
			// REGON is accepted in both its nine-digit and fourteen-digit forms, each with its own
			// check digit.
			Assert.True(Walidacja.SprawdzREGON("123456785"));
			Assert.False(Walidacja.SprawdzREGON("123456786"));
			Assert.True(Walidacja.SprawdzREGON("12345678512347"));
			Assert.False(Walidacja.SprawdzREGON("12345678512348"));
		}

		[Fact]
		public void ClientValidationTextMarksEachNumber()
		{
			// Each argument gives one character: T for the valid first number, - for the empty
			// second, and N for the third, which fails its check digit.
			Assert.Equal("T-N", Walidacja.SprawdzKlienta("1234563218", "", "123456786"));
		}

		[Fact]
		public void DescriptionIsSplitIntoFieldsAfterKeywords()
		{
			OpisParser ustawienia = RepertoriumConfiguration2.Repertorium.AutoOpis;
			try
			{
				// A keyword may have several spellings, given as a comma-separated quoted list, as
				// with "m." and "lok.".
				RepertoriumConfiguration2.Repertorium.AutoOpis = new OpisParser("\"ul.\"", "\"nr\"", "\"m.\",\"lok.\"", "\"zam.\"", "\"PESEL\"", "\"NIP\"", "\"REGON\"", "\"dowód osobisty\"", "");
				string opis = "Jan KOWALSKI, PESEL 44051401359, NIP: 123-456-32-18, dowód osobisty ABC 123456, zam. 00-950 Warszawa, ul. Długa 5/12";

				klientWspPol pola = OpisOsobyParser.OpisNaPola(opis);

				Assert.Equal("44051401359", opis.Substring(pola.pesel.start, pola.pesel.Lenght()));
				Assert.Equal("123-456-32-18", opis.Substring(pola.nip.start, pola.nip.Lenght()));
				Assert.Equal("ABC 123456", opis.Substring(pola.nrDokumentu.start, pola.nrDokumentu.Lenght()));
				Assert.Equal("00-950", opis.Substring(pola.kod.start, pola.kod.Lenght()));
				Assert.Equal("Warszawa", opis.Substring(pola.miejscowosc.start, pola.miejscowosc.Lenght()));
				Assert.Equal("Długa", opis.Substring(pola.ulica.start, pola.ulica.Lenght()));
				// A house and flat number written as 5/12 is split at the slash.
				Assert.Equal("5", opis.Substring(pola.nrDomu.start, pola.nrDomu.Lenght()));
				Assert.Equal("12", opis.Substring(pola.nrLokalu.start, pola.nrLokalu.Lenght()));
				// No REGON keyword appears, so this field stays unset.
				Assert.False(pola.regon.ok);

				// The street name starts with a digit, and here the house and flat numbers are
				// marked by "nr" and "lok." instead of a slash.
				opis = "ul. 3 Maja nr 7 lok. 2, 31-100 Kraków";
				pola = OpisOsobyParser.OpisNaPola(opis);

				Assert.Equal("3 Maja", opis.Substring(pola.ulica.start, pola.ulica.Lenght()));
				Assert.Equal("7", opis.Substring(pola.nrDomu.start, pola.nrDomu.Lenght()));
				Assert.Equal("2", opis.Substring(pola.nrLokalu.start, pola.nrLokalu.Lenght()));
				Assert.Equal("Kraków", opis.Substring(pola.miejscowosc.start, pola.miejscowosc.Lenght()));
			}
			finally
			{
				RepertoriumConfiguration2.Repertorium.AutoOpis = ustawienia;
			}
		}
	}
}
