using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Starsze ustawienia repertorium (tekstowe) zapisywane w pliku rep.cfg obok biblioteki
	/// </summary>
	public sealed class RepertoriumConfiguration
	{
		#region pól statycznych

		/// <summary>
		/// Adres serwera bazy danych
		/// </summary>
		public static string IP = IpAddress.Ip;
		/// <summary>
		/// Folder starego edytora AKT, "." - brak
		/// </summary>
		public static string OldEdytorPath = ".";
		/// <summary>
		/// "0" - import przez indeks dBase starego edytora, inaczej z plików folderu dnia
		/// </summary>
		public static string NoOldBDImport = "1";
		/// <summary>
		/// "1" - importowane paragrafy poprzedzane "§ n. "
		/// </summary>
		public static string Paragrafy = "1";

		private static Font newDocumentFont = new Font("Times New Roman", 12);

		/// <summary>
		/// Czcionka treści nowej czynności
		/// </summary>
		public static Font NewDocumentFont
		{
			get { return newDocumentFont; }
			set { newDocumentFont = value; }
		}

		private static string FilePath
		{
			get { return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "rep.cfg"); }
		}

		#endregion

		private RepertoriumConfiguration() {}

		static RepertoriumConfiguration()
		{
			try
			{
				Load();
			}
			catch {}
		}

		/// <summary>
		/// Odczyt ustawień z pliku, brak pliku - ustawienia domyślne
		/// </summary>
		public static void Load()
		{
			if(!File.Exists(FilePath))
				return;

			foreach(string line in File.ReadAllLines(FilePath))
			{
				int i = line.IndexOf('=');
				if(i < 0)
					continue;

				string value = line.Substring(i + 1);
				switch(line.Substring(0, i))
				{
					case "IP":
						IP = value;
						break;
					case "OldEdytorPath":
						OldEdytorPath = value;
						break;
					case "NoOldBDImport":
						NoOldBDImport = value;
						break;
					case "Paragrafy":
						Paragrafy = value;
						break;
					case "NewDocumentFont":
						string[] font = value.Split(';');
						newDocumentFont = new Font(font[0], (float)Convertions.DoubleMToR(font[1]), (FontStyle)Convert.ToInt32(font[2]));
						break;
				}
			}
		}

		/// <summary>
		/// Zapis ustawień do pliku
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(FilePath, new string[] {
				"IP=" + IP,
				"OldEdytorPath=" + OldEdytorPath,
				"NoOldBDImport=" + NoOldBDImport,
				"Paragrafy=" + Paragrafy,
				"NewDocumentFont=" + newDocumentFont.Name + ";" + Convertions.ToStringMySql(newDocumentFont.Size) + ";" + (int)newDocumentFont.Style });
		}
	}
}
