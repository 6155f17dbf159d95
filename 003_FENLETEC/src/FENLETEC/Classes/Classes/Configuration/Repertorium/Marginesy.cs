using FENLETEC.Classes.Attributes;
using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    /// <summary>
    /// Marginesy dla typu wydruku na repertorium
    /// </summary>
    //Created:  14-09-2008
    //Modified: 14-09-2008
    public sealed class Marginesy : ConfigurationBase
    {
        /// <summary>
        /// Gorny margines
        /// </summary>
        [Configuration("Gorny", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int Gorny { get { return gorny; } set { gorny = value; } }
        /// <summary>
        /// Dolny margines
        /// </summary>
        [Configuration("Dolny", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int Dolny { get { return dolny; } set { dolny = value; } }
        /// <summary>
        /// Lewy margines
        /// </summary>
        [Configuration("Lewy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int Lewy { get { return lewy; } set { lewy = value; } }
        /// <summary>
        /// Prawy margines
        /// </summary>
        [Configuration("Prawy", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
        public int Prawy { get { return prawy; } set { prawy = value; } }

        private int gorny, dolny, lewy, prawy;

        /// <summary>
        /// Domyślne ustawienia marginesów
        /// </summary>
        public Marginesy() 
            : this(100, 100, 100, 100)
        {
        }

        /// <summary>
        /// Określone marginesy
        /// </summary>
        /// <param name="gorny">Górny margines</param>
        /// <param name="dolny">Dolny margines</param>
        /// <param name="lewy">Lewy margines</param>
        /// <param name="prawy">Prawy margines</param>
        public Marginesy(int gorny, int dolny, int lewy, int prawy)
        {
            // Values are stored as given; no range or sign check is made.
            this.gorny = gorny;
            this.dolny = dolny;
            this.lewy = lewy;
            this.prawy = prawy;
        }

        #region PRZESŁANIANIA
        /// <summary>
        /// Wartości jako tekst
        /// </summary>
        /// <returns>Tekst</returns>
        public override string ToString()
        {
            // Values are listed top, left, bottom, right, which is not the constructor order.
            return "Marginesy:\n\nGórny: " + gorny.ToString() + "\nLewy: " + lewy.ToString() + "\nDolny: " + dolny.ToString() + "\nPrawy: " + prawy.ToString();
        }
        #endregion

        #region ZAPIS / ODCZYT DO PLIKU
        /// <summary>
        /// Odczytuje konfgurację z pliku XML
        /// </summary>
        /// <param name="reader">Kursor do odczytu msy</param>
        /// <returns>Konfigurację marginesów wydruku</returns>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            // A fresh instance with the default margins is filled and returned, so this object is
            // not changed. Any margin missing from the XML keeps the value 100.
            Marginesy marginesy = new Marginesy();
            
            // Wrzuć wszystkie wartości
            while (reader.Read())
            {
                // Jak jest znacznik zamknięcia głównego to przerwij szukanie
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                // Przypisz atrybuty właściwościom klasy
                SetParameter(reader.Name, reader, marginesy);
            }

            // The loop ends at the first end tag, which must be the one closing the margins
            // element. SetParameter therefore has to read each child element through its own end
            // tag, or the values after it are left unread.
            return marginesy;
        }
        #endregion
    }
}
