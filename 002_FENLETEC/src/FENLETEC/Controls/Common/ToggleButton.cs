/*
 * Checkbox drawn as a button whose checked state, exposed as Pushed, changes only through code
 * because AutoCheck is off. Each click still raises ButtonClicked after the base click handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Przycisk numeru strony, który pozostaje wciśnięty.
	/// </summary>
	public class ToggleButton : System.Windows.Forms.CheckBox
	{
		public event EventHandler ButtonClicked;

		public bool Pushed
		{
			get { return Checked; }
			set { Checked = value; }
		}

		public ToggleButton()
		{
			Appearance = Appearance.Button;
			AutoCheck = false;
			TextAlign = ContentAlignment.MiddleCenter;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (ButtonClicked != null)
				ButtonClicked(this, e);
		}
	}
}
