using System;
using System.Text.RegularExpressions;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Wyszukuje w opisie osoby pola danych klienta (NIP, REGON, PESEL, numer dokumentu, adres).
	/// Wartość pola stoi za słowem kluczowym z ustawień AutoOpis (rep.ini).
	/// </summary>
	public static class OpisOsobyParser
	{
		public static klientWspPol OpisNaPola(string opis)
		{
			Configuration.Repertorium.OpisParser slowa = RepertoriumConfiguration2.Repertorium.AutoOpis;
			klientWspPol pola = new klientWspPol();
			int poczatek;

			pola.nip = Numer(opis, Szukaj(opis, slowa.nip, 0, opis.Length, out poczatek));
			pola.regon = Numer(opis, Szukaj(opis, slowa.regon, 0, opis.Length, out poczatek));
			pola.pesel = Numer(opis, Szukaj(opis, slowa.pesel, 0, opis.Length, out poczatek));

			// numer dokumentu, także w postaci "ABC 123456"
			pola.nrDokumentu = Wycinek(opis, Szukaj(opis, slowa.nrDowodu, 0, opis.Length, out poczatek), false);
			int litery = pola.nrDokumentu.start;
			while (litery < pola.nrDokumentu.koniec && char.IsLetter(opis[litery])) litery++;
			if (pola.nrDokumentu.ok && litery == pola.nrDokumentu.koniec && litery + 1 < opis.Length && opis[litery] == ' ' && char.IsDigit(opis[litery + 1]))
				pola.nrDokumentu.koniec = Wycinek(opis, litery + 1, true).koniec;

			// ulica, za nią numer domu i lokalu (do najbliższego przecinka)
			int p = Szukaj(opis, slowa.ulica, 0, opis.Length, out poczatek);
			if (p >= 0)
			{
				int przecinek = Koniec(opis, p);
				int dom = Szukaj(opis, slowa.nrDomu, p, przecinek, out poczatek);
				int k = p;
				if (dom >= 0) k = poczatek;
				else
				{
					while (k < przecinek && !(k > p && char.IsDigit(opis[k]) && opis[k - 1] == ' ')) k++;
					if (k < przecinek) dom = k;
				}
				pola.ulica = Pole(opis, p, k);
				pola.nrDomu = Wycinek(opis, dom, false);
				if (pola.ulica.ok && pola.nrDomu.ok)
				{
					int lok = pola.nrDomu.koniec;
					if (lok < opis.Length && opis[lok] == '/') lok++;
					else lok = Szukaj(opis, slowa.nrLokalu, lok, przecinek, out poczatek);
					pola.nrLokalu = Wycinek(opis, lok, false);
				}
			}

			// kod pocztowy, za nim (lub za słowem kluczowym) miejscowość
			Match kod = Regex.Match(opis, @"\b\d{2}-\d{3}\b");
			if (kod.Success) pola.kod = Pole(opis, kod.Index, kod.Index + kod.Length);
			p = Szukaj(opis, slowa.miejscowosc, 0, opis.Length, out poczatek);
			if (kod.Success && (p < 0 || p == kod.Index)) p = Pomin(opis, kod.Index + kod.Length);
			if (p >= 0) pola.miejscowosc = Pole(opis, p, Koniec(opis, p));

			return pola;
		}

		/// <summary>
		/// Szuka najwcześniej występującego słowa kluczowego w zakresie [od, koniec).
		/// Zwraca pozycję wartości za słowem (lub -1), w 'poczatek' pozycję słowa.
		/// </summary>
		private static int Szukaj(string opis, string[] slowa, int od, int koniec, out int poczatek)
		{
			poczatek = -1;
			int wartosc = -1;
			if (slowa == null) return -1;
			foreach (string slowo in slowa)
			{
				if (slowo == null || slowo.Length == 0) continue;
				int i = opis.IndexOf(slowo, od, koniec - od, StringComparison.CurrentCultureIgnoreCase);
				if (i >= 0 && (poczatek < 0 || i < poczatek))
				{
					poczatek = i;
					wartosc = Pomin(opis, i + slowo.Length);
				}
			}
			return wartosc;
		}

		private static int Pomin(string opis, int i)
		{
			while (i < opis.Length && (opis[i] == ' ' || opis[i] == ':')) i++;
			return i;
		}

		private static int Koniec(string opis, int i)
		{
			while (i < opis.Length && opis[i] != ',' && opis[i] != ';') i++;
			return i;
		}

		/// <summary>
		/// Pole od start do koniec bez końcowych spacji i kropek.
		/// </summary>
		private static wspX1X2 Pole(string opis, int start, int koniec)
		{
			wspX1X2 pole = new wspX1X2();
			while (koniec > start && (opis[koniec - 1] == ' ' || opis[koniec - 1] == '.')) koniec--;
			pole.start = start;
			pole.koniec = koniec;
			pole.ok = koniec > start;
			return pole;
		}

		/// <summary>
		/// Ciąg liter i cyfr (albo samych cyfr) od pozycji start.
		/// </summary>
		private static wspX1X2 Wycinek(string opis, int start, bool cyfry)
		{
			if (start < 0) return new wspX1X2();
			int k = start;
			while (k < opis.Length && (char.IsDigit(opis[k]) || (!cyfry && char.IsLetter(opis[k])))) k++;
			return Pole(opis, start, k);
		}

		/// <summary>
		/// Numer z cyfr i kresek (NIP, REGON, PESEL).
		/// </summary>
		private static wspX1X2 Numer(string opis, int start)
		{
			if (start < 0) return new wspX1X2();
			int k = start;
			while (k < opis.Length && (char.IsDigit(opis[k]) || opis[k] == '-')) k++;
			while (k > start && opis[k - 1] == '-') k--;
			return Pole(opis, start, k);
		}
	}
}
