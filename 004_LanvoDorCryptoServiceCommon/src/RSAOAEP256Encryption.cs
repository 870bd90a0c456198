namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;

    

    /// <summary>
    /// OAEP with SHA-256 needs RSACng; RSACryptoServiceProvider only offers OAEP with SHA-1.
    /// </summary>
    internal class RSAOAEP256Encryption : IRSAEncryption
    {
        public byte[] Encrypt(byte[] toEncrypt, RSAParameters publicKey)
        {
            using (var provider = new RSACng())
            {
                provider.ImportParameters(publicKey);

                return provider.Encrypt(toEncrypt, RSAEncryptionPadding.OaepSHA256);
            }
        }
    }
}
