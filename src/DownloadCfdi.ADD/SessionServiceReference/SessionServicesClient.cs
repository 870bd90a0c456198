namespace DownloadCfdi.ADD.SessionServiceReference {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SessionServicesClient : System.ServiceModel.ClientBase<DownloadCfdi.ADD.SessionServiceReference.ISessionServices>, DownloadCfdi.ADD.SessionServiceReference.ISessionServices {
        
        /// <remarks/>
        public SessionServicesClient() {
        }
        
        /// <remarks/>
        public SessionServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SessionServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SessionServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SessionServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public void Ping() {
            base.Channel.Ping();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task PingAsync() {
            return base.Channel.PingAsync();
        }
        
        /// <remarks/>
        public SaciEntities.Sessions.Session[] GetSessions() {
            return base.Channel.GetSessions();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciEntities.Sessions.Session[]> GetSessionsAsync() {
            return base.Channel.GetSessionsAsync();
        }
        
        /// <remarks/>
        public void SetValue(SaciEntities.Sessions.Session session, string name, string value) {
            base.Channel.SetValue(session, name, value);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task SetValueAsync(SaciEntities.Sessions.Session session, string name, string value) {
            return base.Channel.SetValueAsync(session, name, value);
        }
        
        /// <remarks/>
        public void SetValueExt(SaciEntities.Sessions.Session session, string name, string value) {
            base.Channel.SetValueExt(session, name, value);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task SetValueExtAsync(SaciEntities.Sessions.Session session, string name, string value) {
            return base.Channel.SetValueExtAsync(session, name, value);
        }
        
        /// <remarks/>
        public string GetValue(SaciEntities.Sessions.Session session, string name) {
            return base.Channel.GetValue(session, name);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetValueAsync(SaciEntities.Sessions.Session session, string name) {
            return base.Channel.GetValueAsync(session, name);
        }
        
        /// <remarks/>
        public string GetValueExt(SaciEntities.Sessions.Session session, string name, int chunk) {
            return base.Channel.GetValueExt(session, name, chunk);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetValueExtAsync(SaciEntities.Sessions.Session session, string name, int chunk) {
            return base.Channel.GetValueExtAsync(session, name, chunk);
        }
        
        /// <remarks/>
        public void RemoveValue(string strsession, string name) {
            base.Channel.RemoveValue(strsession, name);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task RemoveValueAsync(string strsession, string name) {
            return base.Channel.RemoveValueAsync(strsession, name);
        }
        
        /// <remarks/>
        public int GetValueLength(SaciEntities.Sessions.Session session, string name) {
            return base.Channel.GetValueLength(session, name);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> GetValueLengthAsync(SaciEntities.Sessions.Session session, string name) {
            return base.Channel.GetValueLengthAsync(session, name);
        }
        
        /// <remarks/>
        public string[] GetValues(SaciEntities.Sessions.Session session) {
            return base.Channel.GetValues(session);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string[]> GetValuesAsync(SaciEntities.Sessions.Session session) {
            return base.Channel.GetValuesAsync(session);
        }
        
        /// <remarks/>
        public SaciEntities.Sessions.Session SetSession(SaciEntities.Sessions.Session session) {
            return base.Channel.SetSession(session);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciEntities.Sessions.Session> SetSessionAsync(SaciEntities.Sessions.Session session) {
            return base.Channel.SetSessionAsync(session);
        }
        
        /// <remarks/>
        public void Release(SaciEntities.Sessions.Session session) {
            base.Channel.Release(session);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task ReleaseAsync(SaciEntities.Sessions.Session session) {
            return base.Channel.ReleaseAsync(session);
        }
        
        /// <remarks/>
        public SaciEntities.Sessions.Session GetSession(SaciEntities.Sessions.Session session) {
            return base.Channel.GetSession(session);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciEntities.Sessions.Session> GetSessionAsync(SaciEntities.Sessions.Session session) {
            return base.Channel.GetSessionAsync(session);
        }
        
        /// <remarks/>
        public void SetValueObSession(SaciEntities.Sessions.Session session, string name, SaciEntities.Sessions.Etc.ObSession value) {
            base.Channel.SetValueObSession(session, name, value);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task SetValueObSessionAsync(SaciEntities.Sessions.Session session, string name, SaciEntities.Sessions.Etc.ObSession value) {
            return base.Channel.SetValueObSessionAsync(session, name, value);
        }
        
        /// <remarks/>
        public SaciEntities.Sessions.Etc.ObSession GetValueObSession(SaciEntities.Sessions.Session session, string name) {
            return base.Channel.GetValueObSession(session, name);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciEntities.Sessions.Etc.ObSession> GetValueObSessionAsync(SaciEntities.Sessions.Session session, string name) {
            return base.Channel.GetValueObSessionAsync(session, name);
        }
    }
}
