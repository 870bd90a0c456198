/*
 * Extension helpers for X.509 certificates: they split a subject string into name/value pairs,
 * find an RFC value among those pairs, load certificates from bytes and wipe them. The certificate
 * overload of ExtractRFC chains the two steps: Parse(Subject) builds the pairs, and the list
 * overload picks the RFCKEYNAME entry and matches the part before its first '/'. Both regexes are
 * compiled once, on first use through Lazy, and then shared.
 */
namespace LanvoDor.CryptoService.Common
{
    using System;

    using System.Collections.Generic;

    using System.IO;

    using System.Linq;

    using System.Text.RegularExpressions;

    using System.Security.Cryptography;

    using System.Security.Cryptography.X509Certificates;

    public static class CertificateUtils
    {
        private static Lazy<Regex> _delimiterRegex = new Lazy<Regex>(() => new Regex(GeneralConstants.REGEXPATTERNFORSUBJECTPARTS, RegexOptions.Compiled));

        private static Lazy<Regex> _rfcExtractorRegex = new Lazy<Regex>(() => new Regex(GeneralConstants.RFCEXTRACTIONREGEX, RegexOptions.Compiled));

        public static List<KeyValuePair<string, string>> Parse(this string data)
        {
            List<KeyValuePair<string, string>> subjectItems = new List<KeyValuePair<string, string>>();

            // Each match is one name=value pair. A value runs until a ',' or '/' that is followed
            // by another name=, so "CN=Foo, O=Bar" gives (CN, Foo) and (O, Bar).
            var matches = _delimiterRegex.Value.Matches(data);

            foreach (Match match in matches)
            {
                if (match.Groups.Count == 3)
                {
                    subjectItems.Add(new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value));
                }
            }

            return subjectItems;
        }

        public static bool IsExpired(this X509Certificate2 certificate)
        {
            return DateTime.UtcNow > certificate.NotAfter;
        }

        public static string ExtractRFC(this List<KeyValuePair<string, string>> parsedContent)
        {
            // Only the first pair keyed RFCKEYNAME is used. Null is returned when there is no such
            // pair or its text holds no RFC-shaped token.
            if (parsedContent.Any(r => r.Key == GeneralConstants.RFCKEYNAME))
            {
                var value = parsedContent.FirstOrDefault(r => r.Key == GeneralConstants.RFCKEYNAME).Value;

                // The value can carry more text after a '/', as in "ABC010101AB1 / XYZ010101AB2";
                // only the part before the first '/' is searched.
                string[] valueParts = value.Split('/');

                var splittedValue = valueParts[0];

                var matchedValue = _rfcExtractorRegex.Value.Match(splittedValue);

                if (matchedValue.Success)
                {
                    return matchedValue.Groups[1].Value;
                }
            }

            return null;
        }

        public static string ExtractRFC(this X509Certificate2 certificate)
        {
            return Parse(certificate.Subject).ExtractRFC();
        }

        public static X509Certificate2 ToX509Certificate2(this byte[] cerbytes, string password, X509KeyStorageFlags keyStorageFlags)
        {
            // A new GUID in the file name gives each call its own temporary file.
            string tempFilename = Path.Combine(Path.GetTempPath(), "Cert" + Guid.NewGuid());

            try
            {
                File.WriteAllBytes(tempFilename, cerbytes);

                return new X509Certificate2(tempFilename, password, keyStorageFlags);
            }
            finally
            {
                // This runs whether loading succeeds or throws, so the temporary file does not
                // outlive the call.
                File.Delete(tempFilename);
            }
        }

        public static void Clear(this X509Certificate2 certificate)
        {
            // Every step is null-conditional, so a null certificate makes the whole method do
            // nothing.
            certificate?.PrivateKey?.Clear();
            certificate?.PublicKey?.Key?.Clear();
            certificate?.Reset();
            certificate?.Dispose();
        }

        public static string GenerateCertificateName(this string rfc, string certificateFriendlyName = null)
        {
            // String.Join writes null as empty, so a lone "ABC010101AB1" first becomes
            // "ABC010101AB1-" and TrimEnd then drops the dash; with "main" the result is
            // "ABC010101AB1-main". TrimEnd also removes any dashes that the friendly name itself
            // ends with.
            return String.Join("-", rfc, certificateFriendlyName).TrimEnd('-');
        }
    }
}
