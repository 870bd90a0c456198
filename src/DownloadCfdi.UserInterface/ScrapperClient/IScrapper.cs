using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace DownloadCfdi.UserInterface.ScrapperClient
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "ScrapperClient.IScrapper")]
    public interface IScrapper
    {
        [OperationContract(Action = "http://tempuri.org/IScrapper/GetDocumentTypes",
            ReplyAction = "http://tempuri.org/IScrapper/GetDocumentTypesResponse")]
        string GetDocumentTypes();

        [OperationContract(Action = "http://tempuri.org/IScrapper/GetDocumentTypes",
            ReplyAction = "http://tempuri.org/IScrapper/GetDocumentTypesResponse")]
        Task<string> GetDocumentTypesAsync();

        [OperationContract(Action = "http://tempuri.org/IScrapper/GetParams",
            ReplyAction = "http://tempuri.org/IScrapper/GetParamsResponse")]
        string GetParams();

        [OperationContract(Action = "http://tempuri.org/IScrapper/GetParams",
            ReplyAction = "http://tempuri.org/IScrapper/GetParamsResponse")]
        Task<string> GetParamsAsync();

        [OperationContract(Action = "http://tempuri.org/IScrapper/GetVersion",
            ReplyAction = "http://tempuri.org/IScrapper/GetVersionResponse")]
        string GetVersion();

        [OperationContract(Action = "http://tempuri.org/IScrapper/GetVersion",
            ReplyAction = "http://tempuri.org/IScrapper/GetVersionResponse")]
        Task<string> GetVersionAsync();
    }
}
