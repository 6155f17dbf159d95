/*
 * Holds the transaction-card settings: the item value that triggers a card, whether that value is
 * given in EUR and must be converted, and the EUR rate. ReadConfiguration does not change this
 * object. It builds a new one with the constructor defaults and passes each node it reads to the
 * base class's SetParameter.
 */
using System;
using System.Xml;

using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Ustawienia kart transakcji GIIF: próg wartości przedmiotu czynności wymagający karty
	/// </summary>
	public sealed class KartaTransakcji : ConfigurationBase
	{
		#region variables

		private double	wartoscPrzedmiotu;	//wartosc przedmiotu czynnosci od ktorej wymagana jest karta
		private bool	przeliczaj;			//wartosc podana w EUR - przeliczaj kursem na PLN
		private double	kurs;				//kurs EUR

		#endregion

		#region properties

		[Configuration("WartoscPrzedmiotu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Currency)]
		public double WartoscPrzedmiotu
		{
			get{return this.wartoscPrzedmiotu;}
			set{this.wartoscPrzedmiotu = value;}
		}
		[Configuration("PrzeliczajWartoscPrzedmiotu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PrzeliczajWartoscPrzedmiotu
		{
			get{return this.przeliczaj;}
			set{this.przeliczaj = value;}
		}
		[Configuration("Kurs", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Currency)]
		public double Kurs
		{
			get{return this.kurs;}
			set{this.kurs = value;}
		}

		#endregion

		#region constructors

		public KartaTransakcji()
		{
			// These defaults remain in effect whenever the XML omits an element, because
			// ReadConfiguration always starts from a new instance.
			this.wartoscPrzedmiotu	= 15000;
			this.przeliczaj			= true;
			this.kurs				= 4;
		}

		#endregion

		#region overloaded operations

		public override string ToString()
		{
			return "Karta transakcji:\n\n" +
				"Wartość przedmiotu wymagająca karty transakcji: " + this.wartoscPrzedmiotu + "\n" +
				"Przeliczaj wartość przedmiotu z EUR: " + this.przeliczaj + "\n" +
				"Kurs EUR: " + this.kurs;
		}

		/// <summary>
		/// The reader must be positioned at the start of this section. The first EndElement node
		/// stops the loop, so SetParameter has to consume each child element up to its end tag, or
		/// the child's closing tag would end reading early. The caller must keep the returned
		/// object.
		/// </summary>
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			KartaTransakcji karta = new KartaTransakcji();
			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.EndElement)
					break;
				SetParameter(reader.Name, reader, karta);
			}
			return karta;
		}

		#endregion
	}
}
