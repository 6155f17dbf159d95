/*
 * Round-trips invoices through the database in two tests. One saves a single invoice and loads it
 * by id; the other saves a deed's invoice list, reloads it and saves it again. Rows are found and
 * removed through their test FormaZaplaty text.
 */
using System;
using ListaFaktur = FENLETEC.Classes.BasicData.ListaFaktur;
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
				// The newest row with the test payment form is the one just saved.
				long id = Convert.ToInt64(Baza.Jeden("SELECT MAX(id_faktury) FROM Faktura WHERE forma_zaplaty='przelew testowy'"));

				Faktura z = Faktura.Create(id);

				Assert.Equal(f.NumerFaktury, z.NumerFaktury);
				Assert.Equal("przelew testowy", z.FormaZaplaty);
				// A non-existent id must throw rather than return an empty invoice.
				Assert.ThrowsAny<Exception>(() => Faktura.Create(-1));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Faktura WHERE forma_zaplaty='przelew testowy'");
			}
		}

		[Fact]
		public void InvoicesOfDeedAreSavedAndLoadedByDeed()
		{
			FENLETEC.Classes.BasicData.Faktura f = new FENLETEC.Classes.BasicData.Faktura();
			f.Dane.FormaZaplaty = "lista testowa";
			ListaFaktur lista = new ListaFaktur();
			lista.Add(f);
			OstatnieId last = new OstatnieId();
			try
			{
				DataBaseEx.Query(lista.Save(last, 987795));
				last.Save();
				ListaFaktur z = ListaFaktur.Create(987795);
				Assert.Equal("lista testowa", z[0].Dane.FormaZaplaty);

				// Saving the reloaded list again must still leave exactly one invoice for deed
				// 987795.
				DataBaseEx.Query(z.Save(last, 987795));
				Assert.Single(ListaFaktur.Create(987795));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Faktura WHERE forma_zaplaty='lista testowa'", "DELETE FROM Powiazanie_czynnosc_faktura WHERE id_czynnosci=987795");
			}
		}
	}
}
