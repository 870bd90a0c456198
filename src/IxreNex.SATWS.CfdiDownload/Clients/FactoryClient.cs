using System.Collections.Generic;
using System.Linq;
using IxreNex.SATWS.CfdiDownload.Models;

namespace IxreNex.SATWS.CfdiDownload.Clients
{
    /// <summary>
    /// Holds one instance of each download client and returns the first whose IsTypeOf accepts the
    /// requested type.
    /// </summary>
    public class FactoryClient
    {
        List<IServiceClient> _clients = new List<IServiceClient>{
                new ServiciosSatClient(),
                new DataLakeClient()
            };
        public FactoryClient()
        {

        }
        /// <summary>
        /// Each call gets clients of its own, since InitConfiguration keeps the caller's taxpayer
        /// settings in the client. Returns null when no client matches.
        /// </summary>
        public static IServiceClient GetClient(ClientType type)
        {
            return new FactoryClient()._clients.Where(x => x.IsTypeOf(type)).FirstOrDefault();
        }
    }
}
