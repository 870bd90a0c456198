namespace DownloadCfdi.Common
{
    /// <summary>
    /// Codes shared by the processes and the document store.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Document list codes as the document store reads them (ADDManager.DocumentsType):
        /// 1 issued, 2 received.
        /// </summary>
        public enum DocumentsType
        {
            EmisorEmitidos = 1,
            ReceptorRecibidos = 2
        }

        /// <summary>
        /// Providers whose page keeps the request panel hidden. They follow the values of
        /// Schemas.Configuration.DownloadProvider, so they never match a provider of that list.
        /// </summary>
        public enum DownloadProvider
        {
            Lordavo = 4,
            PAC = 5
        }
    }
}
