// Stand-in for the document store's (ADD) security service (sacisecurity), a server that can't be
// had here: the login opens a session; the operations the program doesn't call are not supported.
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using DownloadCfdi.ADD.SecurityServiceReference;
using SaciEntities.Sessions;

namespace StandInServers
{
    partial class AddServices
    {
        public Session Login(Session session) => _server.Login(session);
        public Task<Session> LoginAsync(Session session) => Task.FromResult(Login(session));

        void ISecurityServices.Release(Session session) => throw new NotSupportedException();
        Task ISecurityServices.ReleaseAsync(Session session) => throw new NotSupportedException();
        bool ISecurityServices.Authorize(string guidSession, Guid guidFeature) => throw new NotSupportedException();
        Task<bool> ISecurityServices.AuthorizeAsync(string guidSession, Guid guidFeature) => throw new NotSupportedException();
    }
}
