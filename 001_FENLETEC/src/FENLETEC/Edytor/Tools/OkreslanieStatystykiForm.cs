/*
 * Dialog around an OperationTypes control that fills the window above a bottom button panel.
 * StatystykaGl and StatystykiInne pass straight through to that control and have the same shapes
 * as ElStatystyka's Glowna and Inne. The caller sets them before showing the dialog and reads them
 * after OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.Controls.Shared;

namespace FENLETEC.Edytor.Tools
{
	/// <summary>
	/// Rodzaje statystyczne aktu (główny i pozostałe).
	/// </summary>
	public class OkreslanieStatystykiForm : Form
	{
		private OperationTypes operationTypes;
		private Panel przyciskiPanel;
		private Button okButton;
		private Button anulujButton;

		public OkreslanieStatystykiForm()
		{
			InitializeComponent();
		}

		public int StatystykaGl
		{
			get { return operationTypes.StatystykaGl; }
			set { operationTypes.StatystykaGl = value; }
		}

		public List<int> StatystykiInne
		{
			get { return operationTypes.StatystykiInne; }
			set { operationTypes.StatystykiInne = value; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// operationTypes is added before the bottom panel, so it sits first in the z-order and
		/// docks last. That lets Fill take only the space the panel leaves.
		/// </summary>
		private void InitializeComponent()
		{
			this.operationTypes = new FENLETEC.Controls.Shared.OperationTypes();
			this.przyciskiPanel = new System.Windows.Forms.Panel();
			this.okButton = new System.Windows.Forms.Button();
			this.anulujButton = new System.Windows.Forms.Button();
			this.przyciskiPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// operationTypes
			// 
			this.operationTypes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.operationTypes.Name = "operationTypes";
			this.operationTypes.TabIndex = 0;
			// 
			// przyciskiPanel
			// 
			this.przyciskiPanel.Controls.Add(this.okButton);
			this.przyciskiPanel.Controls.Add(this.anulujButton);
			this.przyciskiPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.przyciskiPanel.Name = "przyciskiPanel";
			this.przyciskiPanel.Size = new System.Drawing.Size(584, 36);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(416, 6);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// anulujButton
			// 
			this.anulujButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujButton.Location = new System.Drawing.Point(497, 6);
			this.anulujButton.Name = "anulujButton";
			this.anulujButton.Size = new System.Drawing.Size(75, 23);
			this.anulujButton.TabIndex = 2;
			this.anulujButton.Text = "Anuluj";
			// 
			// OkreslanieStatystykiForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.anulujButton;
			this.ClientSize = new System.Drawing.Size(584, 424);
			this.Controls.Add(this.operationTypes);
			this.Controls.Add(this.przyciskiPanel);
			this.Name = "OkreslanieStatystykiForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Statystyka";
			this.przyciskiPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
