namespace DownloadCfdi.Schemas.SATWebService
{
    /// <summary>
    /// Unlike DownloadProvider, values start at 0, so the default is SERVICIOS_SAT.
    /// </summary>
    public enum LocalClientType
    {
        SERVICIOS_SAT = 0,
        DATA_LAKE = 1,
        // The download platform's services, reached with the FIEL.
        Default = SERVICIOS_SAT,
        CfdiPlatform = SERVICIOS_SAT
    }
}
