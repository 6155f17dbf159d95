/*
 * A panel of three stacked RepertoriumBalance rows: the totals for Day, the month's totals from
 * the 1st up to the day before, and the sum of the two. UpdateBalance() rebuilds all three rows
 * from two SUM queries. UpdateBalance(PriceChangedEventArgs) shifts the actual and all rows by a
 * single fee difference and leaves previous as it is. Both overloads do nothing unless Type is
 * Screen, and Day must be set before calling them. Print draws either the row descriptions or the
 * row figures, depending on IsOdd.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Controls.Delegates;
using FENLETEC.Classes.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Summary description for BalancePanel.
	/// </summary>
	public class BalancePanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Only Screen is tested in the shown code; any other value makes both UpdateBalance
		/// overloads return without changing anything.
		/// </summary>
		public enum BalanceType { Repertorium, Archive, Screen, Print };

		/// <summary>
		/// Day for which balance is done.
		/// </summary>
		private System.DateTime day;
		/// <summary>
		/// Read by UpdateBalance to pick the query dates. The default DateTime falls on the 1st of
		/// a month, so an unset Day takes the branch where previous is blank.
		/// </summary>
		public System.DateTime Day
		{
			get { return day; }
			set { day = value; }
		}

		/// <summary>
		/// Type of balance.
		/// </summary>
		private BalanceType type = BalanceType.Screen;
		/// <summary>
		/// Defaults to Screen, so a new panel reacts to UpdateBalance without further setup.
		/// </summary>
		public BalanceType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Created in InitializeComponent and placed at y 0, 20 and 40. They are exposed read-only
		/// and are never replaced afterwards.
		/// </summary>
		private RepertoriumBalance actual,previous,all;
		public RepertoriumBalance Actual
		{
			get { return actual; }
		}
		public RepertoriumBalance Previous
		{
			get { return previous; }
		}
		public RepertoriumBalance All
		{
			get { return all; }
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BalancePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Converts the text of a balance field, an empty field counts as zero.
		/// </summary>
		/// <param name="text">Text to convert.</param>
		private static double ParseAmount(string text)
		{
			// A null or empty field parses as 0. The previous row is blanked on the 1st of the
			// month, and this keeps the all-row sums from failing on those fields.
			if(text == null || text.Length == 0)
			{
				return 0;
			}
			return Convert.ToDouble(text);
		}
		/// <summary>
		/// Updates the balance.
		/// </summary>
		public void UpdateBalance()
		{
			if(type==BalanceType.Screen)
			{
				DateTime LastDayOfThePreviousMonth;

				// LastDayOfThePreviousMonth ends up as the day before Day, or as Day itself on the
				// 1st. For example, the 15th gives the 14th, so the previous row covers the 1st to
				// the 14th.
				if(day.Day == 1)
				{
					LastDayOfThePreviousMonth = day;
				}
				else
				{
					LastDayOfThePreviousMonth = day.AddDays(-1);
				}

				//update actual balance
				actual.Description.Text = "Bilans za dzień - " + day.ToString("dd-MM-yyyy");

				// True only when Day is the 1st, because there are no earlier days in the month to
				// show.
				if(day.Equals(LastDayOfThePreviousMonth))
				{
					previous.Description.Text = "";
					all.Description.Text = "Bilans za okres - " + day.ToString("dd-MM-yyyy");
				}
				else
				{
					// For the 15th of month 03 this yields "Bilans za okres - 01.03-14.03"
					// followed by the year.
					previous.Description.Text = "Bilans za okres - 01." + day.ToString("MM") + "-" + LastDayOfThePreviousMonth.ToString("dd") + "." + day.ToString("MM") + " " + day.ToString("yyyy");
					all.Description.Text = "Bilans za okres - 01." + day.ToString("MM") + "-" + day.ToString("dd") + "." + day.ToString("MM") + " " + day.ToString("yyyy");
				}

				MySQLDataReader r1,r2;

				try
				{
					// r1 sums the seven fee columns over operations dated exactly Day whose status
					// is DZISIEJSZY or ARCHIWUM.
					r1 = DataBaseEx.Query("SELECT SUM(podatek_od_spadkow_i_darowizn), SUM(podatek_od_czynnosci_cywilnoprawnych), SUM(oplata_skarbowa), SUM(oplata_sadowa), SUM(oplata_za_druk_ksiegi_wieczystej), SUM(wynagrodzenie_notariusza), SUM(podatek_vat) FROM Oplata INNER JOIN Czynnosc ON Oplata.id_czynnosci=Czynnosc.id_czynnosci WHERE Czynnosc.data='" + Convertions.DateRToM(day) + "' AND (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM')");

					// r2 sums the same columns from the 1st of Day's month through
					// LastDayOfThePreviousMonth. On the 1st this range is Day itself, but the
					// result is ignored further down.
					r2 = DataBaseEx.Query("SELECT SUM(podatek_od_spadkow_i_darowizn), SUM(podatek_od_czynnosci_cywilnoprawnych), SUM(oplata_skarbowa), SUM(oplata_sadowa), SUM(oplata_za_druk_ksiegi_wieczystej), SUM(wynagrodzenie_notariusza), SUM(podatek_vat) FROM Oplata INNER JOIN Czynnosc ON Oplata.id_czynnosci=Czynnosc.id_czynnosci WHERE Czynnosc.data>='" + Convertions.DateRToM(new DateTime(day.Year,day.Month,1)) + "' AND Czynnosc.data<='" + Convertions.DateRToM(LastDayOfThePreviousMonth) + "' AND (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM')");

					// An aggregate without GROUP BY returns one row even when nothing matches, so
					// both reads normally succeed. If either read fails, no field is touched.
					if(r1.Read() && r2.Read())
					{
						// Fields are looked up by the literal "SUM(...)" expression text, so these
						// names must match the query text exactly.
						actual.PodatekOdSpadkowIDarowizn.Text = Convertions.DoubleMToR(r1["SUM(podatek_od_spadkow_i_darowizn)"].ToString()).ToString("F");
						
						actual.PodatekOdCzynnosciCywilnoPrawnych.Text = Convertions.DoubleMToR(r1["SUM(podatek_od_czynnosci_cywilnoprawnych)"].ToString()).ToString("F");

						actual.OplataSkarbowa.Text = Convertions.DoubleMToR(r1["SUM(oplata_skarbowa)"].ToString()).ToString("F");

						actual.OplataSadowa.Text = Convertions.DoubleMToR(r1["SUM(oplata_sadowa)"].ToString()).ToString("F");

						actual.OplataZaDrukKsiegiWieczystej.Text = Convertions.DoubleMToR(r1["SUM(oplata_za_druk_ksiegi_wieczystej)"].ToString()).ToString("F");

						actual.WynagrodzenieNotariusza.Text = Convertions.DoubleMToR(r1["SUM(wynagrodzenie_notariusza)"].ToString()).ToString("F");

						actual.PodatekVAT.Text = Convertions.DoubleMToR(r1["SUM(podatek_vat)"].ToString()).ToString("F");

						// The gross amount is the notary fee plus VAT.
						actual.KwotaBrutto.Text = (Convertions.DoubleMToR(r1["SUM(wynagrodzenie_notariusza)"].ToString()) + Convertions.DoubleMToR(r1["SUM(podatek_vat)"].ToString())).ToString("F");

						// Razem sums all seven fee columns of the day.
						actual.Razem.Text = (Convertions.DoubleMToR(r1["SUM(podatek_od_spadkow_i_darowizn)"].ToString()) +
							Convertions.DoubleMToR(r1["SUM(podatek_od_czynnosci_cywilnoprawnych)"].ToString()) +
							Convertions.DoubleMToR(r1["SUM(oplata_skarbowa)"].ToString()) +
							Convertions.DoubleMToR(r1["SUM(oplata_sadowa)"].ToString()) +
							Convertions.DoubleMToR(r1["SUM(oplata_za_druk_ksiegi_wieczystej)"].ToString()) +
							Convertions.DoubleMToR(r1["SUM(wynagrodzenie_notariusza)"].ToString()) +
							Convertions.DoubleMToR(r1["SUM(podatek_vat)"].ToString())).ToString("F");

						// On the 1st the previous row is cleared rather than filled. ParseAmount
						// then counts these empty fields as 0 when the all row is built.
						if(day.Equals(LastDayOfThePreviousMonth))
						{
							previous.PodatekOdSpadkowIDarowizn.Text = "";
							previous.PodatekOdCzynnosciCywilnoPrawnych.Text = "";
							previous.OplataSkarbowa.Text = "";
							previous.OplataSadowa.Text = "";
							previous.OplataZaDrukKsiegiWieczystej.Text = "";
							previous.WynagrodzenieNotariusza.Text = "";
							previous.PodatekVAT.Text = "";
							previous.KwotaBrutto.Text = "";
							previous.Razem.Text = "";
						}
						else
						{
							previous.PodatekOdSpadkowIDarowizn.Text = Convertions.DoubleMToR(r2["SUM(podatek_od_spadkow_i_darowizn)"].ToString()).ToString("F");
						
							previous.PodatekOdCzynnosciCywilnoPrawnych.Text = Convertions.DoubleMToR(r2["SUM(podatek_od_czynnosci_cywilnoprawnych)"].ToString()).ToString("F");

							previous.OplataSkarbowa.Text = Convertions.DoubleMToR(r2["SUM(oplata_skarbowa)"].ToString()).ToString("F");

							previous.OplataSadowa.Text = Convertions.DoubleMToR(r2["SUM(oplata_sadowa)"].ToString()).ToString("F");

							previous.OplataZaDrukKsiegiWieczystej.Text = Convertions.DoubleMToR(r2["SUM(oplata_za_druk_ksiegi_wieczystej)"].ToString()).ToString("F");

							previous.WynagrodzenieNotariusza.Text = Convertions.DoubleMToR(r2["SUM(wynagrodzenie_notariusza)"].ToString()).ToString("F");

							previous.PodatekVAT.Text = Convertions.DoubleMToR(r2["SUM(podatek_vat)"].ToString()).ToString("F");

							// The same gross and total formulas as the actual row, applied to r2.
							previous.KwotaBrutto.Text = (Convertions.DoubleMToR(r2["SUM(wynagrodzenie_notariusza)"].ToString()) + Convertions.DoubleMToR(r2["SUM(podatek_vat)"].ToString())).ToString("F");

							previous.Razem.Text = (Convertions.DoubleMToR(r2["SUM(podatek_od_spadkow_i_darowizn)"].ToString()) +
								Convertions.DoubleMToR(r2["SUM(podatek_od_czynnosci_cywilnoprawnych)"].ToString()) +
								Convertions.DoubleMToR(r2["SUM(oplata_skarbowa)"].ToString()) +
								Convertions.DoubleMToR(r2["SUM(oplata_sadowa)"].ToString()) +
								Convertions.DoubleMToR(r2["SUM(oplata_za_druk_ksiegi_wieczystej)"].ToString()) +
								Convertions.DoubleMToR(r2["SUM(wynagrodzenie_notariusza)"].ToString()) +
								Convertions.DoubleMToR(r2["SUM(podatek_vat)"].ToString())).ToString("F");
						}

						// The all row adds the already formatted actual and previous texts, so it
						// sums values rounded to two decimals. For example, 10.00 plus an empty
						// previous field gives "10.00".
						all.PodatekOdSpadkowIDarowizn.Text = (Convert.ToDouble(actual.PodatekOdSpadkowIDarowizn.Text) + ParseAmount(previous.PodatekOdSpadkowIDarowizn.Text)).ToString("F");
						
						all.PodatekOdCzynnosciCywilnoPrawnych.Text = (Convert.ToDouble(actual.PodatekOdCzynnosciCywilnoPrawnych.Text) + ParseAmount(previous.PodatekOdCzynnosciCywilnoPrawnych.Text)).ToString("F");

						all.OplataSkarbowa.Text = (Convert.ToDouble(actual.OplataSkarbowa.Text) + ParseAmount(previous.OplataSkarbowa.Text)).ToString("F");

						all.OplataSadowa.Text = (Convert.ToDouble(actual.OplataSadowa.Text) + ParseAmount(previous.OplataSadowa.Text)).ToString("F");

						all.OplataZaDrukKsiegiWieczystej.Text = (Convert.ToDouble(actual.OplataZaDrukKsiegiWieczystej.Text) + ParseAmount(previous.OplataZaDrukKsiegiWieczystej.Text)).ToString("F");

						all.WynagrodzenieNotariusza.Text = (Convert.ToDouble(actual.WynagrodzenieNotariusza.Text) + ParseAmount(previous.WynagrodzenieNotariusza.Text)).ToString("F");

						all.PodatekVAT.Text = (Convert.ToDouble(actual.PodatekVAT.Text) + ParseAmount(previous.PodatekVAT.Text)).ToString("F");

						// Taken from the all row's own notary fee and VAT fields, which were just
						// computed above.
						all.KwotaBrutto.Text = (Convert.ToDouble(all.WynagrodzenieNotariusza.Text) + Convert.ToDouble(all.PodatekVAT.Text)).ToString("F");;

						// The five fee fields plus KwotaBrutto together cover all seven columns
						// once each.
						all.Razem.Text = (Convert.ToDouble(all.PodatekOdSpadkowIDarowizn.Text) +
							Convert.ToDouble(all.PodatekOdCzynnosciCywilnoPrawnych.Text) +
							Convert.ToDouble(all.OplataSkarbowa.Text) +
							Convert.ToDouble(all.OplataSadowa.Text) +
							Convert.ToDouble(all.OplataZaDrukKsiegiWieczystej.Text) +
							Convert.ToDouble(all.KwotaBrutto.Text)).ToString("F");
					}

					// The readers are closed here, after both result rows have been read.
					r1.Close();
					r2.Close();
				}
				catch(Exception ex)
				{
					// Any failure, including a database error or a parse error, is shown with its
					// full exception text. Rows may be left partly updated.
					MessageBox.Show(ex.ToString());
				}
			}
		}
		/// <summary>
		/// Updates the balance.
		/// </summary>
		/// <param name="e">Arguments for the event.</param>
		public void UpdateBalance(PriceChangedEventArgs e)
		{
			if(type == BalanceType.Screen)
			{
				// Each case adds e.Difference to the field's current Value in both actual and all.
				// For example, a Value of 12.50 and a Difference of 2.50 produce "15.00".
				switch(e.Type)
				{
					// PODATEK OD SPADKÓW I DAROWIZN
					case Enumerators.ColumnName.Podatek_przeniesienia_wlasnosci:
					actual.PodatekOdSpadkowIDarowizn.Text = (actual.PodatekOdSpadkowIDarowizn.Value + e.Difference).ToString("F");
					all.PodatekOdSpadkowIDarowizn.Text = (all.PodatekOdSpadkowIDarowizn.Value + e.Difference).ToString("F");
					break;
					// PODATEK OD CZYNNOŚCI CYWILNOPRAWNYCH
					case Enumerators.ColumnName.Czynnosci_cywilno_prawne:
					actual.PodatekOdCzynnosciCywilnoPrawnych.Text = (actual.PodatekOdCzynnosciCywilnoPrawnych.Value + e.Difference).ToString("F");
					all.PodatekOdCzynnosciCywilnoPrawnych.Text = (all.PodatekOdCzynnosciCywilnoPrawnych.Value + e.Difference).ToString("F");
					break;
					// OPŁATA SKARBOWA
					case Enumerators.ColumnName.Oplata_skarbowa:
					actual.OplataSkarbowa.Text = (actual.OplataSkarbowa.Value + e.Difference).ToString("F");
					all.OplataSkarbowa.Text = (all.OplataSkarbowa.Value + e.Difference).ToString("F");
					break;
					// OPŁATA SĄDOWA
					case Enumerators.ColumnName.Oplata_sadowa:
					actual.OplataSadowa.Text = (actual.OplataSadowa.Value + e.Difference).ToString("F");
					all.OplataSadowa.Text = (all.OplataSadowa.Value + e.Difference).ToString("F");
					break;
					// OPŁATA ZA DRUK KSIĘGI WIECZYSTEJ
					case Enumerators.ColumnName.Oplata_za_druk_ksiegi_wieczystej:
					actual.OplataZaDrukKsiegiWieczystej.Text = (actual.OplataZaDrukKsiegiWieczystej.Value + e.Difference).ToString("F");
					all.OplataZaDrukKsiegiWieczystej.Text = (all.OplataZaDrukKsiegiWieczystej.Value + e.Difference).ToString("F");
					break;
					// WYNAGRODZENIE NOTARIUSZA
					case Enumerators.ColumnName.Wynagrodzenie_notariusza:
					actual.WynagrodzenieNotariusza.Text = (actual.WynagrodzenieNotariusza.Value + e.Difference).ToString("F");
					all.WynagrodzenieNotariusza.Text = (all.WynagrodzenieNotariusza.Value + e.Difference).ToString("F");
					// The notary fee is part of KwotaBrutto, so the gross amount shifts by the
					// same difference.
					actual.KwotaBrutto.Text = (actual.KwotaBrutto.Value + e.Difference).ToString("F");
					all.KwotaBrutto.Text = (all.KwotaBrutto.Value + e.Difference).ToString("F");
					break;
					// PODATEK VAT
					case Enumerators.ColumnName.Podatek:
					actual.PodatekVAT.Text = (actual.PodatekVAT.Value + e.Difference).ToString("F");
					all.PodatekVAT.Text = (all.PodatekVAT.Value + e.Difference).ToString("F");
					// VAT is also part of KwotaBrutto, so the gross amount is adjusted here too.
					actual.KwotaBrutto.Text = (actual.KwotaBrutto.Value + e.Difference).ToString("F");
					all.KwotaBrutto.Text = (all.KwotaBrutto.Value + e.Difference).ToString("F");
					break;
				}

				// Razem changes for every column type except these three, including types that
				// match no case above.
				if(e.Type != Enumerators.ColumnName.idkwartal && e.Type != Enumerators.ColumnName.WartoscPrzedmiotu && e.Type != Enumerators.ColumnName.GrupaPodatkowa)
				{
					actual.Razem.Text = (actual.Razem.Value + e.Difference).ToString("F");
					all.Razem.Text = (all.Razem.Value + e.Difference).ToString("F");
				}
			}
		}
		/// <summary>
		/// Draws itslef on the paper.
		/// </summary>
		/// <param name="g">Paper to draw on.</param>
		/// <param name="x">Horizontal position.</param>
		/// <param name="y">Vertical position.</param>
		/// <param name="width">Width of the available space.</param>
		/// <param name="height">Height of the row.</param>
		public void Print(Graphics g,int x,int y,int width,int height,bool IsOdd)
		{
			int CurrentPosition = y;
			// True draws the description labels across columns 1–5; false draws the figures across
			// columns 6–21. Either way three rows of the given height are drawn downward from y,
			// in the order actual, previous, all.
			if(IsOdd)
			{
				RepertoriumColumn columns = RepertoriumColumns.Columns;
				
				// Determining the full width of all column that holds the description label.
				int FirstColumnsWidth = columns[1].PrintWidth+columns[2].PrintWidth+columns[3].PrintWidth+columns[4].PrintWidth+columns[5].PrintWidth;

				// On the 1st the previous description is empty, so only its box is drawn.
				string[] description = new string[]{actual.Description.Text,previous.Description.Text,all.Description.Text};
				for(int i=0; i<3; i++)
				{
					// First column.
					g.DrawRectangle(RepertoriumGraphicObjects.Pen,x,CurrentPosition,FirstColumnsWidth,height);
					// The label text is placed inside the merged box using
					// RepertoriumGraphicObjects.MiddleRight.
					g.DrawString(description[i],RepertoriumGraphicObjects.Font,RepertoriumGraphicObjects.Brush,new RectangleF(x,CurrentPosition,FirstColumnsWidth,height),RepertoriumGraphicObjects.MiddleRight);

					CurrentPosition += height;
				}
			}
			else
			{
				RepertoriumColumn columns = RepertoriumColumns.Columns;
				
				// Determining the full width of all column that holds the description label.
				int SecondColumnsWidth = 	columns[6].PrintWidth+
					columns[7].PrintWidth+
					columns[8].PrintWidth+
					columns[9].PrintWidth+
					columns[10].PrintWidth+
					columns[11].PrintWidth+
					columns[12].PrintWidth+
					columns[13].PrintWidth+
					columns[14].PrintWidth+
					columns[15].PrintWidth+
					columns[16].PrintWidth+
					columns[17].PrintWidth+
					columns[18].PrintWidth+
					columns[19].PrintWidth+
					columns[20].PrintWidth+
					columns[21].PrintWidth;


				for(int i=0; i<3; i++)
				{
					// The box spans columns 6–21, while each row's own Print receives the full x
					// and width.
					g.DrawRectangle(RepertoriumGraphicObjects.Pen,x,CurrentPosition,SecondColumnsWidth,height);
					switch(i)
					{
						// Index 0, 1 and 2 map to actual, previous and all, matching the order of
						// the description pass.
						case 0:
							actual.Print(g,x,CurrentPosition,width,height);
							break;
						case 1:
							previous.Print(g,x,CurrentPosition,width,height);
							break;
						case 2:
							all.Print(g,x,CurrentPosition,width,height);
							break;
					}

					CurrentPosition  += height;
				}
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.actual = new FENLETEC.Controls.Repertorium.RepertoriumBalance();
			this.previous = new FENLETEC.Controls.Repertorium.RepertoriumBalance();
			this.all = new FENLETEC.Controls.Repertorium.RepertoriumBalance();
			this.SuspendLayout();
			// 
			// actual
			// 
			this.actual.Name = "actual";
			this.actual.Size = new System.Drawing.Size(2000, 20);
			this.actual.TabIndex = 0;
			// 
			// previous
			// 
			this.previous.Location = new System.Drawing.Point(0, 20);
			this.previous.Name = "previous";
			this.previous.Size = new System.Drawing.Size(2000, 20);
			this.previous.TabIndex = 1;
			// 
			// all
			// 
			this.all.Location = new System.Drawing.Point(0, 40);
			this.all.Name = "all";
			this.all.Size = new System.Drawing.Size(2000, 20);
			this.all.TabIndex = 2;
			// 
			// BalancePanel
			// 
			this.Controls.Add(this.all);
			this.Controls.Add(this.previous);
			this.Controls.Add(this.actual);
			this.Name = "BalancePanel";
			this.Size = new System.Drawing.Size(2000, 60);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
