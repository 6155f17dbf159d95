using System;

namespace FENLETEC.Classes.BasicData
{
	#region Klasa StatusCzynnosci

	/// <summary>
	/// Udostępnia tylko statyczne metody zwracające, zależnie od tekstu, status czynności w wyliczeniu
	/// </summary>
	public sealed class StatusCzynnosci
	{
		/// <summary>
		/// Dostępne statusy czynności (nazwy zapisywane w kolumnie Czynnosc.status)
		/// </summary>
		public enum Typ {DZISIEJSZY, ARCHIWUM, OCZEKUJACY, SZABLON, EWIDENCJA}


		/// <summary>
		/// Statyczne porządki
		/// </summary>
		private StatusCzynnosci(){}


		/// <summary>
		/// Tworzy wyliczenie na podstawie tekstu reprezentującego nazwę wyliczenia
		/// </summary>
		/// <param name="status">Status w formie tekstu</param>
		/// <returns>Wpis z wyliczenia</returns>
		public static Typ Create(string status)
		{
			switch(status)
			{
				case "DZISIEJSZY":	return Typ.DZISIEJSZY;
				case "ARCHIWUM":	return Typ.ARCHIWUM;
				case "OCZEKUJACY":	return Typ.OCZEKUJACY;
				case "SZABLON":		return Typ.SZABLON;
				case "EWIDENCJA":	return Typ.EWIDENCJA;
				default:			throw new Exception("StatusCzynnosci: Status '"+status+"' nie jest dostępny");
			}
		}
	}

	#endregion
}
