/*
 * Connects a COM add-in to Word through IDTExtensibility2 and offers its deed-editing commands as
 * menu buttons, built by find-or-create helpers that attach a Click handler to each. OnConnection
 * keeps the host objects. OnStartupComplete, raised by the host or called directly when the add-in
 * loads late, starts a background worker that runs bgWorker_DoWork. OnBeginShutdown deletes most
 * of the stored controls and the menu bar, then saves the Normal template. Every handler works on
 * the static AKT3doc, which mWordApp_DocumentChange replaces with a freshly read AKT3Document
 * whenever the active document changes. Most element handlers re-read the document, build an
 * element from the current selection, add it to a collection and only then save it.
 */
using System;
using Extensibility;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.IO;
using Microsoft.Office.Interop.Word;
using FENLETEC.Edytor.Tools;
using FENLETEC.Edytor.Oplaty;
using FENLETEC.Edytor.Doc;
using System.Collections.Generic;
using FENLETEC.Controls.Shared;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Configuration;

using System.ComponentModel;
using System.Xml.Xsl;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;

namespace FENLETEC.Edytor
{
    /// <summary>The object for implementing an Add-in.</summary>
    [GuidAttribute("F773F17D-6204-4329-BB10-E45219D8DC4E"), ProgId("AKT3Edytor.Connect")]
    public partial class Connect : IDTExtensibility2
    {
        /// <summary>
        /// Host application object handed to OnConnection; OnDisconnection sets it back to null.
        /// </summary>
        private object applicationObject;
        /// <summary>
        /// Add-in instance handed to OnConnection; kept as received and never released here.
        /// </summary>
        private object addInInstance;
        /// <summary>
        /// Word application through which every handler reaches Selection.Range and shutdown
        /// reaches NormalTemplate, so it must be set before any click handler, DocumentChange or
        /// OnBeginShutdown runs.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application mWordApp;
        /// <summary>
        /// Shared, static model of the active document; each DocumentChange replaces it, and every
        /// click handler assumes it is not null.
        /// </summary>
        public static AKT3Document AKT3doc;
        /// <summary>
        /// Bar that dodajRozwijanyPrzyciskMenu and dodajPrzyciskMenu add to, and that About
        /// receives; OnBeginShutdown deletes it and clears the field.
        /// </summary>
        private CommandBar akt3MenuBar;
        /// <summary>
        /// Four convert buttons for each of three command bars; fields hold the returned COM
        /// wrappers, because an Office button whose wrapper is collected stops delivering its Click
        /// event.
        /// </summary>
        private CommandBarButton TextMenuButtonPrzeksztalcWOsobe;
        private CommandBarButton TextMenuButtonPrzeksztalcWParagraf;
        private CommandBarButton TextMenuButtonPrzeksztalcWTytul;
        private CommandBarButton TextMenuButtonPrzeksztalcWOplate;
        private CommandBarButton ListsMenuButtonPrzeksztalcWOsobe;
        private CommandBarButton ListsMenuButtonPrzeksztalcWParagraf;
        private CommandBarButton ListsMenuButtonPrzeksztalcWTytul;
        private CommandBarButton ListsMenuButtonPrzeksztalcWOplate;
        private CommandBarButton SpellingMenuButtonPrzeksztalcWOsobe;
        private CommandBarButton SpellingMenuButtonPrzeksztalcWParagraf;
        private CommandBarButton SpellingMenuButtonPrzeksztalcWTytul;
        private CommandBarButton SpellingMenuButtonPrzeksztalcWOplate;
        /// <summary>
        /// Popups that group related buttons; aktwacja enables or disables these parents as a
        /// whole.
        /// </summary>
        private CommandBarPopup osobaMenuItem;
        private CommandBarPopup parMenuItem;
        private CommandBarPopup opMenuItem;
        private CommandBarPopup parametryMenuItem;
        private CommandBarPopup dataMenuItem;
        private CommandBarPopup tytulAktuMenuItem;
        private CommandBarButton notariuszMenuButton;
        private CommandBarButton statystykaMenuButton;
        private CommandBarButton tekstMenuButton;
        private CommandBarButton liczbaMenuButton;
        private CommandBarButton wykreskujMenuButton;
        private CommandBarButton doRepertoriumMenuButton;
        private CommandBarButton importAKTNOTMenuButton;
        private CommandBarButton mWstawDateButton;
        private CommandBarButton mUsunDateButton;
        private CommandBarButton mWstawStroneButton;
        private CommandBarButton mDodajSzukajWstawKlientaButton;
        private CommandBarButton mStronaDoRepertorium;
        private CommandBarButton mUsunOsobeButton;
        private CommandBarButton mWstawParagrafButton;
        private CommandBarButton mParagrafDoRepertorium;
        private CommandBarButton mUsunParagrafButton;
        private CommandBarButton mZmienWTytulButton;
        private CommandBarButton mUsunTytulButton;
        private CommandBarButton mWstawGrupeOplatButton;
        private CommandBarButton mWstawOplateNotarialnaButton;
        private CommandBarButton mWstawPodatekVATButton;
        private CommandBarButton mWstawOplateSadowaButton;
        private CommandBarButton mWstawOplateSkarbowaButton;
        private CommandBarButton mWstawSDButton;
        private CommandBarButton mWstawPCCButton;
        private CommandBarButton mWstawOplateZaKWButton;
        private CommandBarButton mPrzegrupujOplatyButton;
        private CommandBarButton mZaznaczOplateButton;
        private CommandBarButton mBazaOplatButton;
        private CommandBarButton ZaznaczonaGrupaDoBazyButton;
        private CommandBarButton mParametryButton;
        private CommandBarButton mKonfiguracjaIPButton;
        private CommandBarButton mAboutButton;
        /// <summary>
        /// Created anew on each OnStartupComplete call; its DoWork runs on a thread-pool thread,
        /// not on Word's thread.
        /// </summary>
        private BackgroundWorker bgWorker;

        /// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
        public Connect()
        {
        }

        /// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
        /// <param term='application'>Root object of the host application.</param>
        /// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
        /// <param term='addInInst'>Object representing this Add-in.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
        {
            applicationObject = application;
            addInInstance = addInInst;
            // When the add-in is loaded after Word has started, the host does not raise
            // OnStartupComplete, so it is called here to run the same setup.
            if (connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
            {
                this.OnStartupComplete(ref custom);
            }
        }

        /// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
        /// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
        {

            // On host shutdown Word has already called OnBeginShutdown, so it runs here only for
            // other unloads, for example the user switching the add-in off, to remove the menus.
            if (disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_HostShutdown)
            {
                OnBeginShutdown(ref custom);
            }

             // Only the application reference is dropped; addInInstance keeps its value.
             applicationObject = null;
        }

        /// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />		
        public void OnAddInsUpdate(ref System.Array custom)
        {
        }

        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref System.Array custom)
        {
            // RunWorkerAsync returns at once, so Word finishes loading while bgWorker_DoWork still
            // runs.
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Rebuilds AKT3doc from scratch for the document now active and reads its elements. The
        /// Count check runs first because Word's ActiveDocument throws when no document is open. In
        /// that case AKT3doc keeps the model of the last document.
        /// </summary>
        private void mWordApp_DocumentChange()
        {
            if (mWordApp.Documents.Count > 0 && mWordApp.ActiveDocument != null)
            {
                AKT3doc = new AKT3Document(mWordApp.ActiveDocument);
                AKT3doc.ReadAllElements();
            }
        }

        /// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref System.Array custom)
        {
            #region zwalnianie - odpinanie zdarzeń

            // Missing.Value fills Delete's optional Temporary argument. Every field below must
            // have been created by now: a null one throws, and the deletes after it and the
            // template save do not run.
            object missingValue = System.Reflection.Missing.Value;
            TextMenuButtonPrzeksztalcWOsobe.Delete(missingValue);
            TextMenuButtonPrzeksztalcWParagraf.Delete(missingValue);
            TextMenuButtonPrzeksztalcWTytul.Delete(missingValue);
            TextMenuButtonPrzeksztalcWOplate.Delete(missingValue);

            ListsMenuButtonPrzeksztalcWOsobe.Delete(missingValue);
            ListsMenuButtonPrzeksztalcWParagraf.Delete(missingValue);
            ListsMenuButtonPrzeksztalcWTytul.Delete(missingValue);
            ListsMenuButtonPrzeksztalcWOplate.Delete(missingValue);

            SpellingMenuButtonPrzeksztalcWOsobe.Delete(missingValue);
            SpellingMenuButtonPrzeksztalcWParagraf.Delete(missingValue);
            SpellingMenuButtonPrzeksztalcWTytul.Delete(missingValue);
            SpellingMenuButtonPrzeksztalcWOplate.Delete(missingValue);

            osobaMenuItem.Delete(missingValue);
            parMenuItem.Delete(missingValue);
            opMenuItem.Delete(missingValue);
            parametryMenuItem.Delete(missingValue);
            dataMenuItem.Delete(missingValue);

            tytulAktuMenuItem.Delete(missingValue);
            notariuszMenuButton.Delete(missingValue);
            statystykaMenuButton.Delete(missingValue);
            tekstMenuButton.Delete(missingValue);
            liczbaMenuButton.Delete(missingValue);
            wykreskujMenuButton.Delete(missingValue);
            doRepertoriumMenuButton.Delete(missingValue);
            importAKTNOTMenuButton.Delete(missingValue);
            mWstawDateButton.Delete(missingValue);
            mUsunDateButton.Delete(missingValue);
            mWstawStroneButton.Delete(missingValue);
            mDodajSzukajWstawKlientaButton.Delete(missingValue);
            mStronaDoRepertorium.Delete(missingValue);
            mUsunOsobeButton.Delete(missingValue);
            mWstawParagrafButton.Delete(missingValue);
            mParagrafDoRepertorium.Delete(missingValue);
            mUsunParagrafButton.Delete(missingValue);
            mZmienWTytulButton.Delete(missingValue);
            mWstawGrupeOplatButton.Delete(missingValue);
            mWstawOplateNotarialnaButton.Delete(missingValue);
            mWstawPodatekVATButton.Delete(missingValue);
            mWstawOplateSadowaButton.Delete(missingValue);
            mWstawOplateSkarbowaButton.Delete(missingValue);
            mWstawSDButton.Delete(missingValue);
            mWstawPCCButton.Delete(missingValue);
            mWstawOplateZaKWButton.Delete(missingValue);
            mBazaOplatButton.Delete(missingValue);
            ZaznaczonaGrupaDoBazyButton.Delete(missingValue);
            mParametryButton.Delete(missingValue);
            mKonfiguracjaIPButton.Delete(missingValue);
            // The bar itself goes last, after the controls placed in it.
            akt3MenuBar.Delete();
            akt3MenuBar = null;

            // Runs after all deletions, so the Normal template is written without the add-in's
            // controls.
            mWordApp.NormalTemplate.Save();
            #endregion
        }

        /// <summary>
        /// Find-or-create for a popup. Indexing Controls by a caption that no control has throws a
        /// COM exception, so the catch adds a temporary popup at the end of the bar. An existing
        /// popup is reused as it is. The tag is set on both paths: caption "Data" gives "Data_tag".
        /// A control found under that caption that is not a popup makes the cast throw.
        /// </summary>
        private CommandBarPopup dodajRozwijanyPrzyciskMenu(string caption)
        {
            CommandBarPopup button = null;
            object missingValue = System.Reflection.Missing.Value;
            try
            {
                button = (CommandBarPopup)akt3MenuBar.Controls[caption];
            }
            catch (Exception)
            {
                button = (CommandBarPopup)akt3MenuBar.Controls.Add(MsoControlType.msoControlPopup, missingValue, missingValue, missingValue, true);
                button.Caption = caption;
            }
            button.Tag = caption + "_tag";
            return button;
        }
        /// <summary>
        /// Same find-or-create for a caption button placed directly on akt3MenuBar. Caption and
        /// style are set only when the button is new. OnAction, visibility and the Click handler
        /// are applied every time. Calling it twice for one caption therefore attaches the handler
        /// twice, and one click runs it twice.
        /// </summary>
        private CommandBarButton dodajPrzyciskMenu(string caption, Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler clickHandler)
        {
            CommandBarButton button = null;
            object missingValue = System.Reflection.Missing.Value;
            try
            {
                button = (CommandBarButton)akt3MenuBar.Controls[caption];
            }
            catch (Exception)
            {
                button = (CommandBarButton)akt3MenuBar.Controls.Add(MsoControlType.msoControlButton, missingValue, missingValue, missingValue, true);
                button.Caption = caption;
                button.Style = MsoButtonStyle.msoButtonCaption;
            }
            button.Tag = caption + "_tag";
            button.OnAction = "!<FENLETEC.Edytor.Connect>";
            button.Visible = true;
            button.Click += clickHandler;
            return button;
        }

        /// <summary>
        /// Button inside a popup. The lookup returns a plain CommandBarControl, and the cast to
        /// CommandBarButton throws if a control with that caption is of another type. Unlike
        /// dodajPrzyciskMenu, the caption style is forced even on a reused button, and each call
        /// adds one more Click subscription.
        /// </summary>
        private CommandBarButton dodajPrzycisk(CommandBarPopup parent, string caption, Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler clickHandler)
        {
            CommandBarControl button = null;
            object missingValue = System.Reflection.Missing.Value;
            try
            {
                button = parent.Controls[caption];
            }
            catch (Exception)
            {
                button = parent.Controls.Add(MsoControlType.msoControlButton, missingValue, missingValue, missingValue, true);
                button.Caption = caption;
            }
            button.Tag = caption + "_tag";
            button.Visible = true;
            button.OnAction = "!<FENLETEC.Edytor.Connect>";
            CommandBarButton tbutton = (CommandBarButton)button;
            tbutton.Click += clickHandler;
            tbutton.Style = MsoButtonStyle.msoButtonCaption;
            return tbutton;
        }

        /// <summary>
        /// Overload for a whole CommandBar. Caption, tag and style are rewritten on both paths, and
        /// visibility is left untouched. Type.Missing is the same value as Missing.Value.
        /// </summary>
        public CommandBarButton dodajPrzycisk(CommandBar parent, string caption, Microsoft.Office.Core._CommandBarButtonEvents_ClickEventHandler buttonClickHandler)
        {
            CommandBarButton button = null;
            object missingValue = Type.Missing;
            try
            {
                button = (CommandBarButton)parent.Controls[caption];
            }
            catch (Exception)
            {
                button = (CommandBarButton)parent.Controls.Add(MsoControlType.msoControlButton, missingValue, missingValue, missingValue, true);
            }
            button.Caption = caption;
            button.Tag = caption + "_tag";
            button.Style = MsoButtonStyle.msoButtonCaption;
            button.Click += buttonClickHandler;
            button.OnAction = "!<FENLETEC.Edytor.Connect>";
            return button;
        }

        /// <summary>
        /// Enables or disables top-level entries only. Buttons inside the listed popups follow
        /// their parent. Entries not named here, such as mKonfiguracjaIPButton and mAboutButton,
        /// keep their state.
        /// </summary>
        public void aktwacja(bool aktywuj)
        {
            dataMenuItem.Enabled = aktywuj;
            notariuszMenuButton.Enabled = aktywuj;
            osobaMenuItem.Enabled = aktywuj;
            tytulAktuMenuItem.Enabled = aktywuj;
            parMenuItem.Enabled = aktywuj;
            opMenuItem.Enabled = aktywuj;
            statystykaMenuButton.Enabled = aktywuj;
            tekstMenuButton.Enabled = aktywuj;
            liczbaMenuButton.Enabled = aktywuj;
            wykreskujMenuButton.Enabled = aktywuj;
            doRepertoriumMenuButton.Enabled = aktywuj;
            importAKTNOTMenuButton.Enabled = aktywuj;
            mParametryButton.Enabled = aktywuj;
        }
        #region Obsługa wydarzeń na komendach programu

        /// <summary>
        /// Create binds the title to the selected range, and Zapisz then stores it; saving first
        /// would store an unbound title.
        /// </summary>
        public void wstawTytul_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.Tytul.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Tytul.Zapisz();
        }
        /// <summary>
        /// Removes the title through the element's own Usun.
        /// </summary>
        public void usunTytul_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.Tytul.Usun();
        }
        /// <summary>
        /// The form starts with the current main and other statistics. Only on OK are they copied
        /// back, and Usun runs before Zapisz so that the old stored copy is replaced, not kept
        /// beside the new one. Cancel changes nothing.
        /// </summary>
        public void okreslStat_Click(CommandBarButton button, ref bool someBool)
        {
            OkreslanieStatystykiForm form = new OkreslanieStatystykiForm();
            form.StatystykaGl = AKT3doc.Statystyki.Glowna;
            form.StatystykiInne = AKT3doc.Statystyki.Inne;
            if (form.ShowDialog() == DialogResult.OK)
            {
                AKT3doc.Statystyki.Glowna = form.StatystykaGl;
                AKT3doc.Statystyki.Inne = form.StatystykiInne;
                AKT3doc.Statystyki.Usun();
                AKT3doc.Statystyki.Zapisz();
            }
        }
        /// <summary>
        /// Round-trips the notary id through the form; the id is saved only on OK.
        /// </summary>
        public void wstawNotariusza_Click(CommandBarButton button, ref bool someBool)
        {
            WstawNotariuszaForm form = new WstawNotariuszaForm();
            form.IdNotariusza = AKT3doc.Notariusz.Id;
            if (form.ShowDialog() == DialogResult.OK)
            {
                AKT3doc.Notariusz.Id = form.IdNotariusza;
                AKT3doc.Notariusz.Zapisz();
            }
        }
        /// <summary>
        /// The form opens with the stored date. On OK the value is set, stored, and then inserted
        /// in words at the current selection. Cancel leaves the document untouched.
        /// </summary>
        public void wstawDate_Click(CommandBarButton button, ref bool someBool)
        {
            WstawDateForm form = new WstawDateForm(AKT3doc.Data.Value);
            if (form.ShowDialog() == DialogResult.OK)
            {
                AKT3doc.Data.Value = form.Data;
                AKT3doc.Data.Zapisz();
                AKT3doc.Data.WstawSlownie(mWordApp.Application.Selection.Range);
            }
        }
        /// <summary>
        /// Usun takes the date out of the document first, and Clear then resets the in-memory
        /// value.
        /// </summary>
        public void usunDate_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.Data.Usun();
            AKT3doc.Data.Clear();
        }
        /// <summary>
        /// Converts the selected text into a person. The document is re-read so that DelInRange
        /// sees every existing person and drops those in the selection, which prevents a duplicate
        /// over the same text.
        /// </summary>
        public void PrzeksztalcWOsobe_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOsoba el = new ElOsoba();
            AKT3doc.Osoby.DelInRange(mWordApp.Application.Selection.Range);
            el.Create(mWordApp.Application.Selection.Range);
            if (el != null)
            {
                // The element joins Osoby before the dialog opens, so it stays in the collection
                // even when the user cancels, though it is not saved.
                AKT3doc.Osoby.Add(el);
                KlientForm26 form = new KlientForm26();
                Klient kl = new Klient();
                kl.Nazwisko = el.Nazwisko;
                kl.Imie = el.Imie;
                kl.Opis = el.Opis;
                form.Klient = kl;
                // The client form is prefilled with the surname, first name and description parsed
                // from the text. On OK the edited values go both to the element and to its ranges
                // in the document.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    kl = form.Klient;
                    el.Nazwisko = kl.Nazwisko;
                    el.Imie = kl.Imie;
                    el.Opis = kl.Opis;
                    el.NazwiskoRange.Text = kl.Nazwisko;
                    el.ImieRange.Text = kl.Imie;
                    el.TextRange.Text = kl.Opis;

                    // With a description the existing text is kept and only saved. With an empty
                    // one the element is first written in again at the selection and then saved.
                    if (form.Klient.Opis.Length > 0)
                    {
                        el.Zapisz();
                    }
                    else
                    {
                        el.Wstaw(mWordApp.Application.Selection.Range);
                        el.Zapisz();
                    }
                }
            }
            else
            {
                MessageBox.Show("Problemy z tekstem proszę zaznaczyć ponownie");
            }

        }
        /// <summary>
        /// Clears the selected text so that a new person element can start at the cursor.
        /// </summary>
        public void wstawStrone_Click(CommandBarButton button, ref bool someBool)
        {
            // ustawianie tekstu pod kursorem
            mWordApp.Application.Selection.Range.Text = "";
            mWordApp.Application.Selection.Range.Start = mWordApp.Application.Selection.Range.End;
            // Fees and persons in the range are both dropped so that the new person overlaps no
            // element; the person is then added and saved with no dialog.
            AKT3doc.ReadAllElements();
            ElOsoba el = new ElOsoba();
            AKT3doc.Oplaty.DelInRange(mWordApp.Application.Selection.Range);
            AKT3doc.Osoby.DelInRange(mWordApp.Application.Selection.Range);
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Osoby.Add(el);
            el.Zapisz();
        }
        /// <summary>
        /// The list form works on the Osoby collection directly, so its result is not needed here.
        /// </summary>
        public void usunOsobe_Click(CommandBarButton button, ref bool someBool)
        {
            OsobaListaForm form = new OsobaListaForm(AKT3doc.Osoby);
            form.ShowDialog();
        }
        /// <summary>
        /// Inserts a person chosen or entered in the client form; nothing happens on cancel. Unlike
        /// the convert handler, no existing element is dropped at the cursor.
        /// </summary>
        public void dodajSzukajWstawKlienta_Click(CommandBarButton button, ref bool someBool)
        {
            KlientForm26 form = new KlientForm26();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // ustawianie tekstu pod kursorem
                mWordApp.Application.Selection.Range.Text = "";
                mWordApp.Application.Selection.Range.Start = mWordApp.Application.Selection.Range.End;

                AKT3doc.ReadAllElements();
                ElOsoba el = new ElOsoba();
                el.Create(mWordApp.Application.Selection.Range);
                Klient kl = form.Klient;
                el.Nazwisko = kl.Nazwisko;
                el.Imie = kl.Imie;
                el.NazwiskoRange.Text = kl.Nazwisko;
                el.ImieRange.Text = kl.Imie;
                // The description is copied only when the client has one. Otherwise the element
                // keeps whatever text Create gave it.
                if(kl.Opis.Length>0)
                {
                    el.Opis = kl.Opis;
                    el.TextRange.Text = kl.Opis;
                }
                AKT3doc.Osoby.Add(el);
                el.Zapisz();

            }
        }
        /// <summary>
        /// Paragraph from the selection: created, added to Paragrafy, then saved. No re-read is
        /// done first.
        /// </summary>
        public void przeksztalcWParagraf_Click(CommandBarButton button, ref bool someBool)
        {
            ElParagraf el = new ElParagraf();
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Paragrafy.Add(el);
            el.Zapisz();
        }
        /// <summary>
        /// Same steps, reaching the selection through mWordApp.Selection instead of
        /// Application.Selection.
        /// </summary>
        public void wstawParagraf_Click(CommandBarButton button, ref bool someBool)
        {
            ElParagraf el = new ElParagraf();
            el.Create(mWordApp.Selection.Range);
            AKT3doc.Paragrafy.Add(el);
            el.Zapisz();
        }
        /// <summary>
        /// The re-read gives the list form every paragraph now in the document.
        /// </summary>
        public void usunParagraf_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ParagrafListaForm form = new ParagrafListaForm(AKT3doc.Paragrafy);
            form.ShowDialog();
        }
        /// <summary>
        /// Marks the selected text as a fee. Existing fees in the range are dropped, and a
        /// provisional element edited in the form is built.
        /// </summary>
        public void zaznaczOplate_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            AKT3doc.Oplaty.DelInRange(mWordApp.Application.Selection.Range);
            el.Create(mWordApp.Application.Selection.Range);
            OplataEdycjaForm fm = new OplataEdycjaForm(el);
            // On OK the provisional element's stored data is removed, and the fee returned by the
            // form is added and saved in its place. On cancel the provisional element is never
            // added. Recolouring runs in both cases.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                el.Usun();
                el = fm.Oplata;
                
                AKT3doc.Oplaty.Add(el);
                el.Zapisz();
            }
            AKT3doc.Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Fee insertion pattern shared by the next six handlers. Rodzaj is set before Create, and
        /// the selected text is deleted so that the fee starts at the cursor. Add runs before
        /// Zapisz because Add can give the fee its group, and WstawGrupeOplat reads Gr right after
        /// Add. Recolouring then shows the new fee.
        /// </summary>
        public void WstawOplateNotarialna_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_notarialna;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// VAT variant of the fee insertion above.
        /// </summary>
        public void WstawPodatekVAT_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_vat;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
       /// <summary>
       /// Court-fee variant of the fee insertion above.
       /// </summary>
       public void WstawOplateSadowa_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_sadowa;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
       /// <summary>
       /// Stamp-duty variant of the fee insertion above.
       /// </summary>
       public void WstawOplateSkarbowa_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_skarbowa;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
       /// <summary>
       /// Variant for RodzajOplaty.oplata_sd, same steps.
       /// </summary>
       public void WstawSD_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_sd;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
       /// <summary>
       /// Variant for RodzajOplaty.oplata_pcc, same steps.
       /// </summary>
       public void WstawPCC_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_pcc;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
       /// <summary>
       /// Variant for RodzajOplaty.oplata_zakw, same steps.
       /// </summary>
       public void WstawOplateZaKW_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            ElOplata el = new ElOplata();
            el.Rodzaj = RodzajOplaty.oplata_zakw;
            mWordApp.Application.Selection.Text = "";
            el.Create(mWordApp.Application.Selection.Range);
            AKT3doc.Oplaty.Add(el);
            el.Zapisz();
            AKT3doc.Oplaty.PokolorojOplaty();
        }

 
       /// <summary>
       /// Inserts one fee for each RodzajOplaty value except none and suma, in ascending enum
       /// order, all at the cursor.
       /// </summary>
       public void WstawGrupeOplat_Click(CommandBarButton button, ref bool someBool)
       {
           AKT3doc.ReadAllElements();
           int grupa = 0;
           foreach (RodzajOplaty ro in Enum.GetValues(typeof(RodzajOplaty)))
           {
               if(ro==RodzajOplaty.none || ro==RodzajOplaty.suma)
                   continue;

               ElOplata el = new ElOplata();
               el.Rodzaj = ro;
               mWordApp.Application.Selection.Text = "";
               el.Create(mWordApp.Application.Selection.Range);
               // The first fee takes whatever group Add gives it, and each later fee gets that
               // group before Add. If Add gives group 3, every later fee in the loop is set to 3.
               // If Add leaves 0, grupa stays 0 and the next fee is again handled as the first.
               if (grupa != 0)
               {
                   el.Gr = grupa;
               }
               AKT3doc.Oplaty.Add(el);
               if (grupa == 0)
               {
                   grupa = el.Gr;
               }
               el.Zapisz();
           }
           AKT3doc.Oplaty.PokolorojOplaty();
       }
       /// <summary>
       /// Collects the fees inside the selection and sorts them by start position, so the form gets
       /// them in document order: fees starting at 120 and 45 arrive as 45, then 120. The dialog
       /// result is not used, and recolouring runs whether or not any fee was found.
       /// </summary>
       public void OplatyDoBazy_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            List<ElOplata> lstoplaty = AKT3doc.Oplaty.Find(Element.dokument.Application.Selection.Range);
            if (lstoplaty.Count > 0)
            {
                lstoplaty.Sort((a, b) => a.TextRange.Start.CompareTo(b.TextRange.Start));

                BazaOplatForm form = new BazaOplatForm(lstoplaty);
                DialogResult dr = form.ShowDialog();
            }
            else
            {
                MessageBox.Show("Nie zaznaczono opłat");
            }
            

            AKT3doc.Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Puts every fee in the selection into one group. Each fee is removed from the document
        /// and from the collection, then added back. The first is added with Gr 0 and keeps the
        /// group Add gives it. The rest are set to that group before Add. Each is saved again at
        /// once.
        /// </summary>
        public void PrzegrupujOplatyButton_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.ReadAllElements();
            List<ElOplata> lstoplaty = AKT3doc.Oplaty.Find(mWordApp.Application.Selection.Range);
            if (lstoplaty.Count > 0)
            {
                int grupa = 0;
                foreach (ElOplata el in lstoplaty)
                {
                    el.Usun();
                    AKT3doc.Oplaty.Remove(el);
                    if(grupa==0)
                    {
                        el.Gr = 0;
                        AKT3doc.Oplaty.Add(el);
                        grupa = el.Gr;
                    }
                    else
                    {
                       el.Gr = grupa;
                       AKT3doc.Oplaty.Add(el);
                    }
                    el.Zapisz();
                }
            }
            // Groups are recoloured before the single fees, in this order.
            AKT3doc.Oplaty.PokolorojGrupy();
            AKT3doc.Oplaty.PokolorojOplaty();
        }
        /// <summary>
        /// Inserts the fees picked in the fee-base form, only on OK. Each is added to the
        /// collection before Create binds it to the current selection, then saved. No re-read or
        /// recolouring is done.
        /// </summary>
        public void bazaOplat_Click(CommandBarButton button, ref bool someBool)
        {
            BazaOplatForm form = new BazaOplatForm();
            DialogResult dr = form.ShowDialog();

            if (dr == DialogResult.OK)
            {

                foreach (ElOplata elitem in form.Eol)
                {
                    AKT3doc.Oplaty.Add(elitem);
                    elitem.Create(mWordApp.Application.Selection.Range);
                    elitem.Zapisz();
                }
            }
        }

        /// <summary>
        /// Runs the dash-line tool on the document.
        /// </summary>
        public void wykreskuj_Click(CommandBarButton button, ref bool someBool)
        {
            FENLETEC.Edytor.Tools.EdytorTools.dashLine();
        }

        
        /// <summary>
        /// Delegates text insertion from the database to the document model.
        /// </summary>
        public void wstawTekst_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.WstawTextZBazy();
        }
        /// <summary>
        /// Delegates inserting a date or number in words to the document model.
        /// </summary>
        public void wstawSlownie2_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.InsertDateNumber2();
        }

        /// <summary>
        /// A missing notary (Id below 1) is replaced by the configured default before sending,
        /// unless that default is -1. With Id 0 and default 5, notary 5 is stored and then sent.
        /// With default -1, the document is sent as it is.
        /// </summary>
        public void wyslijDoRep_Click(CommandBarButton button, ref bool someBool)
        {
            if (AKT3doc.Notariusz.Id < 1 && EdytorConfiguration.Edytor.IdDefaultNot != -1)
            {
                AKT3doc.Notariusz.Usun();
                AKT3doc.Notariusz.Id = EdytorConfiguration.Edytor.IdDefaultNot;
                AKT3doc.Notariusz.Zapisz();
            }

            AKT3doc.RepertoriumSend();
        }

        /// <summary>
        /// Imports an older deed through the document model.
        /// </summary>
        public void import_Click(CommandBarButton button, ref bool someBool)
        {
            AKT3doc.InsertOldAkt();
        }

        /// <summary>
        /// Opens the address configuration tool.
        /// </summary>
        public void zmienIP_Click(CommandBarButton button, ref bool someBool)
        {
            FENLETEC.Edytor.Tools.EdytorTools.repIPConfig();
        }

        /// <summary>
        /// The About form receives the add-in's menu bar.
        /// </summary>
        public void about_Click(CommandBarButton button, ref bool someBool)
        {
            About ab = new About(akt3MenuBar);
            ab.ShowDialog();
        }
        
        /// <summary>
        /// Opens the editor's options form.
        /// </summary>
        public void zmienParametry_Click(CommandBarButton button, ref bool someBool)
        {
            FENLETEC.Edytor.Tools.EdytorTools.optionsForm();
        }

        #endregion
    }
}
