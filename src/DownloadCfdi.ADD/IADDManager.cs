namespace DownloadCfdi.ADD
{
    /// <summary>
    /// The document store's client manager; no caller uses it through this interface.
    /// </summary>
    public interface IADDManager
    {
    }
}
