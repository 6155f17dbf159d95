/*
 * Two read-only amount cells side by side: gross amount under column 15 and total under column 16.
 * Their sizes come from the shared column table, not the designer values. Print draws both cells
 * with the columns' print widths, so the printout can differ from the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Common;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Kolumny 15 (kwota brutto) i 16 (razem) jednej rodziny opłat.
	/// </summary>
	public class PriceSum : System.Windows.Forms.UserControl
	{
		private PriceLabel kwotaBrutto;
		private PriceLabel razem;
		private System.ComponentModel.Container components = null;

		public PriceLabel KwotaBrutto
		{
			get { return kwotaBrutto; }
		}

		public PriceLabel Razem
		{
			get { return razem; }
		}

		public PriceSum()
		{
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			RepertoriumColumns.Initialize();
			RepertoriumColumn columns = RepertoriumColumns.Columns;
			SuspendLayout();
			kwotaBrutto.Location = new Point(0, 0);
			// Height stays at the designer's 15, and the Top|Bottom anchors stretch both labels
			// when the owner changes it.
			kwotaBrutto.Size = new Size(columns[15].Width, Height);
			razem.Location = new Point(columns[15].Width, 0);
			razem.Size = new Size(columns[16].Width, Height);
			// The control is exactly as wide as the two columns; for example, 75 + 125 = 200 when
			// the columns match the designer sizes.
			Size = new Size(columns[15].Width + columns[16].Width, Height);
			ResumeLayout(false);
		}

		/// <summary>
		/// Drukuje sumy grupy; szerokości bierze z kolumn 15 i 16.
		/// </summary>
		public void Print(Graphics g, int x, int y, int width, int height, bool drawText)
		{
			RepertoriumColumn columns = RepertoriumColumns.Columns;
			kwotaBrutto.Print(g, x, y, columns[15].PrintWidth, height, drawText);
			razem.Print(g, x + columns[15].PrintWidth, y, columns[16].PrintWidth, height, drawText);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.kwotaBrutto = new FENLETEC.Controls.Common.PriceLabel();
			this.razem = new FENLETEC.Controls.Common.PriceLabel();
			this.SuspendLayout();
			// 
			// kwotaBrutto
			// 
			this.kwotaBrutto.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.kwotaBrutto.BackColor = System.Drawing.SystemColors.Window;
			this.kwotaBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kwotaBrutto.Name = "kwotaBrutto";
			this.kwotaBrutto.Size = new System.Drawing.Size(75, 15);
			this.kwotaBrutto.TabIndex = 0;
			this.kwotaBrutto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// razem
			// 
			this.razem.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.razem.BackColor = System.Drawing.SystemColors.Window;
			this.razem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.razem.Location = new System.Drawing.Point(75, 0);
			this.razem.Name = "razem";
			this.razem.Size = new System.Drawing.Size(125, 15);
			this.razem.TabIndex = 1;
			this.razem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PriceSum
			// 
			this.Controls.Add(this.razem);
			this.Controls.Add(this.kwotaBrutto);
			this.Name = "PriceSum";
			this.Size = new System.Drawing.Size(200, 15);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
