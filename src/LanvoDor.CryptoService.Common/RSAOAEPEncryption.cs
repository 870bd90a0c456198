/*
 * Encrypts with an RSA public key using OAEP padding with SHA-1. CryptoUtils.WrapKey picks this
 * class for RSA_OAEP.
 */
namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;

    internal class RSAOAEPEncryption : IRSAEncryption
    {
        public byte[] Encrypt(byte[] toEncrypt, RSAParameters publicKey)
        {
            using (var provider = new RSACryptoServiceProvider())
            {
                provider.PersistKeyInCsp = false;

                provider.ImportParameters(publicKey);

                // true selects OAEP. With a 2048-bit key, at most 256 - 2*20 - 2 = 214 bytes fit.
                return provider.Encrypt(toEncrypt, true);
            }
        }
    }
}
