using System;

using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Wypis czynności repertorium: własny wiersz tabeli Czynnosc powiązany z czynnością, której dotyczy.
	/// </summary>
	public class WypisCzynnosciRepertorium : CzynnoscRepertorium
	{
		/// <summary>
		/// Czynność, której dotyczy wypis.
		/// </summary>
		private CzynnoscRepertorium czynnosc;

		#region Konstruktory
		/// <summary>
		/// Inicjalizuje nowy wypis czynności repertorium.
		/// </summary>
		public WypisCzynnosciRepertorium(CzynnoscRepertorium czynnosc)
		{
			this.czynnosc = czynnosc;
		}

		public WypisCzynnosciRepertorium(WypisCzynnosciRepertorium wypis, bool same)
			: base(wypis, same)
		{
			czynnosc = wypis.czynnosc;
		}
		#endregion

		#region Metody
		/// <summary>
		/// Zapisuje wypis w rodzinie opłat wraz z powiązaniem z czynnością.
		/// </summary>
		public override Queries Save(OstatnieId last, long rodzina)
		{
			try
			{
				Queries queries = base.Save(last, rodzina);
				queries.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_wypisu='" + dane.IdCzynnosci.ToString() + "'");
				queries.Add("INSERT INTO Powiazanie_czynnosc_wypis VALUES('','" + czynnosc.Dane.IdCzynnosci.ToString() + "','" + dane.IdCzynnosci.ToString() + "')");
				return queries;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		#endregion
	}
}
