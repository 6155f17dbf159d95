/*
 * Shows a horizontal strip of toggle buttons, one per RepertoriumPageData, labelled with the page
 * number and carrying that number in Tag. At most one button is pushed at a time, held in active.
 * A click or PushLast pushes a button, releases the previous one and raises PageSelected with the
 * page number.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Controls.Common;
using FENLETEC.Controls.Delegates;

namespace FENLETEC.Controls.Repertorium
{
	public class RepertoriumPagesButtons : System.Windows.Forms.UserControl
	{
		private FENLETEC.Controls.Common.ToggleButton active;
		private System.Collections.ArrayList buttons;
		private System.ComponentModel.Container components = null;

		public RepertoriumPagesButtons() {
			InitializeComponent();

			Initialize();
		}

		private void Initialize() {
			buttons = new ArrayList();

			PlaceButtons();
		}

		event PagesButtonsEventHandler pageSelected;
		public event PagesButtonsEventHandler PageSelected { 
			add {
				pageSelected += value;
			}
			remove {
				pageSelected -= value;
			}
		}
		/// <summary>
		/// Pushes the last button only when there is at least one button and a PageSelected
		/// subscriber; otherwise nothing changes.
		/// </summary>
		public void PushLast() {
			if ( buttons.Count > 0 && pageSelected != null ) {
				ToggleButton b = (ToggleButton)buttons[buttons.Count - 1];

				if ( active != null )
					active.Pushed = false;

				active = b;
				active.Pushed = true;

				if ( pageSelected != null )
					pageSelected( this, 
						new PagesButtonsEventArgs( Convert.ToInt32( b.Tag )) );
			}
		}

		/// <summary>
		/// Replaces the existing buttons. Each new button is 30 pixels wide, so three pages make a
		/// strip 90 pixels wide after PlaceButtons.
		/// </summary>
		public void InitializeButtons( ArrayList ButtonsData ) {
			ClearButtons();

			ToggleButton tmp;
			foreach ( RepertoriumPageData p in ButtonsData ) {
				tmp = new ToggleButton();

				tmp.Text = p.Number.ToString();
				tmp.Tag = p.Number;

				tmp.Size = new Size( 30, tmp.Height );

				tmp.ButtonClicked += new EventHandler( RepertoriumPagesButtons_ButtonClick );

				Controls.Add( tmp );
				buttons.Add( tmp );
			}

			PlaceButtons();
		}

		/// <summary>
		/// The strip is 25 high; buttons sit at y=3 with height 19, leaving 3 pixels above and
		/// below, and lie side by side in list order.
		/// </summary>
		public void PlaceButtons() {
			int width = 0;
			int height = 25;

			SuspendLayout();

			foreach ( ToggleButton tmp in buttons ) {
				tmp.Location = new Point( width, 3 );
				tmp.Size = new Size( tmp.Width, height - 6 );

				width += tmp.Width;
			}

			Location = new Point( Location.X, Location.Y );
			Size = new Size( width, height );

			ResumeLayout();
		}

		public void ClearButtons() {
			foreach ( ToggleButton tmp in buttons )
				tmp.Dispose();

			buttons.Clear();
		}

		private void RepertoriumPagesButtons_ButtonClick(object sender, EventArgs e) {
			ToggleButton tmp = (ToggleButton)sender;

			if ( active != null )
				active.Pushed = false;

			active = tmp;
			active.Pushed = true;

			if ( pageSelected != null )
				pageSelected( this, 
					new PagesButtonsEventArgs( Convert.ToInt32( tmp.Tag )) );
		}

		protected override void Dispose( bool disposing ) {
			ClearButtons();

			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Kod generowany przez Projektanta składników

		private void InitializeComponent() {
			this.Name = "RepertoriumPagesButtons";
			this.Size = new System.Drawing.Size(496, 20);
		}
		#endregion
	}
}
