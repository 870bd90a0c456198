namespace SaciEntities.Sessions
{
    /// <summary>
    /// The user a session logs in as.
    /// </summary>
    public class User
    {
        public string name { get; set; }
    }
}
