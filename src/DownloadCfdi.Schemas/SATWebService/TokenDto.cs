/*
 * Shared base of the three parameter types here, pairing a token and RFC with six URL strings they
 * inherit.
 */
namespace DownloadCfdi.Schemas.SATWebService
{
    public class TokenDto
    {
        public string Token { get; set; }
        public string Rfc { get; set; }

        public string Url { get; set; }
        public string UrlCertificate { get; set; }
        public string UrlAuthentication { get; set; }
        public string UrlCompanies { get; set; }
        public string UrlUsers { get; set; }
        public string UrlCfdiControl { get; set; }

        public TokenDto() { }
    }
}
