/*
 * Keeps one process-wide Edytor settings object and loads or saves it as XML in edytor.ini, in the
 * folder of the executing assembly. The static constructor reads the file on first use of the
 * class. If that read throws, it tries to write the current defaults and ignores any second
 * failure. The loaded flag makes WriteConfiguration(false) refuse to run until a read has finished
 * or a forced write has set the flag.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using FENLETEC.Classes.Configuration.Edytor;

namespace FENLETEC.Classes.Configuration
{
	public sealed class EdytorConfiguration
	{
		#region pól statycznych

		private static string mSavePath = "";
		private static Edytor.Edytor edytor = new Edytor.Edytor();
		private static bool loaded = false;

		public static string SavePath
		{
			get
			{
				// An empty string means the path is not computed yet; the first access stores the
				// assembly's folder and every later call returns it.
				if(mSavePath == "")
				{
					mSavePath = Assembly.GetExecutingAssembly().Location;
					mSavePath = Path.GetDirectoryName(mSavePath);
				}
				return mSavePath;
			}
		}

		public static Edytor.Edytor Edytor
		{
			get{return edytor;}
			set{edytor = value;}
		}

		#endregion

		#region konstruktorów

		private EdytorConfiguration() {}

		static EdytorConfiguration()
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

		public static void ReadConfiguration(string path)
		{
			try
			{
				// A missing file still sets loaded, leaving the current Edytor values in place so
				// they can be saved later.
				if(File.Exists(path))
				{
					XmlTextReader reader = new XmlTextReader(path);
					// With the resolver cleared, external entity or DTD references in the file are
					// not fetched.
					reader.XmlResolver = null;
					while(reader.Read())
					{
						// Each AKT3EDYTOR element replaces edytor with the object its
						// ReadConfiguration returns, so if there are several the last one wins.
						if(reader.NodeType == XmlNodeType.Element && reader.Name == "AKT3EDYTOR")
							edytor = (Edytor.Edytor)edytor.ReadConfiguration(reader);
					}
					reader.Close();
					loaded = true;
				}
				else
					loaded = true;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static void ReadConfiguration()
		{
			ReadConfiguration(Path.Combine(SavePath, "edytor.ini"));
		}

		#endregion

		#region metody zapisu danych konfiguracyjnych

		public static void WriteConfiguration(bool anyway)
		{
			// Only an unforced write is blocked; the static constructor passes true so it can
			// create the file before anything has been read.
			if(!anyway && !loaded)
				throw new Exception("EdytorConfiguration: Dane konfiguracyjne muszą być odczytane z pliku, dopiero " +
					"później mogą być zapisane do pliku");

			try
			{
				// Setting loaded here lets later unforced writes proceed.
				loaded = true;
				string sciezka = Path.Combine(SavePath, "edytor.ini");

				XmlTextWriter writer = new XmlTextWriter(sciezka, null);
				writer.Formatting = Formatting.Indented;

				writer.WriteStartDocument(true);
				writer.WriteStartElement("AKT3EDYTOR");
				edytor.WriteConfiguration(writer);
				// WriteEndDocument also closes the AKT3EDYTOR element and any element Edytor
				// leaves open.
				writer.WriteEndDocument();

				writer.Flush();
				writer.Close();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static void WriteConfiguration()
		{
			try
			{
				WriteConfiguration(false);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion
	}
}
