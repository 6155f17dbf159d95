/*
 * Panel filled by one centered, bold, large label; subclasses write to the protected label, and
 * Text reads or writes that label's text.
 */
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Summary description for TextPanel.
	/// </summary>
	public class TextPanel : Panel 
	{
		protected Label label = new Label();
		public TextPanel()
		{
			SuspendLayout();
			
			Size = new Size(100, 50);
			Controls.Add(label);
				
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Font = new Font("Microsoft Sans Serif", 25.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));

			label.ForeColor = SystemColors.ActiveCaption;

			label.Location = new Point(0, 0);
			// Starts at the panel's 100x50 size, but Dock Fill then keeps the label matched to the
			// panel as it resizes.
			label.Size = new Size(Width, Height);
			label.Dock = DockStyle.Fill;
			
			ResumeLayout();
		}

		/// <summary>
		/// Hides the inherited Text, so setting Text through a Control-typed reference changes the
		/// panel's own text, not the label.
		/// </summary>
		public string Text
		{
			get{return label.Text;}
			set{label.Text = value;}
		}
	}
}
