/*
 * A WinForms control for importing repertory operations. On Load, and again whenever a date is
 * picked, it asks OldRepParser.GetDocuments to read the editor data for that date. It then
 * rebuilds the waiting list with RepertoriumOperations.CreateWaiting and mirrors it row by row in
 * importyListView. The user can preview an operation's clients and text, delete selected
 * operations, or import one act file through openAkt. A separate in-memory attachment list is
 * filled and saved by an outside caller passing an operation id, and is edited here with add,
 * remove and save-to-disk buttons.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.BasicData;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Controls
{
	public class ImportUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Write-only switch that enables or disables the whole import group box, including its
		/// list, preview, date picker and buttons.
		/// </summary>
		public bool importyAktywne { set { importyGroupBox.Enabled = value; } }

		/// <summary>
		/// Holds Zalacznik objects. Their order matches the rows of zalacznikiListView, because
		/// ZalacznikiListUpdate rebuilds the rows in list order, so a row index is used directly as
		/// an index here.
		/// </summary>
		private System.Collections.ArrayList zalaczniki;
		/// <summary>
		/// Stays null until Load runs. UpdateListView adds one row per operation in enumeration
		/// order, and row indices are then used to index this collection.
		/// </summary>
		private RepertoriumOperations operations;

		private System.Windows.Forms.GroupBox zalacznikiGroupBox;
		private System.Windows.Forms.ColumnHeader lpColumnHeader;
		private System.Windows.Forms.ColumnHeader plikColumnHeader;
		private System.Windows.Forms.ColumnHeader rozmiarColumnHeader;
		private System.Windows.Forms.ColumnHeader kometarzColumnHeader;
		private System.Windows.Forms.Button AnulujButton;
		private System.Windows.Forms.Button PotwierdzButton;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Button dodajZalacznikButton;
		private System.Windows.Forms.Button usunZalacznikButton;

		private System.Windows.Forms.GroupBox importyGroupBox;
		private System.Windows.Forms.Button usunImportButton;
		private System.Windows.Forms.ListView importyListView;
		private System.Windows.Forms.ColumnHeader nazwaColumnHeader;
		private System.Windows.Forms.RichTextBox trescRTB;
		private System.Windows.Forms.ListView zalacznikiListView;
		private System.Windows.Forms.Button zapiszNaDyskuButton;
		private System.Windows.Forms.Button openAkt;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Returns the operation for the first selected row, or null when no row is selected.
		/// </summary>
		public RepertoriumOperationData selectedOperation
		{
			get
			{
				if (this.importyListView.SelectedIndices.Count > 0) return (this.operations[this.importyListView.SelectedIndices[0]]);
				else return(null);
			}
		}

		/// <summary>
		/// Only the attachment list is created here; operations are filled later by the Load
		/// handler.
		/// </summary>
		public ImportUserControl()
		{
			this.InitializeComponent();

			zalaczniki = new ArrayList();
		}
		
		#region Operacje na załącznikach
		/// <summary>
		/// Appends to the existing list without clearing it, so calling twice for the same id shows
		/// duplicates. If the query fails, a message is shown and any ids read before the failure
		/// are still loaded.
		/// </summary>
		public void WczytajZalaczniki(int idCzynnosci)
		{
			ArrayList idZalacznikow = new ArrayList();

			try
			{
				MySQLDataReader result;
				result = FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT id_zalacznika FROM zalacznik WHERE id_czynnosci='" + idCzynnosci.ToString() + "'");

				while (result.Read())
				{
					idZalacznikow.Add(result.GetInt32(result.GetOrdinal("id_zalacznika")));
				}
				result.Close();
			}
			catch (Exception exc)
			{
				MessageBox.Show("Wystąpił błąd podczas wczytywania danych:\n\n" + exc.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Zalacznik objects are built outside the try, so an exception from their construction
			// reaches the caller.
			foreach (int idZalacznika in idZalacznikow)
			{
				zalaczniki.Add(new Zalacznik(idZalacznika));
			}

			this.ZalacznikiListUpdate();
		}

		/// <summary>
		/// Saves attachments in list order under the given operation id. There is no catch here, so
		/// the first failure stops the rest and reaches the caller.
		/// </summary>
		public void ZapiszZalaczniki(int idCzynnosci)
		{
			foreach (Zalacznik zalacznik in zalaczniki)
			{
				zalacznik.ZapiszDoBazy(idCzynnosci);
			}
		}
		#endregion

		#region Operacje używane w obsłudzę kontrolki
		/// <summary>
		/// Rebuilds every row from scratch with a 1-based ordinal, so three attachments are
		/// numbered 1, 2 and 3 whatever their earlier positions.
		/// </summary>
		private void ZalacznikiListUpdate()
		{
			this.zalacznikiListView.Items.Clear();

			if (zalaczniki != null)
			{
				int i = 0;
				ListViewItem li;

				foreach (Zalacznik zalacznik in zalaczniki)
				{
					i++;
					li = new ListViewItem(i.ToString());
					li.SubItems.Add(zalacznik.Nazwa);
					li.SubItems.Add(zalacznik.Rozmiar.ToString());
					li.SubItems.Add(zalacznik.Komentarz);

					this.zalacznikiListView.Items.Add(li);
				}
			}
			this.zalacznikiListView.Refresh();
		}

		/// <summary>
		/// With operations still null the list is simply left empty; each row shows only the
		/// repertory number.
		/// </summary>
		private void UpdateListView()
		{
			importyListView.Items.Clear();
			if (operations != null)
			{
				ListViewItem li;
				foreach (RepertoriumOperationData operation in operations)
				{
					li = new ListViewItem(operation.Data.NumerRepertorium);
					importyListView.Items.Add(li);
				}
			}
		}
		#endregion

		#region Metody generowane przez Designer
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here, and only when disposing is true.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportUserControl));
			this.zalacznikiGroupBox = new System.Windows.Forms.GroupBox();
			this.zapiszNaDyskuButton = new System.Windows.Forms.Button();
			this.zalacznikiListView = new System.Windows.Forms.ListView();
			this.lpColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.plikColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.rozmiarColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.kometarzColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.dodajZalacznikButton = new System.Windows.Forms.Button();
			this.usunZalacznikButton = new System.Windows.Forms.Button();
			this.AnulujButton = new System.Windows.Forms.Button();
			this.PotwierdzButton = new System.Windows.Forms.Button();
			this.importyGroupBox = new System.Windows.Forms.GroupBox();
			this.openAkt = new System.Windows.Forms.Button();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.trescRTB = new System.Windows.Forms.RichTextBox();
			this.importyListView = new System.Windows.Forms.ListView();
			this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.usunImportButton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.zalacznikiGroupBox.SuspendLayout();
			this.importyGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// zalacznikiGroupBox
			// 
			this.zalacznikiGroupBox.Controls.Add(this.zapiszNaDyskuButton);
			this.zalacznikiGroupBox.Controls.Add(this.zalacznikiListView);
			this.zalacznikiGroupBox.Controls.Add(this.dodajZalacznikButton);
			this.zalacznikiGroupBox.Controls.Add(this.usunZalacznikButton);
			this.zalacznikiGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.zalacznikiGroupBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.zalacznikiGroupBox.Location = new System.Drawing.Point(8, 247);
			this.zalacznikiGroupBox.Name = "zalacznikiGroupBox";
			this.zalacznikiGroupBox.Size = new System.Drawing.Size(760, 155);
			this.zalacznikiGroupBox.TabIndex = 7;
			this.zalacznikiGroupBox.TabStop = false;
			this.zalacznikiGroupBox.Text = "Załączniki";
			// 
			// zapiszNaDyskuButton
			// 
			this.zapiszNaDyskuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.zapiszNaDyskuButton.Enabled = false;
			this.zapiszNaDyskuButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.zapiszNaDyskuButton.ForeColor = System.Drawing.Color.Black;
			this.zapiszNaDyskuButton.Location = new System.Drawing.Point(652, 121);
			this.zapiszNaDyskuButton.Name = "zapiszNaDyskuButton";
			this.zapiszNaDyskuButton.Size = new System.Drawing.Size(100, 24);
			this.zapiszNaDyskuButton.TabIndex = 1;
			this.zapiszNaDyskuButton.Text = "Zapisz na dysku";
			this.zapiszNaDyskuButton.UseVisualStyleBackColor = true;
			this.zapiszNaDyskuButton.Click += new System.EventHandler(this.zapiszNaDyskuButton_Click);
			// 
			// zalacznikiListView
			// 
			this.zalacznikiListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.lpColumnHeader,
																								  this.plikColumnHeader,
																								  this.rozmiarColumnHeader,
																								  this.kometarzColumnHeader});
			this.zalacznikiListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.zalacznikiListView.FullRowSelect = true;
			this.zalacznikiListView.GridLines = true;
			this.zalacznikiListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.zalacznikiListView.Location = new System.Drawing.Point(8, 16);
			this.zalacznikiListView.MultiSelect = false;
			this.zalacznikiListView.Name = "zalacznikiListView";
			this.zalacznikiListView.Size = new System.Drawing.Size(744, 95);
			this.zalacznikiListView.TabIndex = 0;
			this.zalacznikiListView.UseCompatibleStateImageBehavior = false;
			this.zalacznikiListView.View = System.Windows.Forms.View.Details;
			this.zalacznikiListView.SelectedIndexChanged += new System.EventHandler(this.zalacznikiListView_SelectedIndexChanged);
			// 
			// lpColumnHeader
			// 
			this.lpColumnHeader.Text = "Lp.";
			this.lpColumnHeader.Width = 28;
			// 
			// plikColumnHeader
			// 
			this.plikColumnHeader.Text = "Plik";
			this.plikColumnHeader.Width = 246;
			// 
			// rozmiarColumnHeader
			// 
			this.rozmiarColumnHeader.Text = "Rozmiar";
			this.rozmiarColumnHeader.Width = 63;
			// 
			// kometarzColumnHeader
			// 
			this.kometarzColumnHeader.Text = "Komentarz";
			this.kometarzColumnHeader.Width = 400;
			// 
			// dodajZalacznikButton
			// 
			this.dodajZalacznikButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.dodajZalacznikButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.dodajZalacznikButton.ForeColor = System.Drawing.Color.Black;
			this.dodajZalacznikButton.Location = new System.Drawing.Point(8, 123);
			this.dodajZalacznikButton.Name = "dodajZalacznikButton";
			this.dodajZalacznikButton.Size = new System.Drawing.Size(75, 24);
			this.dodajZalacznikButton.TabIndex = 0;
			this.dodajZalacznikButton.Text = "Dodaj";
			this.dodajZalacznikButton.UseVisualStyleBackColor = true;
			this.dodajZalacznikButton.Click += new System.EventHandler(this.dodajZalacznikButton_Click);
			// 
			// usunZalacznikButton
			// 
			this.usunZalacznikButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.usunZalacznikButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.usunZalacznikButton.ForeColor = System.Drawing.Color.Black;
			this.usunZalacznikButton.Location = new System.Drawing.Point(96, 123);
			this.usunZalacznikButton.Name = "usunZalacznikButton";
			this.usunZalacznikButton.Size = new System.Drawing.Size(75, 24);
			this.usunZalacznikButton.TabIndex = 0;
			this.usunZalacznikButton.Text = "Usuń";
			this.usunZalacznikButton.UseVisualStyleBackColor = true;
			this.usunZalacznikButton.Click += new System.EventHandler(this.usunZalacznikButton_Click);
			// 
			// AnulujButton
			// 
			this.AnulujButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.AnulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AnulujButton.Location = new System.Drawing.Point(696, 405);
			this.AnulujButton.Name = "AnulujButton";
			this.AnulujButton.Size = new System.Drawing.Size(75, 23);
			this.AnulujButton.TabIndex = 6;
			this.AnulujButton.Text = "Anuluj";
			// 
			// PotwierdzButton
			// 
			this.PotwierdzButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.PotwierdzButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PotwierdzButton.Location = new System.Drawing.Point(608, 405);
			this.PotwierdzButton.Name = "PotwierdzButton";
			this.PotwierdzButton.Size = new System.Drawing.Size(75, 23);
			this.PotwierdzButton.TabIndex = 5;
			this.PotwierdzButton.Text = "Potwierdź";
			// 
			// importyGroupBox
			// 
			this.importyGroupBox.Controls.Add(this.openAkt);
			this.importyGroupBox.Controls.Add(this.dateTimePicker1);
			this.importyGroupBox.Controls.Add(this.trescRTB);
			this.importyGroupBox.Controls.Add(this.importyListView);
			this.importyGroupBox.Controls.Add(this.usunImportButton);
			this.importyGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.importyGroupBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
			this.importyGroupBox.Location = new System.Drawing.Point(8, 8);
			this.importyGroupBox.Name = "importyGroupBox";
			this.importyGroupBox.Size = new System.Drawing.Size(760, 233);
			this.importyGroupBox.TabIndex = 8;
			this.importyGroupBox.TabStop = false;
			this.importyGroupBox.Text = "Czynności do importu";
			// 
			// openAkt
			// 
			this.openAkt.Image = ((System.Drawing.Image)(resources.GetObject("openAkt.Image")));
			this.openAkt.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.openAkt.Location = new System.Drawing.Point(344, 202);
			this.openAkt.Name = "openAkt";
			this.openAkt.Size = new System.Drawing.Size(24, 24);
			this.openAkt.TabIndex = 5;
			this.toolTip1.SetToolTip(this.openAkt, "Otwórz dokument z pliku");
			this.openAkt.Click += new System.EventHandler(this.openAkt_Click);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.dateTimePicker1.Location = new System.Drawing.Point(376, 204);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(144, 20);
			this.dateTimePicker1.TabIndex = 4;
			this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker1_CloseUp);
			// 
			// trescRTB
			// 
			this.trescRTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.trescRTB.Location = new System.Drawing.Point(376, 16);
			this.trescRTB.Name = "trescRTB";
			this.trescRTB.Size = new System.Drawing.Size(376, 180);
			this.trescRTB.TabIndex = 1;
			this.trescRTB.Text = "";
			// 
			// importyListView
			// 
			this.importyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.nazwaColumnHeader});
			this.importyListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.importyListView.FullRowSelect = true;
			this.importyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.importyListView.Location = new System.Drawing.Point(8, 16);
			this.importyListView.Name = "importyListView";
			this.importyListView.Size = new System.Drawing.Size(360, 180);
			this.importyListView.TabIndex = 0;
			this.importyListView.UseCompatibleStateImageBehavior = false;
			this.importyListView.View = System.Windows.Forms.View.Details;
			this.importyListView.ItemActivate += new System.EventHandler(this.importyListView_ItemActivate);
			this.importyListView.SelectedIndexChanged += new System.EventHandler(this.importyListView_SelectedIndexChanged);
			this.importyListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.importyListView_KeyDown);
			// 
			// nazwaColumnHeader
			// 
			this.nazwaColumnHeader.Text = "Nazwa";
			this.nazwaColumnHeader.Width = 353;
			// 
			// usunImportButton
			// 
			this.usunImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.usunImportButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.usunImportButton.ForeColor = System.Drawing.Color.Black;
			this.usunImportButton.Location = new System.Drawing.Point(8, 201);
			this.usunImportButton.Name = "usunImportButton";
			this.usunImportButton.Size = new System.Drawing.Size(75, 24);
			this.usunImportButton.TabIndex = 0;
			this.usunImportButton.Text = "Usuń";
			this.usunImportButton.UseVisualStyleBackColor = true;
			this.usunImportButton.Click += new System.EventHandler(this.usunImportButton_Click);
			// 
			// ImportUserControl
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(242)), ((System.Byte)(203)));
			this.Controls.Add(this.importyGroupBox);
			this.Controls.Add(this.zalacznikiGroupBox);
			this.Controls.Add(this.AnulujButton);
			this.Controls.Add(this.PotwierdzButton);
			this.Name = "ImportUserControl";
			this.Size = new System.Drawing.Size(776, 432);
			this.Load += new System.EventHandler(this.ImportUserControl_Load);
			this.zalacznikiGroupBox.ResumeLayout(false);
			this.importyGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#region Metody zdefiniowane przez użytkownika

		#region Metody obsługujące zdarzenia kontrolki
		private void importyListView_ItemActivate(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each client line concatenates surname, first name and name with no separators, followed
		/// by the operation text. When the selection becomes empty the preview keeps its last text.
		/// </summary>
		private void importyListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.importyListView.SelectedIndices.Count > 0)
			{
				this.trescRTB.Text = "";
				foreach (ClientData klient in this.selectedOperation.Clients)
				{
					this.trescRTB.Text += klient.Nazwisko + klient.Imie + klient.Nazwa + "\n";
				}
				this.trescRTB.Text += this.selectedOperation.Data.Tresc;
			}
		}

		/// <summary>
		/// Walks the selected indices from last to first, so removing an operation does not shift
		/// the indices of selected rows not yet handled. Each operation's delete query runs before
		/// it leaves the collection. An error stops the loop, but the preview is still cleared and
		/// the list rebuilt.
		/// </summary>
		private void usunImportButton_Click(object sender, System.EventArgs e)
		{
			if(importyListView.SelectedIndices.Count>0)
			{
				try
				{
					for (int i = importyListView.SelectedIndices.Count - 1; i >= 0;i--)
					{
						DataBaseEx.Query(new Queries(this.operations[importyListView.SelectedIndices[i]].Delete()));
						operations.Remove(operations[importyListView.SelectedIndices[i]]);
					}
				}
				catch(Exception exc)
				{
					MessageBox.Show(exc.ToString());
				}

				trescRTB.Text="";
				UpdateListView();
			}
		}

		/// <summary>
		/// Delete reuses the button handler with null arguments; every key, not only Delete, is
		/// marked as handled.
		/// </summary>
		private void importyListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				usunImportButton_Click(null, null);
			}

			e.Handled = true;
		}

		/// <summary>
		/// The waiting list is rebuilt even when reading the editor data fails, so it then reflects
		/// whatever the database already holds.
		/// </summary>
		private void dateTimePicker1_CloseUp(object sender, System.EventArgs e)
		{
			try
			{
				OldRepParser.GetDocuments(this.dateTimePicker1.Value);
			}
			catch(Exception exc)
			{
				MessageBox.Show("SelectOperation: Wystąpił błąd odczytu bazy danych z edytora.\n" + exc.ToString());
			}

			operations = RepertoriumOperations.CreateWaiting();
			UpdateListView();
		}

		private void dodajZalacznikButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofD = new OpenFileDialog();

			ofD.Filter = "Wszystkie pliki|*.*";
			ofD.Title = "Wybierz plik załącznika";

			// An empty file name is treated like a cancelled dialog.
			if (ofD.ShowDialog() == DialogResult.OK && ofD.FileName != "")
			{
				FENLETEC.Classes.DataBase.Zalacznik zalacznik = new FENLETEC.Classes.DataBase.Zalacznik(ofD.FileName);

				// Files whose Rozmiar is 16000000 or more are refused with a message and never
				// reach the list.
				if (zalacznik.Rozmiar < 16000000)	zalaczniki.Add(zalacznik);
				else MessageBox.Show("Rozmiar załącznika nie może przekraczać 16 000 kB", "Uwaga", MessageBoxButtons.OK , MessageBoxIcon.Information);
			}

			this.ZalacznikiListUpdate();
		}

		/// <summary>
		/// The attachment is removed from the database first and only then from the list, so a
		/// failure in UsunZBazy leaves it listed.
		/// </summary>
		private void usunZalacznikButton_Click(object sender, System.EventArgs e)
		{
			if (this.zalacznikiListView.SelectedIndices.Count > 0)
			{
				Zalacznik zal = (Zalacznik)zalaczniki[this.zalacznikiListView.SelectedIndices[0]];

				zal.UsunZBazy();
				zalaczniki.RemoveAt(this.zalacznikiListView.SelectedIndices[0]);

				this.ZalacznikiListUpdate();
			}
		}

		/// <summary>
		/// The save button is enabled only while a row is selected, which zapiszNaDyskuButton_Click
		/// relies on when it reads SelectedIndices[0].
		/// </summary>
		private void zalacznikiListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.zalacznikiListView.SelectedIndices.Count > 0) zapiszNaDyskuButton.Enabled = true;
			else zapiszNaDyskuButton.Enabled = false;
		}

		private void zapiszNaDyskuButton_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sfD = new SaveFileDialog();
			FENLETEC.Classes.DataBase.Zalacznik zal;

			zal = (Zalacznik)zalaczniki[this.zalacznikiListView.SelectedIndices[0]];

			sfD.Filter = "Wszystkie pliki|*.*";
			sfD.RestoreDirectory = true;

			// Splits Nazwa at the last separator. For example, "C:\docs\a.pdf" gives fileName
			// "a.pdf" and directory "C:\docs\". With no separator, LastIndexOf returns -1, so
			// fileName is the whole name and directory is empty.
			int lastSlashPosition = zal.Nazwa.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			string fileName = zal.Nazwa.Substring(lastSlashPosition + 1);
			string directory = zal.Nazwa.Replace(fileName,"");

			sfD.InitialDirectory = directory;
			sfD.FileName = fileName;

			if (sfD.ShowDialog() == DialogResult.OK && sfD.FileName != "")
			{
				zal.ZapiszNaDysku(sfD.FileName);
			}

		}

		/// <summary>
		/// With OldEdytorPath equal to "." the date picker is disabled and no editor data is read;
		/// the waiting list is still loaded from the database.
		/// </summary>
		private void ImportUserControl_Load(object sender, System.EventArgs e)
		{
			OstatnieId ostId = new OstatnieId();

			if (RepertoriumConfiguration.OldEdytorPath == ".") this.dateTimePicker1.Enabled =false;
			else
			{
				dateTimePicker1.Value = ostId.DataRepertorium;
				// The ValueChanged handler is attached only after the initial value is set, so
				// that assignment does not start a second read. A date chosen through the
				// drop-down can then trigger the reload from both CloseUp and ValueChanged.
				dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_CloseUp);

				try
				{
					OldRepParser.GetDocuments(dateTimePicker1.Value);
				}
				catch(Exception exc)
				{
					MessageBox.Show("SelectOperation: Wystąpił błąd odczytu bazy danych z edytora.\n" + exc.ToString());
				}
			}

			operations = RepertoriumOperations.CreateWaiting();
			UpdateListView();
		}

		/// <summary>
		/// Imports one act file: it parses the file, turns it into a CzynnoscRepertorium, deletes
		/// any earlier import of the same path, saves the new rows, and then refreshes the waiting
		/// list.
		/// </summary>
		private void openAkt_Click(object sender, System.EventArgs e)
		{
			openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Pliki aktów (*.not)|*.not|Wszystkie pliki (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					ArrayList aktList = new ArrayList();
					aktList.Add(openFileDialog.FileName);

					OldRepData parser = null;
					// If ParseOld throws, parser is never assigned and stays null, so the cleanup
					// block below does nothing.
					try
					{
						parser = OldRepParser.ParseOld(openFileDialog.FileName);
					}
					catch
					{
						if (parser != null)
						{
							if (parser.Oplaty != null) parser.Oplaty.Clear();
							if (parser.Osoby != null) parser.Osoby.Clear();
							if (parser.Paragrafy != null) parser.Paragrafy.Clear();
							if (parser.Statystyka != null) parser.Statystyka.Clear();
						}
					}

					OstatnieId ostId = new OstatnieId();

					CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();

					try
					{
						// Load supplies the next id used in the record name; Save after the query
						// commits it, and Abort in the catch releases it on any failure.
						ostId.Load();

						string plik = openFileDialog.FileName;
						// Backslashes are doubled so that MySQL string literals keep them, for
						// example "C:\a\b.not" becomes "C:\\a\\b.not". This escaped form is also
						// what forms the stored name.
						plik = plik.Replace(@"\",@"\\");


						czynnosc.Dane.ZnacznikCzasu = DateTime.Now;
						czynnosc.Dane.Status = StatusCzynnosci.Typ.EWIDENCJA;

						// An id that cannot be converted leaves IdUslugodawcy at its default
						// value.
						try{czynnosc.Dane.IdUslugodawcy = Convert.ToInt64(parser.IdUslugodawcy);}
						catch{}

						if (parser.Tytul != null) czynnosc.Dane.Tytul = parser.Tytul.Trim();

						for (int i = 0; i < parser.Osoby.Count;i++)
						{
							Osoba os = (Osoba)parser.Osoby[i];

							// Only the first name, surname and info come from the parsed person
							// (trimmed); every other field is a fixed literal.
							czynnosc.Klienci.Add(new KlientArchiwum(0, "01",os.Imie.Trim(), os.Nazwisko.Trim(), "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "", "DO", "", "", "", "", os.Info.Trim(), "", "", "?"));
						}
						parser.Osoby.Clear();

						for (int i = 0; i < parser.Paragrafy.Count;i++)
						{
							// Each paragraph ends with CRLF, including the last one.
							czynnosc.Dane.Tresc += parser.Paragrafy[i].ToString() + "\r\n";
						}
						parser.Paragrafy.Clear();

						ListaDostepnychRodzajow dostRodz = ListaDostepnychRodzajow.Create();
						
						// Each statistics entry is read as a numeric id and looked up in the
						// available kinds. Only the first resulting kind is marked as the parent
						// kind.
						for (int i = 0; i < parser.Statystyka.Count;i++)
						{
							Rodzaj rodzaj = new Rodzaj(dostRodz.Get(Convert.ToInt64(parser.Statystyka[i].ToString())));
							if (i == 0) rodzaj.CzyNadrzedny =true;
							else rodzaj.CzyNadrzedny =false;
							czynnosc.Rodzaje.Add(rodzaj);
						}
						parser.Statystyka.Clear();

						// A file with no fees still gets one default Oplata, so the operation
						// always has at least one fee row.
						if (parser.Oplaty.Count == 0) czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata());
						else
						{
							// The number of fee rows equals the longest Wartosc list among all
							// fees. For example, taksa with 2 values and vat with 3 values give 3
							// rows.
							int nowKolPrzeksBudzet = 0;

							for (int i = 0; i<parser.Oplaty.Count;i++)
							{
								FENLETEC.Classes.Oplata op = (FENLETEC.Classes.Oplata)parser.Oplaty[i];
								if (op.Wartosc.Count > nowKolPrzeksBudzet) nowKolPrzeksBudzet = op.Wartosc.Count;
							}

							if (nowKolPrzeksBudzet == 0) czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata());
							else
							{
								ArrayList wartosciTaksa = null;
								ArrayList wartosciVat = null;
								ArrayList wartosciSad = null;
								ArrayList wartosciSkarb = null;
								ArrayList wartosciCyw = null;
								ArrayList wartosciDarow = null;
								ArrayList wartosciKsiegi = null;
								ArrayList wartosciWartosc = null;
								ArrayList vatCyw = null;
								ArrayList vatDarow = null;

								// Fees are matched by exact name. Names not listed are ignored,
								// and a repeated name overwrites the earlier list.
								for (int i = 0; i<parser.Oplaty.Count;i++)
								{
									FENLETEC.Classes.Oplata op = (FENLETEC.Classes.Oplata)parser.Oplaty[i];

									if (op.Nazwa.CompareTo("taksa") == 0) wartosciTaksa = op.Wartosc;
									else if (op.Nazwa.CompareTo("skarbowa") == 0) wartosciSkarb = op.Wartosc;
									else if (op.Nazwa.CompareTo("sadowa") == 0) wartosciSad = op.Wartosc;
									else if (op.Nazwa.CompareTo("vat") == 0) wartosciVat = op.Wartosc;
									else if (op.Nazwa.CompareTo("cywilny") == 0) {wartosciCyw= op.Wartosc; vatCyw = op.Vat;}
									else if (op.Nazwa.CompareTo("darowizna") == 0) {wartosciDarow = op.Wartosc; vatDarow = op.Vat;}
									else if (op.Nazwa.CompareTo("ksiegi") == 0) wartosciKsiegi = op.Wartosc;
									else if (op.Nazwa.CompareTo("wartosc") == 0) wartosciWartosc = op.Wartosc;
								}



								// Row j takes the j-th value of each list, or 0 when the list is
								// missing or shorter. With 3 rows and a taksa list of 2 values,
								// wartoscTaksa is 0 in row j=2.
								for (int j = 0; j < nowKolPrzeksBudzet;j++)
								{
									double przeksBudzet = 0, oplata = 0, wartosc_op =0 , nrKsiegi = 0, vatProc = 0, wartoscTaksa = 0, podstawaTaksa = 0, oplSkarb =0, wartoscVatCyw = 0, wartoscVatDarow = 0;

									if (wartosciSad != null && j < wartosciSad.Count) przeksBudzet = Convert.ToDouble(wartosciSad[j]);
									if (wartosciDarow != null && j < wartosciDarow.Count) oplata = Convert.ToDouble(wartosciDarow[j]);
									if (wartosciTaksa != null && j < wartosciTaksa.Count) wartoscTaksa = Convert.ToDouble(wartosciTaksa[j]);
									if (wartosciCyw != null && j < wartosciCyw.Count) wartosc_op = Convert.ToDouble(wartosciCyw[j]);
									if (wartosciVat != null && j < wartosciVat.Count) vatProc = Convert.ToDouble(wartosciVat[j]);
									if (wartosciKsiegi != null && j < wartosciKsiegi.Count) nrKsiegi = Convert.ToDouble(wartosciKsiegi[j]);
									if (wartosciWartosc != null && j < wartosciWartosc.Count) podstawaTaksa = Convert.ToDouble(wartosciWartosc[j]);
									if (wartosciSkarb != null && j < wartosciSkarb.Count) oplSkarb = Convert.ToDouble(wartosciSkarb[j]);
									if (vatCyw != null && j < vatCyw.Count) wartoscVatCyw = Convert.ToDouble(vatCyw[j]);
									if (vatDarow != null && j < vatDarow.Count) wartoscVatDarow = Convert.ToDouble(vatDarow[j]);

									// The darowizna VAT is truncated to an int, while the cywilny
									// VAT is divided by 100, so 23 becomes 0.23.
									int vatDarowInt = (int)wartoscVatDarow;
									double stawkaVat = wartoscVatCyw / 100.0;
									double podatekKsiegowy = 0;
									long taksaWObrocie = 0;
									long taksaDoUmowy = 0;
									long taksaNierejestrowana = 0;
									long taksaUrzednicza = 0;
									long taksaBezpodstawy = 0;
									long platnoscZaNP = 0;

									// Each flag is "Y" exactly when its matching amount is
									// nonzero.
									string czyOplata = "";
									if (oplata != 0) czyOplata = "Y";
									else czyOplata = "N";

									string czyWartosc = "";
									if (wartosc_op != 0) czyWartosc = "Y";
									else czyWartosc = "N";

									string czySkarb = "";
									if (oplSkarb != 0) czySkarb = "Y";
									else czySkarb = "N";

									string czySad = "";
									if (przeksBudzet != 0) czySad = "Y";
									else czySad = "N";

									string ksiegi = "";
									if (nrKsiegi != 0) ksiegi = "Y";
									else ksiegi = "N";

									// The tax-type fields and podatekKsiegowy are always passed as
									// zero.
									czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata(0,podstawaTaksa,vatDarowInt,oplata,stawkaVat,wartosc_op,oplSkarb,przeksBudzet,nrKsiegi,wartoscTaksa,vatProc,podatekKsiegowy,czyOplata,czyWartosc,czySkarb,czySad,ksiegi,taksaWObrocie,taksaDoUmowy,taksaNierejestrowana,taksaUrzednicza,taksaBezpodstawy,platnoscZaNP));
								}
							}
						}
						parser.Oplaty.Clear();

						if (parser.Akt == 1) czynnosc.Dane.NumerAktu = -5;

						string nazwaWakcji ="";
						string sOstId = ostId.IdCzynnosci.ToString();
						// The path is trimmed so that path, underscore and id fit in 255
						// characters. For id 1234 the limit is 250, giving 250 + 1 + 4 = 255.
						int maxPlikLen = 255 - sOstId.Length - 1;

						if (plik.Length > maxPlikLen)
						{
							plik = plik.Substring(0,maxPlikLen);
						}

						nazwaWakcji = plik + "_" + sOstId;

						// All statements go in one batch. @a starts at 0 and takes the id of an
						// earlier import of this path if one exists; the deletes then clear that
						// record and its fees and links before the new rows from Save are added.
						Queries qs = new Queries();

						qs.Add("SET @a=0");
						// The LIKE pattern escapes quotes, % and _, then requires a literal
						// underscore after the path. SUBSTRING skips the path plus that
						// underscore, and REGEXP accepts only a purely numeric remainder, matching
						// names built as plik + "_" + id.
						qs.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + plik.Replace("'", "''").Replace("%", "\\%").Replace("_", "\\_") +"\\_%' AND SUBSTRING(numer_repertorium, CHAR_LENGTH('" + plik.Replace("'", "''") + "') + 2) REGEXP '^[0-9]+$'");
						qs.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
						qs.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
						qs.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
						qs.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
						qs.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");
						qs.AddRange(czynnosc.Save(ostId, nazwaWakcji));

						DataBaseEx.Query(qs);

						ostId.Save();
					}
					catch(Exception exc)
					{
						ostId.Abort();
						MessageBox.Show("Błąd przy próbie importu jednego z dokumentów.\n" + exc.ToString(), "Błąd importu");
					}
				}
				catch(Exception exep)
				{
					MessageBox.Show("SelectOperation: Wystąpił błąd odczytu bazy danych z edytora.\n" + exep.ToString());
				}
			}

			// The waiting list is reloaded and redrawn even when the dialog is cancelled or the
			// import fails.
			operations = RepertoriumOperations.CreateWaiting();
			UpdateListView();
		}

		#endregion
		#endregion
	}
}
