/*
 * Holds one client record of the Klient_archiwum table and writes it back with Save. A record can
 * be built empty, from explicit values or from a MySQLDataReader row. Save picks INSERT or UPDATE
 * from the id: an id of 0 draws a number from the LastIdData passed in, and any other id updates
 * the existing row. String fields pass through Escape before being spliced into the SQL text,
 * which DataBaseEx.Query runs. ClientDataCollection is a typed list of these records built on
 * CollectionBase.
 */
using System;
using System.Collections;

using MySQLDriverCS;

using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Each column of Klient_archiwum maps to one private field and a get/set property with no
	/// checks, so any value, null strings included, can be assigned and will reach Save.
	/// </summary>
	public sealed class ClientData
	{
		#region deklaracje

		/// <summary>
		/// Row key id_klienta; 0 means the record is not yet stored, which makes Save take the
		/// insert path.
		/// </summary>
		private long   id;
		private string typ;
		private string imie;
		private string nazwisko;
		private string nazwa;
		private string ulica;
		private string numer_domu;
		private string numer_lokalu;
		private string kod_pocztowy;
		private string miejscowosc;
		private string kraj;
		private string adres;
		private string obywatelstwo;
		private string mail;
		/// <summary>
		/// The only numeric column besides id. It is read with Convert.ToInt32 and written into the
		/// SQL without Escape, since an int's text holds no quotes or backslashes.
		/// </summary>
		private int    rodzaj;
		private string tel;
		private string fax;
		private string nip;
		private string pesel;
		private string regon;
		private string rodzaj_dokumentu_tozsamosci;
		private string numer_dokumentu_tozsamosci;
		private string numer_konta;
		private string numer_rejestru_sadowego;
		private string numer_swift;
		private string opis;
		private string dodatkowe_informacje;
		private string komentarz;
		
		public long IdKlienta
		{
			get { return id; }
			set { id = value; }
		}
		
		public string Typ
		{
			get { return typ; }
			set { typ = value; }
		}
		
		public string Imie
		{
			get { return imie; }
			set { imie = value; }
		}
		
		public string Nazwisko
		{
			get { return nazwisko; }
			set { nazwisko = value; }
		}

		public string Nazwa
		{
			get { return nazwa; }
			set { nazwa = value; }
		}
		
		public string Ulica
		{
			get { return ulica; }
			set { ulica = value; }
		}
		
		public string Numer_domu
		{
			get { return numer_domu; }
			set { numer_domu = value; }
		}
		
		public string Numer_lokalu
		{
			get { return numer_lokalu; }
			set { numer_lokalu = value; }
		}
		
		public string Kod_pocztowy
		{
			get { return kod_pocztowy; }
			set { kod_pocztowy = value; }
		}
		
		public string Miejscowosc
		{
			get { return miejscowosc; }
			set { miejscowosc = value; }
		}
		
		public string Kraj
		{
			get { return kraj; }
			set { kraj = value; }
		}
		
		public string Adres
		{
			get { return adres; }
			set { adres = value; }
		}

		public string Obywatelstwo
		{
			get { return obywatelstwo; }
			set { obywatelstwo = value; }
		}
				
		public string Mail
		{
			get { return mail; }
			set { mail = value; }
		}
		
		public int Rodzaj
		{
			get { return rodzaj; }
			set { rodzaj = value; }
		}

		public string Tel
		{
			get { return tel; }
			set { tel = value; }
		}

		public string Fax
		{
			get { return fax; }
			set { fax = value; }
		}
		
		public string NIP
		{
			get { return nip; }
			set { nip = value; }
		}
		
		public string Pesel
		{
			get { return pesel; }
			set { pesel = value; }
		}
		
		public string Regon
		{
			get { return regon; }
			set { regon = value; }
		}
		
		public string RodzajDokumentuTozsamosci
		{
			get { return rodzaj_dokumentu_tozsamosci; }
			set { rodzaj_dokumentu_tozsamosci = value; }
		}
		
		public string NumerDokumentuTozsamosci
		{
			get { return numer_dokumentu_tozsamosci; }
			set { numer_dokumentu_tozsamosci = value; }
		}
		
		public string NumerKonta
		{
			get { return numer_konta; }
			set { numer_konta = value; }
		}
		
		public string NumerRejestruSadowego
		{
			get { return numer_rejestru_sadowego; }
			set { numer_rejestru_sadowego = value; }
		}
		
		public string NumerSwift
		{
			get { return numer_swift; }
			set { numer_swift = value; }
		}
		
		public string Opis
		{
			get { return opis; }
			set { opis = value; }
		}
		
		public string DodatkoweInformacje
		{
			get { return dodatkowe_informacje; }
			set { dodatkowe_informacje = value; }
		}

		public string Komentarz
		{
			get { return komentarz; }
			set { komentarz = value; }
		}

		#endregion 

		#region konstruktory
		
		/// <summary>
		/// Gives every string field an empty string rather than null and both numbers 0, so a fresh
		/// object saves as an insert with empty columns.
		/// </summary>
		public ClientData()
		{
			id                          = 0;
			typ                         = "";
			imie                        = "";
			nazwisko                    = "";
			nazwa                       = "";
			ulica                       = "";
			numer_domu                  = "";
			numer_lokalu                = "";
			kod_pocztowy                = "";
			miejscowosc                 = "";
			kraj                        = "";
			adres                       = "";
			obywatelstwo                = "";
			mail                        = "";
			rodzaj                      = 0;
			tel                         = "";
			fax                         = "";
			nip                         = "";
			pesel                       = "";
			regon                       = "";
			rodzaj_dokumentu_tozsamosci = "";
			numer_dokumentu_tozsamosci  = "";
			numer_konta                 = "";
			numer_rejestru_sadowego     = "";
			numer_swift                 = "";
			opis                        = "";
			dodatkowe_informacje        = "";
			komentarz                   = "";
		}

		/// <summary>
		/// Takes every column in table order and stores the values as given. Unlike the
		/// parameterless constructor it keeps null strings; Escape passes them through, and string
		/// concatenation then writes them as empty text between the quotes.
		/// </summary>
		public ClientData(long id, string typ, string imie, string nazwisko, string nazwa, string ulica, string numer_domu, 
			              string numer_lokalu, string kod_pocztowy, string miejscowosc, string kraj, string adres, string obywatelstwo,
						  string mail, int rodzaj, string tel, string fax, string nip, string pesel, string regon, string rodzaj_dokumentu_tozsamosci,
						  string numer_dokumentu_tozsamosci, string numer_konta, string numer_rejestru_sadowego, string numer_swift,
						  string opis, string dodatkowe_informacje, string komentarz)
		{
			this.id                          = id;
			this.typ                         = typ;
			this.imie                        = imie;
			this.nazwisko                    = nazwisko;
			this.nazwa                       = nazwa;
			this.ulica                       = ulica;
			this.numer_domu                  = numer_domu;
			this.numer_lokalu                = numer_lokalu;
			this.kod_pocztowy                = kod_pocztowy;
			this.miejscowosc                 = miejscowosc;
			this.kraj                        = kraj;
			this.adres                       = adres;
			this.obywatelstwo                = obywatelstwo;
			this.mail                        = mail;
			this.rodzaj                      = rodzaj;
			this.tel                         = tel;
			this.fax                         = fax;
			this.nip                         = nip;
			this.pesel                       = pesel;
			this.regon                       = regon;
			this.rodzaj_dokumentu_tozsamosci = rodzaj_dokumentu_tozsamosci;
			this.numer_dokumentu_tozsamosci  = numer_dokumentu_tozsamosci;
			this.numer_konta                 = numer_konta;
			this.numer_rejestru_sadowego     = numer_rejestru_sadowego;
			this.numer_swift                 = numer_swift;
			this.opis                        = opis;
			this.dodatkowe_informacje        = dodatkowe_informacje;
			this.komentarz                   = komentarz;
		}

		#endregion

		#region reader
		
		/// <summary>
		/// Reads the current row by column name, so the query feeding the reader must select all 28
		/// columns under these names. Each value goes through ToString, so a NULL column (DBNull)
		/// becomes an empty string. For id_klienta and rodzaj, that empty text makes
		/// Convert.ToInt64 or Convert.ToInt32 throw a FormatException.
		/// </summary>
		public ClientData(MySQLDataReader reader)
		{
			id                          =        Convert.ToInt64(reader["id_klienta"].ToString());
			typ                         =        reader["typ"].ToString();
			imie                        =        reader["imie"].ToString();
			nazwisko                    =        reader["nazwisko"].ToString();
			nazwa                       =        reader["nazwa"].ToString();
			ulica                       =        reader["ulica"].ToString();
			numer_domu                  =        reader["numer_domu"].ToString();
			numer_lokalu                =        reader["numer_lokalu"].ToString();
			kod_pocztowy                =        reader["kod_pocztowy"].ToString();
			miejscowosc                 =        reader["miejscowosc"].ToString();
			kraj                        =        reader["kraj"].ToString();
			adres                       =        reader["adres"].ToString();
			obywatelstwo                =        reader["obywatelstwo"].ToString();
			mail                        =        reader["mail"].ToString();
			rodzaj                      =        Convert.ToInt32(reader["rodzaj"].ToString());
			tel                         =        reader["tel"].ToString();
			fax                         =        reader["fax"].ToString();
			nip                         =        reader["nip"].ToString();
			pesel                       =        reader["pesel"].ToString();
			regon                       =        reader["regon"].ToString();
			rodzaj_dokumentu_tozsamosci =        reader["rodzaj_dokumentu_tozsamosci"].ToString();
			numer_dokumentu_tozsamosci  =        reader["numer_dokumentu_tozsamosci"].ToString();
			numer_konta                 =        reader["numer_konta"].ToString();
			numer_rejestru_sadowego     =        reader["numer_rejestru_sadowego"].ToString();
			numer_swift                 =        reader["numer_swift"].ToString();
			opis                        =        reader["opis"].ToString();
			dodatkowe_informacje        =        reader["dodatkowe_informacje"].ToString();
			komentarz                   =        reader["komentarz"].ToString();
		}
		
		#endregion

		/// <summary>
		/// Makes a value fit inside single quotes in MySQL text by doubling backslashes first and
		/// then putting a backslash before each quote. For example, O'Brien becomes O\'Brien and
		/// a\b becomes a\\b. The order matters: escaping quotes first would let the second step
		/// double the backslash just added. Null comes back as null.
		/// </summary>
		private static string Escape(string value)
		{
			if(value==null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Writes the record to Klient_archiwum and returns the id used. With id 0 it reads
		/// last.IdKlientaArchiwum (say 57), calls UpdateIdKlientaArchiwum, inserts a row with
		/// id_klienta '57' and returns 57. With id 12 it updates the row where id_klienta is '12'
		/// and returns 12. The field id is not changed, so the caller must keep the returned value;
		/// saving the same object again while id is 0 takes the insert path once more.
		/// </summary>
		public long Save(LastIdData last)
		{
			bool unique = false;
			long temp   = id;

			try
			{
				// odczytujemy id klienta

				if(temp==0)
				{
					// The current value is taken before UpdateIdKlientaArchiwum runs; swapping the
					// two calls would insert whatever value that call leaves behind.
					temp = last.IdKlientaArchiwum;
					last.UpdateIdKlientaArchiwum();
					unique = true;
				}
				
				// tworzymy SQL'a

				if(unique)
				{
					// Values follow the same order as the column list, so a new column must be
					// added to both lists at the same position. Every value, numbers included, is
					// written inside quotes.
					DataBaseEx.Query("INSERT INTO Klient_archiwum (id_klienta, typ, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, " +
										"kod_pocztowy, miejscowosc, kraj, adres, obywatelstwo, mail, rodzaj, tel, fax, nip, pesel, regon, " +
										"rodzaj_dokumentu_tozsamosci, numer_dokumentu_tozsamosci, numer_konta, numer_rejestru_sadowego, " +
										"numer_swift, opis, dodatkowe_informacje, komentarz) VALUES ('" + temp +
										"','" + Escape(typ) +
										"','" + Escape(imie) +
										"','" + Escape(nazwisko) +
										"','" + Escape(nazwa) +
										"','" + Escape(ulica) +
										"','" + Escape(numer_domu) +
										"','" + Escape(numer_lokalu) +
										"','" + Escape(kod_pocztowy) +
										"','" + Escape(miejscowosc) +
										"','" + Escape(kraj) +
										"','" + Escape(adres) +
										"','" + Escape(obywatelstwo) +
										"','" + Escape(mail) +
										"','" + rodzaj +
										"','" + Escape(tel) +
										"','" + Escape(fax) +
										"','" + Escape(nip) +
										"','" + Escape(pesel) +
										"','" + Escape(regon) +
										"','" + Escape(rodzaj_dokumentu_tozsamosci) +
										"','" + Escape(numer_dokumentu_tozsamosci) +
										"','" + Escape(numer_konta) +
										"','" + Escape(numer_rejestru_sadowego) +
										"','" + Escape(numer_swift) +
										"','" + Escape(opis) +
										"','" + Escape(dodatkowe_informacje) +
										"','" + Escape(komentarz) +
									    "')");
				}
				else
				{
					// Rewrites every column except id_klienta, so fields left empty on this object
					// overwrite the stored values with empty strings.
					DataBaseEx.Query("UPDATE Klient_archiwum SET typ='" + Escape(typ) + "'" +
											", imie='" + Escape(imie) + "'" +
											", nazwisko='" + Escape(nazwisko) + "'" +
											", nazwa='" + Escape(nazwa) + "'" +
											", ulica='" + Escape(ulica) + "'" +
											", numer_domu='" + Escape(numer_domu) + "'" +
											", numer_lokalu='" + Escape(numer_lokalu) + "'" +
											", kod_pocztowy='" + Escape(kod_pocztowy) + "'" +
											", miejscowosc='" + Escape(miejscowosc) + "'" +
											", kraj='" + Escape(kraj) + "'" +
											", adres='" + Escape(adres) + "'" +
											", obywatelstwo='" + Escape(obywatelstwo) + "'" +
											", mail='" + Escape(mail) + "'" +
											", rodzaj='" + rodzaj + "'" +
											", tel='" + Escape(tel) + "'" +
											", fax='" + Escape(fax) + "'" +
											", nip='" + Escape(nip) + "'" +
											", pesel='" + Escape(pesel) + "'" +
											", regon='" + Escape(regon) + "'" +
											", rodzaj_dokumentu_tozsamosci='" + Escape(rodzaj_dokumentu_tozsamosci) + "'" +
											", numer_dokumentu_tozsamosci='" + Escape(numer_dokumentu_tozsamosci) + "'" +
											", numer_konta='" + Escape(numer_konta) + "'" +
											", numer_rejestru_sadowego='" + Escape(numer_rejestru_sadowego) + "'" +
											", numer_swift='" + Escape(numer_swift) + "'" +
											", opis='" + Escape(opis) + "'" +
											", dodatkowe_informacje='" + Escape(dodatkowe_informacje) + "'" +
											", komentarz='" + Escape(komentarz) + "'" +
										" WHERE id_klienta='" + temp + "'");
				}
			}
			catch(Exception E)
			{
				// Any exception from the id lookup or the query only shows its full text in a
				// message box. The method still returns temp, which on the insert path may be an
				// id whose row was not written.
				System.Windows.Forms.MessageBox.Show(E.ToString());
			}	
			return temp;
		} 

		public override string ToString()
		{	
			// Returns two lines: id 57 and nazwa Alfa give "Id klienta: 57\nNazwa: Alfa".
			return "Id klienta: " + id.ToString() + "\nNazwa: " + nazwa;
		}  

		/// <summary>
		/// Static form of the reader constructor, for callers that need a method rather than new.
		/// </summary>
		public static ClientData Create(MySQLDataReader reader)
		{
			return new ClientData(reader);
		}
	}

	/// <summary>
	/// Add and Remove go through List, which runs CollectionBase's validation hooks, while the
	/// indexer works on InnerList directly and skips them.
	/// </summary>
	public sealed class ClientDataCollection:System.Collections.CollectionBase
	{
		public ClientData this[int index]
		{
			get
			{
				// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the
				// underlying ArrayList.
				return((ClientData)(InnerList[index]));
			}

			set
			{
				// Assigning past the end falls back to insertion. With 3 items, this[3] = c fails
				// the set, and Insert(3, c) appends it, giving 4 items. With 3 items, this[5]
				// fails in both calls, and the second exception leaves the setter.
				try
				{
					InnerList[index]=value;
				}
				catch
				{
					InnerList.Insert(index,value);
				}
			}
		}	
		
		/// <summary>
		/// Returns the index at which the client was appended.
		/// </summary>
		public int Add(ClientData client)
		{
			return (List.Add(client));
		}

		public void Remove(ClientData client)
		{
			// Removes the first entry equal to client. ClientData does not override Equals, so
			// this matches by reference, and CollectionBase throws ArgumentException when no entry
			// matches.
			List.Remove(client);
		}

	}
}
