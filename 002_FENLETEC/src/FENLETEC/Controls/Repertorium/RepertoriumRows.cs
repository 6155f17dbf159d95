/*
 * A UserControl that stacks RepertoriumRow controls vertically in the order they were added. The
 * indexer setter appends a row, and PlaceRows then lays out every row, resizes this control to
 * their total height and raises RowsResize. A row's RowResize triggers a full re-layout, and a
 * row's PriceChanged is passed on as this control's PriceChanged.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Summary description for RepertoriumRows.
	/// </summary>
	public class RepertoriumRows : System.Windows.Forms.UserControl
	{
		private ArrayList rows = new ArrayList();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public ArrayList Rows
		{
			get {return rows;}
		}

		/// <summary>
		/// A linear search by Number that returns the first match on duplicates and throws if none
		/// exists.
		/// </summary>
		public RepertoriumRow this[string number]
		{
			get {
				foreach(RepertoriumRow row in rows)
				{
					if(row.Number == number)
					{
						return row;
					}
				}
				throw new Exception("Wiersz o numerze - " + number + ", nie istnieje!");
			}
			// The key is not used: assigning to any key appends the row.
			set {
				this.SuspendLayout();

				// The control takes the new row's width, and PlaceRows then stretches every row to
				// it.
				this.Size = new Size(value.Width, this.Height);
				rows.Add(value);
				this.Controls.Add(value);

				this.ResumeLayout();

				// Layout runs before the row's events are subscribed, so this first placement does
				// not go through RowResize.
				PlaceRows();
				value.RowResize+=new EventHandler(RepertoriumRows_RowResize);
				value.PriceChanged+=new EventHandler(RepertoriumRows_PriceChanged);
			}
		}

		private void PlaceRows()
		{
			// Rows are placed one after another: heights 20 and 40 give tops of 0 and 20 and a
			// control height of 60.
			int width = this.Width;
			
			int newHeight = 0;

			this.SuspendLayout();
			
			foreach(RepertoriumRow row in rows)
			{
				row.Location = new Point(0,newHeight);
				row.Size = new Size(width,row.Height);

				newHeight+=row.Height;
			}
			this.Size = new Size(width,newHeight);

			this.ResumeLayout();

			// Raised after every layout, including after ClearRows, when the height drops to 0.
			if(rowsResize!=null)
				rowsResize(this,null);
		}

		/// <summary>
		/// Disposes each row before emptying both the list and Controls, then lays out to a height
		/// of 0.
		/// </summary>
		public void ClearRows()
		{
			foreach(RepertoriumRow r in rows)
			{
				r.Dispose();
			}
			
			rows.Clear();

			this.Controls.Clear();

			PlaceRows();
		}

		public RepertoriumRows()
		{
			InitializeComponent();
		}
		
		public void Save()
		{
			foreach(RepertoriumRow row in rows)
			{
				row.Save();
			}
		}

		private EventHandler rowsResize = null;
		private EventHandler priceChanged = null;
		public event EventHandler PriceChanged {
			add { priceChanged+=value; }
			remove { priceChanged-=value; }
		}
		public event EventHandler RowsResize {
			add { rowsResize+=value; }
			remove { rowsResize-=value; }
		}


		/// <summary>
		/// Passed on with this control as sender and null event args, so listeners cannot tell
		/// which row changed.
		/// </summary>
		private void RepertoriumRows_PriceChanged(object sender,EventArgs e)
		{
			if(priceChanged != null)
				priceChanged(this,null);
		}
		private void RepertoriumRows_RowResize(object sender,EventArgs e)
		{
			PlaceRows();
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
			// 
			// RepertoriumRows
			// 
			this.Name = "RepertoriumRows";
			this.Size = new System.Drawing.Size(280, 48);
		}
		#endregion

	}




}
