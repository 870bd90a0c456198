namespace DownloadCfdi.SATWebServices.Interfaces
{
    /// <summary>
    /// A service that sends download requests.
    /// </summary>
    public interface ISendDownloadRequest
    {
    }
}
