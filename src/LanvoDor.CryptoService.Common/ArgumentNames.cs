/*
 * Readable argument names handed to the Validate helpers, so that an ArgumentNullException names
 * the input the caller supplied. For example, PfxBuilder reports a missing certificate as
 * "Certificate" and a missing key as "Private Key".
 */
namespace LanvoDor.CryptoService.Common
{
    public class ArgumentNames
    {
        public const string TransportPrimaryMasterKey = "Wrapping key name";

        public const string DATANAME = "Data";
        public const string CONTAINERNAME = "Container";
        public const string FILENAME = "File name";

        public const string FIELNAME = "FIEL";
        public const string CERTIFICATEPUBLICKEY = "Certificate public key";
        public const string CERTIFICATEPRIVATEKEY = "Certificate private key";
        public const string CERTIFICATEPRIVATEKEYADDITIONALENCRYPTION = "Certificate private key";
        /// <summary>
        /// CryptoUtils passes this when the session key is null or empty, both for the symmetric
        /// calls and for WrapKey.
        /// </summary>
        public const string SESSIONKEYNAME = "Session Key";
        public const string PASSPRIVATEPARAMNAMES = "PasshPhrase/PrivateKey";
        public const string PUBLICPRIVATEPARAMNAMES = "Certificate Public Key/Private Key";
        public const string CERTIFINACEINBYTESNAME = "certificateInBytes";
        public const string PRIVATEKEYINBYTESNAME = "privateKeyInBytes";

        public const string PASSWORDNAME = "password";

        public const string WRAPPEDKEYNAME = "WrappedKey";

        public const string KEYNAME = "Key";

        public const string TRANSPORTKEYNAME = "TransportKey";

        public const string BASE64WrappingKey = "Base 64 public key";

        public const string WrappingKey = "Public Key";

        public const string CERTIFICATENAME = "Certificate";
        public const string PRIVATEKEYNAME = "Private Key";

        public const string SECRET = "Secret";
    }
}
