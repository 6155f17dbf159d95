/*
 * Registration dialog with a single key field. Pressing Rejestruj (or Enter) never reads the key:
 * it always shows the invalid-key message and selects the field's text for retyping. The only
 * button that closes the dialog is Anuluj, with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls.LicencjaForm
{
	/// <summary>
	/// Okno rejestracji programu (wpisanie klucza).
	/// Algorytm klucza nie jest znany: każdy klucz zostaje odrzucony, nic nie jest zapisywane.
	/// </summary>
	public class KeyTest : System.Windows.Forms.Form
	{
		private Label kluczLabel;
		private TextBox kluczTB;
		private Button rejestrujButton;
		private Button anulujButton;
		private System.ComponentModel.Container components = null;

		public KeyTest()
		{
			InitializeComponent();
		}

		private void rejestrujButton_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Podany klucz rejestracyjny jest nieprawidłowy.", "Rejestracja",
				MessageBoxButtons.OK, MessageBoxIcon.Stop);
			kluczTB.SelectAll();
			kluczTB.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.kluczLabel = new System.Windows.Forms.Label();
			this.kluczTB = new System.Windows.Forms.TextBox();
			this.rejestrujButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// kluczLabel
			// 
			this.kluczLabel.AutoSize = true;
			this.kluczLabel.Location = new System.Drawing.Point(12, 15);
			this.kluczLabel.Name = "kluczLabel";
			this.kluczLabel.TabIndex = 0;
			this.kluczLabel.Text = "Klucz rejestracyjny:";
			// 
			// kluczTB
			// 
			this.kluczTB.Location = new System.Drawing.Point(12, 35);
			this.kluczTB.Name = "kluczTB";
			this.kluczTB.Size = new System.Drawing.Size(300, 20);
			this.kluczTB.TabIndex = 1;
			// 
			// rejestrujButton
			// 
			this.rejestrujButton.Location = new System.Drawing.Point(156, 70);
			this.rejestrujButton.Name = "rejestrujButton";
			this.rejestrujButton.Size = new System.Drawing.Size(75, 23);
			this.rejestrujButton.TabIndex = 2;
			this.rejestrujButton.Text = "Rejestruj";
			this.rejestrujButton.Click += new System.EventHandler(this.rejestrujButton_Click);
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(237, 70);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.TabIndex = 3;
			this.anulujButton.Text = "Anuluj";
			// 
			// KeyTest
			// 
			this.AcceptButton = this.rejestrujButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(324, 105);
			this.Controls.Add(this.anulujButton);
			this.Controls.Add(this.rejestrujButton);
			this.Controls.Add(this.kluczTB);
			this.Controls.Add(this.kluczLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KeyTest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rejestracja programu";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
