/*
 * A TextBox that shows a repertorium number as "number/year" and edits it only through keys and
 * clicks, never by free typing. The number and year strings and the two selection flags are the
 * shared state: key handlers change one part depending on which flag is set, and every handler
 * ends with ShowText, which rebuilds the text and re-highlights the active part. A left click
 * picks the part by measuring the rendered text against the click X. The Text and NumerRepertorium
 * properties go through NumerRepertorium parsing and fall back to a default value when parsing
 * throws.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Summary description for RepertoriumNumberTextBox.
	/// </summary>
	public sealed class RepertoriumNumberTextBox : System.Windows.Forms.TextBox
	{
		#region Zmiene

		/// <summary>
		/// Czy sprawdzić czy text jest poprawny
		/// </summary>
		private bool check;

		private RepertoriumNumbers numbers;
		
		
		
		/// <summary>
		/// Jesli zaznaczony jest rok
		/// </summary>
		private bool YearSelected;
		/// <summary>
		/// Jesli zaznaczony jest numer
		/// </summary>
		private bool NumberSelected;
		
		/// <summary>
		/// Rok
		/// </summary>
		private string year;
		/// <summary>
		/// Numer
		/// </summary>
		private string number;
		
		private System.ComponentModel.Container components = null;


		#endregion


		#region Propercje

		/// <summary>
		/// Czy sprawdzic poprawnosc wprowadzonego tekstu
		/// </summary>
		public bool Check
		{
			get
			{
				return check;
			}
			set
			{
				this.check = value;
			}
		}

		/// <summary>
		/// Numer repertorium, który jest ustawiony
		/// </summary>
		public NumerRepertorium NumerRepertorium
		{
			// Reads the displayed text rather than the number and year fields; if the text does
			// not parse, a default NumerRepertorium is returned instead of an exception.
			get {
				try
				{
					NumerRepertorium n = new NumerRepertorium(base.Text);
					return n;
				}
				catch
				{
					NumerRepertorium n = new NumerRepertorium();
					return n;
				}
				
			}
			// Stores both parts as strings and redraws; the selection flags are left as they were,
			// so the same part stays highlighted.
			set {
				number=value.Numer.ToString();
				year=value.Rok.ToString();
				ShowText();
			}
		}

		#endregion


		#region Konstruktor


		/// <summary>
		/// Tworzy textboxa dostosowanego do pisania numeru repertorium
		/// </summary>
		public RepertoriumNumberTextBox()
		{
			InitializeComponent();



			//Ustawienia domyslne
			TextAlign = HorizontalAlignment.Center;
			Cursor = Cursors.Arrow;

			// Defaults to number 1 in the current year, with the number part active so typed
			// digits go to the number.
			number = "1";
			year = (System.DateTime.Now).Year.ToString();
			NumberSelected = true;
			YearSelected = false;

			numbers =RepertoriumNumbers.AllNumbers();

			ShowText();
		}


		#endregion


		#region Metody


		#region Przydzielone numery

		/// <summary>
		/// Pokazuje numer repertorium w okienku
		/// </summary>
		public new string Text
		{
			get
			{
				// Round-trips the text through NumerRepertorium, so the caller gets its formatted
				// form; unparseable text yields the default value's string.
				try
				{
					NumerRepertorium n = new NumerRepertorium(base.Text);
					return n.ToString();
				}
				catch
				{
					return (new NumerRepertorium()).ToString();
				}
			}
			// A value that fails to parse is replaced by the default NumerRepertorium rather than
			// rejected.
			set
			{
				NumerRepertorium np;
				try
				{
					np=new NumerRepertorium(value);
				}
				catch
				{
					np=new NumerRepertorium();
				}
				number=np.Numer.ToString();
				year=np.Rok.ToString();
				ShowText();
			}
		}

		/// <summary>
		/// Selection relies on a four-character year: for "12/2024" (length 7) the year selection
		/// is 3..6 and the number selection is length 7-5 = 2 characters, i.e. "12", the 5 covering
		/// "/" plus the year.
		/// </summary>
		private void ShowText()
		{
			base.Text = number + "/" + year;
			
			
			if(YearSelected)
			{
				this.SelectionStart=base.Text.Length-4;
				this.SelectionLength=4;
			}
			else if(NumberSelected)
			{
				this.SelectionStart=0;
				this.SelectionLength=base.Text.Length-5;
			}
		}


		#endregion


		#region Numery repertorium

		/// <summary>
		/// An empty or non-numeric number makes Convert.ToInt64 throw, and the catch puts back the
		/// unchanged string, so Up does nothing until a digit is typed.
		/// </summary>
		private void NumberUp()
		{
			string backup=this.number;
			try
			{
				long n=Convert.ToInt64(this.number);
				n++;
				this.number=n.ToString();
			}
			catch
			{
				this.number=backup;
			}
		}

		/// <summary>
		/// Decrements but never below 1; "1" stays "1".
		/// </summary>
		private void NumberDown()
		{
			string backup=this.number;
			try
			{
				long n=Convert.ToInt64(this.number);
				if(n > 1)
					n--;
				this.number=n.ToString();
			}
			catch
			{
				this.number=backup;
			}
		}

		/// <summary>
		/// Can leave the number empty, shown as "/2024"; typing a digit then starts a new number.
		/// </summary>
		private void NumberDelete ()
		{
			if(number.Length > 0)
				number=number.Remove(number.Length-1,1);
		}

		/// <summary>
		/// Appends the digit and strips leading zeros unless the result is exactly "0": "1"+"5"
		/// gives "15", ""+"0" stays "0", "0"+"7" becomes "7", and "0"+"0" gives "00", which trims
		/// to an empty number.
		/// </summary>
		private void NumberChanged(int num)
		{
			number += num.ToString();

			if(number != "0")
				number = number.TrimStart(new Char[1]{'0'});
		}

		#endregion


		#region Rok

		/// <summary>
		/// Same parse-increment-restore pattern as NumberUp, applied to the year.
		/// </summary>
		private void YearUp()
		{
			string backup=year;
			try
			{
				long n=Convert.ToInt64(year);
				n++;
				year=n.ToString();
			}
			catch
			{
				year=backup;
			}
		}

		/// <summary>
		/// The year is decremented with a floor of 1, like the number.
		/// </summary>
		private void YearDown()
		{
			string backup=year;
			try
			{
				long n=Convert.ToInt64(year);
				if(n>1)
					n--;
				year=n.ToString();
			}
			catch
			{
				year=backup;
			}
		}

		/// <summary>
		/// Digits typed while the year is active do not edit it; a message tells the user to use
		/// the Up and Down arrows instead.
		/// </summary>
		private void YearChanged(int num)
		{
			MessageBox.Show(num.ToString()+ ", rok można zmienić kursorami (w górę lub w dół)");	
		}

		#endregion
				
		
		
		/// <summary>
		/// The left part is the number with its "/" and the right part is the last four characters.
		/// The boundary between them is found in control pixels for each TextAlign, and the click X
		/// selects whichever side it falls on.
		/// </summary>
		private void CalculatePosition(int position)
		{
			System.Drawing.Graphics g = this.CreateGraphics();
			string leftPart = base.Text.Remove(base.Text.Length-4,4);
			string rightPart = base.Text.Remove(0,base.Text.Length-4);
			string allText = base.Text;
			System.Drawing.SizeF leftSize = g.MeasureString(leftPart, this.Font);
			System.Drawing.SizeF rightSize = g.MeasureString(rightPart, this.Font);
			System.Drawing.SizeF allSize = g.MeasureString(allText, this.Font);
			
			switch (this.TextAlign)
			{
				// Left-aligned text starts at X 0, so the boundary is the left part's width.
				case HorizontalAlignment.Left:
					if(position <= leftSize.ToSize().Width)
					{
						this.YearSelected=false;
						this.NumberSelected=true;
					}
					else
					{
						this.YearSelected=true;
						this.NumberSelected=false;
					}
					break;
				// Right-aligned text ends at the control edge, so the year starts at Width minus
				// its measured width.
				case HorizontalAlignment.Right:
					if(position <= this.Width-rightSize.ToSize().Width)
					{
						this.YearSelected=false;
						this.NumberSelected=true;
					}
					else
					{
						this.YearSelected=true;
						this.NumberSelected=false;
					}
					break;
				// Centered text starts at (Width - allWidth)/2; e.g. Width 100, text 40, left part
				// 20 gives a boundary of 30 + 20 = 50.
				case HorizontalAlignment.Center:
					if(position <= (this.Width-allSize.ToSize().Width)/2 + leftSize.ToSize().Width)
					{
						this.YearSelected=false;
						this.NumberSelected=true;
					}
					else
					{
						this.YearSelected=true;
						this.NumberSelected=false;
					}
					break;
			}
		}

		#endregion


		#region Dispatchery eventow
		/// <summary>
		/// Key values 48 to 57 are the top-row digit keys 0 to 9, turned into a digit by
		/// subtracting 48.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			int key = Convert.ToInt32(e.KeyValue);

			if (key > 47 && key <= 57)
			{
				//przyciśnięto klawisz z cyfrą
				if(this.YearSelected)
					YearChanged(key - 48);
				else if(this.NumberSelected)
					NumberChanged(key - 48);
			}
			else if(e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
				{
					//przyciśnięty został kursor poziomy
					this.YearSelected=!this.YearSelected;
					// Exactly one flag is true, so negating both swaps the active part; Left and
					// Right therefore act the same.
					this.NumberSelected=!this.NumberSelected;
				}
				else if (e.KeyCode == Keys.Up)
				{
					//przyciśnięty został kursor do góry
					if(this.YearSelected)
						YearUp();
					else if(this.NumberSelected)
						NumberUp();
				}
				else if (e.KeyCode == Keys.Down)
				{
					//przyciśnięty został kursor w dół
					if(this.YearSelected)
						YearDown();
					else if(this.NumberSelected)
						NumberDown();
				}
				else if(e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
				{
					// Backspace and Delete only shorten the number; the year can only change
					// through Up and Down.
					if(this.NumberSelected)
						NumberDelete();
				}

			ShowText();
			// Marks the key as handled after redrawing so the TextBox does not apply its own
			// editing to the rebuilt text.
			e.Handled = true;
		}




		/// <summary>
		/// Swallows every character so the text never changes except through the OnKeyDown paths
		/// above.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled=true;
		}

		/// <summary>
		/// Only a left click changes the active part; any button redraws and reapplies the
		/// whole-part selection.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				CalculatePosition(e.X);
			}

			ShowText();
		}

		/// <summary>
		/// Left empty without calling base, so MouseUp, Click and DoubleClick are not raised to
		/// subscribers.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
		}

		/// <summary>
		/// Reapplying the selection on every move keeps a drag from leaving a partial selection.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			ShowText();
		}

		protected override void OnClick(EventArgs e)
		{
		}

		protected override void OnDoubleClick(System.EventArgs e)
		{
		}






		#endregion





		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
