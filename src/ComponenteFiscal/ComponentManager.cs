using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ComponenteFiscal.Domain;
using LanvoDor.CryptoService.Common;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace ComponenteFiscal
{
    /// <summary>
    /// Reads certificates and signs with a certificate's key.
    /// </summary>
    public class ComponentManager
    {
        /// <summary>
        /// The RFC, the end date and whether the certificate is a FIEL: a FIEL may encipher and
        /// agree keys, a seal certificate (CSD) only signs.
        /// </summary>
        public CertificateDetails getCertificateDetails(string certificateB64, bool details)
        {
            var certificate = new X509Certificate2(Convert.FromBase64String(certificateB64));
            var usage = certificate.Extensions.OfType<X509KeyUsageExtension>().FirstOrDefault();
            return new CertificateDetails
            {
                IdTributario = certificate.ExtractRFC(),
                EndDate = certificate.NotAfter,
                IsFiel = usage != null && (usage.KeyUsages & (X509KeyUsageFlags.DataEncipherment | X509KeyUsageFlags.KeyAgreement)) != 0
            };
        }

        /// <summary>
        /// Signs the text with the key that the password opens; a key that does not open, or that
        /// is not the certificate's, is reported in the result's Error.
        /// </summary>
        public SignResult Sign(byte[] certificate, byte[] key, string password, string text)
        {
            try
            {
                var privateKey = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.DecryptKey(password.ToCharArray(), key);
                var publicKey = (RsaKeyParameters)new X509CertificateParser().ReadCertificate(certificate).GetPublicKey();
                if (!privateKey.Modulus.Equals(publicKey.Modulus))
                    return new SignResult { Error = "La llave privada no corresponde con el certificado" };

                var signer = SignerUtilities.GetSigner("SHA256WITHRSA");
                signer.Init(true, privateKey);
                var data = Encoding.UTF8.GetBytes(text);
                signer.BlockUpdate(data, 0, data.Length);
                return new SignResult { Signature = Convert.ToBase64String(signer.GenerateSignature()) };
            }
            catch (Exception ex)
            {
                return new SignResult { Error = ex.Message };
            }
        }
    }
}
