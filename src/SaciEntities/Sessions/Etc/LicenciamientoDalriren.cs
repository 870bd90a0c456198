namespace SaciEntities.Sessions.Etc
{
    /// <summary>
    /// The licence data a client sends with its session.
    /// </summary>
    public class LicenciamientoDalriren
    {
        public string CodigoActivacion { get; set; }
        public string CodigoSitio { get; set; }
        public string CompanyCode { get; set; }
        public string Serial { get; set; }
        public int serviceId { get; set; }
        public string VersionTag { get; set; }
    }
}
