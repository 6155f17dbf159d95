/*
 * Tests of the AKT3 toolbar in Word, driven through the `WordAKT3` harness. The harness opens a
 * document with the given text (`\r` is Word's paragraph mark), clicks menu paths with `Kliknij`
 * and exposes the application as `App`. Dialog handlers are queued with `Odpowiedz<T>` before the
 * click that opens them, then run when that form appears. Tests that change `edytor.ini` write the
 * previous values back at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Controls.LicencjaForm;
using FENLETEC.Edytor;
using FENLETEC.Edytor.Tools;
using Microsoft.Office.Core;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Pasek AKT3: załadowanie i usunięcie, blokada licencji, Wykreskuj, Parametry, IP, O programie, zmiana dokumentu.
	/// </summary>
	[Collection("Word")]
	public class MenuTests
	{
		/// <summary>
		/// Commands that must stay disabled right after loading and after a refused registration.
		/// </summary>
		private static readonly string[] chronione = { "Data", "Notariusz", "Osoba", "Tytuł aktu", "Paragrafy", "Oplaty", "Tekst",
			"Statystyka", "Wstaw liczbę", "Wykreskuj", "Do Repertorium", "Import" };

		[Fact]
		public void ZaladowaniePaskowIUsuniecie()
		{
			WordAKT3 w = new WordAKT3("Akt\r", false);
			CommandBar pasek = w.App.CommandBars["AKT3"];
			Assert.True(pasek.Visible);
			foreach (string polecenie in chronione)
				Assert.False(pasek.Controls[polecenie].Enabled);
			Assert.True(pasek.Controls["Parametry"].Enabled);
			Assert.False(((CommandBarPopup)pasek.Controls["Parametry"]).Controls["Opcje"].Enabled);
			// Clicking a disabled command makes the harness throw `InvalidOperationException`.
			Assert.Throws<InvalidOperationException>(() => w.Kliknij("Oplaty", "PCC"));
			// The "Przekształć w tytuł" item must be enabled in each of the three context menus.
			foreach (string kontekst in new string[] { "Text", "Lists", "Spelling" })
				Assert.True(w.App.CommandBars[kontekst].Controls["Przekształć w tytuł"].Enabled);
			Assert.NotNull(Connect.AKT3doc);

			// After `Dispose` the toolbar and the context menu items are gone, and indexing a
			// missing item throws `ArgumentException`.
			w.Dispose();
			Assert.Throws<ArgumentException>(() => w.App.CommandBars["AKT3"]);
			Assert.Throws<ArgumentException>(() => w.App.CommandBars["Text"].Controls["Przekształć w osobę"]);
		}

		[Fact]
		public void RejestracjaOdmawia()
		{
			using (WordAKT3 w = new WordAKT3("Akt\r", false))
			{
				WordAKT3.Odpowiedz<About>(f => { WordAKT3.Nacisnij(f, "rejestracjaButton"); f.Close(); });
				WordAKT3.Odpowiedz<KeyTest>(f =>
				{
					WordAKT3.Kontrolka<TextBox>(f, "kluczTB").Text = "AKT3-0000-0000";
					WordAKT3.Nacisnij(f, "rejestrujButton");
					WordAKT3.Nacisnij(f, "anulujButton");
				});
				WordAKT3.Odpowiedz<Form>(f => f.Close(), f => f.GetType().Name.Contains("MessageBox"));
				w.Kliknij("Parametry", "O programie");
				// After the refused key, every protected command is still disabled.
				foreach (string polecenie in chronione)
					Assert.False(w.App.CommandBars["AKT3"].Controls[polecenie].Enabled);
			}
		}

		[Fact]
		public void Wykreskuj()
		{
			using (WordAKT3 w = new WordAKT3("Kwota \r"))
			{
				// "Kwota " is 6 characters, so a tab goes in at position 6 and the cursor ends at
				// 7, after the tab.
				w.Zaznacz("Kwota ", true);
				w.Kliknij("Wykreskuj");
				Assert.Equal("Kwota \t\r", w.Tekst);
				Assert.Equal(7, w.App.Selection.Start);
			}
		}

		[Fact]
		public void OpcjeZapisaneDoEdytorIni()
		{
			string ini = Path.Combine(EdytorConfiguration.SavePath, "edytor.ini");
			using (WordAKT3 w = new WordAKT3("Akt\r"))
			{
				WordAKT3.Odpowiedz<UstawieniaForm>(f =>
				{
					// The grid edits the live configuration object itself, so setting the property
					// directly stands for an edit in the grid.
					Assert.Same(EdytorConfiguration.Edytor, WordAKT3.Kontrolka<PropertyGrid>(f, "opcjeGrid").SelectedObject);
					EdytorConfiguration.Edytor.DateSeparator = "/";
					WordAKT3.Nacisnij(f, "zapiszButton");
				});
				w.Kliknij("Parametry", "Opcje");
				Assert.Contains("<DATESEPARATOR>/</DATESEPARATOR>", File.ReadAllText(ini));
				// Restores the separator and writes it back to `edytor.ini`.
				EdytorConfiguration.Edytor.DateSeparator = "-";
				EdytorConfiguration.WriteConfiguration(true);
			}
		}

		[Fact]
		public void KonfiguracjaIP()
		{
			// The password is set before the harness starts, and the next assert shows
			// `IpAddress.Haslo` then holds it.
			EdytorConfiguration.Edytor.Haslo = "inne-haslo";
			using (WordAKT3 w = new WordAKT3("Akt\r", false))
			{
				Assert.Equal("inne-haslo", IpAddress.Haslo);
				WordAKT3.Odpowiedz<IPForm>(f =>
				{
					Assert.Equal("127.0.0.1", f.IP);
					f.IP = "localhost";
					WordAKT3.Nacisnij(f, "okButton");
				});
				w.Kliknij("Parametry", "Konfiguracja IP");
				Assert.Equal("localhost", IpAddress.Ip);
				Assert.Contains("<IP>localhost</IP>", File.ReadAllText(Path.Combine(EdytorConfiguration.SavePath, "edytor.ini")));
			}
			// Puts the address and password back both in `IpAddress` and in the configuration,
			// then rewrites `edytor.ini`.
			IpAddress.Ip = EdytorConfiguration.Edytor.Ip = "127.0.0.1";
			IpAddress.Haslo = EdytorConfiguration.Edytor.Haslo = "";
			EdytorConfiguration.WriteConfiguration(true);
		}

		[Fact]
		public void ZmianaDokumentu()
		{
			using (WordAKT3 w = new WordAKT3("Pierwszy\r"))
			{
				w.App.AddDocument("Drugi\r");
				// After a second document is added and the change event is raised, `AKT3doc` must
				// follow the active document.
				w.App.RaiseDocumentChange();
				Assert.Same(w.App.ActiveDocument, Connect.AKT3doc.Document);
			}
		}
	}
}
