namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;

    /// <summary>
    /// The default parameter names are swapped compared with CryptoUtils. Calls through this
    /// interface use these defaults, so error messages name the wrong text kind.
    /// </summary>
    public interface ICryptoUtils
    {
        byte[] Decrypt(byte[] toDecrypt, byte[] sessionKey, SymmetricEncryptionAlgorithm algorithm = SymmetricEncryptionAlgorithm.AES, string parameterName = "plain text");

        byte[] Encrypt(byte[] toEncrypt, byte[] sessionKey, SymmetricEncryptionAlgorithm algorithm = SymmetricEncryptionAlgorithm.AES, string parameterName = "cipher text");

        byte[] WrapKey(byte[] sessionKey, RSAParameters publicKey, AsymmetricEncryptionAlgorithm algorithm = AsymmetricEncryptionAlgorithm.RSA_OAEP_256);

        byte[] GenerateSessionKey(int keyLength = 32);
    }
}
