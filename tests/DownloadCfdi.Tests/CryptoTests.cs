/*
 * Checks the CryptoService utilities and builds FIEL-style test credentials that other test
 * classes reuse. MakeFiel creates an RSA key pair, a self-signed certificate that carries the RFC,
 * and a password-encrypted PKCS#8 key. The tests cover a session key's encrypt and decrypt round
 * trip, the rejection of a wrong key password, and a session key wrapped with an RSA public key
 * and opened again with BouncyCastle's OAEP.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LanvoDor.CryptoService.Common;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace DownloadCfdi.Tests
{
    public class CryptoTests
    {
        /// <summary>
        /// A FIEL-like certificate (RFC in the subject's x500UniqueIdentifier) and its key
        /// encrypted with the password, as the tax authority hands them out.
        /// </summary>
        public static (byte[] Cer, byte[] Key) MakeFiel(string rfc, string password, DateTime? notAfter = null, int keyUsage = KeyUsage.DigitalSignature | KeyUsage.NonRepudiation | KeyUsage.DataEncipherment | KeyUsage.KeyAgreement)
        {
            // 1024-bit keys keep generation quick; the tests never depend on the key size.
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            var pair = keys.GenerateKeyPair();
            var name = new X509Name($"CN=CONTRIBUYENTE DE PRUEBA,2.5.4.45={rfc} / XAXX010101000,O=PRUEBA");
            var generator = new X509V3CertificateGenerator();
            // The serial comes from the clock ticks, so certificates made one after another get
            // different serials.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // The start of validity is set two days back, so the certificate is valid as soon as
            // it is made.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-2));
            // A caller may pass an end of validity in the past to get an expired certificate.
            generator.SetNotAfter(notAfter ?? DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            // Key usage is marked critical; the default set includes digital signature and
            // non-repudiation.
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(keyUsage));
            var cert = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));
            // The key is PKCS#8 encrypted with SHA and three-key triple DES over 1000 iterations,
            // so only the given password opens it.
            var key = PrivateKeyFactory.EncryptKey(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc.Id, password.ToCharArray(), new byte[8], 1000, pair.Private);
            return (cert.GetEncoded(), key);
        }

        [Fact]
        public void SessionKeyEncryptsAndDecryptsBack()
        {
            var crypto = new CryptoUtils();
            var key = crypto.GenerateSessionKey();
            var text = Encoding.UTF8.GetBytes("contraseña de la FIEL");

            var cipher = crypto.Encrypt(text, key);

            Assert.NotEqual(text, cipher);
            // The ciphertext differs from the text, yet decrypting it with the same session key
            // gives the original bytes back.
            Assert.Equal(text, crypto.Decrypt(cipher, key));
        }

        [Fact]
        public void AWrongPasswordDoesNotOpenThePrivateKey()
        {
            var fiel = MakeFiel("AAA010101AAA", "clave123");

            Assert.Throws<CryptographicException>(() => new PfxBuilder().DecryptPrivateKey(fiel.Key, "otra"));
        }

        [Fact]
        public void WrappedSessionKeyOpensWithThePrivateKey()
        {
            var crypto = new CryptoUtils();
            var sessionKey = crypto.GenerateSessionKey();
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                // The public key goes to Base64 and back through the extension methods, so their
                // round trip is tested along with WrapKey.
                var publicPem = rsa.ExportParameters(false).PublicKeyToBase64();

                var wrapped = crypto.WrapKey(sessionKey, publicPem.PublicKeyFromBase64());

                // OAEP with SHA-256 on the BouncyCastle side: the block opens only if WrapKey used
                // the same padding and hash.
                var oaep = new OaepEncoding(new RsaEngine(), new Sha256Digest());
                oaep.Init(false, DotNetUtilities.GetRsaKeyPair(rsa).Private);
                Assert.Equal(sessionKey, oaep.ProcessBlock(wrapped, 0, wrapped.Length));
            }
        }
    }
}
