/*
 * Carries a mouse event's button, click count, position and wheel delta unchanged to the base
 * MouseEventArgs.
 */
#region Using Directives

using System.Windows.Forms;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class MouseWhellEventArgs : MouseEventArgs
	{
		public MouseWhellEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
			: base(button, clicks, x, y, delta)
		{
		}
	}
}
