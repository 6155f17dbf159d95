/*
 * Runs a modal dialog that edits one fee entry (ElOplata). The ElOplata constructor copies the
 * given fee into Oplata, the Load handler fills the controls from it, and Potwierdz_Click writes
 * the edited values back into Oplata for the caller to read. Picking a fee kind in the combo box
 * calls showFeeForm, which brings that kind's group box to the front. The Oblicz button calls
 * calcFee, which runs one calc method per kind and puts the result in kwotaTextBox. The calc
 * methods and the radio-button handlers share mGrupa and mStawka, and Potwierdz_Click saves them
 * as the fee's tax group and rate, so whichever of them ran last decides what is stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Doc;
using FENLETEC.Edytor.Tools;

namespace FENLETEC.Edytor.Oplaty
{
	public class OplataEdycjaForm : Form
	{
		/// <summary>
		/// Only ever compared with -1 in showFeeForm. While it keeps this initial value,
		/// showFeeForm seeds the subject-value fields and syncs mStawka and mGrupa from the radio
		/// buttons.
		/// </summary>
		private int mLoadedFeeId = -1;

		/// <summary>
		/// Subject value that showFeeForm copies into the field of the chosen kind. The Load
		/// handler sets it from Oplata.SubjectValue.
		/// </summary>
		private decimal wartoscPrzedmiotu = 0;

		/// <summary>
		/// Tax group that Potwierdz_Click saves as TexGrupa: 1, 2 or 3 for the gift groups, and -1
		/// where no group applies.
		/// </summary>
		private int mGrupa = -1;

		/// <summary>
		/// Rate in percent that Potwierdz_Click saves as TaxStawka for PCC and VAT fees. A value of
		/// -1 marks the VAT "zw" choice or no rate, and 0 marks the 0% VAT rate or a fixed PCC
		/// amount.
		/// </summary>
		private double mStawka = -1;

		/// <summary>
		/// Working copy of the fee being edited. Potwierdz_Click writes into it, so the caller
		/// reads the result from here once the dialog returns OK.
		/// </summary>
		public ElOplata Oplata;

		private decimal mSubjectValue;

		private Button button2;

		private Label label4;

		private GroupBox oplataSkarbowaG;

		private Label label5;

		private GroupBox groupBox1;

		private GroupBox groupBox8;

		private GroupBox groupBox9;

		private RichTextBox richTextBox1;

		private Button button3;

		private GroupBox oplataSadowaG;

		private Label label6;

		private GroupBox podatekCCG;

		private Label label7;

		private FENLETEC.Controls.Common.PriceTextBox wartSkarbT;

		private Label label8;

		private Label UwagiLabel;

		private TextBox uwagiTextBox;

		private Label rodzajOplatlabel;

		private GroupBox vatG;

		private GroupBox darowiznaG;

		private Label label9;

		private GroupBox taksaG;

		private GroupBox oplataZaKWG;

		private FENLETEC.Controls.Common.PriceTextBox skarbT;

		private Label label12;

		private TextBox wartVatT;

		private RadioButton dwVatR;

		private RadioButton sVatR;

		private RadioButton zrVatR;

		private RadioButton zwVatR;

		private ComboBox rodzajOplatyComboBox;

		private FENLETEC.Controls.Common.PriceTextBox kwotaTextBox;

		private FENLETEC.Controls.Common.PriceTextBox sadT;

		private RadioButton stSadR;

		private RadioButton progSadR;

		private Label label11;

		private FENLETEC.Controls.Common.PriceTextBox wartSadT;

		private TextBox stKWT;

		private Label label13;

		private FENLETEC.Controls.Common.PriceTextBox wartPodatekCCT;

		private TextBox wartKWT;

		private FENLETEC.Controls.Common.PriceTextBox wartDarowiznaT;

		private FENLETEC.Controls.Common.PriceTextBox wartTaksaT;

		private Button button11;

		private Button PotwierdzButton;

		private RadioButton stKWR;

		private RadioButton innaKWR;

		private TextBox innaKWT;

		private CheckBox jpSadR;

		private CheckBox jdzSadR;

		private CheckBox jdwSadR;

		private RadioButton tgDarowiznaR;

		private RadioButton dgDarowiznaR;

		private RadioButton pgDarowiznaR;

		private RadioButton p10TaksaR;

		private RadioButton p4TaksaR;

		private RadioButton p2TaksaR;

		private RadioButton normTaksaR;

		private RadioButton jPCCR;

		private RadioButton dwPCCR;

		private RadioButton innaPCCR;

		private FENLETEC.Controls.Common.PriceTextBox innaPCCT;

		private Button calculateB;

		private RadioButton stalaPCCR;

		private Button button4;

		private CheckBox kwWolnaSDCheckBox;

		private FENLETEC.Controls.Common.PriceTextBox kwWolnaSDPTextBox;

		private Container components = null;

		/// <summary>
		/// Builds only the controls and does not assign Oplata. The caller must set Oplata before
		/// the form loads, because the Load handler and Potwierdz_Click both read it.
		/// </summary>
		public OplataEdycjaForm(string bookMkName)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Copies each listed field of eo into a new ElOplata, so edits land on the copy and not on
		/// eo. The two ranges are taken through Duplicate rather than by reference, and only when
		/// they are not null.
		/// </summary>
		public OplataEdycjaForm(ElOplata eo)
		{
			this.InitializeComponent();
			this.Oplata = new ElOplata();
			this.Oplata.Type = eo.Type;
			this.Oplata.Rodzaj = eo.Rodzaj;
			if (eo.TextRange != null)
			{
				this.Oplata.TextRange = eo.TextRange.Duplicate;
			}
			if (eo.KwotaRange != null)
			{
				this.Oplata.KwotaRange = eo.KwotaRange.Duplicate;
			}
			this.Oplata.TextRtf = eo.TextRtf;
			this.Oplata.Nr = eo.Nr;
			this.Oplata.Gr = eo.Gr;
			this.Oplata.Uwagi = eo.Uwagi;
			this.Oplata.TextFontName = eo.TextFontName;
			this.Oplata.HasHead = eo.HasHead;
			this.Oplata.SubjectValue = eo.SubjectValue;
			this.Oplata.TexGrupa = eo.TexGrupa;
			this.Oplata.TaxStawka = eo.TaxStawka;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the controls. The seven per-kind group boxes all sit at about (8,72) with size
		/// 635x88, so only the one brought to the front by showFeeForm is seen. The defaults are
		/// stSadR, pgDarowiznaR, dwVatR, dwPCCR, normTaksaR and stKWR, and skarbT and sadT start at
		/// 15. PotwierdzButton is the AcceptButton with result OK, and button2 is the CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			this.rodzajOplatlabel = new Label();
			this.UwagiLabel = new Label();
			this.uwagiTextBox = new TextBox();
			this.kwotaTextBox = new FENLETEC.Controls.Common.PriceTextBox();
			this.rodzajOplatyComboBox = new ComboBox();
			this.PotwierdzButton = new Button();
			this.button2 = new Button();
			this.oplataSkarbowaG = new GroupBox();
			this.label5 = new Label();
			this.label4 = new Label();
			this.wartSkarbT = new FENLETEC.Controls.Common.PriceTextBox();
			this.skarbT = new FENLETEC.Controls.Common.PriceTextBox();
			this.oplataSadowaG = new GroupBox();
			this.sadT = new FENLETEC.Controls.Common.PriceTextBox();
			this.stSadR = new RadioButton();
			this.progSadR = new RadioButton();
			this.label6 = new Label();
			this.wartSadT = new FENLETEC.Controls.Common.PriceTextBox();
			this.jpSadR = new CheckBox();
			this.jdzSadR = new CheckBox();
			this.jdwSadR = new CheckBox();
			this.darowiznaG = new GroupBox();
			this.kwWolnaSDCheckBox = new CheckBox();
			this.kwWolnaSDPTextBox = new FENLETEC.Controls.Common.PriceTextBox();
			this.label9 = new Label();
			this.tgDarowiznaR = new RadioButton();
			this.dgDarowiznaR = new RadioButton();
			this.pgDarowiznaR = new RadioButton();
			this.label8 = new Label();
			this.wartDarowiznaT = new FENLETEC.Controls.Common.PriceTextBox();
			this.vatG = new GroupBox();
			this.wartVatT = new TextBox();
			this.dwVatR = new RadioButton();
			this.sVatR = new RadioButton();
			this.zrVatR = new RadioButton();
			this.zwVatR = new RadioButton();
			this.podatekCCG = new GroupBox();
			this.stalaPCCR = new RadioButton();
			this.label13 = new Label();
			this.innaPCCT = new FENLETEC.Controls.Common.PriceTextBox();
			this.innaPCCR = new RadioButton();
			this.dwPCCR = new RadioButton();
			this.jPCCR = new RadioButton();
			this.label7 = new Label();
			this.wartPodatekCCT = new FENLETEC.Controls.Common.PriceTextBox();
			this.taksaG = new GroupBox();
			this.p10TaksaR = new RadioButton();
			this.p4TaksaR = new RadioButton();
			this.p2TaksaR = new RadioButton();
			this.normTaksaR = new RadioButton();
			this.label12 = new Label();
			this.wartTaksaT = new FENLETEC.Controls.Common.PriceTextBox();
			this.oplataZaKWG = new GroupBox();
			this.stKWT = new TextBox();
			this.stKWR = new RadioButton();
			this.innaKWR = new RadioButton();
			this.innaKWT = new TextBox();
			this.label11 = new Label();
			this.wartKWT = new TextBox();
			this.calculateB = new Button();
			this.groupBox1 = new GroupBox();
			this.groupBox8 = new GroupBox();
			this.groupBox9 = new GroupBox();
			this.richTextBox1 = new RichTextBox();
			this.button3 = new Button();
			this.button11 = new Button();
			this.button4 = new Button();
			this.oplataSkarbowaG.SuspendLayout();
			this.oplataSadowaG.SuspendLayout();
			this.darowiznaG.SuspendLayout();
			this.vatG.SuspendLayout();
			this.podatekCCG.SuspendLayout();
			this.taksaG.SuspendLayout();
			this.oplataZaKWG.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			base.SuspendLayout();
			this.rodzajOplatlabel.Location = new Point(16, 16);
			this.rodzajOplatlabel.Name = "rodzajOplatlabel";
			this.rodzajOplatlabel.Size = new Size(100, 16);
			this.rodzajOplatlabel.TabIndex = 0;
			this.rodzajOplatlabel.Text = "Rodzaj opłat";
			this.UwagiLabel.Location = new Point(232, 16);
			this.UwagiLabel.Name = "UwagiLabel";
			this.UwagiLabel.Size = new Size(328, 16);
			this.UwagiLabel.TabIndex = 2;
			this.UwagiLabel.Text = "Uwagi";
			this.uwagiTextBox.Location = new Point(232, 32);
			this.uwagiTextBox.Name = "uwagiTextBox";
			this.uwagiTextBox.Size = new Size(480, 20);
			this.uwagiTextBox.TabIndex = 3;
			this.kwotaTextBox.In = true;
			this.kwotaTextBox.Location = new Point(8, 24);
			this.kwotaTextBox.Name = "kwotaTextBox";
			this.kwotaTextBox.Size = new Size(168, 20);
			this.kwotaTextBox.TabIndex = 4;
			this.kwotaTextBox.TextAlign = HorizontalAlignment.Right;
			this.kwotaTextBox.Value = 0.0;
			this.rodzajOplatyComboBox.Location = new Point(16, 32);
			this.rodzajOplatyComboBox.Name = "rodzajOplatyComboBox";
			this.rodzajOplatyComboBox.Size = new Size(200, 21);
			this.rodzajOplatyComboBox.TabIndex = 5;
			this.rodzajOplatyComboBox.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
			this.PotwierdzButton.DialogResult = DialogResult.OK;
			this.PotwierdzButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.PotwierdzButton.Location = new Point(16, 64);
			this.PotwierdzButton.Name = "PotwierdzButton";
			this.PotwierdzButton.Size = new Size(72, 23);
			this.PotwierdzButton.TabIndex = 8;
			this.PotwierdzButton.Text = "Potwierdź";
			this.PotwierdzButton.Click += new EventHandler(this.Potwierdz_Click);
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.button2.Location = new Point(96, 64);
			this.button2.Name = "button2";
			this.button2.Size = new Size(72, 23);
			this.button2.TabIndex = 9;
			this.button2.Text = "Anuluj";
			this.button2.Click += new EventHandler(this.button2_Click);
			this.oplataSkarbowaG.Controls.Add(this.label5);
			this.oplataSkarbowaG.Controls.Add(this.label4);
			this.oplataSkarbowaG.Controls.Add(this.wartSkarbT);
			this.oplataSkarbowaG.Controls.Add(this.skarbT);
			this.oplataSkarbowaG.Location = new Point(8, 72);
			this.oplataSkarbowaG.Name = "oplataSkarbowaG";
			this.oplataSkarbowaG.Size = new Size(635, 88);
			this.oplataSkarbowaG.TabIndex = 10;
			this.oplataSkarbowaG.TabStop = false;
			this.label5.Location = new Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new Size(56, 16);
			this.label5.TabIndex = 3;
			this.label5.Text = "Stała";
			this.label4.Location = new Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new Size(144, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Wartosć przedmiotu";
			this.wartSkarbT.In = true;
			this.wartSkarbT.Location = new Point(152, 24);
			this.wartSkarbT.Name = "wartSkarbT";
			this.wartSkarbT.Size = new Size(100, 20);
			this.wartSkarbT.TabIndex = 1;
			this.wartSkarbT.TextAlign = HorizontalAlignment.Right;
			this.wartSkarbT.Value = 0.0;
			this.skarbT.In = true;
			this.skarbT.Location = new Point(152, 56);
			this.skarbT.Name = "skarbT";
			this.skarbT.Size = new Size(100, 20);
			this.skarbT.TabIndex = 0;
			this.skarbT.Text = "15,00";
			this.skarbT.TextAlign = HorizontalAlignment.Right;
			this.skarbT.Value = 15.0;
			this.oplataSadowaG.Controls.Add(this.sadT);
			this.oplataSadowaG.Controls.Add(this.stSadR);
			this.oplataSadowaG.Controls.Add(this.progSadR);
			this.oplataSadowaG.Controls.Add(this.label6);
			this.oplataSadowaG.Controls.Add(this.wartSadT);
			this.oplataSadowaG.Controls.Add(this.jpSadR);
			this.oplataSadowaG.Controls.Add(this.jdzSadR);
			this.oplataSadowaG.Controls.Add(this.jdwSadR);
			this.oplataSadowaG.Location = new Point(8, 72);
			this.oplataSadowaG.Name = "oplataSadowaG";
			this.oplataSadowaG.Size = new Size(635, 88);
			this.oplataSadowaG.TabIndex = 11;
			this.oplataSadowaG.TabStop = false;
			this.sadT.In = true;
			this.sadT.Location = new Point(152, 56);
			this.sadT.Name = "sadT";
			this.sadT.Size = new Size(100, 20);
			this.sadT.TabIndex = 10;
			this.sadT.Text = "15,00";
			this.sadT.TextAlign = HorizontalAlignment.Right;
			this.sadT.Value = 15.0;
			this.stSadR.Checked = true;
			this.stSadR.Location = new Point(8, 56);
			this.stSadR.Name = "stSadR";
			this.stSadR.Size = new Size(72, 24);
			this.stSadR.TabIndex = 9;
			this.stSadR.TabStop = true;
			this.stSadR.Text = "Stała";
			this.progSadR.Location = new Point(320, 24);
			this.progSadR.Name = "progSadR";
			this.progSadR.Size = new Size(72, 24);
			this.progSadR.TabIndex = 5;
			this.progSadR.Text = "Progowo";
			this.progSadR.CheckedChanged += new EventHandler(this.progSadR_CheckedChanged);
			this.label6.Location = new Point(8, 24);
			this.label6.Name = "label6";
			this.label6.Size = new Size(144, 16);
			this.label6.TabIndex = 4;
			this.label6.Text = "Wartosć przedmiotu";
			this.wartSadT.In = true;
			this.wartSadT.Location = new Point(152, 24);
			this.wartSadT.Name = "wartSadT";
			this.wartSadT.Size = new Size(100, 20);
			this.wartSadT.TabIndex = 3;
			this.wartSadT.TextAlign = HorizontalAlignment.Right;
			this.wartSadT.Value = 0.0;
			this.jpSadR.Enabled = false;
			this.jpSadR.Location = new Point(320, 56);
			this.jpSadR.Name = "jpSadR";
			this.jpSadR.Size = new Size(40, 24);
			this.jpSadR.TabIndex = 6;
			this.jpSadR.Text = "1/5";
			this.jpSadR.Click += new EventHandler(this.jpSadR_CheckedChanged);
			this.jdzSadR.Enabled = false;
			this.jdzSadR.Location = new Point(376, 56);
			this.jdzSadR.Name = "jdzSadR";
			this.jdzSadR.Size = new Size(48, 24);
			this.jdzSadR.TabIndex = 7;
			this.jdzSadR.Text = "1/10";
			this.jdzSadR.Click += new EventHandler(this.jdzSadR_CheckedChanged);
			this.jdwSadR.Enabled = false;
			this.jdwSadR.Location = new Point(440, 56);
			this.jdwSadR.Name = "jdwSadR";
			this.jdwSadR.Size = new Size(48, 24);
			this.jdwSadR.TabIndex = 8;
			this.jdwSadR.Text = "1/20";
			this.jdwSadR.Click += new EventHandler(this.jdwSadR_CheckedChanged);
			this.darowiznaG.Controls.Add(this.kwWolnaSDCheckBox);
			this.darowiznaG.Controls.Add(this.kwWolnaSDPTextBox);
			this.darowiznaG.Controls.Add(this.label9);
			this.darowiznaG.Controls.Add(this.tgDarowiznaR);
			this.darowiznaG.Controls.Add(this.dgDarowiznaR);
			this.darowiznaG.Controls.Add(this.pgDarowiznaR);
			this.darowiznaG.Controls.Add(this.label8);
			this.darowiznaG.Controls.Add(this.wartDarowiznaT);
			this.darowiznaG.Location = new Point(8, 71);
			this.darowiznaG.Name = "darowiznaG";
			this.darowiznaG.Size = new Size(635, 88);
			this.darowiznaG.TabIndex = 14;
			this.darowiznaG.TabStop = false;
			this.kwWolnaSDCheckBox.AutoSize = true;
			this.kwWolnaSDCheckBox.Location = new Point(337, 26);
			this.kwWolnaSDCheckBox.Name = "kwWolnaSDCheckBox";
			this.kwWolnaSDCheckBox.Size = new Size(163, 17);
			this.kwWolnaSDCheckBox.TabIndex = 19;
			this.kwWolnaSDCheckBox.Text = "Kwota zwolniona od podatku";
			this.kwWolnaSDCheckBox.UseVisualStyleBackColor = true;
			this.kwWolnaSDCheckBox.CheckedChanged += new EventHandler(this.kwWolnaSDCheckBox_CheckedChanged);
			this.kwWolnaSDPTextBox.In = true;
			this.kwWolnaSDPTextBox.Location = new Point(506, 24);
			this.kwWolnaSDPTextBox.Name = "kwWolnaSDPTextBox";
			this.kwWolnaSDPTextBox.Size = new Size(100, 20);
			this.kwWolnaSDPTextBox.TabIndex = 18;
			this.kwWolnaSDPTextBox.TextAlign = HorizontalAlignment.Right;
			this.kwWolnaSDPTextBox.Value = 0.0;
			this.label9.Location = new Point(8, 56);
			this.label9.Name = "label9";
			this.label9.Size = new Size(100, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Grupy podatkowe";
			this.tgDarowiznaR.Location = new Point(224, 56);
			this.tgDarowiznaR.Name = "tgDarowiznaR";
			this.tgDarowiznaR.Size = new Size(32, 24);
			this.tgDarowiznaR.TabIndex = 16;
			this.tgDarowiznaR.Text = "III";
			this.tgDarowiznaR.CheckedChanged += new EventHandler(this.tgDarowiznaR_CheckedChanged);
			this.dgDarowiznaR.Location = new Point(176, 56);
			this.dgDarowiznaR.Name = "dgDarowiznaR";
			this.dgDarowiznaR.Size = new Size(32, 24);
			this.dgDarowiznaR.TabIndex = 15;
			this.dgDarowiznaR.Text = "II";
			this.dgDarowiznaR.CheckedChanged += new EventHandler(this.dgDarowiznaR_CheckedChanged);
			this.pgDarowiznaR.Checked = true;
			this.pgDarowiznaR.Location = new Point(128, 56);
			this.pgDarowiznaR.Name = "pgDarowiznaR";
			this.pgDarowiznaR.Size = new Size(32, 24);
			this.pgDarowiznaR.TabIndex = 14;
			this.pgDarowiznaR.TabStop = true;
			this.pgDarowiznaR.Text = "I";
			this.pgDarowiznaR.CheckedChanged += new EventHandler(this.pgDarowiznaR_CheckedChanged);
			this.label8.Location = new Point(8, 24);
			this.label8.Name = "label8";
			this.label8.Size = new Size(144, 16);
			this.label8.TabIndex = 8;
			this.label8.Text = "Wartosć przedmiotu";
			this.wartDarowiznaT.ImeMode = ImeMode.NoControl;
			this.wartDarowiznaT.In = true;
			this.wartDarowiznaT.Location = new Point(152, 24);
			this.wartDarowiznaT.Name = "wartDarowiznaT";
			this.wartDarowiznaT.Size = new Size(100, 20);
			this.wartDarowiznaT.TabIndex = 7;
			this.wartDarowiznaT.TextAlign = HorizontalAlignment.Right;
			this.wartDarowiznaT.Value = 0.0;
			this.vatG.Controls.Add(this.wartVatT);
			this.vatG.Controls.Add(this.dwVatR);
			this.vatG.Controls.Add(this.sVatR);
			this.vatG.Controls.Add(this.zrVatR);
			this.vatG.Controls.Add(this.zwVatR);
			this.vatG.Location = new Point(7, 72);
			this.vatG.Name = "vatG";
			this.vatG.Size = new Size(635, 88);
			this.vatG.TabIndex = 13;
			this.vatG.TabStop = false;
			this.wartVatT.Location = new Point(152, 24);
			this.wartVatT.Name = "wartVatT";
			this.wartVatT.Size = new Size(100, 20);
			this.wartVatT.TabIndex = 14;
			this.dwVatR.Checked = true;
			this.dwVatR.Location = new Point(208, 56);
			this.dwVatR.Name = "dwVatR";
			this.dwVatR.Size = new Size(48, 24);
			this.dwVatR.TabIndex = 13;
			this.dwVatR.TabStop = true;
			this.dwVatR.Text = "22%";
			this.dwVatR.CheckedChanged += new EventHandler(this.dwVatR_CheckedChanged);
			this.sVatR.Location = new Point(152, 56);
			this.sVatR.Name = "sVatR";
			this.sVatR.Size = new Size(48, 24);
			this.sVatR.TabIndex = 11;
			this.sVatR.Text = "7%";
			this.sVatR.CheckedChanged += new EventHandler(this.sVatR_CheckedChanged);
			this.zrVatR.Location = new Point(96, 56);
			this.zrVatR.Name = "zrVatR";
			this.zrVatR.Size = new Size(48, 24);
			this.zrVatR.TabIndex = 10;
			this.zrVatR.Text = "0%";
			this.zrVatR.CheckedChanged += new EventHandler(this.zrVatR_CheckedChanged);
			this.zwVatR.Location = new Point(48, 56);
			this.zwVatR.Name = "zwVatR";
			this.zwVatR.Size = new Size(40, 24);
			this.zwVatR.TabIndex = 9;
			this.zwVatR.Text = "zw";
			this.zwVatR.CheckedChanged += new EventHandler(this.zwVatR_CheckedChanged);
			this.podatekCCG.Controls.Add(this.stalaPCCR);
			this.podatekCCG.Controls.Add(this.label13);
			this.podatekCCG.Controls.Add(this.innaPCCT);
			this.podatekCCG.Controls.Add(this.innaPCCR);
			this.podatekCCG.Controls.Add(this.dwPCCR);
			this.podatekCCG.Controls.Add(this.jPCCR);
			this.podatekCCG.Controls.Add(this.label7);
			this.podatekCCG.Controls.Add(this.wartPodatekCCT);
			this.podatekCCG.Location = new Point(8, 72);
			this.podatekCCG.Name = "podatekCCG";
			this.podatekCCG.Size = new Size(635, 88);
			this.podatekCCG.TabIndex = 12;
			this.podatekCCG.TabStop = false;
			this.stalaPCCR.Location = new Point(104, 64);
			this.stalaPCCR.Name = "stalaPCCR";
			this.stalaPCCR.Size = new Size(80, 16);
			this.stalaPCCR.TabIndex = 12;
			this.stalaPCCR.Text = "stała opłata";
			this.stalaPCCR.CheckedChanged += new EventHandler(this.stalaPCCR_CheckedChanged);
			this.label13.Location = new Point(288, 56);
			this.label13.Name = "label13";
			this.label13.Size = new Size(16, 16);
			this.label13.TabIndex = 11;
			this.label13.Text = "%";
			this.innaPCCT.Enabled = false;
			this.innaPCCT.In = true;
			this.innaPCCT.Location = new Point(184, 56);
			this.innaPCCT.Name = "innaPCCT";
			this.innaPCCT.Size = new Size(100, 20);
			this.innaPCCT.TabIndex = 10;
			this.innaPCCT.TextAlign = HorizontalAlignment.Right;
			this.innaPCCT.Value = 0.0;
			this.innaPCCR.Location = new Point(104, 48);
			this.innaPCCR.Name = "innaPCCR";
			this.innaPCCR.Size = new Size(88, 16);
			this.innaPCCR.TabIndex = 9;
			this.innaPCCR.Text = "inna stawka";
			this.innaPCCR.CheckedChanged += new EventHandler(this.innaPCCR_CheckedChanged);
			this.dwPCCR.Checked = true;
			this.dwPCCR.Location = new Point(64, 56);
			this.dwPCCR.Name = "dwPCCR";
			this.dwPCCR.Size = new Size(40, 16);
			this.dwPCCR.TabIndex = 8;
			this.dwPCCR.TabStop = true;
			this.dwPCCR.Text = "2%";
			this.dwPCCR.CheckedChanged += new EventHandler(this.dwPCCR_CheckedChanged);
			this.jPCCR.Location = new Point(8, 56);
			this.jPCCR.Name = "jPCCR";
			this.jPCCR.Size = new Size(40, 16);
			this.jPCCR.TabIndex = 7;
			this.jPCCR.Text = "1%";
			this.jPCCR.CheckedChanged += new EventHandler(this.jPCCR_CheckedChanged);
			this.label7.Location = new Point(8, 24);
			this.label7.Name = "label7";
			this.label7.Size = new Size(144, 16);
			this.label7.TabIndex = 6;
			this.label7.Text = "Wartosć przedmiotu";
			this.wartPodatekCCT.In = true;
			this.wartPodatekCCT.Location = new Point(184, 24);
			this.wartPodatekCCT.Name = "wartPodatekCCT";
			this.wartPodatekCCT.Size = new Size(100, 20);
			this.wartPodatekCCT.TabIndex = 5;
			this.wartPodatekCCT.TextAlign = HorizontalAlignment.Right;
			this.wartPodatekCCT.Value = 0.0;
			this.taksaG.Controls.Add(this.p10TaksaR);
			this.taksaG.Controls.Add(this.p4TaksaR);
			this.taksaG.Controls.Add(this.p2TaksaR);
			this.taksaG.Controls.Add(this.normTaksaR);
			this.taksaG.Controls.Add(this.label12);
			this.taksaG.Controls.Add(this.wartTaksaT);
			this.taksaG.Location = new Point(8, 72);
			this.taksaG.Name = "taksaG";
			this.taksaG.Size = new Size(635, 88);
			this.taksaG.TabIndex = 15;
			this.taksaG.TabStop = false;
			this.p10TaksaR.Location = new Point(232, 56);
			this.p10TaksaR.Name = "p10TaksaR";
			this.p10TaksaR.Size = new Size(72, 24);
			this.p10TaksaR.TabIndex = 23;
			this.p10TaksaR.Text = "przez 10";
			this.p4TaksaR.Location = new Point(160, 56);
			this.p4TaksaR.Name = "p4TaksaR";
			this.p4TaksaR.Size = new Size(64, 24);
			this.p4TaksaR.TabIndex = 22;
			this.p4TaksaR.Text = "przez 4";
			this.p2TaksaR.Location = new Point(88, 56);
			this.p2TaksaR.Name = "p2TaksaR";
			this.p2TaksaR.Size = new Size(64, 24);
			this.p2TaksaR.TabIndex = 21;
			this.p2TaksaR.Text = "przez 2";
			this.normTaksaR.Checked = true;
			this.normTaksaR.Location = new Point(8, 56);
			this.normTaksaR.Name = "normTaksaR";
			this.normTaksaR.Size = new Size(72, 24);
			this.normTaksaR.TabIndex = 20;
			this.normTaksaR.TabStop = true;
			this.normTaksaR.Text = "normalnie";
			this.label12.Location = new Point(8, 24);
			this.label12.Name = "label12";
			this.label12.Size = new Size(144, 16);
			this.label12.TabIndex = 19;
			this.label12.Text = "Wartosć przedmiotu";
			this.wartTaksaT.In = true;
			this.wartTaksaT.Location = new Point(152, 24);
			this.wartTaksaT.Name = "wartTaksaT";
			this.wartTaksaT.Size = new Size(100, 20);
			this.wartTaksaT.TabIndex = 18;
			this.wartTaksaT.TextAlign = HorizontalAlignment.Right;
			this.wartTaksaT.Value = 0.0;
			this.oplataZaKWG.Controls.Add(this.stKWT);
			this.oplataZaKWG.Controls.Add(this.stKWR);
			this.oplataZaKWG.Controls.Add(this.innaKWR);
			this.oplataZaKWG.Controls.Add(this.innaKWT);
			this.oplataZaKWG.Controls.Add(this.label11);
			this.oplataZaKWG.Controls.Add(this.wartKWT);
			this.oplataZaKWG.Location = new Point(8, 72);
			this.oplataZaKWG.Name = "oplataZaKWG";
			this.oplataZaKWG.Size = new Size(635, 88);
			this.oplataZaKWG.TabIndex = 16;
			this.oplataZaKWG.TabStop = false;
			this.stKWT.Location = new Point(376, 24);
			this.stKWT.Name = "stKWT";
			this.stKWT.Size = new Size(100, 20);
			this.stKWT.TabIndex = 26;
			this.stKWR.Checked = true;
			this.stKWR.Location = new Point(280, 24);
			this.stKWR.Name = "stKWR";
			this.stKWR.Size = new Size(56, 24);
			this.stKWR.TabIndex = 25;
			this.stKWR.TabStop = true;
			this.stKWR.Text = "Stała";
			this.stKWR.CheckedChanged += new EventHandler(this.stKWR_CheckedChanged);
			this.innaKWR.Location = new Point(280, 48);
			this.innaKWR.Name = "innaKWR";
			this.innaKWR.Size = new Size(56, 24);
			this.innaKWR.TabIndex = 24;
			this.innaKWR.Text = "Inna";
			this.innaKWT.Enabled = false;
			this.innaKWT.Location = new Point(376, 56);
			this.innaKWT.Name = "innaKWT";
			this.innaKWT.Size = new Size(100, 20);
			this.innaKWT.TabIndex = 22;
			this.label11.Location = new Point(8, 24);
			this.label11.Name = "label11";
			this.label11.Size = new Size(144, 16);
			this.label11.TabIndex = 21;
			this.label11.Text = "Wartosć przedmiotu";
			this.wartKWT.Location = new Point(152, 24);
			this.wartKWT.Name = "wartKWT";
			this.wartKWT.Size = new Size(100, 20);
			this.wartKWT.TabIndex = 20;
			this.calculateB.Location = new Point(648, 136);
			this.calculateB.Name = "calculateB";
			this.calculateB.Size = new Size(72, 23);
			this.calculateB.TabIndex = 27;
			this.calculateB.Text = "Oblicz";
			this.calculateB.Click += new EventHandler(this.calculateB_Click);
			this.groupBox1.Controls.Add(this.rodzajOplatyComboBox);
			this.groupBox1.Controls.Add(this.UwagiLabel);
			this.groupBox1.Controls.Add(this.uwagiTextBox);
			this.groupBox1.Controls.Add(this.rodzajOplatlabel);
			this.groupBox1.Location = new Point(5, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(720, 64);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox8.Controls.Add(this.kwotaTextBox);
			this.groupBox8.Controls.Add(this.button2);
			this.groupBox8.Controls.Add(this.PotwierdzButton);
			this.groupBox8.Location = new Point(536, 299);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new Size(184, 100);
			this.groupBox8.TabIndex = 18;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "KWOTA";
			this.groupBox9.Controls.Add(this.richTextBox1);
			this.groupBox9.Location = new Point(5, 160);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new Size(523, 240);
			this.groupBox9.TabIndex = 19;
			this.groupBox9.TabStop = false;
			this.richTextBox1.AcceptsTab = true;
			this.richTextBox1.Location = new Point(8, 16);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new Size(504, 216);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "";
			this.richTextBox1.KeyPress += new KeyPressEventHandler(this.richTextBox1_KeyPress);
			this.button3.Location = new Point(536, 168);
			this.button3.Name = "button3";
			this.button3.Size = new Size(80, 23);
			this.button3.TabIndex = 20;
			this.button3.Text = "Czcionka";
			this.button3.Click += new EventHandler(this.button3_Click);
			this.button11.Location = new Point(536, 200);
			this.button11.Name = "button11";
			this.button11.Size = new Size(80, 23);
			this.button11.TabIndex = 21;
			this.button11.Text = "Cofnij";
			this.button11.Click += new EventHandler(this.button11_Click);
			this.button4.Location = new Point(536, 232);
			this.button4.Name = "button4";
			this.button4.Size = new Size(78, 23);
			this.button4.TabIndex = 28;
			this.button4.Text = "Paragraf";
			this.button4.Click += new EventHandler(this.button4_Click);
			base.AcceptButton = this.PotwierdzButton;
			base.AutoScaleBaseSize = new Size(5, 13);
			base.CancelButton = this.button2;
			base.ClientSize = new Size(730, 407);
			base.Controls.Add(this.taksaG);
			base.Controls.Add(this.oplataSkarbowaG);
			base.Controls.Add(this.oplataSadowaG);
			base.Controls.Add(this.podatekCCG);
			base.Controls.Add(this.darowiznaG);
			base.Controls.Add(this.vatG);
			base.Controls.Add(this.oplataZaKWG);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.button11);
			base.Controls.Add(this.button3);
			base.Controls.Add(this.groupBox9);
			base.Controls.Add(this.groupBox8);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.calculateB);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "OplataEdycjaForm";
			this.Text = "Edycja opłaty";
			base.Load += new EventHandler(this.OplataEdycjaForm_Load);
			this.oplataSkarbowaG.ResumeLayout(false);
			this.oplataSkarbowaG.PerformLayout();
			this.oplataSadowaG.ResumeLayout(false);
			this.oplataSadowaG.PerformLayout();
			this.darowiznaG.ResumeLayout(false);
			this.darowiznaG.PerformLayout();
			this.vatG.ResumeLayout(false);
			this.vatG.PerformLayout();
			this.podatekCCG.ResumeLayout(false);
			this.podatekCCG.PerformLayout();
			this.taksaG.ResumeLayout(false);
			this.taksaG.PerformLayout();
			this.oplataZaKWG.ResumeLayout(false);
			this.oplataZaKWG.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Rounds a positive amount up to the next tenth and leaves exact tenths and negative
		/// values as they are. For 12.34 the remainder 0.04 is below 0.05, so it rounds to 12.3 and
		/// adds 0.1, giving 12.4. For 12.36 or 12.35 the remainder is at least 0.05, so rounding
		/// away from zero also gives 12.4.
		/// </summary>
		private decimal RoundUp(decimal dana)
		{
			// krok is 0.1: mantissa 1 with scale 1.
			decimal krok = new decimal(1, 0, 0, false, 1);
			if (dana % krok > 0)
			{
				if (dana % krok < krok / 2)
				{
					dana = decimal.Round(dana, 1);
					dana += krok;
				}
				else
				{
					dana = decimal.Round(dana, 1, MidpointRounding.AwayFromZero);
				}
			}
			return dana;
		}

		private decimal Zaokragl(decimal liczba, int sposob)
		{
			return 0;
		}

		/// <summary>
		/// Fills the combo box with one NazwaOplaty per RodzajOplaty value. The "none" entry is
		/// added only when the edited fee itself has kind none, so a fee that already has a kind
		/// cannot be set back to none.
		/// </summary>
		private void UstawComboRodzajOplat()
		{
			this.rodzajOplatyComboBox.Items.Clear();
			foreach (RodzajOplaty rodzajOplaty in Enum.GetValues(typeof(RodzajOplaty)))
			{
				NazwaOplaty nazwaOplaty = new NazwaOplaty(rodzajOplaty);
				if (rodzajOplaty != RodzajOplaty.none)
				{
					this.rodzajOplatyComboBox.Items.Add(nazwaOplaty);
					if (nazwaOplaty.Rodzaj == this.Oplata.Rodzaj)
					{
						this.rodzajOplatyComboBox.SelectedItem = rodzajOplaty;
					}
				}
				else
				{
					if (this.Oplata.Rodzaj == RodzajOplaty.none)
					{
						this.rodzajOplatyComboBox.Items.Add(nazwaOplaty);
						if (nazwaOplaty.Rodzaj == this.Oplata.Rodzaj)
						{
							this.rodzajOplatyComboBox.SelectedItem = rodzajOplaty;
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps each fee kind to its display name. It is the inverse of the string overload below,
		/// so the two tables must stay in step, or Potwierdz_Click will read an edited name as
		/// none.
		/// </summary>
		internal static string PobierzTyp(RodzajOplaty rodzaj)
		{
			switch (rodzaj)
			{
			case RodzajOplaty.oplata_pcc:
				return "Podatek od czynnosci";
			case RodzajOplaty.oplata_sd:
				return "Podatek od darowizny";
			case RodzajOplaty.oplata_skarbowa:
				return "Opłata skarbowa";
			case RodzajOplaty.oplata_sadowa:
				return "Opłata sądowa";
			case RodzajOplaty.oplata_notarialna:
				return "Opłata notarialna";
			case RodzajOplaty.oplata_zakw:
				return "Opłata za założenie księgi wieczystej";
			case RodzajOplaty.oplata_vat:
				return "Podatek VAT";
			case RodzajOplaty.none:
				return "brak";
			default:
				return "brak";
			}
		}

		/// <summary>
		/// Turns the combo box text back into a kind. Any text not in the table, including "brak",
		/// gives none.
		/// </summary>
		private RodzajOplaty PobierzTyp(string rodzaj)
		{
			switch (rodzaj)
			{
			case "Podatek od czynnosci":
				return RodzajOplaty.oplata_pcc;
			case "Podatek od darowizny":
				return RodzajOplaty.oplata_sd;
			case "Opłata skarbowa":
				return RodzajOplaty.oplata_skarbowa;
			case "Opłata sądowa":
				return RodzajOplaty.oplata_sadowa;
			case "Opłata notarialna":
				return RodzajOplaty.oplata_notarialna;
			case "Opłata za założenie księgi wieczystej":
				return RodzajOplaty.oplata_zakw;
			case "Podatek VAT":
				return RodzajOplaty.oplata_vat;
			case "brak":
				return RodzajOplaty.none;
			default:
				return RodzajOplaty.none;
			}
		}

		public void calcDarowizna()
		{
			this.mStawka = -1.0;
			decimal dodatek;
			decimal subjectValue = Convert.ToDecimal(this.wartDarowiznaT.Value);
			double wolna = this.kwWolnaSDPTextBox.Value;
			this.mSubjectValue = subjectValue;
			if (this.kwWolnaSDCheckBox.Checked)
			{
				subjectValue -= new decimal(wolna);
				if (subjectValue < 0)
				{
					subjectValue = new decimal(0.03);
				}
			}
			// Only one group radio can be checked. If none is, kwotaTextBox keeps its old value
			// and mGrupa is left as it was.
			if (this.pgDarowiznaR.Checked)
			{
				if (subjectValue <= new decimal(10278))
				{
					dodatek = new decimal(0.03) * subjectValue;
				}
				else
				{
					if (subjectValue <= new decimal(20556))
					{
						dodatek = new decimal(308.3) + new decimal(0.05) * (subjectValue - new decimal(10278));
					}
					else
					{
						dodatek = new decimal(822.2) + new decimal(0.07) * (subjectValue - new decimal(20556));
					}
				}
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
				this.mGrupa = 1;
			}
			else
			{
				if (this.dgDarowiznaR.Checked)
				{
					if (subjectValue <= new decimal(10278))
					{
						dodatek = new decimal(0.07) * subjectValue;
					}
					else
					{
						if (subjectValue <= new decimal(20556))
						{
							dodatek = new decimal(719.5) + new decimal(0.09) * (subjectValue - new decimal(10278));
						}
						else
						{
							dodatek = new decimal(1644.5) + new decimal(0.12) * (subjectValue - new decimal(20556));
						}
					}
					this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
					this.mGrupa = 2;
				}
				else
				{
					if (this.tgDarowiznaR.Checked)
					{
						if (subjectValue <= new decimal(10278))
						{
							dodatek = new decimal(0.12) * subjectValue;
						}
						else
						{
							if (subjectValue <= new decimal(20556))
							{
								dodatek = new decimal(1233.4) + new decimal(0.16) * (subjectValue - new decimal(10278));
							}
							else
							{
								dodatek = new decimal(2877.9) + new decimal(0.20) * (subjectValue - new decimal(20556));
							}
						}
						this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
						this.mGrupa = 3;
					}
				}
			}
		}

		/// <summary>
		/// Court fee. With stSadR checked, it takes the amount typed in sadT, clamped to 0..100000
		/// and rounded up. Otherwise it computes from wartSadT: the bracket result is capped at
		/// 100000, divided by the checked fraction, raised to at least 30 and rounded up. Worked
		/// example: 25000 gives 800 + 0.07 * 15000 = 1850, and 1/5 makes that 370.
		/// </summary>
		public void calcOplataSadowa()
		{
			decimal dodatek = new decimal(0);
			if (this.stSadR.Checked)
			{
				dodatek = Convert.ToDecimal(this.sadT.Value);
				if (dodatek > new decimal(100000))
				{
					dodatek = new decimal(100000);
				}
				if (dodatek < new decimal(0))
				{
					dodatek = new decimal(0);
				}
				dodatek = this.RoundUp(dodatek);
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
			}
			else
			{
				decimal subjectValue = Convert.ToDecimal(this.wartSadT.Value);
				this.mSubjectValue = subjectValue;
				if (this.progSadR.Checked)
				{
					// A negative subject value matches no bracket, so dodatek stays 0 and is later
					// raised to the 30 minimum.
					if (subjectValue >= new decimal(0) && subjectValue < new decimal(10000))
					{
						dodatek = new decimal(0.08) * subjectValue;
						if (dodatek < new decimal(30))
						{
							dodatek = new decimal(30);
						}
					}
					else
					{
						if (subjectValue >= new decimal(10000) && subjectValue < new decimal(50000))
						{
							dodatek = new decimal(800) + new decimal(0.07) * (subjectValue - new decimal(10000));
						}
						else
						{
							if (subjectValue >= new decimal(50000) && subjectValue < new decimal(100000))
							{
								dodatek = new decimal(3600) + new decimal(0.06) * (subjectValue - new decimal(50000));
							}
							else
							{
								if (subjectValue >= new decimal(100000))
								{
									dodatek = new decimal(6600) + new decimal(0.05) * (subjectValue - new decimal(100000));
								}
							}
						}
					}
				}
				if (dodatek > new decimal(100000))
				{
					dodatek = new decimal(100000);
				}
				// The fraction checkboxes clear each other on click, so at most one of these
				// divisions applies. It is applied after the cap and before the 30 minimum.
				if (this.jpSadR.Checked)
				{
					dodatek /= new decimal(5);
				}
				if (this.jdzSadR.Checked)
				{
					dodatek /= new decimal(10);
				}
				if (this.jdwSadR.Checked)
				{
					dodatek /= new decimal(20);
				}
				if (dodatek < new decimal(30))
				{
					dodatek = new decimal(30);
				}
				dodatek = this.RoundUp(dodatek);
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
			}
		}

		/// <summary>
		/// Fixed stamp duty: the amount is skarbT as typed, and wartSkarbT is only recorded as the
		/// subject value. It clears the group and the rate so neither is saved for this kind.
		/// </summary>
		public void calcOplataSkarbowa()
		{
			this.mGrupa = -1;
			this.mStawka = -1.0;
			decimal dodatek;
			decimal subjectValue = Convert.ToDecimal(this.wartSkarbT.Value);
			this.mSubjectValue = subjectValue;
			dodatek = Convert.ToDecimal(this.skarbT.Value);
			this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
		}

		/// <summary>
		/// Notary fee from wartTaksaT in seven brackets, capped at 10000 and then divided by 2, 4
		/// or 10 according to the reduction radio. 45000 gives 710 + 0.01 * 15000 = 860, or 215
		/// "przez 4". 2500000 gives 6770 + 0.0025 * 500000 = 8020. A negative value leaves 0, and
		/// no rounding is applied.
		/// </summary>
		public void calcTaksa()
		{
			decimal subjectValue = Convert.ToDecimal(this.wartTaksaT.Value);
			this.mSubjectValue = subjectValue;
			decimal dodatek = new decimal(0);
			if (subjectValue >= new decimal(0) && subjectValue < new decimal(3000))
			{
				dodatek = new decimal(100);
			}
			else
			{
				if (subjectValue >= new decimal(3000) && subjectValue < new decimal(10000))
				{
					dodatek = new decimal(100) + new decimal(0.03) * (subjectValue - new decimal(3000));
				}
				else
				{
					if (subjectValue >= new decimal(10000) && subjectValue < new decimal(30000))
					{
						dodatek = new decimal(310) + new decimal(0.02) * (subjectValue - new decimal(10000));
					}
					else
					{
						if (subjectValue >= new decimal(30000) && subjectValue < new decimal(60000))
						{
							dodatek = new decimal(710) + new decimal(0.01) * (subjectValue - new decimal(30000));
						}
						else
						{
							if (subjectValue >= new decimal(60000) && subjectValue < new decimal(1000000))
							{
								dodatek = new decimal(1010) + new decimal(0.004) * (subjectValue - new decimal(60000));
							}
							else
							{
								if (subjectValue >= new decimal(1000000) && subjectValue < new decimal(2000000))
								{
									dodatek = new decimal(4770) + new decimal(0.002) * (subjectValue - new decimal(1000000));
								}
								else
								{
									if (subjectValue >= new decimal(2000000))
									{
										dodatek = new decimal(6770) + new decimal(0.0025) * (subjectValue - new decimal(2000000));
									}
								}
							}
						}
					}
				}
			}
			if (dodatek > new decimal(10000))
			{
				dodatek = new decimal(10000);
			}
			if (this.normTaksaR.Checked)
			{
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
			}
			else
			{
				if (this.p2TaksaR.Checked)
				{
					dodatek /= new decimal(2);
					this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
				}
				else
				{
					if (this.p4TaksaR.Checked)
					{
						dodatek /= new decimal(4);
						this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
					}
					else
					{
						if (this.p10TaksaR.Checked)
						{
							dodatek /= new decimal(10);
							this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
						}
					}
				}
			}
		}

		/// <summary>
		/// Land-register fee. The subject value is only recorded and does not affect the amount.
		/// The amount is the fixed value from stKWT or the other value from innaKWT, whichever
		/// radio is checked. A blank box counts as 0. If EdytorTools.ValidateTextBoxContent rejects
		/// a box, the method returns with kwotaTextBox unchanged but with mGrupa and mStawka
		/// already reset.
		/// </summary>
		public void calcKW()
		{
			this.mGrupa = -1;
			this.mStawka = -1.0;
			decimal dodatek;
			decimal subjectValue;
			if (this.wartKWT.Text.Trim().Length == 0)
			{
				subjectValue = new decimal(0);
			}
			else
			{
				if (EdytorTools.ValidateTextBoxContent(this.wartKWT.Text))
				{
					subjectValue = Convert.ToDecimal(this.wartKWT.Text);
				}
				else
				{
					return;
				}
			}
			this.mSubjectValue = subjectValue;
			if (this.stKWR.Checked)
			{
				if (this.stKWT.Text.Trim().Length == 0)
				{
					dodatek = new decimal(0);
				}
				else
				{
					if (EdytorTools.ValidateTextBoxContent(this.stKWT.Text))
					{
						dodatek = Convert.ToDecimal(this.stKWT.Text);
					}
					else
					{
						return;
					}
				}
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
			}
			else
			{
				if (this.innaKWR.Checked)
				{
					if (this.innaKWT.Text.Trim().Length == 0)
					{
						dodatek = new decimal(0);
					}
					else
					{
						if (EdytorTools.ValidateTextBoxContent(this.innaKWT.Text))
						{
							dodatek = Convert.ToDecimal(this.innaKWT.Text);
						}
						else
						{
							return;
						}
					}
					this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
				}
			}
		}

		/// <summary>
		/// VAT on the amount in wartVatT. Both "zw" and 0% give 0 but store different rates, -1 and
		/// 0, so the saved fee still tells the two apart. For example, 1000 at 22% gives 220, with
		/// no rounding.
		/// </summary>
		public void calcVat()
		{
			this.mGrupa = -1;
			decimal dodatek;
			decimal subjectValue;
			if (this.wartVatT.Text.Trim().Length == 0)
			{
				subjectValue = new decimal(0);
			}
			else
			{
				if (EdytorTools.ValidateTextBoxContent(this.wartVatT.Text))
				{
					subjectValue = Convert.ToDecimal(this.wartVatT.Text);
				}
				else
				{
					return;
				}
			}
			this.mSubjectValue = subjectValue;
			if (this.zwVatR.Checked)
			{
				dodatek = new decimal(0) * subjectValue;
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
				this.mStawka = -1.0;
			}
			else
			{
				if (this.zrVatR.Checked)
				{
					dodatek = new decimal(0) * subjectValue;
					this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
					this.mStawka = 0.0;
				}
				else
				{
					if (this.sVatR.Checked)
					{
						dodatek = new decimal(0.07) * subjectValue;
						this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
						this.mStawka = 7.0;
					}
					else
					{
						if (this.dwVatR.Checked)
						{
							dodatek = new decimal(0.22) * subjectValue;
							this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
							this.mStawka = 22.0;
						}
					}
				}
			}
		}

		/// <summary>
		/// PCC tax on wartPodatekCCT, rounded up to a tenth. 123456.78 at 2% is 2469.1356, which
		/// gives 2469.2. innaPCCT is used two ways: with innaPCCR it is a percent rate, divided by
		/// 100 here, and with stalaPCCR it is a fixed amount, with a rate of 0. In the "inna" case
		/// mStawka changes only when the box text validates.
		/// </summary>
		public void calcPCC()
		{
			this.mGrupa = -1;
			decimal dodatek;
			decimal subjectValue = Convert.ToDecimal(this.wartPodatekCCT.Value);
			this.mSubjectValue = subjectValue;
			if (this.jPCCR.Checked)
			{
				dodatek = new decimal(0.01) * subjectValue;
				dodatek = this.RoundUp(dodatek);
				this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
				this.mStawka = 1.0;
			}
			else
			{
				if (this.dwPCCR.Checked)
				{
					dodatek = new decimal(0.02) * subjectValue;
					dodatek = this.RoundUp(dodatek);
					this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
					this.mStawka = 2.0;
				}
				else
				{
					if (this.innaPCCR.Checked)
					{
						var tmp = this.innaPCCT.Value / Convert.ToDouble(100);
						dodatek = new decimal(tmp) * subjectValue;
						dodatek = this.RoundUp(dodatek);
						this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
						if (EdytorTools.ValidateTextBoxContent(this.innaPCCT.Text))
						{
							this.mStawka = Convert.ToDouble(this.innaPCCT.Text);
						}
					}
					else
					{
						if (this.stalaPCCR.Checked)
						{
							dodatek = new decimal(this.innaPCCT.Value);
							dodatek = this.RoundUp(dodatek);
							this.kwotaTextBox.Value = Convert.ToDouble(dodatek);
							this.mStawka = 0.0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Dispatches by kind. For none, no calc method runs and kwotaTextBox keeps its value.
		/// </summary>
		public void calcFee(RodzajOplaty rodzaj)
		{
			switch (rodzaj)
			{
			case RodzajOplaty.oplata_pcc:
				this.calcPCC();
				break;
			case RodzajOplaty.oplata_sd:
				this.calcDarowizna();
				break;
			case RodzajOplaty.oplata_skarbowa:
				this.calcOplataSkarbowa();
				break;
			case RodzajOplaty.oplata_sadowa:
				this.calcOplataSadowa();
				break;
			case RodzajOplaty.oplata_notarialna:
				this.calcTaksa();
				break;
			case RodzajOplaty.oplata_zakw:
				this.calcKW();
				break;
			case RodzajOplaty.oplata_vat:
				this.calcVat();
				break;
			}
		}

		/// <summary>
		/// Brings the chosen kind's group box to the front and makes it visible; earlier boxes stay
		/// behind it. While mLoadedFeeId is -1, it first seeds that kind's subject field from
		/// wartoscPrzedmiotu, then sets mStawka and mGrupa to match the kind's checked radios.
		/// </summary>
		public void showFeeForm(RodzajOplaty rodzaj)
		{
			if (rodzaj == RodzajOplaty.oplata_pcc)
			{
				if (this.mLoadedFeeId == -1)
				{
					this.wartPodatekCCT.Value = Convert.ToDouble(this.wartoscPrzedmiotu);
					if (this.jPCCR.Checked)
					{
						this.mStawka = 1.0;
					}
					if (this.dwPCCR.Checked)
					{
						this.mStawka = 2.0;
					}
					if (this.innaPCCR.Checked && EdytorTools.ValidateTextBoxContent(this.innaPCCT.Text))
					{
						this.mStawka = Convert.ToDouble(this.innaPCCT.Text);
					}
					this.mGrupa = -1;
				}
				this.podatekCCG.BringToFront();
				this.podatekCCG.Visible = true;
			}
			else
			{
				if (rodzaj == RodzajOplaty.oplata_sd)
				{
					if (this.mLoadedFeeId == -1)
					{
						this.wartDarowiznaT.Value = Convert.ToDouble(this.wartoscPrzedmiotu);
						if (this.pgDarowiznaR.Checked)
						{
							this.mGrupa = 1;
						}
						if (this.dgDarowiznaR.Checked)
						{
							this.mGrupa = 2;
						}
						if (this.tgDarowiznaR.Checked)
						{
							this.mGrupa = 3;
						}
						this.mStawka = -1.0;
					}
					this.darowiznaG.BringToFront();
					this.darowiznaG.Visible = true;
				}
				else
				{
					if (rodzaj == RodzajOplaty.oplata_skarbowa)
					{
						if (this.mLoadedFeeId == -1)
						{
							this.wartSkarbT.Value = Convert.ToDouble(this.wartoscPrzedmiotu);
						}
						this.oplataSkarbowaG.BringToFront();
						this.oplataSkarbowaG.Visible = true;
					}
					else
					{
						if (rodzaj == RodzajOplaty.oplata_sadowa)
						{
							if (this.mLoadedFeeId == -1)
							{
								this.wartSadT.Value = Convert.ToDouble(this.wartoscPrzedmiotu);
							}
							this.oplataSadowaG.BringToFront();
							this.oplataSadowaG.Visible = true;
						}
						else
						{
							if (rodzaj == RodzajOplaty.oplata_notarialna)
							{
								if (this.mLoadedFeeId == -1)
								{
									// The notary and land-register subject boxes are filled as
									// two-decimal text, not through Value like the price boxes.
									this.wartTaksaT.Text = this.wartoscPrzedmiotu.ToString("F");
								}
								this.taksaG.BringToFront();
								this.taksaG.Visible = true;
							}
							else
							{
								if (rodzaj == RodzajOplaty.oplata_zakw)
								{
									if (this.mLoadedFeeId == -1)
									{
										this.wartKWT.Text = this.wartoscPrzedmiotu.ToString("F");
									}
									this.oplataZaKWG.BringToFront();
									this.oplataZaKWG.Visible = true;
								}
								else
								{
									if (rodzaj == RodzajOplaty.oplata_vat)
									{
										if (this.mLoadedFeeId == -1)
										{
											// The VAT base is not wartoscPrzedmiotu. It is the
											// amount of the first notary fee with the same Gr and
											// Nr in the document, or "0,00" when there is none.
											List<ElOplata> fees = Connect.AKT3doc.Oplaty.Find(this.Oplata.Gr, this.Oplata.Nr, RodzajOplaty.oplata_notarialna);
											ElOplata ifee = null;
											if (fees.Count > 0)
											{
												ifee = fees[0];
											}
											else
											{
												ifee = null;
											}
											if (ifee != null)
											{
												this.wartVatT.Text = ifee.Kwota.ToString("F");
											}
											else
											{
												this.wartVatT.Text = "0,00";
											}
											if (this.zwVatR.Checked)
											{
												this.mStawka = -1.0;
											}
											if (this.zrVatR.Checked)
											{
												this.mStawka = 0.0;
											}
											if (this.sVatR.Checked)
											{
												this.mStawka = 7.0;
											}
											if (this.dwVatR.Checked)
											{
												this.mStawka = 22.0;
											}
											this.mGrupa = -1;
										}
										this.vatG.BringToFront();
										this.vatG.Visible = true;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Selects the PCC radio for the stored rate: 1 selects 1%, and both 2 and 0 select 2%. Any
		/// other value, including -1 and the VAT rates, selects "inna stawka" and writes the rate
		/// into innaPCCT with two decimals.
		/// </summary>
		public void updateTaxStawkaView()
		{
			if (this.Oplata.TaxStawka == 1.0)
			{
				this.jPCCR.Checked = true;
			}
			else
			{
				if (this.Oplata.TaxStawka == 2.0 || this.Oplata.TaxStawka == 0.0)
				{
					this.dwPCCR.Checked = true;
				}
				else
				{
					this.innaPCCR.Checked = true;
					this.innaPCCT.Text = this.Oplata.TaxStawka.ToString("F");
				}
			}
		}

		public void updateTaxGrupaView()
		{
			if (this.Oplata.TexGrupa == 1)
			{
				this.pgDarowiznaR.Checked = true;
			}
			else
			{
				if (this.Oplata.TexGrupa == 2)
				{
					this.dgDarowiznaR.Checked = true;
				}
				else
				{
					this.tgDarowiznaR.Checked = true;
				}
			}
		}

		/// <summary>
		/// Centres the form on its screen and then raises it 100 pixels. On a 1920x1080 screen, a
		/// form 736x440 lands at Left 592 and Top 220.
		/// </summary>
		private void OplataEdycjaForm_Load(object sender, EventArgs e)
		{
			Rectangle sSize = Screen.GetBounds(base.Bounds);
			base.Left = sSize.Width / 2 - base.Width / 2;
			base.Top = sSize.Height / 2 - base.Height / 2 - 100;
			// The update*View calls below check radio buttons, which raises their CheckedChanged
			// handlers, and those handlers also write mStawka and mGrupa. The call order here
			// therefore decides the values that Potwierdz_Click later saves.
			this.mGrupa = this.Oplata.TexGrupa;
			this.mStawka = this.Oplata.TaxStawka;
			this.UstawComboRodzajOplat();
			this.richTextBox1.Text = this.Oplata.Text;
			this.kwotaTextBox.Value = Convert.ToDouble(this.Oplata.Kwota);
			this.uwagiTextBox.Text = this.Oplata.Uwagi;
			this.richTextBox1.Font = new Font(this.Oplata.TextFontName, this.richTextBox1.Font.Size);
			this.updateTaxStawkaView();
			this.updateTaxGrupaView();
			this.wartVatT.Text = this.Oplata.SubjectValue.ToString("F");
			this.wartoscPrzedmiotu = this.Oplata.SubjectValue;
			// Selecting the matching item raises SelectedIndexChanged and so showFeeForm. The
			// switch that follows runs afterwards, so the stored subject value overrides whatever
			// showFeeForm seeded.
			foreach (object obj in this.rodzajOplatyComboBox.Items)
			{
				NazwaOplaty n = (NazwaOplaty)obj;
				if (this.Oplata.Rodzaj == n.Rodzaj)
				{
					this.rodzajOplatyComboBox.SelectedItem = obj;
				}
			}
			RodzajOplaty rodzaj = this.Oplata.Rodzaj;
			switch (rodzaj)
			{
			case RodzajOplaty.oplata_pcc:
				this.wartPodatekCCT.Value = Convert.ToDouble(this.Oplata.SubjectValue);
				return;
			case RodzajOplaty.oplata_sd:
				this.wartDarowiznaT.Value = Convert.ToDouble(this.Oplata.SubjectValue);
				return;
			case RodzajOplaty.oplata_skarbowa:
				this.wartSkarbT.Value = Convert.ToDouble(this.Oplata.SubjectValue);
				return;
			case RodzajOplaty.oplata_sadowa:
				this.wartSadT.Value = Convert.ToDouble(this.Oplata.SubjectValue);
				return;
			case RodzajOplaty.oplata_notarialna:
				this.wartTaksaT.Text = this.Oplata.SubjectValue.ToString();
				this.mSubjectValue = this.Oplata.SubjectValue;
				return;
			case RodzajOplaty.oplata_zakw:
				this.wartKWT.Text = this.Oplata.SubjectValue.ToString();
				return;
			case RodzajOplaty.oplata_vat:
				this.wartVatT.Text = this.Oplata.SubjectValue.ToString("F");
				if (this.Oplata.TaxStawka < 0.0)
				{
					this.zwVatR.Checked = true;
					return;
				}
				if (this.Oplata.TaxStawka == 0.0)
				{
					this.zrVatR.Checked = true;
					return;
				}
				if (this.Oplata.TaxStawka == 7.0)
				{
					this.sVatR.Checked = true;
					return;
				}
				if (this.Oplata.TaxStawka == 22.0)
				{
					this.dwVatR.Checked = true;
				}
				break;
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK. The kind comes from the combo box text. TextRange
		/// must be non-null, because its text is set from the box. Only PCC and VAT refresh
		/// TaxStawka from the radios; TexGrupa is always taken from mGrupa.
		/// </summary>
		private void Potwierdz_Click(object sender, EventArgs e)
		{
			this.Oplata.Rodzaj = this.PobierzTyp(this.rodzajOplatyComboBox.Text);
			this.Oplata.Uwagi = this.uwagiTextBox.Text;
			this.Oplata.Text = this.richTextBox1.Text;
			this.Oplata.Kwota = Convert.ToDecimal(this.kwotaTextBox.Value);
			this.Oplata.TexGrupa = this.mGrupa;
			this.Oplata.TextRange.Text = this.Oplata.Text;
			RodzajOplaty rodzaj = this.Oplata.Rodzaj;
			switch (rodzaj)
			{
			case RodzajOplaty.oplata_pcc:
				this.Oplata.SubjectValue = Convert.ToDecimal(this.wartPodatekCCT.Value);
				if (this.jPCCR.Checked)
				{
					this.mStawka = 1.0;
				}
				if (this.dwPCCR.Checked)
				{
					this.mStawka = 2.0;
				}
				if (this.innaPCCR.Checked && EdytorTools.ValidateTextBoxContent(this.innaPCCT.Text))
				{
					this.mStawka = Convert.ToDouble(this.innaPCCT.Text);
				}
				this.Oplata.TaxStawka = this.mStawka;
				break;
			case RodzajOplaty.oplata_sd:
				this.Oplata.SubjectValue = Convert.ToDecimal(this.wartDarowiznaT.Value);
				break;
			case RodzajOplaty.oplata_skarbowa:
				this.Oplata.SubjectValue = Convert.ToDecimal(this.wartSkarbT.Value);
				break;
			case RodzajOplaty.oplata_sadowa:
				this.Oplata.SubjectValue = Convert.ToDecimal(this.wartSadT.Value);
				break;
			case RodzajOplaty.oplata_notarialna:
				// For the text-box kinds, input that fails validation keeps the previous
				// SubjectValue instead of failing.
				if (EdytorTools.ValidateTextBoxContent(this.wartTaksaT.Text))
				{
					this.Oplata.SubjectValue = Convert.ToDecimal(this.wartTaksaT.Text);
				}
				break;
			case RodzajOplaty.oplata_zakw:
				if (EdytorTools.ValidateTextBoxContent(this.wartKWT.Text))
				{
					this.Oplata.SubjectValue = Convert.ToDecimal(this.wartKWT.Text);
				}
				break;
			case RodzajOplaty.oplata_vat:
				if (EdytorTools.ValidateTextBoxContent(this.wartVatT.Text))
				{
					this.Oplata.SubjectValue = Convert.ToDecimal(this.wartVatT.Text);
				}
				if (this.zwVatR.Checked)
				{
					this.mStawka = -1.0;
				}
				else
				{
					if (this.zrVatR.Checked)
					{
						this.mStawka = 0.0;
					}
					else
					{
						if (this.sVatR.Checked)
						{
							this.mStawka = 7.0;
						}
						else
						{
							if (this.dwVatR.Checked)
							{
								this.mStawka = 22.0;
							}
						}
					}
				}
				this.Oplata.TaxStawka = this.mStawka;
				break;
			case RodzajOplaty.none:
				// Zero with one decimal place.
				this.Oplata.SubjectValue = new decimal(0, 0, 0, false, 1);
				break;
			}
			// Selecting all the text lets SelectedRtf carry the per-selection fonts. A blank box
			// stores empty text and null RTF.
			if (this.richTextBox1.Text.Trim().Length != 0)
			{
				this.richTextBox1.SelectAll();
				this.Oplata.Text = this.richTextBox1.SelectedText;
				this.Oplata.TextRtf = this.richTextBox1.SelectedRtf;
			}
			else
			{
				this.Oplata.Text = "";
				this.Oplata.TextRtf = null;
			}
			// Only the box-wide font name is stored here; fonts set on a selection survive only
			// inside TextRtf.
			this.Oplata.TextFontName = this.richTextBox1.Font.Name;
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.showFeeForm(((NazwaOplaty)this.rodzajOplatyComboBox.SelectedItem).Rodzaj);
		}

		/// <summary>
		/// With no selection the chosen font applies to the whole box; otherwise only to the
		/// selected text. Cancelling the dialog changes nothing.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			FontDialog fd = new FontDialog();
			if (this.richTextBox1.SelectedText.Length == 0)
			{
				if (fd.ShowDialog() != DialogResult.Cancel)
				{
					this.richTextBox1.Font = fd.Font;
				}
			}
			else
			{
				if (fd.ShowDialog() != DialogResult.Cancel)
				{
					this.richTextBox1.SelectionFont = fd.Font;
				}
			}
		}

		private void button11_Click(object sender, EventArgs e)
		{
			this.richTextBox1.Undo();
		}

		private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			System.Convert.ToInt32(e.KeyChar);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void calculateB_Click(object sender, EventArgs e)
		{
			this.calcFee(((NazwaOplaty)this.rodzajOplatyComboBox.SelectedItem).Rodzaj);
		}

		/// <summary>
		/// innaKWR has no handler of its own. Both radios share a group, so this handler also runs
		/// when innaKWR takes the check, which keeps exactly one amount box enabled.
		/// </summary>
		private void stKWR_CheckedChanged(object sender, EventArgs e)
		{
			this.stKWT.Enabled = this.stKWR.Checked;
			this.innaKWT.Enabled = !this.stKWR.Checked;
		}

		/// <summary>
		/// Enables the rate box only while "inna stawka" is checked. mStawka changes only when the
		/// text validates.
		/// </summary>
		private void innaPCCR_CheckedChanged(object sender, EventArgs e)
		{
			this.innaPCCT.Enabled = this.innaPCCR.Checked;
			if (this.innaPCCR.Checked && EdytorTools.ValidateTextBoxContent(this.innaPCCT.Text))
			{
				this.mStawka = Convert.ToDouble(this.innaPCCT.Text);
			}
			this.mGrupa = -1;
		}

		/// <summary>
		/// innaPCCT doubles as the fixed-amount box, so the "%" label is hidden while "stała
		/// opłata" is checked.
		/// </summary>
		private void stalaPCCR_CheckedChanged(object sender, EventArgs e)
		{
			this.innaPCCT.Enabled = this.stalaPCCR.Checked;
			if (this.stalaPCCR.Checked)
			{
				this.label13.Visible = false;
			}
			else
			{
				this.label13.Visible = true;
			}
			this.mGrupa = -1;
		}

		/// <summary>
		/// "Progowo" turns off the fixed-amount box and turns on the fraction checkboxes. Their
		/// checks are not cleared, but calcOplataSadowa reads them only on the threshold path.
		/// </summary>
		private void progSadR_CheckedChanged(object sender, EventArgs e)
		{
			this.sadT.Enabled = !this.progSadR.Checked;
			this.jpSadR.Enabled = this.progSadR.Checked;
			this.jdzSadR.Enabled = this.progSadR.Checked;
			this.jdwSadR.Enabled = this.progSadR.Checked;
		}

		/// <summary>
		/// These three handlers are wired to Click and clear the other two boxes, so at most one
		/// fraction is checked, and none is also allowed.
		/// </summary>
		private void jpSadR_CheckedChanged(object sender, EventArgs e)
		{
			this.jdzSadR.Checked = false;
			this.jdwSadR.Checked = false;
		}

		private void jdzSadR_CheckedChanged(object sender, EventArgs e)
		{
			this.jpSadR.Checked = false;
			this.jdwSadR.Checked = false;
		}

		private void jdwSadR_CheckedChanged(object sender, EventArgs e)
		{
			this.jpSadR.Checked = false;
			this.jdzSadR.Checked = false;
		}

		/// <summary>
		/// Replaces the selection with §, or appends it at the end of the text when nothing is
		/// selected, whatever the caret position.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			char paragraf = '§';
			if (this.richTextBox1.SelectedText.Length != 0)
			{
				this.richTextBox1.SelectedText = paragraf.ToString();
			}
			else
			{
				this.richTextBox1.AppendText(paragraf.ToString());
			}
		}

		/// <summary>
		/// The four VAT handlers map the checked radio to mStawka: 22, 7, 0, or -1 for "zw".
		/// </summary>
		private void dwVatR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.dwVatR.Checked)
			{
				this.mStawka = 22.0;
			}
		}

		private void sVatR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.sVatR.Checked)
			{
				this.mStawka = 7.0;
			}
		}

		private void zrVatR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.zrVatR.Checked)
			{
				this.mStawka = 0.0;
			}
		}

		private void zwVatR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.zwVatR.Checked)
			{
				this.mStawka = -1.0;
			}
		}

		private void tgDarowiznaR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.tgDarowiznaR.Checked)
			{
				this.mGrupa = 3;
			}
			this.mStawka = -1.0;
			if (this.kwWolnaSDCheckBox.Checked)
			{
				this.kwWolnaSDPTextBox.Value = 4902.0;
			}
		}

		private void dgDarowiznaR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.dgDarowiznaR.Checked)
			{
				this.mGrupa = 2;
			}
			this.mStawka = -1.0;
			if (this.kwWolnaSDCheckBox.Checked)
			{
				this.kwWolnaSDPTextBox.Value = 7276.0;
			}
		}

		private void pgDarowiznaR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.pgDarowiznaR.Checked)
			{
				this.mGrupa = 1;
			}
			this.mStawka = -1.0;
			if (this.kwWolnaSDCheckBox.Checked)
			{
				this.kwWolnaSDPTextBox.Value = 9637.0;
			}
		}

		/// <summary>
		/// Checking the box fills in the amount for the current group; unchecking sets it to 0.
		/// calcDarowizna subtracts the amount only while the box is checked.
		/// </summary>
		private void kwWolnaSDCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.kwWolnaSDCheckBox.Checked)
			{
				if (this.pgDarowiznaR.Checked)
				{
					this.kwWolnaSDPTextBox.Value = 9637.0;
				}
				else
				{
					if (this.dgDarowiznaR.Checked)
					{
						this.kwWolnaSDPTextBox.Value = 7276.0;
					}
					else
					{
						if (this.tgDarowiznaR.Checked)
						{
							this.kwWolnaSDPTextBox.Value = 4902.0;
						}
					}
				}
			}
			else
			{
				this.kwWolnaSDPTextBox.Value = 0.0;
			}
		}

		/// <summary>
		/// The fixed PCC rates also clear the group, since no tax group applies to PCC.
		/// </summary>
		private void jPCCR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.jPCCR.Checked)
			{
				this.mStawka = 1.0;
			}
			this.mGrupa = -1;
		}

		private void dwPCCR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.dwPCCR.Checked)
			{
				this.mStawka = 2.0;
			}
			this.mGrupa = -1;
		}
	}
}
