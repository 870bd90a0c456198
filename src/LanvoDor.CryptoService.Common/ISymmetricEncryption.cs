/*
 * Declares symmetric encryption and decryption of byte arrays with a raw key; the enum offers AES
 * as its only algorithm.
 */
namespace LanvoDor.CryptoService.Common
{
    internal interface ISymmetricEncryption
    {
        byte[] Decrypt(byte[] toDecrypt, byte[] key);
        byte[] Encrypt(byte[] toEncrypt, byte[] key);
    }

    public enum SymmetricEncryptionAlgorithm
    {
        AES
    }
}
