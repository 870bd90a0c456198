namespace DownloadCfdi.ADD.SaciServiceReference {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SaciServicesClient : System.ServiceModel.ClientBase<DownloadCfdi.ADD.SaciServiceReference.ISaciServices>, DownloadCfdi.ADD.SaciServiceReference.ISaciServices {
        
        /// <remarks/>
        public SaciServicesClient() {
        }
        
        /// <remarks/>
        public SaciServicesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SaciServicesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SaciServicesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SaciServicesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        public SaciReferences.SaciServices.ProductsInfo GetProducts() {
            return base.Channel.GetProducts();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciReferences.SaciServices.ProductsInfo> GetProductsAsync() {
            return base.Channel.GetProductsAsync();
        }
        
        /// <remarks/>
        public SaciReferences.SaciServices.ApplicationInfo GetApplicationInfo() {
            return base.Channel.GetApplicationInfo();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<SaciReferences.SaciServices.ApplicationInfo> GetApplicationInfoAsync() {
            return base.Channel.GetApplicationInfoAsync();
        }
    }
}
