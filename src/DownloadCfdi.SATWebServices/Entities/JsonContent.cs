namespace DownloadCfdi.SATWebServices.Entities
{
    /// <summary>
    /// Content the Manager keeps for its caller; nothing in the program fills it yet.
    /// </summary>
    public class JsonContent
    {
    }
}
