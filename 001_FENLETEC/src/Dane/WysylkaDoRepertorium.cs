/*
 * Builds a repertory operation from the elements of an act and stores it in the database as
 * pending. Czynnosc copies the date, notary, title, paragraph text, parties, statistics kinds and
 * fee groups into a CzynnoscRepertorium. Wyslij takes that result and runs one query batch. The
 * batch deletes the record previously sent under the same name and saves the new one numbered
 * "name_id". The last-id counter is loaded first, then saved on success or aborted on any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.DataBase;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Repertorium
{
	/// <summary>
	/// Wysłanie aktu z dokumentu do repertorium jako czynności oczekującej
	/// </summary>
	public static class WysylkaDoRepertorium
	{
		#region Czynnosc
		/// <summary>
		/// Czynność repertorium z elementów aktu: data, notariusz, tytuł, paragrafy, strony, statystyka, grupy opłat
		/// </summary>
		public static CzynnoscRepertorium Czynnosc(AKT3Document akt)
		{
			CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
			// DateTime.MinValue means the act has no date, and the operation keeps its default
			// date.
			if (akt.Data.Value != DateTime.MinValue)
				czynnosc.Dane.Data = akt.Data.Value;
			czynnosc.Dane.ZnacznikCzasu = DateTime.Now;
			czynnosc.Dane.Status = StatusCzynnosci.Typ.OCZEKUJACY;
			if (akt.Notariusz.Id > 0)
				czynnosc.Dane.IdUslugodawcy = akt.Notariusz.Id;
			if (akt.Tytul.TextRange != null)
				czynnosc.Dane.Tytul = akt.Tytul.TextRange.Text.Trim();

			// Each paragraph's range Start and End are used as character indexes into this
			// whole-document text.
			string tekst = akt.Document.Content.Text;
			foreach (ElParagraf el in akt.Paragrafy)
			{
				// paragraf wstawiony jako sam numer: tekst do końca akapitu
				int koniec = el.TextRange.End;
				// A paragraph inserted as just "§.N " is extended to the next paragraph mark. For
				// example, a range 100–104 with the next '\r' at 150 takes characters 100–149.
				if (el.TylkoNumer && tekst.IndexOf('\r', koniec) != -1)
					koniec = tekst.IndexOf('\r', koniec);
				czynnosc.Dane.Tresc += tekst.Substring(el.TextRange.Start, koniec - el.TextRange.Start).Trim() + "\r\n";
			}

			foreach (ElOsoba el in akt.Osoby)
			{
				// Each party becomes an archive client with only first name, surname and
				// description filled from the act.
				czynnosc.Klienci.Add(new KlientArchiwum(0, "01", el.Imie.Trim(), el.Nazwisko.Trim(), "", "", "", "", "", "", "", "",
					"", 0, "", "", "", "", "", "DO", "", "", "", "", el.Opis.Trim(), "", "", "?"));
			}

			ListaDostepnychRodzajow lista = ListaDostepnychRodzajow.Create();
			List<int> numery = new List<int>(akt.Statystyki.Inne);
			// -1 means no main statistic. Otherwise it goes first and is the only kind flagged as
			// parent.
			if (akt.Statystyki.Glowna != -1)
				numery.Insert(0, akt.Statystyki.Glowna);
			for (int i = 0; i < numery.Count; i++)
			{
				FENLETEC.Classes.DataBase.Rodzaj rodzaj = new FENLETEC.Classes.DataBase.Rodzaj(lista.Get(numery[i]));
				rodzaj.CzyNadrzedny = i == 0 && akt.Statystyki.Glowna != -1;
				czynnosc.Rodzaje.Add(rodzaj);
			}

			// The sorted keys make fee rows come out in ascending group order. For example, fees
			// in groups 2, 1, 2 give a row for group 1 and then one row summing both group-2 fees.
			SortedDictionary<int, List<ElOplata>> grupy = new SortedDictionary<int, List<ElOplata>>();
			foreach (ElOplata el in akt.Oplaty)
			{
				if (!grupy.ContainsKey(el.Gr))
					grupy[el.Gr] = new List<ElOplata>();
				grupy[el.Gr].Add(el);
			}
			foreach (List<ElOplata> grupa in grupy.Values)
				czynnosc.Oplaty.Add(Oplata(grupa));
			// An act without fees still gets one empty fee row.
			if (grupy.Count == 0)
				czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata());
			return czynnosc;
		}

		/// <summary>
		/// Jedna grupa opłat to jeden wiersz opłat czynności; kwoty opłat tego samego rodzaju się sumują
		/// </summary>
		private static FENLETEC.Classes.DataBase.Oplata Oplata(List<ElOplata> grupa)
		{
			// The array is indexed by fee kind, and kinds at or past suma are not summed.
			double[] kwoty = new double[(int)RodzajOplaty.suma];
			double wartosc = 0, stawka = 0;
			int grupaPodatkowa = 0;
			foreach (ElOplata el in grupa)
			{
				if (el.Rodzaj < RodzajOplaty.suma)
					kwoty[(int)el.Rodzaj] += (double)el.Kwota;
				// Subject value comes from the first non-VAT fee with a value, but a notarial
				// fee's value replaces it. For example, PCC 100000 followed by notarial 120000
				// gives 120000.
				if (el.SubjectValue != 0 && el.Rodzaj != RodzajOplaty.oplata_vat && (wartosc == 0 || el.Rodzaj == RodzajOplaty.oplata_notarialna))
					wartosc = (double)el.SubjectValue;
				if (el.Rodzaj == RodzajOplaty.oplata_pcc)
					stawka = el.TaxStawka / 100;
				if (el.Rodzaj == RodzajOplaty.oplata_sd && el.TexGrupa > 0)
					grupaPodatkowa = el.TexGrupa;
			}
			double sd = kwoty[(int)RodzajOplaty.oplata_sd], pcc = kwoty[(int)RodzajOplaty.oplata_pcc], skarbowa = kwoty[(int)RodzajOplaty.oplata_skarbowa],
				sadowa = kwoty[(int)RodzajOplaty.oplata_sadowa], zakw = kwoty[(int)RodzajOplaty.oplata_zakw];
			return new FENLETEC.Classes.DataBase.Oplata(0L, wartosc, grupaPodatkowa, sd, stawka, pcc, skarbowa, sadowa, zakw,
				kwoty[(int)RodzajOplaty.oplata_notarialna], kwoty[(int)RodzajOplaty.oplata_vat], 0.0,
				Flaga(sd), Flaga(pcc), Flaga(skarbowa), Flaga(sadowa), Flaga(zakw), 0L, 0L, 0L, 0L, 0L, 0L);
		}

		private static string Flaga(double kwota)
		{
			return kwota != 0.0 ? "Y" : "N";
		}
		#endregion

		#region Wyslij
		/// <summary>
		/// Zapisuje czynność jako oczekującą o numerze "nazwa_id"; poprzednio wysłany akt o tej nazwie zastępuje
		/// </summary>
		public static void Wyslij(CzynnoscRepertorium czynnosc, string nazwa)
		{
			OstatnieId lastId = new OstatnieId();
			try
			{
				lastId.Load();
				string ostID = lastId.IdCzynnosci.ToString();
				// Shortens the name so "name_id" fits in 255 characters. For example, with id
				// "1234" the name keeps at most 250.
				if (nazwa.Length > 255 - ostID.Length - 1)
					nazwa = nazwa.Substring(0, 255 - ostID.Length - 1);

				Queries qq = new Queries();
				// Resets @a so that, when no earlier record matches, the deletes look for id 0.
				qq.Add("SET @a=0");
				string lit = nazwa.Replace("\\", "\\\\").Replace("'", "\\'");
				// For the LIKE pattern, backslashes are escaped twice (literal, then pattern) and
				// % and _ are escaped so the name matches only itself.
				string wzor = nazwa.Replace("\\", "\\\\\\\\").Replace("'", "\\'").Replace("%", "\\%").Replace("_", "\\_");
				// Matches only numbers of the form name, underscore, digits. "A1_57" matches,
				// "A1_x_57" does not. The +2 skips the name and the underscore in 1-based
				// SUBSTRING.
				qq.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + wzor + "\\_%' AND SUBSTRING(numer_repertorium, CHAR_LENGTH('" + lit + "') + 2) REGEXP '^[0-9]+$'");
				qq.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
				qq.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
				qq.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
				qq.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
				qq.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");
				qq.AddRange(czynnosc.Save(lastId, nazwa + "_" + ostID));
				DataBaseEx.Query(qq);
				// The counter is stored only after the batch succeeds. On error it is aborted and
				// a message is shown, and the exception is not rethrown.
				lastId.Save();
			}
			catch (Exception e)
			{
				lastId.Abort();
				MessageBox.Show("Błąd przy próbie wysłania aktu do repertorium.\n" + e.ToString(), "Błąd wysyłania");
			}
		}
		#endregion
	}
}
