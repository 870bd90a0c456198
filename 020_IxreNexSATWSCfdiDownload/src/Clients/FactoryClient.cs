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
        static FactoryClient _instance = null;
        /// <summary>
        /// The shared instance is created lazily without locking, so the clients it returns are
        /// shared across all callers. Returns null when no client matches.
        /// </summary>
        public static IServiceClient GetClient(ClientType type)
        {
            if(_instance == null)
                _instance = new FactoryClient();
            return _instance._clients.Where(x => x.IsTypeOf(type)).FirstOrDefault();
        }
    }
}
