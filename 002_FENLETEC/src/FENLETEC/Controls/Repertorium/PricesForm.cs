/*
 * A modal WinForms dialog that edits one Oplata fee record held in the shared oplata field. Each
 * amount box's TextChanged handler copies its value into oplata, storing 0 if reading the value
 * throws; the boxes that make up the total also raise the static OnSumaChange event. Czynnosc must
 * be set before Oplata, because the Oplata setter reads czynnosc.Klienci to fill the payer list
 * and then calls FromOplata to push the record into the controls. The five office combo boxes
 * share the urzad list, and after a reload item 0 is "Brak", so combo index i maps to urzad[i-1].
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Delegates;
using FENLETEC.Controls.Shared;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Summary description for PricesForm.
	/// </summary>
	public sealed class PricesForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Same pattern as every amount handler below: read the box's Value, and store 0 in oplata
		/// if reading it throws. The subject value is not part of the total, so no notification is
		/// sent.
		/// </summary>
		private void wartosc_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.WartoscPrzedmiotu = wartosc.Value;
			}
			catch
			{
				oplata.WartoscPrzedmiotu = 0;
			}
		}


		private void grupa_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.GrupaPodatkowa = grupa.Value;
			}
			catch
			{
				oplata.GrupaPodatkowa = 0;
			}
		}

		/// <summary>
		/// This amount is part of the total, so after storing it the handler calls
		/// NotifyOnSumaChange, which recomputes the sum from oplata.
		/// </summary>
		private void spadek_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.PodatekOdSpadkowIDarowizn = spadek.Value;
			}
			catch
			{
				oplata.PodatekOdSpadkowIDarowizn = 0;
			}
			NotifyOnSumaChange();
		}

		/// <summary>
		/// Ticks the SD box only after a key is released, going by the value already stored in
		/// oplata. Values set in code through FromOplata leave the box as the record has it.
		/// </summary>
		private void spadek_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (oplata.PodatekOdSpadkowIDarowizn == 0)
				uwzglednijSDCheckBox.Checked = false;
			else
				uwzglednijSDCheckBox.Checked = true;
		}

		private void stawka_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.StawkaPodatku = stawka.Value;
			}
			catch
			{
				oplata.StawkaPodatku = 0;
			}
		}

		private void cywilny_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.PodatekOdCzynnosciCywilnoprawnych = cywilny.Value;
			}
			catch
			{
				oplata.PodatekOdCzynnosciCywilnoprawnych = 0;
			}
			NotifyOnSumaChange();
		}

		private void cywilny_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (oplata.PodatekOdCzynnosciCywilnoprawnych == 0)
				uwzglednijPCCCheckBox.Checked = false;
			else
				uwzglednijPCCCheckBox.Checked = true;
		}

		private void skarbowa_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.OplataSkarbowa = skarbowa.Value;
			}
			catch
			{
				oplata.OplataSkarbowa = 0;
			}
			NotifyOnSumaChange();
		}

		private void skarbowa_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (oplata.OplataSkarbowa == 0)
				uwzglednijUGCheckBox.Checked = false;
			else
				uwzglednijUGCheckBox.Checked = true;
		}

		private void sadowa_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.OplataSadowa = sadowa.Value;
			}
			catch
			{
				oplata.OplataSadowa = 0;
			}
			NotifyOnSumaChange();
		}

		private void ksiegi_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.OplataZaDrukKsiegiWieczystej = ksiegi.Value;
			}
			catch
			{
				oplata.OplataZaDrukKsiegiWieczystej = 0;
			}
			NotifyOnSumaChange();
		}

		/// <summary>
		/// VAT is recalculated as 22% of the fee before the fee is stored: 1000 gives 220. Anything
		/// typed into the VAT box is overwritten.
		/// </summary>
		private void wynagrodzenie_TextChanged(object sender, System.EventArgs e)
		{
			podatek.Value = wynagrodzenie.Value * 0.22;
			try
			{
				oplata.WynagrodzenieNotariusza = wynagrodzenie.Value;
			}
			catch
			{
				oplata.WynagrodzenieNotariusza = 0;
			}
			NotifyOnSumaChange();
		}

		private void sadowa_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (oplata.OplataSadowa == 0)
				uwzglednijOScheckBox.Checked = false;
			else
				uwzglednijOScheckBox.Checked = true;
		}

		private void ksiegi_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (oplata.OplataZaDrukKsiegiWieczystej == 0)
				uwzglednijODKWcheckBox.Checked = false;
			else
				uwzglednijODKWcheckBox.Checked = true;
		}

		/// <summary>
		/// Stores the VAT amount but sends no total itself. The VAT amount reaches listeners only
		/// through a later NotifyOnSumaChange call from another handler.
		/// </summary>
		private void podatek_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.PodatekVAT = podatek.Value;
			}
			catch
			{
				oplata.PodatekVAT = 0;
			}
		}

		/// <summary>
		/// These payments are stored but are not part of the total.
		/// </summary>
		private void wplaty_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				oplata.WplatyNaRachunkiDysponentow = wplaty.Value;
			}
			catch
			{
				oplata.WplatyNaRachunkiDysponentow = 0;
			}
		}

		/// <summary>
		/// The five check boxes only mirror their state into the matching DoZestawienia flag on
		/// oplata.
		/// </summary>
		private void uwzglednijSDCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			oplata.DoZestawieniaSD = uwzglednijSDCheckBox.Checked;			
		}

		private void uwzglednijPCCCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			oplata.DoZestawieniaPCC = uwzglednijPCCCheckBox.Checked;		
		}

		private void uwzglednijUGCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			oplata.DoZestawieniaUG = uwzglednijUGCheckBox.Checked;			
		}

		private void uwzglednijOScheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			oplata.DoZestawieniaOS = uwzglednijOScheckBox.Checked;
		}

		private void uwzglednijODKWcheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			oplata.DoZestawieniaODKW = uwzglednijODKWcheckBox.Checked;
		}

		/// <summary>
		/// Combo item 0 is "Brak", so the index is shifted by one. Index 3 links
		/// urzad[2].IdKlienta, and index 0 stores 0, meaning no link.
		/// </summary>
		private void SelUrzadSDcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelUrzadSDcomboBox.SelectedIndex != 0)
				oplata.PowiazanieKlientSD = urzad[SelUrzadSDcomboBox.SelectedIndex-1].IdKlienta;
			else
				oplata.PowiazanieKlientSD = 0;
		}

		private void SelUrzadPCCcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelUrzadPCCcomboBox.SelectedIndex != 0)
				oplata.PowiazanieKlientPCC = urzad[SelUrzadPCCcomboBox.SelectedIndex-1].IdKlienta;
			else
				oplata.PowiazanieKlientPCC = 0;
		}

		private void SelUrzadUGcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelUrzadUGcomboBox.SelectedIndex != 0)
				oplata.PowiazanieKlientUG = urzad[SelUrzadUGcomboBox.SelectedIndex-1].IdKlienta;
			else
				oplata.PowiazanieKlientUG = 0;
		}

		private void SelUrzadOScomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelUrzadOScomboBox.SelectedIndex != 0)
				oplata.PowiazanieKlientOS = urzad[SelUrzadOScomboBox.SelectedIndex-1].IdKlienta;
			else
				oplata.PowiazanieKlientOS = 0;
		}

		private void SelUrzadODKWcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelUrzadODKWcomboBox.SelectedIndex != 0)
				oplata.PowiazanieKlientODKW = urzad[SelUrzadODKWcomboBox.SelectedIndex-1].IdKlienta;
			else
				oplata.PowiazanieKlientODKW = 0;
		}

		/// <summary>
		/// The payer combo mirrors klienciPlatnicyLista shifted by one, with "brak" at index 0. The
		/// chosen client object and its IdKlienta are both stored, and that id may be 0 because the
		/// list builders reset ids.
		/// </summary>
		private void selPlatnikOSComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = selPlatnikOSComboBox.SelectedIndex;
			if (index != 0)
			{
				oplata.KlientPlatnikOS = klienciPlatnicyLista[selPlatnikOSComboBox.SelectedIndex-1];
				oplata.PlatnikOS = oplata.KlientPlatnikOS.IdKlienta;
			}
			else
			{
				oplata.KlientPlatnikOS = null;
				oplata.PlatnikOS = 0;
			}
		}

		#region Zmienne

		/// <summary>
		/// Setting this rebuilds the payer combo. An archived payer already on the record goes to
		/// index 1, followed by the clients of czynnosc; FromOplata then shows the record.
		/// </summary>
		public FENLETEC.Classes.DataBase.Oplata Oplata
		{
			get
			{
				return oplata;
			}
			set
			{
				oplata = value;

				selPlatnikOSComboBox.Items.Clear();
				selPlatnikOSComboBox.Items.Add("brak");
				if (oplata.KlientPlatnikOS != null)
				{
					KlientArchiwum klient = new KlientArchiwum();
					klient = oplata.KlientPlatnikOS;
					klienciPlatnicyLista.Add(klient);
					selPlatnikOSComboBox.Items.Add(klient.Imie + " " + klient.Nazwisko + " " + klient.Nazwa);
				}
				foreach (KlientArchiwum k in czynnosc.Klienci)
				{
					// Resets IdKlienta on each client of the czynnosc before listing it, so a
					// payer chosen from these entries gets PlatnikOS 0.
					k.IdKlienta = 0;
					klienciPlatnicyLista.Add(k);
					selPlatnikOSComboBox.Items.Add(k.Imie + " " + k.Nazwisko + " " + k.Nazwa);
				}			
				// Runs after the payer combo is filled, because FromOplata selects a payer by
				// index in it.
				FromOplata();
			}
		}

		/// <summary>
		/// Needs to be set before Oplata; the Oplata setter enumerates czynnosc.Klienci.
		/// </summary>
		public CzynnoscRepertoriumZWypisami Czynnosc
		{
			set 
			{ 
				czynnosc = value; 
			}
		}

		private Label WartoscLabel;
		private Label SpadekLabel;
		private Label CywilnyLabel;
		private Label SkarbowaLabel;
		private Label SadowaLabel;
		private Label KsiegiLabel;
		private Label WynagrodzenieLabel;
		private Label WplatyLabel;
		private Button PotwierdzButton;
		private Button AnulujButton;
		private FENLETEC.Controls.Common.PriceTextBox wartosc;
		private FENLETEC.Controls.Common.PriceTextBox spadek;
		private FENLETEC.Controls.Common.PriceTextBox cywilny;
		private FENLETEC.Controls.Common.PriceTextBox skarbowa;
		private FENLETEC.Controls.Common.PriceTextBox sadowa;
		private FENLETEC.Controls.Common.PriceTextBox ksiegi;
		private FENLETEC.Controls.Common.PriceTextBox wynagrodzenie;
		private FENLETEC.Controls.Common.PriceTextBox podatek;
		private FENLETEC.Controls.Common.PriceTextBox wplaty;
		private FENLETEC.Controls.Common.NumericTextBox grupa;
		private System.Windows.Forms.CheckBox uwzglednijSDCheckBox;
		private System.Windows.Forms.CheckBox uwzglednijPCCCheckBox;
		private System.Windows.Forms.CheckBox uwzglednijUGCheckBox;
		private System.Windows.Forms.CheckBox uwzglednijOScheckBox;
		private System.Windows.Forms.CheckBox uwzglednijODKWcheckBox;
		private System.ComponentModel.IContainer components;
		private FENLETEC.Controls.Common.PriceTextBox stawka;
		private System.Windows.Forms.ComboBox SelUrzadSDcomboBox;
		private System.Windows.Forms.ComboBox SelUrzadPCCcomboBox;
		private System.Windows.Forms.ComboBox SelUrzadUGcomboBox;
		private System.Windows.Forms.ComboBox SelUrzadOScomboBox;
		private System.Windows.Forms.ComboBox SelUrzadODKWcomboBox;
		/// <summary>
		/// Offices shown in all five link combos, in the same order as their items after "Brak".
		/// </summary>
		private Classes.BasicData.ListaKlientow urzad;
		private ListaKlientowArchiwum klienciPlatnicy;
		/// <summary>
		/// Payer candidates in the same order as selPlatnikOSComboBox items after "brak".
		/// </summary>
		private ListaKlientowArchiwum klienciPlatnicyLista;
		private Classes.BasicData.CzynnoscRepertoriumZWypisami czynnosc;
		private FENLETEC.Classes.DataBase.Oplata oplata;
		private Label RodzjOplatylabel;
		private Label Zestawienielabel;
		public RichTextBox RTBUwagi;
		private Label label1;
		private Label LabelStawka;
		public string Uwagi;

		private System.Data.DataSet rodzajDS;
		private ComboBox rodzajKlientaComboBox;
		private Button OS_powBT;
		private Button SD_powBT;
		private Button PCC_powBT;
		private Button UG_powBT;
		private Button ODKW_powBT;
		private ComboBox selPlatnikOSComboBox;
		private Button platnikOSBT;
		private Label poborcaLabel;
		private Label platnikLabel;
		private ToolTip PricesToolTip;
		private Label label3;
		/// <summary>
		/// Passed in each OnSumaChange event so that listeners can tell which fee group the total
		/// belongs to.
		/// </summary>
		public int IndeksGrupyOpłat = 0;

		#endregion		

		public PricesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// A blank record exists before InitPowiazania so that the office query in
			// rodzajKlientaComboBox_SelectedIndexChanged sees no links yet.
			oplata = new FENLETEC.Classes.DataBase.Oplata();
			klienciPlatnicy = new ListaKlientowArchiwum();
			klienciPlatnicyLista = new ListaKlientowArchiwum();
			InitPowiazania();			
		}
		
		/// <summary>
		/// Wczytanie danych z Oplata
		/// </summary>
		private void FromOplata()
		{
			// Writing control values here can raise their TextChanged handlers, which write the
			// same values back into oplata.
			if (oplata == null) {oplata = new Oplata();}			
			wartosc.Value = oplata.WartoscPrzedmiotu;
			grupa.Value = oplata.GrupaPodatkowa;
			spadek.Value = oplata.PodatekOdSpadkowIDarowizn;
			stawka.Value = oplata.StawkaPodatku;
			cywilny.Value = oplata.PodatekOdCzynnosciCywilnoprawnych;
			skarbowa.Value = oplata.OplataSkarbowa;
			sadowa.Value = oplata.OplataSadowa;
			ksiegi.Value = oplata.OplataZaDrukKsiegiWieczystej;
			wynagrodzenie.Value = oplata.WynagrodzenieNotariusza;
			podatek.Value = oplata.PodatekVAT;
			wplaty.Value = oplata.WplatyNaRachunkiDysponentow;
			uwzglednijSDCheckBox.Checked = oplata.DoZestawieniaSD;
			uwzglednijPCCCheckBox.Checked = oplata.DoZestawieniaPCC;
			uwzglednijUGCheckBox.Checked = oplata.DoZestawieniaUG;
			uwzglednijOScheckBox.Checked = oplata.DoZestawieniaOS;
			uwzglednijODKWcheckBox.Checked = oplata.DoZestawieniaODKW;
			// Reloads the office list so that its query includes every office already linked on
			// this record before LoadPowiazanieCB searches urzad.
			rodzajKlientaComboBox_SelectedIndexChanged(null,null);
			LoadPowiazanieCB(oplata.PowiazanieKlientSD, SelUrzadSDcomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientPCC, SelUrzadPCCcomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientUG, SelUrzadUGcomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientOS, SelUrzadOScomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientODKW, SelUrzadODKWcomboBox);
			// A positive payer id is looked up by id. Otherwise index 1 is the archived payer the
			// setter placed first, and index 0 means none.
			if (oplata.PlatnikOS > 0)
				LoadPlatnicyCB(oplata.PlatnikOS, selPlatnikOSComboBox);
			else
			{
				if (oplata.KlientPlatnikOS != null)
					selPlatnikOSComboBox.SelectedIndex = 1;
				else
					selPlatnikOSComboBox.SelectedIndex = 0;
			}
		}


		/// <summary>
		/// Inicjalizacja listy klientów powiązanych
		/// </summary>
		private void InitPowiazania()
		{
			// Client kinds are listed sorted by name, so the kind combo's items match the DataSet
			// rows one for one, and its SelectedIndex doubles as the row index in the handler.
			rodzajDS = new DataSet();
			rodzajDS = DataBaseEx.QueryDs("SELECT * FROM rodzaj_klienta ORDER BY nazwa");

			DataTable dt = rodzajDS.Tables[0];
			rodzajKlientaComboBox.Items.Clear();
			for(int i = 0; i < dt.Rows.Count; i++)
				rodzajKlientaComboBox.Items.Add(dt.Rows[i]["nazwa"].ToString());

			// Preselecting "Sąd" raises SelectedIndexChanged, which loads the office list. If no
			// kind has that name, IndexOf gives -1.
			rodzajKlientaComboBox.SelectedIndex = rodzajKlientaComboBox.Items.IndexOf("Sąd");
		}


		/// <summary>
		/// Wczytuje do ComboBox'a dane klienta.
		/// </summary>
		/// <param name="IDKlienta">
		/// ID klienta
		/// </param>
		/// <param name="KomboBox">
		/// Wskaznik do ComboBox'a
		/// </param>
		private void LoadPowiazanieCB(long IDKlienta, ComboBox KomboBox)
		{
			// Linear search of urzad. A match at position 2 selects combo index 3 because "Brak"
			// comes first; an id of 0 selects "Brak".
			if (IDKlienta == 0)
				KomboBox.SelectedIndex = 0;
			else
			{
				uint index = 0;
				foreach (Klient k in urzad)
				{
					if (k.IdKlienta == IDKlienta)
					{
						KomboBox.SelectedIndex = ((int)index + 1);
						break;
					}
					else
						KomboBox.Text = "Usunięto !!!";
					index++;
				}
			}
		}

		/// <summary>
		/// Wczytuje do ComboBox'a dane klienta.
		/// </summary>
		/// <param name="IDKlienta">
		/// ID klienta
		/// </param>
		/// <param name="KomboBox">
		/// Wskaznik do ComboBox'a
		/// </param>
		private void LoadPlatnicyCB(long IDKlienta, ComboBox KomboBox)
		{
			// Same search as LoadPowiazanieCB, but over klienciPlatnicyLista for the payer combo.
			if (IDKlienta == 0)
				KomboBox.SelectedIndex = 0;
			else
			{
				uint index = 0;
				foreach (KlientArchiwum k in klienciPlatnicyLista)
				{
					if (k.IdKlienta == IDKlienta)
					{
						KomboBox.SelectedIndex = ((int)index + 1);
						break;
					}
					else
						KomboBox.Text = "Usunięto !!!";
					index++;
				}
			}
		}

		/// <summary>
		/// Loads the offices of the selected client kind, plus any client already linked on the
		/// record, so links to other kinds still appear. With kind id 3 and an SD link of 17 the
		/// query is "SELECT * FROM klient WHERE rodzaj = 3 OR id_klienta = 17 ORDER BY nazwa".
		/// </summary>
		private void rodzajKlientaComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{

			this.Cursor = Cursors.WaitCursor;
			try
			{
				string query;
				query = "SELECT * FROM klient ";
				query = query + "WHERE " +
					"rodzaj = " +  
					rodzajDS.Tables[0].Rows[rodzajKlientaComboBox.SelectedIndex]["id_rodzaju"].ToString() + " ";
				
				if (oplata != null)
				{
					if (oplata.PowiazanieKlientSD > 0)
						query = query + "OR id_klienta = " + oplata.PowiazanieKlientSD.ToString() + " ";
					if (oplata.PowiazanieKlientPCC > 0)
						query = query + "OR id_klienta = " + oplata.PowiazanieKlientPCC.ToString() + " ";
					if (oplata.PowiazanieKlientUG > 0)
						query = query + "OR id_klienta = " + oplata.PowiazanieKlientUG.ToString() + " ";
					if (oplata.PowiazanieKlientOS > 0)
						query = query + "OR id_klienta = " + oplata.PowiazanieKlientOS.ToString() + " ";
					if (oplata.PowiazanieKlientODKW > 0)
						query = query + "OR id_klienta = " + oplata.PowiazanieKlientODKW.ToString() + " ";
				}
				query += "ORDER BY nazwa";
				urzad = ListaKlientow.Create(DataBaseEx.Query(query));
			}
			catch(Exception ex)
			{
				// On any failure the list is left empty and an error box is shown, so the combos
				// below end up holding only "Brak".
				urzad = new ListaKlientow();
				MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message + "\n\nNie można odczytać\tdanych o urzędach skarbowych.",
					"Błąd odczytu danych klienta",MessageBoxButtons.OK,MessageBoxIcon.Error);											
			}
			// All five combos are rebuilt from urzad, which drops their current selections.
			// FromOplata and OdswizDane reapply the links afterwards through LoadPowiazanieCB.
			SelUrzadSDcomboBox.Items.Clear();
			SelUrzadPCCcomboBox.Items.Clear();
			SelUrzadUGcomboBox.Items.Clear();
			SelUrzadOScomboBox.Items.Clear();
			SelUrzadODKWcomboBox.Items.Clear();
			SelUrzadSDcomboBox.Items.Add("Brak");
			SelUrzadPCCcomboBox.Items.Add("Brak");
			SelUrzadUGcomboBox.Items.Add("Brak");
			SelUrzadOScomboBox.Items.Add("Brak");
			SelUrzadODKWcomboBox.Items.Add("Brak");
			if (urzad.Count > 0)
			{
				foreach(Klient k in urzad)
				{		
					SelUrzadSDcomboBox.Items.Add(k.Nazwa);
					SelUrzadPCCcomboBox.Items.Add(k.Nazwa);
					SelUrzadUGcomboBox.Items.Add(k.Nazwa);
					SelUrzadOScomboBox.Items.Add(k.Nazwa);
					SelUrzadODKWcomboBox.Items.Add(k.Nazwa);
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Sums the fee, court fee, stamp duty, land-register fee, PCC, SD and VAT; the subject
		/// value, rate, group and payments are left out. With a fee of 1000, VAT of 220 and a court
		/// fee of 200 the total is 1420. It is sent with -1 and IndeksGrupyOpłat.
		/// </summary>
		private void NotifyOnSumaChange()
		{
			if (OnSumaChange != null)
			{
				double suma = oplata.WynagrodzenieNotariusza +
					oplata.OplataSadowa +
					oplata.OplataSkarbowa +
					oplata.OplataZaDrukKsiegiWieczystej +
					oplata.PodatekOdCzynnosciCywilnoprawnych +
					oplata.PodatekOdSpadkowIDarowizn + 
					oplata.PodatekVAT;
				SumaKontrolnaOplatEventArgs e = new SumaKontrolnaOplatEventArgs(suma, -1, IndeksGrupyOpłat);
				OnSumaChange(this, e);
			}
		}

		public delegate void ZmianaSumyKontrolnejEventHandler(object sender, SumaKontrolnaOplatEventArgs newKwotyInfo);

		/// <summary>
		/// The event is static, so every subscriber receives totals from every open PricesForm and
		/// has to go by sender or the group index.
		/// </summary>
		public static event ZmianaSumyKontrolnejEventHandler OnSumaChange;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region kod generowany przez projektanta formularzy
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PricesForm));
			this.WartoscLabel = new System.Windows.Forms.Label();
			this.SpadekLabel = new System.Windows.Forms.Label();
			this.CywilnyLabel = new System.Windows.Forms.Label();
			this.SkarbowaLabel = new System.Windows.Forms.Label();
			this.SadowaLabel = new System.Windows.Forms.Label();
			this.KsiegiLabel = new System.Windows.Forms.Label();
			this.WynagrodzenieLabel = new System.Windows.Forms.Label();
			this.WplatyLabel = new System.Windows.Forms.Label();
			this.PotwierdzButton = new System.Windows.Forms.Button();
			this.AnulujButton = new System.Windows.Forms.Button();
			this.uwzglednijSDCheckBox = new System.Windows.Forms.CheckBox();
			this.uwzglednijPCCCheckBox = new System.Windows.Forms.CheckBox();
			this.uwzglednijUGCheckBox = new System.Windows.Forms.CheckBox();
			this.uwzglednijOScheckBox = new System.Windows.Forms.CheckBox();
			this.uwzglednijODKWcheckBox = new System.Windows.Forms.CheckBox();
			this.SelUrzadSDcomboBox = new System.Windows.Forms.ComboBox();
			this.SelUrzadPCCcomboBox = new System.Windows.Forms.ComboBox();
			this.SelUrzadUGcomboBox = new System.Windows.Forms.ComboBox();
			this.SelUrzadOScomboBox = new System.Windows.Forms.ComboBox();
			this.SelUrzadODKWcomboBox = new System.Windows.Forms.ComboBox();
			this.RodzjOplatylabel = new System.Windows.Forms.Label();
			this.Zestawienielabel = new System.Windows.Forms.Label();
			this.RTBUwagi = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.LabelStawka = new System.Windows.Forms.Label();
			this.rodzajKlientaComboBox = new System.Windows.Forms.ComboBox();
			this.OS_powBT = new System.Windows.Forms.Button();
			this.SD_powBT = new System.Windows.Forms.Button();
			this.PCC_powBT = new System.Windows.Forms.Button();
			this.UG_powBT = new System.Windows.Forms.Button();
			this.ODKW_powBT = new System.Windows.Forms.Button();
			this.selPlatnikOSComboBox = new System.Windows.Forms.ComboBox();
			this.platnikOSBT = new System.Windows.Forms.Button();
			this.poborcaLabel = new System.Windows.Forms.Label();
			this.platnikLabel = new System.Windows.Forms.Label();
			this.stawka = new FENLETEC.Controls.Common.PriceTextBox();
			this.grupa = new FENLETEC.Controls.Common.NumericTextBox();
			this.wplaty = new FENLETEC.Controls.Common.PriceTextBox();
			this.podatek = new FENLETEC.Controls.Common.PriceTextBox();
			this.wynagrodzenie = new FENLETEC.Controls.Common.PriceTextBox();
			this.ksiegi = new FENLETEC.Controls.Common.PriceTextBox();
			this.sadowa = new FENLETEC.Controls.Common.PriceTextBox();
			this.skarbowa = new FENLETEC.Controls.Common.PriceTextBox();
			this.cywilny = new FENLETEC.Controls.Common.PriceTextBox();
			this.spadek = new FENLETEC.Controls.Common.PriceTextBox();
			this.wartosc = new FENLETEC.Controls.Common.PriceTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.PricesToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// WartoscLabel
			// 
			this.WartoscLabel.AutoSize = true;
			this.WartoscLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.WartoscLabel.ForeColor = System.Drawing.Color.Black;
			this.WartoscLabel.Location = new System.Drawing.Point(9, 71);
			this.WartoscLabel.Name = "WartoscLabel";
			this.WartoscLabel.Size = new System.Drawing.Size(123, 13);
			this.WartoscLabel.TabIndex = 0;
			this.WartoscLabel.Text = "Wartość przedmiotu:";
			this.WartoscLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SpadekLabel
			// 
			this.SpadekLabel.AutoSize = true;
			this.SpadekLabel.Location = new System.Drawing.Point(9, 103);
			this.SpadekLabel.Name = "SpadekLabel";
			this.SpadekLabel.Size = new System.Drawing.Size(65, 13);
			this.SpadekLabel.TabIndex = 4;
			this.SpadekLabel.Text = "Podatek SD";
			this.SpadekLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CywilnyLabel
			// 
			this.CywilnyLabel.AutoSize = true;
			this.CywilnyLabel.Location = new System.Drawing.Point(9, 129);
			this.CywilnyLabel.Name = "CywilnyLabel";
			this.CywilnyLabel.Size = new System.Drawing.Size(71, 13);
			this.CywilnyLabel.TabIndex = 8;
			this.CywilnyLabel.Text = "Podatek PCC";
			this.CywilnyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SkarbowaLabel
			// 
			this.SkarbowaLabel.AutoSize = true;
			this.SkarbowaLabel.Location = new System.Drawing.Point(9, 259);
			this.SkarbowaLabel.Name = "SkarbowaLabel";
			this.SkarbowaLabel.Size = new System.Drawing.Size(28, 13);
			this.SkarbowaLabel.TabIndex = 10;
			this.SkarbowaLabel.Text = "Inna";
			this.SkarbowaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SadowaLabel
			// 
			this.SadowaLabel.AutoSize = true;
			this.SadowaLabel.Location = new System.Drawing.Point(9, 156);
			this.SadowaLabel.Name = "SadowaLabel";
			this.SadowaLabel.Size = new System.Drawing.Size(80, 13);
			this.SadowaLabel.TabIndex = 12;
			this.SadowaLabel.Text = "Opłata sądowa";
			this.SadowaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// KsiegiLabel
			// 
			this.KsiegiLabel.AutoSize = true;
			this.KsiegiLabel.Location = new System.Drawing.Point(9, 286);
			this.KsiegiLabel.Name = "KsiegiLabel";
			this.KsiegiLabel.Size = new System.Drawing.Size(28, 13);
			this.KsiegiLabel.TabIndex = 14;
			this.KsiegiLabel.Text = "Inna";
			this.KsiegiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WynagrodzenieLabel
			// 
			this.WynagrodzenieLabel.AutoSize = true;
			this.WynagrodzenieLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.WynagrodzenieLabel.Location = new System.Drawing.Point(9, 207);
			this.WynagrodzenieLabel.Name = "WynagrodzenieLabel";
			this.WynagrodzenieLabel.Size = new System.Drawing.Size(94, 13);
			this.WynagrodzenieLabel.TabIndex = 16;
			this.WynagrodzenieLabel.Text = "Wynagrodzenie";
			this.WynagrodzenieLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WplatyLabel
			// 
			this.WplatyLabel.AutoSize = true;
			this.WplatyLabel.Location = new System.Drawing.Point(9, 312);
			this.WplatyLabel.Name = "WplatyLabel";
			this.WplatyLabel.Size = new System.Drawing.Size(28, 13);
			this.WplatyLabel.TabIndex = 20;
			this.WplatyLabel.Text = "Inna";
			this.WplatyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PotwierdzButton
			// 
			this.PotwierdzButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PotwierdzButton.Location = new System.Drawing.Point(622, 529);
			this.PotwierdzButton.Name = "PotwierdzButton";
			this.PotwierdzButton.Size = new System.Drawing.Size(75, 23);
			this.PotwierdzButton.TabIndex = 23;
			this.PotwierdzButton.Text = "Potwierdź";
			// 
			// AnulujButton
			// 
			this.AnulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AnulujButton.Location = new System.Drawing.Point(703, 529);
			this.AnulujButton.Name = "AnulujButton";
			this.AnulujButton.Size = new System.Drawing.Size(75, 23);
			this.AnulujButton.TabIndex = 24;
			this.AnulujButton.Text = "Anuluj";
			// 
			// uwzglednijSDCheckBox
			// 
			this.uwzglednijSDCheckBox.Location = new System.Drawing.Point(267, 102);
			this.uwzglednijSDCheckBox.Name = "uwzglednijSDCheckBox";
			this.uwzglednijSDCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijSDCheckBox.Size = new System.Drawing.Size(43, 16);
			this.uwzglednijSDCheckBox.TabIndex = 12;
			this.uwzglednijSDCheckBox.Text = "SD";
			this.uwzglednijSDCheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijSDCheckBox_CheckedChanged);
			// 
			// uwzglednijPCCCheckBox
			// 
			this.uwzglednijPCCCheckBox.Location = new System.Drawing.Point(267, 128);
			this.uwzglednijPCCCheckBox.Name = "uwzglednijPCCCheckBox";
			this.uwzglednijPCCCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijPCCCheckBox.Size = new System.Drawing.Size(43, 16);
			this.uwzglednijPCCCheckBox.TabIndex = 14;
			this.uwzglednijPCCCheckBox.Text = "PCC";
			this.uwzglednijPCCCheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijPCCCheckBox_CheckedChanged);
			// 
			// uwzglednijUGCheckBox
			// 
			this.uwzglednijUGCheckBox.Location = new System.Drawing.Point(267, 260);
			this.uwzglednijUGCheckBox.Name = "uwzglednijUGCheckBox";
			this.uwzglednijUGCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijUGCheckBox.Size = new System.Drawing.Size(35, 16);
			this.uwzglednijUGCheckBox.TabIndex = 16;
			this.uwzglednijUGCheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijUGCheckBox_CheckedChanged);
			// 
			// uwzglednijOScheckBox
			// 
			this.uwzglednijOScheckBox.Location = new System.Drawing.Point(267, 157);
			this.uwzglednijOScheckBox.Name = "uwzglednijOScheckBox";
			this.uwzglednijOScheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijOScheckBox.Size = new System.Drawing.Size(43, 16);
			this.uwzglednijOScheckBox.TabIndex = 18;
			this.uwzglednijOScheckBox.Text = "OS";
			this.uwzglednijOScheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijOScheckBox_CheckedChanged);
			// 
			// uwzglednijODKWcheckBox
			// 
			this.uwzglednijODKWcheckBox.Location = new System.Drawing.Point(267, 287);
			this.uwzglednijODKWcheckBox.Name = "uwzglednijODKWcheckBox";
			this.uwzglednijODKWcheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uwzglednijODKWcheckBox.Size = new System.Drawing.Size(35, 16);
			this.uwzglednijODKWcheckBox.TabIndex = 20;
			this.uwzglednijODKWcheckBox.CheckedChanged += new System.EventHandler(this.uwzglednijODKWcheckBox_CheckedChanged);
			// 
			// SelUrzadSDcomboBox
			// 
			this.SelUrzadSDcomboBox.Location = new System.Drawing.Point(307, 99);
			this.SelUrzadSDcomboBox.Name = "SelUrzadSDcomboBox";
			this.SelUrzadSDcomboBox.Size = new System.Drawing.Size(450, 21);
			this.SelUrzadSDcomboBox.TabIndex = 13;
			this.SelUrzadSDcomboBox.Text = "brak";
			this.SelUrzadSDcomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadSDcomboBox_SelectedIndexChanged);
			// 
			// SelUrzadPCCcomboBox
			// 
			this.SelUrzadPCCcomboBox.Location = new System.Drawing.Point(307, 126);
			this.SelUrzadPCCcomboBox.Name = "SelUrzadPCCcomboBox";
			this.SelUrzadPCCcomboBox.Size = new System.Drawing.Size(450, 21);
			this.SelUrzadPCCcomboBox.TabIndex = 15;
			this.SelUrzadPCCcomboBox.Text = "brak";
			this.SelUrzadPCCcomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadPCCcomboBox_SelectedIndexChanged);
			// 
			// SelUrzadUGcomboBox
			// 
			this.SelUrzadUGcomboBox.Location = new System.Drawing.Point(307, 257);
			this.SelUrzadUGcomboBox.Name = "SelUrzadUGcomboBox";
			this.SelUrzadUGcomboBox.Size = new System.Drawing.Size(450, 21);
			this.SelUrzadUGcomboBox.TabIndex = 17;
			this.SelUrzadUGcomboBox.Text = "brak";
			this.SelUrzadUGcomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadUGcomboBox_SelectedIndexChanged);
			// 
			// SelUrzadOScomboBox
			// 
			this.SelUrzadOScomboBox.Location = new System.Drawing.Point(307, 155);
			this.SelUrzadOScomboBox.Name = "SelUrzadOScomboBox";
			this.SelUrzadOScomboBox.Size = new System.Drawing.Size(450, 21);
			this.SelUrzadOScomboBox.TabIndex = 19;
			this.SelUrzadOScomboBox.Text = "brak";
			this.SelUrzadOScomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadOScomboBox_SelectedIndexChanged);
			// 
			// SelUrzadODKWcomboBox
			// 
			this.SelUrzadODKWcomboBox.Location = new System.Drawing.Point(307, 283);
			this.SelUrzadODKWcomboBox.Name = "SelUrzadODKWcomboBox";
			this.SelUrzadODKWcomboBox.Size = new System.Drawing.Size(450, 21);
			this.SelUrzadODKWcomboBox.TabIndex = 21;
			this.SelUrzadODKWcomboBox.Text = "brak";
			this.SelUrzadODKWcomboBox.SelectedIndexChanged += new System.EventHandler(this.SelUrzadODKWcomboBox_SelectedIndexChanged);
			// 
			// RodzjOplatylabel
			// 
			this.RodzjOplatylabel.AutoSize = true;
			this.RodzjOplatylabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.RodzjOplatylabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.RodzjOplatylabel.Location = new System.Drawing.Point(9, 43);
			this.RodzjOplatylabel.Name = "RodzjOplatylabel";
			this.RodzjOplatylabel.Size = new System.Drawing.Size(86, 13);
			this.RodzjOplatylabel.TabIndex = 32;
			this.RodzjOplatylabel.Text = "Rodzaj opłaty";
			// 
			// Zestawienielabel
			// 
			this.Zestawienielabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.Zestawienielabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.Zestawienielabel.Location = new System.Drawing.Point(264, 42);
			this.Zestawienielabel.Name = "Zestawienielabel";
			this.Zestawienielabel.Size = new System.Drawing.Size(38, 16);
			this.Zestawienielabel.TabIndex = 34;
			this.Zestawienielabel.Text = "Zest.";
			// 
			// RTBUwagi
			// 
			this.RTBUwagi.Location = new System.Drawing.Point(12, 368);
			this.RTBUwagi.Name = "RTBUwagi";
			this.RTBUwagi.Size = new System.Drawing.Size(766, 144);
			this.RTBUwagi.TabIndex = 22;
			this.RTBUwagi.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 352);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 13);
			this.label1.TabIndex = 36;
			this.label1.Text = "Uwagi:";
			// 
			// LabelStawka
			// 
			this.LabelStawka.AutoSize = true;
			this.LabelStawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.LabelStawka.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.LabelStawka.Location = new System.Drawing.Point(128, 43);
			this.LabelStawka.Name = "LabelStawka";
			this.LabelStawka.Size = new System.Drawing.Size(135, 13);
			this.LabelStawka.TabIndex = 37;
			this.LabelStawka.Text = "Stawka-grupa/wartość";
			// 
			// rodzajKlientaComboBox
			// 
			this.rodzajKlientaComboBox.FormattingEnabled = true;
			this.rodzajKlientaComboBox.Location = new System.Drawing.Point(368, 39);
			this.rodzajKlientaComboBox.Name = "rodzajKlientaComboBox";
			this.rodzajKlientaComboBox.Size = new System.Drawing.Size(389, 21);
			this.rodzajKlientaComboBox.TabIndex = 39;
			this.rodzajKlientaComboBox.SelectedIndexChanged += new System.EventHandler(this.rodzajKlientaComboBox_SelectedIndexChanged);
			// 
			// OS_powBT
			// 
			this.OS_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.OS_powBT.Location = new System.Drawing.Point(763, 153);
			this.OS_powBT.Name = "OS_powBT";
			this.OS_powBT.Size = new System.Drawing.Size(21, 21);
			this.OS_powBT.TabIndex = 41;
			this.OS_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.OS_powBT, "Wstaw klient z bazy");
			this.OS_powBT.UseVisualStyleBackColor = true;
			this.OS_powBT.Click += new System.EventHandler(this.OS_powBT_Click);
			// 
			// SD_powBT
			// 
			this.SD_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.SD_powBT.Location = new System.Drawing.Point(763, 99);
			this.SD_powBT.Name = "SD_powBT";
			this.SD_powBT.Size = new System.Drawing.Size(21, 21);
			this.SD_powBT.TabIndex = 42;
			this.SD_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.SD_powBT, "Wstaw klient z bazy");
			this.SD_powBT.UseVisualStyleBackColor = true;
			this.SD_powBT.Click += new System.EventHandler(this.SD_powBT_Click);
			// 
			// PCC_powBT
			// 
			this.PCC_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.PCC_powBT.Location = new System.Drawing.Point(763, 126);
			this.PCC_powBT.Name = "PCC_powBT";
			this.PCC_powBT.Size = new System.Drawing.Size(21, 21);
			this.PCC_powBT.TabIndex = 43;
			this.PCC_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.PCC_powBT, "Wstaw klient z bazy");
			this.PCC_powBT.UseVisualStyleBackColor = true;
			this.PCC_powBT.Click += new System.EventHandler(this.PCC_powBT_Click);
			// 
			// UG_powBT
			// 
			this.UG_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.UG_powBT.Location = new System.Drawing.Point(763, 256);
			this.UG_powBT.Name = "UG_powBT";
			this.UG_powBT.Size = new System.Drawing.Size(21, 21);
			this.UG_powBT.TabIndex = 44;
			this.UG_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.UG_powBT, "Wstaw klient z bazy");
			this.UG_powBT.UseVisualStyleBackColor = true;
			this.UG_powBT.Click += new System.EventHandler(this.UG_powBT_Click);
			// 
			// ODKW_powBT
			// 
			this.ODKW_powBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ODKW_powBT.Location = new System.Drawing.Point(763, 282);
			this.ODKW_powBT.Name = "ODKW_powBT";
			this.ODKW_powBT.Size = new System.Drawing.Size(21, 21);
			this.ODKW_powBT.TabIndex = 45;
			this.ODKW_powBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.ODKW_powBT, "Wstaw klient z bazy");
			this.ODKW_powBT.UseVisualStyleBackColor = true;
			this.ODKW_powBT.Click += new System.EventHandler(this.ODKW_powBT_Click);
			// 
			// selPlatnikOSComboBox
			// 
			this.selPlatnikOSComboBox.FormattingEnabled = true;
			this.selPlatnikOSComboBox.Location = new System.Drawing.Point(452, 181);
			this.selPlatnikOSComboBox.Name = "selPlatnikOSComboBox";
			this.selPlatnikOSComboBox.Size = new System.Drawing.Size(305, 21);
			this.selPlatnikOSComboBox.TabIndex = 46;
			this.selPlatnikOSComboBox.SelectedIndexChanged += new System.EventHandler(this.selPlatnikOSComboBox_SelectedIndexChanged);
			// 
			// platnikOSBT
			// 
			this.platnikOSBT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.platnikOSBT.Location = new System.Drawing.Point(763, 181);
			this.platnikOSBT.Name = "platnikOSBT";
			this.platnikOSBT.Size = new System.Drawing.Size(21, 21);
			this.platnikOSBT.TabIndex = 47;
			this.platnikOSBT.Text = "...";
			this.PricesToolTip.SetToolTip(this.platnikOSBT, "Wstaw klient z bazy");
			this.platnikOSBT.UseVisualStyleBackColor = true;
			this.platnikOSBT.Click += new System.EventHandler(this.platnikOSBT_Click);
			// 
			// poborcaLabel
			// 
			this.poborcaLabel.AutoSize = true;
			this.poborcaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.poborcaLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.poborcaLabel.Location = new System.Drawing.Point(308, 42);
			this.poborcaLabel.Name = "poborcaLabel";
			this.poborcaLabel.Size = new System.Drawing.Size(54, 13);
			this.poborcaLabel.TabIndex = 48;
			this.poborcaLabel.Text = "Poborca";
			// 
			// platnikLabel
			// 
			this.platnikLabel.AutoSize = true;
			this.platnikLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.platnikLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.platnikLabel.Location = new System.Drawing.Point(308, 184);
			this.platnikLabel.Name = "platnikLabel";
			this.platnikLabel.Size = new System.Drawing.Size(138, 13);
			this.platnikLabel.TabIndex = 49;
			this.platnikLabel.Text = "Płatnik opłaty sądowej";
			// 
			// stawka
			// 
			this.stawka.In = true;
			this.stawka.Location = new System.Drawing.Point(132, 126);
			this.stawka.Multiline = true;
			this.stawka.Name = "stawka";
			this.stawka.Size = new System.Drawing.Size(56, 20);
			this.stawka.TabIndex = 4;
			this.stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.stawka.Value = 0D;
			this.stawka.TextChanged += new System.EventHandler(this.stawka_TextChanged);
			// 
			// grupa
			// 
			this.grupa.In = true;
			this.grupa.Location = new System.Drawing.Point(132, 100);
			this.grupa.Multiline = true;
			this.grupa.Name = "grupa";
			this.grupa.Size = new System.Drawing.Size(56, 20);
			this.grupa.TabIndex = 2;
			this.grupa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.grupa.Value = 0;
			this.grupa.TextChanged += new System.EventHandler(this.grupa_TextChanged);
			// 
			// wplaty
			// 
			this.wplaty.In = true;
			this.wplaty.Location = new System.Drawing.Point(194, 307);
			this.wplaty.Multiline = true;
			this.wplaty.Name = "wplaty";
			this.wplaty.Size = new System.Drawing.Size(67, 20);
			this.wplaty.TabIndex = 10;
			this.wplaty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.wplaty.Value = 0D;
			this.wplaty.TextChanged += new System.EventHandler(this.wplaty_TextChanged);
			// 
			// podatek
			// 
			this.podatek.In = true;
			this.podatek.Location = new System.Drawing.Point(194, 229);
			this.podatek.Multiline = true;
			this.podatek.Name = "podatek";
			this.podatek.Size = new System.Drawing.Size(67, 20);
			this.podatek.TabIndex = 11;
			this.podatek.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.podatek.Value = 0D;
			this.podatek.TextChanged += new System.EventHandler(this.podatek_TextChanged);
			// 
			// wynagrodzenie
			// 
			this.wynagrodzenie.In = true;
			this.wynagrodzenie.Location = new System.Drawing.Point(194, 203);
			this.wynagrodzenie.Multiline = true;
			this.wynagrodzenie.Name = "wynagrodzenie";
			this.wynagrodzenie.Size = new System.Drawing.Size(67, 20);
			this.wynagrodzenie.TabIndex = 8;
			this.wynagrodzenie.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.wynagrodzenie.Value = 0D;
			this.wynagrodzenie.TextChanged += new System.EventHandler(this.wynagrodzenie_TextChanged);
			// 
			// ksiegi
			// 
			this.ksiegi.In = true;
			this.ksiegi.Location = new System.Drawing.Point(194, 281);
			this.ksiegi.Multiline = true;
			this.ksiegi.Name = "ksiegi";
			this.ksiegi.Size = new System.Drawing.Size(67, 20);
			this.ksiegi.TabIndex = 9;
			this.ksiegi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ksiegi.Value = 0D;
			this.ksiegi.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ksiegi_KeyUp);
			this.ksiegi.TextChanged += new System.EventHandler(this.ksiegi_TextChanged);
			// 
			// sadowa
			// 
			this.sadowa.In = true;
			this.sadowa.Location = new System.Drawing.Point(194, 152);
			this.sadowa.Multiline = true;
			this.sadowa.Name = "sadowa";
			this.sadowa.Size = new System.Drawing.Size(67, 20);
			this.sadowa.TabIndex = 7;
			this.sadowa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sadowa.Value = 0D;
			this.sadowa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sadowa_KeyUp);
			this.sadowa.TextChanged += new System.EventHandler(this.sadowa_TextChanged);
			// 
			// skarbowa
			// 
			this.skarbowa.In = true;
			this.skarbowa.Location = new System.Drawing.Point(194, 255);
			this.skarbowa.Multiline = true;
			this.skarbowa.Name = "skarbowa";
			this.skarbowa.Size = new System.Drawing.Size(67, 20);
			this.skarbowa.TabIndex = 6;
			this.skarbowa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.skarbowa.Value = 0D;
			this.skarbowa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.skarbowa_KeyUp);
			this.skarbowa.TextChanged += new System.EventHandler(this.skarbowa_TextChanged);
			// 
			// cywilny
			// 
			this.cywilny.In = true;
			this.cywilny.Location = new System.Drawing.Point(194, 126);
			this.cywilny.Multiline = true;
			this.cywilny.Name = "cywilny";
			this.cywilny.Size = new System.Drawing.Size(67, 20);
			this.cywilny.TabIndex = 5;
			this.cywilny.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.cywilny.Value = 0D;
			this.cywilny.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cywilny_KeyUp);
			this.cywilny.TextChanged += new System.EventHandler(this.cywilny_TextChanged);
			// 
			// spadek
			// 
			this.spadek.In = true;
			this.spadek.Location = new System.Drawing.Point(194, 100);
			this.spadek.Multiline = true;
			this.spadek.Name = "spadek";
			this.spadek.Size = new System.Drawing.Size(67, 20);
			this.spadek.TabIndex = 3;
			this.spadek.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spadek.Value = 0D;
			this.spadek.KeyUp += new System.Windows.Forms.KeyEventHandler(this.spadek_KeyUp);
			this.spadek.TextChanged += new System.EventHandler(this.spadek_TextChanged);
			// 
			// wartosc
			// 
			this.wartosc.In = true;
			this.wartosc.Location = new System.Drawing.Point(132, 68);
			this.wartosc.Multiline = true;
			this.wartosc.Name = "wartosc";
			this.wartosc.Size = new System.Drawing.Size(129, 20);
			this.wartosc.TabIndex = 1;
			this.wartosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.wartosc.Value = 0D;
			this.wartosc.TextChanged += new System.EventHandler(this.wartosc_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label3.Location = new System.Drawing.Point(9, 233);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 50;
			this.label3.Text = "VAT 22%";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PricesForm
			// 
			this.AcceptButton = this.PotwierdzButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.CancelButton = this.AnulujButton;
			this.ClientSize = new System.Drawing.Size(790, 564);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.platnikLabel);
			this.Controls.Add(this.poborcaLabel);
			this.Controls.Add(this.platnikOSBT);
			this.Controls.Add(this.selPlatnikOSComboBox);
			this.Controls.Add(this.ODKW_powBT);
			this.Controls.Add(this.UG_powBT);
			this.Controls.Add(this.PCC_powBT);
			this.Controls.Add(this.SD_powBT);
			this.Controls.Add(this.OS_powBT);
			this.Controls.Add(this.SelUrzadSDcomboBox);
			this.Controls.Add(this.rodzajKlientaComboBox);
			this.Controls.Add(this.LabelStawka);
			this.Controls.Add(this.RTBUwagi);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Zestawienielabel);
			this.Controls.Add(this.RodzjOplatylabel);
			this.Controls.Add(this.SelUrzadODKWcomboBox);
			this.Controls.Add(this.SelUrzadOScomboBox);
			this.Controls.Add(this.SelUrzadUGcomboBox);
			this.Controls.Add(this.SelUrzadPCCcomboBox);
			this.Controls.Add(this.uwzglednijODKWcheckBox);
			this.Controls.Add(this.stawka);
			this.Controls.Add(this.grupa);
			this.Controls.Add(this.wplaty);
			this.Controls.Add(this.podatek);
			this.Controls.Add(this.wynagrodzenie);
			this.Controls.Add(this.ksiegi);
			this.Controls.Add(this.sadowa);
			this.Controls.Add(this.skarbowa);
			this.Controls.Add(this.cywilny);
			this.Controls.Add(this.spadek);
			this.Controls.Add(this.wartosc);
			this.Controls.Add(this.AnulujButton);
			this.Controls.Add(this.PotwierdzButton);
			this.Controls.Add(this.WplatyLabel);
			this.Controls.Add(this.WynagrodzenieLabel);
			this.Controls.Add(this.KsiegiLabel);
			this.Controls.Add(this.SadowaLabel);
			this.Controls.Add(this.SkarbowaLabel);
			this.Controls.Add(this.CywilnyLabel);
			this.Controls.Add(this.SpadekLabel);
			this.Controls.Add(this.WartoscLabel);
			this.Controls.Add(this.uwzglednijUGCheckBox);
			this.Controls.Add(this.uwzglednijSDCheckBox);
			this.Controls.Add(this.uwzglednijOScheckBox);
			this.Controls.Add(this.uwzglednijPCCCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PricesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Opłaty";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The picked client is stored as an archive copy with id 0 and PlatnikOS 0, so FromOplata
		/// later restores it through the KlientPlatnikOS branch at index 1. The payer list is
		/// rebuilt from scratch with that client first, followed by the czynnosc clients.
		/// </summary>
		private void platnikOSBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm26 = new KlientForm26();
			if (klientForm26.ShowDialog() == DialogResult.OK)
			{
				if (klientForm26.Klient != null)
				{
					oplata.KlientPlatnikOS = klientForm26.Klient.ToKlientArchiwum();
					oplata.KlientPlatnikOS.IdKlienta = 0;
					oplata.PlatnikOS = 0;
					klienciPlatnicyLista.Clear();
					selPlatnikOSComboBox.Items.Clear();
					selPlatnikOSComboBox.Items.Add("brak");
					KlientArchiwum k = new KlientArchiwum();
					k = oplata.KlientPlatnikOS;
					klienciPlatnicyLista.Add(k);
					selPlatnikOSComboBox.Items.Add(k.Imie + " " + k.Nazwisko + " " + k.Nazwa);
					foreach (KlientArchiwum k1 in czynnosc.Klienci)
					{
						k1.IdKlienta = 0;
						klienciPlatnicyLista.Add(k1);
						selPlatnikOSComboBox.Items.Add(k1.Imie + " " + k1.Nazwisko + " " + k1.Nazwa);
					}			
					// Selecting index 1 raises the payer handler, which stores the same client
					// again with PlatnikOS 0.
					selPlatnikOSComboBox.SelectedIndex = 1;
				}			
			}
		}

		/// <summary>
		/// The picked client is appended to urzad and to all five combos, which keeps each combo's
		/// item count at one more than urzad. Only the OS combo is then pointed at it by id, and an
		/// id already in urzad selects the first match.
		/// </summary>
		private void OS_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm26 = new KlientForm26();
			if (klientForm26.ShowDialog() == DialogResult.OK)
			{
				if (klientForm26.Klient != null)
				{
					urzad.Add(klientForm26.Klient);
					SelUrzadSDcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadPCCcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadUGcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadOScomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadODKWcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					LoadPowiazanieCB(klientForm26.Klient.IdKlienta,SelUrzadOScomboBox);
				}			
			}
		}

		/// <summary>
		/// Same as OS_powBT_Click, but selects the new office in the SD combo.
		/// </summary>
		private void SD_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm26 = new KlientForm26();
			if (klientForm26.ShowDialog() == DialogResult.OK)
			{
				if (klientForm26.Klient != null)
				{
					urzad.Add(klientForm26.Klient);
					SelUrzadSDcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadPCCcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadUGcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadOScomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadODKWcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					LoadPowiazanieCB(klientForm26.Klient.IdKlienta,SelUrzadSDcomboBox);
				}			
			}
		}

		/// <summary>
		/// Same as OS_powBT_Click, but selects the new office in the PCC combo.
		/// </summary>
		private void PCC_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm26 = new KlientForm26();
			if (klientForm26.ShowDialog() == DialogResult.OK)
			{
				if (klientForm26.Klient != null)
				{
					urzad.Add(klientForm26.Klient);
					SelUrzadSDcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadPCCcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadUGcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadOScomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadODKWcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					LoadPowiazanieCB(klientForm26.Klient.IdKlienta,SelUrzadPCCcomboBox);
				}			
			}
		}

		/// <summary>
		/// Same as OS_powBT_Click, but selects the new office in the UG combo.
		/// </summary>
		private void UG_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm26 = new KlientForm26();
			if (klientForm26.ShowDialog() == DialogResult.OK)
			{
				if (klientForm26.Klient != null)
				{
					urzad.Add(klientForm26.Klient);
					SelUrzadSDcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadPCCcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadUGcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadOScomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadODKWcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					LoadPowiazanieCB(klientForm26.Klient.IdKlienta,SelUrzadUGcomboBox);
				}			
			}
		}

		/// <summary>
		/// Same as OS_powBT_Click, but selects the new office in the ODKW combo.
		/// </summary>
		private void ODKW_powBT_Click(object sender, EventArgs e)
		{
			KlientForm26 klientForm26 = new KlientForm26();
			if (klientForm26.ShowDialog() == DialogResult.OK)
			{
				if (klientForm26.Klient != null)
				{
					urzad.Add(klientForm26.Klient);
					SelUrzadSDcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadPCCcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadUGcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadOScomboBox.Items.Add(klientForm26.Klient.Nazwa);
					SelUrzadODKWcomboBox.Items.Add(klientForm26.Klient.Nazwa);
					LoadPowiazanieCB(klientForm26.Klient.IdKlienta,SelUrzadODKWcomboBox);
				}
			}
		}
		/// <summary>
		/// Reloads the office list for the selected kind, which clears every selection, and then
		/// reselects the five links stored on oplata.
		/// </summary>
		public void OdswizDane()
		{
			rodzajKlientaComboBox_SelectedIndexChanged(this,null);
			LoadPowiazanieCB(oplata.PowiazanieKlientOS, SelUrzadOScomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientODKW, SelUrzadODKWcomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientPCC, SelUrzadPCCcomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientSD, SelUrzadSDcomboBox);
			LoadPowiazanieCB(oplata.PowiazanieKlientUG, SelUrzadUGcomboBox);
		}


	}
}
