using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace IxreNex.SATWS.CfdiDownload.Utilities
{
    /// <summary>
    /// Runs a RestConfiguration with RestSharp. The call runs on the thread pool, so callers may
    /// wait on the result from the window's thread.
    /// </summary>
    public class RestCaller : IRestCaller
    {
        public Task<IRestResponse> ExecuteAsync(RestConfiguration config)
        {
            return Task.Run(() =>
            {
                var client = new RestClient(config.Endpoint);
                var request = new RestRequest(config.ApiRoute, config.Method);
                if (config.Headers != null)
                    foreach (var header in config.Headers)
                        request.AddHeader(header.Key, header.Value ?? string.Empty);
                if (config.Body != null && config.BodyType == RestConfiguration.RestBodyType.JSON)
                    request.AddParameter("application/json", JsonConvert.SerializeObject(config.Body), ParameterType.RequestBody);
                return client.Execute(request);
            });
        }
    }
}
