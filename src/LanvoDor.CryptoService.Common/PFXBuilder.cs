/*
 * Builds X509Certificate2 objects with an RSA private key attached, from certificate bytes plus
 * either a password-protected PKCS#8 key or a CSP key blob. DecryptPrivateKey turns the protected
 * key into a CSP blob that the first Generate overload can import later. The second overload
 * decrypts the key and attaches it in one call. Both paths end in AddPrivateKey, which copies the
 * certificate with the key and then proves, by signing and verifying, that the key belongs to it.
 */
namespace LanvoDor.CryptoService.Common
{
    using Org.BouncyCastle.Crypto.Parameters;

    using System;

    using System.Security.Cryptography;

    using System.Security.Cryptography.X509Certificates;

    public class PfxBuilder : IPfxBuilder
    {
        public X509Certificate2 Generate(byte[] certificate, byte[] passPhraseDecryptedPrivateKey)
        {
            // This check sits outside the try, so empty certificate bytes throw an unwrapped
            // ArgumentNullException.
            certificate.Validate(nameof(certificate));

            try
            {
                // Exportable keeps any key loaded with the certificate exportable later.
                var cert = certificate.ToX509Certificate2(null, X509KeyStorageFlags.Exportable);

                // With no key bytes, the certificate comes back without a private key instead of
                // failing.
                if (passPhraseDecryptedPrivateKey == null || passPhraseDecryptedPrivateKey.Length == 0)
                    return cert;

                using (var rsaProvider = new RSACryptoServiceProvider())
                {
                    // PersistKeyInCsp false keeps the imported key out of a persistent key
                    // container once the provider is disposed.
                    rsaProvider.PersistKeyInCsp = false;
                    rsaProvider.ImportCspBlob(passPhraseDecryptedPrivateKey);

                    // ExportParameters(true) includes the private fields, which AddPrivateKey
                    // imports into its own provider.
                    return AddPrivateKey(cert, rsaProvider.ExportParameters(true));
                }
            }
            catch (Exception err)
            {
                throw new InvalidOperationException(ErrorMessages.ERRORBUILDINGCERTIFICATE, err);
            }
        }

        public X509Certificate2 Generate(byte[] certificate, byte[] passPhraseEncryptedPrivateKey, string passPhrase)
        {
            certificate.Validate(ArgumentNames.CERTIFICATENAME);
            passPhraseEncryptedPrivateKey.Validate(ArgumentNames.PRIVATEKEYNAME);

            try
            {
                var cert = certificate.ToX509Certificate2(null, X509KeyStorageFlags.Exportable);

                // Any failure while loading, decrypting or matching the key is wrapped below, so
                // callers get InvalidOperationException with the cause inside.
                return Generate(cert, passPhraseEncryptedPrivateKey, passPhrase);
            }
            catch (Exception err)
            {
                throw new InvalidOperationException(ErrorMessages.ERRORBUILDINGCERTIFICATE, err);
            }
        }

        /// <summary>
        /// Turns a password-protected PKCS#8 key into a CSP blob. A wrong password or a malformed
        /// key throws a CryptographicException with the cause inside.
        /// </summary>
        public byte[] DecryptPrivateKey(byte[] privateKey, string keyPass)
        {
            privateKey.Validate("privateKey");
            keyPass.Validate("keyPass");
            
            try
            {
                var privateKeyParams = DecryptKey(privateKey, keyPass);

                using (var rsaProvider = new RSACryptoServiceProvider())
                {
                    rsaProvider.PersistKeyInCsp = false;
                    rsaProvider.ImportParameters(privateKeyParams);

                    // ExportCspBlob(true) includes the private key, which gives exactly the bytes
                    // that the first Generate overload imports.
                    return rsaProvider.ExportCspBlob(true);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        private X509Certificate2 Generate(X509Certificate2 certificate, byte[] passPhraseEncryptedPrivateKey, string passPhrase)
        {
            // A null or empty pass phrase skips decryption, and the key bytes are ignored.
            if (String.IsNullOrEmpty(passPhrase))
            {
                return certificate;
            }

            var privateKey = DecryptKey(passPhraseEncryptedPrivateKey, passPhrase);

            return AddPrivateKey(certificate, privateKey);
        }

        private X509Certificate2 AddPrivateKey(X509Certificate2 certificate, RSAParameters privateKey)
        {
            // Provider type 1 is the full RSA provider type. A fresh GUID as the container name
            // gives each call its own key container.
            var rsaProvider = new RSACryptoServiceProvider(new CspParameters(1, "Microsoft Strong Cryptographic Provider", Guid.NewGuid().ToString()));
            rsaProvider.PersistKeyInCsp = false;

            rsaProvider.ImportParameters(privateKey);

            // A copy of the certificate carries the key: not every runtime lets the PrivateKey
            // property be set.
            certificate = certificate.CopyWithPrivateKey(rsaProvider);

            // This runs on the copy after the key is attached, so a key from another certificate
            // is caught here.
            ValidateIfCertificateAndPrivateKeyMatches(certificate);
            
            return certificate;
        }

        private RSAParameters DecryptKey(byte[] key, string pass)
        {
            try
            {
                var decryptedKey = Org.BouncyCastle.Security.PrivateKeyFactory.DecryptKey(pass.ToCharArray(), key);

                // A key that is not RSA fails this cast and, like a wrong pass phrase, ends as
                // PRIVATEKEYPASSWORDERROR.
                var privStruct = (RsaPrivateCrtKeyParameters)decryptedKey;

                return privStruct.RsaPrivateCrtKeyParametersToRSAParameters();
            }
            catch (Exception err)
            {
                throw new CryptographicException(ErrorMessages.PRIVATEKEYPASSWORDERROR, err);
            }
        }

        private void ValidateIfCertificateAndPrivateKeyMatches(X509Certificate2 certificate)
        {
            // A new GUID gives 16 fresh bytes to sign, so each check signs different data.
            var dataToSign = Guid.NewGuid().ToByteArray();

            using (RSA privateKey = certificate.GetRSAPrivateKey())
            {
                var signData = privateKey.SignData(dataToSign, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

                using (RSA publicKey = certificate.GetRSAPublicKey())
                {
                    // Verification succeeds only if the certificate's public key pairs with the
                    // attached private key.
                    if (!publicKey.VerifyData(dataToSign, signData, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                        throw new CryptographicException(ErrorMessages.PUBLICPRIVATEKEYERROR);
                }
            }
        }
    }
}
