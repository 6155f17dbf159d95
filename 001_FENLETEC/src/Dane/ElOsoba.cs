/*
 * Models a party of the act as three ranges: first name, surname and description, each saved under
 * its own "str<N>_<part>" bookmark. Create adopts a selection or writes empty parts at the cursor,
 * and Wstaw writes the parts from the fields. Both go through Ustaw, which assigns the ranges in
 * the order set by SurnameBf and refreshes the text fields from them.
 */
using System;
using FENLETEC.Classes.Configuration;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Strona aktu: zakładki str&lt;N&gt;_Imie, str&lt;N&gt;_Nazwisko, str&lt;N&gt;_Opis (TextRange to opis).
	/// </summary>
	public class ElOsoba : Element
	{
		private int nr;
		private string imie = "";
		private string nazwisko = "";
		private string opis = "";
		private Word.Range imieRange;
		private Word.Range nazwiskoRange;

		public ElOsoba()
		{
			Type = TypElementu.Osoba;
		}

		#region właściwości
		public int Nr
		{
			get { return nr; }
			set { nr = value; }
		}

		public string Imie
		{
			get { return imie; }
			set { imie = value; }
		}

		public string Nazwisko
		{
			get { return nazwisko; }
			set { nazwisko = value; }
		}

		public string Opis
		{
			get { return opis; }
			set { opis = value; }
		}

		public Word.Range ImieRange
		{
			get { return imieRange; }
			set { imieRange = value; }
		}

		public Word.Range NazwiskoRange
		{
			get { return nazwiskoRange; }
			set { nazwiskoRange = value; }
		}
		#endregion

		/// <summary>
		/// Zaznaczony tekst dzieli na imię, nazwisko (kolejność wg SurnameBf) i opis;
		/// w miejscu kursora wstawia puste części oddzielone spacjami.
		/// </summary>
		public override void Create(Word.Range r)
		{
			int start = r.Start;
			// At a collapsed cursor two spaces make three empty parts at start, start+1 and
			// start+2, and the cursor ends after them.
			if (r.Start == r.End)
			{
				r.Text = "  ";
				Ustaw(start, start, start + 1, start + 1, start + 2, start + 2);
				UstawKursor(start + 2);
				return;
			}
			string text = r.Text;
			int[] p = new int[6];
			int i = 0;
			// The first two words, split on whitespace or commas, become the first and second
			// parts; the rest, from the next word to the trimmed end, is the description. For "AB
			// CD, opis" this gives offsets 0-2, 3-5 and 7-11.
			for (int k = 0; k < 2; k++)
			{
				while (i < text.Length && (Char.IsWhiteSpace(text[i]) || text[i] == ','))
					i++;
				p[2 * k] = i;
				while (i < text.Length && !Char.IsWhiteSpace(text[i]) && text[i] != ',')
					i++;
				p[2 * k + 1] = i;
			}
			while (i < text.Length && (Char.IsWhiteSpace(text[i]) || text[i] == ','))
				i++;
			int koniec = text.Length;
			while (koniec > i && Char.IsWhiteSpace(text[koniec - 1]))
				koniec--;
			Ustaw(start + p[0], start + p[1], start + p[2], start + p[3], start + i, start + koniec);
		}

		/// <summary>
		/// Wstawia tekst osoby w miejsce zakresu.
		/// </summary>
		public void Wstaw(Word.Range r)
		{
			bool nazwiskoPierwsze = EdytorConfiguration.Edytor.SurnameBf;
			string pierwszy = nazwiskoPierwsze ? nazwisko : imie;
			string drugi = nazwiskoPierwsze ? imie : nazwisko;
			int start = r.Start;
			// The description and its leading space are added only when it is non-empty, e.g.
			// "AB", "CD" and no description give ranges 0-2, 3-5 and an empty one at 5.
			r.Text = pierwszy + " " + drugi + (opis.Length > 0 ? " " + opis : "");
			int s2 = start + pierwszy.Length + 1;
			int s3 = s2 + drugi.Length + (opis.Length > 0 ? 1 : 0);
			Ustaw(start, start + pierwszy.Length, s2, s2 + drugi.Length, s3, s3 + opis.Length);
		}

		private void Ustaw(int s1, int e1, int s2, int e2, int s3, int e3)
		{
			Word.Range pierwszy = Zakres(s1, e1);
			Word.Range drugi = Zakres(s2, e2);
			// SurnameBf decides whether the first range is the surname or the first name.
			if (EdytorConfiguration.Edytor.SurnameBf)
			{
				nazwiskoRange = pierwszy;
				imieRange = drugi;
			}
			else
			{
				imieRange = pierwszy;
				nazwiskoRange = drugi;
			}
			TextRange = Zakres(s3, e3);
			Czytaj();
		}

		internal void Czytaj()
		{
			// A range with no text gives an empty string.
			imie = imieRange.Text ?? "";
			nazwisko = nazwiskoRange.Text ?? "";
			opis = TextRange.Text ?? "";
		}

		private string Zakladka(ElOsobaPartType czesc)
		{
			return "str" + nr + "_" + czesc;
		}

		public override void Zapisz()
		{
			DodajZakladke(Zakladka(ElOsobaPartType.Imie), imieRange);
			DodajZakladke(Zakladka(ElOsobaPartType.Nazwisko), nazwiskoRange);
			DodajZakladke(Zakladka(ElOsobaPartType.Opis), TextRange);
		}

		public override void Usun()
		{
			UsunZakladke(Zakladka(ElOsobaPartType.Imie));
			UsunZakladke(Zakladka(ElOsobaPartType.Nazwisko));
			UsunZakladke(Zakladka(ElOsobaPartType.Opis));
		}

		public override string ToString()
		{
			return nazwisko + " " + imie;
		}
	}
}
