/*
 * Read-only access to what was read from one old AKT editor document: lists of persons,
 * paragraphs, fees and statistics, plus the title, provider id and name, document name and act
 * number. The constructor keeps the given lists by reference, so later changes to them show
 * through the properties.
 */
using System;
using System.Collections;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Wynik odczytu dokumentu starego edytora AKT: osoby, paragrafy, opłaty, numery statystyczne.
	/// Listy są tymi samymi obiektami, które wypełnia OldRepParser.
	/// </summary>
	public class OldRepData
	{
		private ArrayList osoby;
		private ArrayList paragrafy;
		private ArrayList oplaty;
		private ArrayList statystyka;
		private string tytul;
		private string idUslugodawcy;
		private string nazwaUslugodawcy;
		private string nazwaDokumentu;
		private int akt;

		public ArrayList Osoby { get { return osoby; } }
		public ArrayList Paragrafy { get { return paragrafy; } }
		public ArrayList Oplaty { get { return oplaty; } }
		public ArrayList Statystyka { get { return statystyka; } }
		public string Tytul { get { return tytul; } }
		public string IdUslugodawcy { get { return idUslugodawcy; } }
		public string NazwaUslugodawcy { get { return nazwaUslugodawcy; } }
		public string NazwaDokumentu { get { return nazwaDokumentu; } }
		public int Akt { get { return akt; } }

		/// <summary>
		/// The parameter order differs from the field order: tytul comes before statystyka, and akt
		/// before nazwaDokumentu. Callers must follow this signature.
		/// </summary>
		public OldRepData(ArrayList osoby, ArrayList paragrafy, ArrayList oplaty, string tytul, ArrayList statystyka, string idUslugodawcy, string nazwaUslugodawcy, int akt, string nazwaDokumentu)
		{
			this.osoby = osoby;
			this.paragrafy = paragrafy;
			this.oplaty = oplaty;
			this.tytul = tytul;
			this.statystyka = statystyka;
			this.idUslugodawcy = idUslugodawcy;
			this.nazwaUslugodawcy = nazwaUslugodawcy;
			this.akt = akt;
			this.nazwaDokumentu = nazwaDokumentu;
		}
	}
}
