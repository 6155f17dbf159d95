/*
 * Keeps the fees of an act, where each group stands for one fee row in the register. Add numbers a
 * new fee from what the document already holds, while Dodaj keeps the numbers read from bookmarks.
 * Highlighting by kind or by group follows the configuration switches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Opłaty aktu; grupa opłat to jeden wiersz opłat w repertorium.
	/// </summary>
	public class ElOplataCollection : CollectionBase
	{
		private static readonly Word.WdColorIndex[] kolory = new Word.WdColorIndex[] {
			Word.WdColorIndex.wdYellow, Word.WdColorIndex.wdBrightGreen, Word.WdColorIndex.wdTurquoise,
			Word.WdColorIndex.wdPink, Word.WdColorIndex.wdGray25, Word.WdColorIndex.wdRed, Word.WdColorIndex.wdTeal };

		public ElOplata this[int index]
		{
			get { return (ElOplata)InnerList[index]; }
		}

		/// <summary>
		/// Dodaje opłatę: Gr == 0 zakłada nową grupę; Nr kolejny w grupie dla danego rodzaju.
		/// </summary>
		public void Add(ElOplata el)
		{
			// Gr 0 opens a group after the last one; Nr is one past the last fee of the same kind
			// in that group.
			if (el.Gr == 0)
				el.Gr = EdytorTools.NumerOstatniejGrupy() + 1;
			el.Nr = EdytorTools.NumerOstatniejOplatyWGrupie(el.Gr, el.Rodzaj) + 1;
			List.Add(el);
		}

		internal void Dodaj(ElOplata el)
		{
			List.Add(el);
		}

		public void Remove(ElOplata el)
		{
			List.Remove(el);
		}

		/// <summary>
		/// Opłaty leżące w zakresie (zaznaczeniu).
		/// </summary>
		public List<ElOplata> Find(Word.Range r)
		{
			List<ElOplata> lista = new List<ElOplata>();
			// A fee matches only when both its text and its amount lie inside the range.
			foreach (ElOplata el in InnerList)
				if (el.TextRange.InRange(r) && el.KwotaRange.InRange(r))
					lista.Add(el);
			return lista;
		}

		public List<ElOplata> Find(int gr, int nr, RodzajOplaty r)
		{
			List<ElOplata> lista = new List<ElOplata>();
			foreach (ElOplata el in InnerList)
				if (el.Gr == gr && el.Nr == nr && el.Rodzaj == r)
					lista.Add(el);
			return lista;
		}

		public void DelInRange(Word.Range r)
		{
			// Find returns a separate list, so removing from this collection inside the loop does
			// not disturb the iteration.
			foreach (ElOplata el in Find(r))
			{
				el.Usun();
				List.Remove(el);
			}
		}

		#region kolorowanie
		private static void Koloruj(ElOplata el, Word.WdColorIndex kolor)
		{
			el.TextRange.HighlightColorIndex = kolor;
			el.KwotaRange.HighlightColorIndex = kolor;
		}

		public void PokolorojOplaty()
		{
			// The colour index is the kind's enum value modulo the seven colours.
			if (EdytorConfiguration.Edytor.ZaznaczarRodzajeOplat)
				foreach (ElOplata el in InnerList)
					Koloruj(el, kolory[(int)el.Rodzaj % kolory.Length]);
		}

		public void PokolorojGrupy()
		{
			// Group numbers wrap the same way: group 9 gets index 2, turquoise.
			if (EdytorConfiguration.Edytor.ZaznaczajGrupyOplat)
				foreach (ElOplata el in InnerList)
					Koloruj(el, kolory[el.Gr % kolory.Length]);
		}

		public void WylaczKolorowanie()
		{
			foreach (ElOplata el in InnerList)
				Koloruj(el, Word.WdColorIndex.wdNoHighlight);
		}
		#endregion
	}
}
