/*
 * Holds a token, product id and version, and derives a short prefix from the product id.
 */
namespace DownloadCfdi.Schemas.Configuration
{
    public class SecurityConfig
    {
        public string Token { get; set; }
        public string ProductId { get; set; }
        public string Version { get; set; }
        public string Prefix
        {
            get
            {
                // Only product ids "11" and "201" map to a prefix; any other value, including
                // null, gives null.
                switch (ProductId)
                {
                    case "11":
                        return "CT";
                    case "201":
                        return "BN";
                    default:
                        return null;
                }
            }
        }
    }
}
