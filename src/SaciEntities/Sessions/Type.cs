namespace SaciEntities.Sessions
{
    /// <summary>
    /// Kinds of application that open a session.
    /// </summary>
    public enum Type
    {
        ElectronicStorage
    }
}
