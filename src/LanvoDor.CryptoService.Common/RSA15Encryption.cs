/*
 * Encrypts with an RSA public key using PKCS#1 v1.5 padding; CryptoUtils.WrapKey picks it for
 * RSA1_5.
 */
namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;

    public class RSA15Encryption : IRSAEncryption
    {
        public byte[] Encrypt(byte[] toEncrypt, RSAParameters publicKey)
        {
            using (var provider = new RSACryptoServiceProvider())
            {
                provider.PersistKeyInCsp = false;

                provider.ImportParameters(publicKey);

                // false selects PKCS#1 v1.5 padding instead of OAEP.
                return provider.Encrypt(toEncrypt, false);
            }
        }
    }
}
