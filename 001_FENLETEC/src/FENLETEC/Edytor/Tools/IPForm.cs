/*
 * Small dialog for the database server's IP address. The caller fills IP, shows it modally and
 * reads IP back after OK.
 */
using System;
using System.Windows.Forms;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Adres IP serwera bazy danych.
	/// </summary>
	public class IPForm : Form
	{
		private Label ipLabel;
		private TextBox ipTextBox;
		private Button okButton;
		private Button anulujButton;

		public IPForm()
		{
			InitializeComponent();
		}

		public string IP
		{
			// Surrounding spaces typed by the user are dropped before the value is returned.
			get { return ipTextBox.Text.Trim(); }
			set { ipTextBox.Text = value; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.ipLabel = new System.Windows.Forms.Label();
			this.ipTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// ipLabel
			// 
			this.ipLabel.Location = new System.Drawing.Point(12, 15);
			this.ipLabel.Name = "ipLabel";
			this.ipLabel.Size = new System.Drawing.Size(70, 16);
			this.ipLabel.Text = "Adres IP:";
			// 
			// ipTextBox
			// 
			this.ipTextBox.Location = new System.Drawing.Point(88, 12);
			this.ipTextBox.Name = "ipTextBox";
			this.ipTextBox.Size = new System.Drawing.Size(124, 20);
			this.ipTextBox.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(56, 44);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(137, 44);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.TabIndex = 2;
			this.anulujButton.Text = "Anuluj";
			// 
			// IPForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(224, 79);
			this.Controls.Add(this.ipLabel);
			this.Controls.Add(this.ipTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.anulujButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IPForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Konfiguracja IP";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
