namespace SATScrapper.Common
{
    /// <summary>
    /// A portal login with the FIEL: the certificate and private key as the portal's login page
    /// holds them, and the key's password.
    /// </summary>
    public class FIELLoginData : LoginData
    {
        public string Cer { get; set; }
        public string Key { get; set; }

        public FIELLoginData(string cer, string key, string password)
        {
            Cer = cer;
            Key = key;
            Password = password;
        }
    }
}
