using System;
using System.Collections;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Informacja o wydruku jednej kolumny: czy wydrukowana w całości i ile jej linii już wydrukowano
	/// </summary>
	public sealed class PrintedData
	{
		private bool	isWhole;
		private int		lines;

		public bool IsWhole
		{
			get { return isWhole; }
			set { isWhole = value; }
		}

		/// <summary>
		/// Liczba linii kolumny wydrukowanych na poprzednich stronach
		/// </summary>
		public int Lines
		{
			get { return lines; }
			set { lines = value; }
		}

		public PrintedData()
		{
			isWhole	= false;
			lines	= 0;
		}
	}

	/// <summary>
	/// Kolekcja informacji o wydruku kolejnych kolumn
	/// </summary>
	public sealed class PrintedDataCollection : CollectionBase
	{
		public PrintedData this[int index]
		{
			get
			{
				return (PrintedData)InnerList[index];
			}
			set
			{
				while(InnerList.Count <= index)
					InnerList.Add(null);
				InnerList[index] = value;
			}
		}
	}
}
