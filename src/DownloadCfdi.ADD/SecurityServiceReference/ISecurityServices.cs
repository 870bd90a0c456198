namespace DownloadCfdi.ADD.SecurityServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SecurityService.ISecurityServices")]
    public interface ISecurityServices {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityServices/Login", ReplyAction="http://tempuri.org/ISecurityServices/LoginResponse")]
        SaciEntities.Sessions.Session Login(SaciEntities.Sessions.Session session);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityServices/Login", ReplyAction="http://tempuri.org/ISecurityServices/LoginResponse")]
        System.Threading.Tasks.Task<SaciEntities.Sessions.Session> LoginAsync(SaciEntities.Sessions.Session session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityServices/Release", ReplyAction="http://tempuri.org/ISecurityServices/ReleaseResponse")]
        void Release(SaciEntities.Sessions.Session session);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityServices/Release", ReplyAction="http://tempuri.org/ISecurityServices/ReleaseResponse")]
        System.Threading.Tasks.Task ReleaseAsync(SaciEntities.Sessions.Session session);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityServices/Authorize", ReplyAction="http://tempuri.org/ISecurityServices/AuthorizeResponse")]
        bool Authorize(string guidSession, System.Guid guidFeature);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityServices/Authorize", ReplyAction="http://tempuri.org/ISecurityServices/AuthorizeResponse")]
        System.Threading.Tasks.Task<bool> AuthorizeAsync(string guidSession, System.Guid guidFeature);
    }
}
