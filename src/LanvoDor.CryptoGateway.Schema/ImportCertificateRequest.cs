/*
 * Extends the encrypted certificate payload with import details: a certificate name, an RFC, a
 * user-controlled flag and an optional download configuration. These added properties carry no
 * validation attributes. Validator also does not descend into CfdiDownloadConfiguration, so
 * ParameterValidation.Validate checks only the inherited fields.
 */
using LanvoDor.CryptoService.Common;

namespace LanvoDor.CryptoGateway.Schema
{
    public class ImportCertificateRequest : CertificateRequest
    {
        public CfdiDownloadConfigurationDto CfdiDownloadConfiguration { get; set; }
        public bool IsUserControlledCertificate { get; set; }
        public string RFC { get; set; }
        public string CertificateName { get; set; }
        public ImportCertificateRequest() { }

        /// <summary>
        /// Leaves CertificateName, RFC and CfdiDownloadConfiguration null and the flag false.
        /// </summary>
        public ImportCertificateRequest(byte[] encryptedTransportKey, byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, AsymmetricEncryptionAlgorithm wrappingAlgorithm)
        : base(encryptedTransportKey, encryptedCertificate, encryptedPrivateKey, encryptedPassPhrase, wrappingAlgorithm)
        {
        }

        /// <summary>
        /// RFC and CfdiDownloadConfiguration still stay null with this overload.
        /// </summary>
        public ImportCertificateRequest(byte[] encryptedTransportKey, byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, AsymmetricEncryptionAlgorithm wrappingAlgorithm, string certificateName, bool isUserControlledCertificate)
        : base(encryptedTransportKey, encryptedCertificate, encryptedPrivateKey, encryptedPassPhrase, wrappingAlgorithm)
        {
            CertificateName = certificateName;
            IsUserControlledCertificate = isUserControlledCertificate;
        }
    }
}
