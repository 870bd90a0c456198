namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;

    /// <summary>
    /// The default parameter names match CryptoUtils: errors name the cipher text on Decrypt and
    /// the plain text on Encrypt.
    /// </summary>
    public interface ICryptoUtils
    {
        byte[] Decrypt(byte[] toDecrypt, byte[] sessionKey, SymmetricEncryptionAlgorithm algorithm = SymmetricEncryptionAlgorithm.AES, string parameterName = "cipher text");

        byte[] Encrypt(byte[] toEncrypt, byte[] sessionKey, SymmetricEncryptionAlgorithm algorithm = SymmetricEncryptionAlgorithm.AES, string parameterName = "plain text");

        byte[] WrapKey(byte[] sessionKey, RSAParameters publicKey, AsymmetricEncryptionAlgorithm algorithm = AsymmetricEncryptionAlgorithm.RSA_OAEP_256);

        byte[] GenerateSessionKey(int keyLength = 32);
    }
}
