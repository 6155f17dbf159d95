namespace FENLETEC.Classes
{
	#region Linie i Stemple

	/// <summary>
	/// Położenie jednego pola (od start do koniec) w tekście opisu osoby.
	/// </summary>
	public struct wspX1X2
	{
		/// <summary>
		/// Czy pole zostało znalezione
		/// </summary>
		public bool ok;

		/// <summary>
		/// Pozycja pierwszego znaku pola
		/// </summary>
		public int start;

		/// <summary>
		/// Pozycja za ostatnim znakiem pola
		/// </summary>
		public int koniec;

		/// <summary>
		/// Długość pola
		/// </summary>
		public int Lenght()
		{
			return koniec - start;
		}
	};
	#endregion
}
