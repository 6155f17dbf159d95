/*
 * Inserts two deed kinds under statistics numbers 242 and 241. ListaDostepnychRodzajow.Get must
 * find them by number, with the last column mapping to SPECJALNY and PARTIA_SAMOCHODOW. An unknown
 * number such as -242 must throw.
 */
using System;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class RodzajeTests
	{
		[Fact]
		public void DeedKindIsFoundByItsStatisticsNumber()
		{
			DataBaseEx.Query("INSERT INTO Rodzaj VALUES ('', 242, 'Darowizna testowa', 2), ('', 241, 'Partia testowa', 3)");
			try
			{
				ListaDostepnychRodzajow lista = ListaDostepnychRodzajow.Create();
				Rodzaj rodzaj = lista.Get(242);

				Assert.Equal("Darowizna testowa", rodzaj.Nazwa);
				Assert.Equal(StatusRodzaju.Typ.SPECJALNY, rodzaj.Status);
				Assert.False(rodzaj.CzyNadrzedny);
				Assert.Equal(StatusRodzaju.Typ.PARTIA_SAMOCHODOW, lista.Get(241).Status);
				Assert.ThrowsAny<Exception>(() => lista.Get(-242));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Rodzaj WHERE numer IN (241, 242)");
			}
		}
	}
}
