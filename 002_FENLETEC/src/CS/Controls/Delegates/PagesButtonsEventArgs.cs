/*
 * Event data holding one read-only integer, set once in the constructor and exposed through
 * Number.
 */
#region Using Directives

using System;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class PagesButtonsEventArgs : EventArgs
	{
		private readonly int number;

		public int Number
		{
			get {return number;}
		}

		public PagesButtonsEventArgs(int number)
		{
			this.number = number;
		}
	}
}
