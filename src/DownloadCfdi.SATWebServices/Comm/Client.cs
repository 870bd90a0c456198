/*
 * Wraps one service client from the library's factory, configured once with the call's parameters,
 * and passes each request, status, count, login and logout call straight to it; a new instance is
 * needed for each set of parameters.
 */
using System;
using System.Collections.Generic;
using DownloadCfdi.Schemas.SATWebService;
using IxreNex.SATWS.CfdiDownload;
using IxreNex.SATWS.CfdiDownload.Clients;
using IxreNex.SATWS.CfdiDownload.Clients.DataLake.Entities;
using IxreNex.SATWS.CfdiDownload.Models;

namespace DownloadCfdi.SATWebServices.Comm
{
    /// <summary>
    /// The service client of the given type, configured with the parameters of one call.
    /// </summary>
    public class Client
    {
        private readonly IServiceClient _client;

        public Client(CfdiDownloadParameter parameter, LocalClientType clientType)
        {
            // The local client type is converted by its number, so each LocalClientType value must
            // equal the number of the matching ClientType.
            _client = FactoryClient.GetClient((ClientType)(int)clientType);
            _client.InitConfiguration(parameter);
        }

        public Guid SendRequest(CfdiRequestConfig request) => _client.SendRequest(request);

        public List<GetStatusResultDto> GetStatusOfCollection(List<Guid> ids) => _client.GetStatusOfCollection(ids);

        public List<string> GetInfoRequest(Guid idRequest) => _client.GetInfoRequest(idRequest);

        public CountResponse Count(CfdiRequestConfig request) => _client.Count(request);

        public void Login() => _client.Login();

        public void Logout() => _client.Logout();
    }
}
