/*
 * Tells whether a web address answers, in two steps. The wininet call InternetGetConnectedState
 * first says whether the machine has any connection, and only then is a request sent to the
 * address. True means GetResponse returned without throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace FENLETEC.Classes.Internet
{
	public static class Conection
	{
		#region Metody

        /// <summary>
        /// ReservedValue must be 0, and the caller below discards the connection flags written to
        /// Description.
        /// </summary>
        [DllImportAttribute("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnectedToInternet()
        {
            int desc;
            return InternetGetConnectedState(out desc, 0);
        }

        public static bool IsWWWSiteOnline(string url)
        {
            if (IsConnectedToInternet())
            {
                // The Uri and the request are built outside the try, so a malformed url throws to
                // the caller. Only failures of GetResponse, such as an error status or a timeout,
                // turn into false.
                Uri firstURL = new Uri(url);
                System.Net.WebRequest webRequest = System.Net.WebRequest.Create(firstURL);

                System.Net.WebResponse webResponse;

                try
                {
                    webResponse = webRequest.GetResponse();
                    webResponse.Close();
                    webRequest = null;

                    return true;
                }
                catch (Exception)
                {
                    webRequest = null;
                    return false;
                }
            }
            else
                return false;
        }

		#endregion
	}
}
