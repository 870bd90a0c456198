/*
 * Wraps three Secret Manager Service endpoints behind ISecretsManagementClient, sending every call
 * through the shared IAPICaller and turning any non-success status into an ApiCallException that
 * carries the response body and status code. Import and delete post the request object, while the
 * master key call issues a GET and parses the JSON body into a KeyResponse.
 */
using System.Threading.Tasks;
using LanvoDor.ApiUtils.Client;
using Newtonsoft.Json;
using LanvoDor.CryptoGateway.Schema;
using System.Net.Http;
using LanvoDor.ApiUtils.Client.Exceptions;


namespace LanvoDor.CryptoGateway.Client
{
    public class SecretsManagementClient : ISecretsManagementClient
    {
        private const string FIEL_IMPORT_ENDPOINT = "api/Secrets/Certificates/FIEL/Import/";
        private const string FIEL_DELETE_ENDPOINT = "api/Secrets/Certificates/FIEL/Delete/";
        private const string MASTER_KEYS_ENDPOINT = "api/Secrets/MasterKeys/";

        protected IAPICaller _apiCaller;


        public SecretsManagementClient(IAPICaller apiCaller)
        {
            _apiCaller = apiCaller;
        }

        /// <summary>
        /// Builds its own HttpClientCaller for the given host, whereas the other constructor uses
        /// whatever IAPICaller it is given.
        /// </summary>
        public SecretsManagementClient(string apiHost)
        {
            _apiCaller = new HttpClientCaller(apiHost);
        }

        public async Task ImportFIELCertificateAsync(ImportCertificateRequest request, string authorization = null)
        {
            HttpResponseMessage response = await _apiCaller.PostAsync(FIEL_IMPORT_ENDPOINT, request, authorization, null);
            // The body is read before the status check so the error text can go into the
            // exception.
            string content = await response.Content.ReadAsStringAsync();
            if(!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);
        }
        
        public async Task<KeyResponse> GetMasterKeyAsync(MasterKeyType keyType, string authorization = null)
        {
            // The path segment is the enum's ToString result, appended directly after the trailing
            // slash.
            HttpResponseMessage response = await _apiCaller.GetAsync($"{MASTER_KEYS_ENDPOINT}{keyType}", authorization, null);
            string content = await response.Content.ReadAsStringAsync();
            if(!response.IsSuccessStatusCode)
            {
                throw new ApiCallException(content, (int)response.StatusCode);
            }
            // Only reached on success.
            return JsonConvert.DeserializeObject<KeyResponse>(content);
        }

        public async Task DeleteFIELCertificateAsync(DeleteCertificateRequest request, string authorization = null)
        {
            HttpResponseMessage response = await _apiCaller.PostAsync(FIEL_DELETE_ENDPOINT, request, authorization, null);
            string content = await response.Content.ReadAsStringAsync();
            if(!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (int)response.StatusCode);
        }


    }
}
