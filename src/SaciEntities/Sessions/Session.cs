namespace SaciEntities.Sessions
{
    /// <summary>
    /// A session of the document store's application server: the login sends the user and the
    /// application, and the server answers with the session guid the other calls carry.
    /// </summary>
    public class Session
    {
        public string guid { get; set; }
        public User user { get; set; }
        public Aplication aplication { get; set; }
    }
}
