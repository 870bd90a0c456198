/*
 * MetadataUpdateResponse holds two counts. MetadataUpdateResponseDetail nests one of them under
 * detalleitems beside four strings.
 */
using System;

namespace DownloadCfdi.Add.Schemas
{
    public class MetadataUpdateResponse
    {
        /// <summary>
        /// Both counts are plain ints that default to 0, and nothing here keeps actualizados within
        /// total.
        /// </summary>
        public int total { get; set; }
        public int actualizados { get; set; }
    }

    public class MetadataUpdateResponseDetail
    {
        public String guidempresa { get; set; }
        public String rfc { get; set; }
        public String fecha { get; set; }
        public MetadataUpdateResponse detalleitems { get; set; }
        public String action { get; set; }
    }
}
