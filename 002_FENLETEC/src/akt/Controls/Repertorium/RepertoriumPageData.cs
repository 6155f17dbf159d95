namespace FENLETEC.Controls.Repertorium
{
	/// <summary>
	/// Jedna strona repertorium (numer strony).
	/// </summary>
	public class RepertoriumPageData
	{
		private readonly int number;

		public int Number
		{
			get { return number; }
		}

		public RepertoriumPageData(int number)
		{
			this.number = number;
		}
	}
}
