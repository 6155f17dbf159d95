using System;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Tools;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Reguły EdytorTools, na których stoją numeracja paragrafów, stron i grup opłat.
	/// </summary>
	[Collection("Word")]
	public class EdytorToolsTests
	{
		[Fact]
		public void NumeryStronIGrupZZakladek()
		{
			using (WordAKT3 w = new WordAKT3("Jan Kowalski i Anna Nowak; opłata 10 i 20\r"))
			{
				Dodaj(w, "str3_Imie", "Jan");
				Dodaj(w, "str12_Nazwisko", "Nowak");
				Dodaj(w, "oplata_vat_grupa2_TEXT", "opłata");
				Dodaj(w, "oplata_vat_grupa2_3_KWOTA", "10");
				Dodaj(w, "oplata_pcc_grupa5_1_KWOTA", "20");
				Assert.Equal(12, EdytorTools.nextBookmarkNumber(w.Dok.Bookmarks, "str"));
				Assert.Equal(5, EdytorTools.NumerOstatniejGrupy());
				Assert.Equal(3, EdytorTools.NumerOstatniejOplatyWGrupie(2, RodzajOplaty.oplata_vat));
				Assert.Equal(0, EdytorTools.NumerOstatniejOplatyWGrupie(5, RodzajOplaty.oplata_vat));
				Assert.Equal(1, EdytorTools.GetNrOplatyWGr("oplata_vat_grupa2_TEXT"));
				Assert.Equal(RodzajOplaty.oplata_skarbowa, EdytorTools.GetRodzajOplaty("oplata_skarbowa_grupa1_1_TEXT"));
			}
		}

		private static void Dodaj(WordAKT3 w, string nazwa, string tekst)
		{
			int i = w.Tekst.IndexOf(tekst);
			object r = Element.Zakres(i, i + tekst.Length);
			w.Dok.Bookmarks.Add(nazwa, ref r);
		}
	}
}
