using System;
using System.Drawing;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Wynik wydruku jednego monolitu (rozmiar, czy zmieścił się w całości, czy potrzebna nowa strona)
	/// </summary>
	public sealed class PrintData
	{
		#region deklaracje

		private SizeF	printedSize;
		private bool	isWhole;
		private bool	newPage;
		private int		width;
		private int		height;
		private int		printedLines;

		/// <summary>
		/// Rozmiar zajęty przez wydruk
		/// </summary>
		public SizeF PrintedSize
		{
			get { return printedSize; }
			set { printedSize = value; }
		}

		/// <summary>
		/// Informacja czy monolit został wydrukowany w całości
		/// </summary>
		public bool IsWhole
		{
			get { return isWhole; }
			set { isWhole = value; }
		}

		/// <summary>
		/// Informacja czy dalszy wydruk musi być na nowej stronie
		/// </summary>
		public bool NewPage
		{
			get { return newPage; }
			set { newPage = value; }
		}

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		public int Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Liczba wydrukowanych linii
		/// </summary>
		public int PrintedLines
		{
			get { return printedLines; }
			set { printedLines = value; }
		}

		#endregion

		public PrintData()
		{
			printedSize		= new SizeF(0, 0);
			isWhole			= true;
			newPage			= false;
			width			= 0;
			height			= 0;
			printedLines	= 0;
		}
	}
}
