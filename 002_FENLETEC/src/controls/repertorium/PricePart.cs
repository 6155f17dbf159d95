/*
 * Holds the fee rows of one czynnosc as a vertical stack of PriceRow controls 13 pixels apart, as
 * wide as columns 5 to 14. The indexer setter is the only way rows are added: it tags the row with
 * its fee id, hooks its events and restacks. Rows ask through RowsChanged to add or delete a fee;
 * this part writes the change to the database, restacks and raises LinesNotification so the owner
 * can resize. Price deltas pass upward unchanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Common;
using FENLETEC.Controls.Delegates;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Wiersze opłat (kolumny 5-14) jednej czynności.
	/// </summary>
	public sealed class PricePart : System.Windows.Forms.UserControl
	{
		private const int wysokoscWiersza = 13;
		private ArrayList rows = new ArrayList();
		private long czynnosc;
		private string number;
		private long rodzina;
		private int width;
		private System.ComponentModel.Container components = null;

		public event PriceChangedEventHandler PriceChanged;
		public event EventHandler LinesNotification;

		#region Properties

		public long Czynnosc
		{
			set { czynnosc = value; }
		}

		public string Number
		{
			set { number = value; }
		}

		public long Rodzina
		{
			set { rodzina = value; }
		}

		/// <summary>
		/// Write-only, and there is no duplicate check: assigning the same row or id twice adds it
		/// twice.
		/// </summary>
		public PriceRow this[long idOplaty]
		{
			set
			{
				value.IdOplaty = idOplaty;
				value.PriceChanged += new PriceChangedEventHandler(PricePart_PriceChanged);
				value.RowsChanged += new RowsChangedEventHandler(PricePart_RowsChanged);
				rows.Add(value);
				Controls.Add(value);
				PlaceRows();
			}
		}

		/// <summary>
		/// Szerokość kolumn 5-14.
		/// </summary>
		public new int Width
		{
			get { return width; }
		}

		/// <summary>
		/// Ilość wierszy opłat.
		/// </summary>
		public int Lines
		{
			get { return rows.Count; }
		}

		#endregion

		public PricePart()
		{
			InitializeComponent();
			RepertoriumColumns.Initialize();
			// Ten columns, 5 through 14 inclusive; their summed width is cached once and returned
			// by Width, which hides Control.Width.
			for (int i = 5; i <= 14; i++)
				width += RepertoriumColumns.Columns[i].Width;
			Size = new Size(width, wysokoscWiersza);
		}

		#region Methods

		private void PlaceRows()
		{
			SuspendLayout();
			for (int i = 0; i < rows.Count; i++)
				((PriceRow)rows[i]).Location = new Point(0, i * wysokoscWiersza);
			ResumeLayout();
			if (LinesNotification != null)
				LinesNotification(this, EventArgs.Empty);
		}

		public void Save()
		{
			foreach (PriceRow row in rows)
				row.Save();
		}

		public int PrintLines(Graphics g)
		{
			return rows.Count;
		}

		/// <summary>
		/// Drukuje wiersze opłat od start do end (jak LongTextBox.Print).
		/// </summary>
		public void Print(Graphics g, int x, int y, int width, int height, int start, int end, bool IsOdd, bool DrawText)
		{
			g.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, width, height);
			int lineHeight = (int)Convertions.RealFontSize(g, RepertoriumGraphicObjects.Font, "W").Height;
			// i indexes rows and j counts printed lines. With start 1 and DrawText, printing
			// includes row 0; otherwise it begins at row start.
			int i = (start == 1 && DrawText) ? 0 : start;
			for (int j = 0; j < end && i < rows.Count; i++, j++)
			{
				// The last printed line takes the remaining height, so the cells fill the box. For
				// example, height 40, line height 13 and three lines give 13, 13, then 40 - 26 =
				// 14.
				int h = (j == end - 1 || i == rows.Count - 1) ? height - j * lineHeight : lineHeight;
				((PriceRow)rows[i]).Print(g, x, y + j * lineHeight, width, h, IsOdd);
			}
		}

		private void PricePart_PriceChanged(object sender, PriceChangedEventArgs e)
		{
			if (PriceChanged != null)
				PriceChanged(sender, e);
		}

		/// <summary>
		/// Dodaje nową opłatę czynności albo usuwa wskazaną (ostatnia zostaje).
		/// </summary>
		private void PricePart_RowsChanged(object sender, RowsChangedEventArgs e)
		{
			if (e.IsAdding)
			{
				// The new fee id comes from OstatnieId, which is loaded, used by the insert and
				// then saved. On any failure Abort is called and no row is added.
				OstatnieId last = new OstatnieId();
				try
				{
					last.Load();
					FENLETEC.Classes.DataBase.Oplata oplata = new FENLETEC.Classes.DataBase.Oplata();
					DataBaseEx.Query(oplata.Save(last, czynnosc));
					last.Save();
					this[oplata.IdOplaty] = new PriceRow();
				}
				catch (Exception ex)
				{
					last.Abort();
					MessageBox.Show("Błąd podczas dodawania opłaty do czynności " + number + ":\n\n" + ex.Message,
						"Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else if (rows.Count > 1)
			{
				foreach (PriceRow row in rows)
				{
					if (row.IdOplaty != e.IdOplaty)
						continue;
					foreach (Control c in row.Controls)
						if (c is PriceTextBox)
							((PriceTextBox)c).Value = 0;
					DataBaseEx.Query("DELETE FROM Oplata WHERE id_oplaty='" + e.IdOplaty + "'");
					rows.Remove(row);
					Controls.Remove(row);
					row.Dispose();
					PlaceRows();
					// The break is required: the enumerator over rows would throw after
					// rows.Remove.
					break;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			foreach (PriceRow row in rows)
				row.Dispose();
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PricePart
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "PricePart";
			this.Size = new System.Drawing.Size(750, 13);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
