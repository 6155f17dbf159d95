using System;
using System.Xml;

namespace FENLETEC.Classes.Configuration.Edytor
{
	#region Klasa Edytor

	/// <summary>
	/// Zdefiniowane parametry konfiguracji aktu
	/// </summary>
	public sealed class Edytor : ConfigurationBase
	{
		private string ip = "127.0.0.1";
		/// <summary>
		/// Adres ip serwera bazy danych
		/// </summary>
		[Attributes.Configuration("IP", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string Ip
		{
			get{ return ip; }
			set{ ip = value;}
		}


		private string uzytkownik = "root";
		/// <summary>
		/// Użytkownik serwera bazy danych
		/// </summary>
		[Attributes.Configuration("UZYTKOWNIK", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string Uzytkownik
		{
			get{ return uzytkownik; }
			set{ uzytkownik = value; }
		}


		private string haslo = "";
		/// <summary>
		/// Hasło użytkownika serwera bazy danych
		/// </summary>
		[Attributes.Configuration("HASLO", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string Haslo
		{
			get{ return haslo; }
			set{ haslo = value; }
		}


		private int paraligin = 1;
		/// <summary>
		/// Wyrównanie tekstu w akapicie
		/// </summary>
		[Attributes.Configuration("PARALIGN", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Numeric)]
		public int Paraligin
		{
			get{ return paraligin; }
			set{ paraligin = value; }
		}


		private int stringaligin = 1;
		/// <summary>
		/// Wyrównanie tekstu w akapicie
		/// </summary>
		[Attributes.Configuration("STRALIGN", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Numeric)]
		public int StringAligin
		{
			get{ return stringaligin; }
			set{ stringaligin = value; }
		}

		
		private bool surnamebf = false;
		/// <summary>
		/// Pole opcji mówiące czy nazwisko w bazie danych podawane jest na początku czy na końcu
		/// </summary>
		[Attributes.Configuration("SURNAMEBF", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool SurnameBf
		{
			get{ return surnamebf; }
			set{ surnamebf = value; }
		}


		private bool kropkiWTys = false;
		/// <summary>
		/// Pole opcji mówiące czy algorytm liczący kropki w owiadczeniach ma na wstępie dodawać kropki w tysiącach
		/// </summary>
		[Attributes.Configuration("KROPKIWTYS", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool KropkiWTys
		{
			get{ return kropkiWTys; }
			set{ kropkiWTys = value; }
		}


		private bool addcurr = true;
		/// <summary>
		/// Pole opcji mówiące czy przy liczeni oplat dodawac walute
		/// </summary>
		[Attributes.Configuration("ADDCURR", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool AddCurr
		{
			get{ return addcurr; }
			set{ addcurr = value; }
		}


		private bool descbelow = true;
		/// <summary>
		/// Pole opcji mówiące czy oświadczenia mają być formatowane do postaci z dolną kreską: (poniżej/podpis/Jan) czy bez niej: poniżej, podpis Jan
		/// </summary>
		[Attributes.Configuration("DESCBELOW", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool DescBelow
		{
			get{ return descbelow; }
			set{ descbelow = value; }
		}


		private bool dateafter = false;
		/// <summary>
		/// Pole opcji mówiące czy data ma się znajdować po słowie akt czy przed
		/// </summary>
		[Attributes.Configuration("DATEAFTER", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool DateAfter
		{
			get{ return dateafter; }
			set{ dateafter = value; }
		}
		
		private string dateSeparator = "-";
		/// <summary>
		/// Ciąg znaków jaki będzie separatorem w dacie aktu
		/// </summary>
		[Attributes.Configuration("DATESEPARATOR", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string DateSeparator
		{
			get{ return dateSeparator; }
			set{ dateSeparator = value; }
		}


		private bool delPartText = false;
		/// <summary>
		/// Pole opcji mówiące, czy usuwać tekst z jednej strony zapytania
		/// </summary>
		[Attributes.Configuration("DELPARTEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool DelPartText
		{
			get{ return delPartText; }
			set{ delPartText = value; }
		}


		private bool delosText = false;
		/// <summary>
		/// Pole opcji mówiące, czy usuwać teksty z osoby dla osoby
		/// </summary>
		[Attributes.Configuration("DELOSTEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool DelosText
		{
			get{ return delosText; }
			set{ delosText = value; }
		}


		private bool linePerson = false;
		/// <summary>
		/// Pole opcji mówiące, czy pierwszą linię paragrafu zaczynać o osoby
		/// </summary>
		[Attributes.Configuration("LINEPERSON", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool LinePerson
		{
			get{ return linePerson; }
			set{ linePerson = value; }
		}


		private bool numberAfter = false;
		/// <summary>
		/// Pole opcji która mówi, czy wrzucić paragrafy na początku paragrafu czy opłat
		/// </summary>
		[Attributes.Configuration("NUMBERAFTER", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool NumberAfter
		{
			get{ return numberAfter; }
			set{ numberAfter = value; }
		}


		private bool spacjeWZakladkach = true;
		/// <summary>
		/// Pole opcji która mówi, czy uzupełnić nazwiska niedopełnione spacjami ptaszek(V) i zakladki( )
		/// </summary>
		[Attributes.Configuration("SPACJEWZAKLADKACH", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool SpacjeWZakladkach
		{
			get{ return spacjeWZakladkach; }
			set{ spacjeWZakladkach = value; }
		}


		private long idDefaultNot = -1;
		/// <summary>
		/// Pole opcji która mówi, jaki notariusz ma być zaproponowany przy tworzeniu aktu
		/// </summary>
		[Attributes.Configuration("IDDEFAULTNOT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.LongNumeric)]
		public long IdDefaultNot
		{
			get{ return idDefaultNot; }
			set{ idDefaultNot = value; }
		}


		private bool zaznaczajGrupyOplat = false;
		/// <summary>
		/// Pole opcji która mówi, czy zaznaczajać grupy opłat
		/// </summary>
		[Attributes.Configuration("ZAZNACZAJGRUPYOPLAT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool ZaznaczajGrupyOplat
		{
			get{ return zaznaczajGrupyOplat; }
			set{ zaznaczajGrupyOplat = value; }
		}


		private bool zaznaczarRodzajeOplat = false;
		/// <summary>
		/// Pole opcji która mówi, czy zaznaczajać rodzaje opłat
		/// </summary>
		[Attributes.Configuration("ZAZNACZAJRODZAJEOPLAT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool ZaznaczarRodzajeOplat
		{
			get{ return zaznaczarRodzajeOplat; }
			set{ zaznaczarRodzajeOplat = value; }
		}


		private bool czyscSymbole = false;
		/// <summary>
		/// Pole opcji która mówi, czy czyscić symbole rodzajow
		/// </summary>
		[Attributes.Configuration("CZYSCSYMBOLE", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Boolean)]
		public bool CzyscSymbole
		{
			get{ return czyscSymbole; }
			set{ czyscSymbole = value; }
		}


		private string notarialnaText;
		/// <summary>
		/// Tekst do wstępu do wynagrodzenia notarialnego
		/// </summary>
		[Attributes.Configuration("NOTARIALNA_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string NotarialnaText
		{
			get{ return notarialnaText; }
			set{ notarialnaText = value; }
		}


		private string vatText;
		/// <summary>
		/// Tekst do wstępu do vatu
		/// </summary>
		[Attributes.Configuration("VAT_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string VatText
		{
			get{ return vatText; }
			set{ vatText = value; }
		}


		private string sdText;
		/// <summary>
		/// Tekst do wstępu do podatku od darowizny
		/// </summary>
		[Attributes.Configuration("SD_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string SdText
		{
			get{ return sdText; }
			set{ sdText = value; }
		}


		private string pccText;
		/// <summary>
		/// Tekst do wstępu do podatku od czynności cywilnoprawnych
		/// </summary>
		[Attributes.Configuration("PCC_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PccText
		{
			get{ return pccText; }
			set{ pccText = value; }
		}


		private string sadowaText;
		/// <summary>
		/// Tekst do wstępu do oplaty sadowej
		/// </summary>
		[Attributes.Configuration("SADOWA_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string SadowaText
		{
			get{ return sadowaText; }
			set{ sadowaText = value; }
		}


		private string skarbowaText;
		/// <summary>
		/// Tekst do wstępu do oplaty skarbowej
		/// </summary>
		[Attributes.Configuration("SKARBOWA_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string SkarbowaText
		{
			get{ return skarbowaText; }
			set{ skarbowaText = value; }
		}


		private string zakwText;
		/// <summary>
		/// Tekst do wstępu do oplaty za księgi
		/// </summary>
		[Attributes.Configuration("ZAKW_TEXT", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string ZakwText
		{
			get{ return zakwText; }
			set{ zakwText = value; }
		}


		private string pNotarialnaStyl;
		/// <summary>
		/// Stylu do wstępu notarialnego dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PNOTARIALNA_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PNotarialnaStyl
		{
			get{ return pNotarialnaStyl; }
			set{ pNotarialnaStyl = value; }
		}


		private string pVatStyl;
		/// <summary>
		/// Stylu do wstępu vat dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PVAT_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PVatStyl
		{
			get{ return pVatStyl; }
			set{ pVatStyl = value; }
		}


		private string psdStyl;
		/// <summary>
		/// Stylu do wstępu sd dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PSD_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PsdStyl
		{
			get{ return psdStyl; }
			set{ psdStyl = value; }
		}

		
		private string pPccStyl;
		/// <summary>
		/// Stylu do wstępu pcc dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PPCC_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PPccStyl
		{
			get{ return pPccStyl; }
			set{ pPccStyl = value; }
		}


		private string pSadowaStyl;
		/// <summary>
		/// Stylu do wstępu sądowej dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PSADOWA_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PSadowaStyl
		{
			get{ return pSadowaStyl; }
			set{ pSadowaStyl = value; }
		}


		private string pSkarbowaStyl;
		/// <summary>
		/// Stylu do wstępu skarbowej dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PSKARBOWA_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PSkarbowaStyl
		{
			get{ return pSkarbowaStyl; }
			set{ pSkarbowaStyl = value; }
		}


		private string pZakeStyl;
		/// <summary>
		/// Stylu do wstępu zakw dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("PZAKW_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string PZakeStyl
		{
			get{ return pZakeStyl; }
			set{ pZakeStyl = value; }
		}


		private string kNotarialnaStyl;
		/// <summary>
		/// Stylu do wstępu notarialnego dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KNOTARIALNA_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KNotarialnaStyl
		{
			get{ return kNotarialnaStyl; }
			set{ kNotarialnaStyl = value; }
		}


		private string kVatStyl;
		/// <summary>
		/// Stylu do wstępu vat dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KVAT_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KVatStyl
		{
			get{ return kVatStyl; }
			set{ kVatStyl = value; }
		}


		private string kSdStyl;
		/// <summary>
		/// Stylu do wstępu sd dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KSD_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KSdStyl
		{
			get{ return kSdStyl; }
			set{ kSdStyl = value; }
		}

		
		private string kPccStyl;
		/// <summary>
		/// Stylu do wstępu pcc dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KPCC_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KPccStyl
		{
			get{ return kPccStyl; }
			set{ kPccStyl = value; }
		}


		private string kSadowaStyl;
		/// <summary>
		/// Stylu do wstępu sądowej dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KSADOWA_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KSadowaStyl
		{
			get{ return kSadowaStyl; }
			set{ kSadowaStyl = value; }
		}


		private string kSkarbowaStyl;
		/// <summary>
		/// Stylu do wstępu skarbowej dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KSKARBOWA_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KSkarbowaStyl
		{
			get{ return kSkarbowaStyl; }
			set{ kSkarbowaStyl = value; }
		}


		private string kZaKwStyl;
		/// <summary>
		/// Stylu do wstępu zakw dla poszczegulnego rozdzaju aktu
		/// </summary>
		[Attributes.Configuration("KZAKW_STYL", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string KZaKwStyl
		{
			get{ return kZaKwStyl; }
			set{ kZaKwStyl = value; }
		}


		private string oldAktImportFolder = "";
		/// <summary>
		/// Folder, z którego importowane są stare akty
		/// </summary>
		[Attributes.Configuration("OLDAKTIMPORTFFOLDER", Attributes.ConfigurationAttribute.ConfigurationType.Element, Attributes.ConfigurationAttribute.ElementType.Character)]
		public string OldAktImportFolder
		{
			get{ return oldAktImportFolder; }
			set{ oldAktImportFolder = value; }
		}

			

		/// <summary>
		/// Tworzy nowy konfigurację edytora
		/// </summary>
		public Edytor()
		{
			notarialnaText = "Za dokonanie czynności notarialnych na podstawie § 9 pkt 2 i § 12 rozporządzenia Ministra Sprawiedliwości z dnia 9.04.1991 r. w sprawie taksy notarialnej (Dz. U. nr 33, poz. 146 z późn. zm.) pobrano od aktu:";
			vatText = "Tytułem podatku VAT na podstawie  art. 18 ust. 1 ustawy z dnia 08.01.1993 r o podatku od towarów i usług oraz podatku akcyzowym  -  pobrano według stawki 22 %:";
			sdText = "podatku od darowizny nie pobrano (I grupa podatkowa) art. 16 Ustawy o podatku od spadków i darowizn (Dz.U. Nr 45 z 1983r., poz. 207 z póź.zm.)";
			pccText = "Tytułem podatku od czynności cywilnoprawnych - na podstawie art. 7. ust. 1 pkt. 8 ustawy z dnia  09.09.2000 r. o podatku od czynności cywilnoprawnych ( Dz. U.  nr 86. poz. 959) - pobrano:";
			sadowaText = "Oplata sądowa";
			skarbowaText = "na oryginale\r\n opłaty skarbowej nie pobrano załącznik do Ustawy o opłacie skarbowej z dnia 9 września 2000 roku (teks jednolity Dz. U. Nr 253 z 2004 roku poz. 2532\r\nna wypisach\r\nOpłaty    skarbowej    w    kwocie ...........................    zł  (art. 1 pkt.  1  ppkt.2 Ustawy o opłacie skarbowej z dnia 9 września 2000 roku - teks jednolity Dz. U. Nr 253 z 2004 roku poz. 2532) ";
			zakwText = "opłata za księgi.";

			pNotarialnaStyl = "-1";
			pVatStyl = "-1";
			psdStyl = "-1";
			pPccStyl = "-1";
			pSadowaStyl = "-1";
			pSkarbowaStyl = "-1";
			pZakeStyl = "-1";

			kNotarialnaStyl = "-1";
			kVatStyl = "-1";
			kSdStyl = "-1";
			kPccStyl = "-1";
			kSadowaStyl = "-1";
			kSkarbowaStyl = "-1";
			kZaKwStyl = "-1";
		}


		/// <summary>
		/// Konwertuje do postaci zrozumiałej dla człowieka
		/// </summary>
		/// <returns>Reprezentacja tekstowa</returns>
		public override string ToString()
		{
			return "Konfiguracja edytora: \n";
		}
		

		/// <summary>
		/// Tworzy konfigurację na podstawie informacji zapisanych w pliku
		/// </summary>
		/// <param name="reader">Obiekt służący do odczytu pliku</param>
		/// <returns>
		/// Obiekt edytora wypełniony informacjami z pliku
		/// </returns>
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			Edytor conf = new Edytor();

			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.EndElement)
					break;

				SetParameter(reader.Name, reader, conf);
			}

			return conf;
		}
	}

	#endregion
}
