using System;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Edytor.Tools;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Data aktu zapisana słownie
	/// </summary>
	public partial class ElData
	{
		/// <summary>
		/// Wstawia w zakresie datę aktu słownie i cyframi (ustawienia DateSeparator, DateAfter),
		/// oznacza ją zakładką "data"; kursor za datą
		/// </summary>
		public void WstawSlownie(Word.Range zakres)
		{
			zakres.Text = Slownie.DataAktu(Value);
			TextRange = zakres;
			DodajZakladke(Nazwa, zakres);
			UstawKursor(zakres.End);
		}
	}
}
