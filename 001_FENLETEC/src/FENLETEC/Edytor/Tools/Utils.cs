using System;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Drobne funkcje pomocnicze edytora.
	/// </summary>
	public sealed class Utils
	{
		private Utils() {}

		/// <summary>
		/// Zwraca k-tą (od 1) liczbę zapisaną cyframi w tekście albo -1, gdy liczb jest mniej.
		/// </summary>
		public static int GetNumber(string text, int k)
		{
			int i = 0;
			while (i < text.Length)
			{
				if (Char.IsDigit(text, i))
				{
					int start = i;
					while (i < text.Length && Char.IsDigit(text, i))
						i++;
					if (--k == 0)
						return Convert.ToInt32(text.Substring(start, i - start));
				}
				else
					i++;
			}
			return -1;
		}
	}
}
