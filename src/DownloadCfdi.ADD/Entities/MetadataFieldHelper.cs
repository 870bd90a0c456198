using DownloadCfdi.ADD.StampServiceReference;

namespace DownloadCfdi.ADD.Entities
{
    /// <summary>
    /// The metadata values the store holds for one RFC.
    /// </summary>
    public class MetadataFieldHelper
    {
        public string RFC { get; set; }
        public MetadataField[] Metadata { get; set; }
    }
}
