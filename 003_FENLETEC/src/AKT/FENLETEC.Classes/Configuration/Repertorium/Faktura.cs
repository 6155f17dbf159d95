/*
 * Holds invoice settings: the idUslugodawcy number, the osoba text and a set of Boolean options
 * for grouping, signatures, page layout, numbering, reading and autosave. Each property carries a
 * Configuration attribute that gives an XML element name and a value kind. ReadConfiguration
 * builds a fresh instance from an XML reader by passing each node to the inherited SetParameter
 * until an end tag is reached. The parameterless constructor supplies the starting values, so a
 * setting missing from the XML keeps its default.
 */
using System;
using System.Xml;

using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	public sealed class Faktura : ConfigurationBase
	{
		#region variables

		private long			idUslugodawcy;//id uslugodawcy wystawiajacego fakture domyslnie
		private string			osoba;	//osoba do kontaktu z NNO
		private bool			grupuj;	//grupuj wypisy na wyciagu domyslnie
		private bool			oryginal;//drukuj papier "Oryginal" i "Kopia"
		private bool			suma;	//sprawdz poprawnosc opodatkowania
		private bool			podpisPod;
		private bool			podpisI;//pojawia sie podpisy pod I
		private bool			podpisII;//pojawia sie podpisy pod II
		private bool			pokazII;//pokaz II czesc mimo pustych oplat
		private bool			drukujII;//drukuj II czesc na osobnej stronie
		private bool			numeruj;//numeruj strony faktury
		/// <summary>
		/// This field has no constructor parameter, so it starts at the bool default false; in this
		/// class only the DataCzynnosci property changes it.
		/// </summary>
		private bool			wstawDateCzynnosci;//wstaw date ostatniego wypisu jako date czynnosci
		private bool			czytaj;//czytaj czynnosci notarialne i wypisy
		private bool			autozapis;//robi autozapis przy wydruku

		#endregion

		#region properties

		/// <summary>
		/// The first attribute argument is the element name the property is tagged with, which
		/// differs from the property name (DomyslneIdUslugodawcy here); LongNumeric matches the
		/// long type.
		/// </summary>
		[Configuration("DomyslneIdUslugodawcy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdUslugodawcy
		{
			get{return this.idUslugodawcy;}
			set{this.idUslugodawcy = value;}

		}
		/// <summary>
		/// Tagged as Character because the value is free text; the default is an empty string, not
		/// null.
		/// </summary>
		[Configuration("DaneOsobyUpowaznionejDoWystawianiaFaktury", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string DaneOsobyDoFaktury
		{
			get{return this.osoba;}
			set{this.osoba = value;}

		}
		[Configuration("DomyslnieGrupujWypisyNaFakturze", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool GrupujWypisyNaFakturze
		{
			get{return this.grupuj;}
			set{this.grupuj = value;}

		}
		[Configuration("DrukujOryginalKopia", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool OryginalKopia
		{
			get{return this.oryginal;}
			set{this.oryginal = value;}

		}
		[Configuration("SprawdzSumeOplat", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool SprawdzSume
		{
			get{return this.suma;}
			set{this.suma = value;}

		}
		[Configuration("PodpisPod", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PodpisPod
		{
			get{return this.podpisPod;}
			set{this.podpisPod = value;}

		}
		[Configuration("PodpisPoICzesci", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PodpisPoI
		{
			get{return this.podpisI;}
			set{this.podpisI = value;}

		}
		[Configuration("PodpisPoIICzesci", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PodpisPoII
		{
			get{return this.podpisII;}
			set{this.podpisII = value;}

		}
		[Configuration("PokazIICzescZZerowymiOplatami", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PokazIIZZerem
		{
			get{return this.pokazII;}
			set{this.pokazII = value;}

		}
		[Configuration("DrukujIICzescNaOsobnejStronie", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool DrukujIINaOsobnejStronie
		{
			get{return this.drukujII;}
			set{this.drukujII = value;}

		}
		[Configuration("NumerujStronyFaktury", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool NumerujStrony
		{
			get{return this.numeruj;}
			set{this.numeruj = value;}

		}
		/// <summary>
		/// The tag DataCzynnosciFaktury belongs to the one field that neither constructor sets.
		/// </summary>
		[Configuration("DataCzynnosciFaktury", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool DataCzynnosci
		{
			get{return this.wstawDateCzynnosci;}
			set{this.wstawDateCzynnosci = value;}
		}
		[Configuration("CzytajCzynnoscWrazZWypisami", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool CzytajWypisy
		{
			get{return this.czytaj;}
			set{this.czytaj = value;}
		}
		[Configuration("AutozapisPrzyWydruku", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool AutozapisPrzyWydruku
		{
			get{return this.autozapis;}
			set{this.autozapis = value;}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Traced defaults: idUslugodawcy -1, osoba empty, grupuj and oryginal false, suma,
		/// podpisPod, podpisI and podpisII true, pokazII and drukujII false, numeruj true, czytaj
		/// false, autozapis true.
		/// </summary>
		public Faktura() : this(-1, "", false, false, true, true, true, true, false, false, true, false, true)
		{
		}

		/// <summary>
		/// Thirteen parameters are copied one to one into the fields of the same name; the argument
		/// order must match this list, since most of them are bools and a swap compiles without
		/// error.
		/// </summary>
		public Faktura(long idUslugodawcy, string osoba, bool grupuj, bool oryginal, bool suma,
			bool podpisPod,	bool podpisI, bool podpisII, bool pokazII, bool drukujII, bool numeruj, bool czytaj,
			bool autozapis)
		{
			this.idUslugodawcy		= idUslugodawcy;
			this.osoba				= osoba;
			this.grupuj				= grupuj;
			this.oryginal			= oryginal;
			this.suma				= suma;
			this.podpisPod			= podpisPod;
			this.podpisI			= podpisI;
			this.podpisII			= podpisII;
			this.pokazII			= pokazII;
			this.drukujII			= drukujII;
			this.numeruj			= numeruj;
			this.czytaj				= czytaj;
			this.autozapis			= autozapis;
		}

		#endregion

		#region overloaded operations

		/// <summary>
		/// Builds a multi-line text with one labelled line per listed setting, separated by \n; the
		/// Booleans print through bool.ToString as True or False.
		/// </summary>
		public override string ToString()
		{
			return "Faktura:\n\n" +
				"Id domyślnej kancelarii notarialnej: " + this.idUslugodawcy + "\n" +
				"Dane osoby upoważnionej do wystawienia faktury: " + this.osoba + "\n" +
				"Domyślnie grupuj wypisy na fakturze: " + this.grupuj + "\n" +
				"Drukuj napisy 'Oryginał' / 'Kopia': " + this.oryginal + "\n" + 
				"Sprawdź sumę opłat: " + this.suma + "\n" + 
				"Podpis po I części: " + this.podpisI + "\n" +
				"Podpis po II części: " + this.podpisII + "\n" +
				"Pokaż II część mimo putych opłat: " + this.pokazII + "\n" +
				"Drukuj II część na osobnej stronie: " + this.drukujII + "\n" + 
				"Numeruj strony: " + this.numeruj + "\n" +
				"Czytaj czynności notarialne wraz z wypisami: " + this.czytaj + "\n" +
				"Autozapis przy wydruku: " + autozapis;
		}

		/// <summary>
		/// Returns a new object rather than changing this one, so the caller must keep the return
		/// value, as EdytorConfiguration does with its Edytor.
		/// </summary>
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			// Starts from the parameterless defaults, so any setting the XML lacks keeps its
			// constructor value.
			Faktura faktura = new Faktura();
			while(reader.Read())
			{
				// Every node is handed on whatever its type, together with its name; the loop ends
				// at the first EndElement or when the input runs out, and leaves the reader on
				// that end tag.
				if(reader.NodeType == XmlNodeType.EndElement)
					break;
				SetParameter(reader.Name, reader, faktura);
			}
			return faktura;
		}

		#endregion
	}
}
