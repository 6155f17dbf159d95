/*
 * Wraps one repertory Row as a control. The constructor builds the Row, subscribes to its events,
 * puts its parts into Controls and sizes itself. When the Row reports changed lines, the control
 * recomputes its height and raises RowResize. Price changes are passed up as PriceChanged without
 * their details, and Save and Dispose are forwarded to the Row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Delegates;

namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Jeden wiersz repertorium jako kontrolka (dla listy RepertoriumRows).
	/// </summary>
	public class RepertoriumRow : System.Windows.Forms.UserControl
	{
		private Row row;

		public event EventHandler RowResize;
		public event EventHandler PriceChanged;

		public string Number
		{
			get { return row.Number; }
		}

		public RepertoriumRow(string number, long rodzina)
		{
			RepertoriumColumns.Initialize();
			row = new Row(number, rodzina);
			row.LinesChanged += new LinesChangedEventHandler(RepertoriumRow_LinesChanged);
			row.PriceChanged += new PriceChangedEventHandler(RepertoriumRow_PriceChanged);
			row.PutParts(Controls);
			PlaceParts();
		}

		private void PlaceParts()
		{
			RepertoriumColumn columns = RepertoriumColumns.Columns;
			// Width spans the whole column table. Height is whatever Row.PlaceParts returns when
			// given 0 and the combined width of columns 15 and 16.
			Size = new Size(columns.Width, row.PlaceParts(0, columns[15].Width + columns[16].Width));
		}

		public void Save()
		{
			row.Save();
		}

		private void RepertoriumRow_LinesChanged(object sender, LinesChangedEventArgs e)
		{
			PlaceParts();
			if (RowResize != null)
				RowResize(this, EventArgs.Empty);
		}

		private void RepertoriumRow_PriceChanged(object sender, PriceChangedEventArgs e)
		{
			if (PriceChanged != null)
				PriceChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				row.Dispose();
			base.Dispose(disposing);
		}
	}
}
