// Stand-in for the document store's (ADD) sessions service, a server that can't be had here: keeps
// the values set on each session (the company of the session in "ObSession"); the operations the
// program doesn't call are not supported.
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using DownloadCfdi.ADD.SessionServiceReference;
using SaciEntities.Sessions;
using SaciEntities.Sessions.Etc;

namespace StandInServers
{
    partial class AddServices
    {
        public void SetValueObSession(Session session, string name, ObSession value) => _server.SetValue(session?.guid, name, value);
        public Task SetValueObSessionAsync(Session session, string name, ObSession value)
        {
            SetValueObSession(session, name, value);
            return Task.CompletedTask;
        }

        void ISessionServices.Ping() => throw new NotSupportedException();
        Task ISessionServices.PingAsync() => throw new NotSupportedException();
        Session[] ISessionServices.GetSessions() => throw new NotSupportedException();
        Task<Session[]> ISessionServices.GetSessionsAsync() => throw new NotSupportedException();
        void ISessionServices.SetValue(Session session, string name, string value) => throw new NotSupportedException();
        Task ISessionServices.SetValueAsync(Session session, string name, string value) => throw new NotSupportedException();
        void ISessionServices.SetValueExt(Session session, string name, string value) => throw new NotSupportedException();
        Task ISessionServices.SetValueExtAsync(Session session, string name, string value) => throw new NotSupportedException();
        string ISessionServices.GetValue(Session session, string name) => throw new NotSupportedException();
        Task<string> ISessionServices.GetValueAsync(Session session, string name) => throw new NotSupportedException();
        string ISessionServices.GetValueExt(Session session, string name, int chunk) => throw new NotSupportedException();
        Task<string> ISessionServices.GetValueExtAsync(Session session, string name, int chunk) => throw new NotSupportedException();
        void ISessionServices.RemoveValue(string strsession, string name) => throw new NotSupportedException();
        Task ISessionServices.RemoveValueAsync(string strsession, string name) => throw new NotSupportedException();
        int ISessionServices.GetValueLength(Session session, string name) => throw new NotSupportedException();
        Task<int> ISessionServices.GetValueLengthAsync(Session session, string name) => throw new NotSupportedException();
        string[] ISessionServices.GetValues(Session session) => throw new NotSupportedException();
        Task<string[]> ISessionServices.GetValuesAsync(Session session) => throw new NotSupportedException();
        Session ISessionServices.SetSession(Session session) => throw new NotSupportedException();
        Task<Session> ISessionServices.SetSessionAsync(Session session) => throw new NotSupportedException();
        void ISessionServices.Release(Session session) => throw new NotSupportedException();
        Task ISessionServices.ReleaseAsync(Session session) => throw new NotSupportedException();
        Session ISessionServices.GetSession(Session session) => throw new NotSupportedException();
        Task<Session> ISessionServices.GetSessionAsync(Session session) => throw new NotSupportedException();
        ObSession ISessionServices.GetValueObSession(Session session, string name) => throw new NotSupportedException();
        Task<ObSession> ISessionServices.GetValueObSessionAsync(Session session, string name) => throw new NotSupportedException();
    }
}
