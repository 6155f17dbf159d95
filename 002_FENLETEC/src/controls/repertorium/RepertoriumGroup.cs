/*
 * Shows every Czynnosc row of one rodzina_oplat as a vertical stack of Row parts, with a PriceSum
 * control on the right holding the group totals. Initialize loads the rows and the totals through
 * two queries. Each Row then reports line changes, which trigger a relayout, and price changes,
 * which adjust the sum texts; both are forwarded to this group's listeners. Save passes to each
 * row. The two Print overloads draw the rows on a Graphics: one draws a fixed band, the other
 * paginates by line counts and returns PrintData.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Delegates;
using FENLETEC.Classes;
using static FENLETEC.Classes.Enumerators;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Controls.Repertorium {

	/// <summary>
	/// Summary description for RepertoriumGroup.
	/// </summary>
	public class RepertoriumGroup : System.Windows.Forms.UserControl {

		/// <summary>
		/// Value used in both SQL filters and passed to each Row.
		/// </summary>
		private readonly long rodzina;
		private ArrayList rows;
		private PriceSum sum;
		private System.ComponentModel.Container components;
		
		#region Properties

		public long RodzinaOplat {
			get { return rodzina; }
		}
		
		/// <summary>
		/// Sum of every row's Lines, or 0 when there are no rows.
		/// </summary>
		public int Lines {
			get {
				int lines = 0;
				foreach (Row r in rows) {
					lines += r.Lines;
				}
				return lines;
			}
		}
		
		public event LinesChangedEventHandler LinesChanged;
		public event PriceChangedEventHandler PriceChanged;
		
		#endregion
		
		#region Constructor
		public RepertoriumGroup(long rodzina) {
			this.rodzina = rodzina;
			// InitializeComponent must run first because Initialize positions sum, which it
			// creates.
			InitializeComponent();
			Initialize();
		}
		#endregion

		#region Methods
		private void Initialize() {
			RepertoriumColumns.Initialize();
			RepertoriumColumn column = RepertoriumColumns.Columns;
			// sum is placed after columns 1–14 and spans columns 15 and 16, so it lines up with
			// those columns.
			int xSum = column[1].Width + column[2].Width + column[3].Width + column[4].Width + column[5].Width +
				column[6].Width + column[7].Width + column[8].Width + column[9].Width + column[10].Width + column[11].Width +
				column[12].Width + column[13].Width + column[14].Width;
			int widthSum = column[15].Width + column[16].Width;
			SuspendLayout();
				sum.Location = new Point(xSum,1);
				sum.Size = new Size(widthSum, Height - 1);
			ResumeLayout();
			rows = new ArrayList();
			try {
				// reader[0] lists the repertory numbers ordered by id_czynnosci. reader[1] holds
				// the totals: kwota is fee plus VAT, and razem adds every tax and fee across the
				// joined Oplata rows.
				MySQLDriverCS.MySQLDataReader[] reader = DataBaseEx.Query(
				"SELECT numer_repertorium FROM Czynnosc WHERE rodzina_oplat='"+rodzina+"' ORDER BY id_czynnosci",
				"SELECT SUM(wynagrodzenie_notariusza + podatek_vat) AS kwota, "+
					"SUM(podatek_od_spadkow_i_darowizn + podatek_od_czynnosci_cywilnoprawnych"+
					" + oplata_skarbowa + oplata_sadowa + oplata_za_druk_ksiegi_wieczystej"+
					" + wynagrodzenie_notariusza + podatek_vat) AS razem "+
					"FROM Oplata INNER JOIN Czynnosc "+
					"ON Oplata.id_czynnosci=Czynnosc.id_czynnosci "+
					"WHERE rodzina_oplat='"+rodzina+"'"
						);
				while (reader[0].Read()) {
					Row r = new Row(reader[0]["numer_repertorium"].ToString(),rodzina);
					r.LinesChanged += new LinesChangedEventHandler(RepertoriumGroup_LinesChanged);
					r.PriceChanged += new PriceChangedEventHandler(RepertoriumGroup_PriceChanged);
					r.PutParts(Controls);
					rows.Add(r);
				}
				reader[0].Close();
				// If there is no totals row, the sum texts keep their previous values.
				if (reader[1].Read()) {
					sum.KwotaBrutto.Text = Convertions.DoubleMToR(reader[1]["kwota"].ToString()).ToString();
					sum.Razem.Text = Convertions.DoubleMToR(reader[1]["razem"].ToString()).ToString();
				}
				reader[1].Close();
				PlaceRows();
			} catch (Exception e) {
				// Any failure is only shown in a message box, and rows added before the error stay
				// in place.
				MessageBox.Show(e.ToString());
			}
		}
		
		private void PlaceRows() {
			int startY = 0;
			SuspendLayout();
			foreach (Row r in rows) {
				// PlaceParts takes a row's top y and returns the next one. If each row added 15,
				// three rows would end at 45, making the group 45 high and sum 48.
				startY = r.PlaceParts(startY,sum.Width);
			}
			sum.Size = new Size(sum.Width, startY + 3);
			Size = new Size(Width, startY);
			ResumeLayout();
		}

		/// <summary>
		/// Saves all data in the control to the database
		/// </summary>
		public void Save() {
			foreach (Row r in rows) {
				r.Save();
			}
		}
		
		void RepertoriumGroup_LinesChanged(object sender, LinesChangedEventArgs e) {
			// The relayout happens before forwarding, so listeners see the new size.
			PlaceRows();
			if (LinesChanged != null)
				LinesChanged(this,e);
		}

		void RepertoriumGroup_PriceChanged(object sender, PriceChangedEventArgs e) {
			double kwota = Convert.ToDouble(sum.KwotaBrutto.Text);
			double razem = Convert.ToDouble(sum.Razem.Text);
			// Only notary-fee and VAT changes move kwota, while razem takes every change except
			// number, value and tax group. For example, a VAT difference of 2.5 turns kwota 100
			// into 102.50 and also raises razem by 2.5.
			if (e.Type == ColumnName.WynagrodzenieNotariuszaJZ
				|| e.Type == ColumnName.VAT) {
				sum.KwotaBrutto.Text = (kwota + e.Difference).ToString("F");
			}
			if (e.Type != ColumnName.NumerRepertorium && e.Type != ColumnName.WartoscPrzedmiotu && e.Type != ColumnName.GrupaPodatkowa) {
				sum.Razem.Text = (razem + e.Difference).ToString("F");
			}
			// The row that raised the event stays the sender, not this group.
			if (PriceChanged != null)
				PriceChanged(sender,e);
		}
		
		public int PrintLines(Graphics g) {
			int lines = 0;
			foreach (Row r in rows) {
				lines += r.PrintLines(g);
			}
			// Returns at least 1, so an empty group still takes one line.
			return lines == 0 ? 1 : lines;
		}
		
		public void Print(Graphics g, int x, int y, int width, int height, int start, int end, bool IsOdd, bool DrawText) {
			RepertoriumColumn columns = RepertoriumColumns.Columns;
			int xWidth = 0;
			// IsOdd selects the frame width: columns 1–5 for odd, columns 6–21 otherwise.
			if (IsOdd) {
				xWidth = columns[1].PrintWidth + columns[2].PrintWidth + columns[3].PrintWidth + columns[4].PrintWidth + columns[5].PrintWidth;
			} else {
				xWidth = columns[6].PrintWidth + columns[7].PrintWidth + columns[8].PrintWidth + columns[9].PrintWidth + columns[10].PrintWidth +
					columns[11].PrintWidth + columns[12].PrintWidth + columns[13].PrintWidth + columns[14].PrintWidth + columns[15].PrintWidth +
					columns[16].PrintWidth + columns[17].PrintWidth + columns[18].PrintWidth + columns[19].PrintWidth + columns[20].PrintWidth +
					columns[21].PrintWidth;
			}
			g.DrawRectangle(RepertoriumGraphicObjects.Pen,x,y,xWidth,height);
			int yHeight = y;
			foreach (Row row in rows) {
				// Each band is the row's line count times the height of "W" in the print font.
				int lineHeight = (int)(row.PrintLines(g) * Convertions.RealFontSize(g, RepertoriumGraphicObjects.Font, "W").Height);
				row.Print(g,x, yHeight,width,lineHeight,start,end,IsOdd,DrawText);
				yHeight += lineHeight;
			}
		}

		/// <summary>
		/// Prints the rows of the group with their sum on specified Graphics
		/// </summary>
		/// <param name="g">Graphics to print on</param>
		/// <param name="x">left border x of the group</param>
		/// <param name="y">top border of the group</param>
		/// <param name="start">starting line of the group</param>
		/// <param name="max">limit of lines to print</param>
		/// <param name="IsOdd">even or odd side of lines</param>
		/// <param name="DrawText">should the control print name of columns</param>
		/// <returns>PrintData with info about number of printed lines, the height, etc.</returns>
		public PrintData Print(Graphics g, int x, int y, int start, int max, bool IsOdd, bool DrawText) {
			PrintData data = new PrintData();

			int newY = y;
			data.PrintedLines = 0;
			int i = 0;
			int totalLines = 0;
			if (start != 1) {
				for (; i < rows.Count; i++) {
					Row row = (Row)rows[i];
					int lines = row.PrintLines(g);
					if (totalLines + lines <= start) {
						totalLines += lines;
					} else {
						totalLines = start - totalLines;
						break;
					}
					if (totalLines == start) {
						totalLines = 0;
						i++;
						break;
					}
				}
			} else {
				if (start == 1 && !DrawText) {
					totalLines = 1;
				}
			}
			for (; (i < rows.Count); i++) {
				// Printing stops once max lines are used, and the group is marked as not whole.
				if (max - data.PrintedLines <= 0) {
					data.IsWhole = false;
					break;
				}
				Row row = (Row)rows[i];
				PrintData rowData;
				if (totalLines != 0) {
					rowData = row.Print(g, x, newY, totalLines, max - data.PrintedLines, IsOdd, false);
					totalLines = 0;
				} else {
					rowData = row.Print(g, x, newY, 1, max - data.PrintedLines, IsOdd, true);
				}
				newY += rowData.Height;
				data.Height += rowData.Height;
				data.PrintedLines += rowData.PrintedLines;
				// A row cut short ends the group, so nothing is drawn below it.
				if (!rowData.IsWhole) {
					data.IsWhole = false;
					break;
				}
			}
			
			// The sum is printed only on the even side, offset by columns 6–14 and as tall as the
			// printed rows.
			if (!IsOdd) {
				RepertoriumColumn column = RepertoriumColumns.Columns;
				int startWidth = column[6].PrintWidth + column[7].PrintWidth + column[8].PrintWidth + column[9].PrintWidth +
					column[10].PrintWidth + column[11].PrintWidth + column[12].PrintWidth + column[13].PrintWidth + column[14].PrintWidth;
				sum.Print(g,x + startWidth,y,0,data.Height,DrawText);
			}
			return data;
		}
		#endregion
		
		#region Dispose
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// sum and each row are disposed explicitly along with components.
				sum.Dispose();
				foreach (Row r in rows) {
					r.Dispose();
				}
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.sum = new PriceSum();
			this.SuspendLayout();
			this.sum.BackColor = System.Drawing.SystemColors.WindowText;
			this.sum.Location = new System.Drawing.Point(400, 0);
			this.sum.Name = "sum";
			this.sum.Size = new System.Drawing.Size(200, 15);
			this.sum.TabIndex = 0;
			this.BackColor = System.Drawing.SystemColors.WindowText;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.sum});
			this.Name = "RepertoriumGroup";
			this.Size = new System.Drawing.Size(2000, 20);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
