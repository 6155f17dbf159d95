/*
 * Event data with a single read-only flag, IsAdding, fixed by the constructor.
 */
#region Using Directives

using System;

using static FENLETEC.Classes.Enumerators;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class RowChangedEventArgs : EventArgs
	{
		private readonly bool isAdding;

		public bool IsAdding
		{
			get{return isAdding;}
		}
		public RowChangedEventArgs(bool isAdding)
		{
			this.isAdding = isAdding;
		}
	}
}
