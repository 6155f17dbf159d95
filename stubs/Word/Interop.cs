// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word), so that the add-in
// can run here: the interfaces, enums and event delegates the add-in uses, and nothing more.
// They are implemented in Document.cs.
using System.Collections;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Only the members the add-in uses are declared here, with Word's values. Word's enums have
	/// more, such as wdCollapseStart.
	/// </summary>
	public enum WdTabAlignment { wdAlignTabRight = 2 }

	public enum WdTabLeader { wdTabLeaderDashes = 2 }

	public enum WdCollapseDirection { wdCollapseEnd = 0 }

	public enum WdUnits { wdCharacter = 1 }

	public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }

	public enum WdReplace { wdReplaceAll = 2 }

	public enum WdColorIndex
	{
		wdNoHighlight = 0, wdTurquoise = 3, wdBrightGreen = 4, wdPink = 5, wdRed = 6, wdYellow = 7, wdTeal = 10, wdGray25 = 16
	}

	public delegate void ApplicationEvents4_DocumentChangeEventHandler();
	public delegate void ApplicationEvents4_WindowBeforeDoubleClickEventHandler(Selection Sel, ref bool Cancel);
	public delegate void ApplicationEvents4_DocumentBeforePrintEventHandler(Document Doc, ref bool Cancel);

	public interface _Application
	{
		Application Application { get; }
		Documents Documents { get; }
		Document ActiveDocument { get; }
		Selection Selection { get; }
		Template NormalTemplate { get; }
		CommandBars CommandBars { get; }
		object CustomizationContext { get; set; }
	}

	public interface ApplicationEvents4_Event
	{
		event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;
		event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
		event ApplicationEvents4_DocumentBeforePrintEventHandler DocumentBeforePrint;
	}

	public interface Application : _Application, ApplicationEvents4_Event
	{
	}

	public interface Documents
	{
		int Count { get; }
	}

	public interface Template
	{
		void Save();
	}

	public interface Document
	{
		Application Application { get; }
		Bookmarks Bookmarks { get; }
		Variables Variables { get; }
		PageSetup PageSetup { get; }
		Range Content { get; }
		string FullName { get; }
		Range Range(ref object Start, ref object End);
	}

	/// <summary>
	/// Range, Selection and the other interfaces list only a few of the members that Word's objects
	/// have.
	/// </summary>
	public interface Range
	{
		string Text { get; set; }
		int Start { get; set; }
		int End { get; set; }
		Range Duplicate { get; }
		Find Find { get; }
		ParagraphFormat ParagraphFormat { get; }
		WdColorIndex HighlightColorIndex { get; set; }
		void set_Style(ref object prop);
		bool InRange(Range Range);
		void InsertAfter(string Text);
	}

	public interface Selection
	{
		Range Range { get; }
		string Text { get; set; }
		int Start { get; set; }
		int End { get; set; }
		Paragraphs Paragraphs { get; }
		bool InRange(Range Range);
		void TypeText(string Text);
		void InsertAfter(string Text);
		void Collapse(ref object Direction);
		int Move(ref object Unit, ref object Count);
	}

	public interface Find
	{
		string Text { get; set; }
		Replacement Replacement { get; }
		void ClearFormatting();
		bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike,
			ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace,
			ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl);
	}

	public interface Replacement
	{
		string Text { get; set; }
		void ClearFormatting();
	}

	public interface Bookmarks : IEnumerable
	{
		Bookmark Add(string Name, ref object Range);
		bool Exists(string Name);
		Bookmark Item(ref object Index);
	}

	public interface Bookmark
	{
		string Name { get; }
		Range Range { get; }
		void Delete();
	}

	public interface Variables
	{
		Variable Add(string Name, ref object Value);
		Variable Item(ref object Index);
	}

	public interface Variable
	{
		string Value { get; }
		void Delete();
	}

	public interface Paragraphs
	{
		TabStops TabStops { get; }
	}

	public interface TabStops
	{
		void ClearAll();
		void Add(float Position, ref object Alignment, ref object Leader);
	}

	public interface ParagraphFormat
	{
		WdParagraphAlignment Alignment { get; set; }
	}

	public interface PageSetup
	{
		float PageWidth { get; }
		float LeftMargin { get; }
		float RightMargin { get; }
	}
}
