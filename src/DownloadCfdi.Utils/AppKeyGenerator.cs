using System.Configuration;

namespace DownloadCfdi.Utils
{
    /// <summary>
    /// The platform's app key. It stands in for the sign-in of the native AppKeyX library, whose
    /// code is not part of the program: the token is read from the PlatformToken setting.
    /// </summary>
    public static class AppKeyGenerator
    {
        private static string _token;

        /// <summary>
        /// The RFC the next calls are made for.
        /// </summary>
        public static string Rfc { get; set; }

        public static string Token
        {
            get
            {
                if (_token == null)
                    UpdateToken();
                return _token;
            }
        }

        /// <summary>
        /// Reads the token again, after the platform refused the one in use.
        /// </summary>
        public static void UpdateToken()
        {
            _token = ConfigurationManager.AppSettings["PlatformToken"];
        }
    }
}
