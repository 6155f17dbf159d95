/*
 * UI tests for the deed-editing controls: each test builds its data, shows a control through
 * `Kontrolki.Pokaz`, finds child controls by name with `Kontrolki.Znajdz` and drives them. Results
 * are then checked on the control or in the database through `Baza.Jeden`. Rows inserted with
 * fixed ids such as 8801, and deeds created by an import, are removed in `finally` blocks. A
 * `Komunikaty` instance collects message titles. Every title a test expects must be asserted and
 * cleared, because `Dispose` fails the test if any are left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Repertorium;
using FENLETEC.Controls.Shared;
using Xunit;

namespace AKT3.Tests
{
	/// <summary>
	/// Edycja czynności: strony, rodzaje statystyczne, opłata, klient, import ze starego edytora.
	/// </summary>
	[Collection("Kontrolki")]
	public class EdycjaTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each test, so every test gets its own
		/// collector.
		/// </summary>
		private readonly Komunikaty komunikaty = new Komunikaty();

		public void Dispose()
		{
			komunikaty.Dispose();
			// Runs after each test: titles left in the collector, asserted or not, fail that test.
			Assert.Empty(komunikaty.Tytuly);
		}

		[Fact]
		public void PartiesOfDeedAreListedAndSavedToClientBase()
		{
			CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
			KlientArchiwum strona = new KlientArchiwum();
			strona.Imie = "Zenon";
			strona.Nazwisko = "KONTROLNY";
			czynnosc.Klienci.Add(strona);
			czynnosc.Dane.Tresc = "Umowa darowizny";
			OperationDetails szczegoly = new OperationDetails();
			szczegoly.Czynnosc = czynnosc;
			try
			{
				using (Kontrolki.Pokaz(szczegoly))
				{
					ListView strony = Kontrolki.Znajdz<ListView>(szczegoly, "strony");
					// Sub-item 2 of a party row holds the surname.
					Assert.Equal("KONTROLNY", strony.Items[0].SubItems[2].Text);
					strony.Items[0].Selected = true;
					Kontrolki.Znajdz<Button>(szczegoly, "SaveSideToDataBaseButton").PerformClick();
				}
				Assert.Equal(new[] { "Zapis danych" }, komunikaty.Tytuly);
				// Cleared once checked, so the check in `Dispose` passes.
				komunikaty.Tytuly.Clear();
				Assert.Equal("Zenon", Baza.Jeden("SELECT imie FROM Klient WHERE nazwisko='KONTROLNY'"));
			}
			finally
			{
				// Cleanup matches the party by its test surname, so it also removes a row saved by
				// a partly finished run.
				DataBaseEx.Query("DELETE FROM Klient WHERE nazwisko='KONTROLNY'");
			}
		}

		[Fact]
		public void StatisticalKindsAreTickedAndReadBack()
		{
			// Two kinds are inserted: id 8801 with number 881 and id 8802 with number 882; the
			// deed already carries 881.
			DataBaseEx.Query("INSERT INTO Rodzaj VALUES (8801, 881, 'Umowa kontrolna', 1), (8802, 882, 'Darowizna kontrolna', 1)");
			try
			{
				CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
				czynnosc.Rodzaje.Add(new Rodzaj(8801, 881, "Umowa kontrolna", StatusRodzaju.Typ.AKTYWNY, true));
				OperationTypes typy = new OperationTypes();
				typy.Rodzaje = czynnosc.Rodzaje;
				using (Kontrolki.Pokaz(typy))
				{
					// Number 882 is ticked in both lists. Expected result: the main statistic
					// stays 881, the others are {882}, and `Rodzaje` holds 881 then 882.
					foreach (CheckedListBox lista in new[] { Kontrolki.Znajdz<CheckedListBox>(typy, "types"), Kontrolki.Znajdz<CheckedListBox>(typy, "types2") })
						for (int i = 0; i < lista.Items.Count; i++)
							if (((Rodzaj)lista.Items[i]).Numer == 882)
								lista.SetItemChecked(i, true);

					Assert.Equal(881, typy.StatystykaGl);
					Assert.Equal(new[] { 882 }, typy.StatystykiInne);
					Assert.Equal(new long[] { 881, 882 }, typy.Rodzaje.Cast<Rodzaj>().Select(r => r.Numer));
				}
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Rodzaj WHERE id_rodzaju IN (8801, 8802)");
			}
		}

		[Fact]
		public void FeeDialogAddsVatAndReportsTheSum()
		{
			FENLETEC.Classes.DataBase.Oplata oplata = new FENLETEC.Classes.DataBase.Oplata();
			double suma = 0;
			PricesForm.ZmianaSumyKontrolnejEventHandler sumy = (s, e) => suma = e.NewCzynnoscValue;
			PricesForm.OnSumaChange += sumy;
			PricesForm ceny = new PricesForm();
			ceny.Czynnosc = new CzynnoscRepertoriumZWypisami();
			ceny.Oplata = oplata;

			// Typing the fee triggers the calculation: 1000 fee, 220 VAT (22%) and a reported sum
			// of 1000 + 220 = 1220, compared to 6 decimal places.
			Kontrolki.Znajdz<TextBox>(ceny, "wynagrodzenie").Text = "1000";
			PricesForm.OnSumaChange -= sumy;

			Assert.Equal(1000, oplata.WynagrodzenieNotariusza);
			Assert.Equal(220, oplata.PodatekVAT, 6);
			Assert.Equal(1220, suma, 6);
		}

		[Fact]
		public void ClientIsFoundWhileTypingEditedAndSaved()
		{
			// Test client with id 8801 and surname KONTROLNY, removed in `finally`.
			DataBaseEx.Query("INSERT INTO Klient (id_klienta, typ, imie, nazwisko, rodzaj) VALUES (8801, '01', 'Zenon', 'KONTROLNY', 1)");
			try
			{
				using (KlientForm26 okno = new KlientForm26())
				{
					okno.Show();
					// Only part of the surname is typed; `Single` below requires exactly one
					// listed match.
					Kontrolki.Znajdz<TextBox>(okno, "nazwiskoT").Text = "KONTROL";
					ListView lista = Kontrolki.Znajdz<ListView>(okno, "klienciListView");
					Assert.Equal("KONTROLNY", lista.Items.Cast<ListViewItem>().Single().Text);
					lista.Items[0].Selected = true;
					// `OnItemActivate` is protected on `ListView`, so it is raised through
					// `Kontrolki.Wywolaj` to load the selected client into the edit fields.
					Kontrolki.Wywolaj(lista, "OnItemActivate", EventArgs.Empty);
					Assert.Equal("Zenon", Kontrolki.Znajdz<TextBox>(okno, "imieTB").Text);

					Kontrolki.Znajdz<TextBox>(okno, "ulicaT").Text = "Kontrolna";
					Kontrolki.Znajdz<Button>(okno, "BtKlientUpdateDB").PerformClick();
				}
				Assert.Equal("Kontrolna", Baza.Jeden("SELECT ulica FROM Klient WHERE id_klienta=8801"));
				// Building the form inside `Baza.ZInnymHaslem` must throw and leave exactly one
				// `Błąd` title.
				Baza.ZInnymHaslem(() => Assert.ThrowsAny<Exception>(() => new KlientForm26()));
				Assert.Equal(new[] { "Błąd" }, komunikaty.Tytuly);
				komunikaty.Tytuly.Clear();
			}
			finally
			{
				DataBaseEx.Query("DELETE FROM Klient WHERE id_klienta=8801");
			}
		}

		// Plik starego edytora AKT w wersji 7: tytuł, osoba, paragraf.
		private static string Akt()
		{
			// The unique name keeps parallel runs apart. The full path is later used as a `LIKE`
			// prefix of `numer_repertorium` to find the imported deed.
			string plik = Path.Combine(Path.GetTempPath(), "akt3-kontrolki-" + Guid.NewGuid().ToString("N") + ".not");
			using (BinaryWriter w = new BinaryWriter(File.Create(plik)))
			{
				// 18 zero bytes, then the version byte.
				w.Write(new byte[18]);
				w.Write((byte)7);
				// The items are written in this order: markers as chars, texts as strings, and raw
				// byte arrays as they stand.
				foreach (object o in new object[] { 'T', "Umowa darowizny", 'O', "zam. Krakow", "Jan KOWALSKI", new byte[40], 'P', "Darczynca daruje lokal.", new byte[] { 1, 0, 0 } })
				{
					if (o is char)
					{
						// Each marker takes 50 bytes: the char as one byte followed by 49 zero
						// bytes.
						w.Write((byte)(char)o);
						w.Write(new byte[49]);
					}
					else if (o is string)
					{
						// A little-endian `ushort` length comes before the text. With ASCII
						// encoding the length equals the byte count, which is why the texts carry
						// no Polish letters.
						w.Write((ushort)((string)o).Length);
						w.Write(System.Text.Encoding.ASCII.GetBytes((string)o));
					}
					else
						w.Write((byte[])o);
				}
			}
			return plik;
		}

		[Fact]
		public void OldEditorFileIsImportedAsDeedWithItsParty()
		{
			string plik = Akt();
			ImportUserControl import = new ImportUserControl();
			try
			{
				using (Kontrolki.Pokaz(import))
				{
					// The handler is set up before `openAkt` is clicked, because the file dialog
					// opens during that click. It types the path into the editable combo box and
					// presses Open.
					Kontrolki.Gdy(f => f.GetType().Name == "DialogForm", f =>
					{
						// The exact `ComboBox` type and the `DropDown` style pick the editable
						// path box; subclasses of `ComboBox` are excluded.
						f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = plik;
						f.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
					});
					Kontrolki.Znajdz<Button>(import, "openAkt").PerformClick();
				}
				Assert.Empty(komunikaty.Tytuly);
				// The import must yield one deed with status EWIDENCJA, the title from the file
				// and the surname of its party, joined with `|`.
				Assert.Equal("EWIDENCJA|Umowa darowizny|KOWALSKI", Baza.Jeden("SELECT CONCAT(status, '|', tytul, '|', nazwisko) FROM Czynnosc INNER JOIN Powiazanie_czynnosc_klient USING(id_czynnosci) INNER JOIN Klient_archiwum USING(id_klienta) WHERE numer_repertorium LIKE '" + plik + "%'"));
			}
			finally
			{
				// The deed is looked up again by path prefix and deleted only if the import
				// created it.
				string id = Baza.Jeden("SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium LIKE '" + plik + "%'");
				if (id != null)
					Baza.Usun(Convert.ToInt64(id));
				File.Delete(plik);
			}
		}

		[Fact]
		public void DayFolderOfOldEditorIsListedAsWaitingImportAndConfirmed()
		{
			string katalog = Path.Combine(Path.GetTempPath(), "akt3-kontrolki-" + Guid.NewGuid().ToString("N"));
			// another day than the one imported on open, picked in the date field
			DateTime dzien = FENLETEC.Classes.Convertions.DateMToR(Baza.Jeden("SELECT data_repertorium FROM Ostatnie_id")).AddDays(-1);
			// The old editor folder holds one subfolder per day, named in yyyyMMdd form, and the
			// generated file is moved into it.
			Directory.CreateDirectory(Path.Combine(katalog, dzien.ToString("yyyyMMdd")));
			File.Move(Akt(), Path.Combine(katalog, dzien.ToString("yyyyMMdd"), "darowizna.not"));
			// The configured path is kept and pointed at the temporary folder before the control
			// is created; it is restored in `finally`.
			string sciezka = FENLETEC.Classes.Configuration.RepertoriumConfiguration.OldEdytorPath;
			FENLETEC.Classes.Configuration.RepertoriumConfiguration.OldEdytorPath = katalog;
			ImportUserControl import = new ImportUserControl();
			try
			{
				using (Form okno = Kontrolki.Pokaz(import))
				{
					// Picking the day lists its file as a deed waiting for import (status
					// OCZEKUJACY); its number is read from the database to find the row.
					Kontrolki.Znajdz<DateTimePicker>(import, "dateTimePicker1").Value = dzien;
					string numer = Baza.Jeden("SELECT numer_repertorium FROM Czynnosc WHERE status='OCZEKUJACY' AND tytul='Umowa darowizny'");
					Kontrolki.Znajdz<ListView>(import, "importyListView").Items.Cast<ListViewItem>().Single(i => i.Text == numer).Selected = true;
					// The content preview starts with the party surname.
					Assert.StartsWith("KOWALSKI", Kontrolki.Znajdz<RichTextBox>(import, "trescRTB").Text);
					Button potwierdz = Kontrolki.Znajdz<Button>(import, "PotwierdzButton");
					potwierdz.PerformClick();

					Assert.Equal("Umowa darowizny", import.selectedOperation.Data.Tytul);
					Assert.Equal(DialogResult.OK, okno.DialogResult);
					// Besides the chosen deed and the OK result, the confirm button must lie fully
					// inside the control.
					Assert.True(potwierdz.Bottom <= import.Height);
				}
			}
			finally
			{
				FENLETEC.Classes.Configuration.RepertoriumConfiguration.OldEdytorPath = sciezka;
				// The waiting deed is removed if present, and the temporary folder is deleted with
				// its contents.
				string id = Baza.Jeden("SELECT id_czynnosci FROM Czynnosc WHERE status='OCZEKUJACY' AND tytul='Umowa darowizny'");
				if (id != null)
					Baza.Usun(Convert.ToInt64(id));
				Directory.Delete(katalog, true);
			}
		}
	}
}
