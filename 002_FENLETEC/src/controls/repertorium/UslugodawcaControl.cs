/*
 * Edits one Uslugodawca record through a WinForms panel of text boxes and one date picker. The
 * constructor and the Uslugodawca setter copy the record into the boxes with FromUslugodawca. The
 * getter copies the boxes back into the held record with ToUslugodawca, creating a record if none
 * is held. TextChanged handlers on five company-address boxes call AddressChanged, which rebuilds
 * the combined address box. A button copies the company address into the residence boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Themes;

namespace FENLETEC.Controls.Repertorium
{
	public sealed class UslugodawcaControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label NumerKontaLabel;
		public System.Windows.Forms.TextBox NumerKonta;
		private System.Windows.Forms.Label RegonLabel;
		public System.Windows.Forms.TextBox    regon;
		private System.Windows.Forms.Label NipLabel;
		public System.Windows.Forms.TextBox    nip;
		private System.Windows.Forms.Label AdresLabel;
		public System.Windows.Forms.TextBox    adres;
		private System.Windows.Forms.Label KrajLabel;
		private System.Windows.Forms.Label WojewodztwoLabel;
		public System.Windows.Forms.TextBox    wojewodztwo;
		private System.Windows.Forms.Label PowiatLabel;
		public System.Windows.Forms.TextBox    powiat;
		private System.Windows.Forms.Label GminaLabel;
		private System.Windows.Forms.Label KodPocztowyLabel;
		public System.Windows.Forms.TextBox    KodPocztowy;
		private System.Windows.Forms.Label NumerDomuLabel;
		public System.Windows.Forms.TextBox    NumerDomu;
		private System.Windows.Forms.Label UlicaLabel;
		public System.Windows.Forms.TextBox    ulica;
		public System.Windows.Forms.TextBox    nazwa;
		private System.Windows.Forms.Label ImieLabel;
		private System.Windows.Forms.Label NazwiskoLabel;
		public System.Windows.Forms.TextBox    nazwisko;
		public System.Windows.Forms.TextBox    imie;
		private System.Windows.Forms.Label NazwaLabel;
		public System.Windows.Forms.TextBox    kraj;
		public System.Windows.Forms.TextBox    gmina;
		private System.Windows.Forms.Label NumerLokaluLabel;
		public System.Windows.Forms.TextBox    NumerLokalu;
		private System.Windows.Forms.Button skopiujDaneKancelariiButton;
		public System.Windows.Forms.TextBox wojewodztwoZamieszkania;
		private System.Windows.Forms.Label wojewodztwoZamieszkaniaLabel;
		public System.Windows.Forms.TextBox powiatZamieszkania;
		private System.Windows.Forms.Label powiatZamieszkaniaLabel;
		public System.Windows.Forms.TextBox gminaZamieszkania;
		private System.Windows.Forms.Label gminaZamieszkaniaLabel;
		private System.Windows.Forms.Label ulicaZamieszkaniaLabel;
		public System.Windows.Forms.TextBox ulicaZamieszkania;
		private System.Windows.Forms.Label numerDomuZamieszkaniaLabel;
		public System.Windows.Forms.TextBox numerDomuZamieszkania;
		private System.Windows.Forms.Label numerLokaluZamieszkaniaLabel;
		public System.Windows.Forms.TextBox numerLokaluZamieszkania;
		public System.Windows.Forms.TextBox miejscowoscZamieszkania;
		private System.Windows.Forms.Label miejscowoscZamieszkaniaLabel;
		private System.Windows.Forms.Label kodPocztowyZamieszkaniaLabel;
		public System.Windows.Forms.TextBox kodPocztowyZamieszkania;
		private System.Windows.Forms.Label pocztaZamieszkaniaLabel;
		public System.Windows.Forms.TextBox pocztaZamieszkania;
		private System.Windows.Forms.Label pocztaLabel;
		public System.Windows.Forms.TextBox    poczta;
		public System.Windows.Forms.TextBox    pesel;
		private System.Windows.Forms.Label peselLabel;
		public System.Windows.Forms.TextBox    miejscowosc;
		private System.Windows.Forms.Label miejscowoscLabel;
		public System.Windows.Forms.TextBox    imieOjca;
		private System.Windows.Forms.Label imieMatkiLabel;
		public System.Windows.Forms.TextBox    imieMatki;
		public System.Windows.Forms.DateTimePicker dataUrodzeniaDateTimePicker;
		private System.Windows.Forms.Label dataUrodzeniaLabel;
		private System.Windows.Forms.GroupBox daneFirmyGroupBox;
		private System.Windows.Forms.GroupBox adresFirmyGroupBox;
		private System.Windows.Forms.GroupBox adresZamieszkaniaGroupBox;
		private System.Windows.Forms.GroupBox dodatkoweDaneGroupBox;
		private System.Windows.Forms.Label imieOjcaLabel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Record being edited. Null until one is passed in or assigned, and the getter fills it in
		/// place, so a caller holding the same reference sees every edit once the property is read.
		/// </summary>
		private FENLETEC.Classes.DataBase.Uslugodawca uslugodawca = null;
		/// <summary>
		/// Reading is not free of side effects: each get overwrites the held record's fields with
		/// the current box contents. Assigning null clears the text boxes; the date picker keeps
		/// its value.
		/// </summary>
		public FENLETEC.Classes.DataBase.Uslugodawca Uslugodawca
		{
			get
			{
				ToUslugodawca();

				return uslugodawca;
			}
			set
			{
				uslugodawca = value;

				FromUslugodawca();
			}
		}

		public UslugodawcaControl() : this(null)
		{}

		/// <summary>
		/// InitializeComponent must run first, because FromUslugodawca writes into the controls it
		/// creates. The theme is applied last, after the boxes are filled.
		/// </summary>
		public UslugodawcaControl(FENLETEC.Classes.DataBase.Uslugodawca uslugodawca)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.uslugodawca = uslugodawca;

			FromUslugodawca();

			Theme.SetControlTheme(this);
		}

		/// <summary>
		/// Writing to the street, numbers, postal code or town boxes fires their TextChanged
		/// handlers, so AddressChanged runs several times while the boxes are filled.
		/// </summary>
		private void FromUslugodawca()
		{
			if (uslugodawca != null)
			{
				imie.Text = uslugodawca.Imie;
				nazwisko.Text = uslugodawca.Nazwisko;
				nazwa.Text = uslugodawca.Nazwa;
				ulica.Text = uslugodawca.Ulica;
				NumerDomu.Text = uslugodawca.NumerDomu;
				NumerLokalu.Text = uslugodawca.NumerLokalu;
				KodPocztowy.Text = uslugodawca.KodPocztowy;
				poczta.Text = uslugodawca.poczta;
				miejscowosc.Text = uslugodawca.Miejscowosc;
				gmina.Text = uslugodawca.Gmina;
				powiat.Text = uslugodawca.Powiat;
				wojewodztwo.Text = uslugodawca.Wojewodztwo;
				kraj.Text = uslugodawca.Kraj;
				// The stored Adres goes in after every box AddressChanged listens to, so the saved
				// combined address replaces the one just rebuilt. Moving this line above those
				// boxes would lose the saved value.
				adres.Text = uslugodawca.Adres;
				wojewodztwoZamieszkania.Text = uslugodawca.WojewodztwoZamieszkania;
				powiatZamieszkania.Text = uslugodawca.PowiatZamieszkania;
				gminaZamieszkania.Text = uslugodawca.GminaZamieszkania;
				ulicaZamieszkania.Text = uslugodawca.UlicaZamieszkania;
				numerDomuZamieszkania.Text = uslugodawca.NrDomuZamieszkania;
				numerLokaluZamieszkania.Text = uslugodawca.NrLokaluZamieszkania;
				miejscowoscZamieszkania.Text = uslugodawca.MiejscowoscZamieszkania;
				kodPocztowyZamieszkania.Text = uslugodawca.KodPocztowyZamieszkania;
				pocztaZamieszkania.Text = uslugodawca.PocztaZamieszkania;
				nip.Text = uslugodawca.NIP;
				regon.Text = uslugodawca.Regon;
				NumerKonta.Text = uslugodawca.NumerKonta;
				pesel.Text = uslugodawca.peselNotariusza;
				imieOjca.Text = uslugodawca.imieOjcaNotariusza;
				imieMatki.Text = uslugodawca.imieMatkiNotariusza;
				// DateTimePicker.Value throws ArgumentOutOfRangeException outside the picker's
				// MinDate..MaxDate range. A record whose date is DateTime.MinValue would fail
				// here, after the text boxes are already filled.
				dataUrodzeniaDateTimePicker.Value = uslugodawca.dataUrodzeniaNotariusza;
			}
			else
			{
				// Clearing the address boxes fires AddressChanged again. The adres box is cleared
				// explicitly afterwards so it ends empty.
				imie.Text = "";
				nazwisko.Text = "";
				nazwa.Text = "";
				ulica.Text = "";
				NumerDomu.Text = "";
				NumerLokalu.Text = "";
				KodPocztowy.Text = "";
				poczta.Text = "";
				miejscowosc.Text = "";
				gmina.Text = "";
				powiat.Text = "";
				wojewodztwo.Text = "";
				kraj.Text = "";
				adres.Text = "";
				wojewodztwoZamieszkania.Text = "";
				powiatZamieszkania.Text = "";
				gminaZamieszkania.Text = "";
				ulicaZamieszkania.Text = "";
				numerDomuZamieszkania.Text = "";
				numerLokaluZamieszkania.Text = "";
				miejscowoscZamieszkania.Text = "";
				kodPocztowyZamieszkania.Text = "";
				pocztaZamieszkania.Text = "";
				nip.Text = "";
				regon.Text = "";
				NumerKonta.Text = "";
				pesel.Text = "";
				imieOjca.Text = "";
				imieMatki.Text = "";
			}
		}

		/// <summary>
		/// Copies box text into the record field by field, the reverse of FromUslugodawca, and
		/// reads the date from the picker. Exceptions raised by the record's setters reach whoever
		/// read the Uslugodawca property.
		/// </summary>
		private void ToUslugodawca()
		{
			try
			{
				if (uslugodawca == null)
				{
					uslugodawca = new FENLETEC.Classes.DataBase.Uslugodawca();
				}

				uslugodawca.Imie = imie.Text;
				uslugodawca.Nazwisko = nazwisko.Text;
				uslugodawca.Nazwa = nazwa.Text;
				uslugodawca.Ulica = ulica.Text;
				uslugodawca.NumerDomu = NumerDomu.Text;
				uslugodawca.NumerLokalu = NumerLokalu.Text;
				uslugodawca.KodPocztowy = KodPocztowy.Text;
				uslugodawca.poczta = poczta.Text;
				uslugodawca.Miejscowosc = miejscowosc.Text;
				uslugodawca.Gmina = gmina.Text;
				uslugodawca.Powiat = powiat.Text;
				uslugodawca.Wojewodztwo = wojewodztwo.Text;
				uslugodawca.Kraj = kraj.Text;
				uslugodawca.Adres = adres.Text;
				uslugodawca.WojewodztwoZamieszkania = wojewodztwoZamieszkania.Text;
				uslugodawca.PowiatZamieszkania = powiatZamieszkania.Text;
				uslugodawca.GminaZamieszkania = gminaZamieszkania.Text;
				uslugodawca.UlicaZamieszkania = ulicaZamieszkania.Text;
				uslugodawca.NrDomuZamieszkania = numerDomuZamieszkania.Text;
				uslugodawca.NrLokaluZamieszkania = numerLokaluZamieszkania.Text;
				uslugodawca.MiejscowoscZamieszkania = miejscowoscZamieszkania.Text;
				uslugodawca.KodPocztowyZamieszkania = kodPocztowyZamieszkania.Text;
				uslugodawca.PocztaZamieszkania = pocztaZamieszkania.Text;
				uslugodawca.NIP = nip.Text;
				uslugodawca.Regon = regon.Text;
				uslugodawca.NumerKonta = NumerKonta.Text;
				uslugodawca.peselNotariusza = pesel.Text;
				uslugodawca.imieOjcaNotariusza = imieOjca.Text;
				uslugodawca.imieMatkiNotariusza = imieMatki.Text;
				uslugodawca.dataUrodzeniaNotariusza = dataUrodzeniaDateTimePicker.Value;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Checks the name, then the address, then NIP, and throws on the first one that is empty
		/// after trimming, so whitespace alone counts as empty. The Polish message names the field,
		/// and only one failure is reported per call.
		/// </summary>
		private void IsCorrect()
		{
			if (nazwa.Text.Trim().Length == 0)
			{
				throw new Exception("Pole 'Nazwa' musi być wypełnione");
			}
			if (adres.Text.Trim().Length == 0)
			{
				throw new Exception("Pole 'Adres' musi być wypełnione");
			}

			if (nip.Text.Trim().Length == 0)
			{
				throw new Exception("Pole 'NIP' musi być wypełnione");
			}
			
		}

		private void ulica_TextChanged(object sender, System.EventArgs e)
		{
			AddressChanged();
		}

		private void NumerDomu_TextChanged(object sender, System.EventArgs e)
		{
			AddressChanged();
		}

		private void NumerLokalu_TextChanged(object sender, System.EventArgs e)
		{
			AddressChanged();
		}

		private void KodPocztowy_TextChanged(object sender, System.EventArgs e)
		{
			AddressChanged();
		}

		private void miejscowosc_TextChanged(object sender, System.EventArgs e)
		{
			AddressChanged();
		}

		/// <summary>
		/// Rebuilds adres from scratch as "street house/flat, postcode town". Each part is appended
		/// untrimmed, and only when its trimmed text is non-empty. Example: "Długa", "5", "3",
		/// "00-001", "Warszawa" gives "Długa 5/3, 00-001 Warszawa". Anything typed by hand into
		/// adres is lost on the next change to any of the five source boxes; editing adres itself
		/// triggers nothing.
		/// </summary>
		private void AddressChanged()
		{
			adres.Text = "";

			if (ulica.Text.Trim().Length > 0)
			{
				adres.Text += ulica.Text;
			}
			if (NumerDomu.Text.Trim().Length > 0)
			{
				// The separator depends on whether anything is already in adres. With no street,
				// the house number starts the text with no leading space.
				if (adres.Text.Trim().Length > 0)
				{
					adres.Text += " " + NumerDomu.Text;
				}
				else
				{
					adres.Text += NumerDomu.Text;
				}
			}
			if (NumerLokalu.Text.Trim().Length > 0)
			{
				if (adres.Text.Trim().Length > 0)
				{
					// A slash joins the flat number only when there is a house number. Without
					// one, "Długa" and "3" give "Długa 3", and a flat number alone gives just "3".
					if (NumerDomu.Text.Trim().Length > 0)
					{
						adres.Text += "/" + NumerLokalu.Text;
					}
					else
					{
						adres.Text += " " + NumerLokalu.Text;
					}
				}
				else
				{
					adres.Text += NumerLokalu.Text;
				}
				
			}
			if (KodPocztowy.Text.Trim().Length > 0)
			{
				if (adres.Text.Trim().Length > 0)
				{
					// The comma goes only before the postal code. The town is joined with a space,
					// so a town without a postal code gives "Długa 5 Warszawa".
					adres.Text += ", " + KodPocztowy.Text;
				}
				else
				{
					adres.Text += KodPocztowy.Text;
				}
			}
			if (miejscowosc.Text.Trim().Length > 0)
			{
				if (adres.Text.Trim().Length > 0)
				{
					adres.Text += " " + miejscowosc.Text;
				}
				else
				{
					adres.Text += miejscowosc.Text;
				}
			}
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base class
		/// release the child controls.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.NumerKontaLabel = new System.Windows.Forms.Label();
			this.NumerKonta = new System.Windows.Forms.TextBox();
			this.RegonLabel = new System.Windows.Forms.Label();
			this.regon = new System.Windows.Forms.TextBox();
			this.NipLabel = new System.Windows.Forms.Label();
			this.nip = new System.Windows.Forms.TextBox();
			this.AdresLabel = new System.Windows.Forms.Label();
			this.adres = new System.Windows.Forms.TextBox();
			this.KrajLabel = new System.Windows.Forms.Label();
			this.WojewodztwoLabel = new System.Windows.Forms.Label();
			this.wojewodztwo = new System.Windows.Forms.TextBox();
			this.PowiatLabel = new System.Windows.Forms.Label();
			this.powiat = new System.Windows.Forms.TextBox();
			this.GminaLabel = new System.Windows.Forms.Label();
			this.KodPocztowyLabel = new System.Windows.Forms.Label();
			this.KodPocztowy = new System.Windows.Forms.TextBox();
			this.NumerDomuLabel = new System.Windows.Forms.Label();
			this.NumerDomu = new System.Windows.Forms.TextBox();
			this.UlicaLabel = new System.Windows.Forms.Label();
			this.ulica = new System.Windows.Forms.TextBox();
			this.nazwa = new System.Windows.Forms.TextBox();
			this.ImieLabel = new System.Windows.Forms.Label();
			this.NazwiskoLabel = new System.Windows.Forms.Label();
			this.nazwisko = new System.Windows.Forms.TextBox();
			this.imie = new System.Windows.Forms.TextBox();
			this.NazwaLabel = new System.Windows.Forms.Label();
			this.kraj = new System.Windows.Forms.TextBox();
			this.gmina = new System.Windows.Forms.TextBox();
			this.NumerLokaluLabel = new System.Windows.Forms.Label();
			this.NumerLokalu = new System.Windows.Forms.TextBox();
			this.pocztaLabel = new System.Windows.Forms.Label();
			this.poczta = new System.Windows.Forms.TextBox();
			this.skopiujDaneKancelariiButton = new System.Windows.Forms.Button();
			this.wojewodztwoZamieszkania = new System.Windows.Forms.TextBox();
			this.wojewodztwoZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.powiatZamieszkania = new System.Windows.Forms.TextBox();
			this.powiatZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.gminaZamieszkania = new System.Windows.Forms.TextBox();
			this.gminaZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.ulicaZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.ulicaZamieszkania = new System.Windows.Forms.TextBox();
			this.numerDomuZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.numerDomuZamieszkania = new System.Windows.Forms.TextBox();
			this.numerLokaluZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.numerLokaluZamieszkania = new System.Windows.Forms.TextBox();
			this.miejscowoscZamieszkania = new System.Windows.Forms.TextBox();
			this.miejscowoscZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.kodPocztowyZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.kodPocztowyZamieszkania = new System.Windows.Forms.TextBox();
			this.pocztaZamieszkaniaLabel = new System.Windows.Forms.Label();
			this.pocztaZamieszkania = new System.Windows.Forms.TextBox();
			this.pesel = new System.Windows.Forms.TextBox();
			this.peselLabel = new System.Windows.Forms.Label();
			this.imieOjca = new System.Windows.Forms.TextBox();
			this.imieMatkiLabel = new System.Windows.Forms.Label();
			this.imieMatki = new System.Windows.Forms.TextBox();
			this.miejscowosc = new System.Windows.Forms.TextBox();
			this.miejscowoscLabel = new System.Windows.Forms.Label();
			this.dataUrodzeniaDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.dataUrodzeniaLabel = new System.Windows.Forms.Label();
			this.daneFirmyGroupBox = new System.Windows.Forms.GroupBox();
			this.adresFirmyGroupBox = new System.Windows.Forms.GroupBox();
			this.adresZamieszkaniaGroupBox = new System.Windows.Forms.GroupBox();
			this.dodatkoweDaneGroupBox = new System.Windows.Forms.GroupBox();
			this.imieOjcaLabel = new System.Windows.Forms.Label();
			this.daneFirmyGroupBox.SuspendLayout();
			this.adresFirmyGroupBox.SuspendLayout();
			this.adresZamieszkaniaGroupBox.SuspendLayout();
			this.dodatkoweDaneGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// NumerKontaLabel
			// 
			this.NumerKontaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NumerKontaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NumerKontaLabel.Location = new System.Drawing.Point(5, 20);
			this.NumerKontaLabel.Name = "NumerKontaLabel";
			this.NumerKontaLabel.Size = new System.Drawing.Size(72, 20);
			this.NumerKontaLabel.TabIndex = 51;
			this.NumerKontaLabel.Text = "Numer konta";
			this.NumerKontaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NumerKonta
			// 
			this.NumerKonta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NumerKonta.Location = new System.Drawing.Point(85, 20);
			this.NumerKonta.MaxLength = 200;
			this.NumerKonta.Name = "NumerKonta";
			this.NumerKonta.Size = new System.Drawing.Size(480, 21);
			this.NumerKonta.TabIndex = 52;
			// 
			// RegonLabel
			// 
			this.RegonLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.RegonLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.RegonLabel.Location = new System.Drawing.Point(213, 44);
			this.RegonLabel.Name = "RegonLabel";
			this.RegonLabel.Size = new System.Drawing.Size(48, 20);
			this.RegonLabel.TabIndex = 55;
			this.RegonLabel.Text = "REGON";
			this.RegonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// regon
			// 
			this.regon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.regon.Location = new System.Drawing.Point(261, 44);
			this.regon.MaxLength = 15;
			this.regon.Name = "regon";
			this.regon.Size = new System.Drawing.Size(120, 21);
			this.regon.TabIndex = 56;
			// 
			// NipLabel
			// 
			this.NipLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NipLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NipLabel.Location = new System.Drawing.Point(5, 44);
			this.NipLabel.Name = "NipLabel";
			this.NipLabel.Size = new System.Drawing.Size(32, 20);
			this.NipLabel.TabIndex = 53;
			this.NipLabel.Text = "NIP";
			this.NipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nip
			// 
			this.nip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.nip.Location = new System.Drawing.Point(85, 44);
			this.nip.MaxLength = 15;
			this.nip.Name = "nip";
			this.nip.Size = new System.Drawing.Size(120, 21);
			this.nip.TabIndex = 54;
			// 
			// AdresLabel
			// 
			this.AdresLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.AdresLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.AdresLabel.Location = new System.Drawing.Point(6, 89);
			this.AdresLabel.Name = "AdresLabel";
			this.AdresLabel.Size = new System.Drawing.Size(40, 20);
			this.AdresLabel.TabIndex = 28;
			this.AdresLabel.Text = "Adres";
			this.AdresLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// adres
			// 
			this.adres.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.adres.Location = new System.Drawing.Point(86, 89);
			this.adres.MaxLength = 200;
			this.adres.Name = "adres";
			this.adres.Size = new System.Drawing.Size(480, 21);
			this.adres.TabIndex = 29;
			// 
			// KrajLabel
			// 
			this.KrajLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.KrajLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.KrajLabel.Location = new System.Drawing.Point(416, 65);
			this.KrajLabel.Name = "KrajLabel";
			this.KrajLabel.Size = new System.Drawing.Size(37, 20);
			this.KrajLabel.TabIndex = 26;
			this.KrajLabel.Text = "Kraj";
			this.KrajLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WojewodztwoLabel
			// 
			this.WojewodztwoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.WojewodztwoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.WojewodztwoLabel.Location = new System.Drawing.Point(6, 17);
			this.WojewodztwoLabel.Name = "WojewodztwoLabel";
			this.WojewodztwoLabel.Size = new System.Drawing.Size(80, 20);
			this.WojewodztwoLabel.TabIndex = 8;
			this.WojewodztwoLabel.Text = "Województwo";
			this.WojewodztwoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// wojewodztwo
			// 
			this.wojewodztwo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.wojewodztwo.Location = new System.Drawing.Point(86, 17);
			this.wojewodztwo.MaxLength = 50;
			this.wojewodztwo.Name = "wojewodztwo";
			this.wojewodztwo.Size = new System.Drawing.Size(120, 21);
			this.wojewodztwo.TabIndex = 9;
			// 
			// PowiatLabel
			// 
			this.PowiatLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.PowiatLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.PowiatLabel.Location = new System.Drawing.Point(221, 20);
			this.PowiatLabel.Name = "PowiatLabel";
			this.PowiatLabel.Size = new System.Drawing.Size(40, 20);
			this.PowiatLabel.TabIndex = 10;
			this.PowiatLabel.Text = "Powiat";
			this.PowiatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// powiat
			// 
			this.powiat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.powiat.Location = new System.Drawing.Point(262, 17);
			this.powiat.MaxLength = 50;
			this.powiat.Name = "powiat";
			this.powiat.Size = new System.Drawing.Size(120, 21);
			this.powiat.TabIndex = 11;
			// 
			// GminaLabel
			// 
			this.GminaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.GminaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.GminaLabel.Location = new System.Drawing.Point(405, 20);
			this.GminaLabel.Name = "GminaLabel";
			this.GminaLabel.Size = new System.Drawing.Size(40, 20);
			this.GminaLabel.TabIndex = 12;
			this.GminaLabel.Text = "Gmina";
			this.GminaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// KodPocztowyLabel
			// 
			this.KodPocztowyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.KodPocztowyLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.KodPocztowyLabel.Location = new System.Drawing.Point(6, 65);
			this.KodPocztowyLabel.Name = "KodPocztowyLabel";
			this.KodPocztowyLabel.Size = new System.Drawing.Size(80, 20);
			this.KodPocztowyLabel.TabIndex = 22;
			this.KodPocztowyLabel.Text = "Kod pocztowy";
			this.KodPocztowyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// KodPocztowy
			// 
			this.KodPocztowy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.KodPocztowy.Location = new System.Drawing.Point(86, 65);
			this.KodPocztowy.MaxLength = 6;
			this.KodPocztowy.Name = "KodPocztowy";
			this.KodPocztowy.Size = new System.Drawing.Size(40, 21);
			this.KodPocztowy.TabIndex = 23;
			this.KodPocztowy.TextChanged += new System.EventHandler(this.KodPocztowy_TextChanged);
			// 
			// NumerDomuLabel
			// 
			this.NumerDomuLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NumerDomuLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NumerDomuLabel.Location = new System.Drawing.Point(214, 41);
			this.NumerDomuLabel.Name = "NumerDomuLabel";
			this.NumerDomuLabel.Size = new System.Drawing.Size(48, 20);
			this.NumerDomuLabel.TabIndex = 16;
			this.NumerDomuLabel.Text = "Nr domu";
			this.NumerDomuLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NumerDomu
			// 
			this.NumerDomu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NumerDomu.Location = new System.Drawing.Point(262, 41);
			this.NumerDomu.MaxLength = 10;
			this.NumerDomu.Name = "NumerDomu";
			this.NumerDomu.Size = new System.Drawing.Size(32, 21);
			this.NumerDomu.TabIndex = 17;
			this.NumerDomu.TextChanged += new System.EventHandler(this.NumerDomu_TextChanged);
			// 
			// UlicaLabel
			// 
			this.UlicaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.UlicaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.UlicaLabel.Location = new System.Drawing.Point(6, 41);
			this.UlicaLabel.Name = "UlicaLabel";
			this.UlicaLabel.Size = new System.Drawing.Size(32, 20);
			this.UlicaLabel.TabIndex = 14;
			this.UlicaLabel.Text = "Ulica";
			this.UlicaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ulica
			// 
			this.ulica.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ulica.Location = new System.Drawing.Point(86, 41);
			this.ulica.MaxLength = 50;
			this.ulica.Name = "ulica";
			this.ulica.Size = new System.Drawing.Size(120, 21);
			this.ulica.TabIndex = 15;
			this.ulica.TextChanged += new System.EventHandler(this.ulica_TextChanged);
			// 
			// nazwa
			// 
			this.nazwa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.nazwa.Location = new System.Drawing.Point(86, 41);
			this.nazwa.MaxLength = 200;
			this.nazwa.Name = "nazwa";
			this.nazwa.Size = new System.Drawing.Size(480, 21);
			this.nazwa.TabIndex = 6;
			// 
			// ImieLabel
			// 
			this.ImieLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ImieLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ImieLabel.Location = new System.Drawing.Point(6, 17);
			this.ImieLabel.Name = "ImieLabel";
			this.ImieLabel.Size = new System.Drawing.Size(43, 20);
			this.ImieLabel.TabIndex = 1;
			this.ImieLabel.Text = "Imię";
			this.ImieLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NazwiskoLabel
			// 
			this.NazwiskoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NazwiskoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NazwiskoLabel.Location = new System.Drawing.Point(318, 17);
			this.NazwiskoLabel.Name = "NazwiskoLabel";
			this.NazwiskoLabel.Size = new System.Drawing.Size(56, 20);
			this.NazwiskoLabel.TabIndex = 3;
			this.NazwiskoLabel.Text = "Nazwisko";
			this.NazwiskoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nazwisko
			// 
			this.nazwisko.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.nazwisko.Location = new System.Drawing.Point(374, 17);
			this.nazwisko.MaxLength = 100;
			this.nazwisko.Name = "nazwisko";
			this.nazwisko.Size = new System.Drawing.Size(192, 21);
			this.nazwisko.TabIndex = 4;
			// 
			// imie
			// 
			this.imie.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.imie.Location = new System.Drawing.Point(86, 17);
			this.imie.MaxLength = 100;
			this.imie.Name = "imie";
			this.imie.Size = new System.Drawing.Size(168, 21);
			this.imie.TabIndex = 2;
			// 
			// NazwaLabel
			// 
			this.NazwaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NazwaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NazwaLabel.Location = new System.Drawing.Point(6, 41);
			this.NazwaLabel.Name = "NazwaLabel";
			this.NazwaLabel.Size = new System.Drawing.Size(43, 20);
			this.NazwaLabel.TabIndex = 5;
			this.NazwaLabel.Text = "Nazwa";
			this.NazwaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// kraj
			// 
			this.kraj.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.kraj.Location = new System.Drawing.Point(446, 65);
			this.kraj.MaxLength = 50;
			this.kraj.Name = "kraj";
			this.kraj.Size = new System.Drawing.Size(120, 21);
			this.kraj.TabIndex = 27;
			// 
			// gmina
			// 
			this.gmina.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gmina.Location = new System.Drawing.Point(446, 17);
			this.gmina.MaxLength = 50;
			this.gmina.Name = "gmina";
			this.gmina.Size = new System.Drawing.Size(120, 21);
			this.gmina.TabIndex = 13;
			// 
			// NumerLokaluLabel
			// 
			this.NumerLokaluLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NumerLokaluLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.NumerLokaluLabel.Location = new System.Drawing.Point(294, 41);
			this.NumerLokaluLabel.Name = "NumerLokaluLabel";
			this.NumerLokaluLabel.Size = new System.Drawing.Size(56, 20);
			this.NumerLokaluLabel.TabIndex = 18;
			this.NumerLokaluLabel.Text = "Nr lokalu";
			this.NumerLokaluLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NumerLokalu
			// 
			this.NumerLokalu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.NumerLokalu.Location = new System.Drawing.Point(350, 41);
			this.NumerLokalu.MaxLength = 10;
			this.NumerLokalu.Name = "NumerLokalu";
			this.NumerLokalu.Size = new System.Drawing.Size(32, 21);
			this.NumerLokalu.TabIndex = 19;
			this.NumerLokalu.TextChanged += new System.EventHandler(this.NumerLokalu_TextChanged);
			// 
			// pocztaLabel
			// 
			this.pocztaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.pocztaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pocztaLabel.Location = new System.Drawing.Point(222, 65);
			this.pocztaLabel.Name = "pocztaLabel";
			this.pocztaLabel.Size = new System.Drawing.Size(40, 20);
			this.pocztaLabel.TabIndex = 24;
			this.pocztaLabel.Text = "Poczta";
			this.pocztaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// poczta
			// 
			this.poczta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.poczta.Location = new System.Drawing.Point(262, 65);
			this.poczta.MaxLength = 100;
			this.poczta.Name = "poczta";
			this.poczta.Size = new System.Drawing.Size(120, 21);
			this.poczta.TabIndex = 25;
			// 
			// skopiujDaneKancelariiButton
			// 
			this.skopiujDaneKancelariiButton.Location = new System.Drawing.Point(210, 193);
			this.skopiujDaneKancelariiButton.Name = "skopiujDaneKancelariiButton";
			this.skopiujDaneKancelariiButton.Size = new System.Drawing.Size(191, 24);
			this.skopiujDaneKancelariiButton.TabIndex = 31;
			this.skopiujDaneKancelariiButton.Text = "Skopiuj dane kancelarii";
			this.skopiujDaneKancelariiButton.Click += new System.EventHandler(this.skopiujDaneKancelariiButton_Click);
			// 
			// wojewodztwoZamieszkania
			// 
			this.wojewodztwoZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.wojewodztwoZamieszkania.Location = new System.Drawing.Point(85, 20);
			this.wojewodztwoZamieszkania.MaxLength = 50;
			this.wojewodztwoZamieszkania.Name = "wojewodztwoZamieszkania";
			this.wojewodztwoZamieszkania.Size = new System.Drawing.Size(120, 21);
			this.wojewodztwoZamieszkania.TabIndex = 33;
			// 
			// wojewodztwoZamieszkaniaLabel
			// 
			this.wojewodztwoZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.wojewodztwoZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.wojewodztwoZamieszkaniaLabel.Location = new System.Drawing.Point(5, 20);
			this.wojewodztwoZamieszkaniaLabel.Name = "wojewodztwoZamieszkaniaLabel";
			this.wojewodztwoZamieszkaniaLabel.Size = new System.Drawing.Size(80, 20);
			this.wojewodztwoZamieszkaniaLabel.TabIndex = 32;
			this.wojewodztwoZamieszkaniaLabel.Text = "Województwo";
			this.wojewodztwoZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// powiatZamieszkania
			// 
			this.powiatZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.powiatZamieszkania.Location = new System.Drawing.Point(261, 20);
			this.powiatZamieszkania.MaxLength = 50;
			this.powiatZamieszkania.Name = "powiatZamieszkania";
			this.powiatZamieszkania.Size = new System.Drawing.Size(120, 21);
			this.powiatZamieszkania.TabIndex = 35;
			// 
			// powiatZamieszkaniaLabel
			// 
			this.powiatZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.powiatZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.powiatZamieszkaniaLabel.Location = new System.Drawing.Point(221, 20);
			this.powiatZamieszkaniaLabel.Name = "powiatZamieszkaniaLabel";
			this.powiatZamieszkaniaLabel.Size = new System.Drawing.Size(40, 20);
			this.powiatZamieszkaniaLabel.TabIndex = 34;
			this.powiatZamieszkaniaLabel.Text = "Powiat";
			this.powiatZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gminaZamieszkania
			// 
			this.gminaZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gminaZamieszkania.Location = new System.Drawing.Point(445, 20);
			this.gminaZamieszkania.MaxLength = 50;
			this.gminaZamieszkania.Name = "gminaZamieszkania";
			this.gminaZamieszkania.Size = new System.Drawing.Size(120, 21);
			this.gminaZamieszkania.TabIndex = 37;
			// 
			// gminaZamieszkaniaLabel
			// 
			this.gminaZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.gminaZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gminaZamieszkaniaLabel.Location = new System.Drawing.Point(405, 20);
			this.gminaZamieszkaniaLabel.Name = "gminaZamieszkaniaLabel";
			this.gminaZamieszkaniaLabel.Size = new System.Drawing.Size(40, 20);
			this.gminaZamieszkaniaLabel.TabIndex = 36;
			this.gminaZamieszkaniaLabel.Text = "Gmina";
			this.gminaZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ulicaZamieszkaniaLabel
			// 
			this.ulicaZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ulicaZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ulicaZamieszkaniaLabel.Location = new System.Drawing.Point(5, 44);
			this.ulicaZamieszkaniaLabel.Name = "ulicaZamieszkaniaLabel";
			this.ulicaZamieszkaniaLabel.Size = new System.Drawing.Size(32, 20);
			this.ulicaZamieszkaniaLabel.TabIndex = 38;
			this.ulicaZamieszkaniaLabel.Text = "Ulica";
			this.ulicaZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ulicaZamieszkania
			// 
			this.ulicaZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ulicaZamieszkania.Location = new System.Drawing.Point(85, 44);
			this.ulicaZamieszkania.MaxLength = 50;
			this.ulicaZamieszkania.Name = "ulicaZamieszkania";
			this.ulicaZamieszkania.Size = new System.Drawing.Size(120, 21);
			this.ulicaZamieszkania.TabIndex = 39;
			// 
			// numerDomuZamieszkaniaLabel
			// 
			this.numerDomuZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.numerDomuZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.numerDomuZamieszkaniaLabel.Location = new System.Drawing.Point(213, 44);
			this.numerDomuZamieszkaniaLabel.Name = "numerDomuZamieszkaniaLabel";
			this.numerDomuZamieszkaniaLabel.Size = new System.Drawing.Size(48, 20);
			this.numerDomuZamieszkaniaLabel.TabIndex = 40;
			this.numerDomuZamieszkaniaLabel.Text = "Nr domu";
			this.numerDomuZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numerDomuZamieszkania
			// 
			this.numerDomuZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.numerDomuZamieszkania.Location = new System.Drawing.Point(261, 44);
			this.numerDomuZamieszkania.MaxLength = 10;
			this.numerDomuZamieszkania.Name = "numerDomuZamieszkania";
			this.numerDomuZamieszkania.Size = new System.Drawing.Size(32, 21);
			this.numerDomuZamieszkania.TabIndex = 41;
			// 
			// numerLokaluZamieszkaniaLabel
			// 
			this.numerLokaluZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.numerLokaluZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.numerLokaluZamieszkaniaLabel.Location = new System.Drawing.Point(293, 44);
			this.numerLokaluZamieszkaniaLabel.Name = "numerLokaluZamieszkaniaLabel";
			this.numerLokaluZamieszkaniaLabel.Size = new System.Drawing.Size(56, 20);
			this.numerLokaluZamieszkaniaLabel.TabIndex = 42;
			this.numerLokaluZamieszkaniaLabel.Text = "Nr lokalu";
			this.numerLokaluZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numerLokaluZamieszkania
			// 
			this.numerLokaluZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.numerLokaluZamieszkania.Location = new System.Drawing.Point(349, 44);
			this.numerLokaluZamieszkania.MaxLength = 10;
			this.numerLokaluZamieszkania.Name = "numerLokaluZamieszkania";
			this.numerLokaluZamieszkania.Size = new System.Drawing.Size(32, 21);
			this.numerLokaluZamieszkania.TabIndex = 43;
			// 
			// miejscowoscZamieszkania
			// 
			this.miejscowoscZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.miejscowoscZamieszkania.Location = new System.Drawing.Point(445, 44);
			this.miejscowoscZamieszkania.MaxLength = 50;
			this.miejscowoscZamieszkania.Name = "miejscowoscZamieszkania";
			this.miejscowoscZamieszkania.Size = new System.Drawing.Size(120, 21);
			this.miejscowoscZamieszkania.TabIndex = 45;
			// 
			// miejscowoscZamieszkaniaLabel
			// 
			this.miejscowoscZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.miejscowoscZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.miejscowoscZamieszkaniaLabel.Location = new System.Drawing.Point(381, 44);
			this.miejscowoscZamieszkaniaLabel.Name = "miejscowoscZamieszkaniaLabel";
			this.miejscowoscZamieszkaniaLabel.Size = new System.Drawing.Size(72, 20);
			this.miejscowoscZamieszkaniaLabel.TabIndex = 44;
			this.miejscowoscZamieszkaniaLabel.Text = "Miejscowość";
			this.miejscowoscZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// kodPocztowyZamieszkaniaLabel
			// 
			this.kodPocztowyZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.kodPocztowyZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.kodPocztowyZamieszkaniaLabel.Location = new System.Drawing.Point(5, 68);
			this.kodPocztowyZamieszkaniaLabel.Name = "kodPocztowyZamieszkaniaLabel";
			this.kodPocztowyZamieszkaniaLabel.Size = new System.Drawing.Size(80, 20);
			this.kodPocztowyZamieszkaniaLabel.TabIndex = 46;
			this.kodPocztowyZamieszkaniaLabel.Text = "Kod pocztowy";
			this.kodPocztowyZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// kodPocztowyZamieszkania
			// 
			this.kodPocztowyZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.kodPocztowyZamieszkania.Location = new System.Drawing.Point(85, 68);
			this.kodPocztowyZamieszkania.MaxLength = 6;
			this.kodPocztowyZamieszkania.Name = "kodPocztowyZamieszkania";
			this.kodPocztowyZamieszkania.Size = new System.Drawing.Size(40, 21);
			this.kodPocztowyZamieszkania.TabIndex = 47;
			// 
			// pocztaZamieszkaniaLabel
			// 
			this.pocztaZamieszkaniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.pocztaZamieszkaniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pocztaZamieszkaniaLabel.Location = new System.Drawing.Point(221, 68);
			this.pocztaZamieszkaniaLabel.Name = "pocztaZamieszkaniaLabel";
			this.pocztaZamieszkaniaLabel.Size = new System.Drawing.Size(40, 20);
			this.pocztaZamieszkaniaLabel.TabIndex = 48;
			this.pocztaZamieszkaniaLabel.Text = "Poczta";
			this.pocztaZamieszkaniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pocztaZamieszkania
			// 
			this.pocztaZamieszkania.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.pocztaZamieszkania.Location = new System.Drawing.Point(261, 68);
			this.pocztaZamieszkania.MaxLength = 50;
			this.pocztaZamieszkania.Name = "pocztaZamieszkania";
			this.pocztaZamieszkania.Size = new System.Drawing.Size(120, 21);
			this.pocztaZamieszkania.TabIndex = 49;
			// 
			// pesel
			// 
			this.pesel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.pesel.Location = new System.Drawing.Point(445, 44);
			this.pesel.MaxLength = 15;
			this.pesel.Name = "pesel";
			this.pesel.Size = new System.Drawing.Size(120, 21);
			this.pesel.TabIndex = 58;
			// 
			// peselLabel
			// 
			this.peselLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.peselLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.peselLabel.Location = new System.Drawing.Point(405, 44);
			this.peselLabel.Name = "peselLabel";
			this.peselLabel.Size = new System.Drawing.Size(48, 20);
			this.peselLabel.TabIndex = 57;
			this.peselLabel.Text = "PESEL";
			this.peselLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imieOjca
			// 
			this.imieOjca.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.imieOjca.Location = new System.Drawing.Point(85, 68);
			this.imieOjca.MaxLength = 15;
			this.imieOjca.Name = "imieOjca";
			this.imieOjca.Size = new System.Drawing.Size(120, 21);
			this.imieOjca.TabIndex = 60;
			// 
			// imieMatkiLabel
			// 
			this.imieMatkiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.imieMatkiLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.imieMatkiLabel.Location = new System.Drawing.Point(206, 68);
			this.imieMatkiLabel.Name = "imieMatkiLabel";
			this.imieMatkiLabel.Size = new System.Drawing.Size(65, 20);
			this.imieMatkiLabel.TabIndex = 61;
			this.imieMatkiLabel.Text = "Imię Matki";
			this.imieMatkiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imieMatki
			// 
			this.imieMatki.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.imieMatki.Location = new System.Drawing.Point(261, 68);
			this.imieMatki.MaxLength = 15;
			this.imieMatki.Name = "imieMatki";
			this.imieMatki.Size = new System.Drawing.Size(120, 21);
			this.imieMatki.TabIndex = 62;
			// 
			// miejscowosc
			// 
			this.miejscowosc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.miejscowosc.Location = new System.Drawing.Point(446, 41);
			this.miejscowosc.MaxLength = 50;
			this.miejscowosc.Name = "miejscowosc";
			this.miejscowosc.Size = new System.Drawing.Size(120, 21);
			this.miejscowosc.TabIndex = 21;
			this.miejscowosc.TextChanged += new System.EventHandler(this.miejscowosc_TextChanged);
			// 
			// miejscowoscLabel
			// 
			this.miejscowoscLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.miejscowoscLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.miejscowoscLabel.Location = new System.Drawing.Point(382, 41);
			this.miejscowoscLabel.Name = "miejscowoscLabel";
			this.miejscowoscLabel.Size = new System.Drawing.Size(72, 20);
			this.miejscowoscLabel.TabIndex = 20;
			this.miejscowoscLabel.Text = "Miejscowość";
			this.miejscowoscLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataUrodzeniaDateTimePicker
			// 
			this.dataUrodzeniaDateTimePicker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.dataUrodzeniaDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataUrodzeniaDateTimePicker.Location = new System.Drawing.Point(445, 68);
			this.dataUrodzeniaDateTimePicker.Name = "dataUrodzeniaDateTimePicker";
			this.dataUrodzeniaDateTimePicker.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dataUrodzeniaDateTimePicker.Size = new System.Drawing.Size(120, 21);
			this.dataUrodzeniaDateTimePicker.TabIndex = 64;
			// 
			// dataUrodzeniaLabel
			// 
			this.dataUrodzeniaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.dataUrodzeniaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dataUrodzeniaLabel.Location = new System.Drawing.Point(405, 68);
			this.dataUrodzeniaLabel.Name = "dataUrodzeniaLabel";
			this.dataUrodzeniaLabel.Size = new System.Drawing.Size(48, 20);
			this.dataUrodzeniaLabel.TabIndex = 63;
			this.dataUrodzeniaLabel.Text = "Data ur.";
			this.dataUrodzeniaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// daneFirmyGroupBox
			// 
			this.daneFirmyGroupBox.Controls.Add(this.imie);
			this.daneFirmyGroupBox.Controls.Add(this.NazwaLabel);
			this.daneFirmyGroupBox.Controls.Add(this.nazwisko);
			this.daneFirmyGroupBox.Controls.Add(this.NazwiskoLabel);
			this.daneFirmyGroupBox.Controls.Add(this.ImieLabel);
			this.daneFirmyGroupBox.Controls.Add(this.nazwa);
			this.daneFirmyGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.daneFirmyGroupBox.ForeColor = System.Drawing.Color.OrangeRed;
			this.daneFirmyGroupBox.Location = new System.Drawing.Point(3, 3);
			this.daneFirmyGroupBox.Name = "daneFirmyGroupBox";
			this.daneFirmyGroupBox.Size = new System.Drawing.Size(570, 70);
			this.daneFirmyGroupBox.TabIndex = 65;
			this.daneFirmyGroupBox.TabStop = false;
			this.daneFirmyGroupBox.Text = "Dane firmy";
			// 
			// adresFirmyGroupBox
			// 
			this.adresFirmyGroupBox.Controls.Add(this.kraj);
			this.adresFirmyGroupBox.Controls.Add(this.miejscowosc);
			this.adresFirmyGroupBox.Controls.Add(this.wojewodztwo);
			this.adresFirmyGroupBox.Controls.Add(this.miejscowoscLabel);
			this.adresFirmyGroupBox.Controls.Add(this.poczta);
			this.adresFirmyGroupBox.Controls.Add(this.pocztaLabel);
			this.adresFirmyGroupBox.Controls.Add(this.ulica);
			this.adresFirmyGroupBox.Controls.Add(this.UlicaLabel);
			this.adresFirmyGroupBox.Controls.Add(this.NumerDomu);
			this.adresFirmyGroupBox.Controls.Add(this.NumerDomuLabel);
			this.adresFirmyGroupBox.Controls.Add(this.KodPocztowy);
			this.adresFirmyGroupBox.Controls.Add(this.KodPocztowyLabel);
			this.adresFirmyGroupBox.Controls.Add(this.GminaLabel);
			this.adresFirmyGroupBox.Controls.Add(this.powiat);
			this.adresFirmyGroupBox.Controls.Add(this.PowiatLabel);
			this.adresFirmyGroupBox.Controls.Add(this.WojewodztwoLabel);
			this.adresFirmyGroupBox.Controls.Add(this.KrajLabel);
			this.adresFirmyGroupBox.Controls.Add(this.adres);
			this.adresFirmyGroupBox.Controls.Add(this.AdresLabel);
			this.adresFirmyGroupBox.Controls.Add(this.NumerLokalu);
			this.adresFirmyGroupBox.Controls.Add(this.NumerLokaluLabel);
			this.adresFirmyGroupBox.Controls.Add(this.gmina);
			this.adresFirmyGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.adresFirmyGroupBox.ForeColor = System.Drawing.Color.OrangeRed;
			this.adresFirmyGroupBox.Location = new System.Drawing.Point(3, 74);
			this.adresFirmyGroupBox.Name = "adresFirmyGroupBox";
			this.adresFirmyGroupBox.Size = new System.Drawing.Size(570, 117);
			this.adresFirmyGroupBox.TabIndex = 66;
			this.adresFirmyGroupBox.TabStop = false;
			this.adresFirmyGroupBox.Text = "Adres firmy";
			// 
			// adresZamieszkaniaGroupBox
			// 
			this.adresZamieszkaniaGroupBox.Controls.Add(this.miejscowoscZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.powiatZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.pocztaZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.pocztaZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.wojewodztwoZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.kodPocztowyZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.wojewodztwoZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.kodPocztowyZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.miejscowoscZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.powiatZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.gminaZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.numerLokaluZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.gminaZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.numerLokaluZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.ulicaZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.numerDomuZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.ulicaZamieszkania);
			this.adresZamieszkaniaGroupBox.Controls.Add(this.numerDomuZamieszkaniaLabel);
			this.adresZamieszkaniaGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.adresZamieszkaniaGroupBox.ForeColor = System.Drawing.Color.OrangeRed;
			this.adresZamieszkaniaGroupBox.Location = new System.Drawing.Point(3, 197);
			this.adresZamieszkaniaGroupBox.Name = "adresZamieszkaniaGroupBox";
			this.adresZamieszkaniaGroupBox.Size = new System.Drawing.Size(570, 92);
			this.adresZamieszkaniaGroupBox.TabIndex = 67;
			this.adresZamieszkaniaGroupBox.TabStop = false;
			this.adresZamieszkaniaGroupBox.Text = "Adres zamieszkania";
			// 
			// dodatkoweDaneGroupBox
			// 
			this.dodatkoweDaneGroupBox.Controls.Add(this.imieOjcaLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.dataUrodzeniaDateTimePicker);
			this.dodatkoweDaneGroupBox.Controls.Add(this.pesel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.NumerKonta);
			this.dodatkoweDaneGroupBox.Controls.Add(this.dataUrodzeniaLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.imieMatki);
			this.dodatkoweDaneGroupBox.Controls.Add(this.imieMatkiLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.NumerKontaLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.imieOjca);
			this.dodatkoweDaneGroupBox.Controls.Add(this.RegonLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.peselLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.regon);
			this.dodatkoweDaneGroupBox.Controls.Add(this.NipLabel);
			this.dodatkoweDaneGroupBox.Controls.Add(this.nip);
			this.dodatkoweDaneGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.dodatkoweDaneGroupBox.ForeColor = System.Drawing.Color.OrangeRed;
			this.dodatkoweDaneGroupBox.Location = new System.Drawing.Point(3, 288);
			this.dodatkoweDaneGroupBox.Name = "dodatkoweDaneGroupBox";
			this.dodatkoweDaneGroupBox.Size = new System.Drawing.Size(570, 92);
			this.dodatkoweDaneGroupBox.TabIndex = 67;
			this.dodatkoweDaneGroupBox.TabStop = false;
			this.dodatkoweDaneGroupBox.Text = "Dodatkowe dane";
			// 
			// imieOjcaLabel
			// 
			this.imieOjcaLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.imieOjcaLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.imieOjcaLabel.Location = new System.Drawing.Point(6, 67);
			this.imieOjcaLabel.Name = "imieOjcaLabel";
			this.imieOjcaLabel.Size = new System.Drawing.Size(73, 20);
			this.imieOjcaLabel.TabIndex = 65;
			this.imieOjcaLabel.Text = "Imię Ojca";
			this.imieOjcaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UslugodawcaControl
			// 
			this.Controls.Add(this.skopiujDaneKancelariiButton);
			this.Controls.Add(this.adresZamieszkaniaGroupBox);
			this.Controls.Add(this.dodatkoweDaneGroupBox);
			this.Controls.Add(this.daneFirmyGroupBox);
			this.Controls.Add(this.adresFirmyGroupBox);
			this.Name = "UslugodawcaControl";
			this.Size = new System.Drawing.Size(576, 383);
			this.daneFirmyGroupBox.ResumeLayout(false);
			this.daneFirmyGroupBox.PerformLayout();
			this.adresFirmyGroupBox.ResumeLayout(false);
			this.adresFirmyGroupBox.PerformLayout();
			this.adresZamieszkaniaGroupBox.ResumeLayout(false);
			this.adresZamieszkaniaGroupBox.PerformLayout();
			this.dodatkoweDaneGroupBox.ResumeLayout(false);
			this.dodatkoweDaneGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the nine company-address parts into the matching residence boxes. Country and the
		/// combined address have no residence box and are not copied. The residence boxes have no
		/// TextChanged handlers, so nothing else is recomputed, and any residence values already
		/// entered are overwritten without asking.
		/// </summary>
		private void skopiujDaneKancelariiButton_Click(object sender, System.EventArgs e)
		{
			wojewodztwoZamieszkania.Text = wojewodztwo.Text;
			powiatZamieszkania.Text = powiat.Text;
			gminaZamieszkania.Text = gmina.Text;
			ulicaZamieszkania.Text = ulica.Text;
			numerDomuZamieszkania.Text = NumerDomu.Text;
			numerLokaluZamieszkania.Text = NumerLokalu.Text;
			miejscowoscZamieszkania.Text = miejscowosc.Text;
			kodPocztowyZamieszkania.Text = KodPocztowy.Text;
			pocztaZamieszkania.Text = poczta.Text;
		}
	}
}
