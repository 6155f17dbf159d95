namespace FENLETEC.Classes.Workers
{
	#region FlagiWorks

	/// <summary>
	/// Dostępne prace w WorkerHandlerze
	/// </summary>
	public enum FlagiWorks : int {PobierzKursEuro = 0, SprawdzAktualizacje = 1, SprawdzInformacjeFENLETEC = 2}

	#endregion


	#region FlagiStatus

	/// <summary>
	/// Dostępne statusy WorkerHandlera
	/// </summary>
	public enum FlagiStatus : int {Pracuje = 0, BrakPolaczenia = 1, Wylączony = 2, Bezczynny = 3, NowaWiadomosc = 4}

	#endregion
}
