/*
 * A borderless white Label that stretches vertically with its container because it is anchored to
 * both top and bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Summary description for EmptyLabel.
	/// </summary>
	public sealed class EmptyLabel : System.Windows.Forms.Label
	{
		public EmptyLabel()
		{
			this.BackColor=Color.White;
			this.BorderStyle=BorderStyle.None;
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
		}
	}
}
