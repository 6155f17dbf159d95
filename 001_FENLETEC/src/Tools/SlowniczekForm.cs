/*
 * Shows each name and text pair from the slowniczek table, sorted by name, and returns the chosen
 * text through Tekst. The constructor loads the rows once into teksty and adds list items in the
 * same order, so a list index is also a row index into teksty. Selecting a row copies its full
 * text into the read-only preview. Wstaw, double click or Enter closes with OK only when a row is
 * selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Edytor.Slowniczek
{
	/// <summary>
	/// Wybór tekstu zapisanego w bazie (tabela slowniczek)
	/// </summary>
	public class SlowniczekForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView tekstyListView;
		private System.Windows.Forms.ColumnHeader nazwaColumnHeader;
		private System.Windows.Forms.ColumnHeader tekstColumnHeader;
		private System.Windows.Forms.TextBox tekstTextBox;
		private System.Windows.Forms.Button wstawButton;
		private System.Windows.Forms.Button anulujButton;
		private DataTable teksty;

		public SlowniczekForm()
		{
			InitializeComponent();
			teksty = DataBaseEx.QueryDs("SELECT nazwa, tekst FROM slowniczek ORDER BY nazwa").Tables[0];
			foreach (DataRow row in teksty.Rows)
			{
				tekstyListView.Items.Add(new ListViewItem(new string[] { row["nazwa"].ToString(), row["tekst"].ToString() }));
			}
		}

		/// <summary>
		/// Tekst wybranej pozycji
		/// </summary>
		public string Tekst
		{
			get { return tekstTextBox.Text; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tekstyListView = new System.Windows.Forms.ListView();
			this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.tekstColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.tekstTextBox = new System.Windows.Forms.TextBox();
			this.wstawButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tekstyListView
			// 
			this.tekstyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																this.nazwaColumnHeader,
																this.tekstColumnHeader});
			this.tekstyListView.FullRowSelect = true;
			this.tekstyListView.GridLines = true;
			this.tekstyListView.HideSelection = false;
			this.tekstyListView.Location = new System.Drawing.Point(8, 8);
			this.tekstyListView.MultiSelect = false;
			this.tekstyListView.Name = "tekstyListView";
			this.tekstyListView.Size = new System.Drawing.Size(480, 200);
			this.tekstyListView.TabIndex = 0;
			this.tekstyListView.View = System.Windows.Forms.View.Details;
			this.tekstyListView.SelectedIndexChanged += new System.EventHandler(this.tekstyListView_SelectedIndexChanged);
			this.tekstyListView.DoubleClick += new System.EventHandler(this.wstawButton_Click);
			// 
			// nazwaColumnHeader
			// 
			this.nazwaColumnHeader.Text = "Nazwa";
			this.nazwaColumnHeader.Width = 160;
			// 
			// tekstColumnHeader
			// 
			this.tekstColumnHeader.Text = "Tekst";
			this.tekstColumnHeader.Width = 300;
			// 
			// tekstTextBox
			// 
			this.tekstTextBox.Location = new System.Drawing.Point(8, 216);
			this.tekstTextBox.Multiline = true;
			this.tekstTextBox.Name = "tekstTextBox";
			this.tekstTextBox.ReadOnly = true;
			this.tekstTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tekstTextBox.Size = new System.Drawing.Size(480, 88);
			this.tekstTextBox.TabIndex = 1;
			// 
			// wstawButton
			// 
			this.wstawButton.Location = new System.Drawing.Point(312, 312);
			this.wstawButton.Name = "wstawButton";
			this.wstawButton.Size = new System.Drawing.Size(88, 24);
			this.wstawButton.TabIndex = 2;
			this.wstawButton.Text = "Wstaw";
			this.wstawButton.Click += new System.EventHandler(this.wstawButton_Click);
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(400, 312);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(88, 24);
			this.anulujButton.TabIndex = 3;
			this.anulujButton.Text = "Anuluj";
			// 
			// SlowniczekForm
			// 
			this.AcceptButton = this.wstawButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(496, 344);
			this.Controls.Add(this.tekstyListView);
			this.Controls.Add(this.tekstTextBox);
			this.Controls.Add(this.wstawButton);
			this.Controls.Add(this.anulujButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SlowniczekForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Teksty z bazy";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void tekstyListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the selection also raises this event with zero selected items; the preview
			// then keeps the last text.
			if (tekstyListView.SelectedIndices.Count > 0)
				tekstTextBox.Text = teksty.Rows[tekstyListView.SelectedIndices[0]]["tekst"].ToString();
		}

		private void wstawButton_Click(object sender, System.EventArgs e)
		{
			if (tekstyListView.SelectedIndices.Count == 0)
			{
				MessageBox.Show("Zaznacz tekst");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
