using System;
using System.Collections;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Szerokości kolejnych kolumn wydruku dla danego rozmiaru papieru
	/// </summary>
	public sealed class ContentsData
	{
		private ArrayList widths;

		public int this[int index]
		{
			get
			{
				return (int)widths[index];
			}
			set
			{
				while(widths.Count <= index)
					widths.Add(0);
				widths[index] = value;
			}
		}

		public ContentsData()
		{
			widths = new ArrayList();
		}
	}
}
