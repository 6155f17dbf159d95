/*
 * Holds the repertory settings as typed properties. Each property carries a Configuration
 * attribute that gives its XML element name and kind, so the inherited SetParameter and
 * WriteConfiguration can match and convert values by reflection. ReadConfiguration walks the
 * reader node by node into a fresh instance. Plain elements are set through SetParameter, and for
 * the six group names the reader is handed to the matching nested settings object's own
 * ReadConfiguration. Writing uses the inherited WriteConfiguration, which emits elements from the
 * getters and recurses into the group objects. The statistic-number list is kept as an int array
 * but read and written as a separated string.
 */
using System;
using System.Xml;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	public sealed class Repertorium : ConfigurationBase
	{
		private long	idDomyslnegoUslugodawcy;
		private bool	przelacz;
		private bool	pusta;
		private int		strona;
		private bool	pamietaj;
		private bool	drukPoziomy;
		private bool	zero;
		private bool	numeruj;
		private bool	akt;
		private bool	czysc;
		private int		klasyfikujWypisy;
		private bool	sortuj;
		private bool	notariuszWRepA;
		private Wypisy  wypisy;
		private Marginesy marginesy;
		private Faktura faktura;
		private Zestawienia zestawienia;
		private KartaTransakcji karta;
		private OpisParser autoParser;

		/// <summary>
		/// Backing array for AktyDoZaznaczenia. The constructor starts it as a single zero entry,
		/// and the setter replaces it with a new array sized to the numbers it parses.
		/// </summary>
		public int[] aktyDoZaznaczenia;

		#region Properities

		/// <summary>
		/// The constructor never sets this, so a new instance keeps the long default 0 until a
		/// value is read from the file.
		/// </summary>
		[Configuration("IdDomyslnegoUslugodawcy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDomyslnegoUslugodawcy
		{
			get	{ return idDomyslnegoUslugodawcy;  }
			set	{ idDomyslnegoUslugodawcy = value; }
		}

		[Configuration("PrzelaczWidok", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PrzelaczWidok
		{
			get	{ return przelacz;  }
			set	{ przelacz = value; }
		}


		[Configuration("PierwszaPusta", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PierwszaPusta
		{
			get	{ return pusta;  }
			set	{ pusta = value; }
		}


		[Configuration("StronaRepertoriumA", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
		public int StronaRepertoriumA
		{
			get { return strona;  }
			set { strona = value; }
		}


		[Configuration("PamietajStrone", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PamietajStrone
		{
			get	{ return pamietaj;  }
			set	{ pamietaj = value; }
		}


		[Configuration("DrukPoziomy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool DrukPoziomy
		{
			get	{ return drukPoziomy;  }
			set	{ drukPoziomy = value; }
		}


		[Configuration("WstawZero", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool WstawZero
		{
			get	{ return zero;  }
			set	{ zero = value; }
		}


		[Configuration("NumerujParagrafyAKT2003", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool NumerujParagrafyAKT2003
		{
			get	{ return numeruj;  }
			set	{ numeruj = value; }
		}


		[Configuration("DodajNapisAKTNOTARIALNY", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool DodajNapisAktNotarialny
		{
			get	{ return akt;  }
			set	{ akt = value; }
		}


		[Configuration("CzyscOczekujace", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool CzyscOczekujace
		{
			get	{ return czysc;  }
			set	{ czysc = value; }
		}


		[Configuration("KlasyfikujWypisy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
		public int KlasyfikujWypisy
		{
			get	{ return klasyfikujWypisy;  }
			set	{ klasyfikujWypisy = value; }
		}


		[Configuration("SortujDodawanieCzynnosci", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool SortujDodawanieCzynnosci
		{
			get	{ return sortuj;  }
			set	{ sortuj = value; }
		}


		/// <summary>
		/// Not set in the constructor, so it stays false unless the file supplies it.
		/// </summary>
		[Configuration("NotariuszWRepA", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool NotariuszWRepA
		{
			get	{ return notariuszWRepA;  }
			set	{ notariuszWRepA = value; }
		}

		/// <summary>
		/// Stored as text in the configuration file; the getter and setter convert between this
		/// string and the aktyDoZaznaczenia array.
		/// </summary>
		[Configuration("AktyDoZaznaczenia", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public String AktyDoZaznaczenia
		{
			get
			{
				// Every number is followed by ", ", including the last one. The array {47, 52}
				// gives "47, 52, ", the default single zero gives "0, ", and an empty array gives
				// an empty string.
				String result = "";
				if(aktyDoZaznaczenia.Length > 0)
				{
					foreach(int val in aktyDoZaznaczenia)
					{
						result += val.ToString() + ", ";
					}
				}
				return result;
			}

			// Works in two passes over the text: the first counts runs of digits to size the
			// array, and the second copies each run into buff and converts it. Any non-digit
			// characters between runs act as separators, so the getter's trailing ", " is simply
			// skipped. For "47, 52, " the first pass counts 2 runs and the second fills {47, 52}.
			// An empty string leaves the current array unchanged.
			set
			{
				int rows = 0;
				string buff = "";
				if(value.Length > 0)
				{
					const string allowd = "0123456789";
					int i = 0;
					while(i < value.Length)
					{
						// Skips one run of digits; reaching the end of value also ends the run.
						while((i < value.Length) && (allowd.IndexOf(value[i]) != -1))
						{
							i++;
						}
						rows++;
						// Skips every separator character up to the next digit or the end of the
						// text.
						while((i < value.Length) && (allowd.IndexOf(value[i]) == -1))
						{
							i++;
						}
					}

					aktyDoZaznaczenia = new int[rows];
					int aktyDoZaznaczeniaCnt = 0;
					int j = 0;
					while(j < value.Length)
					{
						while((j < value.Length) && (allowd.IndexOf(value[j]) != -1))
						{
							buff += value[j];
							j++;
						}
						// Convert.ToInt16 requires each run to fit in a signed 16-bit value before
						// it is widened into the int array.
						aktyDoZaznaczenia[aktyDoZaznaczeniaCnt] = Convert.ToInt16(buff);
						buff = "";
						aktyDoZaznaczeniaCnt++;
						while((j < value.Length) && (allowd.IndexOf(value[j]) == -1))
						{
							j++;
						}
					}
				}
					
			}
		}


		[Configuration("Wypisy", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
		public Wypisy Wypisy
		{
			get	{ return wypisy;  }
			set	{ wypisy = value; }
		}

		[Configuration("Marginesy", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
		public Marginesy Marginesy
		{
			get	{ return marginesy;  }
			set	{ marginesy = value; }
		}

		[Configuration("Faktura", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
		public Faktura Faktura
		{
			get	{ return faktura;  }
			set	{ faktura = value; }
		}

		[Configuration("Zestawienia", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
		public Zestawienia Zestawienia
		{
			get	{ return zestawienia;  }
			set	{ zestawienia = value; }
		}

		[Configuration("KartaTransakcji", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
		public KartaTransakcji KartaTransakcji
		{
			get	{ return karta;  }
			set	{ karta = value; }
		}

		[Configuration("AutoOpis", ConfigurationAttribute.ConfigurationType.Group, ConfigurationAttribute.ElementType.None)]
		public OpisParser AutoOpis
		{
			get { return autoParser;  }
			set { autoParser = value; }
		}
		#endregion

		/// <summary>
		/// Gives the settings their defaults before any file is read, so a read that meets only
		/// some elements leaves the rest at these values. The group objects are created here
		/// because ReadConfiguration and ToString call into them.
		/// </summary>
		public Repertorium()
			: base()
		{
			przelacz					= false;
			pusta						= true;
			strona						= 1;
			pamietaj					= true;
			drukPoziomy					= false;
			zero						= false;
			numeruj						= true;
			akt							= true;
			czysc						= true;
			klasyfikujWypisy			= 47;
			sortuj						= true;

			wypisy						= new Wypisy();
			marginesy					= new Marginesy();
			faktura						= new Faktura();
			zestawienia					= new Zestawienia();
			karta						= new KartaTransakcji();
			autoParser					= new OpisParser();
			aktyDoZaznaczenia			= new int [1];
		}
		
		/// <summary>
		/// Builds a multi-line summary, appending each group's own ToString text and ending with
		/// the getter form of the statistic numbers.
		/// </summary>
		public override string ToString()
		{
			return	"Konfiguracja repertorium: \n\n" +
					"Przełącz widok po dodaniu czynności: " + 
					przelacz.ToString() +					 
					"\nDomyślnie pierwsza strona wydruku pusta: " + 
					pusta.ToString() +
					"\nNumer strony kolejnego wydruku Repertorium A: " + 
					strona.ToString() +
					"\nPamiętaj numer stronu po drukowaniu Repertorium A: " + 
					pamietaj.ToString() +
					"\nWymuszaj wydruk poziomy Repertorium A: " + 
					drukPoziomy.ToString() +
					"\nWstaw '0,00' w niewypełnione pola opłat: " + 
					zero.ToString() +
					"\nNumeruj paragrafy Edytora AKT2003: " + 
					numeruj.ToString() +
					"\nDodaj napis 'AKT NOTARIALNY': " + 
					akt.ToString() +
					"\nRaz w miesiącu czyść oczekujące czynności notarialne: " + 
					czysc.ToString() +
					"\nKlasyfikuj tworzone wypisy jako numer statystyczny: " + 
					klasyfikujWypisy.ToString() +
					"\nSortuj rosnąco w widoku 'Dodawanie czynności': " + 
					sortuj.ToString() +
					"\n" + wypisy.ToString() +
					"\n\n" + marginesy.ToString() +
					"\n\n" + faktura.ToString() +
					"\n\n" + zestawienia.ToString() +
					"\n\n" + karta.ToString() +
					"\n\n" + autoParser.ToString() +
					"\nNumery statystyczne do zaznaczenia jako akt:" + AktyDoZaznaczenia;
		}

		// Odczytuje ustawienia z pliku konfiguracyjnego
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			// The values read go into this new instance, which starts with constructor defaults
			// for anything the file omits; the method returns it instead of changing this object's
			// own fields.
			Repertorium config = new Repertorium();

			while( reader.Read() )
			{
				// Stops at the first end tag this loop sees, taken as the close of the enclosing
				// element.
				if(reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				
				// For an element property, SetParameter reads and converts the value and sets it
				// on config. For a group name it returns that name and leaves the reader on the
				// group's start tag. For any other node it returns null, and the node is passed
				// over.
				string result = SetParameter(reader.Name, reader, config);
				if( result != null )
				{
					// The group is read by the corresponding object of this instance, and the
					// object that call returns replaces the default group in config.
					if( result == "Wypisy" )
						config.wypisy = (Wypisy)wypisy.ReadConfiguration(reader);
					else if( result == "Marginesy" )
						config.marginesy = (Marginesy)marginesy.ReadConfiguration(reader);
					else if( result == "Faktura" )
						config.faktura = (Faktura)faktura.ReadConfiguration(reader);
					else if( result == "Zestawienia" )
						config.zestawienia = (Zestawienia)zestawienia.ReadConfiguration(reader);
					else if( result == "KartaTransakcji" )
						config.karta = (KartaTransakcji)karta.ReadConfiguration(reader);
					else if( result == "AutoOpis" )
						config.autoParser = (OpisParser)autoParser.ReadConfiguration(reader);
				}
			}//while
			return config;
		}

	}
}
