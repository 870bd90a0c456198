// Stand-in for the document store's (ADD) WCF services, a server that can't be had here: one
// service object takes the five contracts the program calls (security, sessions, fiscal, digital
// storage and the application service), each in a file of its own, and answers from the AddServer's
// store.
using System.ServiceModel;
using DownloadCfdi.ADD.DigitalStorageServiceReference;
using DownloadCfdi.ADD.SaciServiceReference;
using DownloadCfdi.ADD.SecurityServiceReference;
using DownloadCfdi.ADD.SessionServiceReference;
using DownloadCfdi.ADD.StampServiceReference;

namespace StandInServers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public sealed partial class AddServices : ISecurityServices, ISessionServices, IStampService, IDigitalStorage, ISaciServices
    {
        readonly AddServer _server;

        public AddServices(AddServer server)
        {
            _server = server;
        }
    }
}
