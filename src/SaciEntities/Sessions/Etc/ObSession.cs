namespace SaciEntities.Sessions.Etc
{
    /// <summary>
    /// The company and licence data kept in a server session under the name "ObSession".
    /// </summary>
    public class ObSession
    {
        public string Company { get; set; }
        public string CompanyPath { get; set; }
        public string Guid { get; set; }
        public string IdCompany { get; set; }
        public string User { get; set; }
        public ControlTagDalriren ControlTagDalriren { get; set; }
    }
}
