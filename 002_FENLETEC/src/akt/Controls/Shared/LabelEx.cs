using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes;

namespace FENLETEC.Controls.Shared
{
	public sealed class LabelEx : Label
	{
		private System.ComponentModel.Container components = null;

		public LabelEx() {
			InitializeComponent();
		}

		/// <summary>
		/// Draws an etched horizontal line at half height, starting 8 pixels after the text and
		/// ending 8 pixels before the right edge. With a width of 200 and text 60 wide, it runs
		/// from 68 to 192. The light line is one pixel below the dark one, and nothing is drawn
		/// when there is no room.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint (e);

			Graphics g = e.Graphics;

			int xpos = g.MeasureString( Text, Font ).ToSize().Width + 8;
			int width = Height / 2;
			int length = Width - xpos - 8;

			if ( length > 0 ) {
				g.DrawLine( GraphicObjects.DarkPen,  xpos, width, xpos + length, width );
				g.DrawLine( GraphicObjects.LightPen, xpos, width + 1, xpos + length, width + 1 );
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
	}
}
