/*
 * Carries a certificate, its private key, a passphrase and a transport key, each already encrypted
 * and stored as Base64 text, along with the asymmetric algorithm chosen for wrapping. The
 * byte-array constructor encodes each input into its backing field. The empty constructor and the
 * setters let the strings be filled directly. ParameterValidation.Validate then applies the
 * attribute checks on every property.
 */
using LanvoDor.ApiUtils.Schema.Attribute;
using LanvoDor.CryptoGateway.Schema;
using LanvoDor.CryptoService.Common;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoDor.CryptoGateway.Schema
{
    public class CertificateRequest
    {
        private String _certificate;
        private String _privateKey;
        private String _transportKey;
        private String _passphrase;

        [Required(AllowEmptyStrings = false)]
        [IsBase64String]
        public String EncryptedPrivateKey
        {
            get { return _privateKey; }
            set { _privateKey = value; }
        }

        [Required(AllowEmptyStrings = false)]
        [IsBase64String]
        public String EncryptedCertificate
        {
            get { return _certificate; }
            set { _certificate = value; }
        }

        [Required(AllowEmptyStrings = false)]
        [IsBase64String]
        public String EncryptedPassPhrase
        {
            get { return _passphrase; }
            set { _passphrase = value; }
        }

        [Required(AllowEmptyStrings = false)]
        [IsBase64String]
        public String EncryptedTransportKey
        {
            get { return _transportKey; }
            set { _transportKey = value; }
        }

        /// <summary>
        /// Defaults to RSA_OAEP_256, so a request that leaves this out still passes Required;
        /// IsEnumInRange rejects numeric values that fall outside the enum.
        /// </summary>
        [Required]
        [IsEnumInRange]
        public AsymmetricEncryptionAlgorithm WrappingAlgorithmType { get; set; } = AsymmetricEncryptionAlgorithm.RSA_OAEP_256;

        /// <summary>
        /// Each array is Base64-encoded here. A null array makes Convert.ToBase64String throw. An
        /// empty array yields an empty string, which later fails Required because empty strings are
        /// not allowed.
        /// </summary>
        public CertificateRequest(byte[] encryptedTransportKey, byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, AsymmetricEncryptionAlgorithm wrappingAlgorithm)
        {
            WrappingAlgorithmType = wrappingAlgorithm;
            _certificate = Convert.ToBase64String(encryptedCertificate);
            _privateKey = Convert.ToBase64String(encryptedPrivateKey);
            _passphrase = Convert.ToBase64String(encryptedPassPhrase);
            _transportKey = Convert.ToBase64String(encryptedTransportKey);
        }

        /// <summary>
        /// Leaves all four strings null, so validation fails until each one is set; the algorithm
        /// keeps its RSA_OAEP_256 default.
        /// </summary>
        public CertificateRequest()
        {
        }
    }
}
