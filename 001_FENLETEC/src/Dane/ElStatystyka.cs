/*
 * Keeps the act's statistical kinds, one main number and a list of others, in the single document
 * variable "statystyka". Zapisz packs them as main;other,other and Czytaj unpacks that text back
 * into the fields.
 */
using System;
using System.Collections.Generic;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Rodzaje statystyczne aktu (Rodzaj.Numer) w zmiennej "statystyka": "glowna;inne,inne".
	/// </summary>
	public class ElStatystyka : Element
	{
		public const string Nazwa = "statystyka";

		/// <summary>
		/// -1 marks that no main kind has been chosen yet.
		/// </summary>
		private int glowna = -1;
		private List<int> inne = new List<int>();

		public ElStatystyka()
		{
			Type = TypElementu.Statystyka;
		}

		public int Glowna
		{
			get { return glowna; }
			set { glowna = value; }
		}

		public List<int> Inne
		{
			get { return inne; }
			set { inne = value; }
		}

		public override void Zapisz()
		{
			ZapiszZmienna(Nazwa, glowna + ";" + string.Join(",", inne));
		}

		public override void Usun()
		{
			UsunZmienna(Nazwa);
		}

		internal void Czytaj()
		{
			string s = CzytajZmienna(Nazwa);
			// CzytajZmienna returns null when the variable is missing, so the current field values
			// stay as they are.
			if (s == null)
				return;
			string[] czesci = s.Split(';');
			glowna = Convert.ToInt32(czesci[0]);
			inne = new List<int>();
			// RemoveEmptyEntries makes a stored "3;" with no others load as an empty list, so
			// Convert never gets an empty string.
			foreach (string nr in czesci[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				inne.Add(Convert.ToInt32(nr));
		}
	}
}
