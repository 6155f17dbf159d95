using System;
using System.Windows.Forms;
using FENLETEC.Classes.Configuration;
using FENLETEC.Controls.Common;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Oplaty;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Opłaty: wstawienie każdego rodzaju, grupa, zaznaczenie, edycja dwuklikiem, przegrupowanie, kolorowanie.
	/// </summary>
	[Collection("Word")]
	public class OplatyTests
	{
		[Theory]
		[InlineData("Opłata notarialna", "oplata_notarialna")]
		[InlineData("Podatek VAT", "oplata_vat")]
		[InlineData("Opłata sądowa", "oplata_sadowa")]
		[InlineData("Opłata skarbowa", "oplata_skarbowa")]
		[InlineData("Podatek od darowizny", "oplata_sd")]
		[InlineData("PCC", "oplata_pcc")]
		[InlineData("Opłata za KW", "oplata_zakw")]
		public void OplataWstawionaWNowejGrupie(string polecenie, string rodzaj)
		{
			using (WordAKT3 w = new WordAKT3("Opłaty:\r"))
			{
				w.Zaznacz("Opłaty:\r", true);
				w.Kliknij("Oplaty", polecenie);
				// The second click must open a new group rather than add to the first one. The
				// result is grupa1 and grupa2, each holding item 1.
				w.Kliknij("Oplaty", polecenie);
				Assert.Equal("0,00", w.Zakladka(rodzaj + "_grupa1_1_KWOTA"));
				Assert.Equal("0,00", w.Zakladka(rodzaj + "_grupa2_1_KWOTA"));
				// Both paragraphs carry the same text with a zero amount, formatted as " 0,00 zł".
				string akapit = w.Zakladka(rodzaj + "_grupa1_1_TEXT") + " 0,00 zł\r";
				Assert.Equal("Opłaty:\r" + akapit + akapit, w.Tekst);
				Assert.Equal(2, Connect.AKT3doc.Oplaty.Count);
			}
		}

		[Fact]
		public void GrupaSiedmiuOplat()
		{
			using (WordAKT3 w = new WordAKT3("Opłaty:\r"))
			{
				w.Zaznacz("Opłaty:\r", true);
				w.Kliknij("Oplaty", "Wstaw grupę opłat");
				// Called before counting so that Oplaty reflects what the command inserted.
				Connect.AKT3doc.ReadAllElements();
				Assert.Equal(7, Connect.AKT3doc.Oplaty.Count);
				foreach (ElOplata el in Connect.AKT3doc.Oplaty)
					Assert.Equal(1, el.Gr);
				// The group's fixed order puts PCC first and VAT seventh.
				Assert.Equal(RodzajOplaty.oplata_pcc, Connect.AKT3doc.Oplaty[0].Rodzaj);
				Assert.Equal(RodzajOplaty.oplata_vat, Connect.AKT3doc.Oplaty[6].Rodzaj);
				// The PCC-type text of the SD fee comes from configuration, not from a fixed
				// string.
				Assert.Equal(EdytorConfiguration.Edytor.SdText, w.Zakladka("oplata_sd_grupa1_1_TEXT"));
			}
		}

		[Fact]
		public void ZaznaczonyTekstJakoOplata()
		{
			using (WordAKT3 w = new WordAKT3("Wynagrodzenie notariusza 150,00 zł.\r"))
			{
				// The selection stops before " zł.". Only the selected part is replaced, so the
				// suffix survives around the new amount.
				w.Zaznacz("Wynagrodzenie notariusza 150,00");
				// The answer must be armed before the click, because the dialog is modal and opens
				// inside the command.
				WordAKT3.Odpowiedz<OplataEdycjaForm>(f =>
				{
					ComboBox rodzaje = WordAKT3.Kontrolka<ComboBox>(f, "rodzajOplatyComboBox");
					foreach (NazwaOplaty n in rodzaje.Items)
						if (n.Rodzaj == RodzajOplaty.oplata_notarialna)
							rodzaje.SelectedItem = n;
					// An amount of 200 must appear as "200,00" in the KWOTA bookmark and in the
					// text.
					WordAKT3.Kontrolka<PriceTextBox>(f, "kwotaTextBox").Value = 200;
					WordAKT3.Nacisnij(f, "PotwierdzButton");
				});
				w.Kliknij("Text", "Przekształć w opłatę");
				Assert.Equal("Wynagrodzenie notariusza", w.Zakladka("oplata_notarialna_grupa1_1_TEXT"));
				Assert.Equal("200,00", w.Zakladka("oplata_notarialna_grupa1_1_KWOTA"));
				Assert.Equal("Wynagrodzenie notariusza 200,00 zł.\r", w.Tekst);
			}
		}

		[Fact]
		public void EdycjaOplatyDwuklikiem()
		{
			using (WordAKT3 w = new WordAKT3("Opłaty:\r"))
			{
				w.Zaznacz("Opłaty:\r", true);
				w.Kliknij("Oplaty", "PCC");
				// Places the cursor inside the inserted PCC paragraph so the double-click targets
				// that fee.
				w.Zaznacz("Tytułem", true);
				WordAKT3.Odpowiedz<OplataEdycjaForm>(f =>
				{
					WordAKT3.Kontrolka<PriceTextBox>(f, "kwotaTextBox").Value = 40;
					WordAKT3.Nacisnij(f, "PotwierdzButton");
				});
				w.App.RaiseWindowBeforeDoubleClick();
				Assert.Equal("40,00", w.Zakladka("oplata_pcc_grupa1_1_KWOTA"));
				Connect.AKT3doc.ReadAllElements();
				Assert.Equal(1, Connect.AKT3doc.Oplaty.Count);
				Assert.Equal(40m, Connect.AKT3doc.Oplaty[0].Kwota);
			}
		}

		[Fact]
		public void PrzegrupowanieDoJednejGrupy()
		{
			using (WordAKT3 w = new WordAKT3("Opłaty:\r"))
			{
				w.Zaznacz("Opłaty:\r", true);
				w.Kliknij("Oplaty", "Opłata notarialna");
				w.Kliknij("Oplaty", "Podatek VAT");
				Assert.NotNull(w.Zakladka("oplata_vat_grupa2_1_TEXT"));
				// Selects the whole document so both fees take part in the regrouping.
				w.App.Selection.Start = 0;
				w.App.Selection.End = w.Tekst.Length;
				w.Kliknij("Oplaty", "Przegrupuj opłaty");
				// Regrouping gives them the next free group number, 3. The old group bookmarks
				// must disappear.
				Assert.NotNull(w.Zakladka("oplata_notarialna_grupa3_1_TEXT"));
				Assert.NotNull(w.Zakladka("oplata_vat_grupa3_1_KWOTA"));
				Assert.Null(w.Zakladka("oplata_notarialna_grupa1_1_TEXT"));
				Assert.Null(w.Zakladka("oplata_vat_grupa2_1_TEXT"));
			}
		}

		[Fact]
		public void KolorowanieWylaczanePrzedWydrukiem()
		{
			// This is a global setting. It is reset in finally so that other tests never see
			// highlighting.
			EdytorConfiguration.Edytor.ZaznaczarRodzajeOplat = true;
			try
			{
				using (WordAKT3 w = new WordAKT3("Opłaty:\r"))
				{
					w.Zaznacz("Opłaty:\r", true);
					w.Kliknij("Oplaty", "Podatek VAT");
					ElOplata vat = Connect.AKT3doc.Oplaty[0];
					Assert.NotEqual(WdColorIndex.wdNoHighlight, vat.TextRange.HighlightColorIndex);
					// The amount must get the same colour as the text.
					Assert.Equal(vat.TextRange.HighlightColorIndex, vat.KwotaRange.HighlightColorIndex);
					// Printing must clear the highlight from the document.
					w.App.RaiseDocumentBeforePrint();
					Assert.Equal(WdColorIndex.wdNoHighlight, vat.TextRange.HighlightColorIndex);
				}
			}
			finally
			{
				EdytorConfiguration.Edytor.ZaznaczarRodzajeOplat = false;
			}
		}
	}
}
