/*
 * Saves an invoice through OstatnieId and finds its id by the marker payment text. It then checks
 * that Faktura.Create reads the invoice back and that id -1 throws. The finally block deletes
 * every invoice carrying that text.
 */
using System;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class FakturaTests
	{
		[Fact]
		public void InvoiceIsSavedAndLoadedById()
		{
			Faktura f = new Faktura();
			f.FormaZaplaty = "przelew testowy";
			OstatnieId last = new OstatnieId();
			DataBaseEx.Query(f.Save(last));
			last.Save();
			try
			{
				long id = Convert.ToInt64(Baza.Jeden("SELECT MAX(id_faktury) FROM Faktura WHERE forma_zaplaty='przelew testowy'"));

				Faktura z = Faktura.Create(id);

				Assert.Equal(f.NumerFaktury, z.NumerFaktury);
				Assert.Equal("przelew testowy", z.FormaZaplaty);
				Assert.ThrowsAny<Exception>(() => Faktura.Create(-1));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Faktura WHERE forma_zaplaty='przelew testowy'");
			}
		}
	}
}
