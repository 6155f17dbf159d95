/*
 * Imports notarial documents from an older editor into the repertory database, and lists the
 * documents recorded in that editor's dBase tables. GetDocuments picks the documents for one day,
 * either from the dBase "dokument" table or from a folder named after the date, and passes each
 * file to ParseOld. ParseOld walks the binary record stream and fills static lists through
 * packOplata and the two character filters, then returns them in an OldRepData. GetDocuments turns
 * that data into a CzynnoscRepertorium and sends one query batch that first deletes an earlier
 * import with the same base name and then saves the new entry. A document that fails to parse or
 * save is skipped, so the other documents are still imported.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using FENLETEC.DataBase;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.Configuration;
using System.Data.Odbc;


namespace FENLETEC.Classes
{
	/// <summary>
	/// Stateless apart from the static parse buffers below, so every member is static and the
	/// public constructor has no work to do.
	/// </summary>
	public class OldRepParser
	{
		/// <summary>
		/// Paragraph texts kept by ParseOld ('P' records whose flag byte is 1), in file order.
		/// </summary>
		private static ArrayList paragrafy = new ArrayList();
		/// <summary>
		/// Persons built from 'O' records.
		/// </summary>
		private static ArrayList osoby = new ArrayList();
		/// <summary>
		/// Fee entries built by packOplata, at most one Oplata per fee name, each holding a list of
		/// amounts that grows by one per matching 'L' record.
		/// </summary>
		private static ArrayList oplaty = new ArrayList();
		/// <summary>
		/// Statistic codes read from the header of version 9/10 files, as the int values of the
		/// bytes before the terminating zero byte.
		/// </summary>
		private static ArrayList statystyka = new ArrayList();
		/// <summary>
		/// Text of the most recent 'T' record; the first 'P' record copies it into tytul.
		/// </summary>
		private static string previousText = "";

		private static string tytul = null;

		private static string idUslugodawcy = "0";
		private static string nazwaUslugodawcy = "";
		private static string nazwaDokumentu = "";
		/// <summary>
		/// Header byte read from version 10 files only; GetDocuments sets NumerAktu to -5 when it
		/// equals 1.
		/// </summary>
		private static int akt = 0;

		public OldRepParser()
		{
		}

		/// <summary>
		/// Imports every document of the given day; each document gets its own OstatnieId and query
		/// batch, so one failing document does not stop the loop.
		/// </summary>
		public static void GetDocuments(DateTime date)
		{
			
			string scPath = RepertoriumConfiguration.OldEdytorPath + Path.DirectorySeparatorChar;
			// "0" selects the dBase-driven mode, where files are named after NR_AKTU in the Akty
			// subfolder; any other value reads every file in a folder named yyyyMMdd.
			if (RepertoriumConfiguration.NoOldBDImport == "0")
			{
				scPath += "\\Akty\\";
			}

			string day="",month="";

			string dat = "";
			string year="";
			string katalogDat = date.ToString("yyyyMMdd");


			ArrayList files = new ArrayList();

			// Zero-pads month and day, so month 3 becomes "03" and day 7 becomes "07", which
			// matches the yyyyMMdd layout of katalogDat.
			if (date.Month.ToString().Length != 2)
			{
				month = "0"+date.Month.ToString();
			}
			else
			{
				month = date.Month.ToString();
			}

			if (date.Day.ToString().Length != 2)
			{
				day = "0"+ date.Day.ToString();
			}
			else
			{
				day = date.Day.ToString();
			}

			year = date.Year.ToString();
			dat = year+month+day;

			if (RepertoriumConfiguration.NoOldBDImport == "0")
			{
				
				// The dBase ODBC driver treats the editor folder as the database and each .dbf
				// file in it as a table.
				OdbcConnection connection = new OdbcConnection("Driver={Microsoft dBase Driver (*.dbf)}; DBQ=" + RepertoriumConfiguration.OldEdytorPath);
				connection.Open();
				
				// Selects the day's documents whose DO_REPERT column matches 0; column 0 is the
				// act number, column 1 is the document name.
				OdbcCommand command = new OdbcCommand("SELECT NR_AKTU, NAZWA FROM dokument WHERE DATA LIKE '" + dat + "' AND DO_REPERT LIKE 0", connection);
				OdbcDataReader reader = command.ExecuteReader();

				while (reader.Read())
				{
					// Spaces are removed from the act number, so " 12" becomes the file "_12.akt"
					// in the Akty folder.
					string filename =scPath +"_"+reader[0].ToString().Replace(" ","")+".akt";
					files.Add(reader[0].ToString());

					OldRepData data = null;
					try
					{
						// A file that cannot be parsed is skipped before any id is reserved or any
						// query is built.
						data = ParseOld(filename);
					}
					catch
					{
						if (data != null)
						{
							if (data.Oplaty!=null)
								data.Oplaty.Clear();
							if (data.Osoby!=null)
								data.Osoby.Clear();
							if (data.Paragrafy!=null)
								data.Paragrafy.Clear();
							if (data.Statystyka!=null)
								data.Statystyka.Clear();
						}
						continue;
					}


					// Load is paired with Save on success and Abort on failure, in the catch at
					// the end of this block.
					OstatnieId lastId = new OstatnieId();
					CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
					try
					{
						lastId.Load();

						string name = reader[1].ToString();
						// Names from the dBase table go through filterNazwa character by
						// character; names read from files use filter instead.
						name = filterStr(name);

						czynnosc.Dane.Data=date;
						czynnosc.Dane.ZnacznikCzasu=System.DateTime.Now;
						czynnosc.Dane.Status = StatusCzynnosci.Typ.OCZEKUJACY;

						// A provider id that does not convert to a long is ignored, and the
						// default value of IdUslugodawcy stays in place.
						try 
						{
							czynnosc.Dane.IdUslugodawcy = Convert.ToInt64(data.IdUslugodawcy);
						}
						catch
						{
						}
					
						if (data.Tytul != null)
						{
							czynnosc.Dane.Tytul = data.Tytul.Trim();
						}

						for (int i = 0; i < data.Osoby.Count; ++i)
						{
							Osoba o = (Osoba) data.Osoby[i];
							// Each person becomes an archived client; only the three text fields
							// taken from Osoba vary, and each one is trimmed.
							czynnosc.Klienci.Add(new KlientArchiwum(0,"01",o.Imie.Trim(),o.Nazwisko.Trim(),"","","","","","","","",
								"",0,"","","","","","DO","","","","", o.Info.Trim(), "", "", "?"));

						}
						data.Osoby.Clear();

						for(int i=0; i < data.Paragrafy.Count; ++i)
						{
							// Paragraphs are joined with CRLF, and every paragraph, the last one
							// included, ends with a line break.
							czynnosc.Dane.Tresc+=data.Paragrafy[i].ToString()+"\r\n";
						}
						data.Paragrafy.Clear();

						ListaDostepnychRodzajow lista = ListaDostepnychRodzajow.Create();
						for (int i = 0; i < data.Statystyka.Count; ++i)
						{
							// Each statistic code is looked up in the list of available kinds; the
							// first kind becomes the main one (CzyNadrzedny) and every later kind
							// is subordinate.
							DataBase.Rodzaj rodzaj = new FENLETEC.Classes.DataBase.Rodzaj(lista.Get(Convert.ToInt64(data.Statystyka[i].ToString())));
							if (i == 0)
							{
								rodzaj.CzyNadrzedny = true;
							}
							else
							{
								rodzaj.CzyNadrzedny = false;
							}
							czynnosc.Rodzaje.Add(rodzaj);
						}

						data.Statystyka.Clear();

						// An entry always gets at least one fee row; a default Oplata stands in
						// when the file had no fee records or only empty lists.
						if (data.Oplaty.Count == 0)
						{
							czynnosc.Oplaty.Add(new DataBase.Oplata());
						}
						else
						{
							// The number of fee rows is the length of the longest amount list; for
							// example, taksa [100, 50] and vat [23] give two rows.
							int ilosc = 0;
							for (int i = 0; i < data.Oplaty.Count; ++i)
							{
								Oplata o = (Oplata) data.Oplaty[i];
								if (o.Wartosc.Count > ilosc)
								{
									ilosc = o.Wartosc.Count;
								}
							}

							if (ilosc == 0)
							{
								czynnosc.Oplaty.Add(new DataBase.Oplata());
							}
							else
							{
								// The lists are found by name; fee names not listed here (brutto,
								// wypisy, suma, ignorowana) are collected by ParseOld but never
								// reach the database.
								ArrayList taksa=null, vat=null, sadowa=null, darowizna=null, skarbowa=null, cywilny=null, ksiegi=null, wartosc=null, pcc=null, pcc_vat=null;
								for (int i = 0; i < data.Oplaty.Count; ++i)
								{
									Oplata o = (Oplata) data.Oplaty[i];
									if (o.Nazwa.CompareTo("taksa") == 0)
									{
										taksa = o.Wartosc;
									}
									else if (o.Nazwa.CompareTo("skarbowa") == 0)
									{
										skarbowa = o.Wartosc;
									}
									else if (o.Nazwa.CompareTo("sadowa") == 0)
									{
										sadowa = o.Wartosc;
									}
									else if (o.Nazwa.CompareTo("vat") == 0)
									{
										vat = o.Wartosc;
									}
									else if (o.Nazwa.CompareTo("cywilny") == 0)
									{
										cywilny = o.Wartosc;
										pcc_vat = o.Vat;
									}
									else if (o.Nazwa.CompareTo("darowizna") == 0)
									{
										darowizna = o.Wartosc;
										pcc = o.Vat;
									}
									else if (o.Nazwa.CompareTo("ksiegi") == 0)
									{
										ksiegi = o.Wartosc;
									}
									else if (o.Nazwa.CompareTo("wartosc") == 0)
									{
										wartosc = o.Wartosc;
									}
								}

								// Row i takes the i-th value from each list and 0 where a list is
								// missing or shorter; with the example above, row 0 has taksa 100
								// and vat 23, and row 1 has taksa 50 and vat 0.
								for (int i = 0; i < ilosc; ++i)
								{
									double sad=0, daro=0, tak=0, cywi=0;
									double va=0, inne=0, wart=0, akc=0, pccV=0, pccD=0;
									if ( sadowa != null && i < sadowa.Count )
										sad = Convert.ToDouble(sadowa[i]);
									if ( darowizna != null && i < darowizna.Count )
										daro = Convert.ToDouble( darowizna[i]);
									if (taksa != null && i < taksa.Count )
										tak = Convert.ToDouble( taksa[i]);
									if ( cywilny != null && i < cywilny.Count )
										cywi = Convert.ToDouble( cywilny[i]);
									if ( vat != null && i < vat.Count )
										va = Convert.ToDouble( vat[i]);
									if ( ksiegi != null && i < ksiegi.Count )
										inne = Convert.ToDouble( ksiegi[i]);
									if ( wartosc != null && i < wartosc.Count )
										wart = Convert.ToDouble( wartosc[i]);
									if ( skarbowa != null && i < skarbowa.Count )
										akc = Convert.ToDouble( skarbowa[i]);
									if ( pcc_vat != null && i < pcc_vat.Count )
										pccV = Convert.ToDouble( pcc_vat[i]);
									if ( pcc != null && i < pcc.Count )
										pccD = Convert.ToDouble( pcc[i]);

									double z1 = wart;

									// Uses the second value of the darowizna entry, cut down to an
									// int; this local shadows the static field akt.
									int akt=(int)pccD;

									double z3 = daro;
									// The second value of the cywilny entry is divided by 100, so
									// 2 becomes 0.02.
									double z4 = pccV/100;
									double z5 = cywi;
									double z6 = akc;
									double z7 = sad;
									double z8 = inne;
									double z9 = tak;
									double z10= va;
									double z11= 0.0;
								
									long l1 = 0, l2 = 0, l3 = 0, l4 = 0, l5 = 0;
									string s1,s2,s3,s4,s5;
									// Each Y/N flag marks whether its amount is non-zero: s1 for
									// z3, s2 for z5, s3 for z6, s4 for z7, s5 for z8.
									if (z3 != 0.0)
									{
										s1 = "Y";
									}
									else
									{
										s1 = "N";
									}
									if (z5 != 0.0)
									{
										s2 = "Y";
									}
									else
									{
										s2 = "N";
									}
									if (z6 != 0.0)
									{
										s3 = "Y";
									}
									else
									{
										s3 = "N";
									}
									if (z7 != 0.0)
									{
										s4 = "Y";
									}
									else
									{
										s4 = "N";
									}
									if (z8 != 0.0)
									{
										s5 = "Y";
									}
									else
									{
										s5 = "N";
									}

									czynnosc.Oplaty.Add(new DataBase.Oplata(0L,z1,akt,z3,z4,z5,z6,z7,z8,z9,z10,z11,s1,s2,s3,s4,s5,l1,l2,l3,l4,l5,0L));
								}
							}
						}
						data.Oplaty.Clear();

						if (data.Akt == 1)
						{
							czynnosc.Dane.NumerAktu = -5;
						}


						// przygotowanie nazwy
						string numer = "";

						string ostID = lastId.IdCzynnosci.ToString();
						// Leaves room for "_" plus the id, so that name_id fits in 255 characters;
						// an id of "1234" allows names of up to 250 characters.
						int numLen = 255 - ostID.Length - 1;


						if (name.Length > numLen)
						{
							name = name.Substring(0,numLen);
						}

						numer = name + "_" + ostID;

						Queries qq = new Queries();
						// @a stays 0 when no earlier import matches, and the deletes then target
						// id 0.
						qq.Add("SET @a=0");
						// Finds an earlier import named name + "_" + digits. The LIKE escapes run
						// before escapeSql, so "a_b" becomes a\_b for LIKE and then a\\_b in the
						// literal, which the server reads as a literal underscore. "Umowa_17"
						// matches, while "Umowa_x" fails the REGEXP check on the text after the
						// underscore.
						qq.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '"+escapeSql(name.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_"))+"\\_%' AND SUBSTRING(numer_repertorium, CHAR_LENGTH('"+escapeSql(name)+"') + 2) REGEXP '^[0-9]+$'");
						// Removes the earlier entry and its linked rows before the new entry is
						// saved, so re-importing a document replaces it rather than duplicating
						// it.
						qq.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
						qq.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
						qq.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
						qq.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
						qq.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");
						// Saving is appended after the deletes so that the whole replacement runs
						// as one batch in DataBaseEx.Query.
						qq.AddRange(czynnosc.Save(lastId,numer));
						DataBaseEx.Query(qq);
						// The reserved id is stored only after the batch succeeds; on any
						// exception Abort is called instead, and the user sees the error.
						lastId.Save();

					}
					catch (Exception e22) 
					{
						lastId.Abort();
						MessageBox.Show("Błąd przy próbie importu jednego z dokumentów.\n" + e22.ToString() ,"Błąd importu");
					}


				} // while
				connection.Close();
			}
			else
			{
				// When the folder for the day does not exist, the method returns without importing
				// anything.
				if (Directory.Exists(scPath+katalogDat))
				{
					DirectoryInfo dInfo = new DirectoryInfo(scPath+katalogDat);
					FileInfo[] aInfos = dInfo.GetFiles();
					foreach (FileInfo info in aInfos)
					{
						OldRepData data = null;
						try
						{
							data = ParseOld(info.FullName);
						}
						catch
						{
							if (data != null)
							{
								if (data.Oplaty!=null)
									data.Oplaty.Clear();
								if (data.Osoby!=null)
									data.Osoby.Clear();
								if (data.Paragrafy!=null)
									data.Paragrafy.Clear();
								if (data.Statystyka!=null)
									data.Statystyka.Clear();
							}
							continue;
						}


						OstatnieId lastId = new OstatnieId();
						CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
						try
						{
							lastId.Load();

							// In this mode files collects the document names read from the file
							// header, not the act numbers.
							files.Add(data.NazwaDokumentu);

							string name = info.Name;

							czynnosc.Dane.Data=date;
							czynnosc.Dane.ZnacznikCzasu=System.DateTime.Now;
							czynnosc.Dane.Status = StatusCzynnosci.Typ.OCZEKUJACY;

							try
							{
								czynnosc.Dane.IdUslugodawcy = Convert.ToInt64(data.IdUslugodawcy);
							}
							catch
							{
							}

							if (data.Tytul != null)
							{
								czynnosc.Dane.Tytul = data.Tytul.Trim();
							}

							for (int i = 0; i < data.Osoby.Count; ++i)
							{
								Osoba o = (Osoba) data.Osoby[i];
								czynnosc.Klienci.Add(new KlientArchiwum(0,"01",o.Imie.Trim(),o.Nazwisko.Trim(),"","","","","","","","",
									"",0,"","","","","","DO","","","","", o.Info.Trim(), "", "", "?"));

							}
							data.Osoby.Clear();

							for(int i=0; i < data.Paragrafy.Count; ++i)
							{
								czynnosc.Dane.Tresc+=data.Paragrafy[i].ToString()+"\r\n";
							}
							data.Paragrafy.Clear();

							ListaDostepnychRodzajow lista = ListaDostepnychRodzajow.Create();
							for (int i = 0; i < data.Statystyka.Count; ++i)
							{
								DataBase.Rodzaj rodzaj = new FENLETEC.Classes.DataBase.Rodzaj(lista.Get(Convert.ToInt64(data.Statystyka[i].ToString())));
								if (i == 0)
								{
									rodzaj.CzyNadrzedny = true;
								}
								else
								{
									rodzaj.CzyNadrzedny = false;
								}
								czynnosc.Rodzaje.Add(rodzaj);
							}

							data.Statystyka.Clear();

							if (data.Oplaty.Count == 0)
							{
								czynnosc.Oplaty.Add(new DataBase.Oplata());
							}
							else
							{
								int ilosc = 0;
								for (int i = 0; i < data.Oplaty.Count; ++i)
								{
									Oplata o = (Oplata) data.Oplaty[i];
									if (o.Wartosc.Count > ilosc)
									{
										ilosc = o.Wartosc.Count;
									}
								}

								if (ilosc == 0)
								{
									czynnosc.Oplaty.Add(new DataBase.Oplata());
								}
								else
								{
									ArrayList taksa=null, vat=null, sadowa=null, darowizna=null, skarbowa=null, cywilny=null, ksiegi=null, wartosc=null, pcc=null, pcc_vat=null;
									for (int i = 0; i < data.Oplaty.Count; ++i)
									{
										Oplata o = (Oplata) data.Oplaty[i];
										if (o.Nazwa.CompareTo("taksa") == 0)
										{
											taksa = o.Wartosc;
										}
										else if (o.Nazwa.CompareTo("skarbowa") == 0)
										{
											skarbowa = o.Wartosc;
										}
										else if (o.Nazwa.CompareTo("sadowa") == 0)
										{
											sadowa = o.Wartosc;
										}
										else if (o.Nazwa.CompareTo("vat") == 0)
										{
											vat = o.Wartosc;
										}
										else if (o.Nazwa.CompareTo("cywilny") == 0)
										{
											cywilny = o.Wartosc;
											pcc_vat = o.Vat;
										}
										else if (o.Nazwa.CompareTo("darowizna") == 0)
										{
											darowizna = o.Wartosc;
											pcc = o.Vat;
										}
										else if (o.Nazwa.CompareTo("ksiegi") == 0)
										{
											ksiegi = o.Wartosc;
										}
										else if (o.Nazwa.CompareTo("wartosc") == 0)
										{
											wartosc = o.Wartosc;
										}
									}

									for (int i = 0; i < ilosc; ++i)
									{
										double sad=0, daro=0, tak=0, cywi=0;
										double va=0, inne=0, wart=0, akc=0, pccV=0, pccD=0;
										if ( sadowa != null && i < sadowa.Count )
											sad = Convert.ToDouble(sadowa[i]);
										if ( darowizna != null && i < darowizna.Count )
											daro = Convert.ToDouble( darowizna[i]);
										if (taksa != null && i < taksa.Count )
											tak = Convert.ToDouble( taksa[i]);
										if ( cywilny != null && i < cywilny.Count )
											cywi = Convert.ToDouble( cywilny[i]);
										if ( vat != null && i < vat.Count )
											va = Convert.ToDouble( vat[i]);
										if ( ksiegi != null && i < ksiegi.Count )
											inne = Convert.ToDouble( ksiegi[i]);
										if ( wartosc != null && i < wartosc.Count )
											wart = Convert.ToDouble( wartosc[i]);
										if ( skarbowa != null && i < skarbowa.Count )
											akc = Convert.ToDouble( skarbowa[i]);
										if ( pcc_vat != null && i < pcc_vat.Count )
											pccV = Convert.ToDouble( pcc_vat[i]);
										if ( pcc != null && i < pcc.Count )
											pccD = Convert.ToDouble( pcc[i]);

										double z1 = wart;

										int akt=(int)pccD;

										double z3 = daro;
										double z4 = pccV/100;
										double z5 = cywi;
										double z6 = akc;
										double z7 = sad;
										double z8 = inne;
										double z9 = tak;
										double z10= va;
										double z11= 0.0;
								
										long l1 = 0, l2 = 0, l3 = 0, l4 = 0, l5 = 0;
										string s1,s2,s3,s4,s5;
										if (z3 != 0.0)
										{
											s1 = "Y";
										}
										else
										{
											s1 = "N";
										}
										if (z5 != 0.0)
										{
											s2 = "Y";
										}
										else
										{
											s2 = "N";
										}
										if (z6 != 0.0)
										{
											s3 = "Y";
										}
										else
										{
											s3 = "N";
										}
										if (z7 != 0.0)
										{
											s4 = "Y";
										}
										else
										{
											s4 = "N";
										}
										if (z8 != 0.0)
										{
											s5 = "Y";
										}
										else
										{
											s5 = "N";
										}

										czynnosc.Oplaty.Add(new DataBase.Oplata(0L,z1,akt,z3,z4,z5,z6,z7,z8,z9,z10,z11,s1,s2,s3,s4,s5,l1,l2,l3,l4,l5,0L));
									}
								}
							}
							data.Oplaty.Clear();

							if (data.Akt == 1)
							{
								czynnosc.Dane.NumerAktu = -5;
							}


							// przygotowanie nazwy
							string numer = "";

							string ostID = lastId.IdCzynnosci.ToString();
							int numLen = 255 - ostID.Length - 1;


							if (name.Length > numLen)
							{
								name = name.Substring(0,numLen);
							}

							// In folder mode the repertory number is based on the document name
							// from the file header, with "_" and the id appended only when saving.
							numer = data.NazwaDokumentu;

							Queries qq = new Queries();
							qq.Add("SET @a=0");
							// Same replacement as in the dBase branch, but the earlier entry is
							// matched by the document name from the file.
							qq.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '"+escapeSql(numer.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_"))+"\\_%' AND SUBSTRING(numer_repertorium, CHAR_LENGTH('"+escapeSql(numer)+"') + 2) REGEXP '^[0-9]+$'");
							qq.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
							qq.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
							qq.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
							qq.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
							qq.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");
							qq.AddRange(czynnosc.Save(lastId,numer+"_"+ostID));
							DataBaseEx.Query(qq);
							lastId.Save();

						}
						catch (Exception e22)
						{
							lastId.Abort();
							MessageBox.Show("Błąd przy próbie importu jednego z dokumentów.\n" + e22.ToString() ,"Błąd importu");
						}


					} // foreach

				} // if istnieje katalog
			} // else
		} // metoda

		/// <summary>
		/// Prepares text for a single-quoted SQL literal with backslash escapes; backslashes are
		/// doubled first so that the backslashes added for quotes are not doubled again. Null is
		/// returned as null.
		/// </summary>
		private static string escapeSql(string tekst)
		{
			if (tekst == null)
				return tekst;
			return tekst.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Lists every document with the name of its domain, through an inner join of dziedzin to
		/// dokument on NR = NR_DZIEDZ; documents without a matching domain row are not listed.
		/// </summary>
		public static List<PlikInfo> GetDocumentsList(string dir)
		{
			dir += "\\";
			List<PlikInfo> list = new List<PlikInfo>();
			list.Clear();
			OdbcConnection connection = new OdbcConnection("Driver={Microsoft dBase Driver (*.dbf)}; DBQ=" + dir);
			connection.Open();

			OdbcCommand command = new OdbcCommand("SELECT dziedzin.NAZWA, dokument.NAZWA, NR_AKTU, DO_REPERT FROM dziedzin INNER JOIN dokument ON dziedzin.NR = dokument.NR_DZIEDZ", connection);
			OdbcDataReader reader = command.ExecuteReader();

			while (reader.Read())
			{
				// Both names are converted with filterAscii; column 2, the act number, is stored
				// as-is.
				string dz = filterAscii(reader[0].ToString());
				string nazwa = filterAscii(reader[1].ToString());
				string wypis = reader[2].ToString();
				string stan = reader[3].ToString();
				list.Add(new PlikInfo(dz,nazwa,wypis));
			}
			connection.Close();

			return list;
		}

		/// <summary>
		/// Builds a new string by passing every character through filterNazwa.
		/// </summary>
		private static string filterStr(string lancuch)
		{
			char[] znaki = lancuch.ToCharArray();
			lancuch = "";
			for (int i=0; i<znaki.Length; i++)
			{
				lancuch+=filterNazwa(znaki[i]).ToString();
			}
			return lancuch;
		}

		/// <summary>
		/// Replaces the listed character codes with Polish letters and returns any other character
		/// unchanged.
		/// </summary>
		private static char filterNazwa(char znak)
		{
			int ascii = Convert.ToInt32(znak);
			if (ascii == 9571)
				return 'ą';
			else if (ascii == 352)
				return 'ć';
			else if (ascii == 9474)
				return 'ł';
			else if (ascii == 341)
				return 'ę';
			else if (ascii == 733)
				return 'ń';
			else if (ascii == 711)
				return 'ó';
			else if (ascii == 9488)
				return 'ż';
			else if (ascii == 269)
				return 'ź';
			else if (ascii == 357)
				return 'ś';

			else if (ascii == 261)
				return 'Ą';
			else if (ascii == 258)
				return 'Ć';
			else if (ascii == 250)
				return 'Ł';
			else if (ascii == 9577)
				return 'Ę';
			else if (ascii == 272)
				return 'Ń';
			else if (ascii == 203)
				return 'Ó';
			else if (ascii == 187)
				return 'Ż';
			else if (ascii == 262)
				return 'Ź';
			else if (ascii == 238)
				return 'Ś';

			else return znak;
		}

		/// <summary>
		/// Builds a new string by passing every character through filter.
		/// </summary>
		private static string filterAscii(string lancuch)
		{
			char[] znaki = lancuch.ToCharArray();
			lancuch = "";
			for (int i=0; i<znaki.Length; i++)
			{
				lancuch+=filter(znaki[i]).ToString();
			}
			return lancuch;
		}

		/// <summary>
		/// Takes a byte or character code, returns a Polish letter for the listed codes, and casts
		/// any other code straight to char.
		/// </summary>
		private static char filter(int ascii)
		{
			if (ascii == 140)
				return 'Ś';
			else if (ascii == 165)
				return 'Ą';
			else if (ascii == 175)
				return 'Ż';
			else if (ascii == 143)
				return 'Ź';
			else if (ascii == 198)
				return 'Ć';
			else if (ascii == 209)
				return 'Ń';
			else if (ascii == 163)
				return 'Ł';
			else if (ascii == 211)
				return 'Ó';
			else if (ascii == 202)
				return 'Ę';
			else if (ascii == 156 || ascii == 339)
				return 'ś';
			else if (ascii == 185)
				return 'ą';
			else if (ascii == 191)
				return 'ż';
			else if (ascii == 159 || ascii == 376)
				return 'ź';
			else if (ascii == 230)
				return 'ć';
			else if (ascii == 241)
				return 'ń';
			else if (ascii == 179)
				return 'ł';
			else if (ascii == 243)
				return 'ó';
			else if (ascii == 234)
				return 'ę';
			else
				return (char) ascii;
		}

		/// <summary>
		/// Reads the three doubles that follow a fee record header and files them under the fee
		/// name. The third value is the amount; cywilny and darowizna also keep the second value in
		/// Vat; taksa also stores the first value under a separate "wartosc" entry. Example: the
		/// first taksa record with values 1000, x, 50 creates taksa [50] and wartosc [1000], and a
		/// second taksa record appends to both lists.
		/// </summary>
		private static void packOplata(string type, BinaryReader bReader)
		{
			bool found = false;
			bool foundWartosc = false;

			// All three doubles are read even when some are unused, so the stream stays aligned on
			// the next record tag.
			double z1 = bReader.ReadDouble();
			double z2 = bReader.ReadDouble();
			double z3 = bReader.ReadDouble();

			for (int n = 0; n < oplaty.Count; ++n)
			{
				Oplata o = (Oplata) oplaty[n];
				if (o.Nazwa.CompareTo(type) == 0)
				{
					if (type.CompareTo("cywilny") == 0 || type.CompareTo("darowizna") == 0)
					{
						o.Vat.Add(z2);
						o.Wartosc.Add(z3);
						found = true;
					}
					else
					{
						o.Wartosc.Add(z3);
						found = true;
					}
				}
				// Checked for every entry in the list, not only the matching one, so the taksa
				// value lands in an existing wartosc entry wherever that entry sits in the list.
				if (o.Nazwa.CompareTo("wartosc") == 0 && type.CompareTo("taksa") == 0)
				{
					o.Wartosc.Add(z1);
					foundWartosc = true;
				}
			}

			// The first record of a type creates the entry; for types other than cywilny and
			// darowizna the second value is dropped.
			if (!found)
			{
				ArrayList l1 = new ArrayList();
				ArrayList l2 = new ArrayList();
				l1.Add(z3);
				l2.Add(z2);

				if (type.CompareTo("cywilny") == 0)
				{
					oplaty.Add(new Oplata("cywilny", l1, l2));
				}
				else if (type.CompareTo("darowizna") == 0)
				{
					oplaty.Add(new Oplata("darowizna", l1, l2));
				}
				else
				{
					oplaty.Add(new Oplata(type, l1));
				}
			}

			if (!foundWartosc && type.CompareTo("taksa") == 0)
			{
				ArrayList l3 = new ArrayList();
				l3.Add(z1);
				oplaty.Add(new Oplata("wartosc", l3));
			}

		}

		/// <summary>
		/// Parses one editor file into an OldRepData. After an 18-byte prefix a version byte
		/// selects the layout: 7, or 9/10 with an extra header. Other versions return the freshly
		/// reset data. Records start with a tag letter, and each branch reads its record and then
		/// the next tag byte.
		/// </summary>
		public static OldRepData ParseOld(string filename) 
		{
			FileStream inputFile = File.OpenRead(filename);
			BinaryReader bReader = new BinaryReader(inputFile);

			// Resets the shared static buffers, since they hold the previous file's data.
			oplaty.Clear(); osoby.Clear(); paragrafy.Clear(); statystyka.Clear();
			tytul = null; akt = 0; nazwaUslugodawcy = ""; idUslugodawcy = "0"; previousText = "";

			int zn = 0;
			int paragrafCount = 0;
			char c = 's';
			string last = "";

			nazwaDokumentu = "";

			// Everything before the version byte is skipped without being read.
			bReader.BaseStream.Position +=18;

			int version = bReader.ReadByte();
			 
			if (version == 7)
			{
				// Skips bytes up to the first tag letter; 'S' stops this scan, but no branch below
				// handles it, so the record loop ends at once.
				while (c != 'P' && c != 'O' && c != 'G' && c != 'D' && c != 'T' && c != 'L' && c != 'S')
				{
					zn = bReader.ReadByte();
					c = (char) zn;
				}

				while (true)
				{
					if (c == 'G')
					{
						// Every record starts with a 49-byte block that is skipped.
						for (int i =0; i < 49; ++i)
						{
							bReader.ReadByte();
						}
						// The text length is built from the next two bytes using the Convertions
						// helpers.
						string binDlugosc = Convertions.decToBin(bReader.ReadByte());
						binDlugosc += Convertions.decToBin(bReader.ReadByte());
						int ileZn = Convertions.binToDec(binDlugosc);
						// 'G' text is read only to advance past it and is then discarded.
						string fragment = "";
						for (int i = 0; i < ileZn; ++i)
						{
							zn = bReader.ReadByte();
							fragment+=filter(zn).ToString();
						}
						zn = bReader.ReadByte();
						c = (char) zn;
					}		
					else if (c == 'T')
					{
						for (int i =0; i < 49; ++i)
						{
							bReader.ReadByte();
						}
						string binDlugosc = Convertions.decToBin(bReader.ReadByte());
						binDlugosc += Convertions.decToBin(bReader.ReadByte());
						int ileZn = Convertions.binToDec(binDlugosc);
						String fragment = "";
						for (int i = 0; i < ileZn; ++i)
						{
							zn = bReader.ReadByte();
							fragment+=filter(zn).ToString();
						}
						// The last 'T' text before the first 'P' record becomes the title.
						previousText=fragment;
						zn = bReader.ReadByte();
						c = (char) zn;
					}
					else if (c == 'D')
					{
						// 'D' records have a fixed size of 49 + 36 bytes and carry no data that is
						// used.
						for (int i =0; i < 49; ++i)
						{
							bReader.ReadByte();
						}
						for (int i =0; i < 36; ++i)
						{
							bReader.ReadByte();
						}
						zn = bReader.ReadByte();
						c = (char) zn;
					}
					else if (c == 'O')
					{
						for (int i =0; i < 49; ++i)
						{
							bReader.ReadByte();
						}
						string binDlugosc = Convertions.decToBin(bReader.ReadByte());
						binDlugosc += Convertions.decToBin(bReader.ReadByte());
						int ileZn = Convertions.binToDec(binDlugosc);
						string llastname = "";
						for (int i = 0; i < ileZn; ++i)
						{
							zn = bReader.ReadByte();
							llastname+=filter(zn).ToString();
						}

						binDlugosc = Convertions.decToBin(bReader.ReadByte());
						binDlugosc += Convertions.decToBin(bReader.ReadByte());
						ileZn = Convertions.binToDec(binDlugosc);
						string fffirstname = "";
						for (int i = 0; i < ileZn; ++i)
						{
							zn = bReader.ReadByte();
							fffirstname += filter(zn).ToString();
						}
						int p=0;
						int j = 0;
						string ll="", ff="";
						// Splits the second name field at spaces. A token whose first two
						// characters are uppercase (A–Z or the listed character codes) goes to ff;
						// any other token goes to ll followed by a space. Example: "Jan KOWALSKI"
						// gives ll "Jan " and ff "KOWALSKI". The loop stops once p reaches Length
						// - 2, so a trailing token of one or two characters is dropped.
						while (p < fffirstname.Length -2)
						{
							// j is -1 when no space follows; the branches below then take the rest
							// of the string and leave the loop.
							j = fffirstname.IndexOf(" ",p,fffirstname.Length-p);

							if ((fffirstname[p] >= 'A' && fffirstname[p] <= 'Z') || fffirstname[p]==346 || fffirstname[p]==260 || fffirstname[p] == 379 || fffirstname[p] == 377 || fffirstname[p] == 262 || fffirstname[p] == 323 || fffirstname[p] == 321 || fffirstname[p] == 211 || fffirstname[p] == 280)
							{
								if ((fffirstname[p+1] >= 'A' && fffirstname[p+1] <= 'Z') || fffirstname[p+1]==346 || fffirstname[p+1]==260 || fffirstname[p+1] == 379 || fffirstname[p+1] == 377 || fffirstname[p+1] == 262 || fffirstname[p+1] == 323 || fffirstname[p+1] == 321 || fffirstname[p+1] == 211 || fffirstname[p+1] == 280)
								{
									if (j>0)
									{
										ff+=fffirstname.Substring(p,j-p);
										p=j+1;
										continue;
									}
									else
									{
										ff+=fffirstname.Substring(p,fffirstname.Length-p);
										break;
									}
								}	
							}							

							if (j > 0)
							{
								ll+=fffirstname.Substring(p,j-p);
								p=j+1;
								ll+=" ";
							}
							else
							{	
								ll+=fffirstname.Substring(p,fffirstname.Length-p);
								break;
							}
						}

						osoby.Add(new Osoba(ll,ff,llastname));

						// A 40-byte trailer ends each person record.
						for (int i =0; i < 40; ++i)
						{
							bReader.ReadByte();
						}
						zn = bReader.ReadByte();
						c = (char) zn;
					}
					else if (c == 'P')
					{
						string tot = "";
						for (int i =0; i < 49; ++i)
						{
							bReader.ReadByte();
						}
						// The counter also counts paragraphs that are later dropped by the flag
						// byte, so "§ n." numbers can skip values.
						paragrafCount++;
						// The title goes only in front of the first paragraph, followed by a
						// newline; when that paragraph's flag is not 1, the title stays in tytul
						// but is missing from the text.
						if (paragrafCount == 1)
						{
							tytul = previousText;
							tot+= tytul + "\n";
						}
						string binDlugosc = Convertions.decToBin(bReader.ReadByte());
						binDlugosc += Convertions.decToBin(bReader.ReadByte());
						int ileZn = Convertions.binToDec(binDlugosc);

						// The "§ n. " prefix is added only when the Paragrafy setting is "1".
						if (RepertoriumConfiguration.Paragrafy.CompareTo("1") == 0)
						{
							tot += "§ " + paragrafCount.ToString() + ". ";
						}

						for (int i = 0; i < ileZn; ++i)
						{
							zn = bReader.ReadByte();
							tot+=filter(zn).ToString();
						}
						// Only a flag byte of 1 keeps the paragraph; another byte follows and is
						// skipped.
						if (bReader.ReadByte() == 1)
						{
							paragrafy.Add(tot);
						}
						bReader.ReadByte();
						zn = bReader.ReadByte();
						c = (char) zn;
					}
					else if (c == 'L')
					{
						for (int i =0; i < 49; ++i)
						{
							// This record's header and length bytes are read from the FileStream
							// directly instead of through the BinaryReader.
							inputFile.ReadByte();
						}
						string binDlugosc = Convertions.decToBin(inputFile.ReadByte());
						binDlugosc += Convertions.decToBin(inputFile.ReadByte());
						int ileZn = Convertions.binToDec(binDlugosc);
						// The currency text is read only to advance the stream.
						string waluta = "";
						for (int i = 0; i < ileZn; ++i)
						{
							zn = bReader.ReadByte();
							char cc = (char) zn;
							waluta += cc.ToString();
						}

						string binDlugosc2 = Convertions.decToBin(bReader.ReadByte());
						binDlugosc2 += Convertions.decToBin(bReader.ReadByte());
						// The rate code (0–9) picks the fee name passed to packOplata; an unknown
						// code reads no amounts, and the next byte is taken as the next tag.
						int stawka = Convertions.binToDec(binDlugosc2);
						if (stawka == 0)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("sadowa",bReader);
							last = "sadowa";
						}
						else if (stawka == 1)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("darowizna", bReader);
							last = "darowizna";
						}
						else if (stawka == 2)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("skarbowa",bReader);
							last = "skarbowa";
						}
						else if (stawka == 3)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("taksa",bReader);
							last = "taksa";
						}
						else if (stawka == 4)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("ksiegi",bReader);
							last = "ksiegi";
						}
						else if (stawka == 5)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							// A vat record directly after a wypisy record is filed as
							// "ignorowana", so its amount never reaches the vat list read by
							// GetDocuments.
							if (last!="wypisy")
							{
								packOplata("vat",bReader);
							}
							else
							{
								packOplata("ignorowana",bReader);
							}
							last = "vat";
						}
						else if (stawka == 6)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("brutto",bReader);
							last = "brutto";
						}
						else if (stawka == 7)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("wypisy",bReader);
							last = "wypisy";
						}
						else if (stawka == 8)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("suma", bReader);
							last = "suma";
						}
						else if (stawka == 9)
						{
							for (int i =0; i < 36; ++i)
							{
								bReader.ReadByte();
							}
							packOplata("cywilny", bReader);
							last = "cywilny";
						}
						zn = bReader.ReadByte();
						c = (char) zn;
					}
					else
					{
						break;
					}

					
					// A zero byte in place of a tag ends parsing.
					if (zn <= 0)
						break;
					
				}			
			}
			else if (version == 9 || version == 10)
			{
				// Version 9/10 header: a little-endian Int16 length followed by the document name
				// in that many bytes.
				short sz = bReader.ReadInt16();
				nazwaDokumentu = "";
				for (int i = 0; i < sz; ++i)
				{
					nazwaDokumentu += filter(bReader.ReadByte()).ToString();
				}

				// Backslashes become '-' and '#' characters are removed from the name.
				nazwaDokumentu = nazwaDokumentu.Replace(@"\","-").Replace("#","");

				bReader.BaseStream.Position +=2;

				
				// Statistic codes are single bytes ending at a zero byte.
				zn = bReader.ReadByte();
				while (zn != 0)
				{
					statystyka.Add(zn);
					zn = bReader.ReadByte();
				}
				// Version 10 adds the akt byte, a one-byte provider id and a length-prefixed
				// provider name; version 9 keeps provider id "0".
				if (version == 10)
				{
					akt = bReader.ReadByte();
			
					idUslugodawcy =""+ bReader.ReadByte();

					sz = bReader.ReadInt16();
					nazwaUslugodawcy = "";
					for (int i = 0; i < sz; ++i)
					{
						nazwaUslugodawcy += filter(bReader.ReadByte()).ToString();
					}
				}
				else
				{
					idUslugodawcy = "0";
				}
				// A fixed 24-byte block and two Int16-length-prefixed blocks are skipped before
				// the records begin.
				bReader.BaseStream.Position +=24;
			
				sz = bReader.ReadInt16();
				bReader.BaseStream.Position +=sz;
			
				sz = bReader.ReadInt16();
				bReader.BaseStream.Position +=sz;


				string last2="";

				while (c != 'P' && c != 'O' && c != 'G' && c != 'D' && c != 'T' && c != 'L' && c != 'S')
				{
					zn = bReader.ReadByte();
					c = (char) zn;
				}
				do
				{
				if (c == 'G')
				{
					bReader.BaseStream.Position +=49;
					
					// From version 9 on, text lengths are little-endian UInt16 values read
					// directly.
					int ileZn = bReader.ReadUInt16();

					string fragment = "";
					for (int i = 0; i < ileZn; ++i)
					{
						zn = bReader.ReadByte();
						fragment+=filter(zn).ToString();
					}
					zn = bReader.ReadByte();
					c = (char) zn;
				}		
				else if (c == 'T')
				{
					bReader.BaseStream.Position +=49;
			
					int ileZn = bReader.ReadUInt16();
					String fragment = "";
					for (int i = 0; i < ileZn; ++i)
					{
						zn = bReader.ReadByte();
						fragment+=filter(zn).ToString();
					}
					previousText=fragment;
					zn = bReader.ReadByte();
					c = (char) zn;
				}
				else if (c == 'D')
				{
					bReader.BaseStream.Position +=49;
					
					bReader.BaseStream.Position +=36;
					zn = bReader.ReadByte();
					c = (char) zn;
				}
				else if (c == 'O')
				{
					bReader.BaseStream.Position +=49;

					int ileZn = bReader.ReadUInt16();
					string llastname = "";
					for (int i = 0; i < ileZn; ++i)
					{
						zn = bReader.ReadByte();
						llastname+=filter(zn).ToString();
					}

					ileZn = bReader.ReadUInt16();
					string fffirstname = "";
					for (int i = 0; i < ileZn; ++i)
					{
						zn = bReader.ReadByte();
						fffirstname+=filter(zn).ToString();
					}
					// NUL characters are removed from the second name field and one trailing comma
					// is stripped before splitting.
					fffirstname = fffirstname.Replace("\0","");
					if (fffirstname.Length>0 && fffirstname[fffirstname.Length-1] == ',')
					{
						fffirstname = fffirstname.Remove(fffirstname.Length-1,1);
					}

					int p=0;
					int j = 0;
					string ll="", ff="";
					while (p < fffirstname.Length -2)
					{
						j = fffirstname.IndexOf(" ",p,fffirstname.Length-p);

						if ((fffirstname[p] >= 'A' && fffirstname[p] <= 'Z') || fffirstname[p]==346 || fffirstname[p]==260 || fffirstname[p] == 379 || fffirstname[p] == 377 || fffirstname[p] == 262 || fffirstname[p] == 323 || fffirstname[p] == 321 || fffirstname[p] == 211 || fffirstname[p] == 280)
						{
							if ((fffirstname[p+1] >= 'A' && fffirstname[p+1] <= 'Z') || fffirstname[p+1]==346 || fffirstname[p+1]==260 || fffirstname[p+1] == 379 || fffirstname[p+1] == 377 || fffirstname[p+1] == 262 || fffirstname[p+1] == 323 || fffirstname[p+1] == 321 || fffirstname[p+1] == 211 || fffirstname[p+1] == 280)
							{
								if (j>0)
								{
									ff+=fffirstname.Substring(p,j-p);
									p=j+1;
									continue;
								}
								else
								{
									ff+=fffirstname.Substring(p,fffirstname.Length-p);
									break;
								}
							}	
						}							

						if (j > 0)
						{
							ll+=fffirstname.Substring(p,j-p);
							p=j+1;
							ll+=" ";
						}
						else
						{	
							ll+=fffirstname.Substring(p,fffirstname.Length-p);
							break;
						}
					}


					// Version 10 person records carry one extra byte, which is passed to Osoba;
					// version 9 passes 0.
					int niezll = 0;
					if (version == 10)
					{
						niezll = bReader.ReadByte();
					}
					
					osoby.Add(new Osoba(ll,ff,llastname,niezll));
					bReader.BaseStream.Position +=40;
					zn = bReader.ReadByte();
					c = (char) zn;
				}
				else if (c == 'P')
				{
					string tot = "";
					bReader.BaseStream.Position +=49;
					paragrafCount++;
					if (paragrafCount == 1)
					{
						tytul = previousText;
						tot+= tytul + "\n";
					}
					int ileZn = bReader.ReadUInt16();

					if (RepertoriumConfiguration.Paragrafy.CompareTo("1") == 0)
					{
						tot += "§ " + paragrafCount.ToString() + ". ";
					}

					for (int i = 0; i < ileZn; ++i)
					{
						zn = bReader.ReadByte();
						tot+=filter(zn).ToString();
					}
					if (bReader.ReadByte() == 1)
					{
						paragrafy.Add(tot);
					}
					bReader.ReadByte();
					zn = bReader.ReadByte();
					c = (char) zn;
				}
				else if (c == 'L')
				{
					bReader.BaseStream.Position +=49;

					int leWe = bReader.ReadUInt16();
					string waluta = "";
					for (int i = 0; i < leWe; ++i)
					{
						zn = bReader.ReadByte();
						char cc = (char) zn;
						waluta += cc.ToString();
					}

					// Same rate-code mapping as in version 7, with last2 keeping the previous fee
					// type for the vat check.
					int stawka = bReader.ReadUInt16();
					if (stawka == 0)
					{
						bReader.BaseStream.Position +=36;
						packOplata("sadowa",bReader);
						last2 = "sadowa";
					}
					else if (stawka == 1)
					{
						bReader.BaseStream.Position +=36;
						packOplata("darowizna", bReader);
						last2 = "darowizna";
					}
					else if (stawka == 2)
					{
						bReader.BaseStream.Position +=36;
						packOplata("skarbowa",bReader);
						last2 = "skarbowa";
					}
					else if (stawka == 3)
					{
						bReader.BaseStream.Position +=36;
						packOplata("taksa",bReader);
						last2 = "taksa";
					}
					else if (stawka == 4)
					{
						bReader.BaseStream.Position +=36;
						packOplata("ksiegi",bReader);
						last2 = "ksiegi";
					}
					else if (stawka == 5)
					{
						bReader.BaseStream.Position +=36;
						if (last2!="wypisy")
						{
							packOplata("vat",bReader);
						}
						else
						{
							packOplata("ignorowana",bReader);
						}
						last2 = "vat";
					}
					else if (stawka == 6)
					{
						bReader.BaseStream.Position +=36;
						packOplata("brutto",bReader);
						last2 = "brutto";
					}
					else if (stawka == 7)
					{
						bReader.BaseStream.Position +=36;
						packOplata("wypisy",bReader);
						last2 = "wypisy";
					}
					else if (stawka == 8)
					{
						bReader.BaseStream.Position +=36;
						packOplata("suma",bReader);
						last2 = "suma";
					}
					else if (stawka == 9)
					{
						bReader.BaseStream.Position +=36;
						packOplata("cywilny",bReader);
						last2 = "cywilny";
					}
					zn = bReader.ReadByte();
					c = (char) zn;
				}
				else
				{
					break;
				}
				}while (zn > 0);
				
			}


			// Streams are closed only after a successful parse; on an exception they are left to
			// the exception path.
			bReader.Close();
			inputFile.Close();

			// Hands the static buffers and header fields to the result; the next ParseOld call
			// clears the same static lists.
			return new OldRepData(osoby,paragrafy,oplaty, tytul, statystyka, idUslugodawcy, nazwaUslugodawcy, akt, nazwaDokumentu);
		}
	}
}
