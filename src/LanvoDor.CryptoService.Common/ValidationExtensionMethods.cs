/*
 * Guard helpers that throw on bad arguments before any cryptographic work starts, plus small
 * parsers for RFC, Base64 and XML text. The string and byte[] checks treat empty the same as null,
 * and both throw ArgumentNullException with the given name. The enum checks reject values outside
 * the declared members with NotSupportedException.
 */
namespace LanvoDor.CryptoService.Common
{
    using System;


    using System.Security.Cryptography;

    using System.Text.RegularExpressions;

    using System.Xml;

    public static class ValidationExtensionMethods
    {
        public static void Validate(this byte[] arrayBytes, string paramName = "arrayBytes")
        {
            // An empty array counts as missing, so ArgumentNullException is thrown for it too.
            if (arrayBytes == null || arrayBytes.Length == 0)
                throw new ArgumentNullException(paramName);
        }

        public static void Validate(this string toValidate, string paramName = "text string")
        {
            if (String.IsNullOrEmpty(toValidate))
                throw new ArgumentNullException(paramName);
        }

        public static void ValidateMaxLength(this string toValidate, int maxLength, string paramName = "text string")
        {
            if (String.IsNullOrEmpty(toValidate))
                throw new ArgumentNullException(paramName);

            // The limit is appended straight after the message text, so a limit of 13 gives a
            // message ending in "length.13".
            if (toValidate.Length > maxLength)
                throw new ArgumentException(ErrorMessages.MAXLENGTH_ERROR + maxLength, paramName);
        }

        public static void ValidateNull(this Object toValidate, string parametername = null)
        {
            // Without a name, the exception reports "toValidate".
            if (toValidate == null)
                throw new ArgumentNullException(string.IsNullOrEmpty(parametername) ? "toValidate" : parametername);
        }

        public static void ValidateIfIsInRange(this AsymmetricEncryptionAlgorithm algorithm)
        {
            // Enum.IsDefined rejects any cast integer outside the declared members. For example,
            // (AsymmetricEncryptionAlgorithm)3 fails, since the members are 0, 1 and 2.
            if (!Enum.IsDefined(typeof(AsymmetricEncryptionAlgorithm), algorithm))
                throw new NotSupportedException($"{nameof(AsymmetricEncryptionAlgorithm)}: {algorithm.ToString()} not supported.");
        }

        public static void ValidateIfIsInRange(this Enum enumtoValidate, string enumname = "enum")
        {
            if (!Enum.IsDefined(enumtoValidate.GetType(), enumtoValidate))
                throw new NotSupportedException($"{enumname}: {enumtoValidate.ToString()} not supported.");
        }

        public static void ValidateIfIsInRange(this SymmetricEncryptionAlgorithm algorithm)
        {
            if (!Enum.IsDefined(typeof(SymmetricEncryptionAlgorithm), algorithm))
                throw new NotSupportedException($"{nameof(SymmetricEncryptionAlgorithm)}: {algorithm.ToString()} not supported.");
        }

        public static RSAParameters CheckPublicKey(this RSAParameters publicKey)
        {
            // Both exponent and modulus must be present and non-empty. Private fields are not
            // checked, so a full key pair passes too. The key is returned so the check can be
            // chained.
            if (publicKey.Exponent == null || publicKey.Exponent.Length == 0 || publicKey.Modulus == null || publicKey.Modulus.Length == 0)
                throw new ArgumentException(ErrorMessages.RSAPUBLICKEYINVALID, nameof(publicKey));

            return publicKey;
        }

        public static Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters CheckPublicKey(this Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters publicKey)
        {
            // Only null is rejected; the BigInteger values are not inspected.
            if (publicKey == null)
                throw new ArgumentException(ErrorMessages.RSAPUBLICKEYINVALID, nameof(publicKey));

            return publicKey;
        }

        public static string ValidateRFC(this string rfc)
        {
            rfc.Validate(nameof(rfc));

            // Dashes and spaces are removed before matching: "abc-010101 ab1" becomes
            // "abc010101ab1", which matches as "ABC010101AB1" and is returned in upper case.
            rfc = rfc.Replace("-", "").Replace(" ", "");

            // Input made only of dashes and spaces passes the first check but is empty here, so it
            // gets ArgumentException instead of ArgumentNullException.
            if (String.IsNullOrEmpty(rfc) || !Regex.IsMatch(rfc.ToUpper(), GeneralConstants.RFCREGEX))
            {
                throw new ArgumentException($"{ErrorMessages.BADFORMED_RFC}", nameof(rfc));
            }

            return rfc.ToUpper();
        }

        public static byte[] FromBase64String(this string base64String)
        {
            // Invalid Base64 makes Convert throw FormatException.
            return Convert.FromBase64String(base64String);
        }

        public static XmlDocument ParseToXmlDocument(this string xmlString)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();

                // With no resolver, LoadXml does not fetch external DTDs or entities that the text
                // refers to.
                xmlDocument.XmlResolver = null;

                xmlDocument.LoadXml(xmlString);

                return xmlDocument;
            }
            catch (XmlException)
            {
                // Only XmlException becomes ArgumentException; any other exception type passes
                // through unchanged.
                throw new ArgumentException(ErrorMessages.XML_BADFORMED_ERROR);
            }
        }
    }
}
