/*
 * Inserts text at the cursor: either a snippet chosen in the SlowniczekForm dialog, or the words
 * for a selected date or number, placed in parentheses after the selection. With nothing selected,
 * the act date is written in words.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Edytor.Slowniczek;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor.Tools;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Wstawianie tekstów z bazy i liczb słownie
	/// </summary>
	public partial class AKT3Document
	{
		#region WstawTextZBazy
		/// <summary>
		/// Wstawia w miejscu kursora tekst wybrany ze słowniczka
		/// </summary>
		public void WstawTextZBazy()
		{
			SlowniczekForm form = new SlowniczekForm();
			if (form.ShowDialog() == DialogResult.OK)
			{
				Element.dokument.Application.Selection.TypeText(form.Tekst);
			}
		}
		#endregion

		#region InsertDateNumber2
		/// <summary>
		/// Zaznaczoną liczbę albo datę dopisuje słownie za zaznaczeniem, bez zaznaczenia wstawia słownie datę aktu
		/// </summary>
		public void InsertDateNumber2()
		{
			Word.Range zaznaczenie = Element.dokument.Application.Selection.Range;
			string tekst = (zaznaczenie.Text ?? "").Trim();
			// A selection of only whitespace counts as no selection.
			if (tekst.Length == 0)
			{
				Data.WstawSlownie(zaznaczenie);
				return;
			}

			DateTime data;
			decimal liczba;
			// Numbers use a comma for decimals and a dot for thousands after spaces are removed,
			// so "1 250,50" gives 1250.50.
			NumberFormatInfo format = new NumberFormatInfo();
			format.NumberDecimalSeparator = ",";
			format.NumberGroupSeparator = ".";
			string separator = EdytorConfiguration.Edytor.DateSeparator;
			// Dots, slashes and the configured separator all become dashes, so "5.3.2010" reads as
			// d-M-yyyy; the date is tried first, so such text is never taken as a number.
			string dataTekst = tekst.Replace(".", "-").Replace("/", "-");
			if (separator.Length > 0)
				dataTekst = dataTekst.Replace(separator, "-");

			if (DateTime.TryParseExact(dataTekst, new string[] { "d-M-yyyy", "yyyy-M-d" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
				zaznaczenie.InsertAfter(" (" + Slownie.Data(data) + ")");
			else if (decimal.TryParse(tekst.Replace(" ", ""), NumberStyles.Number, format, out liczba))
				zaznaczenie.InsertAfter(" (" + Slownie.Kwota(liczba) + ")");
			else
				MessageBox.Show("Zaznaczony tekst nie jest liczbą ani datą");
		}
		#endregion
	}
}
