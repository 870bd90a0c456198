namespace SATScrapper.Common
{
    /// <summary>
    /// What a portal login needs again to renew the session: the password, and in the subclasses
    /// the RFC or the FIEL's certificate and key.
    /// </summary>
    public class LoginData
    {
        public string Password { get; set; }
    }
}
