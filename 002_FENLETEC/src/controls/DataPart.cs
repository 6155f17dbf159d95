using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Common;
using FENLETEC.Classes;
using MySQLDriverCS;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Summary description for DataPart.
	/// </summary>
	public sealed class DataPart : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Set to 1 in Initialize, and afterwards it holds the larger Lines of the two text
		/// columns.
		/// </summary>
		private int lines;

		/// <summary>
		/// Accessing to the controls.
		/// </summary>
		public FENLETEC.Controls.Common.DataLabel NumerRepertoriumControl
		{
			get	{ return NumerRepertorium; }
		}
		public FENLETEC.Controls.Common.DataLabel DataCzynnosciControl
		{
			get	{ return DataCzynnosci; }
		}
		public FENLETEC.Controls.Common.LongTextBox StronyControl
		{
			get	{ return Strony; }
		}
		public FENLETEC.Controls.Common.LongTextBox TrescCzynnosciControl
		{
			get	{ return TrescCzynnosci; }
		}

		private FENLETEC.Controls.Common.DataLabel NumerRepertorium;
		private FENLETEC.Controls.Common.DataLabel DataCzynnosci;
		private FENLETEC.Controls.Common.LongTextBox Strony;
		private FENLETEC.Controls.Common.LongTextBox TrescCzynnosci;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This property returns the width of the line part.
		/// </summary>
		private int width;
		/// <summary>
		/// Holds the sum of the four column widths set in Initialize. Code typed as DataPart reads
		/// this value, because the property hides the control's own Width.
		/// </summary>
		public int Width
		{
			get	{ return width; }
		}

		/// <summary>
		/// Gets the lines amount.
		/// </summary>
		public int Lines
		{
			get	{ return lines; }
		}
		/// <summary>
		/// We use this flag to indicate that the certain operation wasn't updated.
		/// </summary>
		public static bool edytowane=false;

		/// <summary>
		/// Event that notify it's listeners that the amount of lines has changed.
		/// </summary>
		public event EventHandler LinesNotification;
		/// <summary>
		/// Any key press in either text column sets edytowane. It is static, so an edit in any
		/// DataPart sets it for all, and nothing in this class sets it back to false.
		/// </summary>
		void Edycja_KeyPress(object sender,KeyPressEventArgs e)
		{
			edytowane=true;
		
		}
		public DataPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize all fields.
			this.Initialize();
		}
		/// <summary>
		/// Initializes the data part.
		/// </summary>
		private void Initialize()
		{
			// Column widths must be set before they are read below to size and place the four
			// controls.
			RepertoriumColumns.Initialize();

			lines = 1;

			this.SuspendLayout();

			// First column.
			NumerRepertorium.Location = new Point(0,0);
			// Each control starts where the earlier ones end, with no gaps, which replaces the
			// designer layout. With columns 1 and 2 each 80 wide, Strony starts at 160.
			NumerRepertorium.Size = new Size(RepertoriumColumns.Columns[1].Width,15);

			// Second column.
			DataCzynnosci.Location = new Point(RepertoriumColumns.Columns[1].Width,0);
			DataCzynnosci.Size = new Size(RepertoriumColumns.Columns[2].Width,15);

			// Third column.
			Strony.Location = new Point(RepertoriumColumns.Columns[1].Width+RepertoriumColumns.Columns[2].Width,0);
			Strony.Size = new Size(RepertoriumColumns.Columns[3].Width,15);
			// We connect event handler with the event.
			Strony.LinesNotification +=new EventHandler(DataPart_LinesNotification);

			// Fourth column.
			TrescCzynnosci.Location = new Point(RepertoriumColumns.Columns[1].Width+RepertoriumColumns.Columns[2].Width+RepertoriumColumns.Columns[3].Width,0);
			TrescCzynnosci.Size = new Size(RepertoriumColumns.Columns[4].Width,15);
			TrescCzynnosci.LinesNotification +=new EventHandler(DataPart_LinesNotification);

			// Setting our control the proper size.
			this.Size = new Size(RepertoriumColumns.Columns[1].Width+RepertoriumColumns.Columns[2].Width+RepertoriumColumns.Columns[3].Width+RepertoriumColumns.Columns[4].Width,15);
			// Must equal the control width set just above, since both are the four column widths
			// summed.
			width = RepertoriumColumns.Columns[1].Width+RepertoriumColumns.Columns[2].Width+RepertoriumColumns.Columns[3].Width+RepertoriumColumns.Columns[4].Width;

			this.ResumeLayout(false);
		}
		/// <summary>
		/// Fills the data part with a given set of data.
		/// </summary>
		/// <param name="data">Data to be used.</param>
		public void FillData(RepertoriumOperationData data)
		{
			// Clearing for new operation.
			NumerRepertorium.Text = Convertions.GetNumber(data.Data.NumerRepertorium);
			if(data.Data.NumerAktu > 0)
			{
				// A positive act number goes on a second line in parentheses, for example the
				// number followed by "\n(3)".
				NumerRepertorium.Text += "\n(" + data.Data.NumerAktu + ")";
			}
			DataCzynnosci.Text = data.Data.DataCzynnosci.ToString("dd-MM-yyyy");

			Strony.Text = data.Data.Strony;

			TrescCzynnosci.Text = data.Data.Tresc;
		}
		/// <summary>
		/// Gets the amount of lines.
		/// </summary>
		/// <param name="g">Paper to draw on.</param>
		public int PrintLines(System.Drawing.Graphics g)
		{
			RepertoriumColumn columns = RepertoriumColumns.Columns;

			// Starts at 0, so with both text columns empty this returns 0. CountLines never
			// returns less than 1.
			int max = 0;
			if(max < StronyControl.PrintLines(g,columns[3].PrintWidth,RepertoriumGraphicObjects.Font))
			{
				max = StronyControl.PrintLines(g,columns[3].PrintWidth,RepertoriumGraphicObjects.Font);
			}
			if(max < TrescCzynnosci.PrintLines(g,columns[4].PrintWidth,RepertoriumGraphicObjects.Font))
			{
				max = TrescCzynnosci.PrintLines(g,columns[4].PrintWidth,RepertoriumGraphicObjects.Font);
			}

			return max;
		}
		/// <summary>
		/// Counts the amount of lines.
		/// </summary>
		/// <param name="g">>Paper to draw on.</param>
		public int CountLines(System.Drawing.Graphics g)
		{
			// Columns are re-initialized before their print widths are read. Starting max at 1
			// keeps the result at least one line even when both text columns are empty.
			RepertoriumColumns.Initialize();
			int max = 1;
			if(max < StronyControl.CountLines(g,RepertoriumColumns.Columns[3].PrintWidth,RepertoriumGraphicObjects.Font))
			{
				max = StronyControl.CountLines(g,RepertoriumColumns.Columns[3].PrintWidth,RepertoriumGraphicObjects.Font);
			}
			if(max < TrescCzynnosci.CountLines(g,RepertoriumColumns.Columns[4].PrintWidth,RepertoriumGraphicObjects.Font))
			{
				max = TrescCzynnosci.CountLines(g,RepertoriumColumns.Columns[4].PrintWidth,RepertoriumGraphicObjects.Font);
			}

			return max;
		}
		/// <summary>
		/// Prints the given part.
		/// </summary>
		/// <param name="g">Paper to drow on.</param>
		/// <param name="x">Horizontal coordinate.</param>
		/// <param name="y">Vertical coordinate.</param>
		/// <param name="width">Width of the printable area.</param>
		/// <param name="height">Height of the printable area.</param>
		/// <param name="start">Starting line.</param>
		/// <param name="end">Ending line.</param>
		/// <param name="DrawText">Do draw text.</param>
		public void Print(Graphics g,int x,int y,int width,int height,int start,int end,bool DrawText)
		{
			// This tracks the horizontal offset and advances by each column's print width.
			int CurrentPosition = x;

			RepertoriumColumn columns = RepertoriumColumns.Columns;
			g.DrawRectangle(RepertoriumGraphicObjects.Pen,x,y,columns[1].PrintWidth+columns[2].PrintWidth+columns[3].PrintWidth+columns[4].PrintWidth,height);
			// Printing the first column.
			NumerRepertorium.Print(g,CurrentPosition,y,columns[1].PrintWidth,height,DrawText);
			CurrentPosition += columns[1].PrintWidth;

			// Printing the second column.
			DataCzynnosci.Print(g,CurrentPosition,y,columns[2].PrintWidth,height,DrawText);
			CurrentPosition += columns[2].PrintWidth;


			// Printing the third column.
			Strony.Print(g,CurrentPosition,y,columns[3].PrintWidth,height,start,end,DrawText);
			CurrentPosition += columns[3].PrintWidth;


			// Printing the fourth column.
			TrescCzynnosci.Print(g,CurrentPosition,y,columns[4].PrintWidth,height,start,end,DrawText);
			CurrentPosition += columns[4].PrintWidth;

		}
		/// <summary>
		/// Handles the event that can cause change to the lines number.
		/// </summary>
		/// <param name="sender">Must not be null.</param>
		/// <param name="e">Event's arguments.</param>
		private void DataPart_LinesNotification(object sender, EventArgs e)
		{
			// Checking.
			int max = 0;
			// Recomputes from both children regardless of which one raised the event. Starting at
			// 0 differs from the initial value of 1.
			if(max < Strony.Lines)
			{
				max = Strony.Lines;
			}
			if(max < TrescCzynnosci.Lines)
			{
				max = TrescCzynnosci.Lines;
			}

			// If something has changed.
			if(lines != max)
			{
				lines = max;
				// Listeners are told only when the count actually changes, and they receive null
				// event arguments.
				if(LinesNotification != null)
				{
					LinesNotification(this,null);
				}
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releasing resources.
			NumerRepertorium.Dispose();
			DataCzynnosci.Dispose();
			Strony.Dispose();
			TrescCzynnosci.Dispose();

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
			this.NumerRepertorium = new FENLETEC.Controls.Common.DataLabel();
			this.DataCzynnosci = new FENLETEC.Controls.Common.DataLabel();
			this.Strony = new FENLETEC.Controls.Common.LongTextBox();
			this.TrescCzynnosci = new FENLETEC.Controls.Common.LongTextBox();
			this.SuspendLayout();
			// 
			// NumerRepertorium
			// 
			this.NumerRepertorium.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.NumerRepertorium.BackColor = System.Drawing.SystemColors.Window;
			this.NumerRepertorium.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.NumerRepertorium.Location = new System.Drawing.Point(0, 0);
			this.NumerRepertorium.Name = "NumerRepertorium";
			this.NumerRepertorium.Size = new System.Drawing.Size(80, 20);
			this.NumerRepertorium.TabIndex = 0;
			this.NumerRepertorium.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DataCzynnosci
			// 
			this.DataCzynnosci.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.DataCzynnosci.BackColor = System.Drawing.SystemColors.Window;
			this.DataCzynnosci.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DataCzynnosci.Location = new System.Drawing.Point(88, 0);
			this.DataCzynnosci.Name = "DataCzynnosci";
			this.DataCzynnosci.Size = new System.Drawing.Size(80, 20);
			this.DataCzynnosci.TabIndex = 1;
			this.DataCzynnosci.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Strony
			// 
			this.Strony.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.Strony.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Strony.Location = new System.Drawing.Point(176, 0);
			this.Strony.Multiline = true;
			this.Strony.Name = "Strony";
			this.Strony.Size = new System.Drawing.Size(144, 20);
			this.Strony.TabIndex = 2;
			this.Strony.Text = "";
			// 
			// TrescCzynnosci
			// 
			this.TrescCzynnosci.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
			this.TrescCzynnosci.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TrescCzynnosci.Location = new System.Drawing.Point(328, 0);
			this.TrescCzynnosci.Multiline = true;
			this.TrescCzynnosci.Name = "TrescCzynnosci";
			this.TrescCzynnosci.Size = new System.Drawing.Size(144, 20);
			this.TrescCzynnosci.TabIndex = 3;
			this.TrescCzynnosci.Text = "";

			this.Strony.KeyPress+=new KeyPressEventHandler(Edycja_KeyPress);
			this.TrescCzynnosci.KeyPress+=new KeyPressEventHandler(Edycja_KeyPress);
			// 
			// DataPart
			// 
			this.Controls.Add(this.TrescCzynnosci);
			this.Controls.Add(this.Strony);
			this.Controls.Add(this.DataCzynnosci);
			this.Controls.Add(this.NumerRepertorium);
			this.Name = "DataPart";
			this.Size = new System.Drawing.Size(480, 20);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
