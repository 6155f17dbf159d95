/*
 * Provides static helpers for the Word-based editor: string clean-up, Word event handlers for fee
 * elements, settings and IP dialogs, decimal input checks and bookmark-driven numbering. mWordApp
 * is shared state that must be assigned before any method touching ActiveDocument or Selection
 * runs. Numbering works by scanning bookmark names for a text part and taking the highest number
 * found. insertParagraph adds one to that maximum to name the next "par" bookmark. Fee bookmarks
 * carry their kind, group and position in their names, which GetRodzajOplaty, GetNrGrupy and
 * GetNrOplatyWGr read back.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Oplaty;
using FENLETEC.Edytor.Repertorium;
using FENLETEC.Edytor.Slowniczek;
using FENLETEC.Edytor;
namespace FENLETEC.Edytor.Tools
{
    /// <summary>
    /// Summary description for EdytorTools.
    /// </summary>
    public class EdytorTools
    {
        /// <summary>
        /// Word application used by dashLine, the numbering helpers, insertParagraph and
        /// ReplaceSymbols, all of which go through its ActiveDocument or Selection.
        /// </summary>
        public static Word.Application mWordApp;

        public static int zPPOplataNotarialna = 0;
        public static int zPPodatekVat = 0;
        public static int zPPodatekDarowizny = 0;
        public static int zPPCC = 0;
        public static int zPOplataSadowa = 0;
        public static int zPOplataSkarbowa = 0;
        public static int zPODKW = 0;
        public static int zPOplataNotarialna = 0;
        public static int zPodatekVat = 0;
        public static int zPodatekDarowizny = 0;
        public static int zPCC = 0;
        public static int zOplataSadowa = 0;
        public static int zOplataSkarbowa = 0;
        public static int zODKW = 0;

        /// <summary>
        /// Replaces each whitespace character, including tabs, line breaks and non-breaking spaces,
        /// with one ASCII space, so the length is unchanged: "a\tb" becomes "a b". Because txt
        /// starts as null, an empty input returns null.
        /// </summary>
        public static string convertWhiteSpace(string text)
        {
            string txt = null;
            for (int i = 0; i < text.Length; i++)
            {
                if (Char.IsWhiteSpace(text, i))
                {
                    txt = txt + ' ';
                }
                else
                {
                    txt = txt + text[i];
                }
            }
            return txt;
        }

        /// <summary>
        /// Returns true when no character is lowercase, so digits, punctuation and the empty string
        /// all pass: "AB-1" gives true and "Ab" gives false.
        /// </summary>
        public static bool isCapital(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (Char.IsLower(text[i])) return false;
            }

            return true;
        }

        #region removeRedundantSpaces
        /// <summary>
        /// Metoda usuwa nadmiarowe spacje
        /// </summary>
        /// <param name="text"></param>
        /// <returns>text</returns>
        public static string removeRedundantSpaces(string text)
        {
            // Keeps the first ' ' of each run and advances i past the rest, so "a   b" becomes "a
            // b" and "a  " becomes "a ". The bound check before each peek stops a trailing run
            // without indexing past the end. Only ' ' is collapsed, not tabs, and an empty input
            // returns null.
            int i = 0;
            int length = text.Length;
            string txt = null;

            for (; i < length; ++i)
            {
                if (text[i] == ' ')
                {
                    txt = txt + text[i];
                    if (i + 1 >= length) continue;
                    while (text[i + 1] == ' ')
                    {
                        i++;
                        if (i + 1 >= length) break;
                    }
                }
                else txt = txt + text[i];
            }

            return txt;
        }
        #endregion

        #region eventhandlers
        /// <summary>
        /// Reloads all elements first so that Oplaty matches the document's current state. The
        /// handler then opens the edit form for the first fee whose text or amount range contains
        /// the selection.
        /// </summary>
        public static void mWordApp_WindowBeforeDoubleClick(Word.Selection sel, ref bool Cancel)
        {
            Connect.AKT3doc.ReadAllElements();

            foreach (ElOplata oplata in Connect.AKT3doc.Oplaty)
            {
                if (sel.InRange(oplata.TextRange) || sel.InRange(oplata.KwotaRange))
                {
                    OplataEdycjaForm form = new OplataEdycjaForm(oplata);
                    // On OK, the old fee is removed from the document and from the list, and the
                    // form's fee is added and saved. The break is needed because the list has just
                    // been changed during enumeration. A cancelled form lets the search continue
                    // with later fees.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        oplata.Usun();
                        Connect.AKT3doc.Oplaty.Remove(oplata);
                        ElOplata n = new ElOplata();
                        n = form.Oplata;
                        Connect.AKT3doc.Oplaty.Add(n);
                        n.Zapisz();
                        break;
                    }
                }
            }
        }

        public static void mWordApp_DocumentBeforePrint(Word.Document doc, ref bool Cancel)
        {
            // Turns fee highlighting off before printing; Cancel is left unchanged, so printing
            // goes ahead.
            Connect.AKT3doc.Oplaty.WylaczKolorowanie();
        }
        #endregion

        #region optionsForm
        /// <summary>
        /// Okno formularza do edycji danych
        /// </summary>
        public static void optionsForm()
        {
            // Modal; the dialog result is not inspected here.
            UstawieniaForm dl = new UstawieniaForm();
            dl.ShowDialog();
        }
        #endregion

        #region repertoriumSendFileToDB
        public static void repertoriumSendFileToDB()
        {
        }

        #endregion

        #region repIPConfig
        public static void repIPConfig()
        {
            try
            {
                // Pre-fills the dialog with the current address. Only on OK is the new value
                // copied to both IpAddress and the editor configuration and then written out. Any
                // exception, including one from the write, is shown as a message box.
                IPForm core = new IPForm();
                core.IP = IpAddress.Ip;
                if (core.ShowDialog() == DialogResult.OK)
                {
                    IpAddress.Ip = core.IP;
                    EdytorConfiguration.Edytor.Ip = core.IP;

                    EdytorConfiguration.WriteConfiguration(false);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        #endregion
        #region ValidateTextBoxContent
        /// <summary>
        /// Waliduje tekst w textboxie, jeśli się nie nadaje wyświetla komunikat
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool ValidateTextBoxContent(string content)
        {
            NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = ",";
            provider.NumberDecimalDigits = 2;
            // Blank or whitespace-only input returns false with no message. Otherwise the text is
            // parsed with NumberStyles.Float using the current thread culture's number format.
            // That style allows a sign, a decimal point and an exponent, but no group separators,
            // so "1,25" parses only where a comma is that culture's decimal separator.
            content = content.Trim();
            if (content != "")
            {
                try
                {
                    decimal.Parse(content, NumberStyles.Float);
                    return true;
                }
                catch (Exception ex)
                {
                    // Only format and overflow errors show a warning; any failed parse ends at the
                    // final return false.
                    if (ex is System.FormatException)
                        MessageBox.Show("Podano liczbę w nieprawidłowej postaci!\n" +
                            "Poprawny format ułamka to np: 1,25", "UWAGA");
                    if (ex is System.OverflowException)
                        MessageBox.Show("Podano liczbę za dużą lub za małą!", "UWAGA");
                }
            }
            return false;
        }
        #endregion

        #region dashLine
        /// <summary>
        /// Dotychczasowe tabstopy są usuwane i wstawiana jest nowa linia do końca strony
        /// </summary>
        public static void dashLine()
        {
            // Places one right-aligned dash-leader tab stop at the text width, which is the page
            // width minus both margins. A 595 pt page with 70 pt margins gives a stop at 455 pt,
            // so the typed tab draws dashes from the cursor to the right margin. ClearAll runs
            // first so that no earlier stop catches the tab.
            object objAlignment = Word.WdTabAlignment.wdAlignTabRight;
            object objIndex = Word.WdTabLeader.wdTabLeaderDashes;
            Word.PageSetup pageSetup = mWordApp.ActiveDocument.PageSetup;
            float pageWidth = pageSetup.PageWidth - pageSetup.LeftMargin - pageSetup.RightMargin;
            mWordApp.Application.Selection.Paragraphs.TabStops.ClearAll();
            mWordApp.Application.Selection.Paragraphs.TabStops.Add(pageWidth, ref objAlignment, ref objIndex);
            mWordApp.Application.Selection.TypeText("" + Convert.ToString('\t'));
        }
        #endregion

        #region nextBookmarkNumber
        /// <summary>
        /// Metoda oblicza nr następnej zakładki dla paragrafów i dla osób.
        /// </summary>
        /// <param name="bookCol">Kolekcja zakładek typu Bookmarks</param>
        /// <param name="namePart">Parametr określający czy obliczenia dotyczą paragrafu czy osoby</param>
        /// <returns></returns>
        public static int nextBookmarkNumber(Microsoft.Office.Interop.Word.Bookmarks bookCol, string namePart)
        {
            // Returns the highest number found, not the next one, and 0 for an empty collection.
            // For "str" it reads the digits between the first 'r' and the first '_', so "str12_3"
            // gives 12. Otherwise, every name containing "par" has namePart removed and the
            // remainder converted, so "par7" gives 7. Convert.ToInt32 throws if that remainder is
            // not a number. Names matching neither case leave number at a value no greater than
            // maxNumber.
            IEnumerator en = bookCol.GetEnumerator();
            Word.Bookmark elem = null;
            int maxNumber = 0;
            int number = 0;

            while (en.MoveNext())
            {
                elem = (Word.Bookmark)en.Current;

                if (namePart == "str")
                {
                    if (elem.Name.IndexOf("str") != -1)
                        number = Convert.ToInt32(elem.Name.Substring(elem.Name.IndexOf("r", 0) + 1, elem.Name.IndexOf("_", 0) - elem.Name.IndexOf("r", 0) - 1));
                }

                else if (elem.Name.IndexOf("par") != -1)
                    number = Convert.ToInt32(elem.Name.Replace(namePart, ""));

                if (number > maxNumber)
                    maxNumber = number;
            }
            return maxNumber;
        }

        /// <summary>
        /// Metoda oblicza nr następnej zakładki dla elementów typu paragraf, wstawienie akcept zwiększa się o 1 i usuń akcept zmniejsza się o 1 tak aby nie było
        /// żadnych dziur w numeracji akceptów
        /// </summary>
        /// <param name="namePart">Parametr określający czy obliczenia dotyczą paragrafu czy osoby</param>
        /// <returns></returns>
        public static int nextBookmarkNumber(string namePart)
        {
            // Scans the active document's bookmarks. Every name containing namePart anywhere has
            // all occurrences of it removed and must leave an integer: "par3" gives 3. The result
            // is the current maximum, or 0 if there is none, and insertParagraph adds 1 to it.
            int maxNumber = 0, number = 0;

            Word.Bookmarks bookCol = mWordApp.ActiveDocument.Bookmarks;
            IEnumerator en = bookCol.GetEnumerator();
            Word.Bookmark elem = null;

            while (en.MoveNext())
            {
                elem = (Word.Bookmark)en.Current;

                if (elem.Name.IndexOf(namePart) != -1)
                {
                    number = Convert.ToInt32(elem.Name.Replace(namePart, ""));

                    if (number > maxNumber)
                        maxNumber = number;
                }
            }
            return maxNumber;
        }
        #endregion

        #region GetRodzajOplaty GetNrGrupy GetNrOplatyWGr
        public static RodzajOplaty GetRodzajOplaty(string nazwa)
        {
            // The first matching tag in this order wins, and a name without any tag gives none.
            if (nazwa.IndexOf("oplata_pcc") != -1)
                return RodzajOplaty.oplata_pcc;
            else if (nazwa.IndexOf("oplata_sd") != -1)
                return RodzajOplaty.oplata_sd;
            else if (nazwa.IndexOf("oplata_skarbowa") != -1)
                return RodzajOplaty.oplata_skarbowa;
            else if (nazwa.IndexOf("oplata_sadowa") != -1)
                return RodzajOplaty.oplata_sadowa;
            else if (nazwa.IndexOf("oplata_notarialna") != -1)
                return RodzajOplaty.oplata_notarialna;
            else if (nazwa.IndexOf("oplata_zakw") != -1)
                return RodzajOplaty.oplata_zakw;
            else if (nazwa.IndexOf("oplata_vat") != -1)
                return RodzajOplaty.oplata_vat;
            return RodzajOplaty.none;
        }

        public static int GetNrGrupy(string nazwa)
        {
            // Names without "grupa" give 0, which never raises the maximum in NumerOstatniejGrupy.
            if (nazwa.IndexOf("grupa") == -1)
                return 0;

            return Utils.GetNumber(nazwa, 1);
        }

        public static int GetNrOplatyWGr(string nazwa)
        {
            if (nazwa.IndexOf("grupa") == -1)
                return 0;

            // A -1 from Utils.GetNumber maps to 1, so a grouped name without a second number
            // counts as the first fee in its group.
            int nrGr = Utils.GetNumber(nazwa,2);
            if (nrGr == -1)
                return 1;
            return nrGr;
        }
        #endregion
        /// <summary>
        /// Highest group number among all bookmarks of the active document, or 0 if none contain
        /// "grupa".
        /// </summary>
        public static int NumerOstatniejGrupy()
        {
            int max = 0, nr;

            IEnumerator en = mWordApp.ActiveDocument.Bookmarks.GetEnumerator();
            Word.Bookmark elem = null;

            while (en.MoveNext())
            {
                elem = (Word.Bookmark)en.Current;

                nr = GetNrGrupy(elem.Name);

                if (nr > max)
                    max = nr;
            }

            return max;
        }

        /// <summary>
        /// Returns 0 when the group has no fee of the given kind.
        /// </summary>
        public static int NumerOstatniejOplatyWGrupie(int nrGrupy, RodzajOplaty rodzaj)
        {
            int max = 0, nr;

            IEnumerator en = mWordApp.ActiveDocument.Bookmarks.GetEnumerator();
            Word.Bookmark elem = null;

            while (en.MoveNext())
            {
                elem = (Word.Bookmark)en.Current;

                // Enum.Format with "G" yields the member name, for example oplata_vat becomes
                // "oplata_vat". Only bookmarks containing that name and belonging to nrGrupy are
                // counted.
                if (elem.Name.IndexOf(Enum.Format(typeof(RodzajOplaty),rodzaj,"G")) != -1 && GetNrGrupy(elem.Name) == nrGrupy)
                {
                    nr = GetNrOplatyWGr(elem.Name);

                    if (nr > max)
                        max = nr;
                }
            }

            return max;
        }

        #region insertParagraph
        public static void insertParagraph(bool clip)
        {
            // Inserts "§.N " after the selection and bookmarks it as "parN", where N is one more
            // than the highest existing "par" number: with par1 and par2 present, it inserts "§.3
            // " under "par3". A Paraligin value of 1, 2 or 3 sets left, right or centre alignment,
            // and any other value leaves the alignment as it is.
            Word.Document DOC = (Word.Document)mWordApp.ActiveDocument;

            char znak = '§';

            //obliczenia do kolejnego nr paragrafu
            int nrKolPara = nextBookmarkNumber("par") + 1;
            string bukName = "par" + nrKolPara.ToString();
            string paragraf = znak + "." + nrKolPara.ToString() + " ";

            //wyrównanie paragrafu jak jest zaznaczone w opcjach
            if (EdytorConfiguration.Edytor.Paraligin == 3)
                DOC.Application.Selection.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;

            if (EdytorConfiguration.Edytor.Paraligin == 1)
                DOC.Application.Selection.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;

            if (EdytorConfiguration.Edytor.Paraligin == 2)
                DOC.Application.Selection.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphRight;

            if (EdytorConfiguration.Edytor.SpacjeWZakladkach)
                //Wstawienie separatora (spacji)
                paragraf = ' ' + paragraf;

            // InsertAfter extends the selection to cover the inserted text, so the Range read
            // next, and the bookmark built on it, include "§.N ".
            DOC.Application.Selection.InsertAfter(paragraf);

            //zaznaczenie wstawionego paragrafu
            Word.Range paraRange = DOC.Application.Selection.Range;

            //wstawienie zakładki i odpowienie korekty zaznaczenia
            object bookName = paraRange;
            DOC.Bookmarks.Add(bukName, ref bookName);
            object wdCollapseEnd = Word.WdCollapseDirection.wdCollapseEnd;
            // Collapsing to the end and moving back one character leaves the cursor between the
            // number and the trailing space of the inserted text.
            DOC.Application.Selection.Collapse(ref wdCollapseEnd);
            object wdUnit = Word.WdUnits.wdCharacter;
            object nr = -1;
            DOC.Application.Selection.Move(ref wdUnit, ref nr);
        }
        #endregion

        #region ReplaceSymbols
        private static void ReplaceSymbols(Word.Range rng)
        {
            // Each letter is found with MatchCase set (the second Execute argument) and written
            // back unchanged across the whole range with wdReplaceAll. Clearing the formatting on
            // both find and replacement keeps earlier format settings out of each pass.
            string[] lTexts = new string[]
            {
                "Ę","ę",
                "Ó","ó",
                "Ą","ą",
                "Ś","ś",
                "Ł","ł",
                "Ż","ż",
                "Ź","ź",
                "Ć","ć",
                "Ń","ń"
            };

            object missing = System.Type.Missing;
            object wdReplace = Word.WdReplace.wdReplaceAll;

            Word.Find find = rng.Find;
            find.ClearFormatting();
            find.Replacement.ClearFormatting();

            object nrTrue = true;

            foreach (string lText in lTexts)
            {
                find.Text = lText;
                find.Replacement.Text = lText;
                find.Execute(ref missing, ref nrTrue,
                    ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref wdReplace,
                    ref missing, ref missing, ref missing,
                    ref missing);
            }
        }

        /// <summary>
        /// Applies the replacements to the current selection's range in mWordApp.
        /// </summary>
        public static void ReplaceSymbols()
        {
            ReplaceSymbols(mWordApp.Application.Selection.Range);
        }

        #endregion
    }
}
