/*
 * Wraps three POST endpoints of a remote web API: fetch metadata for a list of ids, fetch status
 * for a list of ids, and save metadata. Each call goes through the API caller held by the base
 * class and reads the whole response body as text. A failed status throws ApiCallException with
 * that text and the numeric code; otherwise the JSON body is deserialized. A token passed to a
 * call overrides the one given at construction.
 */
using LanvoDor.ApiUtils.Client;
using LanvoDor.ApiUtils.Client.Exceptions;
using LanvoDor.CfdiDownload.Client.Schema;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoDor.CfdiDownload.Client
{
    public class ISVDownloadClient : BaseCfdiDownloadClient, IISVDownloadClient
    {
        private const String GETMETADATA_METHOD = "api/ISVDownload/GetByUUID";
        private const String GETSTATUS_METHOD = "api/ISVDownload/GetStatus";
        private const String SAVEMETADATA_METHOD = "api/ISVDownload/SaveMetadata";

        /// <summary>
        /// Fallback token for every call; null unless a token-taking constructor sets it, and
        /// readonly afterward.
        /// </summary>
        private readonly String AuthorizationToken = null;

        public ISVDownloadClient(IAPICaller apiCaller) : base(apiCaller)
        {
        }
        public ISVDownloadClient(String apiHost) : base(apiHost)
        {
        }

        /// <summary>
        /// Chains to the token-less constructor so base setup runs first, then stores the default
        /// token.
        /// </summary>
        public ISVDownloadClient(IAPICaller apiCaller, String authorizationToken) : this(apiCaller)
        {
            this.AuthorizationToken = authorizationToken;
        }
        public ISVDownloadClient(String apiHost, String authorizationToken) : this(apiHost)
        {
            this.AuthorizationToken = authorizationToken;
        }

        public async Task<List<Schema.Metadata>> GetMetadataAsync(List<Guid> ids, String authorization = null)
        {
            GetMetadataRequest request = new GetMetadataRequest(ids);
            // If both the argument and the stored token are null, null is passed as the token.
            var response = await this._apiCaller.PostAsync(GETMETADATA_METHOD, request, authorization ?? this.AuthorizationToken);
            // The body is read before the status check so a failed call's text reaches the
            // exception.
            String content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (Int32)response.StatusCode);

            return JsonConvert.DeserializeObject<List<Schema.Metadata>>(content);
        }
        public async Task<List<GetStatusResult>> GetStatusAsync(List<Guid> ids, String authorization = null)
        {
            GetStatusRequest request = new GetStatusRequest(ids);
            var response = await this._apiCaller.PostAsync(GETSTATUS_METHOD, request, authorization ?? this.AuthorizationToken);
            String content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (Int32)response.StatusCode);

            return JsonConvert.DeserializeObject<List<GetStatusResult>>(content);
        }
        public async Task SaveMetadataAsync(List<Schema.Metadata> metadata, String authorization = null)
        {
            // Unlike the other two methods, posts the list itself rather than a request wrapper,
            // and ignores the body on success.
            var response = await this._apiCaller.PostAsync(SAVEMETADATA_METHOD, metadata, authorization ?? this.AuthorizationToken);
            String content = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new ApiCallException(content, (Int32)response.StatusCode);
        }
    }
}
