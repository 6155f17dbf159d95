/*
 * A tool-strip text box that holds either one date or a date range written as dd-MM-yyyy.
 * UstawDate and UstawZakresDat set the date fields and write the text in that form. After the
 * user's edit is validated, ParseDate reads the text back and calls one of them, which rewrites
 * the text in the same form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace FENLETEC.Controls.ToolStripData
{
	/// <summary>
	/// Summary description for ToolStripDataTextBox.
	/// </summary>
	public class ToolStripDataTextBox : System.Windows.Forms.ToolStripTextBox
	{
		private System.ComponentModel.IContainer components;

		private DateTime dataOd = new DateTime();
		private DateTime dataDo = new DateTime();
		/// <summary>
		/// True only after a range is set; UstawDate clears it.
		/// </summary>
		public bool zakresDat = false;
				

		public ToolStripDataTextBox()
		{
			InitializeComponent();
		}

		public ToolStripDataTextBox(System.ComponentModel.IContainer container)
		{
            container.Add(this);
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region zdarzenia

		private void InitializeComponent()
		{
            this.Validated += new System.EventHandler(this.ToolStripDataTextBox_Validated);
		}

		#endregion

		#region metody i propercje czysto public

		public DateTime DataOd
		{
			get { return dataOd; }
		}

		public DateTime DataDo
		{
			get { return dataDo; }
		}

		/// <summary>
		/// Sets only dataOd; dataDo keeps whatever it held before.
		/// </summary>
		public void UstawDate( DateTime data )
		{
			zakresDat = false;
			dataOd = data;
			Text = data.ToString("dd-MM-yyyy");
		}

		public void UstawZakresDat( DateTime dataOd, DateTime dataDO )
		{
			zakresDat = true;
			this.dataOd = dataOd;
			this.dataDo = dataDO;
			Text = dataOd.ToString("dd-MM-yyyy") + " <> " + dataDo.ToString("dd-MM-yyyy");
		}

		#endregion

		#region metody i propercje private

		/// <summary>
		/// Returns -1 when no date parses, 1 for a single date and 2 for a range. For "01-02-2020
		/// &lt;&gt; 05-02-2020" the first digit is at 0, the search resumes at 10, and the second
		/// date is found at 14.
		/// </summary>
		private int ParseDate()
		{
			char[] index = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
			DateTime d1 = new DateTime( 1990, 1, 1 );
			DateTime d2 = new DateTime( 1990, 1, 1 );
			string text = Text;
			int poczatek = text.IndexOfAny( index );

			try
			{
				// With no digit, poczatek is -1 and Substring throws, as it does when fewer than
				// 10 characters remain. The catch then returns -1 and leaves the fields and the
				// text unchanged.
				d1 = DateTime.ParseExact( text.Substring( poczatek, 10 ), "dd-MM-yyyy", null );
			}
			catch
			{
				return -1; // uuuuupsss nie ma ani jednej poprawnej daty
			}
			
			poczatek += 10;
			poczatek = text.IndexOfAny( index, poczatek );
			
			try
			{
				d2 = DateTime.ParseExact( text.Substring( poczatek, 10 ), "dd-MM-yyyy", null );
			}
			catch
			{
				// A valid first date without a second becomes a single date, and the text is
				// rewritten without any trailing content.
				UstawDate( d1 );
				return 1; // wykryto tylko date
			}
			
			UstawZakresDat( d1, d2 );
			return 2; // wykryto zakres
		}

		#endregion

		#region CALLBACKI

		private void ToolStripDataTextBox_Validated(object sender, System.EventArgs e)
		{
			// The result code is ignored, so unparseable text stays in the box as typed.
			ParseDate();
		}

		#endregion

	}
}
