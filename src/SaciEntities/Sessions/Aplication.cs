namespace SaciEntities.Sessions
{
    /// <summary>
    /// The application a session is opened for.
    /// </summary>
    public class Aplication
    {
        public Type type { get; set; }
    }
}
