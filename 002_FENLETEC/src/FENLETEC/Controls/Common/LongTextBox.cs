using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace FENLETEC.Controls.Common
{

	/// <summary>
	/// Multiline text box that tracks how many lines its text wraps to at the current width and
	/// raises LinesNotification when that count changes. It can also lay out and print its text on
	/// a page.
	/// </summary>
	public sealed class LongTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Wielkość czcionki
		/// </summary>
		private float font;
		/// <summary>
		/// Ilosc lini
		/// </summary>
		private int lines;

		private System.ComponentModel.Container components = null;
		private EventHandler linesNotification = null;
		public event EventHandler LinesNotification {
			add { linesNotification+=value; }
			remove { linesNotification-=value; }
		}
		public float FontSize
		{
			get {
				return font;
			}
		}

		/// <summary>
		/// Ilość linii zajmowanych przez pole
		/// </summary>
		public new int Lines
		{
			get {
				return lines;
			}
		}

		/// <summary>
		/// Tworzy LongTextBoxa
		/// </summary>
		public LongTextBox()
		{
			InitializeComponent();
			this.lines=1;
			this.Multiline=true;
			this.TextAlign=HorizontalAlignment.Left;
			this.BorderStyle=BorderStyle.FixedSingle;
			// Height of one "W" in the control's font, measured once here. Later Font changes do
			// not update FontSize.
			font=this.CreateGraphics().MeasureString("W",this.Font).Height;
		}
		/// <summary>
		/// Returns the text associated with this control.
		/// </summary>
		public override string Text
		{
			get {
          return base.Text;
			}
			set {
				// Strips CR, then turns each LF into CRLF, so "a\r\nb" and "a\nb" both end up as
				// "a\r\nb". A null value throws here.
				base.Text=value.Replace("\r","").Replace("\n","\r\n");
				// Called explicitly so the line count is always recomputed after setting Text.
				this.OnTextChanged(null);
			}
		}


		#region DRUKOWANIE

		/// <summary>
		/// Oblicza ile linii na wydruku będzie textbox
		/// </summary>
		/// <param name="g">Graphics obiekt, na którym będziemy rysować</param>
		/// <param name="width">Szerokość</param>
		/// <param name="font">Szukana czcionka</param>
		public int CountLines(Graphics g, int width, Font font)
		{
			// Each word costs its width with a trailing space plus 20 px. With width 100 and 30 px
			// words (cost 50), the third word starts a new line, so three words give 2 lines.
			// Empty text returns 0 here, not 1.
			int lines = 0;


			for(int i = 0; i < base.Lines.Length; i++)
			{
				SizeF newSize = g.MeasureString(base.Lines[i], font);
				int singleLine = (int)Math.Ceiling(newSize.Width);

				//jesli zmierzona szerokosc jest mniejsza od szerokosci textboxa, nie ma sensu zawracac sobie glowy
				if(singleLine < width)
					lines++;
				else
				{
					string[] wordArray = base.Lines[i].Split(' ');
					int currentWidth = 0;
					for(int j = 0; j < wordArray.Length; j++)
					{
						SizeF wordPrintSize = g.MeasureString(wordArray[j] + " ", font);
						int wordWidth = (int)Math.Ceiling(wordPrintSize.Width) + 20;
						if(currentWidth + wordWidth > width)
						{
							lines++;
							currentWidth = wordWidth;
						}
						else
							currentWidth += wordWidth;
					}

					// Every word adds at least 20, so after any word this is true and the last
					// line is counted.
					if(currentWidth!=0)
						lines++;
				}
			}
			return lines;
		}

		
		
		/// <summary>
		/// Oblicza ile lini zajmie to pole
		/// </summary>
		private int CountLines()
		{
			// Rough count at the control's own Font and Width, with no word breaking. A 250 px
			// line in a 100 px box counts as 3. The result is never below 1.
			int lines = 0;

			Graphics g=CreateGraphics();
			
			System.Drawing.SizeF newSize = new System.Drawing.Size(0, 0);
			int changedWidth = Width;
			int singleLine;

			for(int i = 0; i < base.Lines.Length; i++)
			{
				newSize = g.MeasureString(base.Lines[i],Font);
				singleLine=(int)Math.Ceiling(newSize.Width);
				
				//jesli zmierzona szerokosc jest mniejsza od szerokosci textboxa, nie ma sensu zawracac sobie glowy
				if(singleLine < changedWidth)
					lines++;
				else
				{
					lines+=(int)Math.Ceiling((double)singleLine/(double)changedWidth);
				}
			}

			g.Dispose();

			if(lines==0)
				return 1;
			return lines;
		}

		/// <summary>
		/// Zwraca wysokość w linijkach tekstu
		/// </summary>
		public int PrintLines(Graphics g, int width, Font font)
		{
			// Uses the same wrap rule as Print so the counts match the drawn lines. Words are
			// measured in RepertoriumGraphicObjects.Font, and the font argument only decides
			// whether a line needs wrapping. The result is never below 1.
			int lines = 0;

			for(int i = 0; i < base.Lines.Length; i++)
			{
				System.Drawing.SizeF newSize = g.MeasureString(base.Lines[i], font);
				int singleLine = (int)Math.Ceiling(newSize.Width);

				//jesli zmierzona szerokosc jest mniejsza od szerokosci textboxa, nie ma sensu zawracac sobie glowy
				if(singleLine < width)
					lines++;
				else
				{
					string[] wordArray = base.Lines[i].Split(' ');
					int currentWidth = 0;
					for(int j = 0; j < wordArray.Length; j++)
					{
						float wordPrintSize = g.MeasureString(wordArray[j], RepertoriumGraphicObjects.Font).Width;
						
						// Wraps when ceil(word + current + 3) > floor(width). With width 100,
						// current 60 and a word of 38.5, ceil(101.5) = 102, so the word starts a
						// new line.
						if((decimal)Math.Ceiling(wordPrintSize + currentWidth + 3)>Math.Floor((decimal)width))
						{
							lines++;
							// Word widths are truncated to int before they are added up.
							currentWidth = (int)wordPrintSize;
						}
						else
						{
							currentWidth += (int)wordPrintSize;
						}
					}
					
					if(currentWidth!=0)
						lines++;
				}
			}

			if(lines==0)
				return 1;
			return lines;
		}

		/// <summary>
		/// Rysuje tekst w sposób zadawalający programistę
		/// </summary>
		public void Print(Graphics gdc, int x, int y, int w, int h, int sLine, int eLine, bool DrawText)
		{
			// RepertoriumGraphicObjects.Initialize must have run, or the TopLeft format used below
			// is null.
			gdc.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, w, h);

			ArrayList lines = new ArrayList();
			for(int i = 0; i < base.Lines.Length; i++)
			{
				string line = "";
				SizeF newSize = gdc.MeasureString(base.Lines[i], RepertoriumGraphicObjects.Font);
				int singleLine = (int)Math.Ceiling(newSize.Width);

				//jesli zmierzona szerokosc jest mniejsza od szerokosci textboxa, nie ma sensu zawracac sobie glowy
				if(singleLine < w)
				{
					line+=base.Lines[i];
					lines.Add(line);
				}
				else
				{
					string[] wordArray = base.Lines[i].Split(' ');
					int currentWidth = 0;
					for(int j = 0; j < wordArray.Length; j++)
					{
						float wordPrintSize = gdc.MeasureString(wordArray[j], RepertoriumGraphicObjects.Font).Width;
						
						if((decimal)Math.Ceiling(wordPrintSize + currentWidth + 3)>Math.Floor((decimal)w))
						{
							lines.Add(line);
							line = wordArray[j] + " ";
							currentWidth = (int)wordPrintSize;
						}
						else
						{
							line += wordArray[j] + " ";
							currentWidth += (int)wordPrintSize;
						}
					}
					// Adds the remaining words of the line, trailing space included.
					lines.Add(line);
				}
			}

			
			string text="";
			int startLine = sLine;
			if(sLine == 1)
			{
				if(DrawText)
					--startLine;
			}
			
			// j runs up to eLine inclusive, so at most eLine + 1 lines are drawn.
			for(int i=startLine,j=0; j<=eLine && i<lines.Count;  i++,j++)
			{
				text+=""+lines[i]+"\n";
			}
			
			// Text outside the x, y, w, h rectangle is clipped.
			gdc.DrawString(text, RepertoriumGraphicObjects.Font, RepertoriumGraphicObjects.Brush , new RectangleF(x,y,w,h),RepertoriumGraphicObjects.TopLeft);
		}


		#endregion


		protected override void OnTextChanged(EventArgs e)
		{
			int l = CountLines();

			// Only a change is reported. lines starts at 1, so text that stays on one line never
			// notifies.
			if(l!=lines)
			{
				this.lines=l;

				if(linesNotification!=null)
					linesNotification(this,null);
			}

			base.OnTextChanged(e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
