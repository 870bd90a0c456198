namespace SATScrapper.Common
{
    /// <summary>
    /// A portal login with the RFC and its password.
    /// </summary>
    public class PasswordLoginData : LoginData
    {
        public string RFC { get; set; }
    }
}
