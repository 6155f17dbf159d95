/*
 * Exception type deriving from SharpZipBaseException, built with or without a message.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
    public class ZipException : SharpZipBaseException
    {
        public ZipException()
        {
        }

        public ZipException(string msg) : base(msg)
        {
        }
    }
}
