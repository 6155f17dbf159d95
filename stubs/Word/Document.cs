// Stand-in for Microsoft Word's object model (implementation), so that the add-in can run here.
// A document holds its text as a string with '\r' as the paragraph mark. Ranges, their Duplicates,
// the Selection and bookmarks follow every edit as in Word: text inserted before them shifts them,
// inside them grows them, at a range's or bookmark's end stays outside; deleted text shrinks them;
// a bookmark whose whole text is replaced or deleted is deleted. Visual settings are only recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>Word itself: open documents, the selection, command bars and the application events.</summary>
	public class ApplicationClass : Application, Documents
	{
		internal List<DocumentClass> Dokumenty = new List<DocumentClass>();

		public Application Application => this;
		public Documents Documents => this;
		public int Count => Dokumenty.Count;
		public Document ActiveDocument => Dokumenty.LastOrDefault();
		public Selection Selection => Dokumenty.LastOrDefault()?.Zaznaczenie;
		public Template NormalTemplate { get; } = new TemplateClass();
		public CommandBars CommandBars { get; } = new CommandBarsClass();
		public object CustomizationContext { get; set; }

		public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
		public event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
		public event ApplicationEvents4_DocumentBeforePrintEventHandler DocumentBeforePrint;

		/// <summary>Opens a document holding the given text (line ends become paragraph marks); it becomes the active document.</summary>
		public Document AddDocument(string text = "", string fullName = "Dokument1")
		{
			DocumentClass doc = new DocumentClass(this, fullName);
			// Word always keeps a final paragraph mark, so an empty document's Content holds one
			// character there; here nothing is added, and an empty document has empty text.
			doc.Zamien(0, 0, text);
			doc.Zaznaczenie.SetRange(0, 0);
			Dokumenty.Add(doc);
			return doc;
		}

		public void RaiseDocumentChange()
		{
			DocumentChange?.Invoke();
		}

		/// <summary>Raises WindowBeforeDoubleClick on the current selection.</summary>
		public void RaiseWindowBeforeDoubleClick()
		{
			bool cancel = false;
			WindowBeforeDoubleClick?.Invoke(Selection, ref cancel);
		}

		/// <summary>Raises DocumentBeforePrint for the active document.</summary>
		public void RaiseDocumentBeforePrint()
		{
			// The cancel flag set by handlers is dropped and nothing is printed either way, while
			// in Word setting it stops the print.
			bool cancel = false;
			DocumentBeforePrint?.Invoke(ActiveDocument, ref cancel);
		}
	}

	internal class TemplateClass : Template
	{
		/// <summary>
		/// Does nothing here, while Word writes the Normal template to disk.
		/// </summary>
		public void Save()
		{
		}
	}

	internal class DocumentClass : Document, PageSetup
	{
		internal string Tekst = "";
		internal ApplicationClass App;
		internal SelectionClass Zaznaczenie;
		internal List<WeakReference> Zakresy = new List<WeakReference>();
		internal List<BookmarkClass> Zakladki = new List<BookmarkClass>();
		internal SortedDictionary<string, string> Zmienne = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		internal DocumentClass(ApplicationClass app, string fullName)
		{
			App = app;
			FullName = fullName;
			Zaznaczenie = new SelectionClass(this);
		}

		public Application Application => App;
		public Bookmarks Bookmarks => new BookmarksClass(this);
		public Variables Variables => new VariablesClass(this);
		public PageSetup PageSetup => this;
		/// <summary>
		/// These are fixed numbers for every document, whereas Word reports each document's own
		/// page setup.
		/// </summary>
		public float PageWidth => 595.3f;
		public float LeftMargin => 70.85f;
		public float RightMargin => 70.85f;
		public Range Content => new RangeClass(this, 0, Tekst.Length);
		public string FullName { get; }

		public Range Range(ref object Start, ref object End)
		{
			return new RangeClass(this, (int)Start, (int)End);
		}

		/// <summary>Replaces [s, e) by text, moves every range and bookmark; returns the length of the inserted text.</summary>
		internal int Zamien(int s, int e, string text)
		{
			text = (text ?? "").Replace("\r\n", "\r").Replace('\n', '\r');
			int n = text.Length;
			Tekst = Tekst.Remove(s, e - s).Insert(s, text);
			lock (Zakresy)
			{
				Zakresy.RemoveAll(w => !w.IsAlive);
				foreach (WeakReference w in Zakresy)
					((Miejsce)w.Target)?.Przesun(s, e, n, false);
			}
			Zakladki.RemoveAll(b => e > s && s <= b.Poczatek && b.Koniec <= e && b.Poczatek < b.Koniec);
			foreach (BookmarkClass b in Zakladki)
				b.Przesun(s, e, n, true);
			return n;
		}
	}

	/// <summary>A stretch [Poczatek, Koniec) of a document's text that follows the edits.</summary>
	internal abstract class Miejsce
	{
		internal DocumentClass Dok;
		internal int Poczatek, Koniec;

		internal void Przesun(int s, int e, int n, bool zakladka)
		{
			int d = n - (e - s);
			if (Poczatek > e || Poczatek == e && (e > s || !zakladka))
				Poczatek += d;
			else if (Poczatek > s)
				Poczatek = s + n;
			if (Koniec > e || Koniec == e && e > s)
				Koniec += d;
			else if (Koniec > s)
				Koniec = s;
			if (Koniec < Poczatek)
				Koniec = Poczatek;
		}
	}

	internal class RangeClass : Miejsce, Range
	{
		private FindClass find;
		private ParagraphFormatClass format;

		internal RangeClass(DocumentClass dok, int start, int end)
		{
			Dok = dok;
			lock (dok.Zakresy)
				dok.Zakresy.Add(new WeakReference(this));
			SetRange(start, end);
		}

		public string Text
		{
			get => Dok.Tekst.Substring(Poczatek, Koniec - Poczatek);
			set { int a = Poczatek; Koniec = a + Dok.Zamien(a, Koniec, value); Poczatek = a; }
		}

		public int Start { get => Poczatek; set => SetRange(value, Math.Max(value, Koniec)); }
		public int End { get => Koniec; set => SetRange(Math.Min(value, Poczatek), value); }
		public Range Duplicate => new RangeClass(Dok, Poczatek, Koniec);
		public Find Find => find ?? (find = new FindClass(this));
		public ParagraphFormat ParagraphFormat => format ?? (format = new ParagraphFormatClass());
		public WdColorIndex HighlightColorIndex { get; set; }

		/// <summary>
		/// The style is discarded, not even recorded, while Word applies it to the range.
		/// </summary>
		public void set_Style(ref object prop)
		{
		}

		public bool InRange(Range Range)
		{
			return Range.Start <= Poczatek && Koniec <= Range.End;
		}

		public void InsertAfter(string Text)
		{
			int a = Poczatek, b = Koniec;
			Koniec = b + Dok.Zamien(b, b, Text);
			Poczatek = a;
		}

		public void Collapse(ref object Direction)
		{
			if (!(Direction is Missing) && Convert.ToInt32(Direction) == (int)WdCollapseDirection.wdCollapseEnd)
				Poczatek = Koniec;
			else
				Koniec = Poczatek;
		}

		internal void SetRange(int Start, int End)
		{
			Poczatek = Math.Max(0, Math.Min(Start, Dok.Tekst.Length));
			Koniec = Math.Max(Poczatek, Math.Min(End, Dok.Tekst.Length));
		}
	}

	internal class SelectionClass : RangeClass, Selection, Paragraphs, TabStops
	{
		internal List<float> Tabulatory = new List<float>();

		internal SelectionClass(DocumentClass dok) : base(dok, 0, 0)
		{
		}

		public Range Range => new RangeClass(Dok, Poczatek, Koniec);
		public Paragraphs Paragraphs => this;
		public TabStops TabStops => this;

		public void TypeText(string Text)
		{
			this.Text = Text;
			Poczatek = Koniec;
		}

		/// <summary>
		/// Unit is ignored and every move counts characters, while Word moves by the unit given,
		/// such as words or paragraphs.
		/// </summary>
		public int Move(ref object Unit, ref object Count)
		{
			int n = Count is Missing ? 1 : Convert.ToInt32(Count), p = n < 0 ? Poczatek : Koniec, m = 0;
			if (Poczatek != Koniec && n != 0)
			{
				m = Math.Sign(n);
				n -= m;
			}
			int q = Math.Max(0, Math.Min(Dok.Tekst.Length, p + n));
			Poczatek = Koniec = q;
			return m + q - p;
		}

		public void ClearAll()
		{
			Tabulatory.Clear();
		}

		/// <summary>
		/// Alignment and Leader are discarded, while Word applies both to the new tab stop.
		/// </summary>
		public void Add(float Position, ref object Alignment, ref object Leader)
		{
			Tabulatory.Add(Position);
		}
	}

	internal class ParagraphFormatClass : ParagraphFormat
	{
		public WdParagraphAlignment Alignment { get; set; }
	}

	internal class FindClass : Find, Replacement
	{
		private RangeClass zakres;
		private string zamiana;

		internal FindClass(RangeClass zakres)
		{
			this.zakres = zakres;
		}

		public string Text { get; set; }
		public Replacement Replacement => this;
		string Replacement.Text { get => zamiana; set => zamiana = value; }

		public void ClearFormatting()
		{
		}

		/// <summary>
		/// Unlike Word, this ignores FindText, ReplaceWith, Replace, MatchWholeWord,
		/// MatchWildcards, Forward and Wrap. Every match of Text inside the range is replaced by
		/// Replacement.Text, and the range is never moved onto a match, as Word does when it only
		/// finds.
		/// </summary>
		public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike,
			ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace,
			ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
		{
			StringComparison por = MatchCase is bool && (bool)MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			int p = zakres.Poczatek, i;
			bool znaleziono = false;
			while (Text.Length > 0 && (i = zakres.Dok.Tekst.IndexOf(Text, p, zakres.Koniec - p, por)) >= 0)
			{
				znaleziono = true;
				p = i + zakres.Dok.Zamien(i, i + Text.Length, zamiana);
			}
			return znaleziono;
		}
	}

	internal class BookmarksClass : Bookmarks
	{
		private DocumentClass dok;

		internal BookmarksClass(DocumentClass dok)
		{
			this.dok = dok;
		}

		private List<BookmarkClass> Lista => dok.Zakladki.OrderBy(b => b.Poczatek).ToList();

		public IEnumerator GetEnumerator()
		{
			return Lista.GetEnumerator();
		}

		public bool Exists(string Name)
		{
			return Lista.Exists(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Only a name works here. An index number, which Word also accepts, fails the string cast,
		/// and an unknown name throws ArgumentException where Word raises a COM error.
		/// </summary>
		public Bookmark Item(ref object Index)
		{
			string nazwa = (string)Index;
			BookmarkClass zakladka = Lista.Find(b => string.Equals(b.Name, nazwa, StringComparison.OrdinalIgnoreCase));
			if (zakladka == null)
				throw new ArgumentException("Brak zakładki " + Index);
			return zakladka;
		}

		public Bookmark Add(string Name, ref object Range)
		{
			if (Name == null || Name.Length > 40 || !char.IsLetter(Name[0]) || !Name.All(z => char.IsLetterOrDigit(z) || z == '_'))
				throw new ArgumentException("Zła nazwa zakładki " + Name);
			Range r = (Range)Range;
			dok.Zakladki.RemoveAll(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));
			BookmarkClass zakladka = new BookmarkClass { Dok = dok, Name = Name, Poczatek = r.Start, Koniec = r.End };
			dok.Zakladki.Add(zakladka);
			return zakladka;
		}
	}

	internal class BookmarkClass : Miejsce, Bookmark
	{
		public string Name { get; set; }

		public Range Range
		{
			get
			{
				if (!Dok.Zakladki.Contains(this))
					throw new InvalidOperationException("Zakładka " + Name + " została usunięta");
				return new RangeClass(Dok, Poczatek, Koniec);
			}
		}

		public void Delete()
		{
			Dok.Zakladki.Remove(this);
		}
	}

	internal class VariablesClass : Variables
	{
		private DocumentClass dok;

		internal VariablesClass(DocumentClass dok)
		{
			this.dok = dok;
		}

		public Variable Add(string Name, ref object Value)
		{
			dok.Zmienne[Name] = Convert.ToString(Value);
			return new VariableClass { Dok = dok, Nazwa = Name };
		}

		public Variable Item(ref object Index)
		{
			return new VariableClass { Dok = dok, Nazwa = (string)Index };
		}
	}

	internal class VariableClass : Variable
	{
		internal DocumentClass Dok;
		internal string Nazwa;

		public string Value
		{
			get
			{
				string wartosc;
				if (!Dok.Zmienne.TryGetValue(Nazwa, out wartosc))
					throw new InvalidOperationException("Zmienna " + Nazwa + " nie istnieje");
				return wartosc;
			}
		}

		public void Delete()
		{
			Dok.Zmienne.Remove(Nazwa);
		}
	}
}
