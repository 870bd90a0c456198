namespace SATScrapper.Web.ScrapperClient {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ScrapperClient.IScrapper")]
    public interface IScrapper {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScrapper/GetDocumentTypes", ReplyAction="http://tempuri.org/IScrapper/GetDocumentTypesResponse")]
        string GetDocumentTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScrapper/GetDocumentTypes", ReplyAction="http://tempuri.org/IScrapper/GetDocumentTypesResponse")]
        System.Threading.Tasks.Task<string> GetDocumentTypesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScrapper/GetParams", ReplyAction="http://tempuri.org/IScrapper/GetParamsResponse")]
        string GetParams();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScrapper/GetParams", ReplyAction="http://tempuri.org/IScrapper/GetParamsResponse")]
        System.Threading.Tasks.Task<string> GetParamsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScrapper/GetVersion", ReplyAction="http://tempuri.org/IScrapper/GetVersionResponse")]
        string GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScrapper/GetVersion", ReplyAction="http://tempuri.org/IScrapper/GetVersionResponse")]
        System.Threading.Tasks.Task<string> GetVersionAsync();
    }
}
