/*
 * Inserts a change-log row dated in the year 2999 so it sorts ahead of any real entry.
 * ListaInformacji.Create must then return it first, which requires newest-first order. The row is
 * deleted in finally by its comment text.
 */
using System;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class InformacjaTests
	{
		[Fact]
		public void ChangeLogIsListedNewestFirst()
		{
			DataBaseEx.Query("INSERT INTO Informacja VALUES ('', '2999-01-02 10:11:12', '3.0', 'import', 'Jan', 'wpis testowy')");
			try
			{
				Informacja i = ListaInformacji.Create()[0];

				Assert.Equal(new DateTime(2999, 1, 2, 10, 11, 12), i.Data);
				Assert.Equal("import", i.Operacja);
				Assert.Equal("wpis testowy", i.Komentarz);
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Informacja WHERE komentarz='wpis testowy'");
			}
		}
	}
}
