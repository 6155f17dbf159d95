/*
 * A fixed dialog that saves named groups of fee entries to a database and loads them back into the
 * shared Eol list. Selecting a group row reads its fees through the join table into Eol and
 * redraws the lower list. Zapisz writes the current Eol under the name in the text box, the arrow
 * buttons swap neighbouring entries, and Wstaw closes with OK only when Eol holds entries. Every
 * database step finds a group by its name first and then works on its id, so group names act as
 * keys. Every change to Eol must be followed by OdswiezOplatyListView so that list row indices
 * keep matching Eol positions.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using FENLETEC.Classes.DataBase;
using FENLETEC.Edytor.Doc;
using FENLETEC.DataBase;

namespace FENLETEC.Edytor.Oplaty {
	public class BazaOplatForm : System.Windows.Forms.Form {

	    /// <summary>
	    /// Entries shown in the lower list, where row index i is Eol[i]. In the second constructor
	    /// this is the caller's own list, so loading a group clears and refills that list in place.
	    /// </summary>
	    public List<ElOplata> Eol;

		private System.Windows.Forms.ListView grupyOplatListView;
		private System.Windows.Forms.ListView oplatyListView;
		private System.Windows.Forms.ColumnHeader lpColumnHeader;
		private System.Windows.Forms.ColumnHeader nazwaColumnHeader;
		private System.Windows.Forms.ColumnHeader lp2ColumnHeader;
		private System.Windows.Forms.ColumnHeader typColumnHeader;
		private System.Windows.Forms.ColumnHeader tekstColumnHeader;
		private System.Windows.Forms.ColumnHeader kwotaColumnHeader;
		private System.Windows.Forms.Button usunButton;
		private System.Windows.Forms.Button zapiszButton;
		private System.Windows.Forms.TextBox nazwaTextBox;
		private System.Windows.Forms.Button wstawButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button wGoreButton;
		private System.Windows.Forms.Button wDolButton;
		private System.Windows.Forms.Button zamknijButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts with an empty Eol and lists the stored groups; the lower list stays empty until a
		/// group is selected.
		/// </summary>
		public BazaOplatForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.nazwaTextBox.Enabled = true;
			this.zapiszButton.Enabled = true;
			this.wstawButton.Enabled = true;
			Eol = new  List<ElOplata>();
			this.PobierzZBazyNazwyGrup();
			this.grupyOplatListView.Focus();
		}

	    /// <summary>
	    /// Keeps a reference to the given list, so reordering entries or loading a group changes
	    /// the caller's list too; the passed entries are drawn before the groups are read.
	    /// </summary>
	    public BazaOplatForm(List<ElOplata> eol) {
	        //
	        // Required for Windows Form Designer support
	        //
	        InitializeComponent();
	        this.nazwaTextBox.Enabled = true;
	        this.zapiszButton.Enabled = true;
	        this.wstawButton.Enabled = true;
	        Eol = eol;
	        this.OdswiezOplatyListView();
	        this.PobierzZBazyNazwyGrup();
	    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BazaOplatForm));
			this.grupyOplatListView = new System.Windows.Forms.ListView();
			this.lpColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.oplatyListView = new System.Windows.Forms.ListView();
			this.lp2ColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.typColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.tekstColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.kwotaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.usunButton = new System.Windows.Forms.Button();
			this.zapiszButton = new System.Windows.Forms.Button();
			this.nazwaTextBox = new System.Windows.Forms.TextBox();
			this.wstawButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.wGoreButton = new System.Windows.Forms.Button();
			this.wDolButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// grupyOplatListView
			// 
			this.grupyOplatListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																this.lpColumnHeader,
																this.nazwaColumnHeader});
			this.grupyOplatListView.FullRowSelect = true;
			this.grupyOplatListView.GridLines = true;
			this.grupyOplatListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.grupyOplatListView.HideSelection = false;
			this.grupyOplatListView.Location = new System.Drawing.Point(16, 16);
			this.grupyOplatListView.Name = "grupyOplatListView";
			this.grupyOplatListView.Size = new System.Drawing.Size(664, 232);
			this.grupyOplatListView.TabIndex = 5;
			this.grupyOplatListView.UseCompatibleStateImageBehavior = false;
			this.grupyOplatListView.View = System.Windows.Forms.View.Details;
			this.grupyOplatListView.SelectedIndexChanged += new System.EventHandler(this.grupyOplatListView_SelectedIndexChanged);
			// 
			// lpColumnHeader
			// 
			this.lpColumnHeader.Text = "Lp.";
			this.lpColumnHeader.Width = 27;
			// 
			// nazwaColumnHeader
			// 
			this.nazwaColumnHeader.Text = "Nazwa";
			this.nazwaColumnHeader.Width = 619;
			// 
			// oplatyListView
			// 
			this.oplatyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																this.lp2ColumnHeader,
																this.typColumnHeader,
																this.tekstColumnHeader,
																this.kwotaColumnHeader});
			this.oplatyListView.FullRowSelect = true;
			this.oplatyListView.GridLines = true;
			this.oplatyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.oplatyListView.HideSelection = false;
			this.oplatyListView.Location = new System.Drawing.Point(16, 312);
			this.oplatyListView.MultiSelect = false;
			this.oplatyListView.Name = "oplatyListView";
			this.oplatyListView.Size = new System.Drawing.Size(600, 120);
			this.oplatyListView.TabIndex = 5;
			this.oplatyListView.UseCompatibleStateImageBehavior = false;
			this.oplatyListView.View = System.Windows.Forms.View.Details;
			// 
			// lp2ColumnHeader
			// 
			this.lp2ColumnHeader.Text = "Lp.";
			this.lp2ColumnHeader.Width = 27;
			// 
			// typColumnHeader
			// 
			this.typColumnHeader.Text = "Typ opłaty";
			this.typColumnHeader.Width = 86;
			// 
			// tekstColumnHeader
			// 
			this.tekstColumnHeader.Text = "Tekst";
			this.tekstColumnHeader.Width = 404;
			// 
			// kwotaColumnHeader
			// 
			this.kwotaColumnHeader.Text = "Kwota";
			// 
			// usunButton
			// 
			this.usunButton.Location = new System.Drawing.Point(616, 256);
			this.usunButton.Name = "usunButton";
			this.usunButton.Size = new System.Drawing.Size(64, 24);
			this.usunButton.TabIndex = 2;
			this.usunButton.Text = "Usuń";
			this.usunButton.Click += new System.EventHandler(this.usunButton_Click);
			// 
			// zapiszButton
			// 
			this.zapiszButton.Location = new System.Drawing.Point(544, 256);
			this.zapiszButton.Name = "zapiszButton";
			this.zapiszButton.Size = new System.Drawing.Size(64, 24);
			this.zapiszButton.TabIndex = 1;
			this.zapiszButton.Text = "Zapisz";
			this.zapiszButton.Click += new System.EventHandler(this.zapiszButton_Click);
			// 
			// nazwaTextBox
			// 
			this.nazwaTextBox.Location = new System.Drawing.Point(16, 256);
			this.nazwaTextBox.Name = "nazwaTextBox";
			this.nazwaTextBox.Size = new System.Drawing.Size(520, 20);
			this.nazwaTextBox.TabIndex = 0;
			this.nazwaTextBox.Text = "nowa grupa opłat";
			// 
			// wstawButton
			// 
			this.wstawButton.Location = new System.Drawing.Point(496, 448);
			this.wstawButton.Name = "wstawButton";
			this.wstawButton.Size = new System.Drawing.Size(88, 24);
			this.wstawButton.TabIndex = 3;
			this.wstawButton.Text = "Wstaw";
			this.wstawButton.Click += new System.EventHandler(this.wstawButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(624, 312);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Kolejnosć";
			// 
			// wGoreButton
			// 
			this.wGoreButton.Location = new System.Drawing.Point(624, 336);
			this.wGoreButton.Name = "wGoreButton";
			this.wGoreButton.Size = new System.Drawing.Size(56, 32);
			this.wGoreButton.TabIndex = 6;
			this.wGoreButton.Text = "Przesuń w górę";
			this.wGoreButton.Click += new System.EventHandler(this.wGoreButton_Click);
			// 
			// wDolButton
			// 
			this.wDolButton.Location = new System.Drawing.Point(624, 392);
			this.wDolButton.Name = "wDolButton";
			this.wDolButton.Size = new System.Drawing.Size(56, 32);
			this.wDolButton.TabIndex = 7;
			this.wDolButton.Text = "Przesuń w dół";
			this.wDolButton.Click += new System.EventHandler(this.wDolButton_Click);
			// 
			// zamknijButton
			// 
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.zamknijButton.Location = new System.Drawing.Point(600, 448);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(88, 24);
			this.zamknijButton.TabIndex = 4;
			this.zamknijButton.Text = "Zamknij";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(680, 288);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Grupy opłat";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 288);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(680, 152);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Opłaty w grupie";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(616, 328);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 32);
			this.button1.TabIndex = 4;
			this.button1.Text = "Przesuń w górę";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(616, 304);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Kolejnosć";
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																this.columnHeader1,
																this.columnHeader2,
																this.columnHeader3,
																this.columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 312);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(600, 120);
			this.listView1.TabIndex = 6;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Lp.";
			this.columnHeader1.Width = 27;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Typ opłaty";
			this.columnHeader2.Width = 86;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Tekst";
			this.columnHeader3.Width = 404;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Kwota";
			// 
			// BazaOplatForm
			// 
			this.AcceptButton = this.wstawButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(694, 476);
			this.Controls.Add(this.nazwaTextBox);
			this.Controls.Add(this.usunButton);
			this.Controls.Add(this.zapiszButton);
			this.Controls.Add(this.grupyOplatListView);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.wGoreButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.oplatyListView);
			this.Controls.Add(this.wDolButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.wstawButton);
			this.Controls.Add(this.zamknijButton);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BazaOplatForm";
			this.Text = "Baza opłat";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// zamiana escape'ów i cudzysłowów
		private static string EscapeSql(string value) {
			// Backslashes are doubled before quotes are escaped; in the other order the backslash
			// added for each quote would be doubled as well. Example: a'b becomes a\'b. Null
			// passes through unchanged.
			if (value == null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		private void OdswiezOplatyListView() {
			this.oplatyListView.Items.Clear();
			// Rebuilds every row from Eol with numbering from 1, so after a swap the row order
			// matches the list order again; Kwota uses the fixed-point format of the current
			// culture.
			for (int i = 0; i < Eol.Count; i++) {
				string[] subValues = new string[] {
					  (i + 1).ToString(),
					  Eol[i].Rodzaj.ToString(),
				      Eol[i].Text, 
					  Eol[i].Kwota.ToString("F")
				  };
				 ListViewItem el = new ListViewItem(subValues);
				this.oplatyListView.Items.Add(el);
			}
		}

		private string PobierzIdListy(string nazwa) {
			// Takes the first group with exactly this name, or returns an empty string when none
			// exists, which UsunGrupeOplat tests for.
			DataSet ds = DataBaseEx.QueryDs("SELECT id_listy FROM lista WHERE nazwa_listy ='" + EscapeSql(nazwa) + "' LIMIT 0,1");
			DataTable dt = ds.Tables[0];
			if (dt.Rows.Count > 0) {
				return ((string)dt.Rows[0][0]);
			} else {
				return "";
			}
		}

		private bool PobierzZBazyOplatyWybranejGrupy() {
			// Without a selected group nothing is loaded and Eol keeps its entries.
			if (grupyOplatListView.SelectedItems.Count == 0 )
				return false;
			// Column 1 holds the group name, which is the lookup key here.
			string idListy = PobierzIdListy(grupyOplatListView.SelectedItems[0].SubItems[1].Text);
			string cmd = "SELECT dk.id_oplaty, id_osoby, rodzaj, kwota, wartosc_przedmiotu, stawka, grupa_podatkowa, textRtf, text, czy_ma_naglowek, uwagi "
				+ "FROM oplata_dok AS dk INNER JOIN oplata_dok_lista USING(id_oplaty) WHERE id_listy = " + idListy;
			DataSet ds = DataBaseEx.QueryDs(cmd);
			DataTable dt = ds.Tables[0];
			// Eol is emptied only after the query has returned, then refilled in result order.
			Eol.Clear();
			foreach (DataRow row in dt.Rows) {
				ElOplata el = new ElOplata();
				// Any stored flag other than "0" counts as having a header.
				if (row["czy_ma_naglowek"].ToString() == "0") {
					el.HasHead = false;
				} else {
					el.HasHead = true;
				}
				// Numbers come back as text with a dot; swapping it for a comma lets Convert parse
				// them under a comma-separator culture, e.g. "12.50" becomes "12,50" and parses as
				// 12.5 there.
				el.Kwota = Convert.ToDecimal(row["kwota"].ToString().Replace('.', ','));
				el.TaxStawka = Convert.ToDouble(row["stawka"].ToString().Replace('.', ','));
				el.SubjectValue = Convert.ToDecimal(row["wartosc_przedmiotu"].ToString().Replace('.', ','));
				el.Rodzaj = ElOplata.GetRodzaj(row["rodzaj"].ToString());
				el.Uwagi = row["uwagi"].ToString();
				el.TextRtf = row["textRtf"].ToString();
				el.Text = row["text"].ToString();
				el.TexGrupa = Convert.ToInt32(row["grupa_podatkowa"].ToString());
				Eol.Add(el);
			}
			this.OdswiezOplatyListView();
			return true;
		}

		private bool UsunGrupeOplat(string nazwa) {
			string idListy = PobierzIdListy(nazwa);
			// For an unknown name nothing is deleted and false is returned.
			if (idListy == "")
				return false;
			DataSet dsOplaty = DataBaseEx.QueryDs("SELECT id_oplaty FROM oplata_dok_lista WHERE id_listy ='" + idListy + "'");
			DataTable dtOplaty = dsOplaty.Tables[0];
			if (dtOplaty.Rows.Count > 0) {		// jezeli na liscie sa opłaty
				Queries q = new Queries();
				// The group's link rows and its own row are queued first, then one delete for each
				// fee that was linked to it, and the whole batch is sent in one call.
				q.Add("DELETE FROM oplata_dok_lista WHERE id_listy ='" + idListy + "'");
				q.Add("DELETE FROM lista WHERE id_listy ='" + idListy + "'");
				for (int i = 0; i < dtOplaty.Rows.Count; i++) {
					q.Add("DELETE FROM oplata_dok WHERE id_oplaty ='" + dtOplaty.Rows[i]["id_oplaty"].ToString() + "'");
				}
				DataBaseEx.Query(q);
			} else {
				// A group without fees has only its own row to remove.
				DataBaseEx.Query("DELETE FROM lista WHERE id_listy ='" + idListy + "'");
			}
			return true;
		}

		private bool WstawOplatyDoBazy(string idListy) {
			Queries q = new Queries();
		    DataSet dsListy = DataBaseEx.QueryDs("SELECT * FROM oplata_dok_lista WHERE id_listy ='" + idListy + "'");
		    DataTable dtListy = dsListy.Tables[0];
			// The prompt appears only when the group already has linked fees; on No the old fees
			// stay and the new ones are still added after them.
			if ((dtListy.Rows.Count > 0) && ( MessageBox.Show("Na wybranej liscie są już opłaty.Czy chcesz skasować opłaty z tej listy i zapisać nowe?",
					"UWAGA", MessageBoxButtons.YesNo) == DialogResult.Yes)) {
				for (int i = 0; i < dtListy.Rows.Count; i++) {
					q.Add("DELETE FROM oplata_dok WHERE id_oplaty ='" + dtListy.Rows[i]["id_oplaty"].ToString() + "'");
					// Each pass queues the delete of one linked fee and a delete of all links of
					// the group, so the second statement repeats once per row.
					q.Add("DELETE FROM oplata_dok_lista WHERE id_listy ='" + dtListy.Rows[i]["id_listy"].ToString() + "'");
				}
				DataBaseEx.Query(q);
				q.Clear();
			}
			foreach (ElOplata el in Eol) {
				// zamiana escape'ów i cudzysłowów
				string stringToInsert = (el.TextRtf ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
				string headInt = "";
				if (el.HasHead == true)
					headInt = "1";
				else
					headInt = "0";
				// The first two columns get empty strings; numbers are written with a dot under
				// any culture, reversing the swap done when loading, e.g. 12,50 becomes 12.50.
				string cmd = "INSERT INTO oplata_dok VALUES('', '', '"
				             + el.Rodzaj + "', '" + el.Kwota.ToString("F").Replace(',','.') + "', '" + el.SubjectValue.ToString("F").Replace(',','.') + "', '" + el.TaxStawka.ToString("F").Replace(',','.')
							 + "', '" + el.TexGrupa + "', '" + stringToInsert + "', '" + EscapeSql(el.Text) + "', '" + headInt + "', '" + EscapeSql(el.Uwagi) + "')";
				q.Add(cmd);
				// LAST_INSERT_ID() refers to the fee row inserted just before, so each insert pair
				// has to stay in this order in the batch.
				q.Add("INSERT INTO oplata_dok_lista VALUES('" + idListy + "', LAST_INSERT_ID())");
			}
			DataBaseEx.Query(q);
			return true;
		}

	    private bool WstawGrupeDoBazy(string newListNamePar) {
			// najpierw sprawdzamy czy taka lista ju istnieje
			DataSet ds = DataBaseEx.QueryDs("SELECT * FROM lista WHERE nazwa_listy ='" + EscapeSql(newListNamePar) + "'");
			DataTable dt = ds.Tables[0];
			// For an existing name, Yes deletes the old group with all its fees before a new group
			// row is created; No changes nothing and returns false.
			if (dt.Rows.Count > 0) { 
				DialogResult res = MessageBox.Show("Lista o podanej nazwie już istnieje.\nNadpisać dane?", "UWAGA", MessageBoxButtons.YesNo);
				if (res == DialogResult.Yes)
					UsunGrupeOplat(newListNamePar);
				else
					return false;
			}
			DataBaseEx.Query("INSERT INTO lista VALUES('', '" + EscapeSql(newListNamePar) + "')");
			// The new group's id is read back by its name before the fees are linked to it.
			string idListy = this.PobierzIdListy(newListNamePar);
			return WstawOplatyDoBazy(idListy);
		}

		private void PobierzZBazyNazwyGrup() {
			DataSet ds = DataBaseEx.QueryDs("SELECT * FROM lista ORDER BY id_listy");
			DataTable dt = ds.Tables[0];
			grupyOplatListView.Items.Clear();
			ListViewItem item = null;
			string[] subValues;
			// Rows are numbered from 1 in id order.
			for (int i = 0; i < dt.Rows.Count; i++) {
				subValues = new string[] {
				                         	(i + 1).ToString(),
				                         	dt.Rows[i]["nazwa_listy"].ToString()
				                         };
				item = new ListViewItem(subValues);
				grupyOplatListView.Items.Add(item);
			}
			grupyOplatListView.Sort();
		}

		private void zapiszButton_Click(object sender, System.EventArgs e) {
			// Saving an empty group is refused before the database is touched.
			if (Eol.Count == 0 ) {
				MessageBox.Show("Brak zdefiniowanych opłat", "Uwaga", MessageBoxButtons.OK);
				return;
			}
			// The group is saved under whatever name is in the text box; a refused overwrite stops
			// here with the lists unchanged.
			if (!this.WstawGrupeDoBazy(nazwaTextBox.Text))
				return;
			this.PobierzZBazyNazwyGrup();
			oplatyListView.Items.Clear();
			this.OdswiezOplatyListView();
			// Selects the last row, the highest id in the id-ordered list; selecting it fires
			// SelectedIndexChanged, which reloads Eol from the database.
			grupyOplatListView.Items[grupyOplatListView.Items.Count - 1].Selected = true;
			grupyOplatListView.Items[grupyOplatListView.Items.Count - 1].EnsureVisible();
		}

		private void usunButton_Click(object sender, System.EventArgs e) {
			if (grupyOplatListView.SelectedItems.Count > 0) {
				DialogResult dlResult = MessageBox.Show("Usunąć zaznaczone grupy opłat z bazy danych?", "UWAGA", MessageBoxButtons.YesNo);
				if (dlResult == DialogResult.No) 
					return;
				// Each selected group is deleted by the name in its second column; the list is
				// rebuilt only after the loop, so SelectedIndices stays valid while it runs.
				for (int x = 0; x < grupyOplatListView.SelectedIndices.Count; x++) {
					int i = grupyOplatListView.SelectedIndices[x];
					UsunGrupeOplat(grupyOplatListView.Items[i].SubItems[1].Text);
				}
				this.PobierzZBazyNazwyGrup();
				oplatyListView.Items.Clear();
			}
		}

		private void grupyOplatListView_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (grupyOplatListView.SelectedItems.Count > 0) {
				this.PobierzZBazyOplatyWybranejGrupy();
				// Copying the name into the text box means Zapisz saves reordered entries back
				// under the same group, going through the overwrite prompt.
				nazwaTextBox.Text = grupyOplatListView.SelectedItems[0].SubItems[1].Text;
			}
		}

		private void wstawButton_Click(object sender, System.EventArgs e) {
			// OK is returned only with a non-empty Eol; otherwise the user is asked to pick a
			// group.
			if (Eol.Count > 0) {
				DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			MessageBox.Show("Zaznacz grupę opłat");
		}

		private void wGoreButton_Click(object sender, System.EventArgs e) {
			if (oplatyListView.SelectedIndices.Count > 0) {
				int selectedPos = oplatyListView.SelectedIndices[0];
				// Index 0 cannot move up. Example: with index 2 selected, Eol[1] and Eol[2] swap,
				// the list is redrawn and index 1 is selected.
				if (selectedPos > 0) {
					ElOplata elTemp = Eol[selectedPos - 1];
					Eol[selectedPos - 1] = Eol[selectedPos];
					Eol[selectedPos] = elTemp;
					this.OdswiezOplatyListView();
					oplatyListView.Items[selectedPos - 1].Selected = true;
				}
			}
		}

		private void wDolButton_Click(object sender, System.EventArgs e) {
			// The last index is excluded so that Eol[selectedPos + 1] stays in range; the entry
			// then swaps with the next one and stays selected at its new row.
			if (oplatyListView.SelectedIndices.Count > 0 && oplatyListView.SelectedIndices[0] < oplatyListView.Items.Count - 1 
				&& oplatyListView.Items.Count > 1) {
				int selectedPos = oplatyListView.SelectedIndices[0];
				ElOplata elTemp = Eol[selectedPos + 1];
				Eol[selectedPos + 1] = Eol[selectedPos];
				Eol[selectedPos] = elTemp;
				this.OdswiezOplatyListView();
				oplatyListView.Items[selectedPos + 1].Selected = true;
			}
		}
	}
}
