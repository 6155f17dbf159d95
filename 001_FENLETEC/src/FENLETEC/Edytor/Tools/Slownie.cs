/*
 * Turns numbers, dates and amounts into Polish words through lookup tables. Liczba splits a number
 * into three-digit groups and spells each with Trojka. It adds the thousand, million or billion
 * name in the form Forma picks. Porzadkowy spells everything but the last part as a cardinal and
 * only the ending as a genitive ordinal. Data, DataAktu and Kwota combine these, and DataAktu also
 * reads the separator and word order from the configuration.
 */
using System;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Zamiana liczb i dat na zapis słowny
	/// </summary>
	public static class Slownie
	{
		private static readonly string[] jednosci = { "", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć" };
		private static readonly string[] nastki = { "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
		private static readonly string[] dziesiatki = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
		private static readonly string[] setki = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
		/// <summary>
		/// Rows are thousands, millions and billions. Columns follow Forma's 0, 1 and 2, so three
		/// groups above the units are covered.
		/// </summary>
		private static readonly string[,] rzedy = { { "tysiąc", "tysiące", "tysięcy" }, { "milion", "miliony", "milionów" }, { "miliard", "miliardy", "miliardów" } };

		private static readonly string[] jednosciPorz = { "", "pierwszego", "drugiego", "trzeciego", "czwartego", "piątego", "szóstego", "siódmego", "ósmego", "dziewiątego" };
		private static readonly string[] nastkiPorz = { "dziesiątego", "jedenastego", "dwunastego", "trzynastego", "czternastego", "piętnastego", "szesnastego", "siedemnastego", "osiemnastego", "dziewiętnastego" };
		private static readonly string[] dziesiatkiPorz = { "", "", "dwudziestego", "trzydziestego", "czterdziestego", "pięćdziesiątego", "sześćdziesiątego", "siedemdziesiątego", "osiemdziesiątego", "dziewięćdziesiątego" };
		private static readonly string[] setkiPorz = { "", "setnego", "dwusetnego", "trzechsetnego", "czterechsetnego", "pięćsetnego", "sześćsetnego", "siedemsetnego", "osiemsetnego", "dziewięćsetnego" };
		/// <summary>
		/// These are prefixes for round-thousand ordinals: index 2 plus "tysięcznego" gives
		/// "dwutysięcznego", and index 1 is empty, so 1000 gives "tysięcznego".
		/// </summary>
		private static readonly string[] tysiacePorz = { "", "", "dwu", "trzy", "cztero", "pięcio", "sześcio", "siedmio", "ośmio", "dziewięcio" };

		private static readonly string[] miesiace = { "stycznia", "lutego", "marca", "kwietnia", "maja", "czerwca", "lipca", "sierpnia", "września", "października", "listopada", "grudnia" };

		#region Liczebniki główne
		/// <summary>
		/// Liczba słownie, np. 21 → "dwadzieścia jeden", 2010 → "dwa tysiące dziesięć"
		/// </summary>
		public static string Liczba(long liczba)
		{
			if (liczba == 0)
				return "zero";
			// Negatives recurse on the absolute value, for example -5 → "minus pięć".
			if (liczba < 0)
				return "minus " + Liczba(-liczba);

			// For 2010 the units group is Trojka(10) = "dziesięć". Then 2 thousands has Forma 1,
			// giving "tysiące", so the result is "dwa tysiące dziesięć".
			string tekst = Trojka((int)(liczba % 1000));
			liczba /= 1000;
			for (int rzad = 0; liczba > 0; rzad++, liczba /= 1000)
			{
				int n = (int)(liczba % 1000);
				// Empty groups are skipped: 1000000 yields only "milion".
				if (n == 0)
					continue;
				string nazwa = rzedy[rzad, Forma(n)];
				// A group of exactly 1 gives the bare name, "tysiąc" rather than "jeden tysiąc".
				tekst = Polacz(n == 1 ? nazwa : Trojka(n) + " " + nazwa, tekst);
			}
			return tekst;
		}

		// 0 = jeden, 1 = dwa-cztery, 2 = pozostałe
		private static int Forma(int n)
		{
			if (n == 1)
				return 0;
			// Last digit 2–4 takes form 1 except for 12–14: 22 → "tysiące", 12 → "tysięcy", and 21
			// or 5 → "tysięcy".
			if (n % 10 >= 2 && n % 10 <= 4 && (n % 100 < 12 || n % 100 > 14))
				return 1;
			return 2;
		}

		private static string Trojka(int n)
		{
			// n must be 0–999. For example, 305 gives "trzysta" + "" + "pięć" → "trzysta pięć".
			string tekst = setki[n / 100];
			n %= 100;
			// 10–19 are single words, so tens and units are not combined.
			if (n >= 10 && n < 20)
				return Polacz(tekst, nastki[n - 10]);
			return Polacz(Polacz(tekst, dziesiatki[n / 10]), jednosci[n % 10]);
		}

		private static string Polacz(string a, string b)
		{
			// Empty parts are dropped, so missing hundreds or tens never leave double or trailing
			// spaces.
			if (a.Length == 0)
				return b;
			if (b.Length == 0)
				return a;
			return a + " " + b;
		}
		#endregion

		#region Liczebniki porządkowe
		/// <summary>
		/// Liczebnik porządkowy w dopełniaczu (dni i lata), np. 12 → "dwunastego", 2010 → "dwa tysiące dziesiątego"
		/// </summary>
		public static string Porzadkowy(int liczba)
		{
			// For 2010 the remainder 10 gives "dziesiątego", and the leading 2000 is spelled as a
			// cardinal → "dwa tysiące dziesiątego". For 12 only the ending is used: "dwunastego".
			int reszta = liczba % 100;
			if (reszta != 0)
			{
				string koniec = reszta >= 10 && reszta < 20 ? nastkiPorz[reszta - 10] : Polacz(dziesiatkiPorz[reszta / 10], jednosciPorz[reszta % 10]);
				return liczba - reszta == 0 ? koniec : Polacz(Liczba(liczba - reszta), koniec);
			}
			// When the hundreds are not zero, 1900 → "tysiąc dziewięćsetnego" and 200 →
			// "dwusetnego", because a zero thousands part adds nothing.
			if (liczba % 1000 != 0)
				return Polacz(liczba / 1000 == 0 ? "" : Liczba(liczba / 1000 * 1000), setkiPorz[liczba % 1000 / 100]);
			// Only the last digit of the thousands chooses the prefix: 2000 → "dwutysięcznego".
			return tysiacePorz[liczba / 1000 % 10] + "tysięcznego";
		}

		/// <summary>
		/// Data słownie, np. "dwunastego marca dwa tysiące dziesiątego roku"
		/// </summary>
		public static string Data(DateTime data)
		{
			// Month is 1–12, so it is shifted to a zero-based table index.
			return Porzadkowy(data.Day) + " " + miesiace[data.Month - 1] + " " + Porzadkowy(data.Year) + " roku";
		}

		/// <summary>
		/// Data do aktu: słownie i cyframi z separatorem z ustawień, cyfry przed albo po słowach (DateAfter)
		/// </summary>
		public static string DataAktu(DateTime data)
		{
			string sep = EdytorConfiguration.Edytor.DateSeparator;
			// Day and month are zero-padded and the year is not: 5 March 2010 with "." gives
			// "05.03.2010".
			string cyfry = data.ToString("dd") + sep + data.ToString("MM") + sep + data.Year;
			// With DateAfter the words come first and the digits go in brackets; otherwise the
			// order is reversed.
			if (EdytorConfiguration.Edytor.DateAfter)
				return Data(data) + " (" + cyfry + ")";
			return cyfry + " (" + Data(data) + ")";
		}
		#endregion

		/// <summary>
		/// Kwota słownie: część całkowita słownie, grosze jako ułamek, np. 1250,5 → "tysiąc dwieście pięćdziesiąt 50/100"
		/// </summary>
		public static string Kwota(decimal kwota)
		{
			// Truncate cuts toward zero: 1250.5 → 1250, and the fraction 0.5 × 100 rounds to 50.
			// On decimals Math.Round rounds halves to even, so 0.125 gives 12.
			long calosc = (long)Math.Truncate(kwota);
			int grosze = (int)Math.Round((kwota - calosc) * 100);
			// Whole amounts get no "/100" part.
			if (grosze == 0)
				return Liczba(calosc);
			// Abs keeps the fraction unsigned: -3.25 → "minus trzy 25/100".
			return Liczba(calosc) + " " + Math.Abs(grosze).ToString("00") + "/100";
		}
	}
}
