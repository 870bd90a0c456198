/*
 * Identifies a stored certificate by name, owner or ID and can also carry an encrypted passphrase
 * and transport key, then turns whatever is set into HTTP header pairs. The constructors fill
 * different subsets of the fields. Their byte-array overloads Base64-encode the keys first.
 * ToHttpHeaders emits a header only for fields that hold a value, so the constructor chosen
 * decides which X- headers go out.
 */
using System;
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client.Schema
{
    public class DecryptCertificateNameRequest
    {
        /// <summary>
        /// Identificador del certificado
        /// </summary>
        public Guid CertificateID { get; set; }

        /// <summary>
        /// Propietario al que pertenece el certificado
        /// </summary>
        public string CertificateOwner { get; set; }

        /// <summary>
        /// Nombre del certificado con el que se trabajara 
        /// </summary>
        public string CertificateName { get; set; }

        /// <summary>
        /// Llave encriptada para encriptar la nueva llave (N)
        /// </summary>
        public string EncryptedTransportKey { get; set; }

        /// <summary>
        /// Contraseña encriptada de la llave privada
        /// </summary>
        public string EncryptedPassPhrase { get; set; }

        /// <summary>
        /// Leaves every string null and CertificateID as Guid.Empty, so ToHttpHeaders returns an
        /// empty dictionary until properties are set.
        /// </summary>
        public DecryptCertificateNameRequest()
        {

        }

        /// <summary>
        /// The string overloads store the values unchanged, so a null argument simply drops that
        /// header.
        /// </summary>
        public DecryptCertificateNameRequest(string certificateowner, string certificateName, string encryptedPassPhrase, string encryptedTransportKey)
        {
            this.CertificateOwner = certificateowner;
            this.CertificateName = certificateName;
            this.EncryptedPassPhrase = encryptedPassPhrase;
            this.EncryptedTransportKey = encryptedTransportKey;
        }
        
        /// <summary>
        /// Convert.ToBase64String throws ArgumentNullException on a null array. So the byte[]
        /// overloads reject null keys, while the string overloads accept them.
        /// </summary>
        public DecryptCertificateNameRequest(string certificateowner, string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey)
        {
            this.CertificateOwner = certificateowner;
            this.CertificateName = certificateName;
            this.EncryptedPassPhrase = Convert.ToBase64String(encryptedPassPhrase);
            this.EncryptedTransportKey = Convert.ToBase64String(encryptedTransportKey);
        }

        /// <summary>
        /// Example: new DecryptCertificateNameRequest("o", "c") produces only X-CertificateName and
        /// X-CertificateOwner.
        /// </summary>
        public DecryptCertificateNameRequest(string certificateowner, string certificateName)
        {
            this.CertificateOwner = certificateowner;
            this.CertificateName = certificateName;
        }
        /// <summary>
        /// Name-only form: ToHttpHeaders yields just X-CertificateName.
        /// </summary>
        public DecryptCertificateNameRequest(string certificateName)
        {
            this.CertificateName = certificateName;
        }
        
        public DecryptCertificateNameRequest(string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey)
        {
            this.CertificateName = certificateName;
            this.EncryptedPassPhrase = Convert.ToBase64String(encryptedPassPhrase);
            this.EncryptedTransportKey = Convert.ToBase64String(encryptedTransportKey);
        }

        public DecryptCertificateNameRequest(string certificateName, string encryptedPassPhrase, string encryptedTransportKey)
        {
            this.CertificateName = certificateName;
            this.EncryptedPassPhrase = encryptedPassPhrase;
            this.EncryptedTransportKey = encryptedTransportKey;
        }

        /// <summary>
        /// ID-only form: only X-CertificateID is emitted, written in Guid.ToString()'s default
        /// hyphenated format.
        /// </summary>
        public DecryptCertificateNameRequest(Guid certificateID)
        {
            this.CertificateID = certificateID;
        }

        public DecryptCertificateNameRequest(Guid certificateID, string encryptedPassPhrase, string encryptedTransportKey)
        {
            this.CertificateID = certificateID;
            this.EncryptedPassPhrase = encryptedPassPhrase;
            this.EncryptedTransportKey = encryptedTransportKey;
        }

        public DecryptCertificateNameRequest(Guid certificateID, byte[] encryptedPassPhrase, byte[] encryptedTransportKey)
        {
            this.CertificateID = certificateID;
            this.EncryptedPassPhrase = Convert.ToBase64String(encryptedPassPhrase);
            this.EncryptedTransportKey = Convert.ToBase64String(encryptedTransportKey);
        }

        /// <summary>
        /// Builds a new dictionary on every call, adding keys in the order name, passphrase,
        /// transport key, owner, ID. Each key is added at most once, so Add never meets a
        /// duplicate.
        /// </summary>
        internal Dictionary<string, string> ToHttpHeaders()
        {
            var headers = new Dictionary<string, string>();

            // Each string field is tested only against null, so any non-null value becomes a
            // header.
            if (CertificateName != null)
                headers.Add("X-CertificateName", CertificateName);
            if (EncryptedPassPhrase != null)
                headers.Add("X-PassPhrase", EncryptedPassPhrase);
            if (EncryptedTransportKey != null)
                headers.Add("X-TransportKey", EncryptedTransportKey);
            if (CertificateOwner != null)
                headers.Add("X-CertificateOwner", CertificateOwner);
            // Guid.Empty, the default for an unset ID, is treated as absent and produces no
            // header.
            if (CertificateID != Guid.Empty)
                headers.Add("X-CertificateID", CertificateID.ToString());

            return headers;
        }
    }

    
}
