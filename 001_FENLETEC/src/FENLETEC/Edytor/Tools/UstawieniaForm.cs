/*
 * Shows the shared EdytorConfiguration.Edytor object in a PropertyGrid that edits it in place.
 * Zapisz writes the configuration out. Anuluj, also triggered by Esc through CancelButton, reads
 * it back to undo the edits.
 */
using System;
using System.Windows.Forms;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Opcje edytora (EdytorConfiguration.Edytor), zapisywane do edytor.ini.
	/// </summary>
	public class UstawieniaForm : Form
	{
		private PropertyGrid opcjeGrid;
		private Panel przyciskiPanel;
		private Button zapiszButton;
		private Button anulujButton;

		public UstawieniaForm()
		{
			InitializeComponent();
			// The grid changes the live object directly, with no copy in between.
			opcjeGrid.SelectedObject = EdytorConfiguration.Edytor;
		}

		private void zapiszButton_Click(object sender, EventArgs e)
		{
			EdytorConfiguration.WriteConfiguration(true);
		}

		private void anulujButton_Click(object sender, EventArgs e)
		{
			// Edits are already in memory, so cancelling has to reload the stored settings.
			EdytorConfiguration.ReadConfiguration();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.opcjeGrid = new System.Windows.Forms.PropertyGrid();
			this.przyciskiPanel = new System.Windows.Forms.Panel();
			this.zapiszButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.przyciskiPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// opcjeGrid
			// 
			this.opcjeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.opcjeGrid.Name = "opcjeGrid";
			this.opcjeGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.opcjeGrid.TabIndex = 0;
			this.opcjeGrid.ToolbarVisible = false;
			// 
			// przyciskiPanel
			// 
			this.przyciskiPanel.Controls.Add(this.zapiszButton);
			this.przyciskiPanel.Controls.Add(this.anulujButton);
			this.przyciskiPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.przyciskiPanel.Name = "przyciskiPanel";
			this.przyciskiPanel.Size = new System.Drawing.Size(464, 36);
			// 
			// zapiszButton
			// 
			this.zapiszButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.zapiszButton.Location = new System.Drawing.Point(296, 6);
			this.zapiszButton.Name = "zapiszButton";
			this.zapiszButton.Size = new System.Drawing.Size(75, 23);
			this.zapiszButton.TabIndex = 1;
			this.zapiszButton.Text = "Zapisz";
			this.zapiszButton.Click += new System.EventHandler(this.zapiszButton_Click);
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(377, 6);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.TabIndex = 2;
			this.anulujButton.Text = "Anuluj";
			this.anulujButton.Click += new System.EventHandler(this.anulujButton_Click);
			// 
			// UstawieniaForm
			// 
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(464, 520);
			this.Controls.Add(this.opcjeGrid);
			this.Controls.Add(this.przyciskiPanel);
			this.Name = "UstawieniaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Opcje";
			this.przyciskiPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
