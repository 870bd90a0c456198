/*
 * Declares the asynchronous contract for requesting CFDI downloads, managing per-certificate
 * configuration, tracking and aborting download requests, and retrieving metadata and file URLs.
 * The download and GetAllAsync operations come as overload families that differ only in how the
 * certificate is identified: full encrypted certificate and key material with a wrapping
 * algorithm, only an encrypted passphrase and transport key, a request object, a certificate name,
 * an owner plus a name, or a certificate ID. Every member returns a Task, and every member except
 * one GetDownloadRequestAsync overload accepts an authorization string.
 */
using LanvoDor.CfdiDownload.Client.Schema;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoDor.CfdiDownload.Client
{
    public interface IMassiveDownloadClient
    {
        /// <summary>
        /// These take the same fields that DecryptCertificateRequest sends as X-Certificate,
        /// X-PrivateKey, X-Algorithm, X-PassPhrase and X-TransportKey. The byte[] form matches that
        /// class's constructor, which Base64-encodes each array.
        /// </summary>
        Task<Guid> RequestDownloadAsync(string encryptedCertificate, string encryptedPrivateKey, string encryptedPassPhrase, string encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, DownloadRequest request, string authorization = null);

        /// <summary>
        /// Passphrase and transport key without certificate or private key. They match the
        /// DecryptCertificateRequest constructor that leaves EncryptedCertificate null, so its
        /// headers omit X-Certificate, X-PrivateKey and X-Algorithm.
        /// </summary>
        Task<Guid> RequestDownloadAsync(string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(byte[] encryptedPassPhrase, byte[] encryptedTransportKey,  DownloadRequest request, string authorization = null);

        /// <summary>
        /// Takes a prebuilt DecryptCertificateRequest, so the caller's choice of constructor
        /// decides which certificate fields are filled.
        /// </summary>
        Task<Guid> RequestDownloadAsync(DecryptCertificateRequest decryptCertificate, DownloadRequest request, string authorization = null);
        
        /// <summary>
        /// Takes a DecryptCertificateNameRequest, whose ToHttpHeaders emits only the headers whose
        /// fields are set.
        /// </summary>
        Task<Guid> RequestDownloadAsync(DecryptCertificateNameRequest decryptCertificate, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(string certificateName, string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null);
        /// <summary>
        /// Name-only form with no passphrase or transport key. It mirrors the
        /// DecryptCertificateNameRequest constructor that sets just CertificateName.
        /// </summary>
        Task<Guid> RequestDownloadAsync(string certificateName, DownloadRequest request, string authorization = null);


        /// <summary>
        /// Owner plus name, matching the DecryptCertificateNameRequest constructors that set
        /// CertificateOwner and CertificateName.
        /// </summary>
        Task<Guid> RequestDownloadAsync(string certificateOwner, string certificateName, string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(string certificateOwner, string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null);

        /// <summary>
        /// Identifies the certificate by ID, matching the Guid-based DecryptCertificateNameRequest
        /// constructors.
        /// </summary>
        Task<Guid> RequestDownloadAsync(Guid certificateID, string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(Guid certificateID, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null);
        Task<Guid> RequestDownloadAsync(Guid certificateID, DownloadRequest request, string authorization = null);

        /// <summary>
        /// These overloads grow from rfc and certificate ID by adding an automatic-request flag,
        /// then an instance ID, then an initial date. The last overload takes a whole
        /// ConfigurationDTO instead.
        /// </summary>
        Task SaveConfigurationAsync(string rfc, Guid certificateid, string authorization = null);
        Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, string authorization = null);
        Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, DateTime initialDate, string authorization = null);

        Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, Guid instanceid, string authorization = null);
        Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, Guid instanceid, DateTime initialDate, string authorization = null);
        Task SaveConfigurationAsync(ConfigurationDTO request, string authorization = null);


        /// <summary>
        /// Configuration deletion and lookup are keyed only by certificate ID, not by rfc.
        /// </summary>
        Task DeleteConfigurationAsync(Guid certificateid, string authorization = null);

        Task<ConfigurationDTO> GetConfigurationAsync(Guid certificateid, string authorization = null);

        /// <summary>
        /// Fetches a single download request by its ID, while the overloads below list requests by
        /// instance ID.
        /// </summary>
        Task<DownloadRequestResult> GetRequestAsync(Guid requestID, string authorization = null);

        /// <summary>
        /// C# prefers a candidate that needs no omitted optional arguments. So
        /// GetDownloadRequestAsync(id) binds here and not to the defaulted overload, and
        /// GetDownloadRequestAsync(id, "token") binds to the next one because the defaulted
        /// overload's second parameter is an int.
        /// </summary>
        Task<List<DownloadRequestResult>> GetDownloadRequestAsync(Guid instanceID);

        Task<List<DownloadRequestResult>> GetDownloadRequestAsync(Guid instanceID, string authorization);

        /// <summary>
        /// Offset, limit, orderby and asc control which page of requests comes back and its sort
        /// order.
        /// </summary>
        Task<List<DownloadRequestResult>> GetDownloadRequestAsync(Guid instanceID,  int offset = 0, int limit = 0, string orderby = null, bool asc = true, string authorization = null);

        /// <summary>
        /// Takes the same paging and ordering parameters as the listing overload, but returns a
        /// bool.
        /// </summary>
        Task<bool> IsActiveDownloadRequest(Guid instanceID, int offset = 0, int limit = 0, string orderby = null, bool asc = true, string authorization = null);

        /// <summary>
        /// Aborts by instance ID rather than by a single request ID.
        /// </summary>
        Task AbortDownloadRequest(Guid instanceID, string authorization = null);

        /// <summary>
        /// This GetMetadata returns a plain list for an operation. The two overloads below return a
        /// paged OperationMetadataResult.
        /// </summary>
        Task<List<Metadata>> GetMetadata(Guid operationID, string authorization = null);

        Task<OperationMetadataResult> GetMetadata(OperationMetadataRequest request, string authorization = null);
        /// <summary>
        /// Its parameters match the OperationMetadataRequest constructor: operation ID, filter text
        /// and optional paging.
        /// </summary>
        Task<OperationMetadataResult> GetMetadata(Guid operationID, string filterText, PagingParams pagingParams = null, string authorization = null);

        /// <summary>
        /// These mirror the RequestDownloadAsync identification forms, keyed by operationID and
        /// returning GetAllResult. This family has no certificate-ID or owner-based overloads.
        /// </summary>
        Task<GetAllResult> GetAllAsync(string encryptedCertificate, string encryptedPrivateKey, string encryptedPassPhrase, string encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(string encryptedPassPhrase, string encryptedTransportKey, Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(byte[] encryptedPassPhrase, byte[] encryptedTransportKey, Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(DecryptCertificateRequest decryptCertificate,Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(DecryptCertificateNameRequest decryptCertificate, Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(string certificateName, string encryptedPassPhrase, string encryptedTransportKey, Guid operationID, string authorization = null);
        Task<GetAllResult> GetAllAsync(string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, Guid operationID, string authorization = null);
    }

}
