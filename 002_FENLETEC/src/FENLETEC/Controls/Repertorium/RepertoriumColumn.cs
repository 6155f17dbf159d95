using System;
using System.Windows.Forms;
using System.Collections;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Informacje o koumnie repertorium
	/// </summary>
	public sealed class RepertoriumColumn
	{
		/// <summary>
		/// Nazwa kolumny
		/// </summary>
		private readonly string text;
		/// <summary>
		/// Numer kolumny
		/// </summary>
		private readonly int number;
		/// <summary>
		/// Szerokosc kolumny
		/// </summary>
		private int width;
		/// <summary>
		/// Wysokość kolumny
		/// </summary>
		private int height;
		/// <summary>
		/// Kolumny podrzędne
		/// </summary>
		private System.Collections.ArrayList columns;
		/// <summary>
		/// Szerokosc kolumny przy drukowaniu
		/// </summary>
		private int print;

		/// <summary>
		/// Typ kolumny
		/// </summary>
		private readonly RepertoriumColumnType type;
		

		public int Width
		{
			get
			{
				return width;
			}
		}

		public int Height
		{
			get
			{
				return height;
			}
		}

		public int Number
		{
			get
			{
				return number;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
		}

		/// <summary>
		/// Zwraca typ kolumny
		/// </summary>
		public RepertoriumColumnType Type
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// Zwraca czy kolumna jest nieparzysta
		/// </summary>
		public bool Odd
		{
			get
			{
				return odd;
			}
		}

		public System.Collections.ArrayList Columns
		{
			get
			{
				return columns;
			}
		}

		/// <summary>
		/// Szerokosć kolumny przy drukowaniu (jako częśc szerokosci strony)
		/// </summary>
		public int PrintWidth
		{
			get
			{
				return print;
			}
			set
			{
				print=value;
			}
		}

		public int Count
		{
			get
			{
				// Leaves have no child list and report 0.
				if(columns == null)
					return 0;
				else
					return columns.Count;
			}
		}

		/// <summary>
		/// Depth-first search for the leaf with this number. Parents are numbered 0, so only leaves
		/// are ever returned; null if none matches.
		/// </summary>
		public RepertoriumColumn this[int number]
		{
			get
			{
				if(type == RepertoriumColumnType.leaf)
				{
					if(this.number != number)
						return null;
					return this;
				}
				else
				{
					foreach(RepertoriumColumn column in columns)
					{
						RepertoriumColumn temp = column[number];
						if(temp != null)
							return temp;
					}
					return null;
				}
			}
		}

		/// <summary>
		/// Always overwritten by both constructors.
		/// </summary>
		private bool odd = true;


		/// <summary>
		/// Tworzy nowa kolumne - liść
		/// <param name="text">Nazwa kolumny</param>
		/// <param name="number">Nmer kolummny w wierszu</param>
		/// <param name="width">szerokosc kolumny</param>
		/// <param name="odd">czy kolumna należy do nieparzystych</param>
		/// </summary>
		public RepertoriumColumn(string text, int number, int width, bool odd)
		{
			this.type = RepertoriumColumnType.leaf;
			this.text = text;
			this.number = number;
			this.width = width;
			// Leaf header cells are 20 high.
			this.height = 20;
			this.odd = odd;
			this.columns = null;
		}

		/// <summary>
		/// Tworzy nowa kolumne
		/// </summary>
		/// <param name="text">Nazwa kolumny</param>
		/// <param name="height">Wysokość nadrzędnej kolumny</param>
		/// <param name="odd">czy kolumna należy do nieparzystych</param>
		public RepertoriumColumn(string text, int height, bool odd)
		{
			this.type = RepertoriumColumnType.parent;
			this.text = text;
			this.width = 0;
			this.height = height;
			this.number = 0;
			this.odd = odd;

			this.columns = new ArrayList();
		}
		
		/// <summary>
		/// Dodaje kolumne potomną jeżeli jest ona nadrzędna
		/// </summary>
		/// <param name="column">Kolumna, któa ma być dołaczona</param>
		public void AddColumn(RepertoriumColumn column)
		{
			if(this.type == RepertoriumColumnType.leaf)
				throw new Exception("Typ tej kolumny jest ustawiony na liść - nie można dodawać kolumn!");

			columns.Add (column);
			// Width is summed only at add time, so fill a parent with its children before adding
			// it to its own parent.
			this.width += column.width;
		}

		public Panel GetPanel()
		{
			return new RepertoriumHeader(this);
		}
	}
}
