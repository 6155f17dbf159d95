/*
 * Keeps one static Repertorium settings tree and stores it as XML in rep.ini, in the folder of the
 * executing assembly. The static constructor tries to read the file. If reading throws, it writes
 * the current default tree with anyway set to true and ignores any failure of that write too.
 * ReadConfiguration sets loaded only when the file exists. Until then, WriteConfiguration refuses
 * an unforced write.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;

namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Ustawienia repertorium zapisywane w pliku rep.ini obok biblioteki
	/// </summary>
	public sealed class RepertoriumConfiguration2
	{
		#region pól statycznych

		private static string mSavePath = "";
		private static Repertorium.Repertorium repertorium = new Repertorium.Repertorium();
		private static bool loaded = false;

		public static string SavePath
		{
			get
			{
				// An empty string means the path is not resolved yet. The assembly folder is
				// looked up on first access and cached.
				if(mSavePath == "")
					mSavePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				return mSavePath;
			}
		}

		public static Repertorium.Repertorium Repertorium
		{
			get{return repertorium;}
		}

		#endregion

		#region konstruktorów

		private RepertoriumConfiguration2() {}

		static RepertoriumConfiguration2()
		{
			try
			{
				ReadConfiguration();
			}
			catch
			{
				try
				{
					WriteConfiguration(true);
				}
				catch {}
			}
		}

		#endregion

		#region metody odczytu danych konfiguracyjnych

		public static void ReadConfiguration()
		{
			string path = Path.Combine(SavePath, "rep.ini");
			// A missing file is not an error. The defaults stay and loaded stays false, so a later
			// WriteConfiguration(false) throws.
			if(File.Exists(path))
			{
				XmlTextReader reader = new XmlTextReader(path);
				// With no resolver, external DTDs or entities referenced by the file are not
				// fetched.
				reader.XmlResolver = null;
				try
				{
					while(reader.Read())
					{
						// Each matching element replaces the tree with the object that
						// ReadConfiguration returns. If there are several such elements, the last
						// one wins.
						if(reader.NodeType == XmlNodeType.Element && reader.Name == "AKT3REPERTORIUM")
							repertorium = (Repertorium.Repertorium)repertorium.ReadConfiguration(reader);
					}
				}
				finally
				{
					reader.Close();
				}
				loaded = true;
			}
		}

		#endregion

		#region metody zapisu danych konfiguracyjnych

		public static void WriteConfiguration(bool anyway)
		{
			if(!anyway && !loaded)
				throw new Exception("RepertoriumConfiguration2: Dane konfiguracyjne muszą być odczytane z pliku, dopiero " +
					"później mogą być zapisane do pliku");

			// A forced write also counts as loaded, so later unforced writes are allowed.
			loaded = true;

			XmlTextWriter writer = new XmlTextWriter(Path.Combine(SavePath, "rep.ini"), null);
			writer.Formatting = Formatting.Indented;

			// WriteEndDocument closes the still-open AKT3REPERTORIUM element, so no
			// WriteEndElement is needed.
			writer.WriteStartDocument(true);
			writer.WriteStartElement("AKT3REPERTORIUM");
			repertorium.WriteConfiguration(writer);
			writer.WriteEndDocument();

			writer.Flush();
			writer.Close();
		}

		#endregion
	}
}
