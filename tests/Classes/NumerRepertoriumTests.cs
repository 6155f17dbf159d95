/*
 * Checks parsing and formatting of deed numbers of the form number/year, with an optional
 * bracketed correction and initials. Import names that don't follow this form must stay whole. A
 * saved deed's number must appear in RepertoriumNumbers.AllNumbers.
 */
using System;
using FENLETEC.Classes.BasicData;
using Xunit;

namespace AKT3.Tests
{
	public class NumerRepertoriumTests
	{
		[Fact]
		public void NumberWithCorrectionAndInitialsSurvivesRoundTrips()
		{
			NumerRepertorium n = new NumerRepertorium("12/2009[1] AB");
			// Two round trips through ToString(true) must lose nothing: the number still yields
			// 12, 2009, correction 1 and AB.
			n = new NumerRepertorium(new NumerRepertorium(n.ToString(true)).ToString(true));

			Assert.Equal(12, n.Numer);
			Assert.Equal(2009, n.Rok);
			Assert.Equal(1, n.Poprawka);
			Assert.Equal("AB", n.Inicjaly);
			Assert.Equal("12/2009[1] AB", n.CalyNumer);
		}

		[Fact]
		public void NumberWithInitialsOnlyIsParsed()
		{
			NumerRepertorium n = new NumerRepertorium("7/2024 KL");

			Assert.Equal(0, n.Poprawka);
			Assert.Equal("KL", n.Inicjaly);
			Assert.Equal("7/2024 KL", n.ToString());
		}

		[Fact]
		public void ImportNameIsKeptWhole()
		{
			Assert.Equal("PROBA-IMPORT_15", new NumerRepertorium("PROBA-IMPORT_15").ToString(true));
		}

		[Fact]
		public void GivenNumbersAreListed()
		{
			CzynnoscRepertorium c = new CzynnoscRepertorium();
			try
			{
				Baza.Zapisz(c);
				bool jest = false;
				foreach (NumerRepertorium n in RepertoriumNumbers.AllNumbers())
					jest |= n.CalyNumer == c.Dane.NumerRepertorium.CalyNumer;

				Assert.True(jest);
			}
			finally
			{
				Baza.Usun(c.Dane.IdCzynnosci);
			}
		}
	}
}
