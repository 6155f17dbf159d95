/*
 * Tests the import of files from the old AKT editor. Akt builds a binary file in memory, and the
 * tests write it under a per-instance temp folder. OldRepParser reads it either as a dated day
 * folder, which becomes a waiting deed in the database, or directly through ParseOld. OldDocument
 * parses a file produced by BazaTests.StaryAkt. Dispose deletes the folder and fails the test if
 * Komunikaty collected any title.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	[Collection("rep.ini")]
	public class ImportTests : IDisposable
	{
		/// <summary>
		/// The GUID in the folder name keeps each instance's files apart, and Dispose removes the
		/// folder recursively.
		/// </summary>
		private readonly string katalog = Path.Combine(Path.GetTempPath(), "akt3-stary-" + Guid.NewGuid().ToString("N"));
		private readonly Komunikaty komunikaty = new Komunikaty();

		public void Dispose()
		{
			komunikaty.Dispose();
			Directory.Delete(katalog, true);
			// Komunikaty is disposed before its Tytuly are checked, so any title collected during
			// the test makes it fail.
			Assert.Empty(komunikaty.Tytuly);
		}

		/// <summary>
		/// Writes a 16-bit little-endian byte count followed by the code page 1250 bytes. For
		/// example, "PLN" becomes 3, 0 and then the three letters.
		/// </summary>
		private static void Tekst(BinaryWriter w, string s)
		{
			byte[] b = Encoding.GetEncoding(1250).GetBytes(s);
			w.Write((ushort)b.Length);
			w.Write(b);
		}

		/// <summary>
		/// Each block is its one-byte tag followed by 49 zero bytes, 50 bytes in all.
		/// </summary>
		private static void Blok(BinaryWriter w, char c)
		{
			w.Write((byte)c);
			w.Write(new byte[49]);
		}

		/// <summary>
		/// A fee block is 117 bytes: a 50-byte tag L block, the currency text (2 + 3), a 16-bit
		/// rate code, 36 zero bytes, and three doubles holding value, zero and amount.
		/// </summary>
		private static void Oplata(BinaryWriter w, int stawka, double wartosc, double kwota)
		{
			Blok(w, 'L');
			Tekst(w, "PLN");
			w.Write((ushort)stawka);
			w.Write(new byte[36]);
			w.Write(wartosc);
			w.Write(0.0);
			w.Write(kwota);
		}

		// Plik starego edytora AKT w wersji 10: nagłówek, tytuł, osoba, paragraf, trzy opłaty.
		private static byte[] Akt(string nazwa)
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m);
			w.Write(new byte[18]);
			w.Write((byte)10);
			// The length is written as a 16-bit count and the name as ASCII bytes, so the name
			// must be plain ASCII for the count to match.
			w.Write((short)nazwa.Length);
			w.Write(Encoding.ASCII.GetBytes(nazwa));
			w.Write(new byte[2]);
			w.Write(new byte[] { 243, 244, 0, 1, 0 });
			w.Write((short)0);
			w.Write(new byte[24]);
			w.Write(0);
			Blok(w, 'T');
			Tekst(w, "UMOWA SPRZEDAŻY");
			Blok(w, 'O');
			Tekst(w, "zam. Warszawa");
			Tekst(w, "Jan Maria KOWALSKI");
			w.Write(new byte[41]);
			Blok(w, 'P');
			Tekst(w, "Sprzedający sprzedaje.");
			w.Write(new byte[] { 1, 0 });
			Oplata(w, 3, 100000, 1010);
			Oplata(w, 5, 0, 232.3);
			Oplata(w, 0, 0, 200);
			w.Write((byte)0);
			return m.ToArray();
		}

		[Fact]
		public void DayFolderOfOldEditorBecomesWaitingDeed()
		{
			DateTime dzien = new DateTime(1999, 2, 17);
			Directory.CreateDirectory(Path.Combine(katalog, "19990217"));
			File.WriteAllBytes(Path.Combine(katalog, "19990217", "_1.akt"), Akt("IMPORT-TEST"));
			// Kinds 243 and 244 exist only for this test and are deleted in finally. The imported
			// deed is expected to carry two kinds.
			DataBaseEx.Query("INSERT INTO Rodzaj VALUES ('', 243, 'Sprzedaż testowa', 1), ('', 244, 'Inna testowa', 1)");
			// a deed of another document whose name begins with this one's
			DataBaseEx.Query("INSERT INTO Czynnosc (id_czynnosci, numer_repertorium, data, znacznik_czasu, status) VALUES (987701, 'IMPORT-TEST_2_1', '1999-02-17', NOW(), 'ARCHIWUM')");
			// Both settings are static, so their values are kept here and put back in finally.
			string sciezka = RepertoriumConfiguration.OldEdytorPath, baza = RepertoriumConfiguration.NoOldBDImport;
			long id = 0;
			try
			{
				RepertoriumConfiguration.OldEdytorPath = katalog;
				RepertoriumConfiguration.NoOldBDImport = "1";
				OldRepParser.GetDocuments(dzien);
				// The backslash makes the underscore literal in LIKE. The OCZEKUJACY filter
				// excludes the archived decoy 987701, whose number also starts with IMPORT-TEST_.
				id = Convert.ToInt64(Baza.Jeden("SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium LIKE 'IMPORT-TEST\\_%' AND status='OCZEKUJACY'"));

				CzynnoscRepertorium c = CzynnoscRepertorium.Create(id);

				Assert.Equal(StatusCzynnosci.Typ.OCZEKUJACY, c.Dane.Status);
				Assert.Equal(dzien, c.Dane.Data);
				Assert.Equal("UMOWA SPRZEDAŻY", c.Dane.Tytul);
				Assert.Contains("§ 1. Sprzedający sprzedaje.", c.Dane.Tresc);
				Assert.Equal(-5, c.Dane.NumerAktu);
				Assert.Equal("KOWALSKI", c.Klienci[0].Nazwisko);
				Assert.Equal("zam. Warszawa", c.Klienci[0].Opis);
				Assert.Equal(2, c.Rodzaje.Count);
				Assert.Equal(100000, c.Oplaty[0].WartoscPrzedmiotu);
				Assert.Equal(1010, c.Oplaty[0].WynagrodzenieNotariusza);
				Assert.Equal(232.3, c.Oplaty[0].PodatekVAT);
				Assert.Equal(200, c.Oplaty[0].OplataSadowa);
				// The decoy's number must be unchanged, so importing this file must not touch
				// another document's deed.
				Assert.Equal("IMPORT-TEST_2_1", Baza.Jeden("SELECT numer_repertorium FROM Czynnosc WHERE id_czynnosci=987701"));
			}
			finally
			{
				RepertoriumConfiguration.OldEdytorPath = sciezka;
				RepertoriumConfiguration.NoOldBDImport = baza;
				if (id != 0) Baza.Usun(id);
				DataBaseEx.Query("DELETE FROM Czynnosc WHERE id_czynnosci=987701");
				DataBaseEx.Query("DELETE FROM Rodzaj WHERE numer IN (243, 244)");
			}
		}

		[Fact]
		public void FileAfterABrokenOneStartsWithEmptyLists()
		{
			Directory.CreateDirectory(katalog);
			byte[] akt = Akt("PELNY");
			string zly = Path.Combine(katalog, "zly.akt"), dobry = Path.Combine(katalog, "dobry.akt");
			// Removing 150 bytes drops the final zero byte (1), the last 117-byte fee block and
			// the last 32 bytes of the fee before it. This leaves a truncated fee, so ParseOld
			// must throw.
			byte[] urwany = new byte[akt.Length - 150];
			Array.Copy(akt, urwany, urwany.Length);
			File.WriteAllBytes(zly, urwany);
			File.WriteAllBytes(dobry, akt);

			Assert.ThrowsAny<Exception>(() => OldRepParser.ParseOld(zly));
			// Parsing the good file right after the broken one must give one person, one
			// paragraph, two statistics entries and four fees. This shows the lists do not keep
			// leftovers from the failed parse.
			OldRepData dane = OldRepParser.ParseOld(dobry);

			Assert.Single(dane.Osoby);
			Assert.Single(dane.Paragrafy);
			Assert.Equal(2, dane.Statystyka.Count);
			Assert.Equal("Jan Maria", ((Osoba)dane.Osoby[0]).Imie.Trim());
			Assert.Equal(4, dane.Oplaty.Count);
		}

		[Fact]
		public void OldDocumentReadsParagraphsPersonsAndFees()
		{
			Directory.CreateDirectory(katalog);
			OldDocument d = new OldDocument();
			// katalog must exist before BazaTests.StaryAkt is given it.
			d.ParseOld(BazaTests.StaryAkt(katalog));

			Assert.Equal(new DateTime(2009, 5, 14), d.Data);
			Assert.Equal(new object[] { 251, 252 }, d.Statystyka.ToArray());
			// The paragraphs are expected in file order: title text, date, person, paragraph and
			// three fees.
			Assert.Equal(new[] { RodzajAkapituEnum.Text, RodzajAkapituEnum.Data, RodzajAkapituEnum.Osoba, RodzajAkapituEnum.Paragraf, RodzajAkapituEnum.Oplata, RodzajAkapituEnum.Oplata, RodzajAkapituEnum.Oplata }, d.Akapity.Select(a => a.Typ).ToArray());
			Assert.Equal("UMOWA DAROWIZNY", d.Akapity[0].Text);
			Assert.Equal("Anna ZIELIŃSKA", ((AkapitOsoba)d.Akapity[2]).TextNaglowka);
			Assert.Equal("zam. w Łodzi", d.Akapity[2].Text);
			Assert.True(d.Akapity[3].DoRep);
			Assert.Equal(RodzajOplatyType.PodatekVAT, ((AkapitOplata)d.Akapity[5]).Rodzaj);
			Assert.Equal(66m, ((AkapitOplata)d.Akapity[5]).Kwota);
		}
	}
}
