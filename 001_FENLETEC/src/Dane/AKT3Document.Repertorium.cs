using System;
using System.IO;
using FENLETEC.Edytor.Repertorium;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Wysłanie aktu do repertorium
	/// </summary>
	public partial class AKT3Document
	{
		/// <summary>
		/// Zapisuje akt w bazie jako czynność oczekującą na przyjęcie do repertorium
		/// </summary>
		public void RepertoriumSend()
		{
			ReadAllElements();
			WysylkaDoRepertorium.Wyslij(WysylkaDoRepertorium.Czynnosc(this), Path.GetFileNameWithoutExtension(document.FullName));
		}
	}
}
