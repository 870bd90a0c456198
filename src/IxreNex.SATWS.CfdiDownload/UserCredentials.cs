/*
 * Holds a user's sign-in name, password and identity id.
 */
namespace IxreNex.SATWS.CfdiDownload
{
    public class UserCredentials
    {
        public string User { get; set; }
        public string Password { get; set; }
        public string IdentityId { get; set; }
    }
}
