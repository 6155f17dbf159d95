/*
 * Holds the word lists used to recognise address and identity fields in free text, plus three
 * on/off switches, and loads them from XML configuration. Each list is kept as a string array, but
 * it is read and written as one string of quoted words such as "\"ul.\",\"al.\",". The attributed
 * properties give that string form to the configuration layer. Each setter and the constructors
 * split it with SlowaParse, and each getter joins the array back into the same quoted, comma-ended
 * form, so a value read from a property can be assigned back unchanged. ReadConfiguration builds a
 * fresh instance and fills it node by node through the base class's SetParameter.
 */
using System;
using System.Xml;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    public sealed class OpisParser : ConfigurationBase
    {
        /// <summary>
        /// Word arrays for each recognised field; they start as empty arrays, never null, because
        /// both constructors run every one through SlowaParse.
        /// </summary>
        public string[] ulica;
        public string[] nrDomu;
        public string[] nrLokalu;
        public string[] miejscowosc;
        public string[] pesel;
        public string[] nip;
        public string[] regon;
        public string[] nrDowodu;
        public string[] nrKsiegiWieczystej;

        /// <summary>
        /// Switch defaults stay true unless the configuration supplies an Auto, AutoPuste or
        /// TylkoPuste element.
        /// </summary>
        public bool auto = true;
        public bool autoPuste = true;
        public bool tylkoPuste = true;

        [Configuration("Auto", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool Auto
        {
            get
            {
                return auto;
            }
            set
            {
                this.auto = value;
            }
        }
        [Configuration("AutoPuste", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool Autopuste
        {
            get
            {
                return autoPuste;
            }
            set
            {
                this.autoPuste = value;
            }
        }
        [Configuration("TylkoPuste", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
        public bool TylkoPuste
        {
            get
            {
                return tylkoPuste;
            }
            set
            {
                this.tylkoPuste = value;
            }
        }
        [Configuration("Ulica", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Ulica
        {
            get
            {
                // Joins the words back into the quoted form SlowaParse reads; a trailing comma is
                // left after every word, and an empty array gives an empty string.
                string tmp = "";
                for (int i = 0; i < ulica.Length; i++)
                    tmp = tmp + "\"" + ulica[i] + "\",";
                return tmp;
            }
            set
            {
                ulica = SlowaParse(value);
            }
        }
        [Configuration("NrDomu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrDomu
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < nrDomu.Length; i++)
                    tmp = tmp + "\"" + nrDomu[i] + "\",";
                return tmp;
            }
            set
            {
                nrDomu = SlowaParse(value);
            }
        }
        [Configuration("NrLokalu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrLokalu
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < nrLokalu.Length; i++)
                    tmp = tmp + "\"" + nrLokalu[i] + "\",";
                return tmp;
            }
            set
            {
                nrLokalu = SlowaParse(value);
            }
        }
        [Configuration("Miejscowosc", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Miejscowosc
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < miejscowosc.Length; i++)
                    tmp = tmp + "\"" + miejscowosc[i] + "\",";
                return tmp;
            }
            set
            {
                miejscowosc = SlowaParse(value);
            }
        }
        [Configuration("Pesel", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Pesel
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < pesel.Length; i++)
                    tmp = tmp + "\"" + pesel[i] + "\",";
                return tmp;
            }
            set
            {
                pesel = SlowaParse(value);
            }
        }
        [Configuration("Nip", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Nip
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < nip.Length; i++)
                    tmp = tmp + "\"" + nip[i] + "\",";
                return tmp;
            }
            set
            {
                nip = SlowaParse(value);
            }
        }
        [Configuration("Regon", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string Regon
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < regon.Length; i++)
                    tmp = tmp + "\"" + regon[i] + "\",";
                return tmp;
            }
            set
            {
                regon = SlowaParse(value);
            }
        }
        [Configuration("NrDowodu", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrDowodu
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < nrDowodu.Length; i++)
                    tmp = tmp + "\"" + nrDowodu[i] + "\",";
                return tmp;
            }
            set
            {
                nrDowodu = SlowaParse(value);
            }
        }
        [Configuration("NrKsiegiWieczystej", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Character)]
        public string NrKsiegiWieczystej
        {
            get
            {
                string tmp = "";
                for (int i = 0; i < nrKsiegiWieczystej.Length; i++)
                    tmp = tmp + "\"" + nrKsiegiWieczystej[i] + "\",";
                return tmp;
            }
            set
            {
                nrKsiegiWieczystej = SlowaParse(value);
            }
        }

        /// <summary>
        /// Empty strings contain no quotes, so every list starts as a zero-length array and the
        /// getters can run before any configuration is loaded.
        /// </summary>
        public OpisParser()
            : this("", "", "", "", "", "", "", "", "") { }
        public OpisParser(string ulica, string nrDomu, string nrLokalu, string miejscowosc,
            string pesel, string nip, string regon, string nrDowodu, string nrKsiegiWieczystej)
        {
            this.ulica = SlowaParse(ulica);
            this.nrDomu = SlowaParse(nrDomu);
            this.nrLokalu = SlowaParse(nrLokalu);
            this.miejscowosc = SlowaParse(miejscowosc);
            this.pesel = SlowaParse(pesel);
            this.nip = SlowaParse(nip);
            this.regon = SlowaParse(regon);
            this.nrDowodu = SlowaParse(nrDowodu);
            this.nrKsiegiWieczystej = SlowaParse(nrKsiegiWieczystej);
        }
        /// <summary>
        /// Builds a readable multi-line summary through the property getters, so each list appears
        /// in its quoted, comma-separated form.
        /// </summary>
        public override string ToString()
        {
            return ("Ustawienia AutoParser:\n\n" +
                "Frazy dla Ulicy: " + Ulica + '\n' +
                "Frazy dla NrDomu: " + NrDomu + '\n' +
                "Frazy dla NrLokalu: " + NrLokalu + '\n' +
                "Frazy dla miejscowości: " + Miejscowosc + '\n' +
                "Frazy dla pesel: " + Pesel + '\n' +
                "Frazy dla nip: " + Nip + '\n' +
                "Frazy dla regon: " + Regon + '\n' +
                "Frazy dla numeru dowodu: " + NrDowodu + '\n' +
                "Automatycznie :" + Auto.ToString() + '\n' +
                "Tylko puste w auto :" + Autopuste.ToString() + '\n' +
                "Tylko puste :" + TylkoPuste.ToString());
        }
        /// <summary>
        /// Returns the text between each pair of double quotes, in order, ignoring anything outside
        /// them. A null argument throws at the first IndexOf.
        /// </summary>
        public string[] SlowaParse(string slowa)
        {
            int count = 0;
            int i = 0;
            int offset = -1;
            int tmpindex = 0;

            // First pass counts every quote character; integer division by two gives the number of
            // complete pairs, so an odd, unmatched last quote is dropped. For example,
            // "\"a\",\"b\"" has 4 quotes and gives 2 words, and "\"a\",\"b" has 3 and gives 1.
            tmpindex = slowa.IndexOf("\"");
            while (tmpindex >= 0)
            {
                count++;
                tmpindex = slowa.IndexOf("\"", tmpindex + 1);
            }
            count = count / 2;
            string[] slowo = new string[count];

            for (i = 0; i < slowo.Length; i++)
            {
                // Second pass walks pair by pair: offset starts at -1 so the first search begins
                // at index 0, and each closing quote's index becomes the start point for finding
                // the next opening quote. For "\"ab\",\"c\"" the first pair is at 0 and 3, giving
                // "ab", and the second is at 5 and 7, giving "c".
                int nextIndex = slowa.IndexOf("\"", offset + 1);
                offset = slowa.IndexOf("\"", nextIndex + 1);
                if (nextIndex >= 0 && offset > 0)
                    slowo[i] = slowa.Substring(nextIndex + 1, offset - nextIndex - 1);
            }
            return slowo;
        }

        /// <summary>
        /// Returns a new OpisParser rather than changing this one, so the caller must use the
        /// returned object.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            OpisParser opis = new OpisParser();
            // Reading stops at the first EndElement node that reaches this check. Nodes that
            // SetParameter consumes itself never get here.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                SetParameter(reader.Name, reader, opis);
            }
            return opis;
        }
    }
}
