/*
 * Lays out one row segment of five side-by-side cells, four LongTextBox and one PriceLabel, whose
 * widths come from RepertoriumColumns entries 17 to 21. It fills them from a
 * RepertoriumOperationData record, and it prints or measures them. The constructor runs the
 * designer setup, then Initialize moves and sizes each cell to its column width and keeps the
 * total in width. The four text cells report line-count changes to FinalPart_LinesNotification,
 * which keeps lines at their maximum and raises LinesNotification only when that value changes. A
 * key press in any text cell sets the shared static edytowane flag.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static FENLETEC.Classes.Enumerators;
using FENLETEC.Classes;
using FENLETEC.Controls.Common;

#endregion

namespace FENLETEC.Controls.Repertorium
{
    public sealed class FinalPart : UserControl
	{
		private LongTextBox NrIDataFakturyVAT;
		private PriceLabel WplatyNaRachunkiDysponentow;
		private LongTextBox PotwierdzenieOdbioru;
		private LongTextBox Empty;
		private LongTextBox Uwagi;
		private Container components;
		/// <summary>
		/// Sum of the five on-screen column widths, set once by Initialize.
		/// </summary>
		private int width;
		/// <summary>
		/// Static, so one flag is shared by every FinalPart instance; a key press in any text cell
		/// sets it, and nothing in this class clears it.
		/// </summary>
		public static bool edytowane;

		public LongTextBox NrIDataFakturyVATControl
		{
			get {return NrIDataFakturyVAT;}
		}
		public PriceLabel WplatyNaRachunkiDysponentowControl
		{
			get {return WplatyNaRachunkiDysponentow;}
		}
		public LongTextBox PotwierdzenieOdbioruControl
		{
			get {return PotwierdzenieOdbioru;}
		}
		public LongTextBox EmptyControl
		{
			get {return Empty;}
		}
		public LongTextBox UwagiControl
		{
			get {return Uwagi;}
		}
		/// <summary>
		/// U¿ywany do skalowania podczas wydruku
		/// </summary>
		public int Width
		{
			get {return width;}
		}
		/// <summary>
		/// Starts at 1 in Initialize; after that only FinalPart_LinesNotification changes it.
		/// </summary>
		private int lines;
		/// <summary>
		/// U¿ywany do skalowania ekranu na ilosc linii. 
		/// Pole to przechowuje ile linii zajmuje cz¹stka najdluzej opisana 
		/// rekordu w tej czesci podczas wyswietlania na ekranie
		/// </summary>
		public int Lines
		{
			get {return lines;}
		}

		private event EventHandler linesNotificationHandler;
		/// <summary>
		/// Add and remove lock on this instance while changing the delegate, so two concurrent
		/// subscriptions cannot overwrite each other.
		/// </summary>
		public event EventHandler LinesNotification
		{
			add 
			{
				lock(this)
				{
					linesNotificationHandler += value;
				}
			}
			remove
			{
				lock(this)
				{
					linesNotificationHandler -= value;
				}
			}
		}

		/// <summary>
		/// Wired to all four text cells in InitializeComponent.
		/// </summary>
		private void Edycja_KeyPress(object sender, KeyPressEventArgs e)
		{
			edytowane = true;
		}

		//--------------------------- Initialization -------------------------
		public FinalPart()
		{
			// Designer setup must come first, because Initialize positions the controls it
			// creates.
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{						
			// Runs before any Columns entry is read, since the layout below is built from those
			// widths.
			RepertoriumColumns.Initialize();

			lines = 1;
			
			SuspendLayout();
			// Each cell starts where the previous one ends; with widths 88 and 96, the second cell
			// starts at x=88 and the third at x=184.
			int currentX = 0;
			// Initial height of every cell and of the control itself.
			int start_height = 15;

			//----------------- NrIDataFakturyVATControl ---------------
			NrIDataFakturyVAT.Location = new Point(currentX, 0);
			NrIDataFakturyVAT.Size = new Size(RepertoriumColumns.Columns[17].Width, start_height);
			currentX += RepertoriumColumns.Columns[17].Width;
			NrIDataFakturyVAT.LinesNotification += new EventHandler(FinalPart_LinesNotification);

			//----------------- WplatyNaRachunkiDysponentowControl ---------------
			WplatyNaRachunkiDysponentow.Location = new Point(currentX, 0);
			// The price cell is not subscribed to line notifications, so its content never changes
			// lines.
			WplatyNaRachunkiDysponentow.Size = new Size(RepertoriumColumns.Columns[18].Width, start_height);
			currentX += RepertoriumColumns.Columns[18].Width;
			
			//----------------- PotwierdzenieOdbioruControl ---------------
			PotwierdzenieOdbioru.Location = new Point(currentX, 0);
			PotwierdzenieOdbioru.Size = new Size(RepertoriumColumns.Columns[19].Width, start_height);
			currentX += RepertoriumColumns.Columns[19].Width;
			PotwierdzenieOdbioru.LinesNotification += new EventHandler(FinalPart_LinesNotification);
			
			//----------------- EmptyControl ---------------
			Empty.Location = new Point(currentX, 0);
			Empty.Size = new Size(RepertoriumColumns.Columns[20].Width, start_height);
			currentX += RepertoriumColumns.Columns[20].Width;
			Empty.LinesNotification += new EventHandler(FinalPart_LinesNotification);
			
			//----------------- UwagiControl ---------------
			Uwagi.Location = new Point(currentX, 0);
			Uwagi.Size = new Size(RepertoriumColumns.Columns[21].Width, start_height);
			currentX += RepertoriumColumns.Columns[21].Width;
			Uwagi.LinesNotification += new EventHandler(FinalPart_LinesNotification);			
			
			//------------- FinalPart --------------
			Size = new Size(currentX, start_height);
			width = currentX;
			
			// Passing false skips an immediate layout pass; the positions were already set
			// explicitly.
			ResumeLayout(false);

		}

		/// <summary>
		/// data and data.Data must be non-null. Three cells take text from the record, while the
		/// price cell and Empty are cleared to empty strings.
		/// </summary>
		public void FillData(RepertoriumOperationData data)
		{
			NrIDataFakturyVAT.Text = data.Data.DaneFaktury;
			WplatyNaRachunkiDysponentow.Text = "";
			PotwierdzenieOdbioru.Text = data.Data.PotwierdzenieOdbioru;
			Empty.Text = "";
			Uwagi.Text = data.Data.Uwagi;
		}

		//--------------------------- Printing ---------------------------
		/// <returns>Zwraca ilosc linii wydrukowywanych przez rekord.</returns>
		public int PrintLines(Graphics g)
		{
			RepertoriumColumn columns = RepertoriumColumns.Columns;
			// Starts at 0, so when all four cells return 0 the record reports 0 lines; CountLines
			// instead never goes below 1. The price cell, column 18, is not measured.
			int result = 0;
		
			if (result < NrIDataFakturyVAT.PrintLines(g, columns[17].PrintWidth, RepertoriumGraphicObjects.Font))
				result = NrIDataFakturyVAT.PrintLines(g, columns[17].PrintWidth, RepertoriumGraphicObjects.Font);
		
			if (result < PotwierdzenieOdbioru.PrintLines(g, columns[19].PrintWidth, RepertoriumGraphicObjects.Font))
				result = PotwierdzenieOdbioru.PrintLines(g, columns[19].PrintWidth, RepertoriumGraphicObjects.Font);
		
			if (result < Empty.PrintLines(g, columns[20].PrintWidth, RepertoriumGraphicObjects.Font))
				result = Empty.PrintLines(g, columns[20].PrintWidth, RepertoriumGraphicObjects.Font);
		
			if (result < Uwagi.PrintLines(g, columns[21].PrintWidth, RepertoriumGraphicObjects.Font))
				result = Uwagi.PrintLines(g, columns[21].PrintWidth, RepertoriumGraphicObjects.Font);
		
			return result;
		}

		/// <returns>Zwraca ilosc linii wydrukowywanych przez rekord bez faktycznego rysowania.</returns>
		public int CountLines(Graphics g)
		{
			// Initializes the column table again, so the count can be taken without calling the
			// constructor's Initialize first.
			RepertoriumColumns.Initialize();
			// Floor of one line; for example, cell counts 1, 3, 0 and 2 give 3, and all zeros give
			// 1.
			int result = 1;

			if (result < NrIDataFakturyVAT.CountLines(g, RepertoriumColumns.Columns[17].PrintWidth, RepertoriumGraphicObjects.Font))
				result = NrIDataFakturyVAT.CountLines(g, RepertoriumColumns.Columns[17].PrintWidth, RepertoriumGraphicObjects.Font);

			if (result < PotwierdzenieOdbioru.CountLines(g, RepertoriumColumns.Columns[19].PrintWidth, RepertoriumGraphicObjects.Font))
				result = PotwierdzenieOdbioru.CountLines(g, RepertoriumColumns.Columns[19].PrintWidth, RepertoriumGraphicObjects.Font);

			if (result < Empty.CountLines(g, RepertoriumColumns.Columns[20].PrintWidth, RepertoriumGraphicObjects.Font))
				result = Empty.CountLines(g, RepertoriumColumns.Columns[20].PrintWidth, RepertoriumGraphicObjects.Font);

			if (result < Uwagi.CountLines(g, RepertoriumColumns.Columns[21].PrintWidth, RepertoriumGraphicObjects.Font))
				result = Uwagi.CountLines(g, RepertoriumColumns.Columns[21].PrintWidth, RepertoriumGraphicObjects.Font);

			return result;
		}

		/// <summary>
		/// Drukuje jeden rekord na wskazanej pozycji na wykorzystujac podany obiekt Graphics 
		/// i podane przez parametry wymiary
		/// </summary>
		public void Print(Graphics g, int x, int y, int width, int height, int start, int end, bool DrawText)
		{		
			// The outer frame uses the caller's width, while each cell advances by its own column
			// print width. The text cells receive start, end and DrawText; the price cell receives
			// only height and DrawText.
			int currentPos = x;
			
			g.DrawRectangle(RepertoriumGraphicObjects.Pen, x, y, width, height);

			NrIDataFakturyVAT.Print(g, currentPos, y, RepertoriumColumns.Columns[17].PrintWidth, height, start, end, DrawText);
			currentPos += RepertoriumColumns.Columns[17].PrintWidth;
			
			WplatyNaRachunkiDysponentow.Print(g, currentPos, y, RepertoriumColumns.Columns[18].PrintWidth, height, DrawText);
			currentPos += RepertoriumColumns.Columns[18].PrintWidth;
			
			PotwierdzenieOdbioru.Print(g, currentPos, y, RepertoriumColumns.Columns[19].PrintWidth, height, start, end, DrawText);
			currentPos += RepertoriumColumns.Columns[19].PrintWidth;
			
			Empty.Print(g, currentPos, y, RepertoriumColumns.Columns[20].PrintWidth, height, start, end, DrawText);
			currentPos += RepertoriumColumns.Columns[20].PrintWidth;
			
			Uwagi.Print(g, currentPos, y, RepertoriumColumns.Columns[21].PrintWidth, height, start, end, DrawText);
			currentPos += RepertoriumColumns.Columns[21].PrintWidth;
		}

		//-------------------------- Event Handling --------------------------
		private void FinalPart_LinesNotification(object sender, EventArgs e)
		{
			int result = 0;

			if (result < NrIDataFakturyVAT.Lines)
				result = NrIDataFakturyVAT.Lines;
			if (result < PotwierdzenieOdbioru.Lines)
				result = PotwierdzenieOdbioru.Lines;
			if (result < Empty.Lines)
				result = Empty.Lines;
			if (result < Uwagi.Lines)
				result = Uwagi.Lines;
			// Raises the event only on an actual change, with this as sender and null event
			// arguments, so handlers must not read e.
			if (lines != result)
			{
				lines = result;
				if (linesNotificationHandler != null)
					linesNotificationHandler(this, null);
			}
		}

		/// <summary>
		/// Zwalnia nie potrzebne ju¿ obiekty.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The child cells are disposed whatever the disposing flag is, before components and
			// the base class.
			NrIDataFakturyVAT.Dispose();
			WplatyNaRachunkiDysponentow.Dispose();
			PotwierdzenieOdbioru.Dispose();
			Empty.Dispose();
			Uwagi.Dispose();

			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			NrIDataFakturyVAT = new LongTextBox();
			PotwierdzenieOdbioru = new LongTextBox();
			Empty = new LongTextBox();
			Uwagi = new LongTextBox();
			WplatyNaRachunkiDysponentow = new PriceLabel();
			SuspendLayout();
			// 
			// NrIDataFakturyVAT
			// 
			NrIDataFakturyVAT.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
			NrIDataFakturyVAT.BorderStyle = BorderStyle.FixedSingle;
			NrIDataFakturyVAT.Location = new Point(0, 0);
			NrIDataFakturyVAT.Multiline = true;
			NrIDataFakturyVAT.Name = "NrIDataFakturyVAT";
			NrIDataFakturyVAT.Size = new Size(88, 20);
			NrIDataFakturyVAT.TabIndex = 0;
			NrIDataFakturyVAT.Text = "";
			NrIDataFakturyVAT.KeyPress += new KeyPressEventHandler(Edycja_KeyPress);
			// 
			// PotwierdzenieOdbioru
			// 
			PotwierdzenieOdbioru.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
			PotwierdzenieOdbioru.BorderStyle = BorderStyle.FixedSingle;
			PotwierdzenieOdbioru.Location = new Point(200, 0);
			PotwierdzenieOdbioru.Multiline = true;
			PotwierdzenieOdbioru.Name = "PotwierdzenieOdbioru";
			PotwierdzenieOdbioru.Size = new Size(88, 20);
			PotwierdzenieOdbioru.TabIndex = 2;
			PotwierdzenieOdbioru.Text = "";
			PotwierdzenieOdbioru.KeyPress += new KeyPressEventHandler(Edycja_KeyPress);
			// 
			// Empty
			// 
			Empty.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
			Empty.BorderStyle = BorderStyle.FixedSingle;
			Empty.Location = new Point(296, 0);
			Empty.Multiline = true;
			Empty.Name = "Empty";
			Empty.Size = new Size(88, 20);
			Empty.TabIndex = 3;
			Empty.Text = "";
			Empty.KeyPress += new KeyPressEventHandler(Edycja_KeyPress);
			// 
			// Uwagi
			// 
			Uwagi.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
			Uwagi.BorderStyle = BorderStyle.FixedSingle;
			Uwagi.Location = new Point(392, 0);
			Uwagi.Multiline = true;
			Uwagi.Name = "Uwagi";
			Uwagi.Size = new Size(88, 20);
			Uwagi.TabIndex = 4;
			Uwagi.Text = "";
			Uwagi.KeyPress += new KeyPressEventHandler(Edycja_KeyPress);
			// 
			// WplatyNaRachunkiDysponentow
			// 
			WplatyNaRachunkiDysponentow.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);
			WplatyNaRachunkiDysponentow.BackColor = SystemColors.Window;
			WplatyNaRachunkiDysponentow.BorderStyle = BorderStyle.FixedSingle;
			WplatyNaRachunkiDysponentow.Location = new Point(96, 0);
			WplatyNaRachunkiDysponentow.Name = "WplatyNaRachunkiDysponentow";
			WplatyNaRachunkiDysponentow.Size = new Size(96, 20);
			WplatyNaRachunkiDysponentow.TabIndex = 1;
			WplatyNaRachunkiDysponentow.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// FinalPart
			// 
			Controls.Add(WplatyNaRachunkiDysponentow);
			Controls.Add(Uwagi);
			Controls.Add(Empty);
			Controls.Add(PotwierdzenieOdbioru);
			Controls.Add(NrIDataFakturyVAT);
			Name = "FinalPart";
			Size = new Size(488, 20);
			ResumeLayout(false);

		}
		#endregion
	}
}
