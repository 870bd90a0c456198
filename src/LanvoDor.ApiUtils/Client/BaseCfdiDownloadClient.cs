namespace LanvoDor.ApiUtils.Client
{
    /// <summary>
    /// Base of the download clients: holds the caller that every request goes through.
    /// </summary>
    public abstract class BaseCfdiDownloadClient
    {
        protected IAPICaller _apiCaller;

        protected BaseCfdiDownloadClient(IAPICaller apiCaller)
        {
            _apiCaller = apiCaller;
        }

        protected BaseCfdiDownloadClient(string apiHost)
        {
            _apiCaller = new HttpClientCaller(apiHost);
        }
    }
}
