using System;
using System.Collections;
using FENLETEC.Edytor.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Strony aktu.
	/// </summary>
	public class ElOsobaCollection : CollectionBase
	{
		/// <summary>
		/// Dodaje osobę z kolejnym numerem zakładek str&lt;N&gt;.
		/// </summary>
		public void Add(ElOsoba el)
		{
			el.Nr = EdytorTools.nextBookmarkNumber(Element.dokument.Bookmarks, "str") + 1;
			List.Add(el);
		}

		internal void Dodaj(ElOsoba el)
		{
			List.Add(el);
		}

		public void Remove(ElOsoba el)
		{
			List.Remove(el);
		}

		/// <summary>
		/// Odznacza osoby, których wszystkie części leżą w zakresie.
		/// </summary>
		public void DelInRange(Word.Range r)
		{
			foreach (ElOsoba el in new ArrayList(InnerList))
			{
				if (el.ImieRange.InRange(r) && el.NazwiskoRange.InRange(r) && el.TextRange.InRange(r))
				{
					el.Usun();
					List.Remove(el);
				}
			}
		}
	}
}
