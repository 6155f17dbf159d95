using System;
using FENLETEC.Edytor.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Paragraf aktu: zakładka par&lt;N&gt;; wstawiony w miejscu kursora ma tekst "§.N ".
	/// </summary>
	public class ElParagraf : Element
	{
		private int nr;

		public ElParagraf()
		{
			Type = TypElementu.Paragraf;
		}

		public int Nr
		{
			get { return nr; }
			set { nr = value; }
		}

		/// <summary>
		/// W miejscu kursora wstawia kolejny numer paragrafu, zaznaczenie przejmuje.
		/// </summary>
		public override void Create(Word.Range r)
		{
			if (r.Start != r.End)
			{
				TextRange = r;
				return;
			}
			EdytorTools.insertParagraph(false);
			nr = EdytorTools.nextBookmarkNumber("par");
			object o = Zakladka;
			TextRange = dokument.Bookmarks.Item(ref o).Range;
		}

		private string Zakladka
		{
			get { return "par" + nr; }
		}

		private string Etykieta
		{
			get { return "§." + nr; }
		}

		/// <summary>
		/// Czy tekst paragrafu to tylko jego numer (wstawiony przez "Wstaw paragraf").
		/// </summary>
		public bool TylkoNumer
		{
			get { return TextRange.Text.Trim() == Etykieta; }
		}

		/// <summary>
		/// Nadaje paragrafowi nowy numer: zakładka i numer w tekście.
		/// </summary>
		public void Przenumeruj(int nowy)
		{
			int i = TextRange.Text.IndexOf(Etykieta);
			if (nowy != nr && i != -1)
				Zakres(TextRange.Start + i + 2, TextRange.Start + i + Etykieta.Length).Text = nowy.ToString();
			nr = nowy;
			Zapisz();
		}

		public override void Zapisz()
		{
			DodajZakladke(Zakladka, TextRange);
		}

		public override void Usun()
		{
			UsunZakladke(Zakladka);
		}

		public override string ToString()
		{
			string text = TextRange.Text.Trim();
			return "par" + nr + ": " + (text.Length > 60 ? text.Substring(0, 60) + "..." : text);
		}
	}
}
