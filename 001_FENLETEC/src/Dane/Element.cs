using System;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Element aktu oznaczony w dokumencie zakładkami; atrybuty w zmiennych dokumentu.
	/// </summary>
	public abstract class Element
	{
		public static Word.Document dokument;

		private TypElementu type = TypElementu.None;
		private Word.Range textRange;

		public TypElementu Type
		{
			get { return type; }
			set { type = value; }
		}

		public Word.Range TextRange
		{
			get { return textRange; }
			set { textRange = value; }
		}

		/// <summary>
		/// Przejmuje zakres (zaznaczenie) jako tekst elementu.
		/// </summary>
		public virtual void Create(Word.Range r)
		{
			textRange = r;
		}

		/// <summary>
		/// Zapisuje zakładki i atrybuty elementu w dokumencie.
		/// </summary>
		public abstract void Zapisz();

		/// <summary>
		/// Usuwa zakładki i atrybuty; tekst zostaje.
		/// </summary>
		public abstract void Usun();

		#region zakresy, zakładki i zmienne dokumentu
		public static Word.Range Zakres(int start, int end)
		{
			object s = start, e = end;
			return dokument.Range(ref s, ref e);
		}

		/// <summary>
		/// Ustawia zaznaczenie (kursor) za wstawionym tekstem.
		/// </summary>
		protected static void UstawKursor(int pozycja)
		{
			Word.Selection sel = dokument.Application.Selection;
			sel.End = pozycja;
			sel.Start = pozycja;
		}

		protected static void DodajZakladke(string nazwa, Word.Range r)
		{
			object o = r;
			dokument.Bookmarks.Add(nazwa, ref o);
		}

		protected static void UsunZakladke(string nazwa)
		{
			if (dokument.Bookmarks.Exists(nazwa))
			{
				object o = nazwa;
				dokument.Bookmarks.Item(ref o).Delete();
			}
		}

		protected static void ZapiszZmienna(string nazwa, string wartosc)
		{
			UsunZmienna(nazwa);
			object o = wartosc;
			dokument.Variables.Add(nazwa, ref o);
		}

		public static string CzytajZmienna(string nazwa)
		{
			try
			{
				object o = nazwa;
				return dokument.Variables.Item(ref o).Value;
			}
			catch
			{
				return null;
			}
		}

		protected static void UsunZmienna(string nazwa)
		{
			try
			{
				object o = nazwa;
				dokument.Variables.Item(ref o).Delete();
			}
			catch {}
		}
		#endregion
	}
}
