/*
 * Holds the report settings group of the Repertorium configuration: short-content flags per report
 * type, a remembered court, collector definition ids, and the XLS folder with template and table
 * names. Each public property carries a Configuration attribute giving its XML element name and
 * value kind: Boolean, LongNumeric or Character. ReadConfiguration builds a default instance with
 * the parameterless constructor. It then passes each XML node's name, the reader and that instance
 * to SetParameter, inherited from ConfigurationBase, until the group's end element. Defaults are
 * set only in the constructors; the properties just get and set the private fields.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	public sealed class Zestawienia: ConfigurationBase
	{
		#region Pola prywatne

		// krócej treść
		private bool sd;
		// krócej treść
		private bool pcc;
		// krócej treść
		private bool sdpcc;
		// krócej treść
		private bool ug;
		// krócej treść
		private bool os;
		// pamiętaj ostatni wybór sądu
		private bool pamSad;
		// id pamiętanego sądu
		private long idPamSad;
		// wylicz sume kw wymaganego wpisu tylko dla ks.wieczystych w OS
		private bool tylkoKWwOS;
		// dodaj opis osoby do osoby w zestawieniu OS
		private bool dodajOpisOsobyOS;
		// krócej treść
		private bool odkw;
		// krócej treść
		private bool giif;
		// czy sortować w zestawieniu do MS24 alfabetycznie
		private bool sortuj;
		// czy sprawdzać numery statystyczne w zestawieniu
		private bool sprawdz;
		// czy wyłączyć 'jak wyżej' w UG
		private bool ugJakWyzej;
		// czy ostrzegać o braku danych do deklaracji
		private bool ostrzegaj;
		// folder zestawień xls
		private string folderXls;
		// nazwa szablonu zestawienia xls SD
		private string szablonZestSdXls;
		// nazwa tablicy szablonu zestawienia xls SD
		private string szablonZestGrupSd;
		// nazwa szablonu zestawienia xls PCC
		private string szablonZestPccXls;
		// nazwa tablicy szablonu zestawienia xls PCC
		private string szablonZestGrupPcc;
		// nazwa szablonu zestawienia OS
		private string szablonZestOsXls;
		// id z definicji pobocra dla SD
		private long idDefPoborcaSD;
		// id z definicji pobocra dla PCC
		private long idDefPoborcaPCC;
		// id z definicji pobocra dla UG
		private long idDefPoborcaUG;
		// id z definicji pobocra dla OS
		private long idDefPoborcaOS;
		// id z definicji pobocra dla ODKW
		private long idDefPoborcaODKW;

		#endregion

		#region Pola publiczne

		/// <summary>
		/// The first attribute argument is this setting's XML element name, and the other two mark
		/// it as an element holding a Boolean; here the name equals the property name, but for
		/// DodajOpisOsobyOS and WylaczJakWyzejWUG it does not.
		/// </summary>
		[Configuration("KrotkaTrescSD", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescSD
		{
			get { return this.sd; }
			set { this.sd = value; }
		}

		[Configuration("KrotkaTrescPCC", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescPCC
		{
			get { return this.pcc; }
			set { this.pcc = value; }
		}

		[Configuration("KrotkaTrescSDPCC", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescSDPCC
		{
			get { return this.sdpcc; }
			set { this.sdpcc = value; }
		}

		[Configuration("KrotkaTrescUG", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescUG
		{
			get { return this.ug; }
			set { this.ug = value; }
		}

		[Configuration("KrotkaTrescOS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescOS
		{
			get { return this.os; }
			set { this.os = value; }
		}

		/// <summary>
		/// PamietajSad is the switch and IdPamietanySad the stored court id; the default
		/// constructor sets the switch true and the id 0.
		/// </summary>
		[Configuration("PamietajSad", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool PamietajSad
		{
			get { return pamSad; }
			set { pamSad = value; }
		}

		/// <summary>
		/// LongNumeric marks a long value; 0 is its default, as for all five IdDefPoborca settings
		/// below.
		/// </summary>
		[Configuration("IdPamietanySad", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdPamietanySad
		{
			get { return idPamSad; }
			set { idPamSad = value; }
		}

		[Configuration("IdDefPoborcaSD", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDefPoborcaSD
		{
			get { return idDefPoborcaSD; }
			set { idDefPoborcaSD = value; }
		}

		[Configuration("IdDefPoborcaPCC", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDefPoborcaPCC
		{
			get { return idDefPoborcaPCC; }
			set { idDefPoborcaPCC = value; }
		}

		[Configuration("IdDefPoborcaUG", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDefPoborcaUG
		{
			get { return idDefPoborcaUG; }
			set { idDefPoborcaUG = value; }
		}

		[Configuration("IdDefPoborcaOS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDefPoborcaOS
		{
			get { return idDefPoborcaOS; }
			set { idDefPoborcaOS = value; }
		}

		[Configuration("IdDefPoborcaODKW", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDefPoborcaODKW
		{
			get { return idDefPoborcaODKW; }
			set { idDefPoborcaODKW = value; }
		}

		[Configuration("TylkoKsiegaWieczystaWOS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool TylkoKsiegaWieczystaWOS
		{
			get { return this.tylkoKWwOS; }
			set { this.tylkoKWwOS = value; }
		}

		/// <summary>
		/// The XML element for this property is named DodajOpisOsobyDoOsobyWOS, not after the
		/// property itself.
		/// </summary>
		[Configuration("DodajOpisOsobyDoOsobyWOS", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool DodajOpisOsobyOS
		{
			get { return this.dodajOpisOsobyOS; }
			set { this.dodajOpisOsobyOS = value; }
		}

		[Configuration("KrotkaTrescODKW", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescODKW
		{
			get { return this.odkw; }
			set { this.odkw = value; }
		}

		[Configuration("KrotkaTrescGIIF", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool KrotkaTrescGIIF
		{
			get { return this.giif; }
			set { this.giif = value; }
		}

		/// <summary>
		/// The value is held in sortuj, which the field comment and ToString both describe as
		/// alphabetical sorting of the MS24 report.
		/// </summary>
		[Configuration("SortujMsNotAlfabetycznie", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool SortujMsNotAlfabetycznie 
		{
			get{return this.sortuj;}
			set{this.sortuj=value;}
		}

		[Configuration("SprawdzNumeryStatystyczne", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool SprawdzNumeryStatystyczne
		{
			get { return this.sprawdz; }
			set { this.sprawdz = value; }
		}

		/// <summary>
		/// The element name WylaczJakWyzejWZestawieniuDoUG is longer than the property name; the
		/// value is held in ugJakWyzej.
		/// </summary>
		[Configuration("WylaczJakWyzejWZestawieniuDoUG", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool WylaczJakWyzejWUG
		{
			get { return this.ugJakWyzej; }
			set { this.ugJakWyzej = value; }
		}

		[Configuration("OstrzegajBrakDanychDoDeklaracji", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool OstrzegajBrakDanychDoDeklaracji
		{
			get { return this.ostrzegaj; }
			set { this.ostrzegaj = value; }
		}

		/// <summary>
		/// Character marks string values; this and the five template settings below are strings,
		/// with the folder defaulting to a fixed local path and the templates to empty strings.
		/// </summary>
		[Configuration("FolderPlikowXls", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string FolderPlikowXls
		{
			get { return folderXls; }
			set { folderXls = value; }
		}

		[Configuration("SzablonZestSdXls", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string SzablonZestSdXls
		{
			get { return szablonZestSdXls; }
			set { szablonZestSdXls = value; }
		}

		[Configuration("SzablonZestGrupSd", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string SzablonZestGrupSd
		{
			get { return szablonZestGrupSd; }
			set { szablonZestGrupSd = value; }
		}

		[Configuration("SzablonZestPccXls", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string SzablonZestPccXls
		{
			get { return szablonZestPccXls; }
			set { szablonZestPccXls = value; }
		}

		[Configuration("SzablonZestGrupPcc", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string SzablonZestGrupPcc
		{
			get { return szablonZestGrupPcc; }
			set { szablonZestGrupPcc = value; }
		}

		[Configuration("SzablonZestOsXls", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
		public string SzablonZestOsXls
		{
			get { return szablonZestOsXls; }
			set { szablonZestOsXls = value; }
		}

		#endregion

		#region Konstruktory

		/// <summary>
		/// Defaults are all fourteen flags true, all six ids 0 (the remembered court and the five
		/// collector definitions), a fixed local XLS folder, and all five template and table names
		/// empty. The arguments follow the second constructor's parameter order, not the field
		/// order.
		/// </summary>
		public Zestawienia(): this(true, true, true, true, true, true, 0, 0, 0, 0, 0, 0, true, true, true, true, true, true,true,true, 
			@"C:\akt_win\fenletec\zestawienia", "", "", "","", "")
		{
		}

		/// <summary>
		/// The parameter order differs from the field order. The ids come ODKW, OS, PCC, SD, UG.
		/// The strings come folder, SD template, PCC template, OS template, PCC table name, SD
		/// table name. A positional caller must use this order. jakWyzej fills ugJakWyzej and
		/// szablnZestGrupPcc fills szablonZestGrupPcc.
		/// </summary>
		public Zestawienia(bool sd, bool pcc, bool sdpcc, bool ug, bool os, bool pamSad, long idPamSad, long idDefPoborcaODKW, long idDefPoborcaOS, long idDefPoborcaPCC, 
			long idDefPoborcaSD, long idDefPoborcaUG, bool tylkoKWwOS, bool dodajOpisOsobyOS, bool odkw, bool giif, bool sortuj, bool sprawdz,
			bool jakWyzej, bool ostrzegaj, string folderXls, string szablonZestSdXls, string szablonZestPccXls, string szablonZestOsXls, string szablnZestGrupPcc, string szablonZestGrupSd)
		{
			this.sd = sd;
			this.pcc = pcc;
			this.sdpcc = sdpcc;
			this.ug = ug;
			this.os = os;
			this.pamSad = pamSad;
			this.idPamSad = idPamSad;
			this.idDefPoborcaODKW = idDefPoborcaODKW;
			this.idDefPoborcaOS = idDefPoborcaOS;
			this.idDefPoborcaPCC = idDefPoborcaPCC;
			this.idDefPoborcaSD = idDefPoborcaSD;
			this.idDefPoborcaUG = idDefPoborcaUG;
			this.tylkoKWwOS = tylkoKWwOS;
			this.dodajOpisOsobyOS = dodajOpisOsobyOS;
			this.odkw = odkw;
			this.giif = giif;
			this.sortuj = sortuj;
			this.sprawdz = sprawdz;
			this.ugJakWyzej = jakWyzej;
			this.ostrzegaj = ostrzegaj;
			this.folderXls = folderXls;
			this.szablonZestSdXls = szablonZestSdXls;
			this.szablonZestPccXls = szablonZestPccXls;
			this.szablonZestOsXls = szablonZestOsXls;
			this.szablonZestGrupPcc = szablnZestGrupPcc;
			this.szablonZestGrupSd = szablonZestGrupSd;
		}

		#endregion

		#region Metody publiczne

		public override string ToString()
		{
			// Builds a multi-line Polish summary with one labelled line per value. It lists
			// thirteen of the fourteen flags, leaving out tylkoKWwOS, plus the remembered court id
			// and the folder. The collector ids and template names are not included, and the last
			// line has no trailing newline.
			return "Zestawienia:\n\n" +
				"Krótka treść czynności w zestawieniu SD1: " + this.sd.ToString() + "\n" +
				"Krótka treść czynności w zestawieniu PCC2: " + this.pcc.ToString() + "\n" +
				"Krótka treść czynności w zestawieniu SD1 i PCC2: " + this.sdpcc.ToString() + "\n" +
				"Krótka treść czynności w zestawieniu UG: " + this.ug.ToString() + "\n" +
				"Krótka treść czynności w zestawieniu OS: " + this.os.ToString() + "\n" +
				"Pamiętaj ostatni sąd dla OS: " + this.pamSad.ToString() + "\n" +
				"ID pamiętanego sądu dla zestawienia OS: " + this.idPamSad.ToString() + "\n" +
				"Dodawać opis osoby do osoby w zestawienia OS" + this.dodajOpisOsobyOS.ToString() + "\n" +
				"Krótka treść czynności w zestawieniu ODKW: " + this.odkw.ToString() + "\n" +
				"Krótka treść czynności w zestawieniu GIIF: " + this.giif.ToString() + "\n" +
				"Sortuj zestawienie MsNot24 alfabetycznie: " + this.sortuj.ToString() + "\n" +
				"Sprawdź nadanie numerów statystycznych czynnościom notarialnym: " + this.sprawdz.ToString() + "\n" +
				"Wyłącz 'jak wyżej' w zestawieniu do UG: " + this.ugJakWyzej.ToString() + "\n" +
				"Ostrzegaj o braku danych do deklaracji:" + this.ostrzegaj.ToString() + "\n" +
				"Folder zestawień xls: " + this.folderXls;
		}

		/// <summary>
		/// Wczytanie konfiguracji z pliku xml
		/// </summary>
		/// <param name="reader">Obiekt XmlTextReader odczytujący plik xml runtime.config</param>
		/// <returns>Obiekt ConfigurationBase</returns>
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			// A fresh instance carries the constructor defaults, so any setting absent from the
			// file keeps its default; conf, not this object, is passed to SetParameter and
			// returned.
			Zestawienia conf = new Zestawienia();

			while (reader.Read())
			{
				// sprawdzenie czy jest zgodność z tagiem grupy konfiguracji
				if(reader.NodeType == XmlNodeType.EndElement)
				{
					return conf;
				}
				else
				{
					// Every other node, whatever its type, goes to SetParameter with its name, the
					// reader and conf.
					this.SetParameter(reader.Name, reader, conf);
				}
			}
			// If the input ends before an end element, the settings read so far are still
			// returned.
			return conf;
		}

		#endregion
	}
}
