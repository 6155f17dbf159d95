namespace FENLETEC.Controls
{
	/// <summary>
	/// Wybór czynności na liście ListAndViewPanel.
	/// </summary>
	public delegate void OperationSelectedEventHandler(object sender, OperationSelectedEventArgs e);
}
