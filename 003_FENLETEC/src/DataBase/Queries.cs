using System;
using System.Collections;

namespace FENLETEC.DataBase
{
	/// <summary>
	/// Uporzadkowana lista zapytan SQL wykonywanych jednym wywolaniem DataBaseEx.Query
	/// </summary>
	public class Queries : ArrayList
	{
		#region konstruktorów

		public Queries()
		{
		}

		public Queries(string sql)
		{
			Add(sql);
		}

		public Queries(ICollection c) : base(c)
		{
		}

		#endregion
	}
}
