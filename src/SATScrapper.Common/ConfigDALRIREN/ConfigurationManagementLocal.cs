using System.Configuration;

namespace SATScrapper.Common.ConfigDALRIREN
{
    /// <summary>
    /// Where the document store's application server listens: the base address of its services,
    /// from the AddEndpoint setting.
    /// </summary>
    public class ConfigurationManagementLocal
    {
        public string endpoint = ConfigurationManager.AppSettings["AddEndpoint"];
    }
}
