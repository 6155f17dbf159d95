/*
 * Hosts the editor for one notarial act held in a CzynnoscRepertorium: a list of its clients
 * (parties) and a rich text box for its short content. Assigning Czynnosc copies the object into
 * the controls through FromCzynnosc. The add, edit and remove handlers change czynnosc.Klienci
 * first and then call FromCzynnosc to rebuild the list. Text typed into tresc is written straight
 * back to czynnosc.Dane.Tresc by the TextChanged handler, so the object and the box stay in step.
 * Button availability follows the list selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Shared;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Controls.Repertorium
{
	// <summary>
	// Ta klasa reezentuje obiekt przechowujący/zarządzający szczegółami czynności 
	// notarialnej - pecyfiką swojego działania przypomina obiekt zarządzający 
	// danymi tablicowymi typu edycji kolumnowej.
	// 
	// Zamiar był taki, aby cała logika zarządzania obiektami typu 
	// FENLETEC.Classes.BasicData.CzynnoscRepertorium znajdowała się w tej klasie oraz
	// aby obiekty typu FENLETEC.Classes.BasicData.CzynnoscRepertorium traktować
	// względem tej klasy jak obiekty wartościujące - otrzymywanie/zwracanie
	// wartości wiążące komponenty składające się na klase FENLETEC.Classes.BasicData.CzynnoscRepertorium
	// z komponentami składającymi się na tą klasę (tzn. FENLETEC.Controls.Repertorium.OperationDetails.)
	// </summary>
	public sealed class OperationDetails : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Zmienna wymagana przez projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.RichTextBox tresc;
		private System.Windows.Forms.Panel DataPanel;
		private System.Windows.Forms.Label ContentLabel;
		private System.Windows.Forms.Panel SidesContentPanel;
		private System.Windows.Forms.Panel ContentPanel;
		private System.Windows.Forms.Panel SidesAndLabelPanel;
		private System.Windows.Forms.Button FontButton;
		private System.Windows.Forms.ListView strony;
		private System.Windows.Forms.Button SaveSideToDataBaseButton;
		private System.Windows.Forms.Button EditSideButton;
		private System.Windows.Forms.Button RemoveSideButton;
		private System.Windows.Forms.ColumnHeader SideLpColumnHeader;
		private System.Windows.Forms.ColumnHeader SideFirstNameColumnHeader;
		private System.Windows.Forms.ColumnHeader SideSurenameColumnHeader;
		private System.Windows.Forms.ColumnHeader SideDescriptionColumnHeader;
		/// <summary>
		/// The act being edited; every handler that changes data reads or writes through it, and
		/// most of them throw when it is null.
		/// </summary>
		private FENLETEC.Classes.BasicData.CzynnoscRepertorium czynnosc;
		private System.Windows.Forms.GroupBox klienciGroupBox;
		private System.Windows.Forms.Button dodajButton;
		private System.Windows.Forms.ColumnHeader nazwaColumnHeader;
		private System.Windows.Forms.Button zaznaczOS;
		private System.Windows.Forms.Button BTtytulDoTresci;

		/// <summary>
		/// The setter refreshes the whole view, so replacing the object is the way to reload the
		/// control.
		/// </summary>
		public FENLETEC.Classes.BasicData.CzynnoscRepertorium Czynnosc {
			get {
				return czynnosc;
			}
			set {
				czynnosc = value;

				FromCzynnosc();
			}
		}

		public OperationDetails() {
			// InitializeComponent must run first, because the calls after it touch controls that
			// it creates.
			InitializeComponent();

			InitializeButtons();
			InitializeFont();
		}

		private void InitializeButtons() {
			SaveSideToDataBaseButton.Enabled = false;
			EditSideButton.Enabled = false;
			RemoveSideButton.Enabled = false;
		}

		/// <summary>
		/// Rebuilds the view from czynnosc; the list rows are created in the same order as
		/// czynnosc.Klienci, so a row index is also an index into that collection.
		/// </summary>
		private void FromCzynnosc() {
			// Brings the Save, Edit and Remove buttons in line with the current selection before
			// the list is rebuilt.
			SelectionEnabled();

			strony.Items.Clear();
			if ( czynnosc != null ) {
				// Setting Text raises tresc_TextChanged, which writes the same text back into
				// Dane.Tresc.
				tresc.Text = czynnosc.Dane.Tresc;

				for ( int i = 0; i < czynnosc.Klienci.Count; ++i ) {
					KlientArchiwum k = (KlientArchiwum)czynnosc.Klienci[ i ];

					// The first column is a 1-based ordinal, so the client at index 0 is shown as
					// "1".
					strony.Items.Add( new ListViewItem ( new string[] {
																		  ( i + 1 ).ToString(),
																		  k.Imie,
																		  k.Nazwisko,
																		  k.Nazwa,
																		  k.Opis
																	  } ));
				}
			} else {
				// Wersja normalna.
				tresc.Text = "";
			}

			EnableFields( true );
		}

		private void EnableFields( bool enable ) {
			tresc.Enabled = enable;
		}

		private void SelectionEnabled() {
			strony_SelectedIndexChanged( null, null );
		}

		private void nowyButton_Click(object sender, System.EventArgs e) {
			if ( czynnosc == null )
				throw new Exception( "OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'" );

			// Adds a client only when the dialog returns OK and yields a client; the client is
			// stored in its archive form.
			KlientForm26 klForm = new KlientForm26();

			if ( klForm.ShowDialog() == DialogResult.OK && klForm.Klient != null) {
				czynnosc.Klienci.Add( klForm.Klient.ToKlientArchiwum() );
				FromCzynnosc();
			}
		}

		private void SaveSideToDataBaseButton_Click(object sender, System.EventArgs e) {
			if ( czynnosc == null )
				throw new Exception( "OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'" );
			// Collects the selected clients, converted back with ToKlient, into a list that is
			// saved as a batch.
			ListaKlientow lk = new ListaKlientow();

			foreach ( int i in strony.SelectedIndices )
				lk.Add( ((KlientArchiwum)czynnosc.Klienci[ i ]).ToKlient());

			if ( lk.Count > 0 ) {
				OstatnieId oid = new OstatnieId();

				try {
					// OstatnieId is loaded before lk.Save uses it to build the query, and it is
					// saved only after DataBaseEx.Query has run.
					oid.Load();

					DataBaseEx.Query( lk.Save( oid ));

					oid.Save();

					MessageBox.Show( "Dane osób zostały zapisane", "Zapis danych",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				} catch ( Exception ex ) {
					// On any failure the id state is aborted and the error text is shown instead
					// of being thrown.
					oid.Abort();

					MessageBox.Show( 
						"Wystąpił błąd podczas zapisywania danych:\n\n" + 
						ex.Message, "Błąd zapisu danych", MessageBoxButtons.OK, 
						MessageBoxIcon.Stop );

				} finally {
					oid.Abort();
				}
			}
		}

		private void EditSideButton_Click(object sender, System.EventArgs e) {
			if ( czynnosc == null )
				throw new Exception( "OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'" );

			KlientForm26 klForm = new KlientForm26();

			// Uses the first selected row; the Edit button is enabled only when exactly one row is
			// selected.
			klForm.Klient = (czynnosc.Klienci[ strony.SelectedIndices[ 0 ]] as KlientArchiwum).ToKlient();

			// The index is kept because FromCzynnosc clears the list items and, with them, the
			// selection.
			int sl = strony.SelectedIndices[ 0 ];

			if ( klForm.ShowDialog() == DialogResult.OK && klForm.Klient != null) {
				czynnosc.Klienci[strony.SelectedIndices[ 0 ]] = klForm.Klient.ToKlientArchiwum();
				FromCzynnosc();
			}

			// Selects the same row again after the rebuild, whether or not the dialog was
			// confirmed.
			strony.Items[ sl ].Selected = true;
			strony.Focus();
		}

		private void RemoveSideButton_Click(object sender, System.EventArgs e) {
			if ( czynnosc == null )
				throw new Exception( "OperationView: Dane czynności notarialnej nie zostały zainicjowane. Zmienna 'czynnosc' ma wartość 'null'" );

			if ( strony.SelectedIndices.Count > 0 ) {
				// Removes from the highest selected index down, so each removal leaves the lower
				// indices unchanged; for rows 1 and 3, index 3 goes first and then 1.
				for ( int i = strony.SelectedIndices.Count - 1; i >= 0; --i ) {
					czynnosc.Klienci.RemoveAt( strony.SelectedIndices[ i ]);
				}

				FromCzynnosc();
			}
		}

		private void strony_DoubleClick(object sender, System.EventArgs e) {
			EditSideButton_Click( null, null );
		}

		/// <summary>
		/// Edit needs exactly one selected row, while Save and Remove accept one or more; with no
		/// selection all three are disabled.
		/// </summary>
		private void strony_SelectedIndexChanged(object sender, System.EventArgs e) {
			if ( strony.SelectedIndices.Count > 0 ) {
				if ( strony.SelectedIndices.Count > 1 )
					EditSideButton.Enabled = false;
				else
					EditSideButton.Enabled = true;

				SaveSideToDataBaseButton.Enabled = true;
				RemoveSideButton.Enabled = true;
			} else {
				SaveSideToDataBaseButton.Enabled = false;
				EditSideButton.Enabled = false;
				RemoveSideButton.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps Dane.Tresc equal to the box text on every change while an act is loaded.
		/// </summary>
		private void tresc_TextChanged(object sender, System.EventArgs e) {
			if ( czynnosc != null )
				czynnosc.Dane.Tresc = tresc.Text;
		}

		private void InitializeFont() {
			tresc.Font = RepertoriumConfiguration.NewDocumentFont;
		}

		/// <summary>
		/// The dialog starts from the stored font; the configuration is loaded, changed, saved and
		/// then applied to tresc.
		/// </summary>
		private void FontButton_Click(object sender, System.EventArgs e) {
			FontDialog fd = new FontDialog();

			fd.Font = RepertoriumConfiguration.NewDocumentFont;

			if ( fd.ShowDialog() == DialogResult.OK ) {
				RepertoriumConfiguration.Load();
				RepertoriumConfiguration.NewDocumentFont = fd.Font;
				RepertoriumConfiguration.Save();
				this.InitializeFont();
			}
		}

		/// <summary> 
		/// Wyczyść wszystki używane zasoby.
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

		#region Kod generowany przez Projektanta składników
		/// <summary>
		/// Wymagana metoda obsługi projektanta - nie należy modyfikować
		/// zawartość tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.SidesContentPanel = new System.Windows.Forms.Panel();
			this.SidesAndLabelPanel = new System.Windows.Forms.Panel();
			this.klienciGroupBox = new System.Windows.Forms.GroupBox();
			this.SaveSideToDataBaseButton = new System.Windows.Forms.Button();
			this.EditSideButton = new System.Windows.Forms.Button();
			this.RemoveSideButton = new System.Windows.Forms.Button();
			this.dodajButton = new System.Windows.Forms.Button();
			this.strony = new System.Windows.Forms.ListView();
			this.SideLpColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SideFirstNameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SideSurenameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SideDescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ContentPanel = new System.Windows.Forms.Panel();
			this.zaznaczOS = new System.Windows.Forms.Button();
			this.BTtytulDoTresci = new System.Windows.Forms.Button();
			this.tresc = new System.Windows.Forms.RichTextBox();
			this.ContentLabel = new System.Windows.Forms.Label();
			this.FontButton = new System.Windows.Forms.Button();
			this.DataPanel = new System.Windows.Forms.Panel();
			this.SidesContentPanel.SuspendLayout();
			this.SidesAndLabelPanel.SuspendLayout();
			this.klienciGroupBox.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.DataPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SidesContentPanel
			// 
			this.SidesContentPanel.Controls.Add(this.SidesAndLabelPanel);
			this.SidesContentPanel.Controls.Add(this.ContentPanel);
			this.SidesContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SidesContentPanel.Location = new System.Drawing.Point(0, 0);
			this.SidesContentPanel.Name = "SidesContentPanel";
			this.SidesContentPanel.Size = new System.Drawing.Size(816, 464);
			this.SidesContentPanel.TabIndex = 10;
			// 
			// SidesAndLabelPanel
			// 
			this.SidesAndLabelPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.SidesAndLabelPanel.Controls.Add(this.klienciGroupBox);
			this.SidesAndLabelPanel.Location = new System.Drawing.Point(0, 0);
			this.SidesAndLabelPanel.Name = "SidesAndLabelPanel";
			this.SidesAndLabelPanel.Size = new System.Drawing.Size(816, 174);
			this.SidesAndLabelPanel.TabIndex = 0;
			// 
			// klienciGroupBox
			// 
			this.klienciGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.klienciGroupBox.Controls.Add(this.SaveSideToDataBaseButton);
			this.klienciGroupBox.Controls.Add(this.EditSideButton);
			this.klienciGroupBox.Controls.Add(this.RemoveSideButton);
			this.klienciGroupBox.Controls.Add(this.dodajButton);
			this.klienciGroupBox.Controls.Add(this.strony);
			this.klienciGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.klienciGroupBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.klienciGroupBox.Location = new System.Drawing.Point(8, 0);
			this.klienciGroupBox.Name = "klienciGroupBox";
			this.klienciGroupBox.Size = new System.Drawing.Size(805, 169);
			this.klienciGroupBox.TabIndex = 4;
			this.klienciGroupBox.TabStop = false;
			this.klienciGroupBox.Text = "Strony czynności notarialnej (klienci)";
			// 
			// SaveSideToDataBaseButton
			// 
			this.SaveSideToDataBaseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.SaveSideToDataBaseButton.Enabled = false;
			this.SaveSideToDataBaseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.SaveSideToDataBaseButton.ForeColor = System.Drawing.Color.Black;
			this.SaveSideToDataBaseButton.Location = new System.Drawing.Point(200, 140);
			this.SaveSideToDataBaseButton.Name = "SaveSideToDataBaseButton";
			this.SaveSideToDataBaseButton.Size = new System.Drawing.Size(90, 24);
			this.SaveSideToDataBaseButton.TabIndex = 1;
			this.SaveSideToDataBaseButton.Text = "Zapisz do bazy";
			this.SaveSideToDataBaseButton.UseVisualStyleBackColor = true;
			this.SaveSideToDataBaseButton.Click += new System.EventHandler(this.SaveSideToDataBaseButton_Click);
			// 
			// EditSideButton
			// 
			this.EditSideButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.EditSideButton.Enabled = false;
			this.EditSideButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.EditSideButton.ForeColor = System.Drawing.Color.Black;
			this.EditSideButton.Location = new System.Drawing.Point(104, 140);
			this.EditSideButton.Name = "EditSideButton";
			this.EditSideButton.Size = new System.Drawing.Size(90, 24);
			this.EditSideButton.TabIndex = 2;
			this.EditSideButton.Text = "Edytuj";
			this.EditSideButton.UseVisualStyleBackColor = true;
			this.EditSideButton.Click += new System.EventHandler(this.EditSideButton_Click);
			// 
			// RemoveSideButton
			// 
			this.RemoveSideButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.RemoveSideButton.Enabled = false;
			this.RemoveSideButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.RemoveSideButton.ForeColor = System.Drawing.Color.Black;
			this.RemoveSideButton.Location = new System.Drawing.Point(296, 140);
			this.RemoveSideButton.Name = "RemoveSideButton";
			this.RemoveSideButton.Size = new System.Drawing.Size(90, 24);
			this.RemoveSideButton.TabIndex = 3;
			this.RemoveSideButton.Text = "Usuń";
			this.RemoveSideButton.UseVisualStyleBackColor = true;
			this.RemoveSideButton.Click += new System.EventHandler(this.RemoveSideButton_Click);
			// 
			// dodajButton
			// 
			this.dodajButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.dodajButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.dodajButton.ForeColor = System.Drawing.Color.Black;
			this.dodajButton.Location = new System.Drawing.Point(8, 140);
			this.dodajButton.Name = "dodajButton";
			this.dodajButton.Size = new System.Drawing.Size(90, 24);
			this.dodajButton.TabIndex = 0;
			this.dodajButton.Text = "Dodaj";
			this.dodajButton.UseVisualStyleBackColor = true;
			this.dodajButton.Click += new System.EventHandler(this.nowyButton_Click);
			// 
			// strony
			// 
			this.strony.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.strony.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.SideLpColumnHeader,
																					 this.SideFirstNameColumnHeader,
																					 this.SideSurenameColumnHeader,
																					 this.nazwaColumnHeader,
																					 this.SideDescriptionColumnHeader});
			this.strony.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.strony.ForeColor = System.Drawing.Color.Black;
			this.strony.FullRowSelect = true;
			this.strony.GridLines = true;
			this.strony.Location = new System.Drawing.Point(8, 16);
			this.strony.Name = "strony";
			this.strony.Size = new System.Drawing.Size(787, 114);
			this.strony.TabIndex = 0;
			this.strony.UseCompatibleStateImageBehavior = false;
			this.strony.View = System.Windows.Forms.View.Details;
			this.strony.DoubleClick += new System.EventHandler(this.strony_DoubleClick);
			this.strony.SelectedIndexChanged += new System.EventHandler(this.strony_SelectedIndexChanged);
			// 
			// SideLpColumnHeader
			// 
			this.SideLpColumnHeader.Text = "Lp.";
			this.SideLpColumnHeader.Width = 30;
			// 
			// SideFirstNameColumnHeader
			// 
			this.SideFirstNameColumnHeader.Text = "Imię";
			this.SideFirstNameColumnHeader.Width = 62;
			// 
			// SideSurenameColumnHeader
			// 
			this.SideSurenameColumnHeader.Text = "Nazwisko";
			this.SideSurenameColumnHeader.Width = 100;
			// 
			// nazwaColumnHeader
			// 
			this.nazwaColumnHeader.Text = "Nazwa";
			this.nazwaColumnHeader.Width = 96;
			// 
			// SideDescriptionColumnHeader
			// 
			this.SideDescriptionColumnHeader.Text = "Opis";
			this.SideDescriptionColumnHeader.Width = 566;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ContentPanel.Controls.Add(this.zaznaczOS);
			this.ContentPanel.Controls.Add(this.BTtytulDoTresci);
			this.ContentPanel.Controls.Add(this.tresc);
			this.ContentPanel.Controls.Add(this.ContentLabel);
			this.ContentPanel.Controls.Add(this.FontButton);
			this.ContentPanel.Location = new System.Drawing.Point(0, 175);
			this.ContentPanel.Name = "ContentPanel";
			this.ContentPanel.Size = new System.Drawing.Size(816, 289);
			this.ContentPanel.TabIndex = 0;
			// 
			// zaznaczOS
			// 
			this.zaznaczOS.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.zaznaczOS.Location = new System.Drawing.Point(600, 5);
			this.zaznaczOS.Name = "zaznaczOS";
			this.zaznaczOS.Size = new System.Drawing.Size(122, 23);
			this.zaznaczOS.TabIndex = 6;
			this.zaznaczOS.Text = "Znacznik do OS";
			this.zaznaczOS.UseVisualStyleBackColor = true;
			this.zaznaczOS.Click += new System.EventHandler(this.zaznaczOS_Click);
			// 
			// BTtytulDoTresci
			// 
			this.BTtytulDoTresci.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.BTtytulDoTresci.Location = new System.Drawing.Point(469, 5);
			this.BTtytulDoTresci.Name = "BTtytulDoTresci";
			this.BTtytulDoTresci.Size = new System.Drawing.Size(125, 24);
			this.BTtytulDoTresci.TabIndex = 5;
			this.BTtytulDoTresci.Text = "Wstaw tytuł czynności";
			this.BTtytulDoTresci.UseVisualStyleBackColor = true;
			this.BTtytulDoTresci.Click += new System.EventHandler(this.BTtytulDoTresci_Click);
			// 
			// tresc
			// 
			this.tresc.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)
				| System.Windows.Forms.AnchorStyles.Right);
			this.tresc.Location = new System.Drawing.Point(16, 32);
			this.tresc.Name = "tresc";
			this.tresc.Size = new System.Drawing.Size(787, 244);
			this.tresc.TabIndex = 1;
			this.tresc.Text = "";
			this.tresc.TextChanged += new EventHandler(this.tresc_TextChanged);
			// 
			// ContentLabel
			// 
			this.ContentLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.ContentLabel.AutoSize = true;
			this.ContentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.ContentLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.ContentLabel.Location = new System.Drawing.Point(13, 11);
			this.ContentLabel.Name = "ContentLabel";
			this.ContentLabel.Size = new System.Drawing.Size(136, 13);
			this.ContentLabel.TabIndex = 0;
			this.ContentLabel.Text = "Krótka treść czynności";
			this.ContentLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// FontButton
			// 
			this.FontButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.FontButton.Location = new System.Drawing.Point(728, 5);
			this.FontButton.Name = "FontButton";
			this.FontButton.Size = new System.Drawing.Size(75, 24);
			this.FontButton.TabIndex = 4;
			this.FontButton.Text = "Czcionka";
			this.FontButton.UseVisualStyleBackColor = true;
			this.FontButton.Click += new System.EventHandler(this.FontButton_Click);
			// 
			// DataPanel
			// 
			this.DataPanel.Controls.Add(this.SidesContentPanel);
			this.DataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataPanel.Location = new System.Drawing.Point(0, 0);
			this.DataPanel.Name = "DataPanel";
			this.DataPanel.Size = new System.Drawing.Size(816, 464);
			this.DataPanel.TabIndex = 12;
			// 
			// OperationDetails
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.Controls.Add(this.DataPanel);
			this.Name = "OperationDetails";
			this.Size = new System.Drawing.Size(816, 464);
			this.SidesContentPanel.ResumeLayout(false);
			this.SidesAndLabelPanel.ResumeLayout(false);
			this.klienciGroupBox.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			this.DataPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// "AKT NOTARIALNY\n" is 15 characters. When the content starts with it and is longer than
		/// 16 characters, the title and a newline go at index 15, just after that heading. In every
		/// other case they are put at the very start.
		/// </summary>
		private void BTtytulDoTresci_Click(object sender, System.EventArgs e)
		{
			if (czynnosc.Dane.Tresc.Length > 16 && czynnosc.Dane.Tresc.Substring(0, 15) == "AKT NOTARIALNY\n")
				czynnosc.Dane.Tresc = czynnosc.Dane.Tresc.Insert(15,czynnosc.Dane.Tytul +"\n");
			else
				czynnosc.Dane.Tresc = czynnosc.Dane.Tytul +"\n"+czynnosc.Dane.Tresc;

			// Setting Text fires TextChanged, which writes the same value back into Dane.Tresc.
			tresc.Text = czynnosc.Dane.Tresc;
		}

		/// <summary>
		/// Wraps the selection in "&lt;os00&gt;" markers. The end marker is inserted first so that
		/// the start index stays valid. For "abcdef" with start 2 and length 2 the result is
		/// "ab&lt;os00&gt;cd&lt;os00&gt;ef".
		/// </summary>
		private void zaznaczOS_Click(object sender, System.EventArgs e)
		{
			int SelectionStart = tresc.SelectionStart;
			int SelectionEnd = tresc.SelectionStart + tresc.SelectionLength;
			tresc.Text = tresc.Text.Insert(SelectionEnd, "<os00>").Insert(SelectionStart, "<os00>");
		}

	}
}
