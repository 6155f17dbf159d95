/*
 * Holds three process-wide string values in static fields behind static read-write properties, so
 * a value set anywhere is the one every later reader gets.
 */
namespace FENLETEC.Classes
{
    public sealed class IpAddress
    {
        /// <summary>
        /// Starts as the IPv4 loopback address until Ip is assigned.
        /// </summary>
        private static string ip = "127.0.0.1";
        private static string uzytkownik = "root";
        private static string haslo = "";
        /// <summary>
        /// The setter stores any value, including null, without checking it.
        /// </summary>
        public static string Ip
        {
            get
            {
                return IpAddress.ip;
            }
            set
            {
                IpAddress.ip = value;
            }
        }
        public static string Uzytkownik
        {
            get
            {
                return IpAddress.uzytkownik;
            }
            set
            {
                IpAddress.uzytkownik = value;
            }
        }
        public static string Haslo
        {
            get
            {
                return IpAddress.haslo;
            }
            set
            {
                IpAddress.haslo = value;
            }
        }
    }
}
