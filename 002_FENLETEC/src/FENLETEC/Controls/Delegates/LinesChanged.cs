/*
 * Event data carrying one read-only line count, fixed at construction.
 */
#region Using Directives

using System;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class LinesChangedEventArgs : EventArgs
	{
		private readonly int lines;

		public int Lines
		{
			get{return lines;}
		}
		public LinesChangedEventArgs(int lines)
		{
			this.lines = lines;
		}
	}
}
