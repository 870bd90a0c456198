/*
 * Adds an identity id, user name and password to the inherited token and URL fields.
 */
namespace DownloadCfdi.Schemas.SATWebService
{
    public class LoginParameters : TokenDto
    {
        public LoginParameters() { }

        public string IdentityId { get; set; }
        public string User { get; set; }
        public string Password { get; set; }

    }
}
