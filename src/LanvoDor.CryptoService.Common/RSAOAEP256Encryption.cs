namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;
    using Org.BouncyCastle.Crypto.Digests;
    using Org.BouncyCastle.Crypto.Encodings;
    using Org.BouncyCastle.Crypto.Engines;

    /// <summary>
    /// OAEP with SHA-256 (for the label and MGF1), computed with BouncyCastle: RSACng is not on
    /// every runtime and RSACryptoServiceProvider only offers OAEP with SHA-1.
    /// </summary>
    internal class RSAOAEP256Encryption : IRSAEncryption
    {
        public byte[] Encrypt(byte[] toEncrypt, RSAParameters publicKey)
        {
            var engine = new OaepEncoding(new RsaEngine(), new Sha256Digest());
            engine.Init(true, publicKey.PublicKeyRSAPArameterToRSAKeyParameter());

            return engine.ProcessBlock(toEncrypt, 0, toEncrypt.Length);
        }
    }
}
