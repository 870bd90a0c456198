namespace DownloadCfdi.ADD.SecurityServiceReference {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SecurityServicesClient : System.ServiceModel.ClientBase<DownloadCfdi.ADD.SecurityServiceReference.ISecurityServices>, DownloadCfdi.ADD.SecurityServiceReference.ISecurityServices {
        
        /// <remarks/>
        public SecurityServicesClient() {
        }
        
        /// <remarks/>
        public SecurityServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SecurityServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SecurityServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SecurityServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public SaciEntities.Sessions.Session Login(SaciEntities.Sessions.Session session) {
            return base.Channel.Login(session);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciEntities.Sessions.Session> LoginAsync(SaciEntities.Sessions.Session session) {
            return base.Channel.LoginAsync(session);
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
        public bool Authorize(string guidSession, System.Guid guidFeature) {
            return base.Channel.Authorize(guidSession, guidFeature);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> AuthorizeAsync(string guidSession, System.Guid guidFeature) {
            return base.Channel.AuthorizeAsync(guidSession, guidFeature);
        }
    }
}
