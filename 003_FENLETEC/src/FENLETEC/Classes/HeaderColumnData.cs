using System;
using System.Drawing;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Dane kolumny nagłówka repertorium: tekst, rozmiary na wydruku A3, A4 i na ekranie, strona wydruku
	/// </summary>
	public sealed class HeaderColumnData
	{
		private Size	a3PrintSize;
		private Size	a4PrintSize;
		private Size	screenSize;
		private string	text;
		private bool	odd;

		public Size A3PrintSize
		{
			get { return a3PrintSize; }
			set { a3PrintSize = value; }
		}

		public Size A4PrintSize
		{
			get { return a4PrintSize; }
			set { a4PrintSize = value; }
		}

		public Size ScreenSize
		{
			get { return screenSize; }
			set { screenSize = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// Informacja czy kolumna drukowana jest na stronie nieparzystej
		/// </summary>
		public bool Odd
		{
			get { return odd; }
			set { odd = value; }
		}

		public HeaderColumnData()
		{
			a3PrintSize	= new Size(0, 0);
			a4PrintSize	= new Size(0, 0);
			screenSize	= new Size(0, 0);
			text		= "";
			odd			= false;
		}
	}
}
