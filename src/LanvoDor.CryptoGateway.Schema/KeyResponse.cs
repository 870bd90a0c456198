/*
 * Returns a key as Base64 text with its type, version, usage, bit or byte size as given, and an
 * expiration date that may be null.
 */
using System;

namespace LanvoDor.CryptoGateway.Schema
{
    public class KeyResponse
    {
        public String Base64Key { get; set; }
        public String Version { get; set; }
        public String Usage { get; set; }
        public String KeyType { get; set; }
        public Nullable<DateTime> ExpirationDate { get; set; }
        public int Size { get; set; }

        /// <summary>
        /// The argument order (key, type, version, usage, size, expiration) differs from the
        /// property order.
        /// </summary>
        public KeyResponse(String base64Key, String keytype, String version, String usage, int size, Nullable<DateTime> expirationDate)
        {
            Base64Key = base64Key;
            ExpirationDate = expirationDate;
            KeyType = keytype;
            Usage = usage;
            Version = version;
            Size = size;
        }

        public KeyResponse() { }
    }
}
