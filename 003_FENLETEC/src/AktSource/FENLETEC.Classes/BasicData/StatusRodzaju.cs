using System;

namespace FENLETEC.Classes.BasicData
{
	#region Klasa StatusRodzaju

	/// <summary>
	/// Udostępnia tylko statyczne metody zwracające, zależnie od tekstu lub liczby typ rodzaju w wyliczeniu
	/// </summary>
	public sealed class StatusRodzaju
	{
		/// <summary>
		/// Dostępne typy rodzjow
		/// </summary>
		public enum Typ {NIEAKTYWNY, AKTYWNY, SPECJALNY, PARTIA_SAMOCHODOW}


		/// <summary>
		/// Statyczne porządki
		/// </summary>
		private StatusRodzaju(){}


		/// <summary>
		/// Tworzy wyliczenie na podstawie tekstu reprezentującego nazwę wyliczenia
		/// </summary>
		/// <param name="status">Status w formie tekstu</param>
		/// <returns>Wpis z wyliczenia</returns>
		public static Typ Create(string status)
		{
			// The match is exact and case-sensitive on the enum member name. Any other text, null
			// included, ends in the exception.
			switch(status)
			{
				case "NIEAKTYWNY":	return Typ.NIEAKTYWNY;
				case "AKTYWNY":		return Typ.AKTYWNY;
				case "SPECJALNY":	return Typ.SPECJALNY;
				case "PARTIA_SAMOCHODOW":	return Typ.PARTIA_SAMOCHODOW;
				default:			throw new Exception("StatusRodzaju: Status '"+status+"' nie jest dostępny");
			}
		}


		/// <summary>
		/// Tworzy wyliczenie na podstawie liczby reprezentującej pozycję w wyliczeniu
		/// </summary>
		/// <param name="status">Status w formie liczby</param>
		/// <returns>Wpis z wyliczenia</returns>
		public static Typ Create(int status)
		{
			// The numbers equal the enum's implicit values 0 to 3. A new member of Typ must be
			// added to both switches.
			switch(status)
			{
				case 0:		return Typ.NIEAKTYWNY;
				case 1:		return Typ.AKTYWNY;
				case 2:		return Typ.SPECJALNY;
				case 3:		return Typ.PARTIA_SAMOCHODOW;
				default:	throw new Exception("StatusRodzaju: Status '"+status.ToString()+"' nie jest dostępny");
			}
		}
	}

	#endregion
}
