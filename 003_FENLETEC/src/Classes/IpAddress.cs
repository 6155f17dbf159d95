/*
 * Keeps one process-wide IP address string, readable and settable from anywhere, defaulting to the
 * loopback address.
 */
namespace FENLETEC.Classes
{
    public sealed class IpAddress
    {
        private static string ip = "127.0.0.1";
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
    }
}
