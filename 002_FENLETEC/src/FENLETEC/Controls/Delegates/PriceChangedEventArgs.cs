/*
 * Event data pairing an amount difference, fixed at construction, with a ColumnName that handlers
 * may still replace through Type.
 */
#region Using Directives

using System;

using static FENLETEC.Classes.Enumerators;

#endregion

namespace FENLETEC.Controls.Delegates
{
	public sealed class PriceChangedEventArgs : EventArgs
	{
		private readonly double difference;
		private ColumnName type;

		public double Difference
		{
			get {return difference;}
		}
		public ColumnName Type
		{
			get {return type;}
			set {type = value;}
		}
		public PriceChangedEventArgs(double difference, ColumnName type)
		{
			this.difference = difference;
			this.type = type;
		}
	}
}
