using System;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Dokument z indeksu starego edytora AKT: dziedzina, nazwa i numer aktu.
	/// </summary>
	public class PlikInfo
	{
		private string dziedzina;
		private string nazwa;
		private string nrAktu;

		public PlikInfo(string dziedzina, string nazwa, string nrAktu)
		{
			this.dziedzina = dziedzina;
			this.nazwa = nazwa;
			this.nrAktu = nrAktu;
		}
	}
}
