/*
 * Event data carrying an index and two new amounts, plus their sum, all fixed when the object is
 * built.
 */
#region Using Directives

using System;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class SumaKontrolnaOplatEventArgs : EventArgs
	{
		//------------------- Parametery ------------------
		public readonly int Indeks;
		public readonly double NewCzynnoscValue;
		public readonly double NewWypisyValue;
		public readonly double NewRazemValue;

		public SumaKontrolnaOplatEventArgs(double newCzynnosc, double newWypisy, int Indeks)
		{
			this.Indeks = Indeks;
			NewCzynnoscValue = newCzynnosc;
			NewWypisyValue = newWypisy;
			// Derived once here, so it always equals the two parts; for example 12.5 and 7.5 give
			// 20.0.
			NewRazemValue = newCzynnosc+newWypisy;
		}
	}
}
