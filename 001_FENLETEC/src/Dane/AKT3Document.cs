/*
 * Holds the elements of a notarial act kept in a Word document: title, statistics, notary, date,
 * persons, sections and fees. Their text lives under bookmarks and their values in document
 * variables. ReadAllElements rebuilds every collection from them, and the other parts of the class
 * call it before working on the elements. Element.dokument is a static document shared by all
 * elements, so it is set on construction and again on each read.
 */
using System;
using System.Collections.Generic;
using FENLETEC.Edytor.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Akt notarialny w dokumencie Worda: elementy odczytane z zakładek i zmiennych dokumentu.
	/// </summary>
	public partial class AKT3Document
	{
		private Word.Document document;
		private ElTytul tytul;
		private ElStatystyka statystyki;
		private ElNotariusz notariusz;
		private ElData data;
		private ElOsobaCollection osoby;
		private ElParagrafCollection paragrafy;
		private ElOplataCollection oplaty;

		public AKT3Document(Word.Document doc)
		{
			document = doc;
			Element.dokument = doc;
			Wyczysc();
		}

		#region właściwości
		public Word.Document Document
		{
			get { return document; }
		}

		public ElTytul Tytul
		{
			get { return tytul; }
		}

		public ElStatystyka Statystyki
		{
			get { return statystyki; }
		}

		public ElNotariusz Notariusz
		{
			get { return notariusz; }
		}

		public ElData Data
		{
			get { return data; }
		}

		public ElOsobaCollection Osoby
		{
			get { return osoby; }
		}

		public ElParagrafCollection Paragrafy
		{
			get { return paragrafy; }
		}

		public ElOplataCollection Oplaty
		{
			get { return oplaty; }
		}
		#endregion

		/// <summary>
		/// Replaces every element with a fresh empty one, so a reread never keeps stale items.
		/// </summary>
		private void Wyczysc()
		{
			tytul = new ElTytul();
			statystyki = new ElStatystyka();
			notariusz = new ElNotariusz();
			data = new ElData();
			osoby = new ElOsobaCollection();
			paragrafy = new ElParagrafCollection();
			oplaty = new ElOplataCollection();
		}

		/// <summary>
		/// Odtwarza wszystkie elementy z zakładek i zmiennych dokumentu (osoby i opłaty bez którejś części pomija).
		/// </summary>
		public void ReadAllElements()
		{
			Element.dokument = document;
			Wyczysc();
			statystyki.Czytaj();
			notariusz.Czytaj();
			data.Czytaj();
			List<ElParagraf> pa = new List<ElParagraf>();
			Dictionary<int, ElOsoba> os = new Dictionary<int, ElOsoba>();
			Dictionary<string, ElOplata> op = new Dictionary<string, ElOplata>();
			// Each bookmark is dispatched by name: "par<N>" becomes a section, "str<N>_<part>" a
			// person part, and a name that contains "grupa" together with a known kind becomes a
			// fee part.
			foreach (Word.Bookmark b in document.Bookmarks)
			{
				string n = b.Name;
				if (n == ElTytul.Zakladka)
					tytul.TextRange = b.Range;
				else if (n == ElData.Nazwa)
					data.TextRange = b.Range;
				else if (n.StartsWith("par"))
				{
					ElParagraf el = new ElParagraf();
					el.Nr = Utils.GetNumber(n, 1);
					el.TextRange = b.Range;
					pa.Add(el);
				}
				else if (n.StartsWith("str"))
				{
					int nr = Utils.GetNumber(n, 1);
					if (!os.ContainsKey(nr))
					{
						os[nr] = new ElOsoba();
						os[nr].Nr = nr;
					}
					// The text after the first underscore picks the part; any part other than Imie
					// or Nazwisko is taken as the description.
					string czesc = n.Substring(n.IndexOf('_') + 1);
					if (czesc == ElOsobaPartType.Imie.ToString())
						os[nr].ImieRange = b.Range;
					else if (czesc == ElOsobaPartType.Nazwisko.ToString())
						os[nr].NazwiskoRange = b.Range;
					else
						os[nr].TextRange = b.Range;
				}
				else if (n.IndexOf("grupa") != -1 && EdytorTools.GetRodzajOplaty(n) != RodzajOplaty.none)
				{
					// Dropping the last underscore segment joins the TEXT and KWOTA bookmarks of
					// one fee, e.g. "oplata_vat_grupa3_1_KWOTA" gives the key
					// "oplata_vat_grupa3_1".
					string nazwa = n.Substring(0, n.LastIndexOf('_'));
					if (!op.ContainsKey(nazwa))
					{
						op[nazwa] = new ElOplata();
						op[nazwa].Rodzaj = EdytorTools.GetRodzajOplaty(nazwa);
						op[nazwa].Gr = EdytorTools.GetNrGrupy(nazwa);
						op[nazwa].Nr = EdytorTools.GetNrOplatyWGr(nazwa);
					}
					if (n.EndsWith(ElOplatyPartType.KWOTA.ToString()))
						op[nazwa].KwotaRange = b.Range;
					else
						op[nazwa].TextRange = b.Range;
				}
			}
			// Sorting by start position makes collection order follow document order.
			pa.Sort(Porzadek);
			foreach (ElParagraf el in pa)
				paragrafy.Dodaj(el);
			List<ElOsoba> lo = new List<ElOsoba>(os.Values);
			// Persons and fees that lack any bookmark are dropped before Czytaj, which reads all
			// of their ranges.
			lo.RemoveAll(el => el.ImieRange == null || el.NazwiskoRange == null || el.TextRange == null);
			lo.Sort(Porzadek);
			foreach (ElOsoba el in lo)
			{
				el.Czytaj();
				osoby.Dodaj(el);
			}
			List<ElOplata> lop = new List<ElOplata>(op.Values);
			lop.RemoveAll(el => el.TextRange == null || el.KwotaRange == null);
			lop.Sort(Porzadek);
			foreach (ElOplata el in lop)
			{
				el.Czytaj();
				oplaty.Dodaj(el);
			}
		}

		/// <summary>
		/// Orders elements by the start of their TextRange; all three sorts use it.
		/// </summary>
		private static int Porzadek(Element a, Element b)
		{
			return a.TextRange.Start.CompareTo(b.TextRange.Start);
		}
	}
}
