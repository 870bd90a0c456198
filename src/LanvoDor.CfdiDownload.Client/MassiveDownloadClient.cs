using LanvoDor.ApiUtils.Client;
using LanvoDor.ApiUtils.Client.Exceptions;
using LanvoDor.CfdiDownload.Client.Schema;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanvoDor.CfdiDownload.Client
{
    /// <summary>
    /// Client for the bulk-download service; every call sends the per-call authorization if given,
    /// otherwise the token fixed at construction, and turns any non-success status into an
    /// ApiCallException carrying the raw body and status code.
    /// </summary>
    public class MassiveDownloadClient : BaseCfdiDownloadClient, IMassiveDownloadClient
    {
        const string REQUESTDOWNLOAD_ENDPOINT = "/api/MassiveDownload/Request";
        const string CONFIGURATION_ENDPOINT = "api/MassiveDownload/Configuration/";
        const string CSD_CONFIGURATION_ENDPOINT = "api/MassiveDownload/CSD/Configuration/";

        const string GETDOWNLOADREQUEST_METHOD = "api/MassiveDownload/GetDownloadRequest/";
        const string ISACTIVEDOWNLOADREQUEST_METHOD = "api/MassiveDownload/IsActiveDownloadRequest/";
        const string ABORTDOWNLOADREQUEST_METHOD = "api/MassiveDownload/AbortDownloadRequest/";
        const string DOWNLOADREQUEST_BY_ID_METHOD = "api/MassiveDownload/GetRequest/";

        const string GETMETADATAREQUEST_METHOD = "api/MassiveDownload/Metadata";
        const string GETALL_METHOD = "api/MassiveDownload/GetAll";

        /// <summary>
        /// Set only by the constructors that take a token; stays null otherwise, so calls made
        /// without an authorization argument then pass null to the caller.
        /// </summary>
        readonly string AuthorizationToken = null;


        public MassiveDownloadClient(IAPICaller apiCaller) : base(apiCaller)
        {

        }
        public MassiveDownloadClient(string apiHost) : base(apiHost)
        {

        }

        /// <summary>
        /// Chains to the base constructor first, then stores the token, so the shared caller is set
        /// up before the token is assigned.
        /// </summary>
        public MassiveDownloadClient(IAPICaller apiCaller, string authorizationToken) : this(apiCaller)
        {
            AuthorizationToken = authorizationToken;
        }

        public MassiveDownloadClient(string apiHost, string authorizationToken) : this(apiHost)
        {
            AuthorizationToken = authorizationToken;
        }

        #region Request download
        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string encryptedCertificate, string encryptedPrivateKey, string encryptedPassPhrase, string encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, DownloadRequest request, string authorization = null)
        {
            // Every overload builds a certificate request object and delegates, so header
            // building, posting and error handling live in the two core overloads only.
            var decryptCertificate = new DecryptCertificateRequest(encryptedCertificate, encryptedPrivateKey, encryptedPassPhrase, encryptedTransportKey, wrappingAlgorithm);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node pasando los datos de la firma electrónica en forma de array de bytes.
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateRequest(encryptedCertificate, encryptedPrivateKey, encryptedPassPhrase, encryptedTransportKey, wrappingAlgorithm);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node routeando la CIEC y la llave de transporte
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            // This form carries only the passphrase and transport key, leaving the service to
            // supply the certificate itself.
            var decryptCertificate = new DecryptCertificateRequest(encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node pasando los datos de la firma electrónica en forma de array de bytes, routeando la CIEC y la llave de transporte.
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateRequest(encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string certificateName, string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateName, encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node pasando los datos de la firma electrónica en forma de array de bytes.
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateName, encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node suponiendo que se encuentra registrada la CIEC del CSD (asumiendo que la firma será extraida por el servicio de Massive Request).
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string certificateName, DownloadRequest request, string authorization = null)
        {
            // Sends only the certificate name with no passphrase or transport key, relying on the
            // service already holding what it needs for that certificate.
            var decryptCertificate = new DecryptCertificateNameRequest(certificateName);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node.
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <param name="certificateOwner">Persona física o moral a la que hace referencia la firma electrónica.</param>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string certificateOwner, string certificateName, string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateOwner, certificateName, encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <param name="certificateOwner">Persona física o moral a la que hace referencia la firma electrónica.</param>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(string certificateOwner, string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateOwner, certificateName, encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="certificateID">Identificador de la firma electrónica</param>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(Guid certificateID, string encryptedPassPhrase, string encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateID, encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="certificateID">Identificador de la firma electrónica</param>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(Guid certificateID, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateID, encryptedPassPhrase, encryptedTransportKey);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="certificateID">Identificador de la firma electrónica</param>
        /// <param name="request">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <returns>Identificador de la solicitud de descarga.</returns>
        public async Task<Guid> RequestDownloadAsync(Guid certificateID, DownloadRequest request, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateID);
            return await RequestDownloadAsync(decryptCertificate, request, authorization);
        }


        /// <summary>
        /// Core path for requests that carry the certificate material itself; the credentials
        /// travel as HTTP headers built by ToHttpHeaders while the download request goes as the
        /// body.
        /// </summary>
        public async Task<Guid> RequestDownloadAsync(DecryptCertificateRequest decryptCertificate, DownloadRequest request, string authorization = null)
        {
            // Headers are built before the call so a failure in building them surfaces before
            // anything is sent.
            var certificateHeaders = decryptCertificate.ToHttpHeaders();

            var response = await _apiCaller.PostAsync(REQUESTDOWNLOAD_ENDPOINT, request, authorization ?? AuthorizationToken, certificateHeaders);
            
            // The body is read before checking the status so the error text can be placed in the
            // exception.
            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            // If the body is the JSON literal null, Json.NET returns null and reading OperationID
            // throws a NullReferenceException.
            var downloadResponse = JsonConvert.DeserializeObject<DownloadResponse>(content);

            return downloadResponse.OperationID;
        }

        /// <summary>
        /// Same flow as the overload above, but for requests that name or identify a stored
        /// certificate; kept separate because the two request types are distinct parameter types.
        /// </summary>
        public async Task<Guid> RequestDownloadAsync(DecryptCertificateNameRequest decryptCertificate, DownloadRequest request, string authorization = null)
        {
            var certificateHeaders = decryptCertificate.ToHttpHeaders();

            var response = await _apiCaller.PostAsync(REQUESTDOWNLOAD_ENDPOINT, request, authorization ?? AuthorizationToken, certificateHeaders);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            var downloadResponse = JsonConvert.DeserializeObject<DownloadResponse>(content);

            return downloadResponse.OperationID;
        }

        #endregion

        #region Get Request

        public async Task<DownloadRequestResult> GetRequestAsync(Guid requestID, string authorization = null)
        {
            // The request ID is appended straight after the trailing slash of the route, e.g.
            // api/MassiveDownload/GetRequest/{guid}.
            var response = await _apiCaller.GetAsync($"{DOWNLOADREQUEST_BY_ID_METHOD}{requestID}", authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<DownloadRequestResult>(content);
        }

        #endregion

        #region instances

        /// <summary>
        /// Passing a typed null string picks the two-argument overload below; a bare null literal
        /// would be ambiguous with the paged overload's optional parameters.
        /// </summary>
        public async Task<List<DownloadRequestResult>> GetDownloadRequestAsync(Guid instanceID)
        {
            string token = null;
            return await GetDownloadRequestAsync(instanceID, token);
        }

        /// <summary>
        /// Sends no paging query string, unlike the paged overload, which always sends one.
        /// </summary>
        public async Task<List<DownloadRequestResult>> GetDownloadRequestAsync(Guid instanceID, string authorization)
        {
            var response = await _apiCaller.GetAsync($"{GETDOWNLOADREQUEST_METHOD}{instanceID}", authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<List<DownloadRequestResult>>(content);
        }

        public async Task<List<DownloadRequestResult>> GetDownloadRequestAsync(Guid instanceID, int offset = 0, int limit = 0, string orderby = null, bool asc = true, string authorization = null)
        {
            // All paging values are always sent, even defaults; with the defaults the query is
            // ?offset=0&limit=0&orderby=&asc=True, since bool.ToString gives True or False and a
            // null orderby becomes empty. orderby is not URL-escaped.
            var parameters = $"?offset={offset}&limit={limit}&orderby={orderby}&asc={asc.ToString()}";

            var response = await _apiCaller.GetAsync($"{GETDOWNLOADREQUEST_METHOD}{instanceID}{parameters}", authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<List<DownloadRequestResult>>(content);
        }

        public async Task<bool> IsActiveDownloadRequest(Guid instanceID, int offset = 0, int limit = 0, string orderby = null, bool asc = true, string authorization = null)
        {
            // Same paging query as GetDownloadRequestAsync is sent here, even though only a single
            // bool is returned.
            var parameters = $"?offset={offset}&limit={limit}&orderby={orderby}&asc={asc.ToString()}";

            var response = await _apiCaller.GetAsync($"{ISACTIVEDOWNLOADREQUEST_METHOD}{instanceID}{parameters}", authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            // The body must be a bare JSON true or false; any other content makes deserialization
            // fail.
            return JsonConvert.DeserializeObject<bool>(content);
        }

        public async Task AbortDownloadRequest(Guid instanceID, string authorization = null)
        {
            // Abort is issued as an HTTP DELETE on the instance route; the body is read only to
            // report errors.
            var response = await _apiCaller.DeleteAsync($"{ABORTDOWNLOADREQUEST_METHOD}{instanceID}", authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Short form that always enables automatic download.
        /// </summary>
        public async Task SaveConfigurationAsync(string rfc, Guid certificateid, string authorization = null)
        {
            var request = new ConfigurationDTO(rfc, certificateid, true);
            await SaveConfigurationAsync(request, authorization);
        }

        public async Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, string authorization = null)
        {
            var request = new ConfigurationDTO(rfc, certificateid, enableAutomaticRequest);
            await SaveConfigurationAsync(request, authorization);
        }

        public async Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, DateTime initialDate, string authorization = null)
        {
            var request = new ConfigurationDTO(rfc, certificateid, enableAutomaticRequest, initialDate);
            await SaveConfigurationAsync(request, authorization);
        }

        public async Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, Guid instanceid, string authorization = null)
        {
            var request = new ConfigurationDTO(rfc, certificateid, enableAutomaticRequest, instanceid);
            await SaveConfigurationAsync(request, authorization);
        }

        public async Task SaveConfigurationAsync(string rfc, Guid certificateid, bool enableAutomaticRequest, Guid instanceid, DateTime initialDate, string authorization = null)
        {
            var request = new ConfigurationDTO(rfc, certificateid, enableAutomaticRequest, instanceid, initialDate);
            await SaveConfigurationAsync(request, authorization);
        }

        /// <summary>
        /// All configuration overloads end here; the DTO is posted as JSON, so its nullable fields
        /// decide what the service receives for date and instance.
        /// </summary>
        public async Task SaveConfigurationAsync(ConfigurationDTO request, string authorization = null)
        {
            var response = await _apiCaller.PostAsync(CONFIGURATION_ENDPOINT, request, authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);
        }

        public async Task DeleteConfigurationAsync(Guid certificateid, string authorization = null)
        {
            // Route is built by plain concatenation onto a prefix that already ends in a slash,
            // e.g. api/MassiveDownload/Configuration/{guid}.
            var response = await _apiCaller.DeleteAsync((CONFIGURATION_ENDPOINT + certificateid), authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);
        }

        public async Task<ConfigurationDTO> GetConfigurationAsync(Guid certificateid, string authorization = null)
        {
            var response = await _apiCaller.GetAsync((CONFIGURATION_ENDPOINT + certificateid), authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<ConfigurationDTO>(content);
        }

        #endregion

        public async Task<OperationMetadataResult> GetMetadata(OperationMetadataRequest request, string authorization = null)
        {
            // Filtered, paged metadata queries use POST with a body, while the plain per-operation
            // list below uses GET.
            var response = await _apiCaller.PostAsync(GETMETADATAREQUEST_METHOD, request, authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<OperationMetadataResult>(content);
        }

        public async Task<List<Metadata>> GetMetadata(Guid operationID, string authorization = null)
        {
            // The metadata constant has no trailing slash, so one is added here to form
            // api/MassiveDownload/Metadata/{guid}.
            var response = await _apiCaller.GetAsync($"{GETMETADATAREQUEST_METHOD}/{operationID}", authorization ?? AuthorizationToken);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<List<Metadata>>(content);
        }

        /// <summary>
        /// pagingParams may be null; it is handed unchanged to the request object.
        /// </summary>
        public async Task<OperationMetadataResult> GetMetadata(Guid operationID, string filterText, PagingParams pagingParams = null, string authorization = null)
        {
            var request = new OperationMetadataRequest(operationID, filterText, pagingParams);
            return await GetMetadata(request, authorization);
        }

        #region GETALL

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="encryptedCertificate">Certificado X509 encriptado.</param>
        /// <param name="encryptedPrivateKey">Llave privada encriptada.</param>
        /// <param name="encryptedPassPhrase">Contraseña de la llave privada encriptada.</param>
        /// <param name="wrappingAlgorithm">Algoritmo utilizado en la encriptación de la llave de transporte.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>
        public async Task<GetAllResult> GetAllAsync(string encryptedCertificate, string encryptedPrivateKey, string encryptedPassPhrase, string encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, Guid operationID, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateRequest(encryptedCertificate, encryptedPrivateKey, encryptedPassPhrase, encryptedTransportKey, wrappingAlgorithm);
            return await GetAllAsync(decryptCertificate, operationID, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node pasando los datos de la firma electrónica en forma de array de bytes.
        /// </summary>
        /// <param name="encryptedCertificate">Certificado X509 encriptado.</param>
        /// <param name="encryptedPrivateKey">Llave privada encriptada.</param>
        /// <param name="encryptedPassPhrase">Contraseña de la llave privada encriptada.</param>
        /// <param name="wrappingAlgorithm">Algoritmo utilizado en la encriptación de la llave de transporte.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>

        public async Task<GetAllResult> GetAllAsync(byte[] encryptedCertificate, byte[] encryptedPrivateKey, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, AsymmetricEncryptionAlgorithm wrappingAlgorithm, Guid operationID, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateRequest(encryptedCertificate, encryptedPrivateKey, encryptedPassPhrase, encryptedTransportKey, wrappingAlgorithm);
            return await GetAllAsync(decryptCertificate, operationID, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node routeando la CIEC y la llave de transporte.
        /// </summary>
        /// <param name="encryptedPassPhrase">Contraseña de la llave privada encriptada.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>
        public async Task<GetAllResult> GetAllAsync(string encryptedPassPhrase, string encryptedTransportKey, Guid operationID, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateRequest(encryptedPassPhrase, encryptedTransportKey);
            return await GetAllAsync(decryptCertificate, operationID, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node pasando los datos de la firma electrónica en forma de array de bytes, routeando la CIEC y la llave de transporte.
        /// </summary>
        /// <param name="encryptedPassPhrase">Contraseña de la llave privada encriptada.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>
        public async Task<GetAllResult> GetAllAsync(byte[] encryptedPassPhrase, byte[] encryptedTransportKey, Guid operationID, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateRequest(encryptedPassPhrase, encryptedTransportKey);
            return await GetAllAsync(decryptCertificate, operationID, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <param name="encryptedPassPhrase">Contraseña de la llave privada encriptada.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>
        public async Task<GetAllResult> GetAllAsync(string certificateName, string encryptedPassPhrase, string encryptedTransportKey, Guid operationID, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateName, encryptedPassPhrase, encryptedTransportKey);
            return await GetAllAsync(decryptCertificate, operationID, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node pasando los datos de la firma electrónica en forma de array de bytes.
        /// </summary>
        /// <param name="certificateName">Nombre de la firma electrónica.</param>
        /// <param name="encryptedPassPhrase">Contraseña de la llave privada encriptada.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>
        public async Task<GetAllResult> GetAllAsync(string certificateName, byte[] encryptedPassPhrase, byte[] encryptedTransportKey, Guid operationID, string authorization = null)
        {
            var decryptCertificate = new DecryptCertificateNameRequest(certificateName, encryptedPassPhrase, encryptedTransportKey);
            return await GetAllAsync(decryptCertificate, operationID, authorization);
        }

        /// <summary>
        /// Ejecuta la petición a la API Node
        /// </summary>
        /// <param name="decryptCertificate">Objeto con los datos necesarios para realizar la petición contra el SAT.</param>
        /// <param name="operationID">Identificador de la operación descarga.</param>
        /// <returns>Resultado con los datos del estatus de la petición y los id's de paquetes que pueden ser descargados.</returns>
        public async Task<GetAllResult> GetAllAsync(DecryptCertificateRequest decryptCertificate, Guid operationID, string authorization = null)
        {
            // Credentials go as headers on a GET, since the route has no body; operationID is
            // appended after an added slash.
            var certificateHeaders = decryptCertificate.ToHttpHeaders();
            var response = await _apiCaller.GetAsync($"{GETALL_METHOD}/{operationID}", authorization ?? AuthorizationToken, certificateHeaders);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<GetAllResult>(content);
        }

        /// <summary>
        /// Same as the overload above for name- or ID-based certificate requests.
        /// </summary>
        public async Task<GetAllResult> GetAllAsync(DecryptCertificateNameRequest decryptCertificate, Guid operationID, string authorization = null)
        {
            var certificateHeaders = decryptCertificate.ToHttpHeaders();
            var response = await _apiCaller.GetAsync($"{GETALL_METHOD}/{operationID}", authorization ?? AuthorizationToken, certificateHeaders);

            var content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);

            return JsonConvert.DeserializeObject<GetAllResult>(content);
        }
        #endregion
    }
}
