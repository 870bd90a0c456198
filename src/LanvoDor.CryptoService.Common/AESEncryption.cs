/*
 * AES encryption that puts a fresh random IV in front of the cipher text so that Decrypt can read
 * it back. The provider's default CBC mode and PKCS7 padding apply. CryptoUtils picks this class
 * for SymmetricEncryptionAlgorithm.AES and passes the session key straight through.
 */
namespace LanvoDor.CryptoService.Common
{
    using System;

    using System.IO;

    using System.Security.Cryptography;

    internal class AESEncryption : ISymmetricEncryption
    {
        public byte[] Encrypt(byte[] toEncrypt, byte[] key)
        {
            using (var symmProvider = new AesCryptoServiceProvider())
            {
                // A new IV for each call means the same plain text under the same key gives
                // different cipher text.
                symmProvider.GenerateIV();
                
                // Key must be 16, 24 or 32 bytes. Any other length makes the setter throw a
                // CryptographicException, which CryptoUtils wraps.
                symmProvider.Key = key;

                using (var ms = new MemoryStream())
                {
                    // Output is the IV followed by the cipher text. For example, 5 bytes of input
                    // pad to one 16-byte block, so the result is 16 + 16 = 32 bytes.
                    ms.Write(symmProvider.IV, 0, symmProvider.IV.Length);
                    
                    using (var cryptoStream = new CryptoStream(ms, symmProvider.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(toEncrypt, 0, toEncrypt.Length);

                        cryptoStream.FlushFinalBlock();
                    }

                    return ms.ToArray();
                }
            }
        }

        public byte[] Decrypt(byte[] toDecrypt, byte[] key)
        {
            using( var symmProvider = new AesCryptoServiceProvider())
            {
                // BlockSize is 128 bits, so the IV prefix is 16 bytes.
                int lenIV = symmProvider.BlockSize / 8;

                // Input of 16 bytes or fewer has no cipher block after the IV, so it is rejected
                // before any decryption is tried.
                if (toDecrypt.Length <= lenIV)
                    throw new CryptographicException(ErrorMessages.IVNOTFOUND);

                byte[] node_IV = new byte[lenIV];

                byte[] cipherText = new byte[toDecrypt.Length - node_IV.Length];

                Array.Copy(toDecrypt, 0, node_IV, 0, node_IV.Length);

                Array.Copy(toDecrypt, node_IV.Length, cipherText, 0, toDecrypt.Length - node_IV.Length);

                symmProvider.IV = node_IV;

                symmProvider.Key = key;

                using (var ms = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(ms, symmProvider.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(cipherText, 0, cipherText.Length);
                        
                        // FlushFinalBlock checks and strips the padding, so a wrong key or altered
                        // data usually shows up here as a CryptographicException.
                        cryptoStream.FlushFinalBlock();

                        return ms.ToArray();
                    }
                }
            }
        }
    }
}
