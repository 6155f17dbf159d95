/*
 * Marks the act title with the "tytul" bookmark over the range taken by Create. Usun drops the
 * bookmark and forgets the range, but the text stays.
 */
using System;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Tytuł aktu (zakładka "tytul").
	/// </summary>
	public class ElTytul : Element
	{
		public const string Zakladka = "tytul";

		public ElTytul()
		{
			Type = TypElementu.Tytul;
		}

		public override void Zapisz()
		{
			// Nothing is written until a range has been taken.
			if (TextRange != null)
				DodajZakladke(Zakladka, TextRange);
		}

		public override void Usun()
		{
			UsunZakladke(Zakladka);
			TextRange = null;
		}
	}
}
