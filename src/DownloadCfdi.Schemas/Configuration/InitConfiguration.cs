/*
 * Groups a company's settings with its security settings into one configuration object.
 */
namespace DownloadCfdi.Schemas.Configuration
{
    public class InitConfiguration
    {
        public CompanyConfig CompanyConfig { get; set; }
        public SecurityConfig SecurityConfig { get; set; }
    }
}
