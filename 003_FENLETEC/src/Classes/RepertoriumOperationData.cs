using System;
using System.Collections;
using System.Drawing;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Czynność repertorium: dane czynności, jej opłaty i klienci; drukuje się w 18 kolumnach repertorium
	/// </summary>
	public sealed class RepertoriumOperationData : Content
	{
		/// <summary>
		/// Rodzaj wydruku czynności
		/// </summary>
		public enum PrintType
		{
			Repertorium
		}

		/// <summary>
		/// Kolekcja opłat czynności
		/// </summary>
		public sealed class PriceDataCollection : CollectionBase
		{
			public int Add(PriceData price)
			{
				return List.Add(price);
			}
		}

		#region deklaracje

		private OperationData			data;
		private PriceDataCollection		prices;
		private ClientDataCollection	clients;
		private PrintType				type;

		public OperationData Data
		{
			get { return data; }
			set { data = value; }
		}

		public PriceDataCollection Prices
		{
			get { return prices; }
		}

		/// <summary>
		/// Strony czynności (Powiazanie_czynnosc_klient -> Klient_archiwum), czytane przy pierwszym użyciu
		/// </summary>
		public ClientDataCollection Clients
		{
			get
			{
				if(clients == null)
				{
					clients = new ClientDataCollection();
					MySQLDriverCS.MySQLDataReader reader = FENLETEC.Classes.DataBase.DataBaseEx.Query("SELECT Klient_archiwum.*, Klient_archiwum.adres " +
						"FROM Powiazanie_czynnosc_klient INNER JOIN Klient_archiwum ON Powiazanie_czynnosc_klient.id_klienta=Klient_archiwum.id_klienta " +
						"WHERE id_czynnosci='" + data.IdCzynnosci + "' ORDER BY id_powiazania");
					while(reader.Read())
						clients.Add(ClientData.Create(reader));
					reader.Close();
				}
				return clients;
			}
		}

		public PrintType Type
		{
			set { type = value; }
		}

		#endregion

		public RepertoriumOperationData()
		{
			data	= new OperationData();
			prices	= new PriceDataCollection();
			type	= PrintType.Repertorium;
		}

		public override string ToString()
		{
			string result = data.ToString() + "\n";

			foreach(PriceData price in prices)
				result += price.ToString() + "\n";

			return result;
		}

		/// <summary>
		/// Enkapsulacja czynności do listy zapytań SQL
		/// </summary>
		/// <param name="insert">true - nowa czynność, false - uaktualnienie istniejącej</param>
		/// <returns>Lista zapytań SQL</returns>
		public ICollection Save(bool insert)
		{
			ArrayList queries = insert ? data.Insert() : data.Update();

			foreach(PriceData price in prices)
				queries.Add(price.Save(insert, data.IdCzynnosci));

			return queries;
		}

		/// <summary>
		/// Zapytania SQL usuwające czynność wraz z jej opłatami i powiązaniami
		/// </summary>
		public FENLETEC.DataBase.Queries Delete()
		{
			string id = "'" + data.IdCzynnosci.ToString() + "'";
			FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

			queries.Add("DELETE FROM Czynnosc WHERE id_czynnosci=" + id);
			queries.Add("DELETE FROM Oplata WHERE id_czynnosci=" + id);
			queries.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=" + id + " OR id_wypisu=" + id);
			queries.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=" + id);
			queries.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=" + id);

			return queries;
		}

		#region wydruk

		/// <summary>
		/// Teksty kolejnych kolumn repertorium (kolumny 12 i 13 drukuje grupa czynności)
		/// </summary>
		private string[] GetTexts()
		{
			string[] texts = new string[18];

			texts[0] = Convertions.GetNumber(data.NumerRepertorium);
			if(data.NumerAktu > 0)
				texts[0] += "\n(" + data.NumerAktu + ")";
			texts[1] = data.DataCzynnosci.ToString("dd-MM-yyyy");
			texts[2] = data.Strony;
			texts[3] = data.Tresc;
			texts[12] = "";
			texts[13] = "";
			texts[14] = data.DaneFaktury;
			texts[16] = data.PotwierdzenieOdbioru;
			texts[17] = data.Uwagi;

			// opłaty - każda w osobnej linii
			for(int i = 4; i < 16; i++)
			{
				if(i > 11 && i < 15)
					continue;

				texts[i] = "";
				foreach(PriceData price in prices)
				{
					double value = 0;
					switch(i)
					{
						case 4:  value = price.WartoscPrzedmiotu; break;
						case 5:  value = price.GrupaPodatkowa; break;
						case 6:  value = price.PodatekOdSpadkowIDarowizn; break;
						case 7:  value = price.StawkaPodatku; break;
						case 8:  value = price.PodatekOdCzynnosciCywilnoPrawnych; break;
						case 9:  value = price.OplataSkarbowa; break;
						case 10: value = price.OplataSadowa; break;
						case 11: value = price.OplataZaDrukKsiegiWieczystej; break;
						case 15: value = price.WplatyNaRachunkiDysponentow; break;
					}

					if(texts[i] != "")
						texts[i] += "\n";
					if(value != 0)
						texts[i] += i == 5 ? value.ToString() : value.ToString("F");
					else if(RepertoriumConfiguration2.Repertorium.WstawZero && i != 5)
						texts[i] += 0.ToString("F");
					else
						texts[i] += " ";
				}
			}

			return texts;
		}

		/// <summary>
		/// Podział tekstu na linie mieszczące się w szerokości kolumny
		/// </summary>
		private static ArrayList GetLines(Graphics g, string text, int width)
		{
			ArrayList lines = new ArrayList();

			foreach(string paragraph in text.Split('\n'))
			{
				string line = "";
				foreach(string word in paragraph.Split(' '))
				{
					string temp = line == "" ? word : line + " " + word;
					if(line != "" && g.MeasureString(temp, GraphicObjects.Font).Width > width)
					{
						lines.Add(line);
						temp = word;
					}
					line = temp;
				}
				lines.Add(line);
			}

			return lines;
		}

		/// <summary>
		/// Funkcja rozmieszcząca czynność na stronie
		/// </summary>
		/// <param name="g">Obiekt graficzny przechowywujący informacje o stronie</param>
		/// <param name="x">Współrzędna x lewego rogu obszaru do zadrukowania</param>
		/// <param name="y">Współrzędna y lewego rogu obszaru do zadrukowania</param>
		/// <param name="width">Szerokość obszaru do zadrukowania</param>
		/// <param name="height">Wysokość obszaru do zadrukowania</param>
		/// <param name="draw">Informacja czy rysować czy tylko zwrócić wielkość do wydruku</param>
		/// <param name="odd">Strona nieparzysta - kolumny 0-4, parzysta - kolumny 5-17</param>
		/// <returns>Rozmiar który zajmuje czynność na wydruku</returns>
		public override PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd)
		{
			PrintData result = new PrintData();
			GraphicObjects.Initialize();

			// informacje o wydruku wszystkich kolumn
			if(printed == null)
			{
				printed = new PrintedDataCollection();
				for(int i = 0; i < 18; i++)
					printed[i] = new PrintedData();
			}

			string[] texts = GetTexts();
			float lineHeight = Convertions.RealFontSize(g, GraphicObjects.Font, "W").Height;
			int maxLines = (int)(height / lineHeight);
			int printedLines = 0;
			int tempX = x;

			for(int i = (odd ? 0 : 5); i < (odd ? 5 : 18); i++)
			{
				if(i != 12 && i != 13 && !printed[i].IsWhole)
				{
					ArrayList lines = GetLines(g, texts[i], widths[i]);
					int count = Math.Min(lines.Count - printed[i].Lines, maxLines);

					if(draw)
					{
						string text = "";
						for(int j = printed[i].Lines; j < printed[i].Lines + count; j++)
							text += (string)lines[j] + "\n";

						g.DrawString(text, GraphicObjects.Font, GraphicObjects.Brush,
							new RectangleF(tempX, y, widths[i], count * lineHeight + 1),
							(i > 3 && i < 12) || i == 15 ? GraphicObjects.TopRight : GraphicObjects.TopLeft);
					}

					printed[i].Lines += count;
					printed[i].IsWhole = printed[i].Lines >= lines.Count;
					if(!printed[i].IsWhole)
						result.IsWhole = false;
					printedLines = Math.Max(printedLines, count);
				}

				tempX += widths[i];
			}

			whole = result.IsWhole;
			size = new SizeF(tempX - x, printedLines * lineHeight);
			result.PrintedSize = size;
			result.PrintedLines = printedLines;
			result.NewPage = !result.IsWhole;

			return result;
		}

		/// <summary>
		/// Rozmiar całej czynności na wydruku
		/// </summary>
		/// <param name="g">Obiekt graficzny przechowywujący informacje o stronie</param>
		/// <param name="height">Wysokość obszaru do zadrukowania</param>
		public override SizeF GetPrintSize(Graphics g, int height)
		{
			string[] texts = GetTexts();
			int lines = 0;
			int width = 0;

			for(int i = 0; i < 18; i++)
			{
				if(i != 12 && i != 13)
					lines = Math.Max(lines, GetLines(g, texts[i], widths[i]).Count);
				width += widths[i];
			}

			return new SizeF(width, lines * Convertions.RealFontSize(g, GraphicObjects.Font, "W").Height);
		}

		#endregion
	}
}
