/*
 * Holds a number made of a numeric part, a year, an optional correction and optional initials, and
 * converts it to and from text of the form numer/rok[poprawka] inicjaly. It can be built from
 * separate values or from a string, which Parse splits field by field. The stored Typ then chooses
 * which text form ToString produces. When a string cannot be converted, the fields are set to zero
 * and the raw text is kept for CalyNumer.
 */
using System;

namespace FENLETEC.Classes.BasicData
{
    public sealed class NumerRepertorium
    {
        #region Pola
        /// <summary>
        /// Chooses the output of ToString(). Whole gives the full CalyNumer text, the only form
        /// that includes the correction.
        /// </summary>
        public enum TypNumeruRepertorium
        {
            Whole,
            Number,
            NumberAndYear,
            NumberAndInitials,
            NumberYearAndInitials,
            NumerEwidencyjny,
            NumerDokumentu
        }

        private long numer;
        private long rok;
        private long poprawka;
        private string inicjaly;
        private TypNumeruRepertorium typ;
        /// <summary>
        /// CalyNumer rebuilds this whenever numer is above 0. Otherwise it keeps what was last
        /// stored, such as the raw text saved by a failed Parse.
        /// </summary>
        private string calyNumer;
        #endregion Pola

        #region Właściwości
        public long Numer
        {
            get { return numer; }
            set { numer = value; }
        }

        public long Rok
        {
            get { return rok; }
            set { rok = value; }
        }

        public long Poprawka
        {
            get { return poprawka; }
            set { poprawka = value; }
        }

        public string Inicjaly
        {
            get { return inicjaly; }
            set { inicjaly = value; }
        }

        public TypNumeruRepertorium Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        /// <summary>
        /// Example: numer 12, rok 99, poprawka 2 and inicjaly AB give 12/99[2] AB. With poprawka 0
        /// the bracket is left out, and with numer 0 or below the stored text is returned as it is.
        /// </summary>
        public string CalyNumer
        {
            get
            {
                if (numer > 0)
                {
                    calyNumer = numer + "/" + rok;
                    if (poprawka != 0)
                        calyNumer += "[" + poprawka + "]";

                    if (inicjaly != "" && inicjaly != null)
                        calyNumer += " " + inicjaly;
                }
                return calyNumer;
            }
        }

        #endregion Właściwości

        #region Konstruktory
        /// <summary>
        /// Defaults: type NumberYearAndInitials, numer 1, the current year, no correction and no
        /// initials.
        /// </summary>
        public NumerRepertorium() : this(TypNumeruRepertorium.NumberYearAndInitials, 1, Convert.ToInt64(DateTime.Now.Year.ToString()), 0, "") { ;}
        public NumerRepertorium(TypNumeruRepertorium typ) : this(typ, 1, Convert.ToInt64(DateTime.Now.Year.ToString()), 0, "") { ;}
        public NumerRepertorium(long numer, long rok, long poprawka, string inicjaly) : this(TypNumeruRepertorium.NumberYearAndInitials, numer, rok, poprawka, inicjaly) { ;}
        public NumerRepertorium(TypNumeruRepertorium typ, long numer, long rok, long poprawka, string inicjaly)
        {
            this.typ = typ;
            this.numer = numer;
            this.rok = rok;
            this.poprawka = poprawka;
            this.inicjaly = inicjaly;
        }
        public NumerRepertorium(string caly) : this(TypNumeruRepertorium.NumberYearAndInitials, caly) { ;}
        public NumerRepertorium(TypNumeruRepertorium typ, string caly)
        {
            this.typ = typ;
            Parse(caly);
        }
        public NumerRepertorium(NumerRepertorium numerRepertorium) : this(numerRepertorium.typ, numerRepertorium.numer, numerRepertorium.rok, numerRepertorium.poprawka, numerRepertorium.inicjaly) { ;}
        #endregion Konstruktory

        #region Metody
        /// <summary>
        /// Reads up to the first '/' as the number, then up to '[' or a space as the year, then the
        /// bracketed correction, and the rest as initials. Example: 12/99[2] AB gives 12, 99, 2 and
        /// AB, and 12/99 AB gives 12, 99, 0 and AB. Text without '/' fills only the number and
        /// keeps the current year.
        /// </summary>
        private void Parse(string caly)
        {
            numer = 0;
            rok = DateTime.Now.Year;
            poprawka = 0;
            inicjaly = "";
            string tempNr = "";
            string tempRok = "";
            string tempPop = "";
            //Wyszukanie wartości numeru
            int i;
            for (i = 0; i < caly.Length && caly[i] != '/'; i++)
            {
                tempNr += caly[i];
            }
            i++;    //Pominięcie znaku '/'
            //Wyszukanie wartości roku
            for (; i < caly.Length && caly[i] != '[' && caly[i] != ' '; i++)
            {
                tempRok += caly[i];
            }
            if (i < caly.Length && caly[i] == '[')      //Jesli pojawił się nawias (poprawka)
            {
                i++;  //pominięcie '['
                for (; i < caly.Length && caly[i] != ']'; i++)
                {
                    tempPop += caly[i];
                }
            }
            // After a correction this steps past ']' and one following space. Without a correction
            // it steps past the space that ended the year, so in these forms the initials begin
            // after the separator.
            i++; if (tempPop.Length > 0 && i < caly.Length && caly[i] == ' ') i++;    //pominięcie ']' lub ' ' w przypadku braku poprawki
            for (; i < caly.Length; i++)
            {
                inicjaly += caly[i];
            }
            // A part that is not numeric, as in abc/5, makes Convert throw. The catch sets every
            // field to zero, the year included, and stores the raw text, so CalyNumer returns
            // abc/5 unchanged.
            try
            {
                if (tempNr.Length > 0 && tempNr != null && tempNr != "")
                {
                    numer = Convert.ToInt64(tempNr);
                }
                if (tempRok.Length > 0 && tempRok != null && tempRok != "")
                {
                    rok = Convert.ToInt64(tempRok);
                }
                if (tempPop.Length > 0 && tempPop != null && tempPop != "")
                {
                    poprawka = Convert.ToInt64(tempPop);
                }
            }
            catch
            {
                numer = 0;
                rok = 0;
                poprawka = 0;
                inicjaly = "";
                calyNumer = caly;
            }
        }
        public override string ToString()
        {
            switch (typ)
            {
                case TypNumeruRepertorium.Whole:
                    return CalyNumer;
                case TypNumeruRepertorium.Number:
                    return numer.ToString();
                case TypNumeruRepertorium.NumberAndYear:
                    return numer + "/" + rok;
                case TypNumeruRepertorium.NumberAndInitials:
                    if (inicjaly != "" && inicjaly != null)
                        return numer + " " + inicjaly;
                    else
                        return numer.ToString();
                case TypNumeruRepertorium.NumberYearAndInitials:
                    if (inicjaly != "" && inicjaly != null)
                        return numer + "/" + rok + " " + inicjaly;
                    else
                        return numer + "/" + rok;
                case TypNumeruRepertorium.NumerEwidencyjny:
                    // Joins number and year with no separator: 12 and 99 give 1299.
                    return numer.ToString() + rok.ToString();
                case TypNumeruRepertorium.NumerDokumentu:
                    // Keeps only the last 12 characters. Example: numer 12345 and rok 99 give
                    // REPA/12345/99, which is 13 long and is cut to EPA/12345/99.
                    string _repa = "REPA/" + numer.ToString() + "/" + rok.ToString();
                    if (_repa.Length > 12)
                    {
                        _repa = _repa.Remove(0, _repa.Length - 12);
                    }
                    return _repa;
                // Reached only by a value outside the enum's members. It formats like
                // NumberYearAndInitials.
                default:
                    if (inicjaly != "" && inicjaly != null)
                        return numer + "/" + rok + " " + inicjaly;
                    else
                        return numer + "/" + rok;
            }
        }

        /// <summary>
        /// true returns the full text with the correction, whatever Typ is set to.
        /// </summary>
        public string ToString(bool whole)
        {
            if (whole)
                return CalyNumer;
            else
                return ToString();
        }
        /// <summary>
        /// Uses type NumberYearAndInitials. A non-numeric string does not throw here, because Parse
        /// catches conversion errors. A null string does throw, because Parse reads its length
        /// before the try.
        /// </summary>
        public static NumerRepertorium Create(string caly)
        {
            try
            {
                return new NumerRepertorium(caly);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public static NumerRepertorium Create(TypNumeruRepertorium typ, string caly)
        {
            try
            {
                return new NumerRepertorium(typ, caly);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        #endregion Metody
    }
}
