/*
 * Shared constants: file-naming fragments, the subject-splitting and RFC patterns used by
 * CertificateUtils and ValidateRFC, and the attribute name under which the RFC appears in a
 * subject.
 */
namespace LanvoDor.CryptoService.Common
{
    public class GeneralConstants
    {
        #region CertAttributes

        public const string PRIVATEKEYABBREVIATION = "pkc";
        public const string CERABBREVIATION = "cer";
        public const string WRAPPEDKEYABBREVIATION = "wrk";
        public const string BINEXTENSION = ".bin";
        public const string CERTIFICATE = "certificate";
        public const string PRIVATE = "private";
        public const string WRAPPEDKEY = "wrappedkey";
        public const string SIGNATUREALGORITHM = "SHA256withRSA";

        #endregion

        public const string OUNAME = "OU=";
        public const string REGEXPATTERNFORSUBJECTPARTS = @"([a-zA-Z\\.0-9]+?)=((?:(?!(?:\/|,)\s*[a-zA-Z\\.0-9]+?=.*?).)*)";
        public const string RFCKEYNAME = "OID.2.5.4.45";

        /// <summary>
        /// ValidateRFC uses this anchored, full-string check. It requires 3 to 4 characters from A
        /// to Z, &amp; or Ñ; six digits whose middle pair is 01 to 12 and whose last pair is 01 to
        /// 31; two letters or digits; then a digit or "A". So "ABC010101AB1" passes.
        /// </summary>
        public const string RFCREGEX = @"^([A-Z&Ñ]{3,4}[0-9]{2}(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])[A-Z0-9]{2}[0-9A])$";
        /// <summary>
        /// Same shape without anchors: \b finds the token inside longer text, and group 1 is the
        /// whole token.
        /// </summary>
        public const string RFCEXTRACTIONREGEX = @"\b([A-Z&Ñ]{3,4}[0-9]{2}(?>0[1-9]|1[012])(?>0[1-9]|[12][0-9]|3[01])[A-Z0-9]{2}[0-9A])\b";

    }
}
