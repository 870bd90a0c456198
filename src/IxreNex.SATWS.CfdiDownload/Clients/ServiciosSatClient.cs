/*
 * Implements IServiceClient for the SERVICIOS_SAT client type by wrapping a massive-download
 * client, an ISV download client and a secrets client, all built in InitConfiguration, which must
 * run first. SendRequest and GetInfoRequest each build a fresh encrypted certificate package
 * through prepareCertificate before calling the service, while GetStatusOfCollection needs none.
 * Every async call is awaited by blocking on .Result. Failures are rethrown as a plain Exception
 * whose message comes from ExceptionManager. Count, Login, Logout and SendRequestAllInOne throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IxreNex.SATWS.CfdiDownload.Models;
using IxreNex.SATWS.CfdiDownload.Utilities;
using LanvoDor.CfdiDownload.Client;
using LanvoDor.CfdiDownload.Client.Schema;
using Newtonsoft.Json;

namespace IxreNex.SATWS.CfdiDownload.Clients
{
    public class ServiciosSatClient : IServiceClient
    {
        private MassiveDownloadClient _massiveDownloadClient;
        private IISVDownloadClient _downloadClient;
        private CfdiDownloadParameter _config;
        private LanvoDor.CryptoGateway.Client.SecretsManagementClient _secretManageClient;
        private string _token;

        /// <summary>
        /// Until this runs, the client fields are null and the other methods fail with a
        /// NullReferenceException inside their try blocks; calling it again replaces all clients
        /// with ones built from the new configuration.
        /// </summary>
        public void InitConfiguration(CfdiDownloadParameter configuration)
        {
            _token = configuration.Token;
            _config = configuration;
            _massiveDownloadClient = new MassiveDownloadClient( _config.Url, _config.Token);
            _secretManageClient = new LanvoDor.CryptoGateway.Client.SecretsManagementClient(_config.UrlCriptoGateway);

            _downloadClient = new ISVDownloadClient(_config.Url, _config.Token);
        }

        public bool IsTypeOf(ClientType type)
            => type == ClientType.SERVICIOS_SAT;

        #region Migrating
        public Guid SendRequest(CfdiRequestConfig cfdiRequest)
        {
            try
            {
                var certificate = prepareCertificate();
                // EndDate gets 23:59:59 added so the final day is included: a midnight end becomes
                // 23:59:59 that day, but an end already at 12:00 would become 11:59:59 the next
                // day. RFC comes from the configuration, not the request, and Type is a numeric
                // cast, so TypeRequest values must match RequestTypeEnum.
                var request = new DownloadRequest
                {
                    StartDate = cfdiRequest.StartDate,
                    EndDate = cfdiRequest.EndDate.AddHours(23).AddMinutes(59).AddSeconds(59),
                    InstanceID = null,
                    RFC = _config.Rfc,
                    Type = (RequestTypeEnum)cfdiRequest.TypeRequest
                };
                // Blocking on .Result means an error inside the task arrives as an
                // AggregateException and goes to the general catch below.
                return _massiveDownloadClient.RequestDownloadAsync(certificate, request).Result;
            }
            catch (System.Net.WebException we)
            {
                throw new Exception(ExceptionManager.ManageException(we));
            }
            catch (Exception ex)
            {
                // Only the message text moves on: the caught exception is not attached as inner
                // exception, and the request is serialized as JSON into the message built by
                // ExceptionManager.
                throw new Exception(ExceptionManager.ManageException(ex, JsonConvert.SerializeObject(cfdiRequest)));
            }
        }
        
        public List<string> GetInfoRequest(Guid IdRequest)
        {
            try
            {
                var uris = new List<string>();

                var certificate = prepareCertificate();
                var response = _massiveDownloadClient.GetAllAsync(certificate, IdRequest).Result;

                // CFDI URLs come first, then metadata URLs, in one flat list; position is the only
                // thing separating the two kinds.
                uris.AddRange(response.CfdiURLs);
                uris.AddRange(response.MetadataURLs);

                return uris;
            }
            catch (System.Net.WebException we)
            {
                throw new Exception(ExceptionManager.ManageException(we));
            }
            catch (Exception ex)
            {
                throw new Exception(ExceptionManager.ManageException(ex, JsonConvert.SerializeObject(IdRequest)));
            }
        }

        public List<GetStatusResultDto> GetStatusOfCollection(List<Guid> ids)
        {
            try
            {
                // Uses the ISV client rather than the massive-download client, and sends no
                // certificate.
                var resultResponse = _downloadClient.GetStatusAsync(ids).Result;

                var result = new List<GetStatusResultDto>();

                // A null or empty reply yields an empty list, so callers never get null from this
                // method.
                if (resultResponse != null && resultResponse.Any())
                    result = resultResponse.Select(x => new GetStatusResultDto() 
                    {
                        Errormessage = x.Errormessage, 
                        RequestID = x.RequestID, 
                        Status = x.Status, 
                        StatusID = x.StatusID
                    }).ToList();

                return result;
            }
            catch (System.Net.WebException we)
            {
                throw new Exception(ExceptionManager.ManageException(we));
            }
            catch (Exception ex)
            {
                throw new Exception(ExceptionManager.ManageException(ex, JsonConvert.SerializeObject(ids)));
            }
        }

        #endregion

        /// <summary>
        /// Each call fetches the transport master key and makes a new session key, so no
        /// certificate package is reused between requests.
        /// </summary>
        private DecryptCertificateRequest prepareCertificate()
        {
            var masterKey = _secretManageClient.GetMasterKeyAsync(LanvoDor.CryptoGateway.Schema.MasterKeyType.TransportPrimaryMasterKey).Result;

            RSAParameters publicKey = LanvoDor.CryptoService.Common.KeyConversionMethods.PublicKeyFromBase64(masterKey.Base64Key);

            // PathCert and PathKey are decoded as Base64 content, not read as file paths; text
            // that is not valid Base64 throws FormatException, and a null Password makes GetBytes
            // throw.
            var certificateBytes = Convert.FromBase64String(_config.PathCert);
            var keyBytes = Convert.FromBase64String(_config.PathKey);
            byte[] passphrase = Encoding.UTF8.GetBytes(_config.Password);

            LanvoDor.CryptoService.Common.CryptoUtils cryptoUtils = new LanvoDor.CryptoService.Common.CryptoUtils();

            var sessionKey = cryptoUtils.GenerateSessionKey(32);

            // Certificate, key and passphrase are all AES-encrypted under the same session key, so
            // the receiver needs only that one key to decrypt all three.
            var certEnc = cryptoUtils.Encrypt(certificateBytes, sessionKey, LanvoDor.CryptoService.Common.SymmetricEncryptionAlgorithm.AES, "plain text");
            var keyEnc = cryptoUtils.Encrypt(keyBytes, sessionKey, LanvoDor.CryptoService.Common.SymmetricEncryptionAlgorithm.AES, "plain text");
            var passEnc = cryptoUtils.Encrypt(passphrase, sessionKey, LanvoDor.CryptoService.Common.SymmetricEncryptionAlgorithm.AES, "plain text");

            // The session key is wrapped with the master public key using RSA-OAEP-256, so only
            // the holder of the matching private key can unwrap it.
            var wrappedSessionKey = cryptoUtils.WrapKey(sessionKey, publicKey, LanvoDor.CryptoService.Common.AsymmetricEncryptionAlgorithm.RSA_OAEP_256);
            // The algorithm value is converted by cast between two enum types of the same name,
            // which relies on their underlying numbers matching.
            return new DecryptCertificateRequest(certEnc, keyEnc, passEnc, wrappedSessionKey, (AsymmetricEncryptionAlgorithm)LanvoDor.CryptoService.Common.AsymmetricEncryptionAlgorithm.RSA_OAEP_256);
        }

        #region Not Supported

        /// <summary>
        /// Not supported by this client type; callers must not route all-in-one requests here.
        /// </summary>
        public List<GetStatusResultDto> SendRequestAllInOne(CfdiRequestConfig cfdiRequest)
            => throw new NotSupportedException();

        public void Login()
            => throw new NotSupportedException();

        public void Logout()
            => throw new NotSupportedException();

        /// <summary>
        /// Counting, like login and logout above, is not offered by this client and always throws.
        /// </summary>
        public Clients.DataLake.Entities.CountResponse Count(CfdiRequestConfig cfdiRequest)
            => throw new NotSupportedException();

        #endregion
    }
}
