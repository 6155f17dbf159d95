/*
 * Reads an older binary document file into an OldDocument. ParseOld walks the file once with a
 * BinaryReader. It first fills header fields, and which ones are present depends on the version
 * byte. It then reads a chain of paragraphs, each introduced by a 16-bit letter code, into the
 * Akapity list as OldAkapitBase subclasses. The subclasses differ only in the Typ their
 * constructors set, and ParseOld branches on that Typ to decide which extra fields to read. filter
 * turns each stored text byte into a char, using a small table for Polish letters.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace FENLETEC.Classes
{
    public class OldDocument
    {
        public static int[] ver = new int[11];

        public string NazwaDokumentu = ""; //nazwa pliku (wersja: 8)
        /// <summary>
        /// Holds the version byte read from the file. Below 5, parsing stops right after it;
        /// versions 8, 9 and 10 each add header fields.
        /// </summary>
        public int wersja;
        public string Tytul = "";
        public string IdUslugodawcy = "";
        public string NazwaUslugodawcy = "";


        public DateTime Data;

        public int Akt; //numer aktu w repertorium (wersja: 10)

        public FormatOsobyEnum FormatOsoby; //Czy imie ma być przed czy za nazwiskiem w statystyce
        public FormatDatyEnum FormatDaty;
        public FormatParagrafuEnum FormatParagrafu;


        //Rzeczy z statystyki
        public ArrayList Statystyka = new ArrayList();
        public List<AkapitOsoba> Osoby = new List<AkapitOsoba>();
        public List<AkapitParagraf> Paragrafy = new List<AkapitParagraf>();
        public List<AkapitOplata> Oplaty = new List<AkapitOplata>();
        public List<AkapitText> Texty = new List<AkapitText>();
        public List<AkapitData> Daty = new List<AkapitData>();

        //Wszystkie akapity
        public List<OldAkapitBase> Akapity = new List<OldAkapitBase>();

        public OldDocument()
        {
           
        }

        public void ParseOld(string filename)
        {
            // Opens the file and wraps it in a reader. Both are closed on the early return for old
            // versions and again at the end of the method.
            FileStream fs = File.OpenRead(filename);
            BinaryReader br = new BinaryReader(fs);

            int c = 0; //czytany znak
            char s = 's';
            
            // Skips 18 bytes so that the next byte read is the version.
            br.BaseStream.Position += 4 + 4 + 4 + 4 + 2;//zaczynamy od wersji

            wersja = br.ReadByte();

            // Files below version 5 leave every field at its default, including Data, and leave
            // Akapity empty.
            if (wersja < 5)
            {
                br.Close();
                fs.Close();
                return;
            }

            if (wersja >= 8)
            {
                // Header strings are stored as an Int16 length followed by that many single bytes,
                // and filter turns each byte into a char.
                int length = br.ReadInt16();
                NazwaDokumentu = "";
                for (int i = 0; i < length; ++i)
                {
                    NazwaDokumentu += filter(br.ReadByte());
                }
                br.BaseStream.Position += 2;
            }

            if (wersja >= 9)
            {
                int temp = -1;
                // Collects bytes into Statystyka, boxed as ints, until a zero byte, which ends the
                // list and is not stored.
                while ((temp = br.ReadByte()) != 0)
                {
                    Statystyka.Add(temp);
                }
            }

            // Only version 10 carries these fields. Versions 8 and 9 get IdUslugodawcy "0" and
            // keep Akt at 0 and NazwaUslugodawcy empty.
            if (wersja == 10)
            {
                Akt = br.ReadByte();

                // The id is a single byte written out as decimal text, so it ranges from "0" to
                // "255".
                IdUslugodawcy = br.ReadByte().ToString();

                int length = br.ReadInt16();
                NazwaUslugodawcy = "";
                for (int i = 0; i < length; ++i)
                {
                    NazwaUslugodawcy += filter(br.ReadByte());
                }
            }
            else
            {
                IdUslugodawcy = "0";
            }



            
            int day = br.ReadByte();
            int month = br.ReadByte();
            int year = br.ReadInt16();
            
            
            // DateTime throws ArgumentOutOfRangeException for an impossible date, such as a zero
            // day or month, and the exception leaves the method.
            Data = new DateTime(year,month,day);
            br.BaseStream.Position += 2 + 2 + 8;
          
            if (br.ReadInt16() == 1)
            {
                FormatOsoby = FormatOsobyEnum.ImieZPrzodu;
            }
            else
            {
                FormatOsoby = FormatOsobyEnum.NazwiskoZPrzodu;
            }
            
            // Both formats are cast straight from Int16, so a value with no matching enum member
            // is stored unchanged.
            FormatDaty = (FormatDatyEnum)br.ReadInt16();
            FormatParagrafu = (FormatParagrafuEnum)br.ReadInt16();

            br.BaseStream.Position += 2;

            // Two length-prefixed blocks are skipped without being read.
            int length2 = br.ReadInt16();
            br.BaseStream.Position += length2;

            length2 = br.ReadInt16();
            br.BaseStream.Position += length2;


            // Reads 16-bit codes until one of the seven paragraph letters appears, passing over K,
            // F and every other code before it. If the stream ends first, s becomes 0 and c keeps
            // its last value. If that value is positive, the loop below runs once and breaks
            // without adding a paragraph.
            while (s.CompareTo('P') != 0 && s.CompareTo('O') != 0 && s.CompareTo('G') != 0 && s.CompareTo('D') != 0 && s.CompareTo('T') != 0 && s.CompareTo('L') != 0
                && s.CompareTo('S') != 0)
            {
                try
                {
                    c = br.ReadInt16();
                    s = (char)c;
                }
                catch
                {
                    s = (char)0;
                    break;
                }
            }
            
            // The loop runs while the last code read is positive and is neither K nor F. ReadInt16
            // returns signed values, so codes of 0x8000 and above come back negative and also stop
            // it.
            while (c > 0 && c != 'K' && c != 'F')//Kolejna stopka oddziela odpisy podczas pracy z wieloma na raz
            {
                OldAkapitBase Akapit;

                char a = s;

                // Each letter selects a subclass whose constructor sets Typ. Any other code yields
                // a plain OldAkapitBase with Typ Nirznany.
                switch (a)
                {
                    case 'G':
                        Akapit = new AkapitNaglowek();
                        break;
                    case 'D':
                        Akapit = new AkapitData();
                        break;
                    case 'P':
                        Akapit = new AkapitParagraf();
                        break;
                    case 'L':
                        Akapit = new AkapitOplata();
                        break;
                    case 'O':
                        Akapit = new AkapitOsoba();
                        break;
                    case 'S':
                        Akapit = new AkapitStopka();
                        break;
                    case 'T':
                        Akapit = new AkapitText();
                        break;
                    case 'F':
                        Akapit = new AkapitFaktura();
                        break;
                    default:
                        Akapit = new OldAkapitBase();
                        break;
                }
               
                int length = 0;

                // An unknown code carries no body. The next code is read and the loop restarts, so
                // unknown codes are skipped two bytes at a time, and a read failure ends the loop.
                if (Akapit.Typ == RodzajAkapituEnum.Nirznany)
                {
                    try
                    {
                        c = br.ReadInt16();
                        s = (char)c;
                    }
                    catch
                    {
                        s = (char)0;
                        break;
                    }
                    continue;
                }
                else if (Akapit.Typ == RodzajAkapituEnum.Faktura)
                {
                    br.BaseStream.Position += 2;
                    br.BaseStream.Position += 2 + 2 + 2 + 2 + 2;

                    br.BaseStream.Position += 2;
                    length = br.ReadInt16();
                    br.BaseStream.Position += length;

                    length = br.ReadInt16();
                    br.BaseStream.Position += 1;

                    length = br.ReadInt16();
                    br.BaseStream.Position += length;

                    br.BaseStream.Position += 1;

                    length = br.ReadInt16();
                    br.BaseStream.Position += length;

                    br.BaseStream.Position += 1;
                    length = br.ReadInt16();
                    br.BaseStream.Position += length;

                    br.BaseStream.Position += 1;
                    length = br.ReadInt16();
                    br.BaseStream.Position += length;

                    br.BaseStream.Position += 1;
                    br.ReadDouble();
                    br.ReadDouble();
                    br.ReadDouble();
                    br.ReadDouble();
                    br.ReadDouble();
                }
                else
                {
                    // Every known paragraph starts with the same layout block. It holds
                    // OdstepMiedzyLiniami, Wyrownanie, MarginesL and Wciecie1Lini as Int16 values,
                    // then two skipped bytes, then Szerokosc, then 36 skipped bytes
                    // (4+2+2+4+8+4+4+4+2+2).
                    Akapit.OdstepMiedzyLiniami = (OdstepMiedzyWierszamiType)br.ReadInt16();
                    Akapit.Wyrownanie = (WyrownanieAkapituType)br.ReadInt16();

                    Akapit.MarginesL = br.ReadInt16();//margines lewy

                    Akapit.Wciecie1Lini = br.ReadInt16();
                    br.BaseStream.Position += 2;

                    Akapit.Szerokosc = br.ReadInt16();//szerokość

                    br.BaseStream.Position += 4 + 2 + 2 +4 +8 +4 + 4 + 4 + 2 + 2;
                    
                    // Data paragraphs store no text, so another 36 bytes are skipped and Text
                    // stays empty.
                    if (Akapit.Typ == RodzajAkapituEnum.Data)
                    {
                        br.BaseStream.Position += 4 + 2 + 2 + 4 + 8 + 4 + 4 + 4 + 2 + 2;
                    }
                    else
                    {
                        // Paragraph text has an unsigned 16-bit length, so it can hold up to 65535
                        // bytes, each converted by filter. A stream that ends inside a body throws
                        // EndOfStreamException out of the method.
                        length = br.ReadUInt16();

                        Akapit.Text = "";                        

                        for (int i = 0; i < length; ++i)
                        {
                            c = br.ReadByte();
                            Akapit.Text += filter(c);
                        }

                        if (Akapit.Typ == RodzajAkapituEnum.Paragraf)
                        {
                            c = br.ReadInt16();
                            // Only the value 1 sets DoRep; for any other value the flag stays
                            // false.
                            if (c == 1)
                            {
                                ((AkapitParagraf)Akapit).DoRep = true;
                            }
                        }
                        else if (Akapit.Typ == RodzajAkapituEnum.Osoba)
                        {
                            length = br.ReadInt16();
                            ((AkapitOsoba)Akapit).TextNaglowka = "";
                            for (int i = 0; i < length; ++i)
                            {
                                c = br.ReadByte();
                                ((AkapitOsoba)Akapit).TextNaglowka += filter(c);
                            }

                            // The attribute byte exists only in version 10 files, so earlier
                            // versions leave Atrybut at its default.
                            if (wersja == 10)
                            {
                                ((AkapitOsoba)Akapit).Atrybut = (AtrybutOsobyType)br.ReadByte();
                            }

                            // The same 36-byte skip as in the common block comes before the two
                            // indents.
                            br.BaseStream.Position += 4 + 2 + 2 +4 +8 +4 + 4 + 4 + 2 + 2;

                            ((AkapitOsoba)Akapit).WciecieNumerka = br.ReadInt16();
                            ((AkapitOsoba)Akapit).WciecieNazwiska = br.ReadInt16();

                            // NUL characters are removed first, and then one trailing comma, if
                            // present, is dropped. For example, "AB,\0" becomes "AB".
                            Akapit.Text = Akapit.Text.Replace("\0", "");
                            if (Akapit.Text.Length > 0 && Akapit.Text[Akapit.Text.Length - 1] == ',')
                            {
                                Akapit.Text = Akapit.Text.Remove(Akapit.Text.Length - 1, 1);
                            }
                        }
                        else if (Akapit.Typ == RodzajAkapituEnum.Oplata)
                        {
                            ((AkapitOplata)Akapit).Rodzaj = (RodzajOplatyType)br.ReadUInt16();
                            // After Rodzaj come 36 plus 8 skipped bytes and then two doubles. The
                            // first double is cast to StawkaVATType, which drops any fraction. The
                            // second becomes Kwota through Convert.ToDecimal.
                            br.BaseStream.Position += 4 + 2 + 2 + 4 + 8 + 4 + 4 + 4 + 2 + 2;
                            br.BaseStream.Position += 8;
                            ((AkapitOplata)Akapit).StawkaVat = (StawkaVATType)br.ReadDouble();
                            ((AkapitOplata)Akapit).Kwota = Convert.ToDecimal(br.ReadDouble());     
                        }
                        
                    }
                }
                

                // Unknown codes have already continued above, so every parsed paragraph is
                // appended here in file order.
                if (Akapit != null && Akapit.Typ != RodzajAkapituEnum.Nirznany)
                {
                    Akapity.Add(Akapit);
                }

                try
                {
                    // A failed read sets s to 0 but leaves c holding whatever was last assigned to
                    // it, which may be a body value rather than a code. If that value is positive
                    // and is not K or F, the loop runs once more as an unknown paragraph, whose
                    // own read fails and breaks out.
                    c = br.ReadInt16();
                    s = (char)c;
                }
                catch
                {
                    s = (char)0;
                }
            }

            br.Close();
            fs.Close();
        }

        /// <summary>
        /// Each byte value listed here becomes the Polish letter shown beside it. Every other value
        /// is returned as the char with the same numeric code, so plain ASCII passes through
        /// unchanged.
        /// </summary>
        public static char filter(int ascii)
        {
                if (ascii == 140) return 'Ś';
                else if (ascii == 165) return 'Ą';
                else if (ascii == 175) return 'Ż';
                else if (ascii == 143) return 'Ź';
                else if (ascii == 198) return 'Ć';
                else if (ascii == 209) return 'Ń';
                else if (ascii == 163) return 'Ł';
                else if (ascii == 211) return 'Ó';
                else if (ascii == 202) return 'Ę';
                else if (ascii == 156) return 'ś';
                else if (ascii == 185) return 'ą';
                else if (ascii == 191) return 'ż';
                else if (ascii == 159) return 'ź';
                else if (ascii == 230) return 'ć';
                else if (ascii == 241) return 'ń';
                else if (ascii == 179) return 'ł';
                else if (ascii == 243) return 'ó';
                else if (ascii == 234) return 'ę';
                else return (char)ascii;
        }        
    }

    public class OldAkapitBase
    {
        public RodzajAkapituEnum Typ;
        public string Text = "";
        public OdstepMiedzyWierszamiType OdstepMiedzyLiniami;
        public WyrownanieAkapituType Wyrownanie;
        public short MarginesL;
        public short Wciecie1Lini;
        public short Szerokosc;
        public bool DoRep = false; //Czy wciągnąć do repertorium

        /// <summary>
        /// Typ starts as Nirznany, which ParseOld treats as an unknown code, and each subclass
        /// overwrites it in its constructor.
        /// </summary>
        public OldAkapitBase()
        {
            Typ = RodzajAkapituEnum.Nirznany;
        }
    }

    public class AkapitText : OldAkapitBase
    {
        public AkapitText()
        {
            Typ = RodzajAkapituEnum.Text;
        }

        public AkapitText(string text)
        {
            Typ = RodzajAkapituEnum.Text; Text = text;
        }
    }

    public class AkapitOsoba : OldAkapitBase
    {
        public AtrybutOsobyType Atrybut;
        public short WciecieNumerka;
        public short WciecieNazwiska;
        /// <summary>
        /// ParseOld fills this from a second length-prefixed string that follows the paragraph
        /// text.
        /// </summary>
        public string TextNaglowka = "";

        public AkapitOsoba()
        {
            Typ = RodzajAkapituEnum.Osoba;
        }
    }

    public class AkapitParagraf : OldAkapitBase
    {
        public bool DoRepertorium;

        public AkapitParagraf()
        {
            Typ = RodzajAkapituEnum.Paragraf;
        }
    }

    public class AkapitOplata : OldAkapitBase
    {
        public RodzajOplatyType Rodzaj;
        /// <summary>
        /// Starts at 0, and ParseOld replaces it with the file's double converted to decimal.
        /// </summary>
        public decimal Kwota = 0.0m;
        public StawkaVATType StawkaVat;

        public AkapitOplata()
        {
            Typ = RodzajAkapituEnum.Oplata;
        }
    }

    public class AkapitData : OldAkapitBase
    {
        public AkapitData()
        {
            Typ = RodzajAkapituEnum.Data;
        }
    }

    public class AkapitNaglowek : OldAkapitBase
    {
        public AkapitNaglowek()
        {
            Typ = RodzajAkapituEnum.Naglowek;
        }
    }

    public class AkapitStopka : OldAkapitBase
    {
        public AkapitStopka()
        {
            Typ = RodzajAkapituEnum.Stopka;
        }
    }

    public class AkapitFaktura : OldAkapitBase
    {
        public AkapitFaktura()
        {
            Typ = RodzajAkapituEnum.Faktura;
        }
    }
}
