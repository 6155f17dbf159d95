/*
 * Sets up the Word add-in's interface when the background worker runs. It binds the Word
 * application object and copies the database server and account from the editor configuration into
 * the shared IpAddress holder. It then builds the AKT3 toolbar with its drop-down menus and
 * buttons, and adds the same four conversion items to three context menus. Next it subscribes
 * Word's document-change, double-click and print events and calls aktwacja(false). When documents
 * are already open, it runs the document-change handler once. The settings copy comes first, so
 * any later handler that reaches the database sees the configured server and account.
 */
using System;
using System.ComponentModel;
using Microsoft.Office.Core;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Edytor.Tools;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor
{
    /// <summary>
    /// Budowa paska AKT3 i przycisków menu kontekstowego, podpięcie zdarzeń Worda.
    /// </summary>
    public partial class Connect
    {
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            mWordApp = (Word.Application)applicationObject;
            // The same application object goes to EdytorTools, whose static handlers are
            // subscribed further down.
            EdytorTools.mWordApp = mWordApp;
            // IpAddress is the static source that DataBaseEx, UstawieniaIni and Zalacznik read for
            // every connection string, so these three assignments decide which server and account
            // all later queries use.
            IpAddress.Ip = EdytorConfiguration.Edytor.Ip;
            IpAddress.Uzytkownik = EdytorConfiguration.Edytor.Uzytkownik;
            IpAddress.Haslo = EdytorConfiguration.Edytor.Haslo;

            #region pasek AKT3
            // The CommandBars indexer throws when no bar has that name, so the catch acts as the
            // not-found branch; a bar that already exists is reused rather than added twice.
            try
            {
                akt3MenuBar = mWordApp.CommandBars["AKT3"];
            }
            catch (Exception)
            {
                // The bar is added at the top of the window, not as the menu bar (third argument
                // false) and as a temporary bar (fourth argument true), so Word drops it when the
                // application closes.
                akt3MenuBar = mWordApp.CommandBars.Add("AKT3", MsoBarPosition.msoBarTop, false, true);
            }
            akt3MenuBar.Visible = true;
            // From here on, customizations go to the Normal template, which applies to every
            // document rather than only to the active one.
            mWordApp.CustomizationContext = mWordApp.NormalTemplate;

            // Each drop-down is created first and its buttons are then added to it; every returned
            // control is kept in a field of the class, so it stays referenced while the add-in
            // runs.
            dataMenuItem = dodajRozwijanyPrzyciskMenu("Data");
            mWstawDateButton = dodajPrzycisk(dataMenuItem, "Wstaw datę", wstawDate_Click);
            mUsunDateButton = dodajPrzycisk(dataMenuItem, "Usuń datę", usunDate_Click);

            notariuszMenuButton = dodajPrzyciskMenu("Notariusz", wstawNotariusza_Click);

            osobaMenuItem = dodajRozwijanyPrzyciskMenu("Osoba");
            mWstawStroneButton = dodajPrzycisk(osobaMenuItem, "Wstaw stronę", wstawStrone_Click);
            mDodajSzukajWstawKlientaButton = dodajPrzycisk(osobaMenuItem, "Dodaj/szukaj/wstaw klienta", dodajSzukajWstawKlienta_Click);
            // This item shares PrzeksztalcWOsobe_Click with the 'Przekształć w osobę' context-menu
            // items, so both routes run the same code.
            mStronaDoRepertorium = dodajPrzycisk(osobaMenuItem, "Strona do repertorium", PrzeksztalcWOsobe_Click);
            mUsunOsobeButton = dodajPrzycisk(osobaMenuItem, "Usuń osobę", usunOsobe_Click);

            tytulAktuMenuItem = dodajRozwijanyPrzyciskMenu("Tytuł aktu");
            mZmienWTytulButton = dodajPrzycisk(tytulAktuMenuItem, "Zmień w tytuł", wstawTytul_Click);
            mUsunTytulButton = dodajPrzycisk(tytulAktuMenuItem, "Usuń tytuł", usunTytul_Click);

            parMenuItem = dodajRozwijanyPrzyciskMenu("Paragrafy");
            mWstawParagrafButton = dodajPrzycisk(parMenuItem, "Wstaw paragraf", wstawParagraf_Click);
            // This item shares przeksztalcWParagraf_Click with the 'Przekształć w paragraf'
            // context-menu items.
            mParagrafDoRepertorium = dodajPrzycisk(parMenuItem, "Paragraf do repertorium", przeksztalcWParagraf_Click);
            mUsunParagrafButton = dodajPrzycisk(parMenuItem, "Usuń paragraf", usunParagraf_Click);

            opMenuItem = dodajRozwijanyPrzyciskMenu("Oplaty");
            mWstawGrupeOplatButton = dodajPrzycisk(opMenuItem, "Wstaw grupę opłat", WstawGrupeOplat_Click);
            mWstawOplateNotarialnaButton = dodajPrzycisk(opMenuItem, "Opłata notarialna", WstawOplateNotarialna_Click);
            mWstawPodatekVATButton = dodajPrzycisk(opMenuItem, "Podatek VAT", WstawPodatekVAT_Click);
            mWstawOplateSadowaButton = dodajPrzycisk(opMenuItem, "Opłata sądowa", WstawOplateSadowa_Click);
            mWstawOplateSkarbowaButton = dodajPrzycisk(opMenuItem, "Opłata skarbowa", WstawOplateSkarbowa_Click);
            mWstawSDButton = dodajPrzycisk(opMenuItem, "Podatek od darowizny", WstawSD_Click);
            mWstawPCCButton = dodajPrzycisk(opMenuItem, "PCC", WstawPCC_Click);
            mWstawOplateZaKWButton = dodajPrzycisk(opMenuItem, "Opłata za KW", WstawOplateZaKW_Click);
            mPrzegrupujOplatyButton = dodajPrzycisk(opMenuItem, "Przegrupuj opłaty", PrzegrupujOplatyButton_Click);
            mZaznaczOplateButton = dodajPrzycisk(opMenuItem, "Zaznacz opłatę", zaznaczOplate_Click);
            mBazaOplatButton = dodajPrzycisk(opMenuItem, "Baza opłat", bazaOplat_Click);
            ZaznaczonaGrupaDoBazyButton = dodajPrzycisk(opMenuItem, "Zaznaczona grupa do bazy", OplatyDoBazy_Click);

            // These are plain top-level buttons that carry their own handlers, with no drop-down.
            tekstMenuButton = dodajPrzyciskMenu("Tekst", wstawTekst_Click);
            statystykaMenuButton = dodajPrzyciskMenu("Statystyka", okreslStat_Click);
            liczbaMenuButton = dodajPrzyciskMenu("Wstaw liczbę", wstawSlownie2_Click);
            wykreskujMenuButton = dodajPrzyciskMenu("Wykreskuj", wykreskuj_Click);
            doRepertoriumMenuButton = dodajPrzyciskMenu("Do Repertorium", wyslijDoRep_Click);
            importAKTNOTMenuButton = dodajPrzyciskMenu("Import", import_Click);

            parametryMenuItem = dodajRozwijanyPrzyciskMenu("Parametry");
            mParametryButton = dodajPrzycisk(parametryMenuItem, "Opcje", zmienParametry_Click);
            mKonfiguracjaIPButton = dodajPrzycisk(parametryMenuItem, "Konfiguracja IP", zmienIP_Click);
            mAboutButton = dodajPrzycisk(parametryMenuItem, "O programie", about_Click);
            #endregion

            #region menu kontekstowe
            // Text, Lists and Spelling are Word's built-in right-click menus for ordinary text,
            // list paragraphs and misspelled words. Each gets the same four items, so the
            // conversions are offered whichever of these menus Word shows.
            CommandBar bar = mWordApp.CommandBars["Text"];
            TextMenuButtonPrzeksztalcWOsobe = dodajPrzycisk(bar, "Przekształć w osobę", PrzeksztalcWOsobe_Click);
            TextMenuButtonPrzeksztalcWParagraf = dodajPrzycisk(bar, "Przekształć w paragraf", przeksztalcWParagraf_Click);
            TextMenuButtonPrzeksztalcWTytul = dodajPrzycisk(bar, "Przekształć w tytuł", wstawTytul_Click);
            TextMenuButtonPrzeksztalcWOplate = dodajPrzycisk(bar, "Przekształć w opłatę", zaznaczOplate_Click);

            bar = mWordApp.CommandBars["Lists"];
            ListsMenuButtonPrzeksztalcWOsobe = dodajPrzycisk(bar, "Przekształć w osobę", PrzeksztalcWOsobe_Click);
            ListsMenuButtonPrzeksztalcWParagraf = dodajPrzycisk(bar, "Przekształć w paragraf", przeksztalcWParagraf_Click);
            ListsMenuButtonPrzeksztalcWTytul = dodajPrzycisk(bar, "Przekształć w tytuł", wstawTytul_Click);
            ListsMenuButtonPrzeksztalcWOplate = dodajPrzycisk(bar, "Przekształć w opłatę", zaznaczOplate_Click);

            bar = mWordApp.CommandBars["Spelling"];
            SpellingMenuButtonPrzeksztalcWOsobe = dodajPrzycisk(bar, "Przekształć w osobę", PrzeksztalcWOsobe_Click);
            SpellingMenuButtonPrzeksztalcWParagraf = dodajPrzycisk(bar, "Przekształć w paragraf", przeksztalcWParagraf_Click);
            SpellingMenuButtonPrzeksztalcWTytul = dodajPrzycisk(bar, "Przekształć w tytuł", wstawTytul_Click);
            SpellingMenuButtonPrzeksztalcWOplate = dodajPrzycisk(bar, "Przekształć w opłatę", zaznaczOplate_Click);
            #endregion

            // Events are subscribed only after all controls are built. DocumentChange goes to this
            // class; the double-click and before-print events go to static handlers in
            // EdytorTools.
            mWordApp.DocumentChange += mWordApp_DocumentChange;
            mWordApp.WindowBeforeDoubleClick += EdytorTools.mWordApp_WindowBeforeDoubleClick;
            mWordApp.DocumentBeforePrint += EdytorTools.mWordApp_DocumentBeforePrint;

            aktwacja(false);

            // DocumentChange fires only on later switches, so a document already open at this
            // point would otherwise never reach the handler. With no document open, the call is
            // skipped.
            if (mWordApp.Documents.Count > 0)
            {
                mWordApp_DocumentChange();
            }
        }
    }
}
