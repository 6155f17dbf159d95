/*
 * Shows the act's ElOsoba items as a checked list. Usuń calls Usun on each checked person, which
 * removes bookmarks and variables but keeps the text. It then takes the person out of the
 * collection passed in and refills the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Lista stron aktu; zaznaczone strony są odznaczane w dokumencie (tekst zostaje).
	/// </summary>
	public class OsobaListaForm : Form
	{
		private CheckedListBox osobyListBox;
		private Button usunButton;
		private Button zamknijButton;
		private ElOsobaCollection osoby;

		public OsobaListaForm(ElOsobaCollection osoby)
		{
			InitializeComponent();
			this.osoby = osoby;
			Odswiez();
		}

		private void Odswiez()
		{
			osobyListBox.Items.Clear();
			foreach (ElOsoba el in osoby)
				osobyListBox.Items.Add(el);
		}

		private void usunButton_Click(object sender, EventArgs e)
		{
			// The checked items are copied out first, so CheckedItems is not read while persons
			// are being removed.
			List<ElOsoba> wybrane = new List<ElOsoba>();
			foreach (ElOsoba el in osobyListBox.CheckedItems)
				wybrane.Add(el);
			foreach (ElOsoba el in wybrane)
			{
				el.Usun();
				// Removal edits the very collection the caller handed over.
				osoby.Remove(el);
			}
			// Refilling shows only the remaining persons, all unchecked.
			Odswiez();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.osobyListBox = new System.Windows.Forms.CheckedListBox();
			this.usunButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// osobyListBox
			// 
			this.osobyListBox.CheckOnClick = true;
			this.osobyListBox.Location = new System.Drawing.Point(12, 12);
			this.osobyListBox.Name = "osobyListBox";
			this.osobyListBox.Size = new System.Drawing.Size(300, 184);
			this.osobyListBox.TabIndex = 0;
			// 
			// usunButton
			// 
			this.usunButton.Location = new System.Drawing.Point(156, 208);
			this.usunButton.Name = "usunButton";
			this.usunButton.Size = new System.Drawing.Size(75, 23);
			this.usunButton.TabIndex = 1;
			this.usunButton.Text = "Usuń";
			this.usunButton.Click += new System.EventHandler(this.usunButton_Click);
			// 
			// zamknijButton
			// 
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.zamknijButton.Location = new System.Drawing.Point(237, 208);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(75, 23);
			this.zamknijButton.TabIndex = 2;
			this.zamknijButton.Text = "Zamknij";
			// 
			// OsobaListaForm
			// 
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(324, 243);
			this.Controls.Add(this.osobyListBox);
			this.Controls.Add(this.usunButton);
			this.Controls.Add(this.zamknijButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OsobaListaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Usuń osobę";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
