namespace FENLETEC.Controls
{
	/// <summary>
	/// Typ kolumny repertorium: liść albo kolumna nadrzędna.
	/// </summary>
	public enum RepertoriumColumnType
	{
		leaf,
		parent
	}
}
