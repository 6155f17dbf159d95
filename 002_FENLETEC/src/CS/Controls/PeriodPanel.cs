/*
 * Shows a string in the inherited TextPanel label, starting empty; Text reads and writes that
 * label directly.
 */
using System.Windows.Forms;
using FENLETEC.Classes;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Summary description for PeriodPanel.
	/// </summary>
	public sealed class PeriodPanel : TextPanel
	{
		public PeriodPanel()
		{
			label.Text = "";
		}

		public string Text
		{
			get{return label.Text;}
			set{label.Text = value;}
		}
	}
}
