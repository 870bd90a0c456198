using System;
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    /// <summary>
    /// Carries an encrypted certificate, private key, passphrase and transport key, or only the
    /// passphrase and key when the certificate is already held by the service.
    /// </summary>
    public class DecryptCertificateRequest
    {
        public string EncryptedCertificate { get; set; }
        public string EncryptedPrivateKey { get; set; }
        public string EncryptedTransportKey{ get; set; }
        public string EncryptedPassPhrase { get; set; }
        public AsymmetricEncryptionAlgorithm WrappingAlgorithm { get; set; }

        public DecryptCertificateRequest()
        {

        }

        /// <summary>
        /// Envía Encriptados el Certificado, Llave Privada y Contraseña
        /// </summary>
        /// <param name="encryptedCertificate">Certificado encriptado en Base64</param>
        /// <param name="encryptedPrivateKey">Llave Privada encriptada en Base64</param>
        /// <param name="encryptedPassPhrase">Contraseña Encriptada en Base64</param>
        /// <param name="encryptedTransportKey">Transport Key Encriptada en Base64</param>
        /// <param name="wrappingAlgorithm">Algoritmo de Encriptado Usado</param>
        public DecryptCertificateRequest(string encryptedCertificate, string encryptedPrivateKey, string encryptedPassPhrase, string encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm)
        {
            this.EncryptedCertificate = encryptedCertificate;
            this.EncryptedPrivateKey = encryptedPrivateKey;
            this.EncryptedPassPhrase = encryptedPassPhrase;
            this.EncryptedTransportKey = encryptedTransportKey;
            this.WrappingAlgorithm = wrappingAlgorithm;
        }
        /// <summary>
        /// Envía Encriptados el Certificado, Llave Privada y Contraseña
        /// </summary>
        /// <param name="encryptedCertificate">Certificado encriptado</param>
        /// <param name="encryptedPrivateKey">Llave Privada encriptada</param>
        /// <param name="encryptedPassPhrase">Contraseña Encriptada</param>
        /// <param name="encryptedTransportKey">Transport Key Encrypted</param>
        /// <param name="wrappingAlgorithm">Algoritmo de Encriptado Usado</param>
        public DecryptCertificateRequest(byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm)
        {
            this.EncryptedCertificate = Convert.ToBase64String(encryptedCertificate);
            this.EncryptedPrivateKey = Convert.ToBase64String(encryptedPrivateKey);
            this.EncryptedPassPhrase = Convert.ToBase64String(encryptedPassPhrase);
            this.EncryptedTransportKey = Convert.ToBase64String(encryptedTransportKey);
            this.WrappingAlgorithm = wrappingAlgorithm;
        }

        /// <summary>
        /// Utilizar cuando se cuenta con la contraseña y la llave de desencriptado dentro de los headers del request, sin envio de certificado ni llave Privada, se esperarán llave y contraseña del esquema de headers (X-PassPhrase y X-TransportKey)
        /// </summary>
        /// <param name="encryptedPassPhrase">Contraseña Encriptada en Base64</param>
        /// <param name="encryptedTransportKey">Llave de Transporte Encriptada en Base64</param>
        public DecryptCertificateRequest(string encryptedPassPhrase, string encryptedTransportKey)
        {
            this.EncryptedPassPhrase = encryptedPassPhrase;
            this.EncryptedTransportKey = encryptedTransportKey;
        }

        /// <summary>
        /// Utilizar cuando se cuenta con la contraseña y la llave de desencriptado dentro de los headers del request, sin envio de certificado ni llave Privada, se esperarán llave y contraseña del esquema de headers (X-PassPhrase y X-TransportKey)
        /// </summary>
        /// <param name="encryptedPassPhrase">Contraseña Encriptada</param>
        /// <param name="encryptedTransportKey">Llave de Transporte Encriptada</param>
        public DecryptCertificateRequest(byte[] encryptedPassPhrase, byte[] encryptedTransportKey)
        {
            this.EncryptedPassPhrase = Convert.ToBase64String(encryptedPassPhrase);
            this.EncryptedTransportKey = Convert.ToBase64String(encryptedTransportKey);
        }

        internal Dictionary<string, string> ToHttpHeaders()
        {
            var headers = new Dictionary<string, string>();

            // The certificate, private key and algorithm travel together and only when a
            // certificate is present. With the passphrase-only constructors these three headers
            // are never sent.
            if (!string.IsNullOrEmpty(EncryptedCertificate))
            {
                headers.Add("X-Certificate", EncryptedCertificate);
                // The private key is added whenever a certificate is present, even if it is null.
                headers.Add("X-PrivateKey", EncryptedPrivateKey);
                // The algorithm is sent as its integer value, for example RSA_OAEP_256 becomes
                // "2".
                headers.Add("X-Algorithm", ((int)WrappingAlgorithm).ToString());
            }
            // These two headers are always added, with a null value if the property was never set.
            headers.Add("X-PassPhrase", EncryptedPassPhrase);
            headers.Add("X-TransportKey", EncryptedTransportKey);

            return headers;
        }
    }

    /// <summary>
    /// The numeric values 0, 1 and 2 go on the wire through X-Algorithm, so reordering or inserting
    /// members changes what the service receives.
    /// </summary>
    public enum AsymmetricEncryptionAlgorithm
    {
        RSA_OAEP = 0,
        RSA1_5,
        RSA_OAEP_256
    }
}
