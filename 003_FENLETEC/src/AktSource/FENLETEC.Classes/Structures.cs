namespace FENLETEC.Classes
{
	#region Enumy

	/// <summary>
	/// Rodzaje wykresów
	/// </summary>
	public enum BalanceSheetType {Repertorium, Skorowidz, SD, PCC, SDPCC, UG, OS, ODKW, MsNot, DayBalance, MonthBalance, YearBalance, OtherBalance}


	/// <summary>
	/// Dostepne odstępy miedzy wierszami
	/// </summary>
	public enum OdstepMiedzyWierszamiType{Maly = 2, Sredni = 3, Duzy = 4};


	/// <summary>
	/// Typ akapitu
	/// </summary>
	public enum RodzajAkapituEnum {Data = 68, Text = 84, Paragraf = 80, Osoba = 79, Oplata = 76, Naglowek = 71, Stopka = 83, Faktura = 70, Koniec = 75, Nirznany = 78}


	/// <summary>
	/// Wyrownanie rozdzielone w akapicie gorazo każdorazowo do formularza
	/// </summary>
	public enum WyrownanieAkapituType {DoLewej = 70, DoPrawej = 71, Centralnie = 72, Justowanie = 73, DoLewejZKreskowaniem = 74}


	/// <summary>
	/// Stawka vat
	/// </summary>
	public enum StawkaVATType {Zwolniony = 0, St0 = 1, St7 = 2, St22 = 3}


	/// <summary>
	/// Rodzajie opłat używane w akcie notarialnym
	/// </summary>
	public enum RodzajOplatyType {OplataSadowa = 0, PodatekOdDarowizny = 1, OplataSkarbowa = 2, WynagrodzenieNotariusza = 3, OplataZaKW = 4, PodatekVAT = 5, WynagrodzenieBrutto = 6, OplataZaWypisy = 7, SumaOplat = 8, PCC = 9}
	

	/// <summary>
	/// Style w jakich można wyświetlić osobę
	/// </summary>
	public enum FormatOsobyEnum{NazwiskoZPrzodu = 0, ImieZPrzodu = 1}


	/// <summary>
	/// Style w jakich można wyświetlić datę
	/// </summary>
	public enum FormatDatyEnum{yyyyMMddText, ddMMyyyyText, MMddyyyyText, TextyyyyMMdd, TextddMMyyyy, TextMMddyyyy}


	/// <summary>
	/// Formatowanie numeru paragrafu na oświadczeniach w akcie notarialnym
	/// </summary>
	public enum FormatParagrafuEnum {S1PoLewej = 0, Paragraf1PoLewej = 1, S1Centralnie = 2, Paragraf1Centralnie = 3, ParagrafPierwszyCentralnie = 4, BezParagrafow = 5}


	/// <summary>
	/// Podmiot którego dotyczą dane atrybuty w akcie notarialnym
	/// </summary>
	public enum AtrybutOsobyType {Nieokreslony, PWD, PWJD, B}
	#endregion


	#region Linie i Stemple

	/// <summary>
	/// Struktura opisująca współrzędne pól z danymi klienta.
	/// </summary>
	public struct klientWspPol
	{
		/// <summary>
		/// Współrzędne dla imienia
		/// </summary>
		public wspX1X2
			imie;

		/// <summary>
		/// Współrzędne dla Nazwisko
		/// </summary>
		public wspX1X2
			nazwisko;


		/// <summary>
		/// Współrzędne dla Nazwa
		/// </summary>
		public wspX1X2
			nazwa;

		/// <summary>
		/// Współrzędne dla pesela
		/// </summary>
		public wspX1X2
			pesel;

		/// <summary>
		/// Współrzędne dla numeru NIP
		/// </summary>
		public wspX1X2
			nip;

		/// <summary>
		/// Współrzędne dla numeru REGON
		/// </summary>
		public wspX1X2
			regon;

		/// <summary>
		/// Współrzędne dla numeru nrDokumentu
		/// </summary>
		public wspX1X2
			nrDokumentu;

		/// <summary>
		/// Wspólrzędne dla ulicy
		/// </summary>
		public wspX1X2
			ulica;

		/// <summary>
		/// Wspólrzędne dla numery domu
		/// </summary>
		public wspX1X2
			nrDomu;

		/// <summary>
		/// Wspólrzędne dla numery lokalu
		/// </summary>
		public wspX1X2
			nrLokalu;

		/// <summary>
		/// Wspólrzędne dla kodu pocztowego
		/// </summary>
		public wspX1X2
			kod;

		/// <summary>
		/// Wspólrzędne dla miejscowości
		/// </summary>
		public wspX1X2
			miejscowosc;
	};
	#endregion
}
