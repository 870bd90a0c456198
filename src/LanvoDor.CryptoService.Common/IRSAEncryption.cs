/*
 * Declares RSA encryption of a byte array under a public key given as RSAParameters.
 */
using System.Security.Cryptography;

namespace LanvoDor.CryptoService.Common
{
    internal interface IRSAEncryption
    {
        byte[] Encrypt(byte[] toEncrypt, RSAParameters publicKey);
    }
}
