namespace DownloadCfdi.Schemas.Configuration
{
    /// <summary>
    /// Values start at 1, so a default of 0 is not a named provider.
    /// </summary>
    public enum DownloadProvider
    {
        SCRAPPING = 1,
        WEB_SERVICES = 2,
        DATA_LAKE = 3,
        // The platform's web services, answering JSON.
        Webserviced_Json = WEB_SERVICES
    }
}
