/*
 * Central entry point for session-key cryptography: it makes random session keys, encrypts and
 * decrypts data with them, and wraps them under an RSA public key. Each algorithm enum value
 * selects a factory in one of two static dictionaries, and every call builds a new strategy
 * instance. An enum value with no factory becomes NotSupportedException. A CryptographicException
 * is rewrapped with a message naming the operation. Argument validation errors are not caught and
 * pass through unchanged.
 */
namespace LanvoDor.CryptoService.Common
{
    using System;

    using System.Collections.Generic;

    using System.Security.Cryptography;


    public class CryptoUtils : ICryptoUtils
    {
        /// <summary>
        /// Only AES is registered, so any other SymmetricEncryptionAlgorithm value ends as
        /// NotSupportedException.
        /// </summary>
        private static Dictionary<SymmetricEncryptionAlgorithm, Func<ISymmetricEncryption>> _symmetricStrategies =
            new Dictionary<SymmetricEncryptionAlgorithm, Func<ISymmetricEncryption>>()
            {
                { SymmetricEncryptionAlgorithm.AES, () => new AESEncryption() }
            };

        private static Dictionary<AsymmetricEncryptionAlgorithm, Func<IRSAEncryption>> _asymmetricStrategies =
            new Dictionary<AsymmetricEncryptionAlgorithm, Func<IRSAEncryption>>()
            {
                { AsymmetricEncryptionAlgorithm.RSA1_5, () => new RSA15Encryption() },
                { AsymmetricEncryptionAlgorithm.RSA_OAEP, () => new RSAOAEPEncryption() },
                { AsymmetricEncryptionAlgorithm.RSA_OAEP_256, () => new RSAOAEP256Encryption() }
            };

        /// <summary>
        /// The default of 32 bytes is a 256-bit AES key, so the result can go straight to Encrypt.
        /// </summary>
        public byte[] GenerateSessionKey(int keyLength = 32)
        {
            // Zero is rejected here as well, before RandomGenerator could return an empty array.
            if (keyLength <= 0)
                throw new NotSupportedException(ErrorMessages.KEYLENGTHERROR);

            return RandomGenerator.GenerateRandomNumber(keyLength);
        }

        public byte[] Encrypt(byte[] toEncrypt, byte[] sessionKey, SymmetricEncryptionAlgorithm algorithm = SymmetricEncryptionAlgorithm.AES, string paramName = "plain text")
        {
            try
            {
                toEncrypt.Validate(paramName);

                sessionKey.Validate(ArgumentNames.SESSIONKEYNAME);

                var symmetricEncrypter = _symmetricStrategies[algorithm]();
                
                return symmetricEncrypter.Encrypt(toEncrypt, sessionKey);
            }
            catch (KeyNotFoundException)
            {
                throw new NotSupportedException($"{nameof(SymmetricEncryptionAlgorithm)}: {algorithm.ToString()} not supported.");
            }
            catch (CryptographicException exception)
            {
                // The inner exception keeps the provider's own error. paramName makes the message
                // say which input failed, for example "Error encrypting plain text.".
                throw new CryptographicException($"Error encrypting {paramName}.", exception);
            }
        }

        public byte[] Decrypt(byte[] toDecrypt, byte[] sessionKey, SymmetricEncryptionAlgorithm algorithm = SymmetricEncryptionAlgorithm.AES, string paramName = "cipher text")
        {
            try
            {
                toDecrypt.Validate(paramName);

                sessionKey.Validate(ArgumentNames.SESSIONKEYNAME);

                var symmetricEncrypter = _symmetricStrategies[algorithm]();

                return symmetricEncrypter.Decrypt(toDecrypt, sessionKey);
            }
            catch (KeyNotFoundException)
            {
                throw new NotSupportedException($"{nameof(SymmetricEncryptionAlgorithm)}: {algorithm.ToString()} not supported.");
            }
            catch (CryptographicException exception)
            {
                throw new CryptographicException($"Error decrypting {paramName}.", exception);
            }
        }

        public byte[] WrapKey(byte[] sessionKey, RSAParameters publicKey, AsymmetricEncryptionAlgorithm algorithm = AsymmetricEncryptionAlgorithm.RSA_OAEP_256)
        {
            // These checks run outside the try, so a missing exponent, modulus or session key
            // surfaces as an ArgumentException and is not wrapped.
            publicKey.CheckPublicKey();
            sessionKey.Validate(ArgumentNames.SESSIONKEYNAME);

            try
            {
                var asymmetricEncrypter = _asymmetricStrategies[algorithm]();

                // The session key is encrypted as a single RSA block, so it must fit after
                // padding. For example, a 2048-bit key with OAEP SHA-256 allows 256 - 2*32 - 2 =
                // 190 bytes, well above the default 32.
                return asymmetricEncrypter.Encrypt(sessionKey, publicKey);
            }
            catch (KeyNotFoundException)
            {
                throw new NotSupportedException($"{nameof(AsymmetricEncryptionAlgorithm)}: {algorithm.ToString()} not supported.");
            }
            catch (CryptographicException exception)
            {
                throw new CryptographicException(ErrorMessages.WRAPPINGKEYERROR, exception);
            }
        }
    }
}
