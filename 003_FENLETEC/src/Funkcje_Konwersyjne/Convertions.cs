/*
 * Static helpers that convert between comma-decimal Polish number text and dot-decimal MySQL text,
 * and from MySQL date strings to DateTime. The number parsers return 0 on bad input. The date
 * parsers show the exception in a message box and return DateTime(1,1,1) instead of throwing. The
 * class also word-wraps text by measured width with GDI+ Graphics, collapses repeated characters,
 * and converts 8-bit binary strings written least significant bit first.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using System.Collections;

namespace FENLETEC.Classes
{
    public sealed class Convertions
    {
        /// <summary>
        /// Comma-decimal format for display and input. Only the separators are set; other
        /// NumberFormatInfo settings keep their defaults.
        /// </summary>
        public static NumberFormatInfo NumberFormatPL;
        /// <summary>
        /// Dot-decimal format matching MySQL numeric literals. Both formats use a space as the
        /// group separator.
        /// </summary>
        public static NumberFormatInfo NumberFormatMySql;
        static Convertions()
        {
            NumberFormatPL = new NumberFormatInfo();
            NumberFormatMySql = new NumberFormatInfo();
            NumberFormatPL.CurrencyDecimalSeparator = ",";
            NumberFormatPL.CurrencyGroupSeparator = " ";
            NumberFormatPL.NumberDecimalSeparator = ",";
            NumberFormatPL.NumberGroupSeparator = " ";
            NumberFormatMySql.CurrencyDecimalSeparator = ".";
            NumberFormatMySql.CurrencyGroupSeparator = " ";
            NumberFormatMySql.NumberDecimalSeparator = ".";
            NumberFormatMySql.NumberGroupSeparator = " ";
        }

        public static double DoubleMToR(string str)
        {
            try
            {
                return Convert.ToDouble(str, NumberFormatMySql);
            }
            catch
            {
                return 0.0;
            }
        }
        public static double ToDoubleZPL(string str)
        {
            try
            {
                return Convert.ToDouble(str, NumberFormatPL);
            }
            catch
            {
                return 0.0;
            }
        }

        public static decimal ToDecimalZMySql(string value)
        {
            try
            {
                return Convert.ToDecimal(value, NumberFormatMySql);
            }
            catch
            {
                return 0.0M;
            }
        }

        public static decimal ToDecimalZPL(string value)
        {
            try
            {
                return Convert.ToDecimal(value, NumberFormatPL);
            }
            catch
            {
                return 0.0M;
            }
        }

        /// <summary>
        /// Only swaps commas for dots and leaves space group separators in place, so 1 234,5
        /// becomes 1 234.5.
        /// </summary>
        public static string ToStringMySql(string str)
        {
            return str.Replace(',', '.');
        }

        /// <summary>
        /// Pads a comma-decimal string to two decimals: 5 gives 5,00 and 5,5 gives 5,50. Values
        /// with two or more decimals are left as they are.
        /// </summary>
        public static string DoubleAddZeros(string str)
        {
            if (str.IndexOf(",") == -1)
                str += ",00";
            if (str.IndexOf(",") == str.Length - 2)
                str += "0";
            return str;
        }
        //Zmienienie \ i ' na co potrzeba jeśli chcemy wstawić do BD
        public static string StringToMysqlString(string str)
        {
            // Backslashes are doubled first, so the backslashes added before quotes are not
            // doubled again. For example, it's becomes it\'s.
            return str.Replace("\\", @"\\").Replace("\'", @"\'");
        }

        public static string ToStringPL(double value)
        {
            return value.ToString(NumberFormatPL);
        }
        public static string ToStringPL(double value, string format)
        {
            return value.ToString(format, NumberFormatPL);
        }
        public static string ToStringMySql(double value)
        {
            return value.ToString(NumberFormatMySql);
        }
        //Funckja konwertujaca datę w fromacie MySqla na datę formatu komputera
        public static DateTime DateMToR(string date)
        {
            try
            {
                // Uses only the first 10 characters, yyyy-MM-dd, so any time part is ignored.
                // Shorter text throws and ends in the catch.
                string[] temp = date.Substring(0, 10).Split(new Char[] { '-', ' ' }, 3);
                return new DateTime(Convert.ToInt32(temp[0]), Convert.ToInt32(temp[1]), Convert.ToInt32(temp[2]));
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            return new DateTime(1, 1, 1);
        }
        public static string DateRToM(DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }
        public static DateTime DateTimeMToR(string date)
        {
            try
            {
                // Expects the fixed positions of yyyy-MM-dd HH:mm:ss.
                int rok = Convert.ToInt32(date.Substring(0, 4));
                int mies = Convert.ToInt32(date.Substring(5, 2));
                int dz = Convert.ToInt32(date.Substring(8, 2));
                int godz = Convert.ToInt32(date.Substring(11, 2));
                int min = Convert.ToInt32(date.Substring(14, 2));
                int sekund = Convert.ToInt32(date.Substring(17, 2));
                // Zero date parts such as 0000-00-00 become year 1, month 1 and day 1, because
                // DateTime has no zero values for them. The time part is kept.
                if (rok == 0) rok = 1;
                if (mies == 0) mies = 1;
                if (dz == 0) dz = 1;

                return new DateTime(rok, mies, dz, godz, min, sekund);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
            return new DateTime(1, 1, 1, 0, 0, 0);
        }
        //Zwraca część numeru przed pierwszym znakiem '/' - z ewidencyjny/rok zwraca ewidencyjny
        public static string GetNumber(string number)
        {
            string[] n;
            string temp;
            try
            {
                // Split returns at least one element, so 12/99 gives 12 and text without '/' is
                // returned whole. A null input ends in the catch and gives an empty string.
                n = number.Split('/');
                temp = n[0];
            }
            catch
            {
                temp = "";
            }
            return temp;
        }

        public static SizeF RealFontSize(Graphics g, Font f, string s)
        {
            SizeF size = g.MeasureString(s, f);
            return size;
        }

        /// <summary>
        /// Counts how many lines s takes in width w, in the units of g. Each '\n' segment narrower
        /// than w is one line. A wider segment is word-wrapped: each word is measured with a
        /// leading space, and a new line starts when the running width would reach w.
        /// </summary>
        public static int CountLines(string s, Graphics g, Font font, int w)
        {
            int lines = 0;
            string[] strlines = s.Split('\n');
            for (int i = 0; i < strlines.Length; i++)
            {
                SizeF size = g.MeasureString(strlines[i], font);
                if (size.Width < w)            // szerokość wiersza mniejsza od szerokości obszaru
                {
                    lines++;
                }
                else                      // szerokość wiersza większa od szerokości obszaru
                {
                    string[] tempTab = strlines[i].Split(' ');
                    int tempint1 = 0;     // licznik elementów tablicy tempTab
                    for (int j = 0; j < tempTab.Length; j++)   // dekompozycja
                    {
                        float tempint2 = g.MeasureString(" " + tempTab[j], font).Width; // długość oddzielonego wyrażenia  
                        // Widths are truncated to int as they are added up, so the running total
                        // can be slightly below the measured width.
                        if ((decimal)Math.Ceiling(tempint2 + tempint1) < Math.Floor((decimal)w))    // jeżeli nie ma planowanego przejścia do następnego wiersza
                        {
                            tempint1 += (int)tempint2;         // zliczanie szerokości dekompozowanego wyrażenia
                        }
                        else
                        {
                            // Counts the line just closed, and the current word opens the next
                            // one. The check after the loop counts the last open line.
                            lines++;      // licznik wierszy
                            tempint1 = (int)tempint2;
                        }
                    }
                    if (tempint1 > 0)
                        lines++;
                }
            }
            return lines;
        }

        /// <summary>
        /// Wraps s as CountLines does, but measures words without the leading space and keeps a
        /// margin of 3 units. It then draws only part of the wrapped lines into rect with a single
        /// DrawString call.
        /// </summary>
        public static void PrintLines(string s, Graphics g, Font f, int start, int length, Brush brush, Rectangle rect, StringFormat format)
        {
            string[] lines = s.Split('\n');
            ArrayList linesList = new ArrayList();
            for (int i = 0; i < lines.Length; i++)
            {
                SizeF size = g.MeasureString(lines[i], f);
                if (size.Width < rect.Width)            // szerokość wiersza mniejsza od szerokości obszaru
                {
                    linesList.Add(lines[i]);
                }
                else                      // szerokość wiersza większa od szerokości obszaru
                {
                    string[] tempTab = lines[i].Split(' ');
                    int tempint1 = 0; string tempStr = "";  // temp
                    for (int j = 0; j < tempTab.Length; j++)   // dekompozycja
                    {
                        float tempint2 = g.MeasureString(tempTab[j], f).Width; // długość oddzielonego wyrażenia  
                        if ((decimal)Math.Ceiling(tempint2 + tempint1 + 3) < Math.Floor((decimal)rect.Width)) // jeżeli nie ma planowanego przejścia do następnego wiersza
                        {
                            tempStr += tempTab[j] + " ";               // zmiana dotychczasowego wiersza
                            tempint1 += (int)tempint2;   // zliczanie szerokości dekompozowanego wyrażenia
                        }
                        else
                        {
                            linesList.Add(tempStr);   // następny wiersz
                            tempStr = tempTab[j] + " ";
                            tempint1 = (int)tempint2;
                        }

                    }
                    linesList.Add(tempStr);
                }
            }
            string printString = "";
            for (int i = start; i < start + length && i < linesList.Count; i++)
            {
                printString += (string)linesList[i] + "\n";
            }
            g.DrawString(printString, f, brush, rect, format);
        }

        /// <summary>
        /// Collapses each run of znak to one character: a,,,b with ',' gives a,b.
        /// </summary>
        public static string RemDoubled(string sinput, char znak)
        {
            for (int i = 0; i < sinput.Length; i++)
            {
                if (sinput[i] == znak)
                {
                    i++;
                    while (i < sinput.Length && sinput[i] == znak)
                    {
                        // Each removal moves the next character into position i, so the same index
                        // is checked again. The outer loop then steps past the character that
                        // ended the run.
                        sinput = sinput.Remove(i, 1);
                    }
                }
            }
            return sinput;
        }

        /// <summary>
        /// Runs shorter than min stay as they are; runs of min or more shrink to one character.
        /// Example with '-' and min 3: a--b---c gives a--b-c. A min below 1 returns the input
        /// unchanged.
        /// </summary>
        public static string RemDoubled(string sinput, char znak, int min)
        {
            if (min < 1)
                return sinput;
            string result = "";
            int count = 0;
            for (int i = 0; i < sinput.Length; i++)
            {
                if (sinput[i] == znak)
                {
                    count = 0;
                    while (i < sinput.Length && sinput[i] == znak)
                    {
                        i++;
                        count++;
                    }
                    // Steps back one, so the for loop's increment lands on the first character
                    // after the run.
                    if (count > 0)
                        i--;
                    if (count < min)
                    {
                        for (int j = 0; j < count; j++)
                        {
                            result += znak;
                        }
                    }
                    else
                        result += znak;
                }
                else
                {
                    count = 0;
                    result += sinput[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the single-character version for each entry of znaki in turn.
        /// </summary>
        public static string RemDoubled(string sinput, char[] znaki, int min)
        {
            if (znaki.Length > 0 && min > 0)
            {
                for (int i = 0; i < znaki.Length; i++)
                {
                    sinput = RemDoubled(sinput, znaki[i], min);
                }
            }
            return sinput;
        }

        /// <summary>
        /// Writes bits least significant first and pads zeros on the right to at least 8
        /// characters: 6 gives 01100000. Zero or a negative value gives eight zeros, and values
        /// above 255 give more than 8 characters.
        /// </summary>
        public static string decToBin(int dec)
        {
            string bin = "";
            int res;
            while (dec > 0)
            {
                res = dec % 2;
                bin += res.ToString();
                dec = dec / 2;
            }
            if (bin.Length < 8)
            {
                for (int i = bin.Length; i < 8; i++)
                {
                    bin += "0";
                }
            }
            return bin;
        }

        /// <summary>
        /// Reads bits in the same order as decToBin, with character i weighing 2^i, so
        /// binToDec(decToBin(6)) is 6 and trailing zeros add nothing.
        /// </summary>
        public static int binToDec(string bin)
        {
            int result = 0;
            for (int i = 0; i < bin.Length; i++)
            {
                result += (bin[i] - '0') * (int)Math.Pow(2, i);
            }
            return result;
        }
    }
}
