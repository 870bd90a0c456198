using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanvoDor.ApiUtils.Client
{
    /// <summary>
    /// Sends one HTTP call to a route of the API host. Non-success statuses do not throw: the
    /// caller reads the body and the status.
    /// </summary>
    public interface IAPICaller
    {
        Task<HttpResponseMessage> PostAsync(string route, object body, string authorization = null, Dictionary<string, string> headers = null);
        Task<HttpResponseMessage> GetAsync(string route, string authorization = null, Dictionary<string, string> headers = null);
        Task<HttpResponseMessage> DeleteAsync(string route, string authorization = null, Dictionary<string, string> headers = null);
    }
}
