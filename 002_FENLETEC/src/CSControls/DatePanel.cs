/*
 * Shows a date read from the database in the inherited large label, formatted as dd-MM-yyyy; the
 * constructor loads it once and RefreshDate reloads it on demand.
 */
using System;
using System.Windows.Forms;
using FENLETEC.Classes;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Summary description for DatePanel.
	/// </summary>
	public sealed class DatePanel : TextPanel
	{
		public DatePanel()
		{
			RefreshDate();
		}

		public void RefreshDate()
		{
			try
			{
				MySQLDataReader reader = DataBaseEx.Query("Select data_repertorium from ostatnie_id");
				// Only the first row is used; if there is no row, the label keeps its previous
				// text.
				if (reader.Read())
				{					
					DateTime date = Convertions.DateMToR(reader["data_repertorium"].ToString());
					label.Text = date.ToString("dd-MM-yyyy");
				}
				reader.Close();
			}
			catch (Exception exception)
			{
				// Any failure in the query or the conversion is reported in a message box instead
				// of being thrown.
				MessageBox.Show(exception.ToString());
			}
		}
	}
}
