/*
 * Event data with a read-only adding flag and a long identifier exposed as IdOplaty, both fixed by
 * the constructor.
 */
#region Using Directives

using System;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class RowsChangedEventArgs : EventArgs
	{
		private readonly bool adding;
		private readonly long oplata;

		public bool IsAdding
		{
			get{return adding;}
		}
		public long IdOplaty
		{
			get{return oplata;}
		}
		public RowsChangedEventArgs(bool adding, long oplata)
		{
			this.adding = adding;
			this.oplata = oplata;
		}
	}
}
