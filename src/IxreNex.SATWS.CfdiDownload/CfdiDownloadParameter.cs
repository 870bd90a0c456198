namespace IxreNex.SATWS.CfdiDownload
{
    /// <summary>
    /// What a client needs to reach the services: their addresses, the token, the RFC and the FIEL
    /// (certificate and key as Base64 contents, and the password) or the user's credentials.
    /// </summary>
    public class CfdiDownloadParameter
    {
        public string Url { get; set; }
        public string UrlCriptoGateway { get; set; }
        public string UrlAuthentication { get; set; }
        public string UrlCompanies { get; set; }
        public string UrlUsers { get; set; }
        public string UrlCfdiControl { get; set; }
        public string Rfc { get; set; }
        public string Token { get; set; }
        public string PathCert { get; set; }
        public string PathKey { get; set; }
        public string Password { get; set; }
        public UserCredentials UserCredentials { get; set; }
    }
}
