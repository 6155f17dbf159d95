/*
 * Lets the user pick a file of the old editor, parses it with OldDocument and replays its
 * paragraphs at the cursor as AKT3 elements. WstawStaryAkt first rebuilds the element collections
 * from the document. It then walks the parsed paragraphs in order, typing plain text and creating
 * date, person, section and fee elements through their Create and Zapisz methods, which move the
 * Word selection forward. Title, date, notary and statistics are stored after the loop, and fees
 * are coloured last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor.Tools;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Import aktu ze starego edytora AKT (pliki *.not)
	/// </summary>
	public partial class AKT3Document
	{
		#region InsertOldAkt
		/// <summary>
		/// Wybrany plik starego edytora wstawia w miejscu kursora jako elementy AKT3
		/// </summary>
		public void InsertOldAkt()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Pliki aktów (*.not)|*.not|Wszystkie pliki (*.*)|*.*";
			// The dialog opens in the configured import folder, resolved relative to the folder of
			// the running assembly.
			dialog.InitialDirectory = Path.Combine(Path.GetDirectoryName(typeof(AKT3Document).Assembly.Location), EdytorConfiguration.Edytor.OldAktImportFolder);
			if (dialog.ShowDialog() != DialogResult.OK)
				return;
			OldDocument stary = new OldDocument();
			stary.ParseOld(dialog.FileName);
			WstawStaryAkt(stary);
		}

		private void WstawStaryAkt(OldDocument stary)
		{
			// Rebuilds the collections from the current document so that new elements are appended
			// after those already present.
			ReadAllElements();
			Word.Selection sel = document.Application.Selection;
			Word.Range tytulRange = null;
			bool poParagrafie = false;
			Dictionary<RodzajOplaty, int> ktora = new Dictionary<RodzajOplaty, int>();
			List<int> grupy = new List<int>();

			// The date value must be set before the loop, because a date paragraph is written out
			// in words from it.
			data.Value = stary.Data;
			foreach (OldAkapitBase akapit in stary.Akapity)
			{
				int start = sel.Start;
				if (akapit is AkapitData)
				{
					data.WstawSlownie(sel.Range);
				}
				else if (akapit is AkapitOsoba)
				{
					// The header is split into words; words for which EdytorTools.isCapital holds
					// go to the surname, all others to the first name, each joined with single
					// spaces.
					string naglowek = ((AkapitOsoba)akapit).TextNaglowka.Replace("\0", "").Trim().TrimEnd(',');
					string imie = "", nazwisko = "";
					foreach (string slowo in naglowek.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					{
						if (EdytorTools.isCapital(slowo))
							nazwisko += (nazwisko.Length > 0 ? " " : "") + slowo;
						else
							imie += (imie.Length > 0 ? " " : "") + slowo;
					}
					ElOsoba el = new ElOsoba();
					el.Create(sel.Range);
					el.Nazwisko = nazwisko;
					el.Imie = imie;
					el.Opis = akapit.Text.Replace("\0", "").Trim().TrimEnd(',');
					// The parts laid out by Create are overwritten with the split header and the
					// cleaned description.
					el.NazwiskoRange.Text = el.Nazwisko;
					el.ImieRange.Text = el.Imie;
					el.TextRange.Text = el.Opis;
					osoby.Add(el);
					el.Zapisz();
				}
				else if (akapit is AkapitParagraf)
				{
					// From the first section on, plain text no longer counts as the title; before
					// it, each plain text paragraph replaces tytulRange, so the last one wins.
					poParagrafie = true;
					ElParagraf el = new ElParagraf();
					el.Create(sel.Range);
					paragrafy.Add(el);
					el.Zapisz();
					// The selection is collapsed at the end of the section's text so that the old
					// paragraph text follows the section number.
					sel.End = el.TextRange.End;
					sel.Start = el.TextRange.End;
					sel.TypeText(akapit.Text);
				}
				else if (akapit is AkapitOplata && Rodzaj(((AkapitOplata)akapit).Rodzaj) < RodzajOplaty.suma)
				{
					// Only kinds below RodzajOplaty.suma in enum order become fee elements; the
					// sum and any other fee fall to the plain text branch, followed by their
					// formatted amount.
					AkapitOplata op = (AkapitOplata)akapit;
					ElOplata el = new ElOplata();
					el.Rodzaj = Rodzaj(op.Rodzaj);
					el.Text = akapit.Text.Trim();
					el.Kwota = op.Kwota;
					// A VAT rate code from 0 to 3 is looked up in the table, e.g. code 2 gives 7;
					// any other code is used as the rate itself.
					if (el.Rodzaj == RodzajOplaty.oplata_vat)
						el.TaxStawka = (int)op.StawkaVat >= 0 && (int)op.StawkaVat < 4 ? new double[] { -1, 0, 7, 22 }[(int)op.StawkaVat] : (int)op.StawkaVat;
					// ktora counts the fees of each kind from 0, and grupy holds one group per
					// position, so the n-th fee of each kind joins grupy[n]. E.g. sadowa, vat,
					// sadowa, vat: the first sadowa gets a new group from oplaty.Add, say 1, the
					// first vat reuses 1, the second sadowa opens group 2 and the second vat
					// reuses 2.
					ktora[el.Rodzaj] = ktora.ContainsKey(el.Rodzaj) ? ktora[el.Rodzaj] + 1 : 0;
					if (ktora[el.Rodzaj] < grupy.Count)
						el.Gr = grupy[ktora[el.Rodzaj]];
					// Create runs before Add, which assigns Gr (when still 0) and Nr, and Zapisz
					// comes after both, since bookmark names are built from them.
					el.Create(sel.Range);
					oplaty.Add(el);
					if (ktora[el.Rodzaj] == grupy.Count)
						grupy.Add(el.Gr);
					el.Zapisz();
					// Create already ended the fee with a paragraph mark and moved the cursor, so
					// the shared paragraph mark below is skipped.
					continue;
				}
				else
				{
					sel.TypeText(akapit is AkapitOplata ? akapit.Text + " " + ElOplata.FormatujKwote(((AkapitOplata)akapit).Kwota) : akapit.Text);
					if (akapit is AkapitText && !poParagrafie)
						tytulRange = Element.Zakres(start, sel.Start);
				}
				sel.TypeText("\r");
			}

			if (tytulRange != null)
			{
				tytul.Create(tytulRange);
				tytul.Zapisz();
			}
			data.Zapisz();
			// A notary is stored only for an id above zero; otherwise nothing is written.
			if (Convert.ToInt64(stary.IdUslugodawcy) > 0)
			{
				notariusz.Id = Convert.ToInt64(stary.IdUslugodawcy);
				notariusz.Zapisz();
			}
			// The first statistics entry becomes the main one, and the remaining entries become
			// the other ones.
			if (stary.Statystyka.Count > 0)
			{
				statystyki.Glowna = Convert.ToInt32(stary.Statystyka[0]);
				statystyki.Inne = new List<int>();
				for (int i = 1; i < stary.Statystyka.Count; i++)
					statystyki.Inne.Add(Convert.ToInt32(stary.Statystyka[i]));
				statystyki.Zapisz();
			}
			oplaty.PokolorojOplaty();
		}

		/// <summary>
		/// Rodzaj opłaty starego edytora jako rodzaj opłaty AKT3
		/// </summary>
		private static RodzajOplaty Rodzaj(RodzajOplatyType rodzaj)
		{
			switch (rodzaj)
			{
				case RodzajOplatyType.OplataSadowa: return RodzajOplaty.oplata_sadowa;
				case RodzajOplatyType.PodatekOdDarowizny: return RodzajOplaty.oplata_sd;
				case RodzajOplatyType.OplataSkarbowa: return RodzajOplaty.oplata_skarbowa;
				case RodzajOplatyType.WynagrodzenieNotariusza: return RodzajOplaty.oplata_notarialna;
				case RodzajOplatyType.OplataZaKW: return RodzajOplaty.oplata_zakw;
				case RodzajOplatyType.PodatekVAT: return RodzajOplaty.oplata_vat;
				case RodzajOplatyType.PCC: return RodzajOplaty.oplata_pcc;
				case RodzajOplatyType.SumaOplat: return RodzajOplaty.suma;
				default: return RodzajOplaty.none;
			}
		}
		#endregion
	}
}
