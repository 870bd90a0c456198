/*
 * Message texts for the exceptions thrown across this library. AESEncryption, CryptoUtils,
 * PfxBuilder, KeyConversionMethods and the validation helpers pass these constants as exception
 * messages, so callers see the same wording for the same failure.
 */
namespace LanvoDor.CryptoService.Common
{
    public class ErrorMessages
    {
        public const string ERRORBUILDINGCERTIFICATE = "Error generating pfx certificate";
        public const string FIELWITHOU = "A valid FIEL does not contains OU.";
        public const string CERTIFICATENOTSUPPORTED = "Could not authenticate certificate against SAT";
        public const string UNAUTHORIZEDTOSAT = "Certificate could not authenticate to SAT.";
        public const string CERTIFICATENOTFOUND = "Certificate not found.";
        public const string EXPIREDCERTIFICATE = "Certificate is expired.";
        public const string PUBLICPRIVATEKEYERROR = "Error generating pfx. Certificate public key and specified private key do not match.";
        public const string RFCSDOESNOTMATCH = "Certificate RFC does not match with input rfc.";
        public const string RFCNOTFOUNDINCERTIFICATE = "RFC not found in certificate.";
        /// <summary>
        /// PfxBuilder's key decryption uses this text for every failure while reading the key, not
        /// only for a wrong password.
        /// </summary>
        public const string PRIVATEKEYPASSWORDERROR = "Error generating pfx. PrivateKey and password do not match.";
        /// <summary>
        /// AESEncryption.Decrypt throws this when the input is no longer than one IV, which leaves
        /// no cipher block.
        /// </summary>
        public const string IVNOTFOUND = "IV not found.";
        public const string RSAPUBLICKEYINVALID = "The specified RSA parameters are not valid; both Exponent and Modulus are required fields.";
        public const string UNWRAPPINGKEYERROR = "Error unwrapping key.";
        public const string WRAPPINGKEYERROR = "Error wrapping key.";
        /// <summary>
        /// Contains a {0} placeholder that a caller fills in with string.Format.
        /// </summary>
        public const string SECRETKEYERROR = "Error getting secret {0}.";
        public const string KEYLENGTHERROR = "key Length must be a positive value.";
        public const string UNHANDLED_ERROR = "Unhandled error.";
        public const string BASE64_PUBLICKEY_STRINGERROR = "Base 64 public key is bad formed or corrupted.";
        public const string USER_IDENTITY_ERROR = "Only a service identity can call this function.";
        public const string BADFORMED_RFC = "RFC is bad formed.";
        /// <summary>
        /// ValidateMaxLength appends the limit straight after this text, so a limit of 13 gives a
        /// message ending in "length.13".
        /// </summary>
        public const string MAXLENGTH_ERROR = "Argument exceeds the maximun length.";
        public const string XML_BADFORMED_ERROR = "Input XML is bad formed.";
    }
}
