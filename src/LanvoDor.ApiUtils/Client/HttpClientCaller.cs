using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace LanvoDor.ApiUtils.Client
{
    /// <summary>
    /// IAPICaller over one HttpClient whose base address is the API host. Bodies travel as JSON;
    /// the authorization and the extra headers are added to each request as given.
    /// </summary>
    public class HttpClientCaller : IAPICaller
    {
        private readonly HttpClient _client;

        public HttpClientCaller(string apiHost)
        {
            // The routes are relative, so the host must end with a slash to keep its own path.
            _client = new HttpClient { BaseAddress = new Uri(apiHost.EndsWith("/") ? apiHost : apiHost + "/") };
        }

        public Task<HttpResponseMessage> PostAsync(string route, object body, string authorization = null, Dictionary<string, string> headers = null)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, route.TrimStart('/')) { Content = content }, authorization, headers);
        }

        public Task<HttpResponseMessage> GetAsync(string route, string authorization = null, Dictionary<string, string> headers = null)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Get, route.TrimStart('/')), authorization, headers);
        }

        public Task<HttpResponseMessage> DeleteAsync(string route, string authorization = null, Dictionary<string, string> headers = null)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Delete, route.TrimStart('/')), authorization, headers);
        }

        private Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, string authorization, Dictionary<string, string> headers)
        {
            if (authorization != null)
                request.Headers.TryAddWithoutValidation("Authorization", authorization);
            if (headers != null)
                foreach (var header in headers)
                    if (header.Value != null)
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            return _client.SendAsync(request);
        }
    }
}
