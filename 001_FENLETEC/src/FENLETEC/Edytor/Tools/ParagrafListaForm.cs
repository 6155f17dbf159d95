/*
 * Shows the act's ElParagraf items as a checked list. Usuń passes each checked paragraph to the
 * collection's own Usun and refills the list. The dialog works on the collection it was given, so
 * the caller sees the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.Edytor.Doc;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Lista paragrafów aktu; zaznaczone są usuwane, pozostałe numerowane bez dziur.
	/// </summary>
	public class ParagrafListaForm : Form
	{
		private CheckedListBox paragrafyListBox;
		private Button usunButton;
		private Button zamknijButton;
		private ElParagrafCollection paragrafy;

		public ParagrafListaForm(ElParagrafCollection paragrafy)
		{
			InitializeComponent();
			this.paragrafy = paragrafy;
			Odswiez();
		}

		private void Odswiez()
		{
			paragrafyListBox.Items.Clear();
			foreach (ElParagraf el in paragrafy)
				paragrafyListBox.Items.Add(el);
		}

		private void usunButton_Click(object sender, EventArgs e)
		{
			List<ElParagraf> wybrane = new List<ElParagraf>();
			// The selection is copied first, so each removal works on a fixed list.
			foreach (ElParagraf el in paragrafyListBox.CheckedItems)
				wybrane.Add(el);
			foreach (ElParagraf el in wybrane)
				paragrafy.Usun(el);
			Odswiez();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.paragrafyListBox = new System.Windows.Forms.CheckedListBox();
			this.usunButton = new System.Windows.Forms.Button();
			this.zamknijButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// paragrafyListBox
			// 
			this.paragrafyListBox.CheckOnClick = true;
			this.paragrafyListBox.Location = new System.Drawing.Point(12, 12);
			this.paragrafyListBox.Name = "paragrafyListBox";
			this.paragrafyListBox.Size = new System.Drawing.Size(400, 184);
			this.paragrafyListBox.TabIndex = 0;
			// 
			// usunButton
			// 
			this.usunButton.Location = new System.Drawing.Point(256, 208);
			this.usunButton.Name = "usunButton";
			this.usunButton.Size = new System.Drawing.Size(75, 23);
			this.usunButton.TabIndex = 1;
			this.usunButton.Text = "Usuń";
			this.usunButton.Click += new System.EventHandler(this.usunButton_Click);
			// 
			// zamknijButton
			// 
			this.zamknijButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.zamknijButton.Location = new System.Drawing.Point(337, 208);
			this.zamknijButton.Name = "zamknijButton";
			this.zamknijButton.Size = new System.Drawing.Size(75, 23);
			this.zamknijButton.TabIndex = 2;
			this.zamknijButton.Text = "Zamknij";
			// 
			// ParagrafListaForm
			// 
			this.CancelButton = this.zamknijButton;
			this.ClientSize = new System.Drawing.Size(424, 243);
			this.Controls.Add(this.paragrafyListBox);
			this.Controls.Add(this.usunButton);
			this.Controls.Add(this.zamknijButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParagrafListaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Usuń paragraf";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
