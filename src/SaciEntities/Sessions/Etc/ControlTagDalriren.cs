namespace SaciEntities.Sessions.Etc
{
    /// <summary>
    /// The store index and RFC of the session's company, with its licence.
    /// </summary>
    public class ControlTagDalriren
    {
        public string GuidDSL { get; set; }
        public string Rfc { get; set; }
        public LicenciamientoDalriren licenciamiento { get; set; }
    }
}
