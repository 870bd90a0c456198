/*
 * Abstraction for running a configured REST call asynchronously through RestSharp.
 */
using RestSharp;
using System.Threading.Tasks;

namespace IxreNex.SATWS.CfdiDownload.Utilities
{
    public interface IRestCaller
    {
        Task<IRestResponse> ExecuteAsync(RestConfiguration config);
    }
}
