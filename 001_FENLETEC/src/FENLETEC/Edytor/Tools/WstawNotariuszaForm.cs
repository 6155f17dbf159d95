/*
 * Lets the user pick one service provider from the office list and returns the pick through
 * IdNotariusza. The caller sets IdNotariusza before showing the dialog, so Load can preselect the
 * matching entry. OK copies the selected entry's id back. Cancel, or OK with nothing selected,
 * leaves the incoming value (-1 by default) unchanged.
 */
using System;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Wybór notariusza aktu spośród usługodawców kancelarii.
	/// </summary>
	public class WstawNotariuszaForm : Form
	{
		private ListBox notariuszeListBox;
		private Button okButton;
		private Button anulujButton;
		private long idNotariusza = -1;

		public WstawNotariuszaForm()
		{
			InitializeComponent();
		}

		public long IdNotariusza
		{
			get { return idNotariusza; }
			set { idNotariusza = value; }
		}

		private void WstawNotariuszaForm_Load(object sender, EventArgs e)
		{
			foreach (Uslugodawca u in ListaUslugodawcow.Create())
			{
				notariuszeListBox.Items.Add(u);
				if (u.IdUslugodawcy == idNotariusza)
					notariuszeListBox.SelectedItem = u;
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (notariuszeListBox.SelectedItem != null)
				idNotariusza = ((Uslugodawca)notariuszeListBox.SelectedItem).IdUslugodawcy;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.notariuszeListBox = new System.Windows.Forms.ListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// notariuszeListBox
			// 
			this.notariuszeListBox.DisplayMember = "NazwaId";
			this.notariuszeListBox.Location = new System.Drawing.Point(12, 12);
			this.notariuszeListBox.Name = "notariuszeListBox";
			this.notariuszeListBox.Size = new System.Drawing.Size(260, 160);
			this.notariuszeListBox.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(116, 184);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "Wybierz";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(197, 184);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.TabIndex = 2;
			this.anulujButton.Text = "Anuluj";
			// 
			// WstawNotariuszaForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(284, 219);
			this.Controls.Add(this.notariuszeListBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.anulujButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WstawNotariuszaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Notariusz";
			this.Load += new System.EventHandler(this.WstawNotariuszaForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
