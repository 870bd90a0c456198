using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace SATScrapper.Common
{
    /// <summary>
    /// Reads the cookies that the WebBrowser holds for a site, HttpOnly ones included, from the
    /// system's WinINet store the browser shares, so that WebClient requests carry the same session.
    /// </summary>
    public static class CookieValidation
    {
        private const int INTERNET_COOKIE_HTTPONLY = 0x2000;

        [DllImport("wininet.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool InternetGetCookieEx(string url, string cookieName, StringBuilder cookieData, ref int size, int flags, IntPtr reserved);

        public static CookieContainer GetUriCookieContainer(Uri uri)
        {
            var container = new CookieContainer();
            int size = 0;
            // The first call gives the size the cookie text needs; none for the site leaves the
            // container empty.
            if (!InternetGetCookieEx(uri.ToString(), null, null, ref size, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero) || size <= 0)
                return container;
            var data = new StringBuilder(size);
            if (!InternetGetCookieEx(uri.ToString(), null, data, ref size, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero))
                return container;
            foreach (var pair in data.ToString().Split(';'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0)
                    container.Add(uri, new Cookie(pair.Substring(0, equals).Trim(), pair.Substring(equals + 1).Trim()));
            }
            return container;
        }
    }
}
