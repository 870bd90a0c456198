// Stand-in for the document store's (ADD) application service (dalriren), a server that can't be
// had here: answers the version the server was started with; the operations the
// program doesn't call are not supported.
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using DownloadCfdi.ADD.SaciServiceReference;
using SaciReferences.SaciServices;

namespace StandInServers
{
    partial class AddServices
    {
        public ApplicationInfo GetApplicationInfo() => new ApplicationInfo { version = _server.Version };
        public Task<ApplicationInfo> GetApplicationInfoAsync() => Task.FromResult(GetApplicationInfo());

        void ISaciServices.Ping() => throw new NotSupportedException();
        Task ISaciServices.PingAsync() => throw new NotSupportedException();
        ProductsInfo ISaciServices.GetProducts() => throw new NotSupportedException();
        Task<ProductsInfo> ISaciServices.GetProductsAsync() => throw new NotSupportedException();
    }
}
