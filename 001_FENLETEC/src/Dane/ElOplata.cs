/*
 * Models one fee of the act. Its kind, group and number form the bookmark names of its text and
 * amount parts, and the other attributes are packed into one document variable. Create lays out or
 * adopts the text and amount ranges, Zapisz writes the bookmarks and the variable, Czytaj restores
 * the attributes, and Usun removes all three. The amount is read and written with a comma for
 * decimals. Rodzaj, Gr and Nr must be set before Zapisz, Czytaj or Usun, since Nazwa is built from
 * them.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using FENLETEC.Classes.Configuration;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Opłata aktu: zakładki &lt;rodzaj&gt;_grupa&lt;G&gt;_&lt;N&gt;_TEXT i _KWOTA, atrybuty w zmiennej _VRBLE.
	/// Bez zakresów (opłaty z bazy) Text i Kwota są zwykłymi wartościami.
	/// </summary>
	public class ElOplata : Element
	{
		/// <summary>
		/// Separates the fields of the _VRBLE variable; Czytaj splits on it and reads the fields by
		/// position.
		/// </summary>
		private const char Separator = '\u0001';

		private RodzajOplaty rodzaj = RodzajOplaty.none;
		private Word.Range kwotaRange;
		private string text;
		private string textRtf;
		private string textFontName = "Times New Roman";
		private string uwagi = "";
		private decimal kwota;
		private decimal subjectValue;
		private int nr;
		private int gr;
		private int texGrupa = -1;
		private bool hasHead;
		private double taxStawka;

		public ElOplata()
		{
			Type = TypElementu.Oplata;
		}

		#region właściwości
		public RodzajOplaty Rodzaj
		{
			get { return rodzaj; }
			set { rodzaj = value; }
		}

		public Word.Range KwotaRange
		{
			get { return kwotaRange; }
			set { kwotaRange = value; }
		}

		/// <summary>
		/// Backed by the document when TextRange is set, otherwise by the plain field; the setter
		/// updates both.
		/// </summary>
		public string Text
		{
			get { return TextRange != null ? TextRange.Text : text; }
			set
			{
				text = value;
				if (TextRange != null)
					TextRange.Text = value;
			}
		}

		/// <summary>
		/// Works like Text: with kwotaRange set, the amount is parsed again from the document text
		/// on every read.
		/// </summary>
		public decimal Kwota
		{
			get { return kwotaRange != null ? CzytajKwote(kwotaRange.Text) : kwota; }
			set
			{
				kwota = value;
				if (kwotaRange != null)
					kwotaRange.Text = FormatujKwote(value);
			}
		}

		public string TextRtf
		{
			get { return textRtf; }
			set { textRtf = value; }
		}

		public string TextFontName
		{
			get { return textFontName; }
			set { textFontName = value; }
		}

		public string Uwagi
		{
			get { return uwagi; }
			set { uwagi = value; }
		}

		public decimal SubjectValue
		{
			get { return subjectValue; }
			set { subjectValue = value; }
		}

		public int Nr
		{
			get { return nr; }
			set { nr = value; }
		}

		public int Gr
		{
			get { return gr; }
			set { gr = value; }
		}

		/// <summary>
		/// Grupa podatkowa (podatek od darowizny); -1 = nie dotyczy.
		/// </summary>
		public int TexGrupa
		{
			get { return texGrupa; }
			set { texGrupa = value; }
		}

		public bool HasHead
		{
			get { return hasHead; }
			set { hasHead = value; }
		}

		/// <summary>
		/// Stawka podatku w procentach; -1 = zwolniony z VAT.
		/// </summary>
		public double TaxStawka
		{
			get { return taxStawka; }
			set { taxStawka = value; }
		}
		#endregion

		public static RodzajOplaty GetRodzaj(string nazwa)
		{
			return (RodzajOplaty)Enum.Parse(typeof(RodzajOplaty), nazwa);
		}

		#region kwota w tekście
		private static NumberFormatInfo FormatKwoty()
		{
			NumberFormatInfo nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ",";
			nfi.NumberGroupSeparator = ".";
			return nfi;
		}

		/// <summary>
		/// With KropkiWTys set, 1234.5 becomes "1.234,50"; without it, it becomes "1234,50".
		/// </summary>
		public static string FormatujKwote(decimal kwota)
		{
			return kwota.ToString(EdytorConfiguration.Edytor.KropkiWTys ? "#,##0.00" : "0.00", FormatKwoty());
		}

		/// <summary>
		/// Keeps only digits, commas and minus signs, so "1.234,50 zł" becomes "1234,50" and gives
		/// 1234.50; null, or text that still fails to parse, gives 0.
		/// </summary>
		public static decimal CzytajKwote(string tekst)
		{
			string liczba = "";
			foreach (char c in tekst ?? "")
				if (Char.IsDigit(c) || c == ',' || c == '-')
					liczba += c;
			decimal wynik;
			decimal.TryParse(liczba, NumberStyles.Number, FormatKwoty(), out wynik);
			return wynik;
		}
		#endregion

		/// <summary>
		/// Returns the default fee text from the settings for the kind, or an empty string for
		/// kinds with no entry.
		/// </summary>
		private string TekstWstepny()
		{
			switch (rodzaj)
			{
				case RodzajOplaty.oplata_pcc: return EdytorConfiguration.Edytor.PccText;
				case RodzajOplaty.oplata_sd: return EdytorConfiguration.Edytor.SdText;
				case RodzajOplaty.oplata_skarbowa: return EdytorConfiguration.Edytor.SkarbowaText;
				case RodzajOplaty.oplata_sadowa: return EdytorConfiguration.Edytor.SadowaText;
				case RodzajOplaty.oplata_notarialna: return EdytorConfiguration.Edytor.NotarialnaText;
				case RodzajOplaty.oplata_zakw: return EdytorConfiguration.Edytor.ZakwText;
				case RodzajOplaty.oplata_vat: return EdytorConfiguration.Edytor.VatText;
				default: return "";
			}
		}

		/// <summary>
		/// Each kind has one style for the text and one for the amount; a style left null or set to
		/// "-1" is not applied, and kinds outside the list get no style.
		/// </summary>
		private void UstawStyle()
		{
			string[] style;
			switch (rodzaj)
			{
				case RodzajOplaty.oplata_pcc: style = new string[] { EdytorConfiguration.Edytor.PPccStyl, EdytorConfiguration.Edytor.KPccStyl }; break;
				case RodzajOplaty.oplata_sd: style = new string[] { EdytorConfiguration.Edytor.PsdStyl, EdytorConfiguration.Edytor.KSdStyl }; break;
				case RodzajOplaty.oplata_skarbowa: style = new string[] { EdytorConfiguration.Edytor.PSkarbowaStyl, EdytorConfiguration.Edytor.KSkarbowaStyl }; break;
				case RodzajOplaty.oplata_sadowa: style = new string[] { EdytorConfiguration.Edytor.PSadowaStyl, EdytorConfiguration.Edytor.KSadowaStyl }; break;
				case RodzajOplaty.oplata_notarialna: style = new string[] { EdytorConfiguration.Edytor.PNotarialnaStyl, EdytorConfiguration.Edytor.KNotarialnaStyl }; break;
				case RodzajOplaty.oplata_zakw: style = new string[] { EdytorConfiguration.Edytor.PZakeStyl, EdytorConfiguration.Edytor.KZaKwStyl }; break;
				case RodzajOplaty.oplata_vat: style = new string[] { EdytorConfiguration.Edytor.PVatStyl, EdytorConfiguration.Edytor.KVatStyl }; break;
				default: return;
			}
			object o = style[0];
			if (style[0] != null && style[0] != "-1")
				TextRange.set_Style(ref o);
			o = style[1];
			if (style[1] != null && style[1] != "-1")
				kwotaRange.set_Style(ref o);
		}

		/// <summary>
		/// W miejscu kursora wstawia akapit z tekstem opłaty (własnym albo wstępnym z ustawień) i kwotą;
		/// zaznaczony tekst przejmuje, kwotą jest ostatnia liczba w nim.
		/// </summary>
		public override void Create(Word.Range r)
		{
			int start = r.Start;
			if (r.Start != r.End)
			{
				// A selection is adopted: the regex finds the last number, one followed only by
				// non-digits. For "Taksa 1 200,00 zł" the amount is "1 200,00" and the text, with
				// trailing spaces trimmed, is "Taksa".
				Match m = Regex.Match(r.Text, @"\d[\d .\u00A0]*(,\d+)?(?=\D*$)");
				if (m.Success)
				{
					string t = r.Text.Substring(0, m.Index).TrimEnd();
					TextRange = Zakres(start, start + t.Length);
					// Trailing spaces, dots or non-breaking spaces caught by the regex are cut
					// from the amount range.
					kwotaRange = Zakres(start + m.Index, start + m.Index + m.Value.TrimEnd(' ', '.', '\u00A0').Length);
				}
				else
				{
					// With no number, the whole selection becomes the text, and a space is added
					// after it with an empty amount range behind the space.
					TextRange = r;
					Zakres(r.End, r.End).Text = " ";
					kwotaRange = Zakres(r.End + 1, r.End + 1);
				}
				return;
			}
			// At a collapsed cursor a new paragraph is written: own or default text, a space, the
			// amount, an optional " zł" and a paragraph mark. Ranges are counted back from the
			// end: "Taksa 0,00 zł" plus the mark is 14 characters, so the amount covers start+6 to
			// start+10 and the text covers start to start+5.
			string kw = FormatujKwote(kwota);
			string po = (EdytorConfiguration.Edytor.AddCurr ? " zł" : "") + "\r";
			r.Text = (text ?? TekstWstepny()) + " " + kw + po;
			int koniec = r.End;
			kwotaRange = Zakres(koniec - po.Length - kw.Length, koniec - po.Length);
			TextRange = Zakres(start, kwotaRange.Start - 1);
			UstawStyle();
			UstawKursor(koniec);
		}

		/// <summary>
		/// Początek nazw zakładek opłaty, np. oplata_vat_grupa3_1.
		/// </summary>
		public string Nazwa
		{
			// Enum.Format with "G" yields the member name of the kind.
			get { return Enum.Format(typeof(RodzajOplaty), rodzaj, "G") + "_grupa" + gr + "_" + nr; }
		}

		public override void Zapisz()
		{
			// The amount text is rewritten in the current format before the bookmarks are set.
			if (kwotaRange != null)
				kwotaRange.Text = FormatujKwote(Kwota);
			DodajZakladke(Nazwa + "_" + ElOplatyPartType.TEXT, TextRange);
			DodajZakladke(Nazwa + "_" + ElOplatyPartType.KWOTA, kwotaRange);
			// Fields go in a fixed order that Czytaj reads back by index. Numbers use the
			// invariant culture, and a null textRtf is joined as empty text, which Czytaj turns
			// back into null.
			ZapiszZmienna(Nazwa + "_" + ElOplatyPartType.VRBLE, string.Join(Separator.ToString(), new string[] {
				subjectValue.ToString(CultureInfo.InvariantCulture), taxStawka.ToString(CultureInfo.InvariantCulture),
				texGrupa.ToString(), hasHead.ToString(), textFontName, uwagi, textRtf }));
		}

		public override void Usun()
		{
			UsunZakladke(Nazwa + "_" + ElOplatyPartType.TEXT);
			UsunZakladke(Nazwa + "_" + ElOplatyPartType.KWOTA);
			UsunZmienna(Nazwa + "_" + ElOplatyPartType.VRBLE);
		}

		internal void Czytaj()
		{
			string s = CzytajZmienna(Nazwa + "_" + ElOplatyPartType.VRBLE);
			// Without the variable, the default attributes stay.
			if (s == null)
				return;
			string[] a = s.Split(Separator);
			subjectValue = decimal.Parse(a[0], CultureInfo.InvariantCulture);
			taxStawka = double.Parse(a[1], CultureInfo.InvariantCulture);
			texGrupa = Convert.ToInt32(a[2]);
			hasHead = Convert.ToBoolean(a[3]);
			textFontName = a[4];
			uwagi = a[5];
			textRtf = a[6].Length > 0 ? a[6] : null;
		}
	}
}
