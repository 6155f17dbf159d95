/*
 * Holds the settings for copies (wypisy): a per-page fee, four on/off switches and ten short
 * marker strings, one for each recipient of a copy confirmation. Each property carries a
 * Configuration attribute naming its XML element and value type (Currency, Boolean or Character).
 * ReadConfiguration starts from a fresh instance with built-in defaults and passes each node of
 * the section to the base class's SetParameter, so elements absent from the XML keep their default
 * values. ToString renders every setting as a labelled Polish line.
 */
using System;
using System.Xml;

using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Summary description for Wypisy.
	/// </summary>
	public sealed class Wypisy : FENLETEC.Classes.Configuration.ConfigurationBase
	{
		#region Declaration of variables
		/// <summary>
		/// Fee per page of a copy; the default constructor sets 6.
		/// </summary>
		private double oplata;
		/// <summary>
		/// Flags in the order grouping, fee toward the tax office, show page count and read from
		/// the deed; all are true by default.
		/// </summary>
		private bool grupuj, oplataUS, strony, czytaj;
		/// <summary>
		/// Confirmation markers, one per recipient as the ToString labels name them: client, land
		/// registers, surveying, cooperative, tax office, commune office, ministry, agency, KRUS
		/// and other.
		/// </summary>
		private string potwierdzenieKlient, potwierdzenieKsiegi, potwierdzenieGeodezja,
			potwierdzenieSpoldzielnia, potwierdzenieSkarbowy, potwierdzenieGmina,
			potwierdzenieMinisterstwo, potwierdzenieAgencja, potwierdzenieKRUS, potwierdzenieINNE;
		#endregion

		#region Properties
		/// <summary>
		/// The XML must use the element name given in the attribute, not the property name; Oplata
		/// is read as Currency.
		/// </summary>
		[FENLETEC.Classes.Attributes.Configuration("Oplata", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Currency)]
		public double Oplata
		{
			get { return oplata; }
			set { oplata = value; }
		}
		[FENLETEC.Classes.Attributes.Configuration("Grupuj", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool Grupuj
		{
			get { return grupuj; }
			set { grupuj = value; }
		}
		[FENLETEC.Classes.Attributes.Configuration("OplataUS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool OplataUS
		{
			get { return oplataUS; }
			set { oplataUS = value; }
		}
		/// <summary>
		/// The XML element is LiczbaStron while the property is PokazLiczbeStron and the field
		/// strony; renaming one of these does not rename the others.
		/// </summary>
		[FENLETEC.Classes.Attributes.Configuration("LiczbaStron", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PokazLiczbeStron
		{
			get { return strony; }
			set { strony = value; }
		}
		[FENLETEC.Classes.Attributes.Configuration("CzytajZAktu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool CzytajZAktu
		{
			get { return czytaj; }
			set { czytaj = value; }
		}
		/// <summary>
		/// The ten Potwierdzenie properties share one pattern: the element name equals the property
		/// name and the value is read as Character.
		/// </summary>
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieKlient", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieKlient
		{
			set { potwierdzenieKlient = value; }
			get { return potwierdzenieKlient; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieKsiegi", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieKsiegi
		{
			set { potwierdzenieKsiegi = value; }
			get { return potwierdzenieKsiegi; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieGeodezja", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieGeodezja
		{
			set { potwierdzenieGeodezja = value; }
			get { return potwierdzenieGeodezja; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieSpoldzielnia", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieSpoldzielnia
		{
			set { potwierdzenieSpoldzielnia = value; }
			get { return potwierdzenieSpoldzielnia; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieSkarbowy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieSkarbowy
		{
			set { potwierdzenieSkarbowy = value; }
			get { return potwierdzenieSkarbowy; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieGmina", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieGmina
		{
			set { potwierdzenieGmina = value; }
			get { return potwierdzenieGmina; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieMinisterstwo", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieMinisterstwo
		{
			set { potwierdzenieMinisterstwo = value; }
			get { return potwierdzenieMinisterstwo; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieAgencja", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieAgencja
		{
			set { potwierdzenieAgencja = value; }
			get { return potwierdzenieAgencja; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieKRUS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieKRUS
		{
			set { potwierdzenieKRUS = value; }
			get { return potwierdzenieKRUS; }
		}
		[FENLETEC.Classes.Attributes.Configuration("PotwierdzenieINNE", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string PotwierdzenieINNE
		{
			set { potwierdzenieINNE = value; }
			get { return potwierdzenieINNE; }
		}
		#endregion

		#region Constructors & destructor
		/// <summary>
		/// Defaults are fee 6, every flag true, and markers STRON, SR, GEO, SM, US, UG, MSWiA, ANR,
		/// KRUS and INNE in the order of the recipient fields. ReadConfiguration relies on these
		/// for any element the XML omits.
		/// </summary>
		public Wypisy() : this(6, true, true, true, true, "STRON", "SR", "GEO", "SM", "US", "UG", "MSWiA", "ANR", "KRUS", "INNE")
		{}
		/// <summary>
		/// Arguments map to fields by position; the bools are grupuj, oplataUS, strony and czytaj
		/// in that order, so swapping two arguments silently swaps the settings.
		/// </summary>
		public Wypisy(double oplata, bool grupuj, bool oplataUS, bool strony, bool czytaj, string potwierdzenieKlient, string potwierdzenieKsiegi, string potwierdzenieGeodezja,
					 string potwierdzenieSpoldzielnia, string potwierdzenieSkarbowy, string potwierdzenieGmina, string potwierdzenieMinisterstwo, 
					 string potwierdzenieAgencja, string potwierdzenieKRUS, string potwierdzenieINNE)
		{
			this.oplata = oplata;
			this.grupuj = grupuj;
			this.oplataUS = oplataUS;
			this.strony = strony;
			this.czytaj = czytaj;
			this.potwierdzenieKlient = potwierdzenieKlient;
			this.potwierdzenieKsiegi = potwierdzenieKsiegi;
			this.potwierdzenieGeodezja = potwierdzenieGeodezja;
			this.potwierdzenieSpoldzielnia = potwierdzenieSpoldzielnia;
			this.potwierdzenieSkarbowy = potwierdzenieSkarbowy;
			this.potwierdzenieGmina = potwierdzenieGmina;
			this.potwierdzenieMinisterstwo = potwierdzenieMinisterstwo;
			this.potwierdzenieAgencja = potwierdzenieAgencja;
			this.potwierdzenieKRUS = potwierdzenieKRUS;
			// Goes through the property setter, which only assigns the field, so the effect
			// matches the lines above.
			PotwierdzenieINNE = potwierdzenieINNE;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The fee uses the "F" format, so the current culture sets the decimal separator and the
		/// default number of decimals; for example 6 may print as "6.00" or "6,00".
		/// </summary>
		public override string ToString()
		{
			return "Wypisy:\n\n" +
					"Opłata za stronę wypisu: " + oplata.ToString("F") + "\n" +
					"Grupowanie wypisów: " + grupuj.ToString() + "\n" +
					"Pobieranie opłaty za wypis do Urzędu Skarbowego: " + oplataUS.ToString() + "\n" +
					"Pokazuj liczbę stron wypisu: " + strony.ToString() + "\n" +
					"Czytaj wypisy z aktu: " + czytaj.ToString() + "\n" +
					"Potwierdzenie wypisów dla klienta: " + potwierdzenieKlient + "\n" +
					"Potwierdzenie wypisów do ksiąg wieczystych: " + potwierdzenieKsiegi + "\n" +
					"Potwierdzenie wypisów do geodezji: " + potwierdzenieGeodezja + "\n" +
					"Potwierdzenie wypisów do spółdzielni: " + potwierdzenieSpoldzielnia + "\n" +
					"Potwierdzenie wypisów do Urzędu Skarbowego: " + potwierdzenieSkarbowy + "\n" +
					"Potwierdzenie wypisów do Urzędu Gminy: " + potwierdzenieGmina + "\n" +
					"Potwierdzenie wypisów do ministerstwa: " + potwierdzenieMinisterstwo + "\n" +
					"Potwierdzenie wypisów do agencji: " + potwierdzenieAgencja + "\n" +
					"Potwierdzenie wypisów do KRUS: " + potwierdzenieKRUS + "\n" +
					"Potwierdzenie wypisów do INNE: " + potwierdzenieINNE;
		}
		/// <summary>
		/// The current instance is left unchanged; a new Wypisy is filled and returned, so callers
		/// must use the return value.
		/// </summary>
		public override FENLETEC.Classes.Configuration.ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			Wypisy configuration = new Wypisy();

			// The reader is expected to sit at the start of this section, and the loop hands over
			// nodes until Read reaches an end element or the input ends. A nested end element read
			// here stops the loop early, so deeper content is read correctly only if SetParameter
			// moves past it.
			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.EndElement)
					break;

				// Every node, text and whitespace included, is passed along with its Name; what
				// happens to names that match no property is decided in SetParameter.
				SetParameter(reader.Name, reader, configuration);
			}

			return configuration;
		}
		#endregion
	}
}
