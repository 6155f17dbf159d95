/*
 * Round-trip tests for the settings files: each test changes values held in static configuration
 * objects, writes them to disk, overwrites the in-memory values and reads them back to prove they
 * came from the file. The `finally` blocks write restored values back, because every test rewrites
 * the shared files under `SavePath`. The last test sends the same `rep.ini` content through the
 * database as a named profile and back to disk.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using FENLETEC.Classes.Configuration;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Classes in the same xUnit collection never run in parallel, so tests that rewrite the same
	/// `rep.ini` file cannot interleave.
	/// </summary>
	[Collection("rep.ini")]
	public class SettingsTests
	{
		[Fact]
		public void EdytorIniIsWrittenAndReadBack()
		{
			// The original address is kept so the `finally` block can put it back both in memory
			// and in `edytor.ini`.
			string ip = EdytorConfiguration.Edytor.Ip;
			try
			{
				EdytorConfiguration.Edytor.Ip = "127.0.0.9";
				EdytorConfiguration.WriteConfiguration(true);
				Assert.True(File.Exists(Path.Combine(EdytorConfiguration.SavePath, "edytor.ini")));
				// Clearing the address before reading means the following assert can only pass if
				// `ReadConfiguration` loaded it from the file.
				EdytorConfiguration.Edytor.Ip = "";
				EdytorConfiguration.ReadConfiguration();
				Assert.Equal("127.0.0.9", EdytorConfiguration.Edytor.Ip);
			}
			finally
			{
				EdytorConfiguration.Edytor.Ip = ip;
				EdytorConfiguration.WriteConfiguration(true);
			}
		}

		[Fact]
		public void RepIniIsWrittenAndReadBack()
		{
			try
			{
				RepertoriumConfiguration2.Repertorium.KartaTransakcji.Kurs = 4.5678;
				RepertoriumConfiguration2.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu = false;
				RepertoriumConfiguration2.Repertorium.Marginesy.Lewy = 55;
				RepertoriumConfiguration2.WriteConfiguration(true);
				Assert.True(File.Exists(Path.Combine(RepertoriumConfiguration2.SavePath, "rep.ini")));

				// Only `Kurs` is moved away from the written value, so the assert on 4.5678 shows
				// it came from the file.
				RepertoriumConfiguration2.Repertorium.KartaTransakcji.Kurs = 1;
				RepertoriumConfiguration2.ReadConfiguration();

				Assert.Equal(4.5678, RepertoriumConfiguration2.Repertorium.KartaTransakcji.Kurs);
				Assert.False(RepertoriumConfiguration2.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu);
				Assert.Equal(55, RepertoriumConfiguration2.Repertorium.Marginesy.Lewy);
			}
			finally
			{
				// Restores by assigning a new `KartaTransakcji`, that is its default values, and a
				// left margin of 100, then saves them.
				RepertoriumConfiguration2.Repertorium.KartaTransakcji = new FENLETEC.Classes.Configuration.Repertorium.KartaTransakcji();
				RepertoriumConfiguration2.Repertorium.Marginesy.Lewy = 100;
				RepertoriumConfiguration2.WriteConfiguration(true);
			}
		}

		[Fact]
		public void OlderSettingsAreSavedAndLoaded()
		{
			string path = RepertoriumConfiguration.OldEdytorPath;
			Font font = RepertoriumConfiguration.NewDocumentFont;
			try
			{
				RepertoriumConfiguration.OldEdytorPath = "/tmp/stary edytor";
				RepertoriumConfiguration.NewDocumentFont = new Font(FontFamily.GenericSerif, 10.5f, FontStyle.Bold);
				RepertoriumConfiguration.Save();
				// Both values are changed after saving, so the asserts after `Load` can only pass
				// on data read back.
				RepertoriumConfiguration.OldEdytorPath = ".";
				RepertoriumConfiguration.NewDocumentFont = new Font(FontFamily.GenericSansSerif, 8);

				RepertoriumConfiguration.Load();

				Assert.Equal("/tmp/stary edytor", RepertoriumConfiguration.OldEdytorPath);
				// The font size is compared exactly as a float: 10.5f goes in and must come back
				// unchanged.
				Assert.Equal(10.5f, RepertoriumConfiguration.NewDocumentFont.Size);
				Assert.True(RepertoriumConfiguration.NewDocumentFont.Bold);
			}
			finally
			{
				RepertoriumConfiguration.OldEdytorPath = path;
				RepertoriumConfiguration.NewDocumentFont = font;
				RepertoriumConfiguration.Save();
			}
		}

		[Fact]
		public void ProfileIsStoredInDbAndWrittenBack()
		{
			string ini = Path.Combine(RepertoriumConfiguration2.SavePath, "rep.ini");
			string back = Path.GetTempFileName();
			// Writes the current settings first, so the profile below is built from an existing
			// `rep.ini`.
			RepertoriumConfiguration2.WriteConfiguration(true);

			UstawieniaIni profil = new UstawieniaIni(ini);
			profil.Nazwa = "Profil testowy Łódź";
			profil.Tworca = "Żaneta";
			// Inside `Baza.ZInnymHaslem` the save must throw; the same save is then repeated
			// outside it and must succeed.
			Baza.ZInnymHaslem(() => Assert.ThrowsAny<Exception>(() => profil.ZapiszDoBazy()));
			profil.ZapiszDoBazy();

			string id = null;
			// Columns of the profile list: 0 holds the id as a string, 1 the name and 2 the
			// creator.
			foreach (DataRow row in UstawieniaIni.ListaUstZBD().Rows)
				if ((string)row[1] == "Profil testowy Łódź" && (string)row[2] == "Żaneta")
					id = (string)row[0];
			Assert.NotNull(id);

			// Loads the profile by its numeric id and writes it to a temporary file, which must
			// match `rep.ini` byte for byte.
			new UstawieniaIni(Convert.ToInt32(id)).ZapiszNaDysku(back);
			Assert.Equal(File.ReadAllBytes(ini), File.ReadAllBytes(back));

			// After deletion, no row of the list may carry the same id.
			UstawieniaIni.UsunZBazy(id);
			foreach (DataRow row in UstawieniaIni.ListaUstZBD().Rows)
				Assert.NotEqual(id, (string)row[0]);
			File.Delete(back);
		}
	}
}
