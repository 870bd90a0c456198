/*
 * Declares three operations, Ping, GetProducts and GetApplicationInfo, each in a blocking form and
 * a Task form under the same Action and ReplyAction. With no XmlSerializerFormat attribute, WCF
 * serializes their results with its default DataContractSerializer.
 */
namespace DownloadCfdi.ADD.SaciServiceReference {
    
    
    /// <summary>
    /// The application-information contract that SaciServicesClient calls, in the form of the
    /// other service contracts of the store.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SaciServiceReference.ISaciServices")]
    public interface ISaciServices {
        
        /// <summary>
        /// Ping takes and returns nothing, but its reply still arrives, so a caller either learns
        /// that the service answered or gets an exception.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISaciServices/Ping", ReplyAction="http://tempuri.org/ISaciServices/PingResponse")]
        void Ping();
        
        /// <summary>
        /// PingAsync shares Ping's Action, so WCF joins the two into one operation; the Action and
        /// ReplyAction of each such pair must stay equal.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISaciServices/Ping", ReplyAction="http://tempuri.org/ISaciServices/PingResponse")]
        System.Threading.Tasks.Task PingAsync();
        
        /// <summary>
        /// The results are of types in SaciReferences.SaciServices, a different namespace from this
        /// contract's.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISaciServices/GetProducts", ReplyAction="http://tempuri.org/ISaciServices/GetProductsResponse")]
        SaciReferences.SaciServices.ProductsInfo GetProducts();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISaciServices/GetProducts", ReplyAction="http://tempuri.org/ISaciServices/GetProductsResponse")]
        System.Threading.Tasks.Task<SaciReferences.SaciServices.ProductsInfo> GetProductsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISaciServices/GetApplicationInfo", ReplyAction="http://tempuri.org/ISaciServices/GetApplicationInfoResponse")]
        SaciReferences.SaciServices.ApplicationInfo GetApplicationInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISaciServices/GetApplicationInfo", ReplyAction="http://tempuri.org/ISaciServices/GetApplicationInfoResponse")]
        System.Threading.Tasks.Task<SaciReferences.SaciServices.ApplicationInfo> GetApplicationInfoAsync();
    }
}
