/*
 * Typed list of WypisCzynnosciRepertorium entries built on CollectionBase.
 */
using System;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Lista wypisów czynności repertorium.
	/// </summary>
	public sealed class ListaCzynnosciRepertorium : System.Collections.CollectionBase
	{
		public ListaCzynnosciRepertorium()
		{

		}

		/// <summary>
		/// Copies the list item by item through the WypisCzynnosciRepertorium copy constructor,
		/// passing same on to each. Each new entry keeps the act its source was linked to.
		/// </summary>
		public ListaCzynnosciRepertorium(ListaCzynnosciRepertorium lista, bool same)
		{
			foreach (WypisCzynnosciRepertorium wypis in lista)
			{
				this.Add(new WypisCzynnosciRepertorium(wypis, same));
			}
		}

		public int Add(WypisCzynnosciRepertorium wypis)
		{
			return (this.List.Add (wypis));
		}

		public override string ToString()
		{
			string output = "Lista wypisów:\n\n";

			foreach (WypisCzynnosciRepertorium w in this.InnerList)
			{
				output += (w.ToString() + "\n\n");
			}

			return (output);
		}
	}
}
