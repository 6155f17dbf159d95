using System;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class UslugodawcaTests
	{
		[Fact]
		public void NewProviderPutFirstIsSavedWithTheOthers()
		{
			Uslugodawca stary = new Uslugodawca();
			stary.Nazwa = "Kancelaria Testowa A";
			DataBaseEx.Query(stary.Save());
			try
			{
				ListaUslugodawcow lista = ListaUslugodawcow.Create();
				Uslugodawca nowy = new Uslugodawca();
				nowy.Nazwa = "Kancelaria Testowa B";
				// Index 0 puts the new, unsaved provider before the existing one, and both must be
				// saved.
				lista.Insert(0, nowy);

				DataBaseEx.Query(lista.Save());

				// The _ wildcard matches exactly one character, so only the A and B rows are
				// counted.
				Assert.Equal("2", Baza.Jeden("SELECT COUNT(*) FROM Uslugodawca WHERE nazwa LIKE 'Kancelaria Testowa _'"));
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Uslugodawca WHERE nazwa LIKE 'Kancelaria Testowa _'");
			}
		}
	}
}
