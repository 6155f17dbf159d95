using System;
using System.Collections;
using FENLETEC.Edytor.Tools;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Paragrafy aktu w kolejności w dokumencie.
	/// </summary>
	public class ElParagrafCollection : CollectionBase
	{
		public ElParagraf this[int index]
		{
			get { return (ElParagraf)InnerList[index]; }
		}

		/// <summary>
		/// Dodaje paragraf; nowy dostaje kolejny numer zakładki par&lt;N&gt;.
		/// </summary>
		public void Add(ElParagraf el)
		{
			if (el.Nr == 0)
				el.Nr = EdytorTools.nextBookmarkNumber("par") + 1;
			List.Add(el);
		}

		internal void Dodaj(ElParagraf el)
		{
			List.Add(el);
		}

		/// <summary>
		/// Usuwa paragraf (numer wstawiony przez "Wstaw paragraf" razem z tekstem)
		/// i numeruje pozostałe od 1 bez dziur.
		/// </summary>
		public void Usun(ElParagraf el)
		{
			if (el.TylkoNumer)
				el.TextRange.Text = "";
			el.Usun();
			List.Remove(el);
			Przenumeruj();
		}

		public void Przenumeruj()
		{
			InnerList.Sort(new PorownajPolozenie());
			foreach (ElParagraf el in InnerList)
				el.Usun();
			for (int i = 0; i < Count; i++)
				this[i].Przenumeruj(i + 1);
		}
	}

	/// <summary>
	/// Porządek elementów wg położenia w dokumencie.
	/// </summary>
	internal class PorownajPolozenie : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((Element)x).TextRange.Start.CompareTo(((Element)y).TextRange.Start);
		}
	}
}
