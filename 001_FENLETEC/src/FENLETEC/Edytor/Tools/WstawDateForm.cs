/*
 * Date dialog preset to the given date; the chosen day is read from Data after Wstaw.
 */
using System;
using System.Windows.Forms;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Wybór daty aktu.
	/// </summary>
	public class WstawDateForm : Form
	{
		private DateTimePicker dataPicker;
		private Button okButton;
		private Button anulujButton;

		public WstawDateForm(DateTime data)
		{
			InitializeComponent();
			// Assigning a date below MinDate would throw, so such a date leaves the picker on its
			// default.
			if (data >= dataPicker.MinDate)
				dataPicker.Value = data;
		}

		public DateTime Data
		{
			// Date drops the time of day that the picker's default value carries.
			get { return dataPicker.Value.Date; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dataPicker = new System.Windows.Forms.DateTimePicker();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dataPicker
			// 
			this.dataPicker.Location = new System.Drawing.Point(12, 12);
			this.dataPicker.Name = "dataPicker";
			this.dataPicker.Size = new System.Drawing.Size(200, 20);
			this.dataPicker.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(56, 44);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "Wstaw";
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
			// WstawDateForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(224, 79);
			this.Controls.Add(this.dataPicker);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.anulujButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WstawDateForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Data aktu";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
