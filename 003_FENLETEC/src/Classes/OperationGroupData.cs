using System;
using System.Collections;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Klasa grupy czynności repertorium
	/// </summary>
	public sealed class OperationGroupData : Content, IEnumerable
	{
		/// <summary>
		/// Obiekt przechowywujący czynnosci repertorium
		/// </summary>
		private RepertoriumOperations		operations;

		/// <summary>
		/// Inforamcja o wysokości opłaty za akt w bazie danych
		/// </summary>
		private	double						kwota;
		/// <summary>
		/// Inforamcja o wysokości opłat w bazie danych
		/// </summary>
		private	double						razem;
		/// <summary>
		/// Id rodziny opłat
		/// </summary>
		private long						rodzina;

		/// <summary>
		/// Indexator kolekcji czynności repertorium
		/// </summary>
		public RepertoriumOperationData this [int index]
		{
			get
			{
				return this.operations[index];
			}
			set
			{
				this.operations[index] = value;
			}
		}

		/// <summary>
		/// Obiekt przechowywujący czynnosci repertorium
		/// </summary>
		public RepertoriumOperations Operations
		{
			get
			{
				return this.operations;
			}
		}
		/// <summary>
		/// Id rodziny opłat
		/// </summary>
		public long	RodzinaOplat
		{
			get
			{
				return this.rodzina;
			}
			set
			{
				this.rodzina = value;
			}
		}

		/// <summary>
		/// Liczba czynności
		/// </summary>
		public int Count
		{
			get
			{
				return this.operations.Count;
			}
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public OperationGroupData()
		{
			// inicjalizacja danych
			this.rodzina		= 0;
			this.kwota			= 0;
			this.razem			= 0;

			// kolekcja czynnosci
			this.operations = new RepertoriumOperations();
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="rodzina">Id rodziny opłat</param>
		public OperationGroupData(long rodzina)
		{
			// Id rodziny opłat
			this.rodzina = rodzina;
			// inicjalizacja danych
			this.kwota			= 0;
			this.razem			= 0;

			// kolekcja czynnosci
			this.operations = new RepertoriumOperations();
		}

		/// <summary>
		/// Dodaje czynność do istniejącej grupy
		/// </summary>
		/// <param name="operation">Czynność do dodania</param>
		public void Add(RepertoriumOperationData operation)
		{
			this.operations.Add(operation);
		}

		/// <summary>
		/// Udostepnienie kolekcji
		/// </summary>
		/// <returns>Obiekt przeglądający kolekcję czynności</returns>
		public IEnumerator GetEnumerator()
		{
			return this.operations.GetEnumerator();
		}

		/// <summary>
		/// Zrzut obiektu w postaci tekstowej
		/// </summary>
		/// <returns>Zrzut obiektu w postaci tekstowej</returns>
		public override String ToString()
		{
			String result = "Grupa czynności:\n\n";
			
			foreach(RepertoriumOperationData data in this.operations)
				result += data.ToString() + "\n";

			return result;
		}

		/// <summary>
		/// Enkapsulacja czynności do listy zapytań SQL, używana przy zapisie danych do bazy danych
		/// </summary>
		/// <returns>Lista zapytań SQL</returns>
		public ArrayList Save()
		{
			ArrayList queries = new ArrayList();

			// Save passes true and Update passes false to the operation's Save. Queries keep the
			// order of the operations.
			foreach(RepertoriumOperationData data in this.operations)
			{
				// uaktualnienie danych w bazie danych
				queries.AddRange(data.Save(true));
			}

			return queries;
		}
		/// <summary>
		/// Enkapsulacja czynności do listy zapytań SQL, używana przy uaktualnieniu danych w bazie danych
		/// </summary>
		/// <returns>Lista zapytań SQL</returns>
		public ArrayList Update()
		{
			// zapytania
			ArrayList queries = new ArrayList();

			foreach(RepertoriumOperationData data in this.operations)
			{
				// uaktualnienie danych w bazie danych
				queries.AddRange(data.Save(false));
			}

			return queries;
		}
		/// <summary>
		/// Enkapsulacja czynności do listy zapytań SQL, używana przy usuwaniu danych z bazy danych
		/// </summary>
		/// <returns>Lista zapytań SQL</returns>
		public FENLETEC.DataBase.Queries Delete()
		{
			FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

			foreach(RepertoriumOperationData data in this.operations)
				queries.AddRange(data.Delete());

			return queries;
		}

		/// <summary>
		/// Inicjalizacja opłat za czynności
		/// </summary>
		private void InitializeKwotaAndRazem()
		{
			this.kwota = 0;
			this.razem = 0;

			foreach(RepertoriumOperationData data in this.operations)
			{
				foreach(PriceData price in data.Prices)
				{
					// This uses the same split as the daily balance: kwota counts only the notary
					// fee and VAT, and razem adds the five other charges to them. A fee of 200
					// with VAT 46 and stamp duty 19 gives kwota 246 and razem 265.
					this.kwota += price.WynagrodzenieNotariusza + price.PodatekVat;

					this.razem	+=	price.PodatekOdSpadkowIDarowizn +
									price.PodatekOdCzynnosciCywilnoPrawnych +
									price.OplataSkarbowa +
									price.OplataSadowa +
									price.OplataZaDrukKsiegiWieczystej +
									price.WynagrodzenieNotariusza +
									price.PodatekVat;
				}
			}
			
		}
		/// <summary>
		/// Pobranie opłaty "Za akt" w postaci sformatowanego do wydruku Stringa
		/// </summary>
		/// <returns>Sformatowana kwota</returns>
		public String GetKwota()
		{
			// Totals are recomputed on every call, so they follow price changes made after
			// construction.
			this.InitializeKwotaAndRazem();

			// A zero total prints as an empty cell. Otherwise "F" uses the current culture's
			// default number of decimals and its separator.
			if(this.kwota != 0)
				return this.kwota.ToString("F");

			return "";
		}
		/// <summary>
		/// Pobranie sumy opłat w postaci sformatowanego do wydruku Stringa
		/// </summary>
		/// <returns>Sformatowana suma</returns>
		public String GetRazem()
		{
			this.InitializeKwotaAndRazem();

			if(this.razem != 0)
				return this.razem.ToString("F");

			return "";
		}

		/// <summary>
		/// Funkcja rozmieszcząca monolit na stronie
		/// </summary>
		/// <param name="g">Obiekt graficzny przechowywujący informacje o stronie</param>
		/// <param name="x">Współrzędna x lewego rogu obszaru do zadrukowania</param>
		/// <param name="y">Współrzędna y lewego rogu obszaru do zadrukowania</param>
		/// <param name="width">Szerokość obszaru do zadrukowania</param>
		/// <param name="height">Wysokość obszaru do zadrukowania</param>
		/// <param name="draw">Informacja czy rysować czy tylko zwrócić wielkość monolitu do wydruku</param>
		/// <param name="odd">Informacja o parzystości strony, potrzebna do właściwego umieszczenia dodatkowych obrazów</param>
		/// <returns>Rozmiar który zajmuje monolit na wydruku</returns>
		public override PrintData Print(System.Drawing.Graphics g, int x, int y, int width, int height, bool draw, bool odd)
		{
			// wynikowy obiekt zawierajacy informację o rozmiarze wydruku
			PrintData result = new PrintData();
			// zmienna przechowywująca aktualną współrzędną
			int resultY = y;

			// sprawdzenie czy zostały zainicjalizowane dane o wydruku
			if(printed == null)
			{
				// printed[0] and printed[1] record whether kwota and razem were drawn, so a group
				// continued on a later page does not draw them again.
				printed = new PrintedDataCollection();
				printed[0] = new PrintedData();
				printed[1] = new PrintedData();
			}

			// zmienne pomocnicze
			int tempX;

			// informacja czy wydrukować tylko daty czy wszystko
			bool printOnlyDate	= false;

			// wydrukowanie kolejnych czynności
			for(int i = 0; i < this.operations.Count; i++)
			{
				printOnlyDate	= true;
				RepertoriumOperationData operationData = this.operations[i];

				// sprawdzenie czy dana czynność była już wcześniej wydrukowana
				if(operationData.printed != null)
				{
					if(odd)
					{
						// With odd set, the page holds columns 0 to 4; otherwise it holds columns
						// 5 to 17. An operation whose columns on this page were all printed whole
						// before needs only its date row.
						for(int j = 0; j < 5; j++)
						{
							if(!operationData.printed[j].IsWhole)
							{
								printOnlyDate = false;
								break;
							}
						}
					}
					else
					{
						for(int j = 5; j < 18; j++)
						{
							if(!operationData.printed[j].IsWhole)
							{
								printOnlyDate = false;
								break;
							}
						}
					}
				}
				else
					printOnlyDate = false;

				// generacja danych do wydruku
				// informacja określająca, że czynności mają być wydrukowane na 
				// stronach repertorium
				operationData.Type = RepertoriumOperationData.PrintType.Repertorium;
				// informacja o szerokościach poszczególnych pól
				operationData.Widths = widths;
				// wydruk czynności
				PrintData printData = operationData.Print(g, x, resultY, width, height, draw, odd);

				// sprawdzenie czy w danej czynności mają być drukowane wszystkie pola czy
				// tylko pole z datą czynności
				if(printOnlyDate && this.operations.Count > 1)
				{
					// The height is zeroed only when the group has more than one operation, so a
					// lone operation still takes its full space.
					printData.PrintedSize = new System.Drawing.SizeF(printData.PrintedSize.Width, 0);
				}

				int fromI, toI;
				if(odd)
				{
					fromI = 0;
					toI = 5;
				}
				else
				{
					fromI = 5;
					toI = 18;
				}

				// współrzędna na osi x od której mają się zaczynać obramowania prostokątów
				tempX = x;
				// zmiana rozmiaru wydruku
				result.PrintedSize = new System.Drawing.SizeF(result.PrintedSize.Width, result.PrintedSize.Height + printData.PrintedSize.Height);
				// uaktualnienie dlugosci ostatniej kolumny
				if(this.operations.Count > 1 && i == this.operations.Count - 1)
				{
					// sprawdzenie czy wszystkie rozmiary się zgadzają, 
					// tzn czy rozmiar ostatniej kolumny tak samo jak reszta 
					// obejmuje wszystkie kolumny które zajmuje operacja
					if(resultY + printData.PrintedSize.ToSize().Height - y != result.PrintedSize.Height)
					{
						// ToSize truncates, so the float sum of heights can drift from the integer
						// rows actually advanced, and the last operation corrects it. Heights of
						// 10.6 and 10.6 sum to 21.2 but advance resultY by 20, so 1.2 is taken
						// off.
						result.PrintedSize = new System.Drawing.SizeF(result.PrintedSize.Width, result.PrintedSize.Height +(resultY + printData.PrintedSize.ToSize().Height - y - result.PrintedSize.Height));
					}
				}
				// wydruk obramowania czynności
				for(int j = fromI; j < toI; j++)
				{
					// Columns 12 and 13 are framed once for the whole group further below, where
					// its totals are printed.
					if(j != 12 && j != 13)
					{
						if(draw)
							g.DrawRectangle(GraphicObjects.Pen, tempX, resultY, widths[j], printData.PrintedSize.ToSize().Height);
					}

					tempX += widths[j];
				}

				resultY += printData.PrintedSize.ToSize().Height;

				// sprawdzenie czy nie trzeba wydrukować czynności na następnej stronie
				// dodatkowo zostawiamy miejsce na głowe dla sumy opłat na całą rodzinę opłat
				if(!printData.IsWhole			||
					!operationData.IsWhole		||
					resultY + 10 >= y + height)
				{
					result.NewPage = true;
					result.IsWhole = false;
					break;
				}
			}

			// wydrukowanie opłat na końcu grupy czynności
			if(odd == false && height > 0)		// sprawdzenie czy jest to szerokość ostatniej kolumny
			{
				// współrzędna x lewego górnego punktu grupy
				tempX = x;

				// The sum of widths 5 to 11 gives the left edge of column 12.
				for(int i = 5; i < 12; i++)
					tempX += widths[i];

				if(printed[0].IsWhole == false)
				{
					// wydruk opłaty za akt
					if(draw)
						g.DrawString(this.GetKwota(), GraphicObjects.Font, GraphicObjects.Brush, new System.Drawing.RectangleF(tempX, y, widths[12], result.PrintedSize.ToSize().Height), GraphicObjects.TopRight);

					printed[0].IsWhole = true;
				}

				// The frames are drawn on every pass, even after the amounts themselves were
				// printed.
				if(draw)
					g.DrawRectangle(GraphicObjects.Pen, tempX, y, widths[12], resultY - y);

				tempX += widths[12];

				if(printed[1].IsWhole == false)
				{
					// wydruk sumy opłat
					if(draw)
						g.DrawString(this.GetRazem(), GraphicObjects.Font, GraphicObjects.Brush, new System.Drawing.RectangleF(tempX, y, widths[13], result.PrintedSize.ToSize().Height), GraphicObjects.TopRight);

					printed[1].IsWhole = true;
				}

				if(draw)
					g.DrawRectangle(GraphicObjects.Pen, tempX, y, widths[13], resultY - y);
			}

			return result;
		}

		/// <summary>
		/// Dająca rozmiar monolitu w danych warunkach
		/// </summary>
		/// <param name="g">Obiekt graficzny przechowywujący informacje o stronie</param>
		/// <param name="height">Wysokość obszaru do zadrukowania</param>
		/// <returns>Rozmiar</returns>
		public override System.Drawing.SizeF GetPrintSize(System.Drawing.Graphics g, int height)
		{
			// rozmiar czynności nie jest istotny, bo zawsze powinny
			// mieścić się na stronie
			return new System.Drawing.SizeF(0,0);
		}
	}
}
